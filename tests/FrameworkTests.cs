// The framework's jobs through the start program's session: ads, in-app purchase, framework
// utilities, analytics, the AdIapDemoAI test bench.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Security.Cryptography;
using RENLAVO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// The tests share a session through Play and drive it with Run commands, then check what it left
/// behind: Debug.Lines, hits in GoogleAnalyticsV4.Sent, paths in SelfAdServer.Requests,
/// PlayerPrefs, saved files and open dialogs. Most of them end by requiring EngineHost.Errors to be
/// empty.
/// </summary>
public class FrameworkTests : Play
{
    /// <summary>
    /// Reads the saved coin count from GamePref on every access, so a value taken before a press
    /// can be compared with the balance after it.
    /// </summary>
    static int Coins { get { return GamePref.sInstance.Coin金币数; } }

    static string[] LinesSince(int mark) { return Debug.Lines.Skip(mark).ToArray(); }

    /// <summary>
    /// The first reward ad is the self ad built from the list and images fetched at start, and it
    /// pays 20 coins. The second reward ad goes to a network and pays another 20.
    /// </summary>
    [Fact]
    public void RewardAdShowsTheDownloadedSelfAdFirstThenANetworkAndPaysTheCaller()
    {
        // SelfAdServer.Requests is only read under its own lock here. The count taken before Start
        // lets Skip(asked) keep only the requests made by this launch.
        int asked;
        lock (SelfAdServer.Requests) asked = SelfAdServer.Requests.Count;
        Start();
        Run("push Shop", "wait 3");
        // The list and the three images came from the stand-in ad server and are cached by SHA-1.
        lock (SelfAdServer.Requests)
        {
            // The order is the list first, then the three images. Exactly these four paths, and no
            // others, must be requested.
            Assert.Equal(new[] { "/adv2/adv2_android_ini.php", "/adv2/adv2_android_101.jpg", "/adv2/adv2_android_102.jpg", "/adv2/adv2_android_103.jpg" },
                SelfAdServer.Requests.Skip(asked));
        }
        // Reads back the cache the launch wrote. For each item, numid names the saved image, and
        // the stored sha1 must equal the lowercase hex SHA-1 of the bytes on disk.
        var cache = new DDIni();
        cache.OpenFromSaveDir("AdV2CachingANDROID.ini");
        Assert.Equal(3, cache.GetInt("count", 0));
        for (int i = 0; i < 3; i++)
        {
            string numid = cache.GetStringWithSection("item_" + i, "numid", "");
            byte[] jpg = File.ReadAllBytes(DDFile.getWritablePath("adv2_android_" + numid + ".jpg"));
            Assert.True(cache.GetBool("item_" + i, "caching", false));
            Assert.Equal(cache.GetStringWithSection("item_" + i, "sha1", ""), Convert.ToHexString(SHA1.HashData(jpg)).ToLowerInvariant());
        }

        // First reward ad: the self ad, full screen over a frozen game, with a downloaded image.
        int coins = Coins;
        // Opens the reward ad while Shop is on top. The coin count was taken just before, so the
        // payout can be measured.
        Run("press ShopManager.FreeCoinBtn免费广告", "wait 1");
        SelfAdTemplateAI ad = UnityEngine.Object.FindObjectOfType<SelfAdTemplateAI>();
        Assert.NotNull(ad);
        // A time scale of 0 shows the game is frozen while the self ad covers it.
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("event self_ad/show//0", GoogleAnalyticsV4.Sent);
        byte[] shown = ad.mBgImage.sprite.texture.bytes;
        // Finds which of the three downloaded images is on screen by comparing bytes. Single fails
        // if none of them matches, or if more than one does.
        string shownId = new[] { "101", "102", "103" }.Single(n => File.ReadAllBytes(DDFile.getWritablePath("adv2_android_" + n + ".jpg")).SequenceEqual(shown));
        // The close button is hidden at first. After 15 s it shows, per the comment below.
        Assert.False(ad.mXButton.gameObject.activeSelf);
        Run("wait 15");
        Assert.True(ad.mXButton.gameObject.activeSelf);   // a reward self ad can be closed after 14.5 s
        // OnDownload opens a URL ending in the shown ad's id, closes the ad, pays 20 coins and
        // restarts time.
        Run("press SelfAdTemplateAI.OnDownload", "wait 0.5");
        Assert.Equal("https://play.example/ad" + shownId, Application.OpenedUrls.Last());
        // Unity's overloaded == reports a destroyed object as null, which Assert.Null on the C#
        // reference would not see.
        Assert.True(ad == null);
        Assert.Equal(coins + 20, Coins);
        Assert.Equal(1f, Time.timeScale);

        // Second: the first self ad is used up, so a ready network's video pays.
        int mark = Debug.Lines.Count;
        Run("press ShopManager.FreeCoinBtn免费广告", "wait 1");
        Assert.Single(LinesSince(mark), l => l.Contains("shown"));
        Assert.Equal(coins + 40, Coins);
        Assert.Empty(EngineHost.Errors);
    }

