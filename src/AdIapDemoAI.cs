/*
 * A demo screen whose public methods are handlers for testing ads, in-app purchases, a download,
 * scene loading, banners and an hour-glass indicator. Most ad handlers first call WhickToggle to
 * find which provider toggle is on. They then send the same query or show request either to the
 * combined DDAd facade or to one provider's singleton. Show requests log the bool their callback
 * receives, and after a delay of 1 they re-run the matching IsShowing check so the showing state
 * can be seen once the ad is up. Results are passed to MyLog.
 */
using System.Collections;
using System.Diagnostics;
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;

public class AdIapDemoAI : MonoBehaviour
{
    /// <summary>
    /// Member names must match the names of the scene GameObjects that hold the provider toggles,
    /// because WhickToggle finds them with type.ToString(). TUnknown has no such object and means
    /// that no toggle is on.
    /// </summary>
    public enum ToggleType
    {
        TAll,
        TAdmob,
        TUnity,
        TVungle,
        TAppLovin,
        TUnknown,
    }

    /// <summary>
    /// Set by the first OnIapInit call, so products are registered and the store is initialised
    /// only once per component instance.
    /// </summary>
    private bool mIsInited;
    private float mLastTime;

    // Use this for initialization
    void Start()
    {
    }
    private void MyLog(object obj)
    {
    }

    /// <summary>
    /// Logs whether the selected provider has a rewarded ad loaded. When WhickToggle returns
    /// TUnknown, no branch matches and nothing is logged.
    /// </summary>
    public void RewardAdOnIsReady()
    {
        ToggleType type = WhickToggle();
        if (ToggleType.TAll == type)
        {
            MyLog(DDAd.sInstance.RewardAdIsReady());
        }
        else if (ToggleType.TAdmob == type)
        {
            MyLog(_DDAdmobVideoAD.sInstance.RewardAdIsReady());
        }
        else if (ToggleType.TUnity == type)
        {
            MyLog(_DDUnityVideoAD.sInstance.RewardAdIsReady());
        }
        else if (ToggleType.TVungle == type)
        {
            MyLog(_DDVungleVideoAD.sInstance.RewardAdIsReady());
        }
        else if (ToggleType.TAppLovin == type)
        {
            MyLog(_DDAppLovinVideoAD.sInstance.RewardAdIsReady());
        }
    }

    /// <summary>
    /// The class name is prefixed to the bool with no separator, so a log line shows which class
    /// answered. For example, a false from the Admob class reads "RENLAVO._DDAdmobVideoADFalse".
    /// </summary>
    public void RewardAdOnIsShowing()
    {
        ToggleType type = WhickToggle();
        if (ToggleType.TAll == type)
        {
            MyLog(typeof(DDAd).ToString() + DDAd.sInstance.RewardAdIsShowing());
        }
        else if (ToggleType.TAdmob == type)
        {
            MyLog(typeof(_DDAdmobVideoAD).ToString() + _DDAdmobVideoAD.sInstance.RewardAdIsShowing());
        }
        else if (ToggleType.TUnity == type)
        {
            MyLog(typeof(_DDUnityVideoAD).ToString() + _DDUnityVideoAD.sInstance.RewardAdIsShowing());
        }
        else if (ToggleType.TVungle == type)
        {
            MyLog(typeof(_DDVungleVideoAD).ToString() + _DDVungleVideoAD.sInstance.RewardAdIsShowing());
        }
        else if (ToggleType.TAppLovin == type)
        {
            MyLog(typeof(_DDAppLovinVideoAD).ToString() + _DDAppLovinVideoAD.sInstance.RewardAdIsShowing());
        }
    }

