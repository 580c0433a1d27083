using System;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Base of the ad routers. sInstance always hands DDAdMobile.sInstance, as DDIap.sInstance
    /// hands DDIapMobile.sInstance. The no-ads purchase is kept in PlayerPrefs.
    /// </summary>
    public abstract class DDAd : MonoBehaviour, IDDAdReward, IDDAdPage, IDDAdBanner
    {
        private static DDAd _sInstance = null;

        public static DDAd sInstance
        {
            get
            {
                if (_sInstance == null)
                {
                    _sInstance = DDAdMobile.sInstance;
                }
                return _sInstance;
            }
        }

        const string CONST_NO_AD_KEY = "DDAd_NoAd";

        public bool IsNoAd()
        {
            return PlayerPrefs.GetInt(CONST_NO_AD_KEY, 0) == 1;
        }

        public void SetBuyNoADSuccess()
        {
            PlayerPrefs.SetInt(CONST_NO_AD_KEY, 1);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Call before the app itself goes to the background (store, browser, video), so the
        /// resume shows no self ad. Only DDAdMobile shows one; stand-alone does nothing.
        /// </summary>
        public void SkipNextBGSelfAd()
        {
            DDAdMobile tMobile = this as DDAdMobile;
            if (tMobile != null)
            {
                tMobile.mySkipNextBGSelfAd();
            }
        }

        public abstract bool RewardAdIsReady();
        public abstract bool RewardAdIsShowing();
        public abstract void RewardAdShow(Action<bool> aBonusAction = null);

        public abstract bool PageAdIsReady();
        public abstract bool PageAdIsShowing();
        public abstract void PageAdShow(Action<bool> aBonusAction = null);

        public abstract void BannerAdShow(bool aBottom = true);
        public abstract void BannerAdDestroy();
    }
}
