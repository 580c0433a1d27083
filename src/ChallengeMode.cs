using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The challenge targets of scene Game. The level's digit (CurrentMode当前模式, from GQ关卡模式) picks
/// the level kind, written to DontDestroy.CurrentGQMBS当前关卡模式: 1 merges to 7, 2 bombs, 3 score,
/// 4 items. It follows what SlotPanel puts on the board for that digit: bombs (2, 8, 0) give a bomb
/// target, items (4, 9) an item target, 1 and 6 merges to 7, 3, 5 and 7 a score. Digit 5 is timed;
/// 6 and 8 count blocks (SlotPanel.isBlock). In the endless modes the kind is 0 and every check
/// here does nothing.
/// </summary>
public class ChallengeMode : MonoBehaviour
{
    private static ChallengeMode _instance;

    public static ChallengeMode Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("BG").GetComponent<ChallengeMode>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Level kind by digit 0-9.
    /// </summary>
    private static readonly int[] 关卡种类 = { 2, 1, 2, 3, 4, 3, 1, 3, 2, 4 };

    private const int 时间限制 = 90;   //时间关卡的秒数
    private const int 警示秒数 = 10;   //最后10秒响警报

    public bool isTime是否是时间模式;
    public bool is是否需要判断M;
    public bool is是否需要判断Bomb;
    public bool is是否需要判断Wupin;
    /// <summary>
    /// Seconds left in a timed level.
    /// </summary>
    public float timer;

    private bool is挑战;
    private AudioSource siren;
    private Text timeText;

    void Awake()
    {
        _instance = this;
        DontDestroy.Instance.CurrentGQMBS当前关卡模式 = 0;
        is挑战 = GamePref.sInstance.GameMode游戏模式 == 4 || GamePref.sInstance.GameMode游戏模式 == 8;
        if (!is挑战)
        {
            return;
        }

        // The level just picked, for GameOverManager's stars and next level.
        DontDestroy.Instance.DuQuGuanQia读取关卡();
        int digit = GamePref.sInstance.CurrentMode当前模式;
        int kind = 关卡种类[digit];

        DontDestroy.Instance.CurrentGQMBS当前关卡模式 = kind;
        DontDestroy.Instance.MuBiaoM目标M = kind == 1 ? 1 : 0;
        DontDestroy.Instance.MuBiaoBomb目标炸弹数 = kind == 2 ? 3 : 0;
        DontDestroy.Instance.MuBiaoScore目标分 = kind == 3 ? 100 : 0;
        DontDestroy.Instance.MuBiaowupin目标物品数 = kind == 4 ? 3 : 0;
        // Pumpkins on the plain board (4), airships among obstacles (9).
        DontDestroy.Instance.CurrentWP当前物品类型 = digit == 9 ? 2 : 1;
        DontDestroy.Instance.CurrentM当前M = 0;
        DontDestroy.Instance.CurrentBomb当前炸弹数 = 0;
        DontDestroy.Instance.CurrentW当前物品 = 0;
        DontDestroy.Instance.CurrentScore当前分数 = 0;
        DontDestroy.Instance.isOneXing是否为一颗星 = false;

        is是否需要判断M = kind == 1;
        is是否需要判断Bomb = kind == 2;
        is是否需要判断Wupin = kind == 4;
        isTime是否是时间模式 = digit == 5;
        timer = isTime是否是时间模式 ? 时间限制 : 0;
    }

    void Start()
    {
        if (is挑战)
        {
            StartCoroutine(ShowTarget显示目标());
        }
    }

    /// <summary>
    /// Writes the labels, shows this kind's panel and starts the timer. It waits one frame, after
    /// SlotPanel's Start, which zeroes the target label and sets up GameManager's labels.
    /// </summary>
    IEnumerator ShowTarget显示目标()
    {
        yield return null;
        // The labels are numbers from the start; GameManager parses the score ones.
        GameObject.Find("/Canvas/BG/challengePanel/current当前分/currentscore").GetComponent<Text>().text = "0";
        GameObject.Find("/Canvas/BG/challengePanel/current当前分/currentM").GetComponent<Text>().text = "0";
        GameObject.Find("/Canvas/BG/challengePanel/current当前分/bombscore/bombscoreText").GetComponent<Text>().text = "0";
        GameObject.Find("/Canvas/BG/challengePanel/current当前分/currentwupin/scoreText").GetComponent<Text>().text = "0";
        GameObject.Find("/Canvas/BG/challengePanel/mubiao目标分/mubiaoscore").GetComponent<Text>().text = DontDestroy.Instance.MuBiaoScore目标分.ToString();
        GameObject.Find("/Canvas/BG/challengePanel/mubiao目标分/mubiaoM").GetComponent<Text>().text = DontDestroy.Instance.MuBiaoM目标M.ToString();
        GameObject.Find("/Canvas/BG/challengePanel/mubiao目标分/mubiaobomb/mubiaobombText").GetComponent<Text>().text = DontDestroy.Instance.MuBiaoBomb目标炸弹数.ToString();
        GameObject.Find("/Canvas/BG/challengePanel/mubiao目标分/mubiaowupin/mubiaobombText").GetComponent<Text>().text = DontDestroy.Instance.MuBiaowupin目标物品数.ToString();
        timeText = GameObject.Find("/Canvas/BG/challengePanel/Time/blockText").GetComponent<Text>();
        switch (DontDestroy.Instance.CurrentGQMBS当前关卡模式)
        {
            case 1:
                GameManager.Instance.HideScoreText隐藏分数显示M数();
                break;
            case 2:
                GameManager.Instance.HideScoreText隐藏分数显示炸弹数();
                break;
            case 3:
                GameManager.Instance.HideSoreText显示时间模式的UI();
                break;
            case 4:
                GameManager.Instance.HideScoreText隐藏分数显示物品数(DontDestroy.Instance.CurrentWP当前物品类型);
                break;
        }
        if (isTime是否是时间模式)
        {
            // The clock panel shows the seconds.
            GameObject.Find("/Canvas/BG/challengePanel/Time").GetComponent<Image>().DOFade(1, 0);
            timeText.DOFade(1, 0);
            StartCoroutine(Time());
        }
    }

