using UnityEngine;

namespace RENLAVO
{
    public class DDShare
    {
        /// <summary>
        /// Shares the game: hands the platform a mail link whose body is the store page
        /// (DDGlobalData.APPSTORE_URL), as DDReview hands the store page itself.
        /// </summary>
        public static void DoShareNative()
        {
            Application.OpenURL("mailto:?body=" + WWW.EscapeURL(DDGlobalData.APPSTORE_URL));
        }
    }
}