    /// <summary>
    /// Asks the selected provider to show a rewarded ad. The callback's bool is true when the
    /// reward was earned. It is false when it was not earned or the ad could not start; the Admob
    /// and AppLovin classes report false at once if nothing is loaded or an ad is already showing.
    /// </summary>
    public void RewardAdOnShow()
    {
        ToggleType type = WhickToggle();
        if (ToggleType.TAll == type)
        {
            DDAd.sInstance.RewardAdShow((bool aSucces) =>
            {
                if (aSucces)
                {
                    MyLog("DDAd.sInstance.RewardAdShow 有   收到奖励");
                }
                else
                {
                    MyLog("DDAd.sInstance.RewardAdShow 没有   奖励");
                }
            });
        }
        else if (ToggleType.TAdmob == type)
        {
            _DDAdmobVideoAD.sInstance.RewardAdShow((bool aSucces) =>
            {
                if (aSucces)
                {
                    MyLog("_DDAdmobVideoAD.sInstance.RewardAdShow 有   收到奖励");
                }
                else
                {
                    MyLog("_DDAdmobVideoAD.sInstance.RewardAdShow 没有   奖励");
                }
            });
        }
        else if (ToggleType.TUnity == type)
        {
            _DDUnityVideoAD.sInstance.RewardAdShow((bool aSucces) =>
            {
                if (aSucces)
                {
                    MyLog("_DDUnityVideoAD.sInstance.RewardAdShow 有   收到奖励");
                }
                else
                {
                    MyLog("_DDUnityVideoAD.sInstance.RewardAdShow 没有   奖励");
                }
            });
        }
        else if (ToggleType.TVungle == type)
        {
            _DDVungleVideoAD.sInstance.RewardAdShow((bool aSucces) =>
            {
                if (aSucces)
                {
                    MyLog("_DDVungleVideoAD.sInstance.RewardAdShow 有   收到奖励");
                }
                else
                {
                    MyLog("_DDVungleVideoAD.sInstance.RewardAdShow 没有   奖励");
                }
            });
        }
        else if (ToggleType.TAppLovin == type)
        {
            _DDAppLovinVideoAD.sInstance.RewardAdShow((bool aSucces) =>
            {
                if (aSucces)
                {
                    MyLog("_DDAppLovinRewardAD.sInstance.RewardAdShow 有   收到奖励");
                }
                else
                {
                    MyLog("_DDAppLovinRewardAD.sInstance.RewardAdShow 没有   奖励");
                }
            });
        }



        // Scheduled whatever the selection was, even TUnknown. RewardAdOnIsShowing calls
        // WhickToggle again when it fires, so changing the toggle within the delay logs a
        // different provider.
        DDDelay.DelayCall(1, () =>
        {
            RewardAdOnIsShowing();
        });
    }

    /// <summary>
    /// Page-ad counterpart of RewardAdOnIsReady, routed to each provider's PageAD singleton instead
    /// of its VideoAD.
    /// </summary>
    public void PageAdOnIsReady()
    {
        ToggleType type = WhickToggle();
        if (ToggleType.TAll == type)
        {
            MyLog(DDAd.sInstance.PageAdIsReady());
        }
        else if (ToggleType.TAdmob == type)
        {
            MyLog(_DDAdmobPageAD.sInstance.PageAdIsReady());
        }
        else if (ToggleType.TUnity == type)
        {
            MyLog(_DDUnityPageAD.sInstance.PageAdIsReady());
        }
        else if (ToggleType.TVungle == type)
        {
            MyLog(_DDVunglePageAD.sInstance.PageAdIsReady());
        }
        else if (ToggleType.TAppLovin == type)
        {
            MyLog(_DDAppLovinPageAD.sInstance.PageAdIsReady());
        }
    }

    public void PageAdOnIsShowing()
    {
        ToggleType type = WhickToggle();
        if (ToggleType.TAll == type)
        {
            MyLog(typeof(DDAd).ToString() + DDAd.sInstance.PageAdIsShowing());
        }
        else if (ToggleType.TAdmob == type)
        {
            MyLog(typeof(_DDAdmobPageAD).ToString() + _DDAdmobPageAD.sInstance.PageAdIsShowing());
        }
        else if (ToggleType.TUnity == type)
        {
            MyLog(typeof(_DDUnityPageAD).ToString() + _DDUnityPageAD.sInstance.PageAdIsShowing());
        }
        else if (ToggleType.TVungle == type)
        {
            MyLog(typeof(_DDVunglePageAD).ToString() + _DDVunglePageAD.sInstance.PageAdIsShowing());
        }
        else if (ToggleType.TAppLovin == type)
        {
            MyLog(typeof(_DDAppLovinPageAD).ToString() + _DDAppLovinPageAD.sInstance.PageAdIsShowing());
        }
    }

