using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene table: for every scene that src/ loads or pushes, the objects the scene starts with
/// and the script on each, in the order they are added (Awake runs in that order). Paths and
/// placements come from the code: GameObject.Find paths, the static Instance lookups, and which
/// scene's paths a script uses. Objects that the code finds by "/A/B" path (texts, panels) are not
/// listed, the engine makes them on demand; those it finds by bare name are listed with no script.
/// Names that the code does not give are marked "(name ours)".
/// </summary>
public static class SceneTable
{
    public static void Fill()
    {
        var scenes = EngineHost.Scenes;

        // Start scene. DontDestroy lives here and survives every later load.
        scenes["Main"] = new List<(string path, Type script)>
        {
            ("/DDGlobalInitAI", typeof(DDGlobalInitAI)),    // first: makes DDShareComponents(/GAv4), GameGlobalInit.Init (IAP, DDAd), GAv4 MyAwake (name ours)
            ("/DontDestroy", typeof(DontDestroy)),          // DontDestroy.Instance finds it by this name
            ("/Canvas/BG", typeof(MainManager)),            // Start uses DontDestroy: coin label /Canvas/BG/Tittle/coin金币/Text, sign-in push
            ("/Canvas/BG/yun云", typeof(GameUIAnimation)),  // drifting clouds of the home screen (name ours)
            ("/Canvas/BG/Tittle/item棋子", typeof(ItemAnimation)), // title piece that shakes once on start (name ours)
        };

        // Mode menu, pushed by MainManager.PlayBtn开始游戏; GameFenleiManager pops it.
        scenes["GameFenlei"] = new List<(string path, Type script)>
        {
            ("/Canvas/BG", typeof(GameFenleiManager)),      // fades its own Image
            ("/Canvas/BG/ClassicBtn", typeof(ModeAnimation)),    // one per mode button: "so modes do not all shake in step" (names ours)
            ("/Canvas/BG/BlocksBtn", typeof(ModeAnimation)),
            ("/Canvas/BG/BombBtn", typeof(ModeAnimation)),
            ("/Canvas/BG/ChallengesBtn", typeof(ModeAnimation)),
        };

        // Daily sign-in, pushed over Main; its paths use "Title", Main's use "Tittle".
        scenes["SignIn"] = new List<(string path, Type script)>
        {
            ("/Canvas/BG", typeof(SignInManager)),          // full-screen: a tap anywhere closes (IPointerDownHandler)
        };

        scenes["Shop"] = new List<(string path, Type script)>
        {
            ("/Canvas/BG", typeof(ShopManager)),            // fades its own Image; BroadcastMessage reaches the two below
            ("/Canvas/BG/bgParent背景父物体/Title/daoju道具界面容器/ShopHSZ", typeof(PropAnimations)),      // names picked by PropAnimations.PropAnim
            ("/Canvas/BG/bgParent背景父物体/Title/daoju道具界面容器/ShopDaoJu单消GO", typeof(PropAnimations)),
            ("/Canvas/BG/bgParent背景父物体/Title/daoju道具界面容器/ShopDaoJu撤销GO", typeof(PropAnimations)),
            ("/Canvas/BG/bgParent背景父物体/Title/coin金币界面容器/coin", typeof(ShopDaoJu)),             // ShopDaoJu's "coin" case; its other cases are the reward copies (Prefabs/Shop*)
        };

        // Tutorial (GameFenleiManager, MainManager, SlotPanel's guides).
        scenes["Help"] = new List<(string path, Type script)>
        {
            ("/Canvas/HelpBG", typeof(HelpManager)),        // HelpManager.Instance finds "HelpBG"
            ("/Canvas/HelpBG", typeof(HelpAnimation)),      // holds references only
            ("/Canvas/HelpBG/LetsPlay", typeof(LetsPlayAnimation)), // LetsPlayAnimation.Instance finds "LetsPlay"
            ("/Canvas/HelpBG/item1", typeof(HelpItem)),     // the pair found by name ("item1", "item2") by HelpManager and HelpItem
            ("/Canvas/HelpBG/item2", typeof(HelpItem)),
            ("/Canvas/HelpBG/rotateImg", null),             // no script: HelpItem.Start finds it by name
            ("/Canvas/HelpBG/WuPinGO/nanguaL", typeof(WuPinAnimation)), // bobbing items of the item guide (HelpManager.nanguaL/R)
            ("/Canvas/HelpBG/WuPinGO/nanguaR", typeof(WuPinAnimation)),
        };

        // Prop tutorials, pushed by DaoJuManager and Item. Pages 0/1/2: bin, hammer, undo
        // (GameComeInHelpIndex 1/2/3).
        scenes["Help1"] = new List<(string path, Type script)>
        {
            ("/Canvas/BG/Scroll View", typeof(RENLAVO.DDPageView)),
            ("/Canvas/BG/Scroll View/Viewport/Content/Page0/ShopHSZ", typeof(PropAnimations)), // the bin HelpDaoju finds by this path
            ("/Canvas/BG/Scroll View/Viewport/Content/Page0/hszItem", typeof(HelpDaoju)),      // the piece thrown into the bin (name ours)
            ("/Canvas/BG/Scroll View/Viewport/Content/Page1/shouzhi", typeof(HelpDaojuChuizi)), // finger of the hammer page (name ours)
            ("/Canvas/BG/Scroll View/Viewport/Content/Page2/shouzhi", typeof(HelpChexiao)),    // finger of the undo page (name ours)
        };

        // Planets (GameFenleiManager.ChallengesBtn, ControlScrollView, GameOverManager).
        scenes["Challengesjiesuo"] = new List<(string path, Type script)>
        {
            ("/Canvas/BG", typeof(Challengesjiesuo)),
            ("/Canvas/BG/Panel遮罩", typeof(Panelzhezhao)), // the mask Challengesjiesuo shows behind UnlockPanel
            ("/Canvas/BG/panel星球/Image星球1", typeof(XingQiuAnimation)), // glow of each open planet
            ("/Canvas/BG/panel星球/Image星球2", typeof(XingQiuAnimation)),
            ("/Canvas/BG/panel星球/Image星球3", typeof(XingQiuAnimation)),
        };

        // Level select (Challengesjiesuo, GameOverManager).
        scenes["Challenge"] = new List<(string path, Type script)>
        {
            ("/Canvas/BG/Scroll View", typeof(RENLAVO.DDPageView)),
            ("/Canvas/BG/Control控制翻页", typeof(ControlScrollView)), // ControlScrollView.Instance path; Start reads the DDPageView above
            ("/Canvas/BG/coin金币", typeof(AddCoinShop)),   // its label /Canvas/BG/coin金币/Text is the one ShowMainCoinNum uses in Challenge
            ("/Canvas/BG/xiaoqiu小球", typeof(XingXingAnimation)), // twinkling background dots (name ours)
        };

        // The board. The managers sit on BG: their Instance lookups are GameObject.Find("BG").
        scenes["Game"] = new List<(string path, Type script)>
        {
            ("/Canvas/BG", typeof(SlotPanel)),              // first: its Awake sets GamePref.Array数组X/Y that GameManager.Awake reads
            ("/Canvas/BG", typeof(GameManager)),
            ("/Canvas/BG", typeof(DaoJuManager)),
            ("/Canvas/BG", typeof(CreateItem)),
            ("/Canvas/BG", typeof(CreateBoom)),
            ("/Canvas/BG", typeof(DaoJuAnimation)),
            ("/Canvas/BG", typeof(ChallengeMode)),
            ("/Canvas/BG/LJ回收站Panel", typeof(DaoJuHuiShou)), // DaoJuHuiShou.Instance path
            ("/Canvas/BG/ItemPanel", null),                 // no script: the tray, found by name by CreateItem and GameManager
            ("/Canvas/BG/challengePanel/Time", null),       // no script: found by name by DontDestroy (+15 s, +15 blocks)
            ("/Canvas/BG/GameZhiYin", typeof(GameZhiYin)),  // obstacle guide panel; reads SlotPanel (name ours)
            ("/Canvas/BG/DaoJu单消/DaoJu单消GO", typeof(DaoJuChuiZiTrigger)),     // the hammer prop
            ("/Canvas/BG/DaoJU撤销/DaoJu撤销GO/fanhui", typeof(DaoJuCheXiaoTrigger)), // tilts its parent, the undo prop, when the hammer hits
        };

        // Pushed over Game (GameManager, BoomItem, DontDestroy).
        scenes["GameOver"] = new List<(string path, Type script)>
        {
            ("/Canvas/BG", typeof(GameOverManager)),
            ("/GameShowAd", typeof(GameShowAd)),            // page ad when the results show (name ours)
            ("/Canvas/BG/bgparent背景父物体/SuccessBg关卡/RotateQuan光圈", typeof(RotateQuan)), // light ring behind the stars (name ours)
        };

        // Pushed over Game by GameManager.pause暂停按钮; no script in src/ is its own.
        scenes["Pause"] = new List<(string path, Type script)>
        {
            ("/DDGameShowPageAd", typeof(DDGameShowPageAd)), // the framework's drop-in page ad; keeps this name itself
        };

        // Ad and IAP test bench; a start scene of its own, so it makes the shared components too.
        scenes["AdIapDemoAI"] = new List<(string path, Type script)>
        {
            ("/DDGlobalInitAI", typeof(DDGlobalInitAI)),
            ("/Canvas/AdIapDemoAI", typeof(AdIapDemoAI)),
            ("/Canvas/TAll", null),                         // no script: the network toggles (Toggle), found by name by WhickToggle
            ("/Canvas/TAdmob", null),
            ("/Canvas/TUnity", null),
            ("/Canvas/TVungle", null),
            ("/Canvas/TAppLovin", null),
        };

        // DOTween samples.
        scenes["Basics"] = new List<(string path, Type script)>
        {
            ("/Basics", typeof(Basics)),
        };
        scenes["Sequences"] = new List<(string path, Type script)>
        {
            ("/Sequences", typeof(Sequences)),
        };

        // The shared components prefab that DDGlobalInitAI instantiates and keeps across loads holds
        // the AppLovin listener, which the SDK finds by name.
        Resources.Load<GameObject>("DDShareComponents").transform.Find("DDAppLovinEventListener")
            .gameObject.AddComponent<RENLAVO.DDAppLovinEventListener>();
        // The tray's square and hexagonal pieces carry the script that drags them.
        Resources.Load<GameObject>("Prefabs/Item").AddComponent<Item>();
        Resources.Load<GameObject>("Prefabs/LItem").AddComponent<Item>();

        // In no scene: prefab scripts (Item, NewItem, BoomItem, ZhangAiItem, ItemPos, SlotShadow,
        // GuanQiaItem, SelfAdTemplateAI, DDGAv4Init in DDShareComponents), _DDiPhoneBangSwitch
        // (nothing places it), and DaoJuxuliezhen (its Update never returns).
    }
}
