/*
 * Keeps one AdMob banner at the bottom or top of the screen and rebuilds it after load failures.
 * BannerAdShow creates the view and hooks its events. A failed load destroys the view and
 * schedules another BannerAdShow through DDMTDelayCallManager, keeping the handle so
 * BannerAdDestroy can cancel it. A successful load resets the failure count, and leaving the app
 * through the banner is logged as a click.
 */
using System.Collections;
using GoogleMobileAds.Api;

namespace RENLAVO
{
    public class _DDBannerAD : IDDAdBanner
    {
        BannerView mBannerView;
        IEnumerator mBannerReCreater;
        /// <summary>
        /// Number of load failures in a row; any successful load sets it back to zero.
        /// </summary>
        int mFailedTimes;

        public _DDBannerAD()
        {

        }

        public void BannerAdShow(bool bottom = true)
        {
            if( mBannerView != null )
            {
                return;
            }

            // The view is already null here, so this call only cancels a pending rebuild.
            BannerAdDestroy();
            mBannerView = new BannerView(DDGlobalData.ANDROID_ADMOB_BANNER, AdSize.Banner, (bottom?AdPosition.Bottom:AdPosition.Top));

            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder().Build();
            // Load the banner with the request.
            mBannerView.LoadAd(request);
            // The view is dropped before the retry so that the next BannerAdShow passes its null
            // check and builds a new one.
            mBannerView.OnAdFailedToLoad += (object sender, AdFailedToLoadEventArgs args) =>
            {
                mBannerView.Destroy();
                mBannerView = null;

                mFailedTimes++;
                // The tenth failure in a row schedules nothing, so at most nine retries follow the
                // first attempt.
                if( mFailedTimes < 10 )
                {
                    mBannerReCreater = DDMTDelayCallManager.sInstance.MTDelayCall(2f, () =>
                    {
                        mBannerReCreater = null;
                        BannerAdShow(bottom);
                        DDGAv4Init.sInstance.LogEvent("banner", "show", "show", 0);
                    });
                }
            };

            mBannerView.OnAdLoaded += (object sender, System.EventArgs e) =>
            {
                mFailedTimes = 0;
            };

            mBannerView.OnAdLeavingApplication += (object sender, System.EventArgs e) =>
            {
                DDGAv4Init.sInstance.LogEvent("banner", "click", "click", 0);
            };
        }

        public void BannerAdDestroy()
        {
            if( mBannerView != null )
            {
                mBannerView.Destroy();
                mBannerView = null;
            }

            if( mBannerReCreater != null )
            {
                DDMTDelayCallManager.sInstance.MTKillDelayCall(mBannerReCreater);
                mBannerReCreater = null;
            }
        }
    }
}
