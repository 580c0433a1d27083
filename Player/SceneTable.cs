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
            ("/Canvas/HelpBG/rotateImg", null),             // no script: HelpItem.Start finds it by name
            ("/Canvas/HelpBG/Skip", null),                  // no script: the Skip button, which Skip跳过 finds by its name
            // The square layouts, child 0 of HelpManager's panels, and after them the hexagonal ones,
            // child 1. The piece the player drags (HelpItem) is "item1", a pair "item1" and
            // "item2", dropped on "slotitem1"/"slotitem2"; HelpItem and HelpManager find them by
            // those names. A single piece, then the pair, then the bomb demo's piece (names "4"/"6" ours).
            ("/Canvas/HelpBG/putongGO/4/item1", typeof(HelpItem)),
            ("/Canvas/HelpBG/putongGO/4/slotitem1", null),
            ("/Canvas/HelpBG/rotaGO/4/item1", typeof(HelpItem)),
            ("/Canvas/HelpBG/rotaGO/4/item2", typeof(HelpItem)),
            ("/Canvas/HelpBG/rotaGO/4/slotitem1", null),
            ("/Canvas/HelpBG/rotaGO/4/slotitem2", null),
            ("/Canvas/HelpBG/BombGO/4/item1", typeof(HelpItem)),
            ("/Canvas/HelpBG/BombGO/4/slotitem1", null),
            // The obstacle guide's two pieces (HelpManager's fields), dropped on "slotitem2" in turn.
            ("/Canvas/HelpBG/itemTuozhuai", typeof(HelpItem)),
            ("/Canvas/HelpBG/itemTuozhuai8", typeof(HelpItem)),
            ("/Canvas/HelpBG/ZhangAiGO/4/slotitem2", null),
            // The item guide's piece (HelpManager's field), dropped on "slotitem2" in WuPinGO's layout.
            ("/Canvas/HelpBG/itemWuPinTuoZhuai", typeof(HelpItem)),
            ("/Canvas/HelpBG/WuPinGO/4/slotitem2", null),
            // The hexagonal layouts, the same pieces and slots; the obstacle guide's are itemTuozhuai1/18,
            // the item guide's itemWuPinTuoZhuai1.
            ("/Canvas/HelpBG/putongGO/6/item1", typeof(HelpItem)),
            ("/Canvas/HelpBG/putongGO/6/slotitem1", null),
            ("/Canvas/HelpBG/rotaGO/6/item1", typeof(HelpItem)),
            ("/Canvas/HelpBG/rotaGO/6/item2", typeof(HelpItem)),
            ("/Canvas/HelpBG/rotaGO/6/slotitem1", null),
            ("/Canvas/HelpBG/rotaGO/6/slotitem2", null),
            ("/Canvas/HelpBG/BombGO/6/item1", typeof(HelpItem)),
            ("/Canvas/HelpBG/BombGO/6/slotitem1", null),
            ("/Canvas/HelpBG/itemTuozhuai1", typeof(HelpItem)),
            ("/Canvas/HelpBG/itemTuozhuai18", typeof(HelpItem)),
            ("/Canvas/HelpBG/ZhangAiGO/6/slotitem2", null),
            ("/Canvas/HelpBG/itemWuPinTuoZhuai1", typeof(HelpItem)),
            ("/Canvas/HelpBG/WuPinGO/6/slotitem2", null),
            ("/Canvas/HelpBG/WuPinGO/nanguaL", typeof(WuPinAnimation)), // bobbing items of the item guide's panel (names ours)
            ("/Canvas/HelpBG/WuPinGO/nanguaR", typeof(WuPinAnimation)),
        };

        // Prop tutorials, pushed by DaoJuManager and Item. Pages 0/1/2: bin, hammer, undo
        // (GameComeInHelpIndex 1/2/3).
        scenes["Help1"] = new List<(string path, Type script)>
        {
            ("/Canvas/BG", typeof(Help1Manager)),           // opens the page of GameComeInHelpIndex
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

        // Pushed over Game by GameManager.pause暂停按钮.
        scenes["Pause"] = new List<(string path, Type script)>
        {
            ("/Canvas/BG", typeof(PauseManager)),           // its close button pops back to the board
            ("/DDGameShowPageAd", typeof(DDGameShowPageAd)), // the framework's drop-in page ad; keeps this name itself
        };

        // Ad and IAP test bench; a start scene of its own, so it makes the shared components too.
        scenes["AdIapDemoAI"] = new List<(string path, Type script)>
        {
            ("/DDGlobalInitAI", typeof(DDGlobalInitAI)),
            ("/Canvas/AdIapDemoAI", typeof(AdIapDemoAI)),
            ("/Canvas/TAll", typeof(UnityEngine.UI.Toggle)), // the network toggles, found by name by WhickToggle
            ("/Canvas/TAdmob", typeof(UnityEngine.UI.Toggle)),
            ("/Canvas/TUnity", typeof(UnityEngine.UI.Toggle)),
            ("/Canvas/TVungle", typeof(UnityEngine.UI.Toggle)),
            ("/Canvas/TAppLovin", typeof(UnityEngine.UI.Toggle)),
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
        // ... and the analytics object whose MyAwake DDGlobalInitAI calls.
        Resources.Load<GameObject>("DDShareComponents").transform.Find("GAv4").gameObject.AddComponent<DDGAv4Init>();
        // The tray's square and hexagonal pieces carry the script that drags them, and ItemPos, which
        // a placement removes and a game over's "Item回到原来位置" broadcast reaches.
        Resources.Load<GameObject>("Prefabs/Item").AddComponent<Item>();
        Resources.Load<GameObject>("Prefabs/LItem").AddComponent<Item>();
        Resources.Load<GameObject>("Prefabs/Item").AddComponent<ItemPos>();
        Resources.Load<GameObject>("Prefabs/LItem").AddComponent<ItemPos>();
        // The one placement that input depends on and the code does not give: DaoJuHuiShou takes a
        // finger within its hit box as a drop into the bin, so the bin sits in the bottom-left
        // corner, clear of the board and the tray, not at the canvas centre (numbers ours).
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "Game") GameObject.Find("/Canvas/BG/LJ回收站Panel").transform.localPosition = new Vector3(-290, -560, 0);
        };
        // The shop's three props carry the scene's tag that PropAnimations and ShopDaoJu move them by.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name != "Shop") return;
            foreach (string prop in new[] { "ShopHSZ", "ShopDaoJu单消GO", "ShopDaoJu撤销GO" })
            {
                GameObject.Find("/Canvas/BG/bgParent背景父物体/Title/daoju道具界面容器/" + prop).tag = "ShopProp";
            }
        };
        // What the tutorial scene holds and the table cannot say: the panels HelpManager turns on
        // start hidden, the board pieces its fields name are not called "item1"/"item2" (HelpItem
        // finds its partner by those names), and the pieces and their drop slots sit apart, a pair
        // level across the middle; the item guide's finger goes to its slot (WuPinPos) (positions
        // ours, canvas units).
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name != "Help") return;
            Transform bg = GameObject.Find("/Canvas/HelpBG").transform;
            foreach (Transform t in bg)
            {
                if (t.name == "item1" || t.name == "item2") t.name += "棋盘";
            }
            foreach (string hidden in new[] { "putongGO/4", "rotaGO", "rotaGO/4", "BombGO", "BombGO/4", "ZhangAiGO/4", "itemTuozhuai8",
                "putongGO/6", "rotaGO/6", "BombGO/6", "ZhangAiGO/6", "itemTuozhuai18", "WuPinGO/4", "WuPinGO/6" })
            {
                bg.Find(hidden).gameObject.SetActive(false);
            }
            foreach (string slot in new[] { "putongGO/4/slotitem1", "rotaGO/4/slotitem1", "BombGO/4/slotitem1", "ZhangAiGO/4/slotitem2",
                "putongGO/6/slotitem1", "BombGO/6/slotitem1", "ZhangAiGO/6/slotitem2",
                "WuPinGO/4/slotitem2", "WuPinGO/6/slotitem2", "WuPinPos", "WuPinPos1" })
            {
                bg.Find(slot).localPosition = new Vector3(0, 200, 0);
            }
            bg.Find("rotaGO/4/slotitem2").localPosition = new Vector3(0, 100, 0);
            bg.Find("rotaGO/4/item1").localPosition = new Vector3(-56, 0, 0);
            bg.Find("rotaGO/4/item2").localPosition = new Vector3(56, 0, 0);
            // The hexagonal pair sits on a diagonal (HelpItem.Start sets its heights), one tap turns
            // it level, and its slots sit level, half a piece either side of the middle.
            bg.Find("rotaGO/6/slotitem1").localPosition = new Vector3(51, 200, 0);
            bg.Find("rotaGO/6/slotitem2").localPosition = new Vector3(-51, 200, 0);
            bg.Find("rotaGO/6/item1").localPosition = new Vector3(25, 0, 0);
            bg.Find("rotaGO/6/item2").localPosition = new Vector3(-25, 0, 0);
        };
        // The self-ad prefab that SelfAdTemplateAI.Show instantiates carries its script.
        Resources.Load<GameObject>("SelfAdTemplate").AddComponent<SelfAdTemplateAI>();
        // The hourglass prefab's turning image (name ours).
        Resources.Load<GameObject>("DDHourGlassCanvas").transform.Find("HourGlass").gameObject.AddComponent<RENLAVO.DDHourGlass>();
        // The level buttons that ControlScrollView.Set关卡布局 copies show their own lock and stars:
        // child 0 the number, 1-3 shown when open, 4-6 the stars, 7 the lock (GuanQiaItem).
        foreach (string level in new[] { "Prefabs/guanqia", "Prefabs/guanqia6" })
        {
            GameObject button = Resources.Load<GameObject>(level);
            button.AddComponent<GuanQiaItem>();
            for (int i = 1; i <= 7; i++) button.transform.GetChild(i).gameObject.SetActive(false);
        }
        // The reward copies that ShopManager.GetProp获得道具 spawns rise and turn (ShopDaoJu's "(Clone)" cases).
        Resources.Load<GameObject>("Prefabs/ShopHSZ").AddComponent<ShopDaoJu>();
        Resources.Load<GameObject>("Prefabs/ShopDaoJu单消GO").AddComponent<ShopDaoJu>();
        Resources.Load<GameObject>("Prefabs/ShopDaoJu撤销GO").AddComponent<ShopDaoJu>();
        // The bombs that CreateBoom and the board restore copy count down (BoomItem); a new bomb's
        // label reads 07 before CreateBoom writes it, as BoomItem.Start parses it first.
        foreach (string bomb in new[] { "Prefabs/4Bomb", "Prefabs/6Bomb" })
        {
            GameObject prefab = Resources.Load<GameObject>(bomb);
            prefab.AddComponent<BoomItem>();
            prefab.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = "07";
        }

        // In no scene: prefab scripts (NewItem, ZhangAiItem, SlotShadow), _DDiPhoneBangSwitch
        // (nothing places it), and DaoJuxuliezhen (nothing says which object carries it).
    }
}
