using UnityEngine;

namespace RENLAVO
{
    public class DDReview
    {
        /// <summary>
        /// Opens the store page (DDGlobalData.APPSTORE_URL) to rate the game.
        /// </summary>
        public static void myReviewByEmailOrStore()
        {
            // Opening the store sends the app to the background; no self ad on the way back.
            DDAd.sInstance.SkipNextBGSelfAd();
            Application.OpenURL(DDGlobalData.APPSTORE_URL);
        }
    }
}
