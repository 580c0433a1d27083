// The board's jobs through the start program: the classic game (square and hexagonal), game
// over in the endless modes, save and resume, the game-over buttons, pause, the Game scene's
// decorations; then rules the jobs rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoardTests : Play
{
    static GamePref Pref { get { return GamePref.sInstance; } }
    static GameManager GM { get { return GameManager.Instance; } }

    /// <summary>Names of the pieces in the tray (placed ones are renamed "item").</summary>
    static List<string> Tray()
    {
        return Find("/Canvas/BG/ItemPanel").transform.Cast<Transform>().Select(t => t.name).Where(n => n != "item").ToList();
    }

    static string Text(string path) { return Find(path).GetComponent<Text>().text; }

    /// <summary>Whether t has a child of that name (Find would make one on a placeholder).</summary>
    static bool Has(Transform t, string child) { return t.Cast<Transform>().Any(c => c.name == child); }

    static int Slots()
    {
        return Find("/Canvas/BG").transform.Cast<Transform>().Count(t => t.name.StartsWith("slot"));
    }

    /// <summary>
    /// A saved classic game (the way the game leaves one): pieces by cell index (row * columns +
    /// col) with their values, the slot-2 tray as value digits and its shape, and the score. With
    /// a free cell given, every other board cell holds a piece too (values 1-6, no three alike).
    /// </summary>
    void Saved(bool hex, Dictionary<int, int> pieces, string tray, int shape, int score = 0, int free = -1)
    {
        int rows = hex ? 11 : 9, cols = hex ? 17 : 9;
        var d = new StringBuilder();
        var c = new StringBuilder();
        for (int i = 0; i < rows; i++)
        {
            for (int j = 0; j < cols; j++)
            {
                bool on = hex ? i > 0 && i < 10 && j > 1 && j < 15 && (i + j) % 2 == 1 : i > 0 && i < 8 && j > 0 && j < 8;
                int n = i * cols + j, v = 0;
                bool piece = on && pieces.TryGetValue(n, out v);
                if (on && !piece && free >= 0 && n != free) { piece = true; v = 1 + (i + 2 * j) % 6; }
                d.Append(!on ? 9 : piece ? 1 : 0);
                c.Append(piece ? v : 0);
            }
        }
        if (hex)
        {
            Pref.IsLOrS判断当前是六边形还是四边形 = 1;
            Pref.GameMode游戏模式 = 5;
            Pref.LClassicModeDarray = d.ToString(); Pref.LClassicModeCarray = c.ToString();
            Pref.LClassicItemArray2 = tray; Pref.LClassicItemArray形状2 = shape; Pref.LClassicScore存储分数 = score;
        }
        else
        {
            Pref.GameMode游戏模式 = 1;
            Pref.ClassicModeDarray = d.ToString(); Pref.ClassicModeCarray = c.ToString();
            Pref.ClassicItemArray2 = tray; Pref.ClassicItemArray形状2 = shape; Pref.ClassicScore存储分数 = score;
        }
    }

    /// <summary>A full square board but cell 40, a tray single of value 1 that merges with nothing.</summary>
    void FullBoardGameOver(int score, int best)
    {
        Start();
        Saved(false, new Dictionary<int, int> { { 31, 2 }, { 39, 3 }, { 41, 4 }, { 49, 5 } }, "1", 0, score, 40);
        Pref.Classic最高分 = best;
        Run("load Game", "wait 0.2", "drag 211 /Canvas/BG/slot40");
    }

    // ---------------------------------------------------------------- jobs

    [Fact]
    public void ClassicSquare_BoardBuiltPieceDealtPlacedAndAPieceThatDoesNotFitGoesBack()
    {
        Start();
        Pref.GameMode游戏模式 = 1;
        Run("load Game", "wait 0.2");
        Assert.Equal(49, Slots());
        Assert.Equal(12, GM.darray[0, 0]);
        Assert.Equal(0, GM.darray[4, 4]);
        string first = Assert.Single(Tray());
        int value = int.Parse(Find(first).transform.GetChild(0).name);
        // The start program finds only what is there: no piece to tap on the empty cell, none made.
        Assert.Throws<ArgumentException>(() => Run("tap /Canvas/BG/slot40/item"));
        Assert.False(Has(Find("/Canvas/BG/slot40").transform, "item"));

        Run("drag " + first + " /Canvas/BG/slot40", "wait 1.5");
        Assert.Equal(1, GM.darray[4, 4]);
        Assert.Equal(value, GM.carray[4, 4]);
        Assert.Equal("item", Find("/Canvas/BG/slot40").transform.GetChild(1).name);

        // The next piece, dropped on the taken cell, goes back to its tray place.
        string next = Tray()[0];
        Vector2 home = Find(next).GetComponent<RectTransform>().anchoredPosition;
        Run("drag " + next + " /Canvas/BG/slot40", "wait 1");
        Assert.Equal(home, Find(next).GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(value, GM.carray[4, 4]);
        Assert.Equal(1, GM.darray.Cast<int>().Count(x => x == 1));
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void ClassicHex_TapRotatesAPairWhichThenMergesAndChains()
    {
        Start();
        // Row 5: 2s at columns 6 and 10; a 3 at (7, 10). The tray pair 2-3 lies across.
        Saved(true, new Dictionary<int, int> { { 5 * 17 + 6, 2 }, { 5 * 17 + 10, 2 }, { 7 * 17 + 10, 3 } }, "23", 1);
        Run("load Game", "wait 0.2");
        Assert.Equal(59, Slots());
        Assert.Equal(new[] { "221", "222" }, Tray());
        Vector3 a = Find("221").transform.position, b = Find("222").transform.position;
        Assert.Equal(a.y, b.y, 3);

        // A tap turns the pair one step: the left piece goes up-left, the right one down-right.
        Run("tap 221", "wait 0.3");
        a = Find("221").transform.position; b = Find("222").transform.position;
        Assert.Equal(0.658f, a.y - b.y, 2);
        Assert.Equal(0.38f, b.x - a.x, 2);

        // The 2 lands on (5, 8) and the 3 on (6, 9): three 2s make a 3 at (5, 8), which with the
        // 3s at (6, 9) and (7, 10) makes a 4.
        Run("drag 221 /Canvas/BG/slot93", "wait 3");
        Assert.Equal(4, GM.carray[5, 8]);
        Assert.Equal(1, GM.darray.Cast<int>().Count(x => x == 1));
        Assert.Equal(30, GM.Score分数);
        Assert.Equal("30", Text("/Canvas/BG/classicPanel/ScorePanel/Score"));
        Assert.Equal(30, Pref.LClassic最高分);
        Assert.NotEmpty(Tray());
        Assert.Empty(EngineHost.Errors);
    }

    // Item.ClickUp松开: a tap left isClickDown set, so a later press ignored while a merge runs
    // still ended as a tap and took the unapplied lift nudge off the piece at rest.
    [Fact]
    public void APressIgnoredDuringAMergeLeavesATappedPieceInPlace()
    {
        Start();
        Pref.GameMode游戏模式 = 3;
        Pref.BombMode4指引 = 1;
        // Bomb mode's three-slot tray: a 2 for the two 2s at (4, 3) and (4, 4), and two 1s.
        string board = string.Concat(Enumerable.Range(0, 81).Select(n => n / 9 % 8 == 0 || n % 9 % 8 == 0 ? 9 : n == 39 || n == 40 ? 1 : 0));
        Pref.BombModeDarray = board;
        Pref.BombModeCarray = board.Replace('9', '0').Replace('1', '2');
        Pref.BombModeZarray = board.Replace('9', '0').Replace('1', '0');
        Pref.BombItemArray1 = "2"; Pref.BombItemArray2 = "1"; Pref.BombItemArray3 = "1";
        Run("load Game", "wait 0.2", "tap 211", "wait 0.2");
        Vector2 home = Find("211").GetComponent<RectTransform>().anchoredPosition;
        Run("drag 111 /Canvas/BG/slot41", "tap 211", "wait 3");
        Assert.Equal(3, GM.carray[4, 5]);
        Assert.Equal(home, Find("211").GetComponent<RectTransform>().anchoredPosition);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void BoardFull_NoMorePlaceThenGameOverWithScoreBestAndCoins()
    {
        Pref.Coin金币数 = 10;
        FullBoardGameOver(200, 100);
        Assert.True(Has(Find("/Canvas/BG").transform, "NoMorePlace(Clone)"));
        Run("wait 4");
        Assert.Equal("Game GameOver", Scenes());
        Assert.Equal("200", Text("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver普通模式/scoreImage/score分数"));
        Assert.Equal("200", Text("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver普通模式/BestScoreImage/bestScore分数"));
        Assert.Equal(200, Pref.Classic最高分);
        Assert.Equal(10 + 6, Pref.Coin金币数);
        Assert.Equal("", Pref.ClassicModeDarray);
        Assert.Empty(EngineHost.Errors);
    }

    // GameManager.Score分数初始化: the shown best started at 0, so a game over before any scoring
    // turn (a saved bomb left at 1 blows on the first placement) showed the score as the best.
    [Fact]
    public void BombBlowsOnTheFirstPlacement_GameOverShowsTheSavedBest()
    {
        Start();
        Pref.GameMode游戏模式 = 3;
        Pref.BombMode4指引 = 1;
        Pref.BombModeDarray = string.Concat(Enumerable.Range(0, 81).Select(n => n / 9 % 8 == 0 || n % 9 % 8 == 0 ? 9 : n == 10 ? 2 : 0));
        Pref.BombModeCarray = Pref.BombModeZarray = Pref.BombModeDarray.Replace('9', '0').Replace('2', '1');
        Pref.BombItemArray1 = "1";
        Pref.BombScore存储分数 = 101;
        Pref.Bomb最高分 = 1000;
        Run("load Game", "wait 0.2", "drag 111 /Canvas/BG/slot40", "wait 4");
        Assert.Equal("Game GameOver", Scenes());
        Assert.Equal("1000", Text("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver普通模式/BestScoreImage/bestScore分数"));
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void LeaveMidGameAndComeBack_BoardBombsScoreCounterAndTrayRestored()
    {
        Start();
        Pref.GameMode游戏模式 = 3;
        Pref.BombMode4指引 = 1;
        Run("load Game", "wait 0.2");
        // Bomb mode: three tray slots, a bomb after 4 to 6 placements. Each piece goes on a free
        // cell whose right and lower neighbours are free too.
        for (int turn = 0; turn < 12 && !GM.darray.Cast<int>().Contains(2); turn++)
        {
            string piece = Tray()[0];
            int cell = Enumerable.Range(0, 81).First(n => n % 9 < 7 && n / 9 < 7 && GM.darray[n / 9, n % 9] == 0
                && GM.darray[n / 9, n % 9 + 1] == 0 && GM.darray[n / 9 + 1, n % 9] == 0);
            Run("drag " + piece + " /Canvas/BG/slot" + cell, "wait 3");
        }
        Assert.Contains(2, GM.darray.Cast<int>());
        int[,] d = (int[,])GM.darray.Clone(), c = (int[,])GM.carray.Clone(), bombs = (int[,])GM.barray.Clone();
        int score = GM.Score分数, counter = GM.Index放置三次产生新棋子;
        string tray = string.Join(",", Tray().Select(n => n + ":" + Find(n).transform.GetChild(0).name));

        Relaunch();
        Run("load Game", "wait 0.2");
        Assert.Equal(d, GM.darray);
        Assert.Equal(c, GM.carray);
        Assert.Equal(bombs, GM.barray);
        Assert.Equal(score, GM.Score分数);
        Assert.Equal(counter, GM.Index放置三次产生新棋子);
        Assert.Equal(tray, string.Join(",", Tray().Select(n => n + ":" + Find(n).transform.GetChild(0).name)));
        Assert.Empty(EngineHost.Errors);
    }

    // CreateItem.HuanYuanItem还原棋子: a resumed pair lacked the rotate ring a dealt pair shows, in
    // blocks mode always and in bomb mode once slot 1 held a single.
    [Theory]
    [InlineData(2, "Block")]
    [InlineData(3, "Bomb")]
    public void ResumedPairsShowTheirRotateRing(int mode, string name)
    {
        string empty = string.Concat(Enumerable.Range(0, 81).Select(n => n / 9 % 8 == 0 || n % 9 % 8 == 0 ? '9' : '0'));
        Start();
        Pref.GameMode游戏模式 = mode;
        Pref.BlockMode4指引 = Pref.BombMode4指引 = 1;
        foreach (string array in new[] { "Darray", "Carray", "Zarray" }) PlayerPrefs.SetString(name + "Mode" + array, empty);
        string[] tray = { "1", "23", "45" };
        for (int i = 1; i <= 3; i++)
        {
            PlayerPrefs.SetString(name + "ItemArray" + i, tray[i - 1]);
            PlayerPrefs.SetInt(name + "ItemArray形状" + i, i == 1 ? 0 : 1);
            PlayerPrefs.SetInt(name + "IsItemArray" + i, 0);
        }
        Run("load Game", "wait 0.2");
        Assert.Equal(new[] { false, true, true }, new[] { 1, 2, 3 }.Select(i => Find("/Canvas/BG/RotateImg" + i + "Panel").activeSelf));
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void GameOverButtons_ShareMoreAppsAndContinueAfterARewardAd()
    {
        FullBoardGameOver(20, 0);
        Run("wait 2.5");
        Assert.Equal("Game GameOver", Scenes());

        Run("press GameOverManager.Fenxiang分享");
        Assert.Equal("mailto:?body=" + WWW.EscapeURL(RENLAVO.DDGlobalData.APPSTORE_URL), Application.OpenedUrls.Last());

        Run("press GameOverManager.App进入appstore", "ok");
        Assert.Contains(Application.OpenedUrls, u => u.Contains("moreapps"));

        // Continue: the reward ad plays (an in-house one pays on its download button), five
        // pieces leave the board, and the board is back.
        int pieces = GM.darray.Cast<int>().Count(x => x == 1);
        Run("press GameOverManager.PlayGame看广告继续游戏", "wait 1");
        if (UnityEngine.Object.FindObjectOfType<SelfAdTemplateAI>() != null) Run("press SelfAdTemplateAI.OnDownload");
        Run("wait 2");
        Assert.Equal("Game", Scenes());
        Assert.Equal(pieces - 5, GM.darray.Cast<int>().Count(x => x == 1));
        // Play goes on: the tray piece drops on a freed cell.
        int cell = Enumerable.Range(0, 81).First(n => GM.darray[n / 9, n % 9] == 0);
        Run("drag " + Tray()[0] + " /Canvas/BG/slot" + cell, "wait 2");
        Assert.Equal(1, GM.darray[cell / 9, cell % 9]);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void PauseIsPushedOverGameAndClosesBackToIt()
    {
        Start();
        Pref.GameMode游戏模式 = 1;
        Run("load Game", "wait 0.2", "press GameManager.pause暂停按钮");
        Assert.Equal("Game Pause", Scenes());
        Assert.Equal(1, Pref.TimePause时间暂停);
        Run("press PauseManager.CloseBtn");
        Assert.Equal("Game", Scenes());
        Assert.Equal(0, Pref.TimePause时间暂停);
        Assert.Empty(EngineHost.Errors);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void GameDecorations_PropsPlayTheirScenesAndComeHome(int hex)
    {
        Start();
        Pref.IsLOrS判断当前是六边形还是四边形 = hex;
        Pref.GameMode游戏模式 = hex == 0 ? 1 : 5;
        Run("load Game");
        string hammer = hex == 0 ? "/Canvas/BG/DaoJu单消/DaoJu单消GO" : "/Canvas/BG/LDaoJu单消/DaoJu单消GO";
        Vector3 home = Find(hammer).transform.position;
        // The bin's scene (at 1 s) drops its debris; the hammer flies at 6.85 s and is home by 8.7.
        Run("wait 1.6");
        Assert.True(Has(Find("/Canvas/BG/LJ回收站Panel").transform.GetChild(2), "HuiShouZhan碎片(Clone)"));
        Run("wait 6");
        Assert.NotEqual(home, Find(hammer).transform.position);
        Run("wait 2");
        Assert.Equal(home, Find(hammer).transform.position);
        Assert.Empty(EngineHost.Errors);
    }

    // ---------------------------------------------------------------- rules

    [Fact]
    public void Merge_ThreeEqualMakeTheNextValueAndChain_ScoreIsSumTimesMerges()
    {
        Start();
        Saved(false, new Dictionary<int, int> { { 39, 2 }, { 40, 2 }, { 32, 3 }, { 23, 3 } }, "2", 0);
        Pref.Classic最高分 = 10;
        Run("load Game", "wait 0.2", "drag 211 /Canvas/BG/slot41", "wait 3");
        // 2+2+2 -> 3 at the dropped cell (4, 5), then with the 3s above -> 4; (6 + 9) * 2.
        Assert.Equal(4, GM.carray[4, 5]);
        Assert.Equal(1, GM.darray.Cast<int>().Count(x => x == 1));
        Assert.Equal(30, GM.Score分数);
        Assert.Equal("30", Text("/Canvas/BG/classicPanel/BestScore/bestScoreText"));
        Assert.Equal(30, Pref.Classic最高分);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void Merge_TwoEqualDoNotMerge()
    {
        Start();
        Saved(false, new Dictionary<int, int> { { 40, 2 }, { 42, 2 } }, "2", 0);
        Run("load Game", "wait 0.2", "drag 211 /Canvas/BG/slot30", "wait 3");
        Assert.Equal(3, GM.darray.Cast<int>().Count(x => x == 1));
        Assert.Equal(0, GM.Score分数);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void Merge_SevensMakeAnEightThatBlastsItsNeighbours()
    {
        Start();
        // 7s at (4, 3) and (4, 4); neighbours of (4, 5): a 1 above, a 5 below right.
        Saved(false, new Dictionary<int, int> { { 39, 7 }, { 40, 7 }, { 32, 1 }, { 51, 5 }, { 10, 6 } }, "7", 0);
        Run("load Game", "wait 0.2", "drag 211 /Canvas/BG/slot41", "wait 4");
        Assert.Equal(0, GM.darray[4, 5]);
        Assert.Equal(0, GM.darray[3, 5]);
        Assert.Equal(0, GM.darray[5, 6]);
        Assert.Equal(1, GM.darray[1, 1]);
        // 7 * 3 * 2 for the merge, plus the blasted 1 and 5.
        Assert.Equal(48, GM.Score分数);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void GameOver_FewPointsStillGiveOneCoin_AndRetryAndHomeLeave()
    {
        FullBoardGameOver(20, 500);
        Run("wait 2.5");
        Assert.Equal(1, Pref.Coin金币数);
        Assert.Equal(500, Pref.Classic最高分);
        Assert.Equal("500", Text("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver普通模式/BestScoreImage/bestScore分数"));

        Run("press GameOverManager.Chongxin普通重新游戏", "wait 0.2");
        Assert.Equal("Game", Scenes());
        Assert.Equal(0, GM.darray.Cast<int>().Count(x => x == 1));
        Assert.NotEmpty(Tray());

        FullBoardGameOver(20, 500);
        Run("wait 2.5", "press GameOverManager.Main回到首页", "wait 0.2");
        Assert.StartsWith("Main", Scenes());
        Assert.Empty(EngineHost.Errors);
    }
}
