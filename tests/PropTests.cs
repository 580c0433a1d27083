// The mode and prop jobs through the start program's session: blocks mode, bomb mode, undo,
// hammer, recycle bin, prop tutorials and the tutorial.
using RENLAVO;
using UnityEngine;
using Xunit;

public class PropTests : Play
{
    static GamePref P { get { return GamePref.sInstance; } }
    static int[,] D { get { return GameManager.Instance.darray; } }
    static int[,] C { get { return GameManager.Instance.carray; } }

    /// <summary>Scene Game in a mode whose tutorial was seen; setup puts prefs (a saved game) first.</summary>
    void Game(int mode, System.Action setup = null)
    {
        Start();
        P.ClassicMode4指引 = P.BlockMode4指引 = P.BombMode4指引 = 1;
        LoadGame(mode, setup);
    }

    void LoadGame(int mode, System.Action setup)
    {
        P.GameMode游戏模式 = mode;
        setup?.Invoke();
        Run("load Game", "wait 1");
    }

    /// <summary>A saved square board: the 12-ring as 9, others 0, and one value per (row, col, value).</summary>
    static string Board(params int[] rcv)
    {
        var b = new char[81];
        for (int i = 0; i < 81; i++) b[i] = (i / 9 == 0 || i / 9 == 8 || i % 9 == 0 || i % 9 == 8) ? '9' : '0';
        for (int i = 0; i < rcv.Length; i += 3) b[rcv[i] * 9 + rcv[i + 1]] = (char)('0' + rcv[i + 2]);
        return new string(b);
    }

    /// <summary>A saved three-slot tray of single pieces (blocks and bomb modes).</summary>
    static void Tray(string mode, string a, string b, string c)
    {
        PlayerPrefs.SetString(mode + "ItemArray1", a);
        PlayerPrefs.SetString(mode + "ItemArray2", b);
        PlayerPrefs.SetString(mode + "ItemArray3", c);
        foreach (string k in new[] { "ItemArray形状", "IsItemArray" })
            for (int i = 1; i <= 3; i++) PlayerPrefs.SetInt(mode + k + i, 0);
    }

    static Transform TrayPanel { get { return Find("/Canvas/BG/ItemPanel").transform; } }

    // Not Transform.Find: on the tray (a placeholder) that makes the child it looks for.
    static bool InTray(string piece)
    {
        foreach (Transform t in TrayPanel) if (t.name == piece) return true;
        return false;
    }

    /// <summary>One turn: the first tray piece dropped on the first free cell of a spread list that takes it.</summary>
    void Place()
    {
        string piece = TrayPanel.GetChild(0).name;
        foreach (int cell in new[] { 20, 24, 56, 60, 22, 58, 10, 16, 64, 70 })
        {
            if (D[cell / 9, cell % 9] != 0) continue;
            Run("drag /Canvas/BG/ItemPanel/" + piece + " /Canvas/BG/slot" + cell, "wait 2");
            if (!InTray(piece)) return;
        }
        Assert.Fail("no cell took " + piece);
    }

    static string Label(GameObject bomb) { return bomb.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text; }

    // In blocks mode an obstacle replaces a piece on turn 2, glows on turn 4 and on turn 5 turns
    // back into its piece, which merges with the two equal pieces beside it.
    [Fact]
    public void BlocksModeObstacleAppearsFlipsAndMerges()
    {
        Game(2, () =>
        {
            P.BlockModeDarray = Board(4, 3, 1, 4, 4, 1);
            P.BlockModeCarray = Board(4, 3, 2, 4, 4, 2);
            Tray("Block", "7", "7", "2");
        });
        Run("drag /Canvas/BG/ItemPanel/111 /Canvas/BG/slot10", "wait 2");
        Assert.Equal(0, GameManager.Instance.zarray[4, 3] + GameManager.Instance.zarray[4, 4]);
        Run("drag /Canvas/BG/ItemPanel/211 /Canvas/BG/slot70", "wait 2");
        // Either 2 may be picked; the other stays a piece.
        int a = D[4, 4] == 3 ? 4 : 3, b = 7 - a;
        Assert.Equal(new[] { 3, 0, 1, 1 }, new[] { D[4, a], C[4, a], GameManager.Instance.zarray[4, a], D[4, b] });
        ZhangAiItem obstacle = Find("/Canvas/BG/slot" + (36 + a) + "/ZA").GetComponent<ZhangAiItem>();
        Assert.Equal(2, obstacle.za障碍翻转值);
        // The third 2 goes on the obstacle's other side: no three touching 2s yet.
        Run("drag /Canvas/BG/ItemPanel/311 /Canvas/BG/slot" + (36 + 2 * a - b), "wait 2");
        Assert.Equal(1, D[4, 2 * a - b]);
        Place();
        Assert.Equal(2, obstacle.za障碍翻转次数);
        Assert.Equal(3, D[4, a]);
        Place();
        Assert.Equal(new[] { 1, 3 }, new[] { D[4, a], C[4, a] });
        Assert.Equal(new[] { 0, 0 }, new[] { D[4, b], D[4, 2 * a - b] });
        Assert.Empty(EngineHost.Errors);
    }