    /// <summary>
    /// Counts the timer down while the game is not over and the time is not paused (scenes pushed
    /// over Game pause it); the siren sounds for the last seconds. At 0 the level is lost (failure
    /// kind 2). DontDestroy restarts it after +15 s, so it can outlive the scene and stops with it.
    /// </summary>
    public IEnumerator Time()
    {
        while (timer > 0)
        {
            yield return null;
            if (this == null)
            {
                yield break;
            }
            if (GamePref.sInstance.TimePause时间暂停 == 0 && !DontDestroy.Instance.IsFaliure)
            {
                timer -= UnityEngine.Time.deltaTime;
                if (timer <= 警示秒数 && siren == null)
                {
                    siren = GamePool.Music关卡时间不够时警示声();
                }
            }
            // Also written while paused: each placement sets this label to the (unused) block count.
            timeText.text = Mathf.CeilToInt(Mathf.Max(timer, 0)).ToString();
        }
        DontDestroy.Instance.GameOverZ游戏失败种类 = 2;
        Lose失败();
    }

    public void ChallengStopSiren()
    {
        if (siren != null)
        {
            siren.Stop();
            siren = null;
        }
    }

    public void mubiaoM目标m数是否过关(int num)
    {
        if (is是否需要判断M)
        {
            DontDestroy.Instance.CurrentM当前M = num;
            if (num >= DontDestroy.Instance.MuBiaoM目标M)
            {
                Win过关();
            }
        }
    }

    public void mubiaoBomb目标炸弹数是否过关(int num)
    {
        if (is是否需要判断Bomb)
        {
            DontDestroy.Instance.CurrentBomb当前炸弹数 = num;
            if (num >= DontDestroy.Instance.MuBiaoBomb目标炸弹数)
            {
                Win过关();
            }
        }
    }

    public void mubiaowupin目标物品数是否过关(int num)
    {
        if (is是否需要判断Wupin)
        {
            DontDestroy.Instance.CurrentW当前物品 = num;
            if (num >= DontDestroy.Instance.MuBiaowupin目标物品数)
            {
                Win过关();
            }
        }
    }

    public void mubiaoscore目标分数是否过关(int score)
    {
        if (DontDestroy.Instance.CurrentGQMBS当前关卡模式 == 3 && score >= DontDestroy.Instance.MuBiaoScore目标分)
        {
            Win过关();
        }
    }

    /// <summary>
    /// No blocks left (GameManager has set failure kind 4). A target reached on the same turn was
    /// checked first and already won.
    /// </summary>
    public void block块数为0()
    {
        Lose失败();
    }

    /// <summary>
    /// Stars: 1 after a continue, else by the board cells still empty: at least half gives 3, at
    /// least a quarter 2, fewer 1. IsFaliure stops any loss from the rest of the turn.
    /// </summary>
    void Win过关()
    {
        if (DontDestroy.Instance.IsFaliure)
        {
            return;
        }
        DontDestroy.Instance.IsFaliure = true;
        ChallengStopSiren();
        int cells = 0;
        int empty = 0;
        foreach (int d in GameManager.Instance.darray)
        {
            // 12 is off the board, 0 an empty cell.
            if (d != 12)
            {
                cells++;
                if (d == 0)
                {
                    empty++;
                }
            }
        }
        int xing = 1;
        if (!DontDestroy.Instance.isOneXing是否为一颗星)
        {
            if (empty * 2 >= cells)
            {
                xing = 3;
            }
            else if (empty * 4 >= cells)
            {
                xing = 2;
            }
        }
        DontDestroy.Instance.is失败 = false;
        DontDestroy.Instance.gg过关 = xing;
        GamePool.Music成功提示();
        DontDestroy.Instance.GameOver游戏过关();
    }

    /// <summary>
    /// The caller has set GameOverZ游戏失败种类. The lose page shows the current counts, which the
    /// checks above and GameManager keep up to date.
    /// </summary>
    void Lose失败()
    {
        if (DontDestroy.Instance.IsFaliure)
        {
            return;
        }
        DontDestroy.Instance.IsFaliure = true;
        ChallengStopSiren();
        DontDestroy.Instance.is失败 = true;
        GamePool.Music游戏失败();
        DontDestroy.Instance.GameOver游戏过关();
    }
}
