/*
 * Wraps Vungle interstitial and rewarded placements as two lazily created singletons behind
 * IDDAdPage and IDDAdReward. Both first call _DDVungleManager.Init, which runs once, reads the
 * placement ids from DDGlobalData, starts the SDK and creates a persistent object that forwards
 * app pause and resume. A show call checks that the SDK reported init, that no ad of that kind is
 * playing and that one is loaded, then stores the callback and plays. The finish event for that
 * placement calls it once, clears the playing flag and loads the next ad, while any failed check
 * calls the callback with false at once.
 */
using UnityEngine;

namespace RENLAVO
{
    public class _DDVunglePageAD: IDDAdPage
    {
        private static _DDVunglePageAD _sIntance = null;
        public static _DDVunglePageAD sInstance
        {
            get
            {
                if (_sIntance == null)
                {
                    _sIntance = new _DDVunglePageAD();
                }
                return _sIntance;
            }
        }

        private _DDVunglePageAD()
        {
            _DDVungleManager.Init();

            // The SDK event is static and fires for every placement, so the id check keeps this
            // handler to the page placement; the video class filters the same event for its own.
            Vungle.onAdFinishedEvent += (placementID, args) =>
            {
                if (placementID == _DDVungleManager.PageID)
                {
                    if (mBonusAction != null)   //复位动作
                    {
                        // Passes whether the player clicked the call to action; the action is
                        // cleared so it is not called twice.
                        mBonusAction(args.WasCallToActionClicked);
                        mBonusAction = null;
                    }

                    mIsShowing = false;          //复位标记
                    Vungle.loadAd(_DDVungleManager.PageID);
                }
            };

            Vungle.adPlayableEvent += (placementID, adPlayable) =>
            {
                if (placementID == _DDVungleManager.PageID)
                {
                    if (!adPlayable)
                    {
                        // When the placement reports it cannot play, another load is tried after a
                        // DDDelay of 20.
                        DDDelay.DelayCall(20, () =>
                        {
                            Vungle.loadAd(_DDVungleManager.PageID);
                        });
                    }
                }
            };

            Vungle.loadAd(_DDVungleManager.PageID);
        }

        private System.Action<bool> mBonusAction;

        public bool PageAdIsReady()
        {
            // isInit turns true only when Vungle raises its initialize event, so readiness checks
            // return false until then even if ads were loaded.
            if (!_DDVungleManager.IsInit()) return false;
            bool ready = Vungle.isAdvertAvailable(_DDVungleManager.PageID);
            return ready;
        }

        private bool mIsShowing;
        public bool PageAdIsShowing()
        {
            if (!_DDVungleManager.IsInit()) return false;
            return mIsShowing;
        }

        public void PageAdShow(System.Action<bool> aBonusAction)
        {
            if (!_DDVungleManager.IsInit())
            {
                if (aBonusAction != null) aBonusAction(false);
                return;
            }

            // Each rejected request still answers the caller with false, so callers can rely on
            // the callback in every case.
            if (PageAdIsShowing())
            {
                if (aBonusAction != null) aBonusAction(false);
                return;
            }

            if (!PageAdIsReady())
            {
                if (aBonusAction != null) aBonusAction(false);
                return;
            }

            // Wrapped so a null aBonusAction is allowed; the finish handler calls this wrapper
            // with the SDK result.
            mBonusAction = (aSuccess) =>
            {
                if (aBonusAction != null) aBonusAction(aSuccess);
            };

            mIsShowing = true;
            DDAd.sInstance.SkipNextBGSelfAd();
            Vungle.playAd(_DDVungleManager.PageID);
        }
    }

    // http://support.vungle.com/hc/en-us/articles/115004935471
    // http://vungle.com/dashboard/developpub
    public class _DDVungleManager
    {
        static private string AppID;
        static public string PageID;
        static public string RewardID;

        /// <summary>
        /// isInit follows the SDK's initialize callback, while hadInited only keeps Init from
        /// running twice; the two differ while the SDK is starting.
        /// </summary>
        private static bool isInit = false;
        public static bool IsInit()
        {
            return isInit;
        }
        private static bool hadInited = false;

        public _DDVungleManager()
        {
        }

