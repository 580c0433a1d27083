/*
 * Connects the AppLovin Unity plugin to the RENLAVO ad interfaces. A static manager starts the SDK
 * once and preloads both ad kinds, and two lazily created singletons implement page and rewarded
 * ads. Each ad class asks the SDK for readiness on every check and stores the caller's callback
 * when it starts a showing. The result comes from a static event on DDAppLovinEventListener when
 * the ad is hidden. The SDK is pointed at the listener by the GameObject name
 * 'DDAppLovinEventListener', so an object with that name must exist.
 */
using System;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// applovin广告管理器静态类。
    /// 内部主要是确保只初始化一次。
    /// </summary>
    public class _DDAppLovinManager
    {
        /// <summary>
        /// Set before any SDK call in Init, so every later Init is a no-op even if a step below
        /// throws.
        /// </summary>
        static bool sIsInit = false;
        public _DDAppLovinManager()
        {

        }

        public static bool IsInit()
        {
            return sIsInit;
        }

        /// <summary>
        /// 执行广告初始化功能
        /// </summary>
        public static void Init()
        {
            if (false == sIsInit)
            {
                sIsInit = true;
                // A missing listener object only raises a message box; setup still continues.
                if (!GameObject.Find("DDAppLovinEventListener"))
                {
                    DDMsg.msgBox("Cannot found GameObject with name 'DDAppLovinEventListener'");
                }
                // The plugin is given a GameObject name rather than a reference, so this string
                // and the scene object's name must match.
                AppLovin.SetUnityAdListener("DDAppLovinEventListener");
                DDAdMobile.DebugLog("");
                AppLovin.InitializeSdk();
                // Both ad kinds are preloaded right after the SDK starts, so the ready checks can
                // succeed once loading completes.
                AppLovin.PreloadInterstitial(null);
                AppLovin.LoadRewardedInterstitial(null);
            }
        }
    }

    /// <summary>
    /// DDApplovin-页面广告类
    /// 参考命名格式 _DDXXXPageAD
    /// </summary>
    public class _DDAppLovinPageAD : IDDAdPage
    {
        static _DDAppLovinPageAD _sIntance = null;
        // 私有的构造函数
        private _DDAppLovinPageAD()
        {
            // Reached only through sInstance, so the hidden handler is added to the static event a
            // single time. That handler passes the click flag to the stored callback and clears
            // mIsShowing.
            _DDAppLovinManager.Init();
            DDAppLovinEventListener.OnHiddenPageAd += delegate (bool isClick)
            {
                if (mBonusAction != null)
                {
                    mBonusAction(isClick);
                }
                mIsShowing = false;
            };
        }
        // 获取对应本类型的唯一实例
        public static _DDAppLovinPageAD sInstance
        {
            get
            {
                if (_sIntance == null)
                {
                    _sIntance = new _DDAppLovinPageAD();
                }
                return _sIntance;
            }
        }

        // 检查本的广告是否已准备好呈现；返回ture为已准备好播放；false则未准备好
        public bool PageAdIsReady()
        {
            DDAdMobile.DebugLog("");
            // Asks the SDK each time instead of caching a flag, unlike the Admob class, so the
            // answer follows the plugin's own preload state.
            bool ret = AppLovin.HasPreloadedInterstitial(null);
            return ret;
        }

        // 检查本的广告是否正在呈现；返回ture为正在播放；false则未播放
        public bool PageAdIsShowing()
        {
            DDAdMobile.DebugLog("");
            return mIsShowing;
        }


        bool mIsShowing;
        Action<bool> mBonusAction;

        // 尝试播放广告
        public void PageAdShow(Action<bool> aBonusAction = null)
        {
            // If the SDK is not initialised, nothing is preloaded, or an ad is already showing,
            // the caller gets false at once.
            if (!_DDAppLovinManager.IsInit() || false == PageAdIsReady() || true == PageAdIsShowing())
            {
                if (aBonusAction != null)
                {
                    aBonusAction(false);
                }
                return;
            }
            mBonusAction = delegate (bool isClick)
            {
                if (aBonusAction != null)
                {
                    aBonusAction(isClick);
                }
            };
            // Set before showing, so a second request returns false until the hidden event clears
            // it.
            mIsShowing = true;
            DDAppLovinEventListener.ClearFlag();
            DDAd.sInstance.SkipNextBGSelfAd();
            AppLovin.ShowInterstitial();
        }
    }

    /// <summary>
    /// DDApplovin-奖励广告类
    /// 参考命名格式 _DDXXXRewardAD
    /// </summary>
    public class _DDAppLovinVideoAD : IDDAdReward
    {
        static _DDAppLovinVideoAD _sIntance = null;
        // 私有的构造函数
        private _DDAppLovinVideoAD()
        {
            // As with the page ad, the constructor runs once, so the hidden handler is subscribed
            // once. The bool it forwards is the event's isBonus value.
            _DDAppLovinManager.Init();
            DDAppLovinEventListener.OnHiddenRewardAd += delegate (bool isBonus)
            {
                if (mBonusAction != null)
                {
                    mBonusAction(isBonus);
                }
                mIsShowing = false;
            };
        }
        // 获取对应本类型的唯一实例
        public static _DDAppLovinVideoAD sInstance
        {
            get
            {
                if (_sIntance == null)
                {
                    _sIntance = new _DDAppLovinVideoAD();
                }
                return _sIntance;
            }
        }

        // 检查本的广告是否已准备好呈现；返回ture为已准备好播放；false则未准备好
        public bool RewardAdIsReady()
        {
            DDAdMobile.DebugLog("");
            // Readiness comes from the SDK's incentivised-interstitial check, using the same null
            // placement as the load call in Init.
            bool ret = AppLovin.IsIncentInterstitialReady(null);
            return ret;
        }

        // 检查本的广告是否正在呈现；返回ture为正在播放；false则未播放
        public bool RewardAdIsShowing()
        {
            return mIsShowing;
        }


        bool mIsShowing;
        Action<bool> mBonusAction;

        // 尝试播放广告（广告主要用于奖励发放）
        public void RewardAdShow(Action<bool> aBonusAction = null)
        {
            // Same rejection rules as the page ad. On acceptance, the stored callback later
            // receives the listener's isBonus value, even though its own parameter is named
            // isClick.
            if (!_DDAppLovinManager.IsInit() || false == RewardAdIsReady() || true == RewardAdIsShowing())
            {
                if (aBonusAction != null)
                {
                    aBonusAction(false);
                }
                return;
            }
            mBonusAction = delegate (bool isClick)
            {
                if (aBonusAction != null)
                {
                    aBonusAction(isClick);
                }
            };

            mIsShowing = true;
            DDAppLovinEventListener.ClearFlag();
            DDAd.sInstance.SkipNextBGSelfAd();

            AppLovin.ShowRewardedInterstitial();
        }
    }
}
