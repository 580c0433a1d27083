/*
 * Wraps the Unity Ads placement named rewardedVideo as a rewarded ad. When a video is already open
 * or the placement is not ready, it answers false at once. Otherwise it stores the callback, marks
 * the video as showing and lets Advertisement.Show report back through HandleShowResult. A failed
 * show also opens a message box before the callback runs.
 */
using UnityEngine.Advertisements;
using System;

namespace RENLAVO
{
    internal class _DDUnityVideoAD : IDDAdReward
    {
        static private _DDUnityVideoAD _sIntance = null;
        bool mIsShowing;
        private Action<bool> mBonusAction;

        private _DDUnityVideoAD()
        {

        }

        /// <summary>
        /// Single instance, created on first access.
        /// </summary>
        static public _DDUnityVideoAD sInstance
        {
            get
            {
                if( _sIntance == null )
                {
                    _sIntance = new _DDUnityVideoAD();
                }
                return _sIntance;
            }
        }

        public bool RewardAdIsReady()
        {
            const string CONST_VIDEO_PLACEMENT_ID = "rewardedVideo";
            // Needs both an initialized SDK and a ready placement.
            bool isOK = Advertisement.isInitialized && Advertisement.IsReady(CONST_VIDEO_PLACEMENT_ID);
            return isOK;
        }

        public bool RewardAdIsShowing()
        {
            return mIsShowing;
        }

        private void HandleShowResult(ShowResult result)
        {
            // Every outcome clears the showing state and passes true, so the caller receives true
            // for a skipped or failed video as well.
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
                    DDMsg.msgBox("Unity Ad Not Ready");
                    mIsShowing = false;
                    if( mBonusAction != null )
                    {
                        mBonusAction(true);
                    }
                    break;
            }
        }
        /// <summary>
        /// Callers get false at once when a video is open or the placement is not ready, so they
        /// are not left waiting for a callback.
        /// </summary>
        public void RewardAdShow(Action<bool> aBonusAction = null)
        {
            if( RewardAdIsShowing() )
            {
                if( aBonusAction != null )
                {
                    aBonusAction(false);
                }
                return;
            }

            if( !RewardAdIsReady() )
            {
                if( aBonusAction != null )
                {
                    aBonusAction(false);
                }
                return;
            }

            // Kept in a field because HandleShowResult receives only the result; the wrapper
            // allows a null caller action.
            mBonusAction = (bool aSuccess) =>
            {
                if( aBonusAction != null )
                {
                    aBonusAction(aSuccess);
                }
            };
            mIsShowing = true;
            const string CONST_VIDEO_PLACEMENT_ID = "rewardedVideo";
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            DDAd.sInstance.SkipNextBGSelfAd();
            Advertisement.Show(CONST_VIDEO_PLACEMENT_ID, options);
        }
    }
}
