/*
 * Ad contracts by format: rewarded and full-page ads report ready and showing states and take an
 * optional bool callback when shown, while banners only show (bottom by default) or are destroyed.
 */
using System;
namespace RENLAVO
{
    public interface IDDAdReward
    {
        bool RewardAdIsReady();
        bool RewardAdIsShowing();
        void RewardAdShow(Action<bool> aBonusAction = null);
    }

    public interface IDDAdPage
    {
        bool PageAdIsReady();
        bool PageAdIsShowing();
        void PageAdShow(Action<bool> aBonusAction = null);
    }

    public interface IDDAdBanner
    {
        void BannerAdShow(bool aBottom = true);
        void BannerAdDestroy();
    }
}
