// Stand-in for Google Analytics v4's GoogleAnalyticsV4 component: records what it is sent in
// GoogleAnalyticsV4.Sent (cleared by EngineHost.Reset) and prints each line; nothing leaves the
// machine.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public static readonly List<string> Sent = new List<string>();

    public string androidTrackingCode;
    public string IOSTrackingCode;
    public string otherTrackingCode;

    static GoogleAnalyticsV4()
    {
        EngineHost.Resetting += () => Sent.Clear();
    }

    public void MyAwake()
    {
        Record("start " + androidTrackingCode);
    }

    public void LogScreen(string title)
    {
        Record("screen " + title);
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Record("event " + eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value);
    }

    static void Record(string line)
    {
        Sent.Add(line);
        Debug.Log("[GA] " + line);
    }
}
