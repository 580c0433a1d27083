// Challenge levels, their results, the continue after a rewarded ad on a challenge loss, and a
// guide pushed from a challenge: each played from Main through the planets and the level select,
// with tray pieces dragged onto the board by a small greedy player.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChallengeTests : Play
{
    const string Panel = "/Canvas/BG/challengePanel/";
    const string Lose = "/Canvas/BG/bgparent背景父物体/LoseBg/GameOver关卡模式/";

    /// <summary>Starts the game with the levels before this one won (one star digit each; for
    /// planet 2, levels 81-160, that planet unlocked), goes Main - modes - planets - level select,
    /// and taps the level. The guides of obstacles, items and bombs count as seen unless guides is
    /// set.</summary>
    void Level(int level, string stars, bool guides = false)
    {
        GamePref gp = GamePref.sInstance;
        gp.SignInCloseDay签到关闭日 = DateTime.Now.ToShortDateString();
        if (level <= 80)
        {
            gp.GQ星星数 = stars;
        }
        else
        {
            gp.UnLock解锁模式 = "110";
            gp.GQ关卡模式 = gp.GQ关卡模式1;
            gp.GQ星星数解锁星球2 = stars;
        }
        if (!guides)
        {
            gp.BombMode4指引 = 1;
            gp.BlockMode4指引 = 1;
            PlayerPrefs.SetInt("WuPinMode4指引", 1);
        }
        Start();
        Run("press MainManager.PlayBtn开始游戏", "wait 0.5", "press GameFenleiManager.ChallengesBtn", "wait 0.5");
        if (level > 80) Run("press Challengesjiesuo.Right右翻页", "wait 0.6");
        Run("press Challengesjiesuo.GoChallengeMode进入挑战关卡", "wait 0.5", "press ControlScrollView.OnBtnClick @" + level, "wait 1");
    }

    static string Text(string path) { return Find(path).GetComponent<Text>().text; }

    /// <summary>Places tray pieces until GameOver is pushed (or nothing fits): each time the group and
    /// cell that join the most equal pieces (merge), or the fewest (!merge). Like a player, it waits
    /// for a merge to end before the next drag.</summary>
    void PlayUntilOver(bool merge = true)
    {
        for (int n = 0; n < 80 && Scenes() == "Game"; n++)
        {
            string drag = Best(merge);
            if (drag == null) return;
            Run(drag, "wait 1");
            for (int k = 0; k < 20 && GamePref.sInstance.IsTouch正在融合中 == 1; k++) Run("wait 0.5");
        }
    }

    string Best(bool merge)
    {
        int[,] d = GameManager.Instance.darray, c = GameManager.Instance.carray;
        double best = double.MinValue;
        string drag = null;
        foreach (var g in Find("/Canvas/BG/ItemPanel").transform.Cast<Transform>().GroupBy(t => t.name[0]))
        {
            // Piece "slot, size, index" with its value as child 0; the others sit a cell away.
            Transform a = g.First(t => t.name[2] == '1');
            var cells = g.Select(t =>
            {
                Vector3 v = t.position - a.position;
                float s = Math.Max(Math.Max(Math.Abs(v.x), Math.Abs(v.y)), 1e-4f);
                return (r: -Mathf.RoundToInt(v.y / s), c: Mathf.RoundToInt(v.x / s), v: int.Parse(t.GetChild(0).name));
            }).ToList();
            for (int r = 1; r < 8; r++)
            {
                for (int col = 1; col < 8; col++)
                {
                    if (cells.Any(x => d[r + x.r, col + x.c] != 0)) continue;
                    int[,] dd = (int[,])d.Clone(), cc = (int[,])c.Clone();
                    foreach (var x in cells) { dd[r + x.r, col + x.c] = 1; cc[r + x.r, col + x.c] = x.v; }
                    double score = -(Math.Abs(r - 4) + Math.Abs(col - 4)) * 0.1;
                    foreach (var x in cells)
                    {
                        var (n, bombs) = Equal(dd, cc, r + x.r, col + x.c);
                        score += merge ? (n >= 3 ? 100 + 10 * x.v + 200 * bombs : 3 * n + 30 * bombs) : -n;
                    }
                    if (score > best)
                    {
                        best = score;
                        drag = "drag /Canvas/BG/ItemPanel/" + a.name + " slot" + (r * 9 + col);
                    }
                }
            }
        }
        return drag;
    }

    /// <summary>Size of the group of equal pieces (bombs included) that (r, col) is in, and its
    /// bombs.</summary>
    static (int, int) Equal(int[,] d, int[,] c, int r, int col)
    {
        var seen = new HashSet<(int, int)>();
        var todo = new Stack<(int i, int j)>();
        todo.Push((r, col));
        while (todo.Count > 0)
        {
            var (i, j) = todo.Pop();
            if ((d[i, j] != 1 && d[i, j] != 2) || c[i, j] != c[r, col] || !seen.Add((i, j))) continue;
            todo.Push((i + 1, j)); todo.Push((i - 1, j)); todo.Push((i, j + 1)); todo.Push((i, j - 1));
        }
        return (seen.Count, seen.Count(p => d[p.Item1, p.Item2] == 2));
    }

    static int Pieces() { return GameManager.Instance.darray.Cast<int>().Count(v => v == 1); }

    // Each kind's target is shown (label and the opening banner) and tracked; reaching it by
    // play wins. The timed level (digit 5) is won inside its 90 s, the 40-block level (8) inside its
    // blocks. Level 49 (digit 0) makes bombs and obstacles, at times in the same turn. Running out
    // (time, blocks, room) is in the loss test below.
    [Theory]
    [InlineData(4, 3, "mubiao目标分/mubiaoscore", "100")]
    [InlineData(3, 1, "mubiao目标分/mubiaoM", "1")]
    [InlineData(11, 2, "mubiao目标分/mubiaobomb/mubiaobombText", "3")]
    [InlineData(5, 4, "mubiao目标分/mubiaowupin/mubiaobombText", "3")]
    [InlineData(10, 3, "mubiao目标分/mubiaoscore", "100")]
    [InlineData(17, 2, "Time/blockText", "40")]
    [InlineData(49, 2, "mubiao目标分/mubiaobomb/mubiaobombText", "3")]
    public void ChallengeLevelShowsItsTargetAndIsWonByPlay(int level, int kind, string label, string shown)
    {
        Level(level, new string('3', level - 1));
        Assert.Equal(kind, DontDestroy.Instance.CurrentGQMBS当前关卡模式);
        int target = kind == 1 ? 1 : kind == 3 ? 100 : 3;
        Transform banner = Find("/Canvas/BG/Target目标分(Clone)").transform;
        Assert.Equal(target.ToString(), banner.GetChild(0).GetComponent<Text>().text);
        Assert.True(banner.GetChild(kind).gameObject.activeSelf);
        Run("wait 2");
        Assert.Equal(shown, Text(Panel + label));

        PlayUntilOver();
        Assert.Equal("Game GameOver", Scenes());
        Assert.False(DontDestroy.Instance.is失败);
        Assert.InRange(DontDestroy.Instance.gg过关, 1, 3);
        GameManager gm = GameManager.Instance;
        Assert.InRange(new[] { 0, gm.scoreM, gm.scoreBomb, gm.Score分数, gm.scoreWupin }[kind], target, 9999);
        if (level == 10) Assert.InRange(ChallengeMode.Instance.timer, 1, 89);
        if (level == 17) Assert.InRange(gm.blockNum, 1, 39);
        Assert.Empty(EngineHost.Errors);
    }

    // A win saves the level's stars with the next level open, pays 10 coins a star, and
    // unlocks planet 2 when the stars reach its price (180); Next plays the next level. A level
    // picked after the session started: its stars go to it, not to the level saved at start-up.
    [Fact]
    public void WinSavesStarsCoinsOpensNextLevelAndUnlocksThePlanet()
    {
        string before = new string('3', 57) + "222";   // 177 stars over levels 1-60
        Level(61, before);
        PlayUntilOver();
        Assert.False(DontDestroy.Instance.is失败);
        Assert.Equal(3, DontDestroy.Instance.gg过关);
        Run("wait 5");
        GamePref gp = GamePref.sInstance;
        Assert.Equal(before + "30", gp.GQ星星数);
        Assert.Equal(62, gp.GQOpen打开关卡);
        Assert.Equal(30, gp.Coin金币数);
        Assert.Equal("110", gp.UnLock解锁模式);
        Assert.Equal(160, gp.GQ关卡模式.Length);

        Run("press GameOverManager.Next下一关", "wait 1");
        Assert.Equal("Game", Scenes());
        Assert.Equal(62, gp.GQ当前关卡关数);
        Assert.Equal(5, gp.CurrentMode当前模式);
        Assert.True(ChallengeMode.Instance.isTime是否是时间模式);
        Assert.Equal(62, DontDestroy.Instance.GQ当前关卡关数);
        Assert.Empty(EngineHost.Errors);
    }

    // On a replay: level 61, already won with 3 stars (177 stars in all), won again with 3
    // adds no star toward planet 2's 180, so the planet stays locked.
    [Fact]
    public void ReplayedLevelWonAgainCountsNoStarsTwiceTowardThePlanet()
    {
        string before = new string('3', 56) + "22113";   // 177 stars over levels 1-61
        Level(61, before);
        PlayUntilOver();
        Assert.Equal(3, DontDestroy.Instance.gg过关);
        Run("wait 5");
        Assert.Equal(before + "0", GamePref.sInstance.GQ星星数);
        Assert.Equal("100", GamePref.sInstance.UnLock解锁模式);
        Assert.Empty(EngineHost.Errors);
    }

    // GameOverManager.Chongxin重新游戏: retry marked every level a replay, so the newest level
    // lost, retried and won left its planet's open level and Next played it again.
    [Fact]
    public void RetriedNewestLevelWonOpensTheNext()
    {
        Level(4, "333");
        PlayUntilOver(false);
        Assert.True(DontDestroy.Instance.is失败);
        Run("wait 3", "press GameOverManager.Chongxin重新游戏", "wait 1");
        PlayUntilOver();
        Assert.False(DontDestroy.Instance.is失败);
        Run("wait 5");
        Assert.Equal(5, GamePref.sInstance.GQOpen打开关卡);
        Assert.Equal(5, GamePref.sInstance.GQ星星数.Length);
        Assert.Empty(EngineHost.Errors);
    }

    // The lose page and its continue: the page shows current against target; the continue
    // button plays the reward ad (the self ad, closed after its 14.5 s), then pops back to the
    // board with the remedy for that loss: +15 s (time), +15 blocks, or 5 pieces removed (board
    // full). A win after a continue counts one star: here the score level is then won.
    [Theory]
    [InlineData(10, 2, "currentScoreText", "0", "mubiaoScoreText", "100")]
    [InlineData(83, 4, "currentScoreText", "0", "mubiaoScoreText", "1")]
    [InlineData(4, 1, "currentScoreText", "0", "mubiaoScoreText", "100")]
    public void ChallengeLossShowsCurrentAndTargetAndContinuesAfterTheAd(int level, int failKind, string current, string now, string mubiao, string target)
    {
        Level(level, level > 80 ? new string('0', 80) + "33" : new string('3', level - 1));
        if (failKind == 2) Run("wait 92");
        else PlayUntilOver(false);
        Assert.Equal("Game GameOver", Scenes());
        Assert.True(DontDestroy.Instance.is失败);
        Assert.Equal(failKind, DontDestroy.Instance.GameOverZ游戏失败种类);
        Assert.Equal(now, Text(Lose + "currentBombImage/" + current));
        Assert.Equal(target, Text(Lose + "mubiaoBombImage/" + mubiao));

        int pieces = Pieces();
        Run("press GameOverManager.PlayGame看广告继续游戏", "wait 15", "press SelfAdTemplateAI.OnClose", "wait 0.5");
        Assert.Equal("Game", Scenes());
        Assert.False(DontDestroy.Instance.IsFaliure);
        Assert.True(DontDestroy.Instance.isOneXing是否为一颗星);
        Run("wait 2");
        switch (failKind)
        {
            case 2: Assert.InRange(ChallengeMode.Instance.timer, 13, 14.5f); break;
            case 4: Assert.Equal(15, GameManager.Instance.blockNum); break;
            case 1: Assert.Equal(0, (pieces - Pieces()) % 5); Assert.True(Pieces() < pieces); break;
        }
        if (failKind == 1)
        {
            UnityEngine.Random.InitState(1);   // the deals after the continue rest on no earlier draw
            PlayUntilOver();
            Assert.False(DontDestroy.Instance.is失败);
            Assert.Equal(1, DontDestroy.Instance.gg过关);
        }
        Assert.Empty(EngineHost.Errors);
    }

    // From a challenge: the first level with items pushes the item guide over the board and
    // holds the timer; skipping it, or dragging its piece where the finger shows (the covers open
    // on the items), pops back to the board, which then shows the level's target.
    [Theory]
    [InlineData(false, "")] [InlineData(true, "")] [InlineData(true, "1")]
    public void ChallengeGuidePopsBackToTheLevelTarget(bool drag, string hex)
    {
        GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 = hex.Length;
        Level(1, "0", guides: true);
        Assert.Equal("Game Help", Scenes());
        Assert.Equal(2, GamePref.sInstance.ZhiYinMode指引模式);
        Assert.Equal(1, GamePref.sInstance.TimePause时间暂停);
        if (drag)
        {
            HelpManager help = HelpManager.Instance;
            Run("drag /Canvas/HelpBG/itemWuPinTuoZhuai" + hex + " /Canvas/HelpBG/WuPinPos" + hex, "wait 1");
            Assert.Equal("slotitem2", help.itemWuPinTuoZhuai.transform.parent.name);
            Assert.True(help.itemSlotLeft == null && help.itemSlotRight == null);
            Assert.Equal(Vector3.one * 2, help.nanguaL.transform.localScale);
            Run("wait 3");
        }
        else Run("press HelpManager.Skip跳过", "wait 1");
        Assert.Equal("Game", Scenes());
        Transform banner = Find("/Canvas/BG/Target目标分(Clone)").transform;
        Assert.Equal("3", banner.GetChild(0).GetComponent<Text>().text);
        Assert.True(banner.GetChild(4).GetChild(0).gameObject.activeSelf);
        Run("wait 2");
        Assert.Equal(0, GamePref.sInstance.TimePause时间暂停);
        Assert.Equal(0, GamePref.sInstance.ZhiYinMode指引模式);
        Assert.Equal(1, PlayerPrefs.GetInt("WuPinMode" + (hex.Length == 0 ? 4 : 6) + "指引"));
        Assert.Empty(EngineHost.Errors);
    }

    // Rule: each level digit's target is one its board can reach (bombs on the board for a bomb
    // target, items for an item target); 5 is timed and 8 counts 40 blocks.
    [Theory]
    [InlineData(49)] [InlineData(3)] [InlineData(11)] [InlineData(4)] [InlineData(1)]
    [InlineData(10)] [InlineData(15)] [InlineData(17)] [InlineData(44)]
    public void LevelDigitPicksATargetItsBoardCanReach(int level)
    {
        Level(level, level == 1 ? "0" : new string('3', level - 1));
        int digit = GamePref.sInstance.CurrentMode当前模式;
        SlotPanel board = SlotPanel.Instance;
        int kind = DontDestroy.Instance.CurrentGQMBS当前关卡模式;
        Assert.Equal(board.isBomb, kind == 2);
        Assert.Equal(board.isWuPin, kind == 4);
        Assert.Equal(digit == 5, ChallengeMode.Instance.isTime是否是时间模式);
        Assert.Equal(digit == 8 ? 40 : 0, GameManager.Instance.blockNum);
        Assert.Equal(kind == 1 ? 1 : 0, DontDestroy.Instance.MuBiaoM目标M);
        Assert.Empty(EngineHost.Errors);
    }

    // Rule: the level timer holds while the pause page is over the board and runs again after it.
    [Fact]
    public void TimerHoldsWhilePaused()
    {
        Level(10, new string('3', 9));
        Run("wait 3", "press GameManager.pause暂停按钮", "wait 0.5");
        float held = ChallengeMode.Instance.timer;
        Run("wait 10");
        Assert.Equal(held, ChallengeMode.Instance.timer);
        Run("press PauseManager.CloseBtn", "wait 5");
        Assert.InRange(ChallengeMode.Instance.timer, held - 5.5f, held - 4);
        Assert.Empty(EngineHost.Errors);
    }
}