    /// <summary>
    /// For page ads the callback bool reports a click-through rather than a reward. The Admob class
    /// sets it from the leave-application event, and the AppLovin class from the hidden event's
    /// click flag.
    /// </summary>
    public void PageAdOnShow()
    {
        ToggleType type = WhickToggle();
        if (ToggleType.TAll == type)
        {
            DDAd.sInstance.PageAdShow((bool aSucces) =>
            {
                if (aSucces)
                {
                    MyLog("DDAd.sInstance.PageAdShow 有  点击");
                }
                else
                {
                    MyLog("DDAd.sInstance.PageAdShow 没有 点击");
                }
            });
        }
        else if (ToggleType.TAdmob == type)
        {
            _DDAdmobPageAD.sInstance.PageAdShow((bool aSucces) =>
            {

                if (aSucces)
                {
                    MyLog("_DDAdmobPageAD.sInstance.PageAdShow 有  点击");
                }
                else
                {
                    MyLog("_DDAdmobPageAD.sInstance.PageAdShow 没有 点击");
                }
            });
        }
        else if (ToggleType.TUnity == type)
        {
            _DDUnityPageAD.sInstance.PageAdShow((bool aSucces) =>
            {
                if (aSucces)
                {
                    MyLog("_DDUnityPageAD.sInstance.PageAdShow 有  点击");
                }
                else
                {
                    MyLog("_DDUnityPageAD.sInstance.PageAdShow 没有 点击");
                }
            });
        }
        else if (ToggleType.TVungle == type)
        {
            _DDVunglePageAD.sInstance.PageAdShow((bool aSucces) =>
            {
                if (aSucces)
                {
                    MyLog("_DDVunglePageAD.sInstance.PageAdShow 有  点击");
                }
                else
                {
                    MyLog("_DDVunglePageAD.sInstance.PageAdShow 没有 点击");
                }
            });
        }
        else if (ToggleType.TAppLovin == type)
        {
            _DDAppLovinPageAD.sInstance.PageAdShow((bool aSucces) =>
            {
                if (aSucces)
                {
                    MyLog("_DDAppLovinPageAD.sInstance.PageAdShow 有  点击");
                }
                else
                {
                    MyLog("_DDAppLovinPageAD.sInstance.PageAdShow 没有 点击");
                }
            });
        }
        // Same delayed follow-up as in RewardAdOnShow, this time checking the page ad's showing
        // state.
        DDDelay.DelayCall(1, () =>
        {
            PageAdOnIsShowing();
        });

    }

    public void OnMoreApps()
    {
        DDMoreApps.Open();
    }


    #region Iap
    /// <summary>
    /// Items must be registered before DDIap.Init is called. The mIsInited guard turns repeated
    /// presses into no-ops, so the list is never registered twice.
    /// </summary>
    public void OnIapInit()
    {
        if (mIsInited)
        {
            return;
        }

        mIsInited = true;

        DDIap.sInstance.RegisterItem("1111");
        DDIap.sInstance.RegisterItem("2222");
        DDIap.sInstance.RegisterItem("3333");

        DDIap.sInstance.Init();
    }

    /// <summary>
    /// Logs the name and then the price for each of four product ids in turn.
    /// </summary>
    public void OnShowProductInfo()
    {
        MyLog(DDIap.sInstance.GetProductName("itemp01"));
        MyLog(DDIap.sInstance.GetProductPrice("itemp01"));

        MyLog(DDIap.sInstance.GetProductName("itemp02"));
        MyLog(DDIap.sInstance.GetProductPrice("itemp02"));

        MyLog(DDIap.sInstance.GetProductName("itemp03"));
        MyLog(DDIap.sInstance.GetProductPrice("itemp03"));

        MyLog(DDIap.sInstance.GetProductName("itemp04"));
        MyLog(DDIap.sInstance.GetProductPrice("itemp04"));
    }

