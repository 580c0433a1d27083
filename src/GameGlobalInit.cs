/// <summary>
/// Sets up the purchase and ad modules once per process. It registers four purchase item ids, sets
/// the app number and starts the purchase module, then writes store, analytics and ad unit
/// identifiers for Android and iOS into global fields.
/// </summary>
public class GameGlobalInit
{
    public GameGlobalInit()
    {

    }

    public static void Init()
    {
        // The static flag makes every later call return at once, so the items are never registered
        // twice.
        if (sIsInited)
        {
            return;
        }
        sIsInited = true;

        RENLAVO.DDIap.sInstance.RegisterItem("item01");
        RENLAVO.DDIap.sInstance.RegisterItem("item02");
        RENLAVO.DDIap.sInstance.RegisterItem("item03");
        RENLAVO.DDIap.sInstance.RegisterItem("item04");

        // The items and the app number are set before Init is called, so they are already in place
        // when it runs.
        RENLAVO.DDIap.sInstance.pGlobalAppNum = 9999;
        RENLAVO.DDIap.sInstance.Init();

        RENLAVO.DDGlobalData.APPSTORE_URL = "https://xxxxxxxxxxx";
        RENLAVO.DDGlobalData.GA_TRACKING_CODE = "xxxxx";

        RENLAVO.DDGlobalData.ANDROID_ADMOB_BANNER = "xxxxx";
        RENLAVO.DDGlobalData.ANDROID_ADMOB_PAGE = "xxxxx";
        RENLAVO.DDGlobalData.ANDROID_ADMOB_REWARD_VIDEO = "xxxxxx";
        RENLAVO.DDGlobalData.ANDROID_VUNGLE_APP_ID = "xxxxx";
        RENLAVO.DDGlobalData.ANDROID_VUNGLE_PAGE_ID = "xxxxxx";
        RENLAVO.DDGlobalData.ANDROID_VUNGLE_REWARD_ID = "xxxxx";

        RENLAVO.DDGlobalData.IOS_ADMOB_BANNER = "xxxxx";
        RENLAVO.DDGlobalData.IOS_ADMOB_PAGE = "xxxxx";
        RENLAVO.DDGlobalData.IOS_ADMOB_REWARD_VIDEO = "xxxxx";
        RENLAVO.DDGlobalData.IOS_VUNGLE_APP_ID = "xxxxx";
        RENLAVO.DDGlobalData.IOS_VUNGLE_PAGE_ID = "xxxxxx";
        RENLAVO.DDGlobalData.IOS_VUNGLE_REWARD_ID = "xxxxx";

        RENLAVO.DDAd ad = RENLAVO.DDAd.sInstance;
    }

    private static bool sIsInited = false;
}
