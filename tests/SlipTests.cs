// The slips mended in given code, one test each, played through the start program's session;
// each fails with its mend undone. Covered elsewhere: the store's Restore (FrameworkTests),
// unlocking planet 2 after 3 on the square board's planet page (MenuTests) and the classic undo
// that took the wrong tray piece (PropTests.UndoTakesBackTheLastPlacement).
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using RENLAVO;
using UnityEngine;
using Xunit;

public class SlipTests : Play
{
    static GamePref P { get { return GamePref.sInstance; } }
    static GameManager GM { get { return GameManager.Instance; } }
    static Transform Tray { get { return Find("/Canvas/BG/ItemPanel").transform; } }
    static int Pieces() { return GM.darray.Cast<int>().Count(v => v == 1); }

    /// <summary>Scene Game in a mode whose tutorials were seen; setup saves a game first.</summary>
    void Game(int mode, Action setup = null)
    {
        Start();
        P.ClassicMode4指引 = P.BlockMode4指引 = P.BombMode4指引 = 1;
        PlayerPrefs.SetInt("WuPinMode4指引", 1);
        P.GameMode游戏模式 = mode;
        setup?.Invoke();
        Run("load Game", "wait 1");
    }

    /// <summary>A saved square board: cell (r, c) of the 7 x 7 inside holds cell(r, c) as a digit,
    /// the ring around it 9.</summary>
    static string Board(Func<int, int, int> cell)
    {
        var b = new char[81];
        for (int i = 0; i < 81; i++) b[i] = (char)('0' + (i / 9 % 8 == 0 || i % 9 % 8 == 0 ? 9 : cell(i / 9, i % 9)));
        return new string(b);
    }

    /// <summary>A saved three-slot tray (values, shape: 0 single, 1 pair across).</summary>
    static void SavedTray(string mode, params (string v, int shape)[] slots)
    {
        for (int i = 0; i < 3; i++)
        {
            PlayerPrefs.SetString(mode + "ItemArray" + (i + 1), slots[i].v);
            PlayerPrefs.SetInt(mode + "ItemArray形状" + (i + 1), slots[i].shape);
            PlayerPrefs.SetInt(mode + "IsItemArray" + (i + 1), 0);
        }
    }

    /// <summary>One turn: the first tray piece dropped on the first free cell that takes it, or
    /// (merge) on the one with the most equal neighbours first.</summary>
    void Place(bool merge = false)
    {
        if (Tray.childCount == 0)
        {
            Run("wait 1");   // the next deal waits for a merge still running, or the game ended
            return;
        }
        string piece = Tray.GetChild(0).name;
        int v = int.Parse(Tray.GetChild(0).GetChild(0).name), cols = P.Array数组Y;
        int[] near = cols == 9 ? new[] { -9, 9, -1, 1 } : new[] { -2, 2, -18, -16, 16, 18 };
        Func<int, int> equal = n => near.Count(d => GM.darray[(n + d) / cols, (n + d) % cols] == 1 && GM.carray[(n + d) / cols, (n + d) % cols] == v);
        foreach (int cell in Enumerable.Range(cols + 1, GM.darray.Length - 2 * cols - 2).OrderByDescending(n => merge ? equal(n) : 0))
        {
            if (GM.darray[cell / cols, cell % cols] != 0) continue;
            Run("drag /Canvas/BG/ItemPanel/" + piece + " /Canvas/BG/slot" + cell, "wait 2");
            if (Tray.Cast<Transform>().All(t => t.name != piece)) return;
        }
        Assert.Fail("no cell took " + piece);
    }

