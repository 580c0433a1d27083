/*
 * Holds game-wide string settings as static fields that start as null. Game code must assign them
 * before the systems that read them start, such as DDGAv4Init reading the tracking code and
 * _DDVungleManager reading the Vungle ids. CheckGlobalData reports each unset field by its name
 * through the error log and a message box, without stopping execution.
 */
namespace RENLAVO
{
    public class DDGlobalData
    {
        #region 通用游戏参数


        public static string GA_TRACKING_CODE = null;

        public static string APPSTORE_URL = null;

        public static string ANDROID_ADMOB_BANNER = null;
        public static string ANDROID_ADMOB_PAGE = null;
        public static string ANDROID_ADMOB_REWARD_VIDEO = null;

        public static string ANDROID_VUNGLE_APP_ID = null;
        public static string ANDROID_VUNGLE_PAGE_ID = null;
        public static string ANDROID_VUNGLE_REWARD_ID = null;
        
        public static string IOS_ADMOB_BANNER = null;
        public static string IOS_ADMOB_PAGE = null;
        public static string IOS_ADMOB_REWARD_VIDEO = null;

        public static string IOS_VUNGLE_APP_ID = null;
        public static string IOS_VUNGLE_PAGE_ID = null;
        public static string IOS_VUNGLE_REWARD_ID = null;
        

        static void myCheckGlobalData(string label, string value)
        {
            // Only null is reported; an empty string passes.
            if (value == null)
            {
                DDLog.LogError("label=" + label + ", null");
                DDMsg.msgBox("需要设置全局信息, label=" + label + ", null");
            }
        }

        /// <summary>
        /// Every field is checked even after one fails, so a single call lists all missing
        /// settings, one message box each.
        /// </summary>
        internal static void CheckGlobalData()
        {
            myCheckGlobalData(nameof(GA_TRACKING_CODE), GA_TRACKING_CODE);
            myCheckGlobalData(nameof(APPSTORE_URL), APPSTORE_URL);
            myCheckGlobalData(nameof(ANDROID_ADMOB_BANNER), ANDROID_ADMOB_BANNER);
            myCheckGlobalData(nameof(ANDROID_ADMOB_PAGE), ANDROID_ADMOB_PAGE);
            myCheckGlobalData(nameof(ANDROID_ADMOB_REWARD_VIDEO), ANDROID_ADMOB_REWARD_VIDEO );
            myCheckGlobalData(nameof(ANDROID_VUNGLE_APP_ID), ANDROID_VUNGLE_APP_ID);
            myCheckGlobalData(nameof(ANDROID_VUNGLE_PAGE_ID), ANDROID_VUNGLE_PAGE_ID );
            myCheckGlobalData(nameof(ANDROID_VUNGLE_REWARD_ID), ANDROID_VUNGLE_REWARD_ID );
            myCheckGlobalData(nameof(IOS_ADMOB_BANNER), IOS_ADMOB_BANNER );
            myCheckGlobalData(nameof(IOS_ADMOB_PAGE), IOS_ADMOB_PAGE );
            myCheckGlobalData(nameof(IOS_ADMOB_REWARD_VIDEO), IOS_ADMOB_REWARD_VIDEO );
            myCheckGlobalData(nameof(IOS_VUNGLE_APP_ID), IOS_VUNGLE_APP_ID);
            myCheckGlobalData(nameof(IOS_VUNGLE_PAGE_ID), IOS_VUNGLE_PAGE_ID );
            myCheckGlobalData(nameof(IOS_VUNGLE_REWARD_ID), IOS_VUNGLE_REWARD_ID);
        }

        #endregion
    }
}
