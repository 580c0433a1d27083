// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): ads load at once; a shown ad closes two
// frames later (a rewarded one grants its reward first). Nothing is drawn; each show is logged.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public int Width;
        public int Height;

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public enum AdPosition
    {
        Top,
        Bottom,
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        string mAdUnitId;
        AdPosition mPosition;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            mAdUnitId = adUnitId;
            mPosition = position;
        }

        // A banner shows as soon as it is loaded.
        public void LoadAd(AdRequest request)
        {
            // Unlike the Google Mobile Ads plugin, which raises OnAdLoaded or OnAdFailedToLoad
            // when a banner finishes loading, this stub only logs and never raises any banner
            // event; the size is ignored.
            Debug.Log("[AdMob] banner " + mAdUnitId + " shown at " + mPosition);
        }

        public void Destroy()
        {
            Debug.Log("[AdMob] banner " + mAdUnitId + " removed");
        }
    }

    public class InterstitialAd
    {
        string mAdUnitId;
        bool mLoaded;
        bool mDestroyed;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId)
        {
            mAdUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            // OnAdLoaded is raised inside this call, before LoadAd returns, whereas the plugin
            // raises it once the load finishes; OnAdFailedToLoad is never raised.
            mLoaded = true;
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public void Show()
        {
            if (!mLoaded || mDestroyed)
            {
                return;
            }
            mLoaded = false;
            Debug.Log("[AdMob] interstitial " + mAdUnitId + " shown");
            SdkFrames.After(2, () =>
            {
                if (!mDestroyed && OnAdClosed != null)
                {
                    OnAdClosed(this, EventArgs.Empty);
                }
            });
        }

        public void Destroy()
        {
            mDestroyed = true;
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();

        // A new launch (EngineHost.Reset) gets a new instance, with no listeners.
        static RewardBasedVideoAd()
        {
            EngineHost.Resetting += () => Instance = new RewardBasedVideoAd();
        }

        string mAdUnitId;
        bool mLoaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        RewardBasedVideoAd()
        {
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            mAdUnitId = adUnitId;
            mLoaded = true;
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        // The video is watched to the end: reward, then closed.
        public void Show()
        {
            if (!mLoaded)
            {
                return;
            }
            mLoaded = false;
            Debug.Log("[AdMob] rewarded video " + mAdUnitId + " shown");
            SdkFrames.After(2, () =>
            {
                if (OnAdRewarded != null)
                {
                    // The reward is always type "reward", amount 1, whereas the plugin reports the
                    // values set for the ad unit.
                    OnAdRewarded(this, new Reward { Type = "reward", Amount = 1 });
                }
                if (OnAdClosed != null)
                {
                    OnAdClosed(this, EventArgs.Empty);
                }
            });
        }
    }
}