    /// <summary>
    /// Starts a purchase. The callback receives the item id and an error text, which are joined
    /// with a comma for the log; the other two buy handlers work the same way.
    /// </summary>
    public void OnIapBuy1111()
    {
        DDIap.sInstance.Buy("item01", (aItemID, errInfo) => { MyLog(aItemID + "," + errInfo); });
    }

    public void OnIapBuy2222()
    {
        DDIap.sInstance.Buy("item02", (aItemID, errInfo) => { MyLog(aItemID + "," + errInfo); });
    }

    public void OnIapBuy3333()
    {
        DDIap.sInstance.Buy("item03", (aItemID, errInfo) => { MyLog(aItemID + "," + errInfo); });
    }

    public void Restore()
    {

    }
    /// <summary>
    /// Starts OnHideHourGlass by its name as a string, so renaming that coroutine would stop the
    /// hide. The coroutine also stops if this GameObject is deactivated or the component is
    /// destroyed.
    /// </summary>
    public void OnShowHourGlass()
    {
        DDHourGlass.ShowHourGlass();
        StartCoroutine("OnHideHourGlass");
    }

    /// <summary>
    /// WaitForSeconds counts scaled game time, so with Time.timeScale at 0 the hour-glass stays
    /// visible.
    /// </summary>
    public IEnumerator OnHideHourGlass()
    {
        yield return new WaitForSeconds(5);
        DDHourGlass.HideHourGlass();
    }
    #endregion

    /// <summary>
    /// Logs the frame count of the current call stack, then each frame's file name and column
    /// joined by a comma.
    /// </summary>
    public void Test()
    {
        StackTrace st = new StackTrace();
        MyLog(st.FrameCount);

        foreach (StackFrame sf in st.GetFrames())
        {
            MyLog(sf.GetFileName() + "," + sf.GetFileColumnNumber());
        }
    }

    public void OnStartWWW()
    {
        string url = "https://www.gamehost.example/ddad/ad_ini_ios.php";
        // Written as UnityEngine.Debug because the System.Diagnostics import also brings a Debug
        // class into scope, which makes the short name ambiguous.
        UnityEngine.Debug.Log("开始下载" + url);
        // The final null argument is the user data that DDWWW hands back to the callback as
        // aUserData; it is not used here.
        DDWWW.StartWWW(url, (www, aUserData) =>
        {
            if (string.IsNullOrEmpty(www.error))
            {
                MyLog("下载" + url + "成功。收到内容");
                MyLog(www.text);
            }
            else
            {
                MyLog("下载" + url + "失败。失败消息" + www.error);
            }
        }, null);
    }



    public void OnGotoMainScene()
    {
        DDLoadLevel.LoadRoot("main");
    }

    /// <summary>
    /// BannerAdShow gets false from this top handler and true from the bottom one, so the bool
    /// selects the bottom position.
    /// </summary>
    public void OnShowBannerTop()
    {
        DDAd.sInstance.BannerAdShow(false);
    }

    public void OnShowBannerBottom()
    {
        DDAd.sInstance.BannerAdShow(true);
    }

    public void OnDestroyBanner()
    {
        DDAd.sInstance.BannerAdDestroy();
    }

    public void Update()
    {

    }

    /// <summary>
    /// Checks the toggles in the order TAll, TAdmob, TUnity, TVungle, TAppLovin and returns the
    /// first one that is on. For example, with TUnity and TVungle both on, TUnity wins. All five
    /// objects must exist and carry a Toggle component, because the Find result is used without a
    /// check. Returns TUnknown when none is on.
    /// </summary>
    public ToggleType WhickToggle()
    {
        ToggleType[] types = { ToggleType.TAll, ToggleType.TAdmob, ToggleType.TUnity, ToggleType.TVungle, ToggleType.TAppLovin };
        foreach (var type in types)
        {
            GameObject toggle = GameObject.Find(type.ToString());
            if (toggle.GetComponent<Toggle>().isOn)
            {
                MyLog("WhickToggle=" + type);
                return type;
            }
        }
        MyLog("WhickToggle=null");
        return ToggleType.TUnknown;
    }

    public void OnBuyNoADSuccess()
    {
        DDAd.sInstance.SetBuyNoADSuccess();
    }
}
