/*
 * Runs the end-of-game screen. On Start it reads the shared DontDestroy state, shows either the
 * lose panel or the level-success panel, fills that panel in, animates the title and blocks undo.
 * On a win, Success成功状态 adds up the saved star digits to decide whether a further world unlocks.
 * Replace then rewrites the current planet's star string and computes the next open level, and
 * Start writes both values back into GamePref. For that reason Success成功状态 must run before the
 * write-back. Coroutines count numbers up, pop stars and spawn pooled particles, and every button
 * except CloseBtn is ignored while isLockClickBtn is false.
 */
using System.Collections;
using System.Collections.Generic;
using RENLAVO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class GameOverManager : MonoBehaviour
{
    /// <summary>
    /// Both panels are found in Start, and exactly one of them is made active there.
    /// </summary>
    private GameObject gameLose;
    private GameObject gameSuccess;
    /// <summary>
    /// These are looked up only on the lose path of Start, so Lose失败状态 and ChallengeLose失败状态 depend
    /// on Start having set them first.
    /// </summary>
    private GameObject classicMode;
    private GameObject challengeMode;
    /// <summary>
    /// Holds one character per level, the star count saved for that level on the open planet;
    /// Success成功状态 replaces it with the result of Replace.
    /// </summary>
    private string GQ星星数 = string.Empty; //因为在重复开始游戏有判断所以弄了个变量.
    /// <summary>
    /// Holds the star digits that are summed toward the unlock price: the first world's string
    /// alone, or the first and second worlds' strings joined once the second is unlocked.
    /// </summary>
    public string GQ星星数解锁 = string.Empty; //因为在重复开始游戏有判断所以弄了个变量.
    /// <summary>
    /// Only Replace assigns this, so it stays 0 until a win is processed; Start stores it in
    /// GamePref and Next下一关 jumps to it.
    /// </summary>
    private int OpenGQ打开关卡; //因为在重复开始游戏有判断所以弄了个变量.
    private int Current当前关卡关数;
    public GameObject lockImg;
    public GameObject lockPanel遮罩;
    /// <summary>
    /// Starts true; xingxingTime sets it to false when a world unlocks, and lockTime sets it back
    /// to true after the lock animation.
    /// </summary>
    private bool isLockClickBtn = true;
    /// <summary>
    /// Stays 0 unless Success成功状态 unlocks a world: 1 for the second, 2 for the third; lockTime
    /// reads it to pick the level mode string.
    /// </summary>
    public int JieSuoIndex;


    /// <summary>
    /// Used as a child index in ChallengeLose失败状态, so it must be 0 or 1.
    /// </summary>
    private int IsJorL; //判断当前游戏是几边形.
    public Camera camera;
    private static System.Action<bool> ok;

    private void Start()
    {
        // Plays the popup sound first, on both the lose and the win path.
        GamePool.Music弹框();

        // The top title is fetched here so that the shared scale sequence at the end of Start can
        // animate it on either path.
        var a = GameObject.Find("/Canvas/Title");


        // A flag value of 0 gives 0 and any other value gives 1, so IsJorL is always a valid child
        // index.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            IsJorL = 0;
        }
        else
        {
            IsJorL = 1;
        }

        // Clears the board held in DontDestroy before either panel is built.
        DontDestroy.Instance.Clear清空棋盘();

        gameLose = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg");

        gameSuccess = GameObject.Find("/Canvas/BG/bgparent背景父物体/SuccessBg关卡");

        // The failure flag alone picks the panel; the other background is hidden in each branch.
        if (DontDestroy.Instance.is失败)
        {
            //显示失败页
            gameLose.gameObject.SetActive(true);

            gameSuccess.gameObject.SetActive(false); //防止切换.

            classicMode = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver普通模式");

            challengeMode = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver关卡模式");

          
                // Game modes 4 and 8 get the challenge lose layout, the same test CloseBtn uses to
                // return to Challenge.
                if (GamePref.sInstance.GameMode游戏模式 == 4 || GamePref.sInstance.GameMode游戏模式 == 8)
                {
                    ChallengeLose失败状态();
                }
                else
                {
                    Lose失败状态();
                }
           
        }
        else
        {
            gameLose.gameObject.SetActive(false);

            gameSuccess.gameObject.SetActive(true);

            // Picks the star string of the planet in play for the current board type; any planet
            // index other than 1 or 2 is treated as planet 3.
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
                {
                    GQ星星数 = GamePref.sInstance.GQ星星数;
                }
                else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
                {
                    GQ星星数 = GamePref.sInstance.GQ星星数解锁星球2;
                }
                else
                {
                    GQ星星数 = GamePref.sInstance.GQ星星数解锁星球3;
                }

                // Character 1 of the unlock string is "0" while the second world is locked, so
                // only the first world's stars count; otherwise both strings are joined, e.g. "32"
                // + "21" sums to 8.
                if (GamePref.sInstance.UnLock解锁模式.Substring(1, 1) == "0")
                {
                    GQ星星数解锁 = GamePref.sInstance.GQ星星数;
                }
                else
                {
                    GQ星星数解锁 = GamePref.sInstance.GQ星星数 + GamePref.sInstance.GQ星星数解锁星球2;
                }
            }
            else
            {
                if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
                {
                    GQ星星数 = GamePref.sInstance.LGQ星星数;
                }
                else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
                {
                    GQ星星数 = GamePref.sInstance.LGQ星星数解锁星球2;
                }
                else
                {
                    GQ星星数 = GamePref.sInstance.LGQ星星数解锁星球3;
                }

                if (GamePref.sInstance.LUnLock解锁模式.Substring(1, 1) == "0")
                {
                    GQ星星数解锁 = GamePref.sInstance.LGQ星星数;
                }
                else
                {
                    GQ星星数解锁 = GamePref.sInstance.LGQ星星数 + GamePref.sInstance.LGQ星星数解锁星球2;
                }
            }

            // Must come before the block below, because Replace inside it sets OpenGQ打开关卡 and the
            // new GQ星星数 that get saved.
            Success成功状态();

            // Writes the updated open level and star string back to the slot they were read from,
            // keyed by the same board type and planet index.
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
                {
                    GamePref.sInstance.GQOpen打开关卡 = OpenGQ打开关卡;
                    GamePref.sInstance.GQ星星数 = GQ星星数;
                }
                else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
                {
                    GamePref.sInstance.GQOpen打开关卡2 = OpenGQ打开关卡;
                    GamePref.sInstance.GQ星星数解锁星球2 = GQ星星数;
                }
                else
                {
                    GamePref.sInstance.GQOpen打开关卡3 = OpenGQ打开关卡;
                    GamePref.sInstance.GQ星星数解锁星球3 = GQ星星数;
                }
            }
            else
            {
                if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
                {
                    GamePref.sInstance.LGQOpen打开关卡 = OpenGQ打开关卡;
                    GamePref.sInstance.LGQ星星数 = GQ星星数;
                }
                else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
                {
                    GamePref.sInstance.LGQOpen打开关卡2 = OpenGQ打开关卡;
                    GamePref.sInstance.LGQ星星数解锁星球2 = GQ星星数;
                }
                else
                {
                    GamePref.sInstance.LGQOpen打开关卡3 = OpenGQ打开关卡;
                    GamePref.sInstance.LGQ星星数解锁星球3 = GQ星星数;
                }
            }
            // Makes the title fully opaque at once; on the lose path its alpha is left unchanged.
            a.transform.GetComponent<Image>().DOFade(1, 0);
        }

        // The title squashes to 0.025 over 0.3 s, overshoots to 1.8 and then 1.9, dips to 0.8 and
        // settles at 1.0, taking 0.83 s in total. At 0.5 s the first child starts sliding to world
        // Y 0 with OutBack easing over 0.3 s.
        var seq = DOTween.Sequence();

        seq.Append(a.transform.DOScaleY(0.025f, 0.3f)).Append(a.transform.DOScaleY(1.8f, 0.1f))
            .Append(a.transform.DOScaleY(1.9f, 0.08f))
            .Append(a.transform.DOScaleY(0.8f, 0.25f)).Append(a.transform.DOScaleY(1.0f, 0.1f)).Insert(0.5f,
                transform.GetChild(0).DOMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f));
        //强制停止撤销.
        DontDestroy.Instance.StopCheXiao禁止撤销使用();
    }


    #region 普通模式输出

    //失败状态
    public void Lose失败状态()
    {
        // Switches the lose panel to its classic layout; ChallengeLose失败状态 does the opposite.
        classicMode.gameObject.SetActive(true);
        challengeMode.gameObject.SetActive(false);

        var sText = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver普通模式/scoreImage/score分数")
            .GetComponent<Text>();
        var bText = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver普通模式/BestScoreImage/bestScore分数")
            .GetComponent<Text>();
        var title = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/Title").GetComponent<Image>();

        // If BestScore最高分数 is not above CureentBest当前新游戏的最高分, the plain title appears at once;
        // otherwise NewRecordLiZi新纪录粒子 swaps in the record sprite 1.3 s later.
        if (DontDestroy.Instance.BestScore最高分数 <= DontDestroy.Instance.CureentBest当前新游戏的最高分)
        {
            title.transform.DOScale(Vector3.one, 0);
            title.DOFade(1, 0);

            title.sprite = DDResourcesDD.Load<Sprite>("UIImage/p5-03");
        }
        else //打新纪录了,加特效哎.
        {
            StartCoroutine(NewRecordLiZi新纪录粒子());
        }

        // Sizes the title to whichever sprite is assigned at this moment.
        title.SetNativeSize();


        var cText = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver普通模式/CoinImage/coin金币数量")
            .GetComponent<Text>();

        //动画
        StartCoroutine(ScoreAnimation分数动画(DontDestroy.Instance.CurrentScore当前分数));

        // The score, best-score and coin counters run as three coroutines side by side, each
        // starting after its own short delay.
        StartCoroutine(BestAnimation分数动画(DontDestroy.Instance.CurrentScore当前分数));

        StartCoroutine(coinTime(DontDestroy.Instance.GetCoin获得金币, cText));

        // Adds only the coins not already credited. For example, 30 coins gained with 10 recorded
        // before the restart adds 20, and then 30 is recorded, so showing this screen again does
        // not count the same coins twice.
        GamePref.sInstance.Coin金币数 += DontDestroy.Instance.GetCoin获得金币 - GamePref.sInstance.Coin金币数重新开始游戏前;

        GamePref.sInstance.Coin金币数重新开始游戏前 = DontDestroy.Instance.GetCoin获得金币;
    }

    //抖屏动画
    public IEnumerator ShakeCameraTime()
    {
        // Plays a one-off puff on TitleCopy: it turns opaque at once, then grows to 1.8 over 0.4 s
        // while fading out over 0.5 s.
        yield return new WaitForSeconds(0.125f);

        var title = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/TitleCopy").GetComponent<Image>();


        title.DOFade(1, 0);
        title.transform.DOScale(Vector3.one * 1.8f, 0.4f);
        title.DOFade(0, 0.5f);
    }

    public IEnumerator NewRecordLiZi新纪录粒子()
    {
        //赋值位置
        var pos = new[]
        {
            new Vector3(-2, 4, -2),
            new Vector3(1.72f, 3.96f, -2),
            new Vector3(-0.15f, 5.32f, -2),
            new Vector3(2.2614f, 6, -2),
            new Vector3(-2.278f, 6.73f, -2)
        };

        // Holds the firework points not yet used in the current pass; each pass fills it with all
        // five and empties it again.
        var list = new List<Vector3>();

        var canvas = GameObject.Find("Canvas");

        // The record effects start 1 s after this coroutine begins and play the best-score sound,
        // then 0.3 s later the title changes to the record sprite.
        yield return new WaitForSeconds(1.0f);

        GamePool.MusicBest最高分();

        yield return new WaitForSeconds(0.3f);

        var title = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/Title").GetComponent<Image>();

        title.sprite = DDResourcesDD.Load<Sprite>("UIImage/p5-15-15");

        title.transform.DOScale(Vector3.one, 0.175f).SetEase(Ease.OutBack, 0.5f);
        title.transform.DOLocalMoveZ(0, 0);
        title.DOFade(1, 0.175f);

        // 抖动Camera
        StartCoroutine(ShakeCameraTime());

        // Loops forever, so fireworks keep going until the coroutine stops together with this
        // object. Each pass fires at all five points in random order, 0.4 s apart, and the next
        // pass starts right after the fifth burst.
        while (true)
        {
            //数组添加第一波
            for (var i = 0; i < pos.Length; i++)
            {
                list.Add(pos[i]);
            }

            //随机取值
            var ran = Random.Range(0, list.Count);
            CreateYanHuaLizi(list[ran]);
            // Remove drops the first equal element; because the five points are distinct, this
            // removes exactly the point just drawn, so no point repeats within a pass.
            list.Remove(list[ran]);

            yield return new WaitForSeconds(0.4f);

            ran = Random.Range(0, list.Count);
            CreateYanHuaLizi(list[ran]);
            list.Remove(list[ran]);

            yield return new WaitForSeconds(0.4f);

            ran = Random.Range(0, list.Count);
            CreateYanHuaLizi(list[ran]);
            list.Remove(list[ran]);


            yield return new WaitForSeconds(0.4f);

            ran = Random.Range(0, list.Count);
            CreateYanHuaLizi(list[ran]);
            list.Remove(list[ran]);


            yield return new WaitForSeconds(0.4f);
            ran = Random.Range(0, list.Count);
            CreateYanHuaLizi(list[ran]);
            list.Remove(list[ran]);
        }
    }

    public void CreateYanHuaLizi(Vector3 pos)
    {
        // Takes a firework from the pool, parents it to this object so it uses the same layer,
        // enlarges it 20 times, places it at a world position and destroys it after 1 s.
        var a = GamePool.newRecord新纪录烟花(this);
        a.transform.SetParent(transform);
        a.ddexSetLayer把父Layer赋给本对象及其子孙();
        a.transform.localScale = Vector3.one * 20;
        a.transform.position = pos;
        Destroy(a.gameObject, 1);
    }

    /// <summary>
    /// The counter runs in at most 50 steps of 0.02 s. Amounts of 50 or more step by amount/50, so
    /// 130 shows 0, 2, … 98 and then jumps to 130. Smaller amounts step by 1, and 0 skips the loop
    /// and shows "0".
    /// </summary>
    private IEnumerator coinTime(int currentCoin, Text coinText)
    {
        yield return new WaitForSeconds(0.1f);

        var lerpIndex = 0;
        var showIndex = 0;
        var countIndex = 50;
        if (currentCoin >= 50)
        {
            lerpIndex = currentCoin / 50;
        }
        else
        {
            lerpIndex = 1;
            countIndex = currentCoin;
        }

        for (var i = 1; i <= countIndex; i++)
        {
            coinText.text = showIndex.ToString();
            showIndex += lerpIndex;
            yield return new WaitForSeconds(0.02f);
        }

        coinText.text = currentCoin.ToString();
    }

    #endregion


    #region 关卡模式输出

    public void ChallengeLose失败状态()
    {
        // The challenge layout uses the top title rather than the lose panel's own Title, and
        // always shows the plain sprite.
        var title = GameObject.Find("/Canvas/Title").GetComponent<Image>();

        title.transform.DOScale(Vector3.one, 0);
        title.DOFade(1, 0);

        title.sprite = DDResourcesDD.Load<Sprite>("UIImage/p5-03");

        classicMode.gameObject.SetActive(false);
        challengeMode.gameObject.SetActive(true);

        var current = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver关卡模式/currentBombImage")
            .GetComponent<Image>();
        var currentBombText = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver关卡模式/currentBombImage/currentBombText")
            .GetComponent<Text>();
        var currentScoreText = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver关卡模式/currentBombImage/currentScoreText")
            .GetComponent<Text>();
        var currentWupinNangua = GameObject
            .Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver关卡模式/currentBombImage/currentWupinNanGua")
            .GetComponent<Text>();
        var currentWupinFeiJi = GameObject
            .Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver关卡模式/currentBombImage/currentWupinFeiji")
            .GetComponent<Text>();

        var mubiao = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver关卡模式/mubiaoBombImage")
            .GetComponent<Image>();
        var mubiaoBombText = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver关卡模式/mubiaoBombImage/mubiaoBombText")
            .GetComponent<Text>();
        var mubiaoScoreText = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver关卡模式/mubiaoBombImage/mubiaoScoreText")
            .GetComponent<Text>();
        var mubiaoWupinNangua = GameObject
            .Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver关卡模式/mubiaoBombImage/mubiaoWupinNanGua")
            .GetComponent<Text>();
        var mubiaoWupinFeiji = GameObject
            .Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver关卡模式/mubiaoBombImage/mubiaoWupinFeiji")
            .GetComponent<Text>();

        // Fills only the current and target pair that matches the level mode: 1 uses M, 2 bombs, 3
        // score and 4 items. Any other mode leaves every label untouched.
        switch (DontDestroy.Instance.CurrentGQMBS当前关卡模式)
        {
            case 1:
                currentScoreText.DOFade(1, 0);
                currentScoreText.text = DontDestroy.Instance.CurrentM当前M.ToString();
                // Shows the icon child that matches the board type, using IsJorL as the index.
                currentScoreText.transform.GetChild(IsJorL).gameObject.SetActive(true);


                mubiaoScoreText.DOFade(1, 0);
                mubiaoScoreText.text = DontDestroy.Instance.MuBiaoM目标M.ToString();
                mubiaoScoreText.transform.GetChild(IsJorL).gameObject.SetActive(true);

                break;
            case 2:
                currentBombText.DOFade(1, 0);
                currentBombText.text = DontDestroy.Instance.CurrentBomb当前炸弹数.ToString();
                currentBombText.transform.GetChild(IsJorL).gameObject.SetActive(true);

                mubiaoBombText.DOFade(1, 0);
                mubiaoBombText.text = DontDestroy.Instance.MuBiaoBomb目标炸弹数.ToString();
                mubiaoBombText.transform.GetChild(IsJorL).gameObject.SetActive(true);

                break;
            // The score labels get no icon and are moved and resized to fit that text instead,
            // with fixed offsets and sizes.
            case 3:
                currentScoreText.DOFade(1, 0);
                currentScoreText.transform.DOLocalMove(new Vector3(-44, -10, 0f), 0);
                currentScoreText.GetComponent<RectTransform>().sizeDelta = new Vector2(160, 100);
                currentScoreText.text = DontDestroy.Instance.CurrentScore当前分数.ToString();

                mubiaoScoreText.DOFade(1, 0);
                mubiaoScoreText.transform.DOLocalMove(new Vector3(-25, -5, 0f), 0);
                mubiaoScoreText.GetComponent<RectTransform>().sizeDelta = new Vector2(116, 60);
                mubiaoScoreText.text = DontDestroy.Instance.MuBiaoScore目标分.ToString();

                break;
            case 4:
                // Item type 1 fills the NanGua labels; every other item type fills the FeiJi
                // labels.
                if (DontDestroy.Instance.CurrentWP当前物品类型 == 1)
                {
                    currentWupinNangua.DOFade(1, 0);
                    currentWupinNangua.text = DontDestroy.Instance.CurrentW当前物品.ToString();
                    currentWupinNangua.transform.GetChild(0).gameObject.SetActive(true);


                    mubiaoWupinNangua.DOFade(1, 0);
                    mubiaoWupinNangua.text = DontDestroy.Instance.MuBiaowupin目标物品数.ToString();
                    mubiaoWupinNangua.transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    currentWupinFeiJi.DOFade(1, 0);
                    currentWupinFeiJi.text = DontDestroy.Instance.CurrentW当前物品.ToString();
                    currentWupinFeiJi.transform.GetChild(0).gameObject.SetActive(true);


                    mubiaoWupinFeiji.DOFade(1, 0);
                    mubiaoWupinFeiji.text = DontDestroy.Instance.MuBiaowupin目标物品数.ToString();
                    mubiaoWupinFeiji.transform.GetChild(0).gameObject.SetActive(true);
                }


                break;
        }
    }

    #endregion


    #region 成功输出

    /// <summary>
    /// Checks whether this win unlocks the next world, then shows the stars and coins earned and
    /// updates GQ星星数 via Replace. It relies on Start having filled GQ星星数 and GQ星星数解锁 beforehand.
    /// </summary>
    public void Success成功状态()
    {
        var title = GameObject.Find("/Canvas/Title").GetComponent<Image>();

        var coin = GameObject.Find("/Canvas/BG/bgparent背景父物体/SuccessBg关卡/Coin金币数/Text").GetComponent<Text>();

        var xing1 = GameObject.Find("/Canvas/BG/bgparent背景父物体/SuccessBg关卡/xingxing星星容器/xingxing1");
        var xing2 = GameObject.Find("/Canvas/BG/bgparent背景父物体/SuccessBg关卡/xingxing星星容器/xingxing2");
        var xing3 = GameObject.Find("/Canvas/BG/bgparent背景父物体/SuccessBg关卡/xingxing星星容器/xingxing3");
        //解锁模块;
        var Sum = 0;

        var UnLockCurrent = string.Empty;

        var isUnlock = false;

        //1,2都锁上了.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            // Adds every digit of the joined star string. The current level's old digit is already
            // included, so only the improvement from Replace解锁版 is added below.
            for (var i = 0; i < GQ星星数解锁.Length; i++)
            {
                if (GQ星星数解锁.Substring(i, 1) != "0")
                {
                    Sum = Sum + int.Parse(GQ星星数解锁.Substring(i, 1));
                }
            }

            // The unlock string is three characters long: character 1 marks the second world and
            // character 2 the third. Only the lowest world still locked is tested, so one win
            // unlocks at most one world.
            if (GamePref.sInstance.UnLock解锁模式.Substring(1, 1) == "0")
            {
                // For example, digits "3210" sum to 6; replaying level 3, stored as 1, for 3 stars
                // adds 2, and 8 meets a price of 8.
                if (Sum + Replace解锁版(GQ星星数, DontDestroy.Instance.gg过关) >= GamePref.sInstance.GQ星球星星价格1)
                {
                    GamePref.sInstance.UnLock解锁模式 = GamePref.sInstance.UnLock解锁模式.Substring(0, 1) + "1" +
                                                GamePref.sInstance.UnLock解锁模式.Substring(2, 1);
                    isUnlock = true;
                    JieSuoIndex = 1;
                }
            }
            else
            {
                if (GamePref.sInstance.UnLock解锁模式.Substring(2, 1) == "0")
                {
                    if (Sum + Replace解锁版(GQ星星数, DontDestroy.Instance.gg过关) >= GamePref.sInstance.GQ星球星星价格2)
                    {
                        // Keeps the first two characters and sets the third-world flag to "1".
                        GamePref.sInstance.UnLock解锁模式 = GamePref.sInstance.UnLock解锁模式.Substring(0, 2) + "1";
                        isUnlock = true;
                        JieSuoIndex = 2;
                    }
                }
            }
        }
        else
        {
            for (var i = 0; i < GQ星星数解锁.Length; i++)
            {
                if (GQ星星数解锁.Substring(i, 1) != "0")
                {
                    Sum = Sum + int.Parse(GQ星星数解锁.Substring(i, 1));
                }
            }

            UnLockCurrent = GamePref.sInstance.LUnLock解锁模式;

            if (GamePref.sInstance.LUnLock解锁模式.Substring(1, 1) == "0")
            {
                // As in the square branch, only the gain from Replace解锁版 is added, so stars on a
                // replayed level are not counted on top of the digit already in Sum.
                if (Sum + Replace解锁版(GQ星星数, DontDestroy.Instance.gg过关) >= GamePref.sInstance.LGQ星球星星价格1)
                {
                    GamePref.sInstance.LUnLock解锁模式 = GamePref.sInstance.LUnLock解锁模式.Substring(0, 1) + "1" +
                                                 GamePref.sInstance.LUnLock解锁模式.Substring(2, 1);
                    isUnlock = true;
                    JieSuoIndex = 1;
                }
            }
            else
            {
                if (GamePref.sInstance.LUnLock解锁模式.Substring(2, 1) == "0")
                {
                    if (Sum + Replace解锁版(GQ星星数, DontDestroy.Instance.gg过关) >= GamePref.sInstance.LGQ星球星星价格2)
                    {
                        GamePref.sInstance.LUnLock解锁模式 = GamePref.sInstance.LUnLock解锁模式.Substring(0, 2) + "1";
                        isUnlock = true;
                        JieSuoIndex = 2;
                    }
                }
            }
        }


        var seq = DOTween.Sequence();

        // Only star results 1 to 3 have a case, and each one awards 10 coins per star, as the line
        // after the switch does.
        switch (DontDestroy.Instance.gg过关)
        {
            case 1:
                title.sprite = DDResourcesDD.Load<Sprite>("UIImage/ChallengeImg/p6-03");


                StartCoroutine(coinTime(1 * 10, coin));

                StartCoroutine(xingxingTime(1, isUnlock));


                // Replace is called after Replace解锁版 above, so the unlock check compares against
                // the digit as it was before this win.
                GQ星星数 = Replace(GQ星星数, 1);

                break;
            case 2:
                title.sprite = DDResourcesDD.Load<Sprite>("UIImage/ChallengeImg/p6-03-02");

                //金币动画.
                StartCoroutine(coinTime(2 * 10, coin));

                StartCoroutine(xingxingTime(2, isUnlock));

                GQ星星数 = Replace(GQ星星数, 2);

                break;
            case 3:
                title.sprite = DDResourcesDD.Load<Sprite>("UIImage/ChallengeImg/p6-03-03");

                StartCoroutine(coinTime(3 * 10, coin));

                StartCoroutine(xingxingTime(3, isUnlock));

                GQ星星数 = Replace(GQ星星数, 3);

                break;
        }

        // Coins go straight into the saved total; coinTime only animates the same amount on
        // screen.
        GamePref.sInstance.Coin金币数 += DontDestroy.Instance.gg过关 * 10;
    }
    #endregion

    private IEnumerator xingxingTime(int index, bool islock)
    {
        // While an unlock is pending, every gated button is disabled until lockTime finishes.
        if (islock)
        {
            isLockClickBtn = false;
        }

        var xing1 = GameObject.Find("/Canvas/BG/bgparent背景父物体/SuccessBg关卡/xingxing星星容器/xingxing1");
        var xing2 = GameObject.Find("/Canvas/BG/bgparent背景父物体/SuccessBg关卡/xingxing星星容器/xingxing2");
        var xing3 = GameObject.Find("/Canvas/BG/bgparent背景父物体/SuccessBg关卡/xingxing星星容器/xingxing3");


        // Star 1 always pops 0.8 s after the coroutine starts. Index 2 adds star 2 after another
        // 0.18 s, and index 3 adds stars 2 and 3 with the same gap.
        yield return new WaitForSeconds(0.8f);
        GamePool.Music成功星星爆开1();
        xing1.transform.DOScale(Vector3.one, 0.75f).SetEase(Ease.OutElastic);

        xingxinglizi星星粒子效果(xing1);

        if (index > 1 && index < 3)
        {
            yield return new WaitForSeconds(0.18f);
            GamePool.Music成功星星爆开2();
            xing2.transform.DOScale(Vector3.one, 0.75f).SetEase(Ease.OutElastic);
            xingxinglizi星星粒子效果(xing2);
        }

        if (index > 2)
        {
            yield return new WaitForSeconds(0.18f);
            GamePool.Music成功星星爆开2();
            xing2.transform.DOScale(Vector3.one, 0.75f).SetEase(Ease.OutElastic);
            xingxinglizi星星粒子效果(xing2);


            yield return new WaitForSeconds(0.18f);
            GamePool.Music成功星星爆开3();
            xing3.transform.DOScale(Vector3.one, 0.75f).SetEase(Ease.OutElastic);
            xingxinglizi星星粒子效果(xing3);
        }

        // The lock animation starts 0.3 s after the last star.
        if (islock)
        {
            yield return new WaitForSeconds(0.3f);
            StartCoroutine(lockTime());
        }
    }

    private void xingxinglizi星星粒子效果(GameObject xing)
    {
        // Each star burst is parented to its star with local z of −1, so it sits in front of the
        // star, and is destroyed after 1 s.
        var a = GamePool.xingxing星星粒子效果(this);
        a.transform.SetParent(xing.transform);
        a.ddexSetLayer把父Layer赋给本对象及其子孙();
        a.transform.localScale = Vector3.one * 1.25f;
        a.transform.localPosition = new Vector3(0, 0, -1);
        Destroy(a.gameObject, 1);
    }

    /// <summary>
    /// Switches the level mode string to the one for the newly unlocked world (the second world's
    /// 160-level string never replaces the third's 240-level one), keeps the lock image and mask up
    /// for 2 seconds, then allows clicks again.
    /// </summary>
    IEnumerator lockTime()
    {
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            if (JieSuoIndex == 1 && GamePref.sInstance.GQ关卡模式.Length < GamePref.sInstance.GQ关卡模式1.Length)
            {
                GamePref.sInstance.GQ关卡模式 = GamePref.sInstance.GQ关卡模式1;
            }
            else if (JieSuoIndex == 2)
            {
                GamePref.sInstance.GQ关卡模式 = GamePref.sInstance.GQ关卡模式2;
            }
        }
        else
        {
            if (JieSuoIndex == 1 && GamePref.sInstance.LGQ关卡模式.Length < GamePref.sInstance.LGQ关卡模式1.Length)
            {
                GamePref.sInstance.LGQ关卡模式 = GamePref.sInstance.LGQ关卡模式1;
            }
            else if (JieSuoIndex == 2)
            {
                GamePref.sInstance.LGQ关卡模式 = GamePref.sInstance.LGQ关卡模式2;
            }
        }


        // Both the lock image and its mask stay up for 2 s, whatever point the bounce has reached
        // by then.
        lockImg.gameObject.SetActive(true);
        lockImg.transform.DOScaleY(1.0f, 0.8f).SetEase(Ease.OutBounce, 2);
        lockPanel遮罩.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        lockImg.gameObject.SetActive(false);
        lockPanel遮罩.gameObject.SetActive(false);

        // Re-enables clicks; xingxingTime only starts lockTime when an unlock happened, so this is
        // the only place the lock is lifted.
        isLockClickBtn = true;
    }


    /// <summary>
    /// Reloads the current level, then marks a replay when it is below the open level, e.g. level 5
    /// with level 7 open gives 1 and level 7 gives 0; Replace reads this flag on the next win.
    /// </summary>
    public void Chongxin重新游戏()
    {
        if (isLockClickBtn)
        {
            // As in ControlScrollView: only a level below its planet's open level is a replay.
            DontDestroy.Instance.DuQuGuanQia读取关卡();
            GamePref.sInstance.GQ重新游戏 = DontDestroy.Instance.GQ当前关卡关数 < DontDestroy.Instance.OpenGQ打开关卡 ? 1 : 0;
            DDLoadLevel.LoadRoot("Game");
        }
    }

    /// <summary>
    /// Moves on from a won level. It reads the planet's open-all flag for the current board type
    /// and either steps forward one level or jumps to the open level that Replace computed.
    /// </summary>
    public void Next下一关()
    {
        if (!isLockClickBtn)
        {
            return;
        }

        //当前模式是否可用
        var UnLock = 0;

        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
            {
                UnLock = GamePref.sInstance.GQ是否打开全部关卡;
            }
            else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
            {
                UnLock = GamePref.sInstance.GQ是否打开全部关卡2;
            }
            else
            {
                UnLock = GamePref.sInstance.GQ是否打开全部关卡3;
            }
        }
        else
        {
            if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
            {
                UnLock = GamePref.sInstance.LGQ是否打开全部关卡;
            }
            else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
            {
                UnLock = GamePref.sInstance.LGQ是否打开全部关卡2;
            }
            else
            {
                UnLock = GamePref.sInstance.LGQ是否打开全部关卡3;
            }
        }


        // Levels 80, 160 and 240 never advance here: 240 returns to Main, and 80 and 160 go to the
        // Challengesjiesuo scene.
        if (GamePref.sInstance.GQ当前关卡关数 != 80 && GamePref.sInstance.GQ当前关卡关数 != 160 &&
            GamePref.sInstance.GQ当前关卡关数 != 240)
        {
            if (UnLock == 1)
            {
                GamePref.sInstance.GQ当前关卡关数 += 1;
            }
            else
            {
                // Without the open-all flag, the next level is OpenGQ打开关卡, which Start set through
                // Replace during this visit.
                GamePref.sInstance.GQ当前关卡关数 = OpenGQ打开关卡;
            }


            // The mode is the single digit at index level − 1 of DontDestroy's level-mode string,
            // e.g. level 12 reads index 11.
            GamePref.sInstance.CurrentMode当前模式 =
                int.Parse(DontDestroy.Instance.GQ关卡模式.Substring(GamePref.sInstance.GQ当前关卡关数 - 1, 1));

            DDLoadLevel.LoadRoot("Game");
        }
        else
        {
            if (GamePref.sInstance.GQ当前关卡关数 == 240)
            {
                DDLoadLevel.LoadRoot("Main");
            }
            else
            {
                DDLoadLevel.LoadRoot("Challengesjiesuo");
            }
        }
    }

    /// <summary>
    /// Returns how many stars the new result adds over the digit saved for the current level, e.g.
    /// saved 1 and new 3 gives 2; an equal or lower result gives 0.
    /// </summary>
    public int Replace解锁版(string s, int newIndex)
    {
        if (int.Parse(s.Substring(DontDestroy.Instance.GQ当前关卡关数 - 1, 1)) < newIndex)
        {
            return newIndex - int.Parse(s.Substring(DontDestroy.Instance.GQ当前关卡关数 - 1, 1));
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Writes the new star count into the current level's position when it beats the saved digit,
    /// and sets OpenGQ打开关卡. A result that does not improve returns the string unchanged and keeps
    /// the open level.
    /// </summary>
    public string Replace(string s, int newIndex)
    {
        var a = string.Empty;

        if (int.Parse(s.Substring(DontDestroy.Instance.GQ当前关卡关数 - 1, 1)) < newIndex)
        {
            if (GamePref.sInstance.GQ重新游戏 == 0)
            {
                // On a first clear, the text before the level is kept and the new stars plus "0"
                // for the next level are appended, and everything after is dropped. For example,
                // "320" at level 3 with 2 stars gives "3220", and the open level rises by one.
                a = s.Substring(0, DontDestroy.Instance.GQ当前关卡关数 - 1) + newIndex +
                    "0"; //关卡开关 = 原有小于关卡开关的值 + 新值（（星级） + 是否解锁的0

                OpenGQ打开关卡 = DontDestroy.Instance.OpenGQ打开关卡 + 1;
            }
            else
            {
                GamePref.sInstance.GQ重新游戏 = 0;
                // On a replay, only the level's digit is replaced and the digits through the open
                // level are kept: "3220" with level 4 open, replaying level 2 for 3 stars, gives
                // "3" + "3" + "20".
                a = s.Substring(0, DontDestroy.Instance.GQ当前关卡关数 - 1) + newIndex +
                    s.Substring(DontDestroy.Instance.GQ当前关卡关数, DontDestroy.Instance.OpenGQ打开关卡 -
                                                                     DontDestroy.Instance.GQ当前关卡关数);

                OpenGQ打开关卡 = DontDestroy.Instance.OpenGQ打开关卡;
            }

            return a;
        }
        else
        {
            // The replay flag is cleared in both branches, so it applies to one result only.
            if (GamePref.sInstance.GQ重新游戏 == 1)
            {
                GamePref.sInstance.GQ重新游戏 = 0;
            }

            OpenGQ打开关卡 = DontDestroy.Instance.OpenGQ打开关卡;

            return s;
        }
    }

    /// <summary>
    /// Revives the failed game after a rewarded ad. Nothing happens if no ad is ready or the ad is
    /// not completed.
    /// </summary>
    public void PlayGame看广告继续游戏()
    {
        if (!isLockClickBtn)
        {
            return;
        }

        GamePool.Music其它按钮();

        if (DDAd.sInstance.RewardAdIsReady())
        {
            DDAd.sInstance.RewardAdShow(delegate(bool aSuccess)
            {
                if (!aSuccess)
                {
                    return;
                }

                DontDestroy.Instance.isOneXing是否为一颗星 = true;
                DontDestroy.Instance.IsFaliure = false;    //设置失败状态为false
                // The help given depends on the level mode and the kind of failure. Kinds 1 and 3
                // remove five random blocks, kind 2 adds time (mode 3 only) and kind 4 adds a
                // block (in every mode except 0).
                if (DontDestroy.Instance.CurrentGQMBS当前关卡模式 == 3)
                {
                    switch (DontDestroy.Instance.GameOverZ游戏失败种类)
                    {
                        case 1:
                            DontDestroy.Instance.SuiJi随机减少五个块();
                            break;
                        case 2:
                            DontDestroy.Instance.AddTime添加时间();
                            break;
                        case 3:
                            DontDestroy.Instance.SuiJi随机减少五个块();
                            break;
                        case 4:
                            DontDestroy.Instance.AddBlock添加块();
                            break;
                    }
                }
                else if (DontDestroy.Instance.CurrentGQMBS当前关卡模式 == 0)
                {
                    switch (DontDestroy.Instance.GameOverZ游戏失败种类)
                    {
                        case 1:
                            DontDestroy.Instance.SuiJi随机减少五个块();
                            break;
                        case 3:
                            DontDestroy.Instance.SuiJi随机减少五个块();
                            break;
                    }
                }
                else
                {
                    switch (DontDestroy.Instance.GameOverZ游戏失败种类)
                    {
                        case 1:
                            DontDestroy.Instance.SuiJi随机减少五个块();
                            break;
                        case 3:
                            DontDestroy.Instance.SuiJi随机减少五个块();
                            break;
                        case 4:
                            DontDestroy.Instance.AddBlock添加块();
                            break;
                    }
                }

                // Resets the touch and return flags before leaving this screen.
                GamePref.sInstance.IsTouch正在融合中 = 0;
                DontDestroy.Instance.IsHui回到原来位置 = false;
                // Leaves through PopScene instead of LoadRoot, unlike the other buttons.
                DDLoadLevel.PopScene(1);
            });
        }
    }


    public void Main回到首页()
    {
        if (!isLockClickBtn)
        {
            return;
        }

        GamePool.Music其它按钮();
        DDLoadLevel.LoadRoot("Main");
    }


    public void Fenxiang分享()
    {
        if (isLockClickBtn)
        {
            GamePool.Music其它按钮();
            DDShare.DoShareNative();
        }
    }


    public void App进入appstore()
    {
        if (isLockClickBtn)
        {
            GamePool.Music其它按钮();
            DDMoreApps.Open();
        }
    }


    /// <summary>
    /// Restarts the Game scene without going through the level reload and replay flag used by
    /// Chongxin重新游戏.
    /// </summary>
    public void Chongxin普通重新游戏()
    {
        if (isLockClickBtn)
        {
            GamePool.Music其它按钮();
            DDLoadLevel.LoadRoot("Game");
        }
    }


    /// <summary>
    /// Counts up the score after 0.5 s. The loop includes countIndex, so 120 steps by 2 through 0 …
    /// 100 over 51 ticks and then shows 120; 0 shows "0" once.
    /// </summary>
    public IEnumerator ScoreAnimation分数动画(int index)
    {
        yield return new WaitForSeconds(0.5f);

        var scoreText = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver普通模式/scoreImage/score分数")
            .GetComponent<Text>();

        var lerpindex = 0;
        var countIndex = 50;
        var showIndex = 0;
        if (index >= 50)
        {
            lerpindex = index / 50;
        }
        else
        {
            lerpindex = 1;
            countIndex = index;
        }

        for (var i = 0; i <= countIndex; i++)
        {
            scoreText.text = showIndex.ToString();
            showIndex += lerpindex;
            yield return new WaitForSeconds(0.02f);
        }

        scoreText.text = index.ToString();
    }

    public IEnumerator BestAnimation分数动画(int currentscore)
    {
        var bestscoreText = GameObject.Find("/Canvas/BG/bgparent背景父物体/LoseBg/GameOver普通模式/BestScoreImage/bestScore分数")
            .GetComponent<Text>();

        // Shows the stored best at once, and after 0.5 s counts from it toward BestScore最高分数.
        bestscoreText.text = DontDestroy.Instance.BestScore最高分存储.ToString();

        yield return new WaitForSeconds(0.5f);

        var lerpindex = 0;
        var countIndex = 50;
        var showIndex = DontDestroy.Instance.BestScore最高分存储;
        // The step is the gap divided by 50 once the gap reaches 50, so a stored 200 and a best of
        // 330 count 200, 202, … 300 before the final value.
        if (DontDestroy.Instance.BestScore最高分数 - DontDestroy.Instance.BestScore最高分存储 >= 50)
        {
            lerpindex = (DontDestroy.Instance.BestScore最高分数 - DontDestroy.Instance.BestScore最高分存储) / 50;
        }
        else
        {
            lerpindex = 1;
            countIndex = DontDestroy.Instance.BestScore最高分数 - DontDestroy.Instance.BestScore最高分存储;
        }

        // Runs from the stored best to that value plus countIndex, inclusive, which gives
        // countIndex + 1 ticks.
        for (var i = DontDestroy.Instance.BestScore最高分存储;
            i <= DontDestroy.Instance.BestScore最高分存储 + countIndex;
            i++)
        {
            bestscoreText.text = showIndex.ToString();
            showIndex += lerpindex;
            yield return new WaitForSeconds(0.02f);
        }


        // The last value shown is the larger of the current score and BestScore最高分数.
        if (currentscore > DontDestroy.Instance.BestScore最高分数)
        {
            bestscoreText.text = currentscore.ToString();
        }
        else
        {
            bestscoreText.text = DontDestroy.Instance.BestScore最高分数.ToString();
        }
    }


    /// <summary>
    /// Always responds, even while an unlock animation has the other buttons locked.
    /// </summary>
    public void CloseBtn()
    {
        GamePool.Music关闭按钮();
        if (GamePref.sInstance.GameMode游戏模式 == 4 || GamePref.sInstance.GameMode游戏模式 == 8)
        {
            DDLoadLevel.LoadRoot("Challenge");
        }
        else
        {
            DDLoadLevel.LoadRoot("Main");
        }
    }
}