    // In bomb mode a bomb appears within six turns reading 07 and counts down one per turn.
    [Fact]
    public void BombModeBombAppearsAndCountsDown()
    {
        Game(3);
        GameObject bomb = null;
        for (int turn = 1; turn <= 6 && bomb == null; turn++)
        {
            Place();
            bomb = GameObject.Find("bomb");
        }
        Assert.NotNull(bomb);
        Assert.Equal("07", Label(bomb));
        int cell = int.Parse(bomb.transform.parent.name.Substring(4));
        Assert.Equal(2, D[cell / 9, cell % 9]);
        Place();
        Assert.Equal("06", Label(bomb));
        Assert.Equal(6, GameManager.Instance.barray[cell / 9, cell % 9]);
        Assert.Equal("Game", Scenes());
        Assert.Empty(EngineHost.Errors);
    }

    // Bomb rules: a bomb merged with two equal pieces is defused; one that reaches 0 ends the game
    // as a bomb loss (GameOverZ游戏失败种类 3).
    [Fact]
    public void MergingDefusesABombAndReachingZeroEndsTheGame()
    {
        Game(3, () =>
        {
            P.BombModeDarray = Board(4, 3, 1, 4, 4, 2, 2, 2, 2);
            P.BombModeCarray = Board(4, 3, 3, 4, 4, 3, 2, 2, 1);
            P.BombModeZarray = Board(4, 4, 5, 2, 2, 2);
            Tray("Bomb", "3", "5", "6");
        });
        Run("drag /Canvas/BG/ItemPanel/111 /Canvas/BG/slot41", "wait 3");
        Assert.Equal(0, D[4, 3] + D[4, 4]);
        Assert.Equal(new[] { 1, 4 }, new[] { D[4, 5], C[4, 5] });
        Assert.Equal(1, Find("/Canvas/BG/slot40").transform.childCount);
        Assert.Equal("01", Label(Find("/Canvas/BG/slot20/bomb")));
        Run("drag /Canvas/BG/ItemPanel/211 /Canvas/BG/slot60", "wait 3");
        Assert.Equal("Game GameOver", Scenes());
        Assert.Equal(3, DontDestroy.Instance.GameOverZ游戏失败种类);
        Assert.Equal(0, D[2, 2]);
        Assert.Empty(EngineHost.Errors);
    }

    // After a placement that merged, undo spends one undo and puts board, score and tray back
    // (the tray's new deal, a pair, makes way for the returned single).
    [Fact]
    public void UndoTakesBackTheLastPlacement()
    {
        Game(1, () =>
        {
            P.ClassicModeDarray = Board(4, 3, 1, 4, 5, 1);
            P.ClassicModeCarray = Board(4, 3, 3, 4, 5, 3);
            P.ClassicItemArray2 = "3";
            P.ClassicItemArray形状2 = 0;
            P.CheXiaoDaoJu撤销道具问号 = 1;
            P.CX撤销道具数量 = 1;
        });
        Run("drag /Canvas/BG/ItemPanel/211 /Canvas/BG/slot40", "wait 3");
        Assert.Equal(new[] { 0, 4, 0 }, new[] { C[4, 3], C[4, 4], C[4, 5] });
        Assert.True(GameManager.Instance.Score分数 > 0);
        Run("press DaoJuManager.CheXiaoBtn撤销道具", "wait 1");
        Assert.Equal(new[] { 1, 0, 1 }, new[] { D[4, 3], D[4, 4], D[4, 5] });
        Assert.Equal(new[] { 3, 0, 3 }, new[] { C[4, 3], C[4, 4], C[4, 5] });
        Assert.Equal(0, P.CX撤销道具数量);
        Assert.Equal(0, GameManager.Instance.Score分数);
        Assert.Equal(1, TrayPanel.childCount);
        Assert.Equal("211", TrayPanel.GetChild(0).name);
        Assert.Equal("3", TrayPanel.GetChild(0).GetChild(0).name);
        Assert.Empty(EngineHost.Errors);
    }