        public static void Init()
        {
            if (hadInited) return;
            hadInited = true;

            //初始化
            Vungle.onInitializeEvent += () =>
            {
                isInit = true;
                UnityEngine.Debug.Log("Vungle SDK initialized");
            };

            // Only the ANDROID_ values are read, so they must be set in DDGlobalData before either
            // ad singleton is first used.
            AppID = DDGlobalData.ANDROID_VUNGLE_APP_ID;
            PageID = DDGlobalData.ANDROID_VUNGLE_PAGE_ID;
            RewardID = DDGlobalData.ANDROID_VUNGLE_REWARD_ID;

            //加载播放数据List
            string[] adPlacementList = new string[] { PageID, RewardID };
            Vungle.init(AppID, adPlacementList);

            //加载后台挂起属性设置
            {
                // Kept across scene loads so the pause forwarding stays active for the whole
                // session.
                GameObject go = new GameObject();
                go.name = "_DDVunglePause";
                GameObject.DontDestroyOnLoad(go);
                go.AddComponent<_DDVunglePause>();
            }
        }
    }

    public class _DDVunglePause : MonoBehaviour
    {
        /// <summary>
        /// Unity calls this with true when the app goes to the background and false when it
        /// returns.
        /// </summary>
        public void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                Vungle.onPause();
            }
            else
            {
                Vungle.onResume();
            }
        }
    }

    /// <summary>
    /// Rewarded video version of the page ad; it follows the same flow on the reward placement, and
    /// the callback receives args.IsCompletedView (the video watched to the end) as its bool.
    /// </summary>
    public class _DDVungleVideoAD: IDDAdReward
    {
        private static _DDVungleVideoAD _sIntance = null;
        public static _DDVungleVideoAD sInstance
        {
            get
            {
                if (_sIntance == null)
                {
                    _sIntance = new _DDVungleVideoAD();
                }
                return _sIntance;
            }
        }

        private _DDVungleVideoAD()
        {
            _DDVungleManager.Init();

            Vungle.onAdFinishedEvent += (placementID, args) =>
            {
                if (placementID == _DDVungleManager.RewardID)
                {
                    if (mBonusAction != null)   //复位动作
                    {
                        mBonusAction(args.IsCompletedView);
                        mBonusAction = null;
                    }

                    mIsShowing = false;          //复位标记
                    Vungle.loadAd(_DDVungleManager.RewardID);
                }
            };

            Vungle.adPlayableEvent += (placementID, adPlayable) =>
            {
                if (placementID == _DDVungleManager.RewardID)
                {
                    if (!adPlayable)
                    {
                        DDDelay.DelayCall(20, () =>
                        {
                            Vungle.loadAd(_DDVungleManager.RewardID);
                        });
                    }
                }
            };

                // These two subscriptions send SDK log messages, and an empty message on init, to
                // DDAdMobile.DebugLog.
                Vungle.onInitializeEvent += () =>
                {
                    RENLAVO.DDAdMobile.DebugLog(string.Empty);
                };

                Vungle.onLogEvent += (msg) =>
                {
                    RENLAVO.DDAdMobile.DebugLog(msg);
                };        
            
            Vungle.loadAd(_DDVungleManager.RewardID);
        }
            
        private System.Action<bool> mBonusAction;

        public bool RewardAdIsReady()
        {
            if (!_DDVungleManager.IsInit()) return false;
            bool ready = Vungle.isAdvertAvailable(_DDVungleManager.RewardID);
            return ready;
        }

        private bool mIsShowing;

        public bool RewardAdIsShowing()
        {
            if (!_DDVungleManager.IsInit()) return false;
            return mIsShowing;
        }

        public void RewardAdShow(System.Action<bool> aBonusAction)
        {
            if (!_DDVungleManager.IsInit())
            {
                if (aBonusAction != null) aBonusAction(false);
                return;
            }

            if (RewardAdIsShowing())
            {
                if (aBonusAction != null) aBonusAction(false);
                return;
            }

            if (!RewardAdIsReady())
            {
                if (aBonusAction != null) aBonusAction(false);
                return;
            }

            mBonusAction = (aSuccess) =>
            {
                if (aBonusAction != null) aBonusAction(aSuccess);
            };

            mIsShowing = true;
            DDAd.sInstance.SkipNextBGSelfAd();
            Vungle.playAd(_DDVungleManager.RewardID);
        }
    }
}
