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
            Application.OpenURL(DDGlobalData.APPSTORE_URL);
        }
    }
}