    // The hammer armed, a tap on a board piece clears that cell and spends one hammer.
    [Fact]
    public void HammerClearsTheTappedPiece()
    {
        Game(1, () =>
        {
            P.ClassicModeDarray = Board(4, 4, 1);
            P.ClassicModeCarray = Board(4, 4, 3);
            P.ChuiZiDaoJu锤子道具问号 = 1;
            P.CZ锤子道具数量 = 2;
        });
        Assert.Equal(1, D[4, 4]);
        Run("press DaoJuManager.ChuiZiBtn锤子道具", "tap /Canvas/BG/slot40/item", "wait 2");
        Assert.Equal(new[] { 0, 0 }, new[] { D[4, 4], C[4, 4] });
        Assert.Equal(1, P.CZ锤子道具数量);
        Assert.False(DaoJuManager.Instance.isChuiZi是否使用锤子);
        Assert.Equal(1, Find("/Canvas/BG/slot40").transform.childCount);
        Assert.Empty(EngineHost.Errors);
    }

    // The props' other branches: with none left, a rewarded ad gives a hammer and arms it; with no ad
    // ready (one is still up) the undo opens the Shop, marked as entered from the game.
    [Fact]
    public void PropsWithNoneLeftGoToTheRewardAdOrTheShop()
    {
        Game(1, () =>
        {
            P.ChuiZiDaoJu锤子道具问号 = 1;
            P.CheXiaoDaoJu撤销道具问号 = 1;
        });
        DaoJuManager props = DaoJuManager.Instance;
        Run("press DaoJuManager.ChuiZiBtn锤子道具", "wait 0.1");
        Assert.Equal(0, P.CZ锤子道具数量);
        Assert.True(DDAd.sInstance.RewardAdIsShowing());
        Run("press DaoJuManager.CheXiaoBtn撤销道具", "wait 0.5");
        Assert.Equal("Game Shop", Scenes());
        Assert.True(DontDestroy.Instance.isgamecomeinshop);
        Assert.Equal(0, P.CX撤销道具数量);
        Run("press SelfAdTemplateAI.OnDownload", "wait 0.5");
        Assert.Equal(1, P.CZ锤子道具数量);
        Assert.True(props.isChuiZi是否使用锤子);
        Assert.Empty(EngineHost.Errors);
    }

    // A tray piece dropped on the bin is discarded for one bin item and a new single is dealt.
    [Fact]
    public void BinDiscardsTheTrayPieceAndDealsANewSingle()
    {
        Game(1, () =>
        {
            P.ClassicModeDarray = P.ClassicModeCarray = Board();
            P.ClassicItemArray2 = "35";
            P.ClassicItemArray形状2 = 1;
            P.HSZDaoJu回收站道具问号 = 1;
            P.HSZ回收站道具数量 = 1;
        });
        // The finger on the bin, in the bottom-left corner (screen 70, 80).
        Run("drag /Canvas/BG/ItemPanel/221 70 80", "wait 1");
        Assert.Equal(0, P.HSZ回收站道具数量);
        Assert.Equal(1, TrayPanel.childCount);
        Assert.Equal("211", TrayPanel.GetChild(0).name);
        int value = int.Parse(TrayPanel.GetChild(0).GetChild(0).name);
        Assert.InRange(value, 1, 6);
        Assert.Equal(new[] { value }, CreateItem.Instance.ItemArray2.ToArray());
        for (int i = 1; i < 8; i++) for (int j = 1; j < 8; j++) Assert.Equal(0, D[i, j]);
        Assert.Empty(EngineHost.Errors);
    }

    // The first use of each prop pushes Help1 open on that prop's page; its close pops back.
    [Fact]
    public void FirstUseOfAPropOpensHelp1OnItsPage()
    {
        Game(1);
        string[] presses = { "DaoJuManager.HszClick回收站点击", "DaoJuManager.ChuiZiBtn锤子道具", "DaoJuManager.CheXiaoBtn撤销道具" };
        for (int i = 0; i < 3; i++)
        {
            Run("press " + presses[i], "wait 0.5");
            Assert.Equal("Game Help1", Scenes());
            var pages = Object.FindObjectOfType<DDPageView>();
            Assert.Equal(i, pages.mPageIndex第几页0起);
            Assert.Equal(-720f * i, pages.transform.Find("Viewport/Content").localPosition.x);
            Run("press HelpDaoju.CloseButton", "wait 0.5");
            Assert.Equal("Game", Scenes());
            Assert.Equal(0, P.TimePause时间暂停);      // the timer that the prop held runs again
        }
        Assert.Equal(new[] { 1, 1, 1 }, new[] { P.HSZDaoJu回收站道具问号, P.ChuiZiDaoJu锤子道具问号, P.CheXiaoDaoJu撤销道具问号 });
        Assert.False(DaoJuManager.Instance.isChuiZi是否使用锤子);
        Assert.Empty(EngineHost.Errors);
    }