    // A Vungle reward video watched to the end pays, though the viewer never taps its call to action.
    [Fact]
    public void VungleRewardVideoWatchedToTheEndPaysWithoutAClick()
    {
        Start();
        Run("wait 3");
        // Null means the callback was never called. Assert.True on a bool? passes only when the
        // callback gave true.
        bool? paid = null;
        _DDVungleVideoAD.sInstance.RewardAdShow(ok => paid = ok);
        Run("wait 1");
        Assert.True(paid);
        Assert.Empty(EngineHost.Errors);
    }

    // The ad server is out of reach at start, so the self ad is picked from the list an earlier
    // launch cached (five ads, only the fifth's image on disk). The server's list of three comes
    // with the retry; the ad shown then is picked again from it, with an image it downloaded.
    [Fact]
    public void SelfAdPickedBeforeTheListChangesIsPickedAgainFromTheNewList()
    {
        // Builds the cache a previous launch might have left: five items, with only item_4 marked
        // as cached, and a three-byte file for 105.
        var cache = new DDIni();
        cache.SetValue("count", 5);
        for (int i = 0; i < 5; i++)
        {
            cache.SetValue("item_" + i, "sorted_order", i);
            cache.SetValue("item_" + i, "numid", (101 + i).ToString());
            cache.SetValue("item_" + i, "caching", i == 4);
        }
        cache.WriteToSaveDir("AdV2CachingANDROID.ini");
        DDFile.writeToSavePath("adv2_android_105.jpg", new byte[] { 1, 2, 3 });
        // Points the ad host at a port with no listener, so the requests at start fail.
        WWW.HostMap["ads.example"] = "127.0.0.1:1";   // nothing listens there
        // The finally block removes the mapping even if Start throws. This lets the later retry,
        // and other tests, reach the server again.
        try
        {
            // Opens the AdIapDemoAI bench, where tapping TAll sends ads through DDAd, and asks
            // whether a reward ad is ready while the server is still out of reach.
            Start("AdIapDemoAI");
            Run("tap /Canvas/TAll", "press AdIapDemoAI.RewardAdOnIsReady");
        }
        finally
        {
            WWW.HostMap.Remove("ads.example");
        }
        // Waits 11 s for the retry to bring the list of three, then shows the reward ad.
        Run("wait 11", "press AdIapDemoAI.RewardAdOnShow", "wait 0.5");
        SelfAdTemplateAI ad = UnityEngine.Object.FindObjectOfType<SelfAdTemplateAI>();
        Assert.NotNull(ad);
        // The shown image must be 101's file as downloaded from the new list, not the three bytes
        // saved for 105.
        Assert.Equal(File.ReadAllBytes(DDFile.getWritablePath("adv2_android_101.jpg")), ad.mBgImage.sprite.texture.bytes);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void PageAdsAskForARatingOnTheFourthThenShowAfterThirtySeconds()
    {
        // Saves the counts of opened URLs and log lines, so each step below checks only what it
        // added.
        Start();
        int urls = Application.OpenedUrls.Count;
        int mark = Debug.Lines.Count;
        for (int i = 1; i <= 3; i++)
        {
            // Each push and pop of the Pause scene is a chance for a page ad. The first three open
            // no URL and log no "shown" line.
            Run("push Pause", "wait 0.5", "pop", "wait 0.5");
        }
        Assert.Equal(urls, Application.OpenedUrls.Count);
        Assert.DoesNotContain(LinesSince(mark), l => l.Contains("shown"));

        Run("push Pause", "wait 0.5", "pop");
        // The fourth opens the store page. It also saves NeedRate as 1 and records this app
        // version as the version rated.
        Assert.Equal(DDGlobalData.APPSTORE_URL, Application.OpenedUrls.Last());
        Assert.Equal(1, PlayerPrefs.GetInt("DDAdMobile_NeedRate"));
        Assert.Equal(Application.version, PlayerPrefs.GetString("DDAdMobile_LastRate_Version"));

        // Less than 30 s since start: still no ad.
        mark = Debug.Lines.Count;
        Run("push Pause", "wait 0.5", "pop");
        Assert.DoesNotContain(LinesSince(mark), l => l.Contains("shown") || l.Contains("self_ad"));

        // After 30 s, one more Pause gives exactly one ad line, either a network's or the self
        // ad's.
        Run("wait 30", "push Pause", "wait 1");
        Assert.Single(LinesSince(mark), l => l.Contains("shown") || l.Contains("self_ad"));
        Assert.Equal(1f, Time.timeScale);   // the game runs again once the ad closed
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void PurchasesAnswerUnpaidUnlessTheTestPaysAndRestoreOrAMissingItemLeavesTheStoreUsable()
    {
        Start();
        // Opens Shop after a short wait, so the store prices are already on its buttons.
        Run("wait 0.5", "push Shop", "wait 1");
        // Registered item01-04 as g9999item0N; the Shop shows the store's prices.
        Assert.Equal("$0.99", Find("/Canvas/BG/bgParent背景父物体/Title/coin金币界面容器/coinBtn1/btnText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("$3.99", Find("/Canvas/BG/bgParent背景父物体/Title/coin金币界面容器/coinBtn4/btnText").GetComponent<UnityEngine.UI.Text>().text);
        // item05 is not registered, so the price lookup returns this text in place of a price.
        Assert.Equal("item05 price not found", DDIap.sInstance.GetProductPrice("item05"));

        int coins = Coins;
        // A normal purchase is declined: the coins stay the same and an alert shows
        // PaymentDeclined. The "ok" step closes the alert.
        Run("press ShopManager.BuyBtn1", "wait 0.5");
        Assert.Equal(coins, Coins);
        Assert.Equal("PaymentDeclined", PaperPlaneTools.Alert.Open.message);
        Run("ok");

        // With UnityPurchasing.StandInPays set, this one purchase succeeds. The finally block
        // clears the flag so later purchases are declined again.
        UnityPurchasing.StandInPays = true;
        try
        {
            Run("press ShopManager.BuyBtn2", "wait 0.5");
        }
        finally
        {
            UnityPurchasing.StandInPays = false;
        }
        // The purchase from BuyBtn2 adds 1300 coins.
        Assert.Equal(coins + 1300, Coins);

        bool? restored = null;
        // The per-item callback is ignored. Only the final callback, which reports the whole
        // restore, is checked.
        DDIap.sInstance.Restore(new[] { "item01" }, (id, err) => { }, ok => restored = ok);
        Run("wait 0.5");
        Assert.True(restored);
        string notFound = null;
        // The error text ends with a space after the period. The assertion compares it exactly.
        DDIap.sInstance.Buy("item05", (id, err) => notFound = err);   // not in the store: refused, the store stays free
        Assert.Equal("Item Not Found. ", notFound);
        // A purchase after the refused item still reaches the store and gets the normal decline,
        // with the coins unchanged.
        Run("press ShopManager.BuyBtn4", "wait 0.5");
        Assert.Equal("PaymentDeclined", PaperPlaneTools.Alert.Open.message);   // not "Server busy"
        Assert.Equal(coins + 1300, Coins);
        Assert.Empty(EngineHost.Errors);
    }

    // The host sends the game to the background and back (OnApplicationPause): on return the
    // in-house ad shows, and the resume report goes out after five minutes away; More apps, which
    // leaves for the browser itself, skips the next one.
    [Fact]
    public void ReturningToTheGameShowsTheSelfAdUnlessTheGameLeftForMoreApps()
    {
        // Sets the private mLastResumeUp six minutes in the past through reflection, so the
        // five-minute gap has already passed without waiting. If the field is renamed, GetField
        // returns null and SetValue throws.
        Start("AdIapDemoAI");
        DDAdMobile mobile = UnityEngine.Object.FindObjectOfType<DDAdMobile>();
        typeof(DDAdMobile).GetField("mLastResumeUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .SetValue(mobile, DDDateTool.Now.AddMinutes(-6));
        // "leave" and "return" send the game to the background and back. On return, the self ad
        // opens and resume.php is requested.
        Run("wait 5", "leave", "return", "wait 0.5");
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<SelfAdTemplateAI>());
        lock (SelfAdServer.Requests) Assert.Contains("/php/resume.php", SelfAdServer.Requests);

        // After the ad is closed, More apps shows its alert, and "ok" leaves for the browser. The
        // next return then opens no self ad.
        Run("wait 5", "press SelfAdTemplateAI.OnClose", "wait 5", "press AdIapDemoAI.OnMoreApps", "ok", "leave", "return", "wait 0.5");
        Assert.Null(UnityEngine.Object.FindObjectOfType<SelfAdTemplateAI>());
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void AnalyticsGetsScreensEventsAndSecondsPerScene()
    {
        Start();
        // The first three hits after start are the start hit, the Main screen and Main's load
        // event.
        Assert.Equal(new[] { "start xxxxx", "screen Main", "event scene/load/Main/0" }, GoogleAnalyticsV4.Sent.Take(3));
        // The 12.6 s spent in Shop show up as 13 in the unload event, which is the last hit sent.
        Run("pop", "push Shop", "wait 12.6", "pop");
        string[] sent = GoogleAnalyticsV4.Sent.ToArray();
        Assert.Contains("screen Shop", sent);
        Assert.Contains("event scene/load/Shop/0", sent);
        Assert.Equal("event scene/unload/Shop/13", sent.Last());
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void EveryTestBenchButtonReachesItsNetworkOrTheStore()
    {
        Start();
        Run("load AdIapDemoAI", "wait 3");
        // Each tuple holds a bench toggle, the start of that network's reward-video line and the
        // start of its page-ad line.
        var networks = new[]
        {
            ("TAdmob", "[AdMob] rewarded video", "[AdMob] interstitial"),
            ("TUnity", "[Unity Ads] rewardedVideo shown", "[Unity Ads] video shown"),
            ("TVungle", "[Vungle] xxxxx shown", "[Vungle] xxxxxx shown"),
            ("TAppLovin", "[AppLovin] rewarded video shown", "[AppLovin] interstitial shown"),
        };
        // The bench's MyLog prints nothing (its body is empty): each answer shows in the network's line.
        foreach (var (toggle, video, page) in networks)
        {
            // Each round turns its toggle on, asks for and shows a reward ad and a page ad, then
            // taps the toggle again. Assert.Single requires exactly one line of each kind.
            int mark = Debug.Lines.Count;
            Run("tap /Canvas/" + toggle, "press AdIapDemoAI.RewardAdOnIsReady", "press AdIapDemoAI.RewardAdOnShow", "wait 1.5",
                "press AdIapDemoAI.PageAdOnIsReady", "press AdIapDemoAI.PageAdOnShow", "wait 1.5", "tap /Canvas/" + toggle);
            Assert.Single(LinesSince(mark), l => l.StartsWith(video));
            Assert.Single(LinesSince(mark), l => l.StartsWith(page));
        }

        // TAll goes through DDAd: the first reward ad is the self ad.
        Run("tap /Canvas/TAll", "press AdIapDemoAI.RewardAdOnShow", "wait 1");
        // With TAll on, the reward ad is the self ad. It can be closed after the 15 s wait.
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<SelfAdTemplateAI>());
        Run("wait 15", "press SelfAdTemplateAI.OnClose", "wait 0.5");
        Assert.Null(UnityEngine.Object.FindObjectOfType<SelfAdTemplateAI>());

        int from = Debug.Lines.Count;
        // The six presses give only four banner lines. The final show logs nothing, and IsNoAd is
        // true afterwards.
        Run("press AdIapDemoAI.OnShowBannerTop", "press AdIapDemoAI.OnDestroyBanner", "press AdIapDemoAI.OnShowBannerBottom",
            "press AdIapDemoAI.OnBuyNoADSuccess", "press AdIapDemoAI.OnDestroyBanner", "press AdIapDemoAI.OnShowBannerTop");
        Assert.Equal(new[] { "[AdMob] banner xxxxx shown at Top", "[AdMob] banner xxxxx removed", "[AdMob] banner xxxxx shown at Bottom", "[AdMob] banner xxxxx removed" },
            LinesSince(from).Where(l => l.Contains("banner")));
        Assert.True(DDAd.sInstance.IsNoAd());

        from = Debug.Lines.Count;
        // All three bench purchases reach the store under their registered ids, and each one is
        // logged as unpaid.
        Run("press AdIapDemoAI.OnIapInit", "press AdIapDemoAI.OnShowProductInfo", "press AdIapDemoAI.OnIapBuy1111", "wait 0.5",
            "press AdIapDemoAI.OnIapBuy2222", "wait 0.5", "press AdIapDemoAI.OnIapBuy3333", "wait 0.5");
        Assert.Equal(new[] { "[IAP] purchase g9999item01: unpaid", "[IAP] purchase g9999item02: unpaid", "[IAP] purchase g9999item03: unpaid" },
            LinesSince(from).Where(l => l.StartsWith("[IAP]")));

        // The hourglass exists after 1 s and is gone by 5.5 s.
        Run("press AdIapDemoAI.OnShowHourGlass", "wait 1");
        Assert.NotNull(Find("DDHourGlass"));
        Run("wait 4.5");
        Assert.Null(Find("DDHourGlass"));

        int asked;
        lock (SelfAdServer.Requests) asked = SelfAdServer.Requests.Count;
        // OnStartWWW followed by Test makes exactly one request, to the path checked below.
        Run("press AdIapDemoAI.OnStartWWW", "wait 0.5", "press AdIapDemoAI.Test");
        lock (SelfAdServer.Requests) Assert.Equal("/ddad/ad_ini_ios.php", SelfAdServer.Requests.Skip(asked).Single());

        // More apps first asks in an "Advertisement" alert. After "ok", it opens the more-apps
        // page and sends its analytics event.
        Run("press AdIapDemoAI.OnMoreApps");
        Assert.Equal("Advertisement", PaperPlaneTools.Alert.Open.title);
        Run("ok");
        Assert.StartsWith("http://www.games-portal.example/moreapps/moreapps_android.php?", Application.OpenedUrls.Last());
        Assert.Contains("event moreapps/moreapps/moreapps/0", GoogleAnalyticsV4.Sent);

        Run("press AdIapDemoAI.OnGotoMainScene", "wait 0.5");
        // Scenes lists the open scenes separated by spaces, so StartsWith checks that Main is the
        // bottom scene.
        Assert.StartsWith("Main", Scenes());
        Assert.Empty(EngineHost.Errors);
    }

    /// <summary>
    /// CallerLineNumber makes the compiler supply the line of the call. The tests put Here() on the
    /// same line as the DDLog call, so the expected number matches.
    /// </summary>
    static int Here([CallerLineNumber] int line = 0) { return line; }

    /// <summary>
    /// The expected line is where the test calls this helper, not the line of Log2 inside it.
    /// </summary>
    static void LogFromHelper() { DDLog.Log2("via", "helper"); }

    [Fact]
    public void LogLinesNameTheCallersFileAndLine()
    {
        // Arguments are joined with spaces, and null is printed as "null".
        int line = Here(); DDLog.Log("hello", 42, null);
        Assert.Equal("〓〓〓〓〓〓〓〓》FrameworkTests.cs:" + line + " hello 42 null", Debug.Lines.Last());
        line = Here(); DDLog.LogError("bad");
        // LogError adds an "[Error] " prefix before the same file-and-line marker.
        Assert.Equal("[Error] 〓〓〓〓〓〓〓〓》FrameworkTests.cs:" + line + " bad", Debug.Lines.Last());
        line = Here(); LogFromHelper();
        Assert.Equal("〓〓〓〓〓〓〓〓》FrameworkTests.cs:" + line + " via helper", Debug.Lines.Last());
        // LogMethod names the calling class and method.
        DDLog.LogMethod();
        Assert.EndsWith("调用了方法 FrameworkTests => LogLinesNameTheCallersFileAndLine", Debug.Lines.Last());
    }

    [Fact]
    public void DelayedCallsRunOnRealTimeWhileTheGameIsFrozen()
    {
        Start();
        // With time frozen, each delayed call below still fires on real time.
        Time.timeScale = 0;
        var done = new List<string>();
        DDDelay.DelayCall(0, () => done.Add("0"));
        DDDelay.DelayCall(0.5f, () => done.Add("0.5"));
        // A second call with the same key replaces the first, so "replaced" never runs.
        DDDelay.DelayCall("key", 0.2f, () => done.Add("replaced"));
        DDDelay.DelayCall("key", 0.3f, () => done.Add("key"));
        DDDelay.DelayCall(0.1f, n => done.Add("n" + n), 7);
        // The handle kept here is killed at 0.02 s, before its 0.2 s comes.
        var killedCall = DDMTDelayCallManager.sInstance.MTDelayCall(0.2f, () => done.Add("killed"));
        DDMTDelayCallManager.sInstance.MTDelayCall(0.4f, () => done.Add("mt"));
        Assert.True(DDDelay.DelayContains("key"));
        Assert.Empty(done);
        Run("wait 0.02");
        Assert.Equal(new[] { "0" }, done);
        DDMTDelayCallManager.sInstance.MTKillDelayCall(killedCall);
        Run("wait 1");
        // Traced by delay: 0 s, then 0.1 s gives "n7", then 0.3 s "key", 0.4 s "mt" and 0.5 s
        // "0.5". The killed call is missing. The keyed entry is gone once it has run.
        Assert.Equal(new[] { "0", "n7", "key", "mt", "0.5" }, done);
        Assert.False(DDDelay.DelayContains("key"));
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void IniFilesAndHashesRoundTrip()
    {
        // Writes global keys and a section holding a string with a space, a bool and an int, then
        // reads them back from the save directory.
        var ini = new DDIni();
        ini.SetValue("count", 2);
        ini.SetValue("percent", 12.5f);
        ini.SetValue("item_0", "numid", "a b");
        ini.SetValue("item_0", "caching", true);
        ini.SetValue("item_0", "order", 3);
        ini.WriteToSaveDir("t.ini");
        var back = new DDIni();
        back.OpenFromSaveDir("t.ini");
        Assert.Equal(2, back.GetInt("count", 0));
        Assert.Equal(12.5f, back.GetFloat("percent", 0));
        Assert.Equal("a b", back.GetStringWithSection("item_0", "numid", ""));
        Assert.True(back.GetBool("item_0", "caching", false));
        Assert.Equal(3, back.GetInt("item_0", "order", 0));
        Assert.Equal(-1, back.GetInt("item_0", "count", -1));   // global keys are not in a section

        // Covers a ';' comment line, a global key, a section, a bool given as FALSE, and a line
        // with no '=', which is skipped without error.
        back.OpenFromString("; note\nx = 1\n[s]\nb=FALSE\nno equals\n");
        Assert.Equal(1, back.GetInt("x", 0));
        Assert.False(back.GetBool("s", "b", true));
        Assert.Equal(0, back.GetInt("count", 0));   // opening drops what was read before
        // Opening a file that does not exist leaves nothing to read, so the default 5 comes back.
        back.OpenFromSaveDir("missing.ini");
        Assert.Equal(5, back.GetInt("x", 5));

        // The expected values are the lowercase hex MD5 and SHA-1 digests of the ASCII bytes
        // "abc".
        byte[] abc = Encoding.ASCII.GetBytes("abc");
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", DDMd5.ComputeMd5LowerCase(abc));
        Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", DDSha1.ComputeSha1LowerCase(abc));
    }

    public enum S { Idle, Walk, Run }
    public enum C { Aim }

    /// <summary>
    /// Each machine type names itself as its second type argument, so its states can refer back to
    /// it through pParentFsm.
    /// </summary>
    public class Fsm : DDFsm<S, Fsm> { }

    public class MonoFsm : DDMonoBehaviourFsm<S, MonoFsm> { }

    public class ChildFsm : DDChildFsm<NestedState, C, ChildFsm> { }

    /// <summary>
    /// A state of the outer machine, keyed by S, that owns a ChildFsm keyed by C.
    /// </summary>
    public class NestedState : DDStateFsm<S, Fsm, NestedState, C, ChildFsm>
    {
        public NestedState(S key) : base(key, new ChildFsm()) { }
    }

    // Logs its calls; finishes after the given number of updates (0: on entry).
    public class Step<K, F> : DDState<K, F> where K : struct, IComparable where F : class, IDDFsm<K, F>
    {
        /// <summary>
        /// Shared with the test, which compares the order of the entries.
        /// </summary>
        readonly List<string> mLog;
        readonly int mUpdates;
        /// <summary>
        /// Counts updates since the last entry. EnterState resets it, so a re-entered state needs
        /// the full count again.
        /// </summary>
        int mDone;

        public Step(K key, List<string> log, int updates) : base(key)
        {
            mLog = log;
            mUpdates = updates;
        }

        /// <summary>
        /// Logs "enter key", plus " from previous" when there was a state before, and the data
        /// joined with no separator. It returns true, meaning finished, only when no updates are
        /// required.
        /// </summary>
        public override bool EnterState(DDState<K, F> aPrevious, params object[] aData)
        {
            mDone = 0;
            mLog.Add("enter " + pStateKey + (aPrevious == null ? "" : " from " + aPrevious.pStateKey) + string.Concat(aData));
            return mUpdates == 0;
        }

        /// <summary>
        /// Counts one update and reports finished when the count reaches mUpdates. With 2, the
        /// first call gives false and the second gives true.
        /// </summary>
        public override bool UpdateState()
        {
            mLog.Add("update " + pStateKey);
            return ++mDone >= mUpdates;
        }

        public override void ExitState(DDState<K, F> aNext)
        {
            mLog.Add("exit " + pStateKey);
        }
    }

    [Fact]
    public void StateMachinesEnterUpdateAndExitTheirStates()
    {
        var log = new List<string>();
        var fsm = new Fsm();
        // Idle finishes on entry. Walk needs two updates.
        fsm.AddState(new Step<S, Fsm>(S.Idle, log, 0));
        fsm.AddState(new Step<S, Fsm>(S.Walk, log, 2));
        fsm.pDefaultKey = S.Idle;
        Assert.Same(fsm, fsm.GetState(S.Walk).pParentFsm);
        Assert.True(fsm.UpdateFsm());   // finished on entry: not updated
        fsm.SetNextState(S.Walk, "!");  // enters and updates once
        Assert.True(fsm.UpdateFsm());
        Assert.True(fsm.UpdateFsm());   // finished on its second update: not updated again
        fsm.SetNextState(S.Run);        // no such state: nothing happens
        Assert.Equal(S.Walk, fsm.pKey);
        Assert.Equal(new[] { "enter Idle", "exit Idle", "enter Walk from Idle!", "update Walk", "update Walk" }, log);

        log.Clear();
        // The MonoFsm is a component on a new GameObject.
        MonoFsm mono = new GameObject("fsm").AddComponent<MonoFsm>();
        mono.AddState(new Step<S, MonoFsm>(S.Idle, log, 0));
        // Walk is added as an empty state, so entering and leaving it logs nothing.
        mono.AddEmptyState(S.Walk);
        Assert.Same(mono, mono.GetState(S.Idle).pParentFsm);
        // pDefaultKey is not set on this machine. Idle is S's first member.
        Assert.Equal(S.Idle, mono.pKey);   // reading the key enters the default state
        // Setting the key leaves Idle, which logs its exit. Walk, being empty, adds nothing.
        mono.pKey = S.Walk;
        Assert.True(mono.UpdateFsm());
        Assert.Equal(new[] { "enter Idle", "exit Idle" }, log);

        // A state that runs a machine of its own: entering and each outer update step the inner
        // machine; the state finishes when the inner one does.
        log.Clear();
        var outer = new Fsm();
        var nested = new NestedState(S.Run);
        nested.AddState(new Step<C, ChildFsm>(C.Aim, log, 3));
        nested.pDefaultKey = C.Aim;
        outer.AddState(nested);
        outer.AddEmptyState(S.Idle);
        outer.pDefaultKey = S.Idle;
        // Entering the nested state enters Aim. Aim needs three updates, which the log shows by
        // the time the one outer UpdateFsm returns true.
        outer.SetNextState(S.Run);
        Assert.Equal(C.Aim, nested.pKey);
        Assert.True(outer.UpdateFsm());
        Assert.Equal(new[] { "enter Aim", "update Aim", "update Aim", "update Aim" }, log);
    }

    [Fact]
    public void DialogsAnswerTheirCallbacksAndTheHourGlassTurnsWhileFrozen()
    {
        Start("Basics");
        // With no title given, the alert's title is "INFO".
        DDMsg.msgBox("hi");
        Assert.Equal(("INFO", "hi"), (PaperPlaneTools.Alert.Open.title, PaperPlaneTools.Alert.Open.message));
        Run("ok");
        DDMsg.msgBox("body", "Title");
        Assert.Equal(("Title", "body"), (PaperPlaneTools.Alert.Open.title, PaperPlaneTools.Alert.Open.message));
        Run("ok");
        Assert.Null(PaperPlaneTools.Alert.Open);
        var answers = new List<bool>();
        // Each answer is added in order: cancel gives false and ok gives true. The button texts do
        // not change the answers.
        DDMsg.confirmBox("sure?", "Q", answers.Add);
        Run("cancel");
        DDMsg.confirmBox("sure?", "Q", answers.Add, "Go", "Stop");
        Run("ok");
        Assert.Equal(new[] { false, true }, answers);

        Time.timeScale = 0;
        // Two calls leave a single hourglass, as Single below requires.
        DDHourGlass.ShowHourGlass();
        DDHourGlass.ShowHourGlass();
        Run("wait 0.75");
        GameObject glass = Find("DDHourGlass");
        DDHourGlass turning = UnityEngine.Object.FindObjectsOfType<DDHourGlass>().Single();
        // 0.75 s is a quarter of a 3 s turn, so the angle moves 90 degrees, to a z of about 270.
        Assert.InRange(turning.transform.eulerAngles.z, 265f, 275f);   // a turn every 3 s of real time
        DDHourGlass.HideHourGlass();
        Run("wait 0.02");
        // Unity's == reports the destroyed hourglass as null after one frame.
        Assert.True(glass == null);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void LayerMasksDumpsAndListTexts()
    {
        Start("Basics");
        Assert.Equal(LayerMask.NameToLayer("main"), DDLayerMask.getLayerMask("main"));
        Assert.Equal(LayerMask.NameToLayer("SELFAD"), DDLayerMask.getLayerMask(GameLayerMaskType.SELFAD));
        Assert.True(DDLayerMask.hasLayerMask("POPUP3"));
        Assert.False(DDLayerMask.hasLayerMask("nope"));

        var root = new GameObject("root");
        var a = new GameObject("a");
        var b = new GameObject("b");
        a.transform.SetParent(root.transform);
        b.transform.SetParent(a.transform);
        // Sets the layer of root and all its descendants. The pause type is layer 11.
        DDLayerMask.SetGameObjectLayerForCreateGameObject(root, GameLayerMaskType.pause);
        Assert.Equal(new[] { 11, 11, 11 }, new[] { root.layer, a.layer, b.layer });
        root.layer = 3;
        // Copies the parent's layer, 3 here, to the object and all its descendants.
        a.ddexSetLayer把父Layer赋给本对象及其子孙();
        Assert.Equal(new[] { 3, 3 }, new[] { a.layer, b.layer });

        // The dump numbers each object by depth and indents it four spaces per level.
        DDDebug.DumpTransform(root.transform);
        Assert.EndsWith(" Transform结构 0.root\n    1.a\n        2.b\n", Debug.Lines.Last());

        // A popup scene's canvas gets the next free popup layer, its camera draws only that layer
        // above the ones below, and its children move nearer.
        var canvas = new GameObject("Canvas").AddComponent<Canvas>();
        var cam = new GameObject("Camera").AddComponent<Camera>();
        cam.transform.SetParent(canvas.transform);
        a.transform.SetParent(canvas.transform);
        // Moves the canvas into a scene of its own, so that scene holds only these objects.
        UnityEngine.Object.DontDestroyOnLoad(canvas.gameObject);   // a scene of plain objects only
        DDLayerMask.SetPopupSceneLayer(canvas.gameObject.scene, true);
        int popup1 = LayerMask.NameToLayer("POPUP1");
        Assert.Equal(new[] { popup1, popup1, popup1 }, new[] { canvas.gameObject.layer, cam.gameObject.layer, b.layer });
        // The camera draws only the POPUP1 bit, and its depth equals the layer number.
        Assert.Equal(1 << popup1, cam.cullingMask);
        Assert.Equal(popup1, cam.depth);
        // Children other than the camera move to a local z of -1000. The camera's z stays 0.
        Assert.Equal(-1000f, a.transform.localPosition.z);
        Assert.Equal(0f, cam.transform.localPosition.z);
        // The Basics scene's canvas (its one object) has no camera under it: it still takes the next.
        DDLayerMask.SetPopupSceneLayer(Find("/Basics").scene);
        // With POPUP1 taken, the next popup scene gets POPUP2.
        Assert.Equal(LayerMask.NameToLayer("POPUP2"), Find("/Basics").layer);

        // The output gives the generic element type's full name and lists the items between
        // braces, separated by commas.
        Assert.Equal("List<System.Int32> = {1,2,3}", new List<int> { 1, 2, 3 }.ddexToString());
        Assert.Equal("List<System.String> = {}", new List<string>().ddexToString());
        Assert.Empty(EngineHost.Errors);
    }

    [Theory]
    [InlineData("1.0", 0, 0, true)]    // this version rated in an earlier launch: no prompt, ads at once
    [InlineData("0.9", 0, 2, true)]    // an older version rated: the countdown runs twice as fast
    [InlineData("1.0", 1, 0, false)]   // no-ads bought: nothing shows
    public void RatePromptAndPageAdsFollowEarlierLaunches(string ratedVersion, int noAd, int promptOn, bool adAfter30s)
    {
        // The prefs are saved before Start, so the launch reads them as if an earlier run had left
        // them.
        PlayerPrefs.SetString("DDAdMobile_LastRate_Version", ratedVersion);
        PlayerPrefs.SetInt("DDAdMobile_NeedRate", 1);
        PlayerPrefs.SetInt("DDAd_NoAd", noAd);
        PlayerPrefs.Save();
        Start();
        int urls = Application.OpenedUrls.Count;
        int prompted = 0;
        // prompted keeps the first of the four rounds that opened a URL, and 0 means none did.
        // With an older rated version, it is round 2, not round 4.
        for (int i = 1; i <= 4; i++)
        {
            Run("push Pause", "wait 0.5", "pop", "wait 0.5");
            if (prompted == 0 && Application.OpenedUrls.Count > urls) prompted = i;
        }
        Assert.Equal(promptOn, prompted);
        int mark = Debug.Lines.Count;
        Run("wait 30", "push Pause", "wait 1");
        // After 30 s, an ad line appears only when no-ads was not bought.
        Assert.Equal(adAfter30s, LinesSince(mark).Any(l => l.Contains("shown") || l.Contains("self_ad")));
        bool? answered = null;   // a caller that waits hears no at once: no-ads bought, or an ad within 30 s
        DDAd.sInstance.PageAdShow(ok => answered = ok);
        Assert.False(answered);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public async System.Threading.Tasks.Task SelfAdImagesCachedByAnEarlierLaunchAreOnlyFetchedAgainWhenTheirSha1Changed()
    {
        byte[] jpg101;
        using (var http = new System.Net.Http.HttpClient())
        {
            // Fetches 101's image from the server, so the sha1 saved below matches the bytes the
            // server sends.
            jpg101 = await http.GetByteArrayAsync(SelfAdServer.Start() + "adv2/adv2_android_101.jpg");
        }
        var cache = new DDIni();
        cache.SetValue("count", 2);
        cache.SetValue("item_0", "numid", "101");
        cache.SetValue("item_0", "caching", true);
        // Item 101's hash matches its file on disk. Item 102 has a hash that does not match, and a
        // three-byte file.
        cache.SetValue("item_0", "sha1", DDSha1.ComputeSha1LowerCase(jpg101));
        cache.SetValue("item_1", "numid", "102");
        cache.SetValue("item_1", "caching", true);
        cache.SetValue("item_1", "sha1", "0000");
        cache.WriteToSaveDir("AdV2CachingANDROID.ini");
        DDFile.writeToSavePath("adv2_android_101.jpg", jpg101);
        DDFile.writeToSavePath("adv2_android_102.jpg", new byte[] { 1, 2, 3 });

        int asked;
        lock (SelfAdServer.Requests) asked = SelfAdServer.Requests.Count;
        Start();
        Run("wait 3");
        lock (SelfAdServer.Requests)
        {
            // Only the list and images 102 and 103 are requested. Image 101, whose hash is
            // unchanged, is not fetched again.
            Assert.Equal(new[] { "/adv2/adv2_android_ini.php", "/adv2/adv2_android_102.jpg", "/adv2/adv2_android_103.jpg" }, SelfAdServer.Requests.Skip(asked));
        }
        cache.OpenFromSaveDir("AdV2CachingANDROID.ini");
        // The cache is rewritten for the three items on the new list, all marked as cached. Image
        // 102 is replaced by the downloaded file.
        Assert.Equal(3, cache.GetInt("count", 0));
        Assert.Equal(new[] { true, true, true }, new[] { 0, 1, 2 }.Select(i => cache.GetBool("item_" + i, "caching", false)));
        Assert.NotEqual(3, File.ReadAllBytes(DDFile.getWritablePath("adv2_android_102.jpg")).Length);
        Assert.Empty(EngineHost.Errors);
    }
}
