/*
 * Wraps the Google Mobile Ads Unity SDK in two lazily created singletons: one for interstitial
 * page ads and one for the SDK's shared rewarded-video object. Each keeps its own ready and
 * showing flags. Each starts loading on first access, retries after a failed load, and reloads
 * shortly after an ad closes. A show call reports false at once when nothing is loaded or an ad is
 * already up. Otherwise, shortly after the close and through DDMTDelayCallManager, it reports
 * whether the user clicked through (page) or earned the reward (video). Both classes call
 * DDAd.SkipNextBGSelfAd before showing and log show and click events to DDGAv4Init.
 */
using System;
using GoogleMobileAds.Api;

namespace RENLAVO
{
    public class _DDAdmobPageAD : IDDAdPage
    {
        /// <summary>
        /// Replaced by a fresh object after every failed load and every close, because the old one
        /// is destroyed. Handlers are attached per object, so they never pile up across showings.
        /// </summary>
        InterstitialAd mInterstitialAd;

        private static _DDAdmobPageAD s_DDAdmobPageAD = null;

        private _DDAdmobPageAD()
        {
            CreateInterstitialAd();
        }

        /// <summary>
        /// Created on first access, and that first access also starts loading the first
        /// interstitial.
        /// </summary>
        public static _DDAdmobPageAD sInstance
        {
            get
            {
                if (s_DDAdmobPageAD == null)
                {
                    s_DDAdmobPageAD = new _DDAdmobPageAD();
                }
                return s_DDAdmobPageAD;
            }
        }

        /// <summary>
        /// Returns early while a loaded ad is waiting, so an extra call cannot replace it.
        /// Otherwise it builds a new InterstitialAd for the unit id in
        /// DDGlobalData.ANDROID_ADMOB_PAGE and requests a load.
        /// </summary>
        private void CreateInterstitialAd()
        {
            if (mIsReady)
            {
                return;
            }

            mInterstitialAd = new InterstitialAd(DDGlobalData.ANDROID_ADMOB_PAGE);

            // A failed load discards the object and tries again after a delay of 1, repeating
            // until a load succeeds.
            mInterstitialAd.OnAdFailedToLoad += delegate (object sender, AdFailedToLoadEventArgs args)
            {
                mInterstitialAd.Destroy();
                mInterstitialAd = null;
                DDMTDelayCallManager.sInstance.MTDelayCall(1, () =>
                {
                    CreateInterstitialAd();
                });
            };
            mInterstitialAd.OnAdLoaded += delegate (object sender, EventArgs args)
            {
                mIsReady = true;
            };

            AdRequest request = new AdRequest.Builder().Build();
            mInterstitialAd.LoadAd(request);
        }

        private bool mIsReady;
        private bool mIsShowing;

        public bool PageAdIsReady()
        {
            return mIsReady;
        }

        public bool PageAdIsShowing()
        {
            return mIsShowing;
        }

        /// <summary>
        /// Set only by the leave-application event of the current showing, and read when that
        /// showing closes to give the bool passed to the caller.
        /// </summary>
        bool mIsNeedBonus;

        public void PageAdShow(System.Action<bool> aBonusAction = null)
        {
            // The wrapper lets every later path call the callback without a null check.
            Action<bool> tempBonusAction = delegate (bool aSuccess)
            {
                if (aBonusAction != null)
                {
                    aBonusAction(aSuccess);
                }
            };

            if (!mIsReady)
            {
                tempBonusAction(false);
                return;
            }
            if (mIsShowing)
            {
                tempBonusAction(false);
                return;
            }

            // Cleared before each showing so a click from an earlier ad cannot count for this one.
            mIsNeedBonus = false;

            mInterstitialAd.OnAdLeavingApplication += delegate (object sender, EventArgs args)
            {
                mIsNeedBonus = true;

                DDGAv4Init.sInstance.LogEvent("admob_page_ad", "click", string.Empty, 0);
            };

            // The callback is delayed by 0.1 and reads mIsNeedBonus when it runs. Ready and
            // showing are cleared immediately, so PageAdIsReady reports false until the reload
            // finishes.
            mInterstitialAd.OnAdClosed += delegate (object sender, EventArgs args)
            {
                mInterstitialAd.Destroy();
                mInterstitialAd = null;

                DDMTDelayCallManager.sInstance.MTDelayCall(0.1f, () =>
                {
                    tempBonusAction(mIsNeedBonus);
                });

                mIsReady = false;
                mIsShowing = false;
                DDMTDelayCallManager.sInstance.MTDelayCall(0.1f, () =>
                {
                    CreateInterstitialAd();
                });

            };

            // Set before Show, so a second PageAdShow made while the ad is up returns false.
            mIsShowing = true;
            DDAd.sInstance.SkipNextBGSelfAd();
            mInterstitialAd.Show();

            DDGAv4Init.sInstance.LogEvent("admob_page_ad", "show", string.Empty, 0);
        }
    }