    // CreateBoom.ZhangAi不重复: an obstacle picked on the bottom row looked at a window that ran
    // past the board, and the clamped counter never reached its end: the game froze. The turn
    // runs on its own thread, so a freeze fails the test. Hexagon board: 11 x 17, cells where
    // row + column is odd, the 2 in its bottom right corner.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ObstacleOnTheBottomRowAppearsWithoutFreezing(bool hex)
    {
        int r = hex ? 9 : 7, c = hex ? 14 : 4, cols = hex ? 17 : 9;
        Game(hex ? 6 : 2, () =>
        {
            P.IsLOrS判断当前是六边形还是四边形 = hex ? 1 : 0;
            string d = hex ? string.Concat(Enumerable.Range(0, 187).Select(n => n / 17 % 10 == 0 || n % 17 < 2 || n % 17 > 14 || (n / 17 + n % 17) % 2 == 0 ? '9' : n == r * 17 + c ? '1' : '0'))
                : Board((i, j) => i == r && j == c ? 1 : 0);
            PlayerPrefs.SetString((hex ? "L" : "") + "BlockModeDarray", d);
            PlayerPrefs.SetString((hex ? "L" : "") + "BlockModeCarray", d.Replace('9', '0').Replace('1', '2'));
            SavedTray(hex ? "LBlock" : "Block", ("7", 0), ("7", 0), ("7", 0));
        });
        Run("drag /Canvas/BG/ItemPanel/111 /Canvas/BG/slot" + (cols + 1 + (hex ? 1 : 0)), "wait 2");
        // Turn 2 brings the first obstacle; the 2 on the bottom row is the only piece it may take.
        var turn = new Thread(() => Run("drag /Canvas/BG/ItemPanel/211 /Canvas/BG/slot" + (hex ? 21 : 16), "wait 2")) { IsBackground = true };
        turn.Start();
        bool ended = turn.Join(TimeSpan.FromSeconds(20));
        if (!ended)
        {
            GM.zarray = null;   // the frozen scan then throws, so the turn ends before the next test
            turn.Join(TimeSpan.FromSeconds(5));
        }
        Assert.True(ended, "the obstacle scan froze");
        Assert.Equal(new[] { 3, 1 }, new[] { GM.darray[r, c], GM.zarray[r, c] });
        Assert.Empty(EngineHost.Errors);
    }

    // CreateBoom.CreateZA产生障碍Time: an obstacle refused for a same-coloured one nearby left its
    // candidates in the lists, for a later spawn to pick cells emptied since. Here an obstacle
    // of a fresh blocks game played for merges is refused (about turn 50).
    [Fact]
    public void RefusedObstacleLeavesNoCandidatesBehind()
    {
        Game(2);
        FieldInfo refused = typeof(CreateBoom).GetField("isChongFu", BindingFlags.Instance | BindingFlags.NonPublic);
        bool seen = false;
        for (int turn = 0; turn < 60 && Scenes() == "Game"; turn++)
        {
            Place(true);
            seen |= (bool)refused.GetValue(CreateBoom.Instance);
            Assert.Empty(CreateBoom.Instance.darrayList);
        }
        Assert.True(seen);
        Assert.Empty(EngineHost.Errors);
    }

    // GameManager.ComboScore分数框: in a challenge level with a merge target (here level 3: merge
    // to 7) the chain lists were not cleared, so every later turn scored the earlier merges again.
    [Fact]
    public void ChallengeMergeIsScoredOnce()
    {
        Game(4, () => { P.CurrentMode当前模式 = 1; P.GQ当前关卡关数 = 3; });
        Assert.True(ChallengeMode.Instance.is是否需要判断M);
        for (int turn = 0; turn < 40 && GM.Score分数 == 0; turn++) Place();
        int score = GM.Score分数, pieces = Pieces();
        Assert.True(score > 0);
        Place();
        Assert.True(Pieces() > pieces);   // no merge this turn
        Assert.Equal(score, GM.Score分数);
        Assert.Empty(EngineHost.Errors);
    }

    // _DDUnityVideoAD.RewardAdShow handed false for every finished Unity video. No caller in the
    // game reads the value (DDAdMobile pays whatever it hears; the test bench's log is empty), so
    // the test is the caller.
    [Fact]
    public void UnityRewardVideoTellsItsCallerItPaid()
    {
        Start();
        Run("wait 3");
        var unity = (IDDAdReward)typeof(DDAd).Assembly.GetType("RENLAVO._DDUnityVideoAD").GetProperty("sInstance").GetValue(null);
        bool? paid = null;
        unity.RewardAdShow(ok => paid = ok);
        Run("wait 1");
        Assert.True(paid);
        Assert.Empty(EngineHost.Errors);
    }

