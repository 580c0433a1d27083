/*
 * Bridges scene changes and game calls to a GoogleAnalyticsV4 component on the same object. Awake
 * publishes the instance through sInstance, and MyAwake, called during global init, stores the
 * analytics component in a static, hooks the SceneManager load and unload events, copies the
 * tracking code into it and starts it. LogScreen and LogEvent do nothing until MyAwake has run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using RENLAVO;

public class DDGAv4Init : MonoBehaviour
{
    public void Awake()
    {
        myDDV4 = this;
    }

    static DDGAv4Init myDDV4 = null;

    public static DDGAv4Init sInstance
    {
        get
        {
            return myDDV4;
        }
    }

    static GoogleAnalyticsV4 myV4;

    public void LogScreen(string title)
    {
        if (myV4 != null)
        {
            myV4.LogScreen(title);
        }        
    }

    public void LogEvent(
        string eventCategory,
        string eventAction,
        string eventLabel,
        long value)
    {
        if (myV4 != null)
        {
            myV4.LogEvent(eventCategory, eventAction, eventLabel, value);
        }
    }
    
    public void MyAwake()
    {
        var v4 = GetComponent<GoogleAnalyticsV4>();
        if (!v4)
        {
            DDMsg.msgBox("need GoogleAnalyticsV4");
        }

        // Static, so LogScreen and LogEvent on any instance forward to the component found by the
        // last MyAwake call.
        myV4 = v4;

        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (Scene newScene, UnityEngine.SceneManagement.LoadSceneMode mode) =>
        {
            v4.LogScreen(newScene.name);
            v4.LogEvent("scene", "load", newScene.name, 0);
            mSceneLoadTime.Add(newScene, Time.realtimeSinceStartup);
        };

        UnityEngine.SceneManagement.SceneManager.sceneUnloaded += (Scene oldScene) =>
        {
            v4.LogEvent("scene", "unload", "nolabel", 0);
            if (mSceneLoadTime.ContainsKey(oldScene))
            {
                float nrtTime = mSceneLoadTime[oldScene];
                mSceneLoadTime.Remove(oldScene);
                float sceneSeconds = Time.realtimeSinceStartup - nrtTime;
                // Time spent in the scene is rounded to the nearest whole second: loaded at 10.0
                // and unloaded at 22.6 gives 12.6 + 0.5 = 13.1, cast to 13.
                v4.LogEvent("scene", "unload", oldScene.name, (long)(sceneSeconds + 0.5f));
            }
            else
            {
                v4.LogEvent("scene", "unload", oldScene.name, 0);
            }
        };



        v4.androidTrackingCode =
                v4.IOSTrackingCode =
                v4.otherTrackingCode = DDGlobalData.GA_TRACKING_CODE;
        v4.MyAwake();
    }

    /// <summary>
    /// Real time since startup at each scene's load, keyed by Scene; the unload handler removes the
    /// entry and reports the difference.
    /// </summary>
    Dictionary<UnityEngine.SceneManagement.Scene, float> mSceneLoadTime = new Dictionary<UnityEngine.SceneManagement.Scene, float>();
}
