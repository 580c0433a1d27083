/*
 * Wraps the Unity Ads placement named video as a page ad and tracks whether it is on screen.
 * PageAdShow reports false at once when an ad is already showing or the placement is not ready.
 * Otherwise it stores the caller's callback, marks the ad as showing and hands HandleShowResult to
 * Advertisement.Show, which clears the state and passes the result on.
 */
using UnityEngine.Advertisements;

namespace RENLAVO
{
    internal class _DDUnityPageAD : IDDAdPage
    {
        static private _DDUnityPageAD _sIntance = null;
        bool mIsShowing;
        private System.Action<bool> mBonusAction;

        private _DDUnityPageAD()
        {

        }

        /// <summary>
        /// Single instance, created on first access.
        /// </summary>
        static public _DDUnityPageAD sInstance
        {
            get
            {
                if( _sIntance == null )
                {
                    _sIntance = new _DDUnityPageAD();
                }
                return _sIntance;
            }
        }

        public bool PageAdIsReady()
        {
            const string CONST_VIDEO_PLACEMENT_ID = "video";
            // Needs both an initialized SDK and a ready placement.
            bool isOK = Advertisement.isInitialized && Advertisement.IsReady(CONST_VIDEO_PLACEMENT_ID);
            return isOK;
        }

        public bool PageAdIsShowing()
        {
            return mIsShowing;
        }
        private void HandleShowResult(ShowResult result)
        {
            // Finished, skipped and failed all end the showing state and pass true to the
            // callback.
            switch( result )
            {
                case ShowResult.Finished:
                    mIsShowing = false;
                    if( mBonusAction != null )
                    {
                        mBonusAction(true);
                    }
                    break;
                case ShowResult.Skipped:
                    mIsShowing = false;
                    if( mBonusAction != null )
                    {
                        mBonusAction(true);
                    }
                    break;
                case ShowResult.Failed:
                    mIsShowing = false;
                    if( mBonusAction != null )
                    {
                        mBonusAction(true);
                    }
                    break;
            }
        }

        public void PageAdShow(System.Action<bool> aBonusAction = null)
        {
            if( PageAdIsShowing() )
            {
                if( aBonusAction != null )
                {
                    aBonusAction(false);
                }
                return;
            }

            if( !PageAdIsReady() )
            {
                if( aBonusAction != null )
                {
                    aBonusAction(false);
                }
                return;
            }

            // Stored in a field because HandleShowResult receives only the result; the wrapper
            // lets the caller's action be null.
            mBonusAction = (bool aSuccess) =>
            {
                if( aBonusAction != null )
                {
                    aBonusAction(aSuccess);
                }
            };
            mIsShowing = true;
            const string CONST_VIDEO_PLACEMENT_ID = "video";
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            DDAd.sInstance.SkipNextBGSelfAd();
            Advertisement.Show(CONST_VIDEO_PLACEMENT_ID, options);
        }
    }
}