    // GameManager.IsFail是否失败: after the continue removes five pieces the board is checked
    // again; a fail count left from the check before failed that one whatever the board held.
    // Bombs on every other cell, pieces between them that touch only at the top left corner:
    // the tray's two pairs (across) fit nowhere until that corner and the piece right of it are
    // gone, which the first five removals (here) do not do. Without the mend the checks never pass and the removal recurses until
    // the stack overflows (the test host crashes; no assertion can catch that).
    [Fact]
    public void ContinueRemovesPiecesUntilTheTrayFits()
    {
        Game(3, () =>
        {
            P.BombModeDarray = Board((r, c) => r == 4 && c == 3 ? 0 : (r + c) % 2 == 0 && r + c > 2 ? 2 : 1);
            P.BombModeCarray = Board((r, c) => (r + c) % 2 == 0 && r + c > 2 ? 1 : r + c == 2 ? 4 : 3);
            P.BombModeZarray = Board((r, c) => (r + c) % 2 == 0 && r + c > 2 ? 9 : 0);
            SavedTray("Bomb", ("2", 0), ("56", 1), ("56", 1));
        });
        Run("drag /Canvas/BG/ItemPanel/111 /Canvas/BG/slot39", "wait 3");
        Assert.Equal("Game GameOver", Scenes());
        int pieces = Pieces();
        Run("press GameOverManager.PlayGame看广告继续游戏", "wait 1");
        if (UnityEngine.Object.FindObjectOfType<SelfAdTemplateAI>() != null) Run("press SelfAdTemplateAI.OnDownload");
        Run("wait 2");
        Assert.Equal("Game", Scenes());
        Assert.InRange(pieces - Pieces(), 6, pieces);
        Assert.Empty(EngineHost.Errors);
    }

    // GameOverManager.lockTime: planet 2 unlocked by a win after planet 3 was bought wrote its
    // 160-level mode string over planet 3's 240-level one, so levels 161-240 threw.
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void WinUnlockingPlanet2AfterPlanet3KeepsItsLevels(int hex)
    {
        string stars = new string('3', 59) + "20";   // 179 of planet 2's 180, level 61 open
        Game(4, () =>
        {
            P.IsLOrS判断当前是六边形还是四边形 = hex;
            if (hex == 0) { P.UnLock解锁模式 = "101"; P.GQ关卡模式 = P.GQ关卡模式2; P.GQ星星数 = stars; }
            else { P.LUnLock解锁模式 = "101"; P.LGQ关卡模式 = P.LGQ关卡模式2; P.LGQ星星数 = stars; }
            P.GQ当前关卡关数 = 61;
            P.CurrentMode当前模式 = 3;   // its digit: a score target
        });
        for (int turn = 0; turn < 60 && Scenes() == "Game"; turn++) Place(true);
        Run("wait 5");
        Assert.False(DontDestroy.Instance.is失败);
        Assert.Equal("111", hex == 0 ? P.UnLock解锁模式 : P.LUnLock解锁模式);
        Assert.Equal(240, (hex == 0 ? P.GQ关卡模式 : P.LGQ关卡模式).Length);
        Assert.Empty(EngineHost.Errors);
    }

    // Challengesjiesuo, the same on the planet page: on the hexagon board (MenuTests buys on the
    // square one), planet 3 bought first, then planet 2.
    [Fact]
    public void HexBoardBuyingPlanet2AfterPlanet3KeepsItsLevels()
    {
        Start();
        P.IsLOrS判断当前是六边形还是四边形 = 1;
        P.Coin金币数 = 900;
        Run("load Challengesjiesuo", "wait 1", "press Challengesjiesuo.Right右翻页", "press Challengesjiesuo.Right右翻页", "wait 1",
            "press Challengesjiesuo.ClickBuyBtn点击购买", "press Challengesjiesuo.CoinBuyBtn金币购买", "press Challengesjiesuo.Left左翻页", "wait 1",
            "press Challengesjiesuo.ClickBuyBtn点击购买", "press Challengesjiesuo.CoinBuyBtn金币购买");
        Assert.Equal("111", P.LUnLock解锁模式);
        Assert.Equal(240, P.LGQ关卡模式.Length);
        Assert.Empty(EngineHost.Errors);
    }