    /// <summary>
    /// Uses RewardBasedVideoAd.Instance, which the SDK shares across the app. Its handlers are
    /// therefore attached only in this singleton's private constructor, which runs once.
    /// </summary>
    public class _DDAdmobVideoAD : IDDAdReward
    {
        private static _DDAdmobVideoAD s_DDAdmobVideoAD = null;

        /// <summary>
        /// 创建一个admob视频广告实例
        /// </summary>
        private _DDAdmobVideoAD()
        {
            RewardBasedVideoAd.Instance.OnAdLoaded += (sender, e) =>
            {
                mIsReady = true;
            };
            // Failed loads are retried after a delay of 60, far longer than the page ad's 1.
            RewardBasedVideoAd.Instance.OnAdFailedToLoad += delegate (object sender, AdFailedToLoadEventArgs args)
            {
                DDMTDelayCallManager.sInstance.MTDelayCall(60, () =>
                {
                    CreateRewardBasedVideoAd();
                });
            };
            RewardBasedVideoAd.Instance.OnAdLeavingApplication += delegate (object sender, EventArgs args)
            {
                DDGAv4Init.sInstance.LogEvent("admob_video_ad", "click", string.Empty, 0);
            };
            RewardBasedVideoAd.Instance.OnAdRewarded += delegate (object sender, Reward reward)
            {
                mNeedBonus = true;
            };
            // Copies the callback and reward flag into locals before the fields are reset, so the
            // call delayed by 0.1 still sees this showing's result. For example, if the user is
            // rewarded and then closes the ad, the callback gets true even though mNeedBonus is
            // already false when it runs.
            RewardBasedVideoAd.Instance.OnAdClosed += delegate (object sender, EventArgs args)
            {
                if (mBonusAction != null)
                {
                    var tempBonusAction = mBonusAction;
                    var tempNeedBonus = mNeedBonus;
                    DDMTDelayCallManager.sInstance.MTDelayCall(0.1f, () =>
                    {
                        tempBonusAction(tempNeedBonus);
                    });
                }

                mNeedBonus = false;

                mBonusAction = null;

                // Clearing mIsReady lets CreateRewardBasedVideoAd pass its guard when the reload
                // runs.
                mIsReady = false;
                mIsShowing = false;
                DDMTDelayCallManager.sInstance.MTDelayCall(0.1f, () =>
                {
                    CreateRewardBasedVideoAd();
                });
            };

            CreateRewardBasedVideoAd();
        }

        /// <summary>
        /// Skips while an ad is loaded. Otherwise it asks the shared object to load for the unit id
        /// DDGlobalData.ANDROID_ADMOB_REWARD_VIDEO.
        /// </summary>
        private void CreateRewardBasedVideoAd()
        {
            if (mIsReady)
            {
                return;
            }

            RewardBasedVideoAd ad = RewardBasedVideoAd.Instance;

            AdRequest request = new AdRequest.Builder().Build();
            ad.LoadAd(request, DDGlobalData.ANDROID_ADMOB_REWARD_VIDEO);

        }
        /// <summary>
        /// 获取admob视频广告单例
        /// </summary>
        public static _DDAdmobVideoAD sInstance
        {
            get
            {
                if (s_DDAdmobVideoAD == null)
                {
                    s_DDAdmobVideoAD = new _DDAdmobVideoAD();
                }
                return s_DDAdmobVideoAD;
            }
        }

        bool mIsReady;
        bool mIsShowing;
        /// <summary>
        /// The callback for the current showing, held until the close event. It is null whenever
        /// nothing is showing.
        /// </summary>
        Action<bool> mBonusAction;
        /// <summary>
        /// Set by the rewarded event during a showing and cleared on close.
        /// </summary>
        bool mNeedBonus;

        public bool RewardAdIsReady()
        {
            return mIsReady;
        }

        public bool RewardAdIsShowing()
        {
            return mIsShowing;
        }

        /// <summary>
        /// Rejects with false when nothing is loaded or an ad is already showing. Otherwise it
        /// stores the callback, marks the ad as showing and starts playback; the result arrives
        /// later through the close handler.
        /// </summary>
        public void RewardAdShow(System.Action<bool> aBonusAction = null)
        {
            if (!mIsReady)
            {
                if (aBonusAction != null)
                {
                    aBonusAction(false);
                }
                return;
            }
            if (mIsShowing)
            {
                if (aBonusAction != null)
                {
                    aBonusAction(false);
                }
                return;
            }

            mBonusAction = delegate (bool aSuccess)
            {
                if (aBonusAction != null)
                {
                    aBonusAction(aSuccess);
                }
            };
            mIsShowing = true;

            DDAd.sInstance.SkipNextBGSelfAd();

            DDGAv4Init.sInstance.LogEvent("admob_video_ad", "show", string.Empty, 0);
            RewardBasedVideoAd.Instance.Show();

        }
    }
}
