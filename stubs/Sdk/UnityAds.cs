// Stand-in for Unity Ads (UnityEngine.Advertisements): initialised with the app, every placement
// is always ready; a shown ad is watched to the end (ShowResult.Finished) two frames later.
// Nothing is drawn; each show is logged.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized
        {
            get { return true; }
        }

        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("[Unity Ads] " + placementId + " shown");
            SdkFrames.After(2, () =>
            {
                if (options != null && options.resultCallback != null)
                {
                    options.resultCallback(ShowResult.Finished);
                }
            });
        }
    }
}
