// Stand-in for the AppLovin plugin's static class: ads load at once; a shown ad is watched to the
// end and its events ("REWARDAPPROVED", "HIDDENINTER", "HIDDENREWARDED") are sent two frames
// later by name to the listener GameObject's onAppLovinEventReceived, as the plugin does.
// Nothing is drawn; each show is logged.
using UnityEngine;

public class AppLovin
{
    static string sListenerName;
    static bool sInterLoaded;
    static bool sRewardLoaded;

    // A new launch (EngineHost.Reset) starts with no listener and nothing loaded.
    static AppLovin()
    {
        EngineHost.Resetting += () =>
        {
            sListenerName = null;
            sInterLoaded = false;
            sRewardLoaded = false;
        };
    }

    public static void SetUnityAdListener(string gameObjectName)
    {
        sListenerName = gameObjectName;
    }

    public static void InitializeSdk()
    {
    }

    public static void PreloadInterstitial(string zoneId = null)
    {
        sInterLoaded = true;
    }

    public static void LoadRewardedInterstitial(string zoneId = null)
    {
        sRewardLoaded = true;
    }

    public static bool HasPreloadedInterstitial(string zoneId = null)
    {
        return sInterLoaded;
    }

    public static bool IsIncentInterstitialReady(string zoneId = null)
    {
        return sRewardLoaded;
    }

    public static void ShowInterstitial()
    {
        if (!sInterLoaded)
        {
            return;
        }
        sInterLoaded = false;
        Debug.Log("[AppLovin] interstitial shown");
        SdkFrames.After(2, () => Send("HIDDENINTER"));
    }

    public static void ShowRewardedInterstitial()
    {
        if (!sRewardLoaded)
        {
            return;
        }
        sRewardLoaded = false;
        Debug.Log("[AppLovin] rewarded video shown");
        SdkFrames.After(2, () =>
        {
            Send("REWARDAPPROVED");
            Send("HIDDENREWARDED");
        });
    }

    static void Send(string eventName)
    {
        GameObject listener = GameObject.Find(sListenerName);
        if (listener != null)
        {
            listener.SendMessage("onAppLovinEventReceived", eventName);
        }
    }
}
