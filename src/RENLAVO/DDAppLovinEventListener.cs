/*
 * Receives AppLovin event names as strings and tracks click and reward flags between ad shows.
 * When an interstitial or rewarded ad is hidden it loads that ad type again and raises the
 * matching static event with whether the player interacted. Load failures schedule another load
 * through DDDelay.DelayCall with 10, and ClearFlag resets all three flags.
 */
using System;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Applovin相关回调
    /// 场景中的引研来自AL Max SDK的Example
    /// </summary>
    public class DDAppLovinEventListener : MonoBehaviour
    {
        static bool sPageClick = false;

        static bool sRewardClick = false;
        static bool sRewardApproved = false;

        public static event Action<bool> OnHiddenPageAd;//跳过检测,广告被主玩家隐藏回调函数
        public static event Action<bool> OnHiddenRewardAd;

        public static void ClearFlag()
        {
            sPageClick = false;
            sRewardClick = false;
            sRewardApproved = false;
        }

        //为SDK 注册回调
        public void onAppLovinEventReceived(string eventName)   //ALMax回调
        {
            if (eventName == "HIDDENINTER")//页面广告被关闭
            {
                AppLovin.PreloadInterstitial(); ;//重新缓冲下次广告的 

                OnHiddenPageAd(sPageClick);
                sPageClick = false;
            }

            if (eventName == "HIDDENREWARDED")
            {
                AppLovin.LoadRewardedInterstitial();//重新缓冲下次广告的 创建 一定时间内可以播放
                // Reports true if the ad was clicked or the reward was approved; sRewardApproved
                // is left as is here and is cleared only by ClearFlag or USERCLOSEDEARLY.
                OnHiddenRewardAd(sRewardClick || sRewardApproved);
                sRewardClick = false;
            }

            if (eventName == "LOADINTERFAILED")//页面广告加载失败
            {
                DDDelay.DelayCall(10, () =>
                {
                    AppLovin.PreloadInterstitial();
                });
                return;
            }

            if(eventName == "LOADREWARDEDFAILED")
            {
                DDDelay.DelayCall(10, () =>
                {
                    AppLovin.LoadRewardedInterstitial();
                });
                return;
            }

            //视频广告状态信息

            if (eventName == "CLICKED")
            {
                // The event does not say which ad was clicked, so both click flags are set; each
                // is consumed when its own ad type is hidden.
                sPageClick = true;
                sRewardClick = true;
                return;
            }

            if (eventName == "REWARDAPPROVED")
            {
                sRewardApproved = true;
                return;
            }

            if (eventName == "USERCLOSEDEARLY")
            {
                sRewardApproved = false;
                return;
            }
        }
    }
}
