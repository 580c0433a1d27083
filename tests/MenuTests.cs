// The menu jobs (start-up, main menu, sign-in, mode menu, shop, planets, level select) and the
// decorations of those scenes, played through the session.
using System;
using System.Linq;
using RENLAVO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Shortcut to the settings singleton. Tests set its fields before starting a scene so that the
    /// scene opens in a known state, then read them back to check what a press changed.
    /// </summary>
    static GamePref P { get { return GamePref.sInstance; } }
    /// <summary>
    /// Uses the local short date format, so the sign-in day fields can be compared here as plain
    /// strings, as at 113 and 116.
    /// </summary>
    static string Today { get { return DateTime.Now.ToShortDateString(); } }

    /// <summary>
    /// Reads the text that the UI actually displays at a scene path. Several asserts use it to
    /// check that a label matches the stored value, not just that the value changed.
    /// </summary>
    static string Label(string path) { return Find(path).GetComponent<Text>().text; }

    /// <summary>Main without the daily sign-in in the way.</summary>
    void StartSignedIn(int coins = 0)
    {
        P.SignInDay签到日 = Today;
        // Coins are always overwritten, so every test starts from a known balance. The default is
        // zero.
        P.Coin金币数 = coins;
        Start();
    }

    // ---------------------------------------------------------------- start-up

    [Fact]
    public void StartUpMakesSharedComponentsOnceAndInitialisesIapAdsAndAnalytics()
    {
        // 321 is an arbitrary balance, used to check that the title label shows the stored count.
        StartSignedIn(321);
        GameObject shared = Find("DDShareComponents");
        Assert.NotNull(shared);
        Assert.Equal("321", Label("/Canvas/BG/Tittle/coin金币/Text"));
        Assert.Equal(1, GoogleAnalyticsV4.Sent.Count(s => s.StartsWith("start ")));
        Assert.True(DDIap.sInstance.HasProductInfo());
        Assert.False(string.IsNullOrEmpty(DDIap.sInstance.GetProductPrice("item04")));
        Assert.NotNull(Find("DDAdMobile"));

        Run("load Main", "wait 1");
        // Assert.Same checks identity: the reloaded Main must reuse the shared object, not make a
        // new one.
        Assert.Same(shared, Find("DDShareComponents"));
        Assert.Equal(1, GoogleAnalyticsV4.Sent.Count(s => s.StartsWith("start ")));
        Assert.Empty(EngineHost.Errors);
    }

    // ---------------------------------------------------------------- main menu

    [Fact]
    public void MainMenuSwitchesBoardAndOpensShopModeMenuAndHelp()
    {
        StartSignedIn();
        Assert.Equal("Main", Scenes());
        // The board button toggles the flag between 0 and 1, so two presses bring it back to 0.
        Run("press MainManager.BoardBtn切换棋盘");
        Assert.Equal(1, P.IsLOrS判断当前是六边形还是四边形);
        Run("press MainManager.BoardBtn切换棋盘");
        Assert.Equal(0, P.IsLOrS判断当前是六边形还是四边形);

        // Scenes lists every open scene; the shop opens on top of Main, so both names appear.
        Run("press MainManager.CoinBtn金币", "wait 1");
        Assert.Equal("Main Shop", Scenes());
        Run("press ShopManager.CloseBtn", "wait 1");
        Assert.Equal("Main", Scenes());

        Run("press MainManager.PlayBtn开始游戏", "wait 1");
        Assert.Equal("Main GameFenlei", Scenes());
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<GameFenleiManager>());
        Run("press GameFenleiManager.CloseBtn", "wait 1");
        Assert.Equal("Main", Scenes());

        // Help replaces Main instead of stacking on it.
        Run("press MainManager.HelpBtn帮助", "wait 0.5");
        Assert.Equal("Help", Scenes());
        Assert.True(UnityEngine.Object.FindObjectOfType<HelpManager>().isHelp);
        Assert.Empty(EngineHost.Errors);
    }

    // MainManager.HelpBtn帮助: Help showed the last mode's tutorial; after a bomb game the bomb
    // demo, which left IsHelp set and loaded Game in bomb mode.
    [Fact]
    public void MainHelpAfterABombGameIsTheGeneralTutorial()
    {
        P.GameMode游戏模式 = 3;
        StartSignedIn();
        Run("press MainManager.HelpBtn帮助", "wait 0.5");
        Assert.True(UnityEngine.Object.FindObjectOfType<HelpManager>().isHelp);
        // Entering help from the main menu leaves this flag at 0. Skipping then goes to Game in
        // mode 1, not the mode 3 set above.
        Assert.Equal(0, P.IsHelp是否自己进入帮助);
        Run("press HelpManager.Skip跳过 @/Canvas/HelpBG/Skip", "wait 1");
        Assert.Equal("Game", Scenes());
        Assert.Equal(1, P.GameMode游戏模式);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void MainButtonsWaitWhileTheSignInIsUp()
    {
        // A plain Start leaves the sign-in day unset, so the sign-in panel is up. The three
        // presses below must all be ignored: the scenes and the board flag stay unchanged.
        Start();
        Assert.Equal("Main SignIn", Scenes());
        Run("press MainManager.PlayBtn开始游戏", "press MainManager.CoinBtn金币", "press MainManager.BoardBtn切换棋盘", "wait 1");
        Assert.Equal("Main SignIn", Scenes());
        Assert.Equal(0, P.IsLOrS判断当前是六边形还是四边形);
    }

    // ---------------------------------------------------------------- daily sign-in

    [Fact]
    public void SignInGivesCoinsOnceADay()
    {
        Start();
        Assert.Equal("Main SignIn", Scenes());
        Run("wait 3", "tap /Canvas/BG");
        Assert.Equal("Main SignIn", Scenes());           // no close before a box is opened
        Run("press SignInManager.HeZiBtn盒子 @/Canvas/BG/lihe2", "wait 1");
        // The daily box pays between 100 and 199 coins; InRange includes both ends.
        Assert.InRange(P.Coin金币数, 100, 199);
        Assert.Equal(Today, P.SignInDay签到日);
        // Once a box is open, a tap on the background closes the panel and records the close day.
        Run("tap /Canvas/BG", "wait 0.5");
        Assert.Equal("Main", Scenes());
        Assert.Equal(Today, P.SignInCloseDay签到关闭日);
        Assert.Equal(P.Coin金币数.ToString(), Label("/Canvas/BG/Tittle/coin金币/Text"));

        // Reloading Main on the same day must not pay again or reopen the sign-in.
        int coins = P.Coin金币数;
        Run("load Main", "wait 1");
        Assert.Equal("Main", Scenes());
        Assert.Equal(coins, P.Coin金币数);
        Assert.Empty(EngineHost.Errors);
    }

    // ---------------------------------------------------------------- mode menu

    [Fact]
    public void ModeMenuStartsChallenges()
    {
        StartSignedIn();
        Run("press MainManager.PlayBtn开始游戏", "wait 1", "press GameFenleiManager.ChallengesBtn", "wait 1");
        // On the four-sided board (flag 0), Challenges is mode 4. The theory below shows mode 8 on
        // the hex board.
        Assert.Equal(4, P.GameMode游戏模式);
        Assert.Equal("Challengesjiesuo", Scenes());
        Assert.Empty(EngineHost.Errors);
    }

    /// <summary>
    /// Each hex-board mode is the four-sided mode plus 4: 1→5, 2→6, 3→7, 4→8. With the tutorial
    /// flags at 0 (not yet seen), Classic and Bomb lead to Help. At 1 they lead to Game. Challenges
    /// always goes to the planets page. Example row: hex 1, BlocksBtn, seen 0 gives mode 6 and
    /// Help.
    /// </summary>
    [Theory]
    [InlineData(0, "ClassicBtn", 1, 0, "Help")]
    [InlineData(0, "BlocksBtn", 2, 1, "Game")]
    [InlineData(0, "BombBtn", 3, 0, "Help")]
    [InlineData(1, "ClassicBtn", 5, 1, "Game")]
    [InlineData(1, "BlocksBtn", 6, 0, "Help")]
    [InlineData(1, "BombBtn", 7, 1, "Game")]
    [InlineData(1, "ChallengesBtn", 8, 0, "Challengesjiesuo")]
    public void ModeButtonsPickTheModeOfTheBoardAndTheTutorialOnFirstPlay(int hex, string button, int mode, int seen, string scene)
    {
        P.IsLOrS判断当前是六边形还是四边形 = hex;
        // Chained assignment sets all three tutorial flags of each board to the same value.
        P.ClassicMode4指引 = P.BlockMode4指引 = P.BombMode4指引 = seen;
        P.ClassicMode6指引 = P.BlockMode6指引 = P.BombMode6指引 = seen;
        StartSignedIn();
        Run("press MainManager.PlayBtn开始游戏", "wait 1", "press GameFenleiManager." + button, "wait 0.2");
        Assert.Equal(mode, P.GameMode游戏模式);
        Assert.Equal(scene, Scenes());
    }

    // ---------------------------------------------------------------- shop

    const string ShopTitle = "/Canvas/BG/bgParent背景父物体/Title/";

    [Fact]
    public void ShopSellsPropsForCoinsAndClosesBackToMain()
    {
        // 700 coins: BuyPropBtn1 costs 500 here (700 − 500 = 200) and gives 5 of the HSZ prop.
        StartSignedIn(700);
        Run("press MainManager.CoinBtn金币", "wait 1.2", "press ShopManager.PropBtn道具界面");
        // The coin pack button shows the store's price string.
        Assert.Equal("$0.99", Label(ShopTitle + "coin金币界面容器/coinBtn1/btnText"));
        Run("press ShopManager.BuyPropBtn1", "wait 0.5");
        Assert.Equal(200, P.Coin金币数);
        Assert.Equal(5, P.HSZ回收站道具数量);
        Assert.Equal("200", UnityEngine.Object.FindObjectOfType<ShopManager>().coinText.text);
        Run("wait 3", "press ShopManager.CloseBtn", "wait 1");
        Assert.Equal("Main", Scenes());
        Assert.Equal("200", Label("/Canvas/BG/Tittle/coin金币/Text"));
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void ShopWithTooFewCoinsChargesNothingAndTurnsToTheCoinPage()
    {
        StartSignedIn(599);
        Run("press MainManager.CoinBtn金币", "wait 1", "press ShopManager.PropBtn道具界面");
        Run("press ShopManager.BuyPropBtn2", "press ShopManager.BuyPropBtn3", "wait 0.5");
        Assert.Equal(599, P.Coin金币数);
        Assert.Equal(0, P.CZ锤子道具数量 + P.CX撤销道具数量);
        // A failed purchase switches the shop from the prop page to the coin page.
        Assert.True(Find(ShopTitle + "coin金币界面容器").activeSelf);
        Assert.False(Find(ShopTitle + "daoju道具界面容器").activeSelf);
        Run("press ShopManager.BuyPropBtn1", "wait 0.5");
        Assert.Equal(99, P.Coin金币数);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void CoinPacksPayOnlyWhenTheStorePays()
    {
        StartSignedIn();
        Run("press MainManager.CoinBtn金币", "wait 1");
        // Until UnityPurchasing.StandInPays is set, coin pack presses grant nothing.
        Run("press ShopManager.BuyBtn1", "press ShopManager.BuyBtn4", "wait 0.5");
        Assert.Equal(0, P.Coin金币数);

        UnityPurchasing.StandInPays = true;
        foreach (string b in new[] { "BuyBtn1", "BuyBtn2", "BuyBtn3", "BuyBtn4" })
        {
            int before = P.Coin金币数;
            Run("press ShopManager." + b, "wait 0.5");
            // b[6] is the digit in "BuyBtnN". Subtracting '1' gives an index 0–3 into the expected
            // amounts. Example: "BuyBtn3" → '3' − '1' = 2 → 2200 coins.
            Assert.Equal(new[] { 500, 1300, 2200, 5000 }[b[6] - '1'], P.Coin金币数 - before);
        }
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void RewardedAdsGiveOnePropOrTwentyCoins()
    {
        StartSignedIn();
        Run("press MainManager.CoinBtn金币", "wait 1", "press ShopManager.PropBtn道具界面");
        Assert.True(DDAd.sInstance.RewardAdIsReady());
        // The first rewarded ad is the in-house one: its reward comes with a tap on its download button.
        Run("press ShopManager.FreePropBtn免费广告2", "wait 1");
        Assert.Equal(0, P.CZ锤子道具数量);
        Run("press SelfAdTemplateAI.OnDownload", "wait 1");
        Assert.Equal(1, P.CZ锤子道具数量);
        // The next rewarded ads pay without an extra tap: one CX prop from FreePropBtn免费广告3 and 20
        // coins from the free coin ad.
        Run("press ShopManager.FreePropBtn免费广告3", "wait 2", "press ShopManager.FreeCoinBtn免费广告", "wait 2");
        Assert.Equal(1, P.CX撤销道具数量);
        Assert.Equal(20, P.Coin金币数);
        Assert.Empty(EngineHost.Errors);
    }

    // ---------------------------------------------------------------- planets

    const string Planets = "/Canvas/BG/panel星球/";

    /// <summary>Main, Play, Challenges: the planets page on planet 1.</summary>
    void StartPlanets(int coins)
    {
        // Opens the planets page through the menus, as a player would, rather than loading the
        // scene directly.
        StartSignedIn(coins);
        Run("press MainManager.PlayBtn开始游戏", "wait 1", "press GameFenleiManager.ChallengesBtn", "wait 1");
        Assert.Equal("Challengesjiesuo", Scenes());
    }

    [Fact]
    public void PlanetsShowStarsPageAndUnlockWithCoins()
    {
        P.GQ星星数 = "3213";
        // 80 zeros fill planet 1's levels in this string. Levels 81 and 82 get 2 and 1 stars, so
        // planet 2 holds 3. The page-2 count is 9 + 3 = 12.
        P.GQ星星数解锁星球2 = new string('0', 80) + "21";
        StartPlanets(1000);
        Assert.Equal("9", Label("/Canvas/BG/BuyPanel/currentText"));
        Assert.Equal("240", Label("/Canvas/BG/BuyPanel/mubiaoText"));

        Run("press Challengesjiesuo.Right右翻页", "wait 1");
        Assert.Equal("12", Label("/Canvas/BG/BuyPanel/currentText"));   // planet 1 and 2 toward the 180 stars
        Assert.Equal("180", Label("/Canvas/BG/BuyPanel/mubiaoText"));
        Assert.Equal("400", Label("/Canvas/BG/BuyPanel/unlockBuyBtn金币/Text"));
        Run("press Challengesjiesuo.ClickBuyBtn点击购买", "wait 1");
        Assert.Equal("400", Label("/Canvas/BG/UnlockPanel/coinImage/coinText"));
        Run("press Challengesjiesuo.CoinBuyBtn金币购买");
        Assert.Equal(600, P.Coin金币数);
        // The unlock string has one digit per planet. Buying planet 2 turns "100" into "110" and
        // charges 400: 1000 − 400 = 600.
        Assert.Equal("110", P.UnLock解锁模式);
        Assert.Equal(P.GQ关卡模式1, P.GQ关卡模式);
        Assert.True(Find(Planets + "Image星球2").activeSelf);
        Assert.False(Find(Planets + "UnlockImage星球2").activeSelf);
        // After unlocking, the count shows only planet 2's own 3 stars.
        Assert.Equal("3", Label("/Canvas/BG/BuyPanel/currentText"));

        Run("press Challengesjiesuo.Left左翻页", "wait 1");
        // The left arrow is hidden on the first planet.
        Assert.False(Find("/Canvas/BG/left箭头").activeSelf);
        Run("press Challengesjiesuo.Right右翻页", "wait 1", "press Challengesjiesuo.GoChallengeMode进入挑战关卡", "wait 1");
        Assert.Equal("Challenge", Scenes());
        // Entering a challenge from the second page records planet 2.
        Assert.Equal(2, P.xingqiuIndex打开的星球关卡编号);
        Assert.Empty(EngineHost.Errors);
    }

    // Planet 1 locked (an unlock string "000") shows the 300 coins that its unlock charges.
    [Fact]
    public void LockedPlanet1ShowsThePriceItCharges()
    {
        // With every planet locked, planet 1 costs 300: 300 − 300 = 0 coins, and the string
        // becomes "100".
        P.UnLock解锁模式 = "000";
        StartPlanets(300);
        Assert.Equal("300", Label("/Canvas/BG/BuyPanel/unlockBuyBtn金币/Text"));
        Run("press Challengesjiesuo.ClickBuyBtn点击购买", "wait 1");
        Assert.Equal("300", Label("/Canvas/BG/UnlockPanel/coinImage/coinText"));
        Run("press Challengesjiesuo.CoinBuyBtn金币购买");
        Assert.Equal(0, P.Coin金币数);
        Assert.Equal("100", P.UnLock解锁模式);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void PlanetWithTooFewCoinsOpensTheShopAndStaysLocked()
    {
        StartPlanets(450);
        Run("press Challengesjiesuo.Right右翻页", "press Challengesjiesuo.Right右翻页", "wait 1");
        // The right arrow is hidden on the third and last planet.
        Assert.False(Find("/Canvas/BG/right箭头").activeSelf);
        Run("press Challengesjiesuo.ClickBuyBtn点击购买", "press Challengesjiesuo.CoinBuyBtn金币购买", "wait 1");
        Assert.Equal("Challengesjiesuo Shop", Scenes());
        Assert.Equal(450, P.Coin金币数);
        Assert.Equal("100", P.UnLock解锁模式);
    }

    [Fact]
    public void PlanetUnlocksWithStarsOnTheHexBoard()
    {
        P.IsLOrS判断当前是六边形还是四边形 = 1;
        // Planet 3 costs 500 stars: 520 − 500 = 20. On the hex board only the L-prefixed unlock
        // string changes; the four-sided string stays "100".
        P.LXing星星数 = 520;
        StartPlanets(0);
        Run("press Challengesjiesuo.Right右翻页", "press Challengesjiesuo.Right右翻页", "wait 1");
        Run("press Challengesjiesuo.ClickBuyBtn点击购买", "press Challengesjiesuo.XingBuyBtn星星购买", "wait 1");
        Assert.Equal(20, P.LXing星星数);
        Assert.Equal("101", P.LUnLock解锁模式);
        Assert.Equal("100", P.UnLock解锁模式);
        Assert.Equal(P.LGQ关卡模式2, P.LGQ关卡模式);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void UnlockingPlanet2AfterPlanet3KeepsLevels161To240Playable()
    {
        // 900 coins covers planet 3 (500) and then planet 2 (400) exactly, leaving 0.
        StartPlanets(900);
        Run("press Challengesjiesuo.Right右翻页", "press Challengesjiesuo.Right右翻页", "wait 1",
            "press Challengesjiesuo.ClickBuyBtn点击购买", "press Challengesjiesuo.CoinBuyBtn金币购买",
            "press Challengesjiesuo.Left左翻页", "wait 1",
            "press Challengesjiesuo.ClickBuyBtn点击购买", "press Challengesjiesuo.CoinBuyBtn金币购买");
        Assert.Equal("111", P.UnLock解锁模式);
        Assert.Equal(0, P.Coin金币数);
        // 240 level digits cover three planets of 80 levels each. Index 160 is level 161, the
        // first level of planet 3.
        Assert.Equal(240, P.GQ关卡模式.Length);

        // Level buttons are named by their number, so "tap 161" presses planet 3's first level.
        Run("press Challengesjiesuo.Right右翻页", "wait 1", "press Challengesjiesuo.GoChallengeMode进入挑战关卡", "wait 2", "tap 161", "wait 0.1");
        Assert.Empty(EngineHost.Errors);
        Assert.Equal(161, P.GQ当前关卡关数);
        // The current mode is the digit of GQ关卡模式2 at index 160 (level 161). The level must still
        // be playable after the out-of-order unlock.
        Assert.Equal(P.GQ关卡模式2[160] - '0', P.CurrentMode当前模式);
        Assert.StartsWith("Game", Scenes());
    }

    // ---------------------------------------------------------------- level select

    [Fact]
    public void LevelSelectShowsPagesStarsAndLocksAndStartsALevel()
    {
        P.GQ星星数 = "3213";
        StartPlanets(0);
        Run("press Challengesjiesuo.GoChallengeMode进入挑战关卡", "wait 2");
        Assert.Equal("Challenge", Scenes());
        Assert.Equal(5, P.GQOpen打开关卡);                    // the level after the last starred one opens
        var pages = UnityEngine.Object.FindObjectOfType<DDPageView>();
        // Five pages of 16 levels make one planet's 80 levels; the last button's label is "80".
        Assert.Equal(5, pages.mPageCount页数);
        for (int i = 0; i < 5; i++) Assert.Equal(16, pages.GetSubPage取子页(i).childCount);
        Assert.Equal("80", Find("80").transform.GetChild(0).GetComponent<Text>().text);

        // Children 4–7 of a level button are three star icons and one more marker. Level 6 shows
        // only the fourth and ignores raycasts, so it cannot be tapped.
        bool[] Stars(string level) { Transform t = Find(level).transform; return new[] { 4, 5, 6, 7 }.Select(i => t.GetChild(i).gameObject.activeSelf).ToArray(); }
        Assert.Equal(new[] { true, true, true, false }, Stars("1"));
        Assert.Equal(new[] { true, true, false, false }, Stars("2"));
        Assert.Equal(new[] { false, false, false, false }, Stars("5"));
        Assert.Equal(new[] { false, false, false, true }, Stars("6"));
        Assert.False(Find("6").GetComponent<Image>().raycastTarget);

        // Dragging level 2 left to x = 100 turns to page 1. Level 18 is on page 1, because page 0
        // holds levels 1–16, and dragging it right turns back.
        Run("drag 2 100 640", "wait 0.5");
        Assert.Equal(1, pages.mPageIndex第几页0起);
        Run("drag 18 600 640", "wait 0.5");
        Assert.Equal(0, pages.mPageIndex第几页0起);

        // Tapping the locked level 6 leaves the level select open.
        Run("tap 6", "wait 0.5");
        Assert.Equal("Challenge", Scenes());
        Run("tap 2", "wait 0.1");
        Assert.StartsWith("Game", Scenes());
        Assert.Equal(4, P.GameMode游戏模式);
        Assert.Equal(2, P.GQ当前关卡关数);
        // GQ关卡模式[1] is level 2's mode digit, because the string is 0-based.
        Assert.Equal(P.GQ关卡模式[1] - '0', P.CurrentMode当前模式);
        // Level 2 is below the open level 5, so this start counts as a replay.
        Assert.Equal(1, P.GQ重新游戏);                          // below the open level: a replay
        Assert.Empty(EngineHost.Errors);
    }

    // ---------------------------------------------------------------- decorations

    [Fact]
    public void MenuDecorationsRunWithoutErrors()
    {
        StartSignedIn(600);
        Transform cloud = UnityEngine.Object.FindObjectOfType<GameUIAnimation>().yun1;
        float x0 = cloud.position.x;
        Run("wait 5");
        // After 5 seconds the cloud must have moved horizontally.
        Assert.NotEqual(x0, cloud.position.x);

        // The shop's props, tagged ShopProp, move: the hammer spins, the bin wobbles.
        Run("press MainManager.CoinBtn金币", "wait 2");
        Assert.NotEqual(0f, Find(ShopTitle + "daoju道具界面容器/ShopDaoJu单消GO").transform.eulerAngles.y);
        Assert.NotEqual(0f, Find(ShopTitle + "daoju道具界面容器/ShopHSZ").transform.GetChild(0).eulerAngles.x);
        Run("press ShopManager.PropBtn道具界面", "press ShopManager.BuyPropBtn3", "wait 3");
        Transform coin = Find(ShopTitle + "coin金币界面容器/coin").transform;
        Run("press ShopManager.CoinBtn金币界面", "wait 1");
        Assert.NotEqual(0f, coin.eulerAngles.y);
        Run("wait 4", "press ShopManager.CloseBtn", "wait 1");

        Run("press MainManager.PlayBtn开始游戏", "wait 5", "press GameFenleiManager.ChallengesBtn", "wait 4");
        // On the planets page, the first child image of planet 1 is mid-fade, so its alpha is not
        // 1.
        Assert.NotEqual(1f, Find("/Canvas/BG/panel星球/Image星球1").transform.GetChild(0).GetComponent<Image>().color.a);
        Run("press Challengesjiesuo.GoChallengeMode进入挑战关卡", "wait 4");
        Assert.Equal("Challenge", Scenes());
        Assert.Empty(EngineHost.Errors);
    }
}
