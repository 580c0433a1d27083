// Stand-in for the Vungle plugin's static class: init answers at once, a placement loads at once
// (adPlayableEvent true); a played ad is watched to the end without a click on its call to
// action, and onAdFinishedEvent comes two frames later. Nothing is drawn; each show is logged.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs : EventArgs
{
    public bool WasCallToActionClicked { get; set; }
    public bool IsCompletedView { get; set; }
}

public class Vungle
{
    static readonly HashSet<string> sLoaded = new HashSet<string>();

    public static event Action onInitializeEvent;
    public static event Action<string> onLogEvent;
    public static event Action<string, bool> adPlayableEvent;
    public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;

    // A new launch (EngineHost.Reset) starts with no listeners and nothing loaded.
    static Vungle()
    {
        EngineHost.Resetting += () =>
        {
            sLoaded.Clear();
            onInitializeEvent = null;
            onLogEvent = null;
            adPlayableEvent = null;
            onAdFinishedEvent = null;
        };
    }

    public static void init(string appId, string[] placements)
    {
        if (onInitializeEvent != null)
        {
            onInitializeEvent();
        }
    }

    public static void loadAd(string placementId)
    {
        sLoaded.Add(placementId);
        if (adPlayableEvent != null)
        {
            adPlayableEvent(placementId, true);
        }
    }

    public static bool isAdvertAvailable(string placementId)
    {
        return sLoaded.Contains(placementId);
    }

    public static void playAd(string placementId)
    {
        if (!sLoaded.Remove(placementId))
        {
            return;
        }
        Debug.Log("[Vungle] " + placementId + " shown");
        SdkFrames.After(2, () =>
        {
            if (onAdFinishedEvent != null)
            {
                onAdFinishedEvent(placementId, new AdFinishedEventArgs { IsCompletedView = true });
            }
        });
    }

    public static void onPause()
    {
    }

    public static void onResume()
    {
    }
}