    /// <summary>Main (signed in today), the board switched to hex if asked, then the mode menu.</summary>
    void Menu(bool hex = false)
    {
        Start();
        P.SignInCloseDay签到关闭日 = System.DateTime.Now.ToShortDateString();
        Run("load Main", "wait 0.5");
        if (hex) Run("press MainManager.BoardBtn切换棋盘");
        Run("press MainManager.PlayBtn开始游戏", "wait 1");
    }

    // The first blocks game opens the tutorial; the guided piece dropped on its slot merges,
    // the blocks 指引 flag is set, and Skip loads Game.
    [Fact]
    public void TutorialGuidesADropAndMergeThenSkipLoadsGame()
    {
        Menu();
        Run("press GameFenleiManager.BlocksBtn", "wait 1");
        Assert.Equal("Help", Scenes());
        Run("drag /Canvas/HelpBG/putongGO/4/item1 /Canvas/HelpBG/putongGO/4/slotitem1", "wait 3");
        Assert.Equal("slotitem1", Find("/Canvas/HelpBG/putongGO/4/slotitem1/item1").transform.parent.name);
        Assert.False(HelpManager.Instance.putongGO.activeSelf);
        Assert.Equal(1, P.BlockMode4指引);
        Assert.Equal(Vector3.one, Find("/Canvas/HelpBG/LetsPlay").transform.localScale);
        Run("press HelpManager.Skip跳过", "wait 1");
        Assert.Equal("Game", Scenes());
        Assert.Equal(2, P.GameMode游戏模式);
        Assert.Empty(EngineHost.Errors);
    }

    // Other guides: classic goes on to the rotate step (tap the pair upright, then drop it);
    // a challenge's obstacle guide pops back to its Game and shows the level target.
    [Fact]
    public void ClassicRotateStepAndChallengeGuideFinish()
    {
        Menu();
        Run("press GameFenleiManager.ClassicBtn", "wait 1");
        Run("drag /Canvas/HelpBG/putongGO/4/item1 /Canvas/HelpBG/putongGO/4/slotitem1", "wait 3");
        Assert.True(HelpManager.Instance.rotaGO.activeSelf);
        Assert.Equal(0, P.ClassicMode4指引);
        Run("tap /Canvas/HelpBG/rotaGO/4/item1", "wait 1");
        Run("drag /Canvas/HelpBG/rotaGO/4/item1 /Canvas/HelpBG/rotaGO/4/slotitem1", "wait 3");
        Assert.Equal(1, P.ClassicMode4指引);

        LoadGame(4, () => P.CurrentMode当前模式 = 7);
        Assert.Equal("Game Help", Scenes());
        Run("drag /Canvas/HelpBG/itemTuozhuai /Canvas/HelpBG/ZhangAiGO/4/slotitem2", "wait 1");
        Run("drag /Canvas/HelpBG/itemTuozhuai8 /Canvas/HelpBG/ZhangAiGO/4/slotitem2", "wait 4");
        Assert.Equal("Game", Scenes());
        Assert.Equal(0, P.ZhiYinMode指引模式);
        Assert.NotNull(GameObject.Find("Target目标分(Clone)"));
        Assert.Empty(EngineHost.Errors);
    }

    // On the hexagonal board: the first hex classic game plays the hex layouts (child 1): the
    // drop and merge, a tap turning the diagonal pair level, its drop setting the hex flag.
    [Fact]
    public void HexTutorialRunsDropMergeAndRotateThenSkipLoadsGame()
    {
        Menu(hex: true);
        Run("press GameFenleiManager.ClassicBtn", "wait 1");
        Assert.Equal("Help", Scenes());
        Run("drag /Canvas/HelpBG/putongGO/6/item1 /Canvas/HelpBG/putongGO/6/slotitem1", "wait 3");
        Assert.True(HelpManager.Instance.rotaGO.activeSelf);
        Run("tap /Canvas/HelpBG/rotaGO/6/item1", "wait 1");
        Run("drag /Canvas/HelpBG/rotaGO/6/item1 /Canvas/HelpBG/rotaGO/6/slotitem1", "wait 3");
        Assert.Equal(new[] { 1, 0 }, new[] { P.ClassicMode6指引, P.ClassicMode4指引 });
        Assert.False(HelpManager.Instance.rotaGO.activeSelf);
        Run("press HelpManager.Skip跳过", "wait 1");
        Assert.Equal("Game", Scenes());
        Assert.Equal(new[] { 5, 1 }, new[] { P.GameMode游戏模式, P.IsLOrS判断当前是六边形还是四边形 });
        Assert.Empty(EngineHost.Errors);
    }
}