    // Blocks mode.

    // GameManager.ZA相融: with nothing to flip or merge, the blocks turn was saved before
    // createNewItem产生新棋子 scored and counted it: the merge's 6 and the placement were lost.
    [Fact]
    public void BlocksTurnIsSavedAfterItIsScoredAndCounted()
    {
        Game(2, () =>
        {
            P.BlockModeDarray = Board((r, c) => r == 4 && c > 2 && c < 5 ? 1 : 0);
            P.BlockModeCarray = Board((r, c) => r == 4 && c > 2 && c < 5 ? 2 : 0);
            SavedTray("Block", ("2", 0), ("7", 0), ("7", 0));
        });
        Run("drag /Canvas/BG/ItemPanel/111 /Canvas/BG/slot41", "wait 2");
        Assert.Equal(new[] { 6, 1 }, new[] { P.BlockScore存储分数, P.BlockItemNum });
        Assert.Empty(EngineHost.Errors);
    }

    // DontDestroy.ArrayCunChu棋盘存储 saved an obstacle as darray 3 alone, and
    // GameManager.HuanYuanCunChu还原存储的棋盘 rebuilt nothing there: after a return the cell stayed
    // blocked for good. The obstacle comes on turn 2 (the 2 is the only piece it may take) and is
    // left on its second count.
    [Fact]
    public void SavedObstacleComesBackAndTurnsIntoItsPiece()
    {
        Game(2, () =>
        {
            P.BlockModeDarray = Board((r, c) => r == 4 && c == 4 ? 1 : 0);
            P.BlockModeCarray = Board((r, c) => r == 4 && c == 4 ? 2 : 0);
            SavedTray("Block", ("7", 0), ("7", 0), ("7", 0));
        });
        Run("drag /Canvas/BG/ItemPanel/111 /Canvas/BG/slot10", "wait 2", "drag /Canvas/BG/ItemPanel/211 /Canvas/BG/slot12", "wait 2",
            "drag /Canvas/BG/ItemPanel/311 /Canvas/BG/slot14", "wait 2");
        Place();
        Relaunch();
        Run("load Game", "wait 1");
        Assert.Equal(3, GM.darray[4, 4]);
        Place();   // its third count: it turns into its 2
        Assert.Equal(new[] { 1, 2 }, new[] { GM.darray[4, 4], GM.carray[4, 4] });
        Assert.Empty(EngineHost.Errors);
    }

    // GameManager.Des删除相同的棋子: a flipped obstacle that a merge lands on became a plain piece but
    // kept its zarray mark, and the undo after the next placement rebuilt an obstacle it had no
    // record of (ArgumentOutOfRangeException, the board half rebuilt). The saved obstacle flips
    // on the first turn and merges with the 2s beside it.
    [Fact]
    public void UndoAfterAMergeOnAFlippedObstacleRebuildsThePiece()
    {
        Game(2, () =>
        {
            P.BlockModeDarray = Board((r, c) => r == 4 && c > 2 && c < 6 ? (c == 4 ? 3 : 1) : 0);
            P.BlockModeCarray = Board((r, c) => r == 4 && c > 2 && c < 6 ? 2 : 0);
            P.BlockModeZarray = Board((r, c) => r == 4 && c == 4 ? 2 : 0);
            SavedTray("Block", ("7", 0), ("7", 0), ("7", 0));
            P.CheXiaoDaoJu撤销道具问号 = P.CX撤销道具数量 = 1;
        });
        Place();
        Assert.Equal(new[] { 1, 3, 0 }, new[] { GM.darray[4, 4], GM.carray[4, 4], GM.darray[4, 3] });
        Place();
        Run("press DaoJuManager.CheXiaoBtn撤销道具", "wait 1");
        Assert.Equal(new[] { 1, 3, 0 }, new[] { GM.darray[4, 4], GM.carray[4, 4], GM.zarray[4, 4] });
        Assert.Empty(EngineHost.Errors);
    }
}
