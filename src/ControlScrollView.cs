/*
 * Reads the player's progress from GamePref.sInstance, where each planet and board shape keeps a
 * string with one star-count digit per level, plus a count of opened levels. Start first appends a
 * "0" entry for a newly earned level, then has Set关卡布局 create the named buttons, then scans the
 * progress backwards to pick the page and the bounce target, and finally chains GuanQiaAnimation
 * into nextGQ下一关跳动Time. The buttons must exist before Start looks up go1 by name. OnBtnClick,
 * reached through GuanQiaItem, turns the clicked button's name into a level number and reads the
 * mode string that Start copied into GQ关卡模式.
 */
using System.Collections;
using UnityEngine;
using RENLAVO;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Level-selection controller: builds five pages of sixteen level buttons for the open planet and
/// board shape, scrolls to the page of the level after the latest starred one and makes that
/// button bounce.
/// </summary>
public class ControlScrollView : MonoBehaviour
{
    /// <summary>
    /// Cached by the Instance getter and null until the first access.
    /// </summary>
    private static ControlScrollView _instance = null;

    /// <summary>
    /// The button of the level that bounces, found in Start by its level-number name.
    /// </summary>
    private GameObject go1;
    /// <summary>
    /// Resting local y of go1; every bounce tween moves relative to it and comes back to it.
    /// </summary>
    private float currentY;
    /// <summary>
    /// While true, nextGQ下一关跳动Time does nothing; GuanQiaAnimation sets it during the shake pass and
    /// clears it just before starting the bounce.
    /// </summary>
    private bool isrun = false;
    private Coroutine coroutine = null;
    /// <summary>
    /// Per-level mode digits copied in Start; OnBtnClick reads the clicked level's digit from it.
    /// </summary>
    private string GQ关卡模式 = string.Empty;
    /// <summary>
    /// Cleared at the first starred level found, so the backward scan in Start acts on that level
    /// only.
    /// </summary>
    private bool isCurrent是否是当前页面 = true;
    /// <summary>
    /// 1-based number of the latest starred level, kept as a string, where "0" means none was
    /// found. The bounce target is this number + 1.
    /// </summary>
    private string nextGQ下一关跳动 = "0";
    /// <summary>
    /// Keeps the bounce loop running; set to true once the shake pass reaches its last button.
    /// </summary>
    private bool iswhile = true;
    /// <summary>
    /// Level number of the bouncing button, compared with each level in GuanQiaAnimation.
    /// </summary>
    private int xiayiguan下一关跳动 = 1;
    public static ControlScrollView Instance
    {
        get
        {
            // Unity's == treats a destroyed component as null, so after a scene reload the holder
            // is looked up again by its scene path.
            if (_instance == null)
            {
                _instance = GameObject.Find("/Canvas/BG/Control控制翻页").GetComponent<ControlScrollView>();
            }
            return _instance;
        }
    }
    // Use this for initialization
    void Start()
    {
        // Start runs in four steps: it adds an entry for a newly opened level, builds the buttons,
        // finds the latest starred level and its page, then starts the animations.
        var pageView = GameObject.Find("/Canvas/BG/Scroll View").GetComponent<DDPageView>();
        // 0 selects the four-sided progress (GQ fields) and anything else the six-sided (LGQ
        // fields); each then splits by planet 1, 2 or else 3.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
            {
                // A last digit other than "0" means the newest entry already has stars, so the
                // following level must be opened. For example, "321" ends in "1": the open count
                // becomes 4 if it was 3 or less, and the string becomes "3210". An empty string
                // makes Substring throw here, and a nonzero all-open flag skips the step.
                if (GamePref.sInstance.GQ是否打开全部关卡 == 0 && GamePref.sInstance.GQ星星数.Substring(GamePref.sInstance.GQ星星数.Length - 1, 1) != "0")
                {
                    // Only raises the open count; a count already past the string length is kept.
                    if (GamePref.sInstance.GQOpen打开关卡 <= GamePref.sInstance.GQ星星数.Length)
                    {
                        GamePref.sInstance.GQOpen打开关卡 = GamePref.sInstance.GQ星星数.Length + 1;
                    }
                    // The new "0" gives the opened level an entry, so GuanQiaItem can read its
                    // star digit and show it with no stars.
                    GamePref.sInstance.GQ星星数 += "0";
                }
            }
            else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
            {
                // Same step for planet 2's string and open count.
                if (GamePref.sInstance.GQ是否打开全部关卡2 == 0 && GamePref.sInstance.GQ星星数解锁星球2.Substring(GamePref.sInstance.GQ星星数解锁星球2.Length - 1, 1) != "0")
                {
                    if (GamePref.sInstance.GQOpen打开关卡2 <= GamePref.sInstance.GQ星星数解锁星球2.Length)
                    {
                        GamePref.sInstance.GQOpen打开关卡2 = GamePref.sInstance.GQ星星数解锁星球2.Length + 1;
                    }
                    GamePref.sInstance.GQ星星数解锁星球2 += "0";
                }
            }
            else
            {
                // Same step for planet 3.
                if (GamePref.sInstance.GQ是否打开全部关卡3 == 0 && GamePref.sInstance.GQ星星数解锁星球3.Substring(GamePref.sInstance.GQ星星数解锁星球3.Length - 1, 1) != "0")
                {
                    if (GamePref.sInstance.GQOpen打开关卡3 <= GamePref.sInstance.GQ星星数解锁星球3.Length)
                    {
                        GamePref.sInstance.GQOpen打开关卡3 = GamePref.sInstance.GQ星星数解锁星球3.Length + 1;
                    }
                    GamePref.sInstance.GQ星星数解锁星球3 += "0";
                }
            }
        }
        else
        {
            if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
            {
                // The six-sided branches repeat the steps above on the LGQ fields.
                if (GamePref.sInstance.LGQ是否打开全部关卡 == 0 && GamePref.sInstance.LGQ星星数.Substring(GamePref.sInstance.LGQ星星数.Length - 1, 1) != "0")
                {
                    if (GamePref.sInstance.LGQOpen打开关卡 <= GamePref.sInstance.LGQ星星数.Length)
                    {
                        GamePref.sInstance.LGQOpen打开关卡 = GamePref.sInstance.LGQ星星数.Length + 1;
                    }
                    GamePref.sInstance.LGQ星星数 += "0";
                }
            }
            else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
            {
                if (GamePref.sInstance.LGQ是否打开全部关卡2 == 0 && GamePref.sInstance.LGQ星星数解锁星球2.Substring(GamePref.sInstance.LGQ星星数解锁星球2.Length - 1, 1) != "0")
                {
                    if (GamePref.sInstance.LGQOpen打开关卡2 <= GamePref.sInstance.LGQ星星数解锁星球2.Length)
                    {
                        GamePref.sInstance.LGQOpen打开关卡2 = GamePref.sInstance.LGQ星星数解锁星球2.Length + 1;
                    }
                    GamePref.sInstance.LGQ星星数解锁星球2 += "0";
                }
            }
            else
            {
                if (GamePref.sInstance.LGQ是否打开全部关卡3 == 0 && GamePref.sInstance.LGQ星星数解锁星球3.Substring(GamePref.sInstance.LGQ星星数解锁星球3.Length - 1, 1) != "0")
                {
                    if (GamePref.sInstance.LGQOpen打开关卡3 <= GamePref.sInstance.LGQ星星数解锁星球3.Length)
                    {
                        GamePref.sInstance.LGQOpen打开关卡3 = GamePref.sInstance.LGQ星星数解锁星球3.Length + 1;
                    }
                    GamePref.sInstance.LGQ星星数解锁星球3 += "0";
                }
            }
        }

        // Must run before the GameObject.Find below, which needs the buttons named by level
        // number.
        Set关卡布局();
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            // Copied now so that OnBtnClick can read the clicked level's mode digit.
            GQ关卡模式 = GamePref.sInstance.GQ关卡模式;
            if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
            {
                // Walks the string from its last character back; the first nonzero digit marks the
                // latest starred level. For "3210", i = 0 reads "0" and i = 1 reads "1" at index
                // 2, giving level 3, page 3 / 16 = 0 and bounce target level 4.
                for (int i = 0; i < GamePref.sInstance.GQ星星数.Length; i++)
                {
                    if (GamePref.sInstance.GQ星星数.Substring(GamePref.sInstance.GQ星星数.Length - 1 - i, 1) != "0" && isCurrent是否是当前页面)
                    {
                        // Level 80 is this planet's last, so only a smaller number becomes the
                        // bounce source.
                        if (GamePref.sInstance.GQ星星数.Length - 1 - i + 1 < 80)
                        {
                            nextGQ下一关跳动 = (GamePref.sInstance.GQ星星数.Length - 1 - i + 1).ToString();
                        }
                        // Clearing the flag makes every later match fail, though the loop still
                        // runs to its end.
                        isCurrent是否是当前页面 = false;
                        // The page of the bouncing next level, whose index is this one's + 1. The
                        // division is an integer one, so the floor is a no-op. For example,
                        // level 16 (index 15) gives 16 / 16 = page 1, where level 17 sits; level
                        // 80 gives page 5, which DDPageView keeps at its last page, 4.
                        pageView.mPageIndex第几页0起 = Mathf.FloorToInt((GamePref.sInstance.GQ星星数.Length - 1 - i + 1) / 16);
                        pageView.UpdatePageViewLayout修改了属性后更新外观();
                    }
                }
            }
            else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
            {
                for (int i = 0; i < GamePref.sInstance.GQ星星数解锁星球2.Length; i++)
                {
                    if (GamePref.sInstance.GQ星星数解锁星球2.Substring(GamePref.sInstance.GQ星星数解锁星球2.Length - 1 - i, 1) != "0" && isCurrent是否是当前页面)
                    {
                        // Planet 2's levels, 81 to 160, sit at the same string positions, so its
                        // bound is 160.
                        if (GamePref.sInstance.GQ星星数解锁星球2.Length - 1 - i + 1 < 160)
                        {
                            nextGQ下一关跳动 = (GamePref.sInstance.GQ星星数解锁星球2.Length - 1 - i + 1).ToString();
                        }
                        isCurrent是否是当前页面 = false;
                        // Subtracts this planet's offset of 80 so the page index is local. For
                        // example, level 100 gives (100 - 80) / 16 = page 1.
                        pageView.mPageIndex第几页0起 = Mathf.FloorToInt((GamePref.sInstance.GQ星星数解锁星球2.Length - 1 - i + 1 - 80) / 16);
                        pageView.UpdatePageViewLayout修改了属性后更新外观();
                    }
                }
                // With no starred level on planet 2 the source becomes 80, so its first level, 81,
                // bounces.
                if (nextGQ下一关跳动 == "0")
                {
                    nextGQ下一关跳动 = "80";
                }
            }
            else
            {
                for (int i = 0; i < GamePref.sInstance.GQ星星数解锁星球3.Length; i++)
                {
                    if (GamePref.sInstance.GQ星星数解锁星球3.Substring(GamePref.sInstance.GQ星星数解锁星球3.Length - 1 - i, 1) != "0" && isCurrent是否是当前页面)
                    {
                        // Planet 3 holds levels 161 to 240.
                        if (GamePref.sInstance.GQ星星数解锁星球3.Length - 1 - i + 1 < 240)
                        {
                            nextGQ下一关跳动 = (GamePref.sInstance.GQ星星数解锁星球3.Length - 1 - i + 1).ToString();
                        }
                        isCurrent是否是当前页面 = false;
                        // For example, level 200 gives (200 - 160) / 16 = page 2.
                        pageView.mPageIndex第几页0起 = Mathf.FloorToInt((GamePref.sInstance.GQ星星数解锁星球3.Length - 1 - i + 1 - 160) / 16);
                        pageView.UpdatePageViewLayout修改了属性后更新外观();
                    }
                }
                // With no starred level on planet 3, level 161 bounces.
                if (nextGQ下一关跳动 == "0")
                {
                    nextGQ下一关跳动 = "160";
                }
            }
        }
        else
        {
            // The six-sided branches mirror the four-sided ones on the LGQ fields.
            GQ关卡模式 = GamePref.sInstance.LGQ关卡模式;
            if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
            {
                for (int i = 0; i < GamePref.sInstance.LGQ星星数.Length; i++)
                {
                    if (GamePref.sInstance.LGQ星星数.Substring(GamePref.sInstance.LGQ星星数.Length - 1 - i, 1) != "0" && isCurrent是否是当前页面)
                    {
                        if (GamePref.sInstance.LGQ星星数.Length - 1 - i + 1 < 80)
                        {
                            nextGQ下一关跳动 = (GamePref.sInstance.LGQ星星数.Length - 1 - i + 1).ToString();
                        }
                        isCurrent是否是当前页面 = false;
                        pageView.mPageIndex第几页0起 = Mathf.FloorToInt((GamePref.sInstance.LGQ星星数.Length - 1 - i + 1) / 16);
                        pageView.UpdatePageViewLayout修改了属性后更新外观();
                    }
                }
            }
            else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
            {
                for (int i = 0; i < GamePref.sInstance.LGQ星星数解锁星球2.Length; i++)
                {
                    if (GamePref.sInstance.LGQ星星数解锁星球2.Substring(GamePref.sInstance.LGQ星星数解锁星球2.Length - 1 - i, 1) != "0" && isCurrent是否是当前页面)
                    {
                        if (GamePref.sInstance.LGQ星星数解锁星球2.Length - 1 - i + 1 < 160)
                        {
                            nextGQ下一关跳动 = (GamePref.sInstance.LGQ星星数解锁星球2.Length - 1 - i + 1).ToString();
                        }
                        isCurrent是否是当前页面 = false;
                        pageView.mPageIndex第几页0起 = Mathf.FloorToInt((GamePref.sInstance.LGQ星星数解锁星球2.Length - 1 - i + 1 - 80) / 16);
                        pageView.UpdatePageViewLayout修改了属性后更新外观();
                    }
                }
                if (nextGQ下一关跳动 == "0")
                {
                    nextGQ下一关跳动 = "80";
                }
            }
            else
            {
                for (int i = 0; i < GamePref.sInstance.LGQ星星数解锁星球3.Length; i++)
                {
                    if (GamePref.sInstance.LGQ星星数解锁星球3.Substring(GamePref.sInstance.LGQ星星数解锁星球3.Length - 1 - i, 1) != "0" && isCurrent是否是当前页面)
                    {
                        if (GamePref.sInstance.LGQ星星数解锁星球3.Length - 1 - i + 1 < 240)
                        {
                            nextGQ下一关跳动 = (GamePref.sInstance.LGQ星星数解锁星球3.Length - 1 - i + 1).ToString();
                        }
                        isCurrent是否是当前页面 = false;
                        pageView.mPageIndex第几页0起 = Mathf.FloorToInt((GamePref.sInstance.LGQ星星数解锁星球3.Length - 1 - i + 1 - 160) / 16);
                        pageView.UpdatePageViewLayout修改了属性后更新外观();
                    }
                }
                if (nextGQ下一关跳动 == "0")
                {
                    nextGQ下一关跳动 = "160";
                }
            }
        }
        DDLog.Log(nextGQ下一关跳动);
        // Turns the starred level into the level that bounces; "3" gives 4.
        xiayiguan下一关跳动 = int.Parse(nextGQ下一关跳动) + 1;
        // Buttons are named by level number, so this finds the next level's button; with "0" it is
        // button 1.
        go1 = GameObject.Find((int.Parse(nextGQ下一关跳动) + 1).ToString());
        DDLog.Log(go1, (int.Parse(nextGQ下一关跳动) + 1));
        // Saved before any tween moves the button.
        currentY = go1.transform.localPosition.y;
        // Shakes the page now shown: the index set by the scan, or whatever DDPageView held when
        // nothing was found.
        StartCoroutine(GuanQiaAnimation(pageView.mPageIndex第几页0起));
    }

    /// <summary>
    /// Pads GQ星星数 with "0"s up to the mode string's length and opens every level. Each append grows
    /// the string inside the loop: from length 10 with a 240-digit mode string, i = 0 to 69 fill it
    /// to 80, i = 70 to 79 add nothing, i = 80 to 159 fill it to 160 and i = 160 to 239 fill it to
    /// 240.
    /// </summary>
    private void OpenGQ打开所有四边形关卡()
    {
        for (int i = 0; i < GamePref.sInstance.GQ关卡模式.Length; i++)
        {
            if (GamePref.sInstance.GQ星星数.Length < 80)
            {
                GamePref.sInstance.GQ星星数 += "0";
            }
            else if (GamePref.sInstance.GQ星星数.Length < 160)
            {
                if (i >= 80)
                {
                    GamePref.sInstance.GQ星星数 += "0";
                }
            }
            else if (GamePref.sInstance.GQ星星数.Length < 240)
            {
                if (i >= 160)
                {
                    GamePref.sInstance.GQ星星数 += "0";
                }
            }
        }
        // The open count becomes the number of levels in the mode string.
        GamePref.sInstance.GQOpen打开关卡 = GamePref.sInstance.GQ关卡模式.Length;
    }

    /// <summary>
    /// Same padding and opening for the six-sided LGQ fields.
    /// </summary>
    private void OpenLGQ打开所有六边形关卡()
    {
        for (int i = 0; i < GamePref.sInstance.LGQ关卡模式.Length; i++)
        {
            if (GamePref.sInstance.LGQ星星数.Length < 80)
            {
                GamePref.sInstance.LGQ星星数 += "0";
            }
            else if (GamePref.sInstance.LGQ星星数.Length < 160)
            {
                if (i >= 80)
                {
                    GamePref.sInstance.LGQ星星数 += "0";
                }
            }
            else if (GamePref.sInstance.LGQ星星数.Length < 240)
            {
                if (i >= 160)
                {
                    GamePref.sInstance.LGQ星星数 += "0";
                }
            }
        }
        GamePref.sInstance.LGQOpen打开关卡 = GamePref.sInstance.LGQ关卡模式.Length;
    }

    /// <summary>
    /// 设置关卡具体数值
    /// </summary>
    public void Set关卡布局()
    {
        // Offset added to every button number: 0, 80 or 160 for planet 1, 2 or otherwise 3.
        int gqNum = 0;
        var pageView = GameObject.Find("/Canvas/BG/Scroll View").GetComponent<DDPageView>();
        if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
        {
            gqNum = 0;
        }
        else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
        {
            gqNum = 80;
        }
        else
        {
            gqNum = 160;
        }

        // Five pages of 16 buttons hold the planet's 80 levels.
        pageView.mPageCount页数 = 5;
        pageView.UpdatePageViewLayout修改了属性后更新外观();
        GameObject pick = null;
        // The four-sided and six-sided modes use different button prefabs.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            pick = (GameObject)DDResourcesDD.Load("Prefabs/guanqia");
        }
        else
        {
            pick = (GameObject)DDResourcesDD.Load("Prefabs/guanqia6");
        }
        Text itemText;
        for (int i = 0; i < pageView.mPageCount页数; i++)
        {
            var tran = pageView.GetSubPage取子页(i);
            for (int x = 0; x < 4; x++)
            {
                for (int y = 0; y < 4; y++)
                {
                    // pick is reassigned to each new clone, so each button after the first is
                    // copied from the one made before it.
                    pick = Instantiate(pick);

                    pick.transform.SetParent(tran);
                    // x is the column and y the row, 140 units apart: x gives -210, -70, 70, 210
                    // and y gives 250, 110, -30, -170.
                    pick.transform.localPosition = new Vector3(-210 + 140 * x, 250 - 140 * y, 0);
                    pick.transform.localScale = Vector3.one;
                    // Numbers run row by row across each page. For example, planet 2, page 1, x =
                    // 2, y = 3 gives 80 + 12 + 2 + 1 + 16 = 111.
                    pick.transform.name = string.Format("{0}", gqNum + y * 4 + x + 1 + i * 16);
                    // Child 0 holds the label text; GuanQiaItem uses children 1 to 7.
                    itemText = pick.transform.GetChild(0).GetComponent<Text>();
                    itemText.text = string.Format("{0}", gqNum + y * 4 + x + 1 + i * 16);
                }
            }
        }
    }

    public void OnBtnClick()
    {
        // Invoked from GuanQiaItem's click listener, so the selected object is the level button.
        GamePool.Music其它按钮();
        int openguanqia = 0;
        // The button's name is its level number, as set in Set关卡布局.
        int current关卡 = int.Parse(EventSystem.current.currentSelectedGameObject.GetComponent<Transform>().name);
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
            {
                openguanqia = GamePref.sInstance.GQOpen打开关卡;
            }
            else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
            {
                openguanqia = GamePref.sInstance.GQOpen打开关卡2;
            }
            else
            {
                openguanqia = GamePref.sInstance.GQOpen打开关卡3;
            }
            // Levels below the open count set GQ重新游戏 to 1, and the open level and higher set it to
            // 0; the six-sided branch writes the same field.
            if (current关卡 < openguanqia)
            {
                GamePref.sInstance.GQ重新游戏 = 1;
            }
            else
            {
                GamePref.sInstance.GQ重新游戏 = 0;
            }
        }
        else
        {
            if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
            {
                openguanqia = GamePref.sInstance.LGQOpen打开关卡;
            }
            else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
            {
                openguanqia = GamePref.sInstance.LGQOpen打开关卡2;
            }
            else
            {
                openguanqia = GamePref.sInstance.LGQOpen打开关卡3;
            }
            if (current关卡 < openguanqia)
            {
                GamePref.sInstance.GQ重新游戏 = 1;
            }
            else
            {
                GamePref.sInstance.GQ重新游戏 = 0;
            }
        }
        // Mode digits are indexed from 0, so level 5 reads the fifth character. This needs Start
        // to have filled GQ关卡模式.
        GamePref.sInstance.CurrentMode当前模式 = int.Parse(GQ关卡模式.Substring(current关卡 - 1, 1));
        GamePref.sInstance.GQ当前关卡关数 = current关卡;
        // The chosen level and mode reach the "Game" scene through GamePref.sInstance.
        DDLoadLevel.LoadRoot("Game");
    }

    public void TuiChu退出到首页()
    {
        // Plays the close sound, then loads the "Challengesjiesuo" scene.
        GamePool.Music关闭按钮();
        DDLoadLevel.LoadRoot("Challengesjiesuo");
    }

    /// <summary>
    /// Shakes the 16 buttons of the given page one after another, then, if the bounce target is
    /// among them, resets it and starts the bounce loop.
    /// </summary>
    public IEnumerator GuanQiaAnimation(int current页面)
    {
        bool ishave = false;
        // With iswhile false and isrun true, any bounce loop stays idle while the shake pass runs.
        iswhile = false;
        isrun = true;
        int curY = 0;

        // The planet's level offset, as in Set关卡布局.
        if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
        {
            curY = 0;
        }
        else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
        {
            curY = 80;
        }
        else
        {
            curY = 160;
        }

        iswhile = false;
        // First level on the page within the planet; page 1 gives 17.
        int index = current页面 * 16 + 1;

        // For example, planet 2, page 1 covers buttons 97 to 112.
        for (int i = curY + index; i < curY + index + 16; i++)
        {
            GameObject go = GameObject.Find(i.ToString());
            // Tweens run on their own; the 0.05 s wait only staggers the next button's start, so a
            // pass takes 0.8 s.
            go.transform.DOShakeScale(0.2f, Vector3.one * 0.2f, 10, 90);
            yield return new WaitForSeconds(0.05f);
            if (i == xiayiguan下一关跳动)
            {
                ishave = true;
            }
            // The bounce starts only once the page's last button has been shaken, and only if the
            // target was on this page.
            if (ishave && i == curY + index + 16 - 1)
            {
                // Zero-duration tweens snap the button back to its resting height and scale.
                go1.transform.DOLocalMoveY(currentY, 0f);
                go1.transform.DOScale(Vector3.one, 0);
                iswhile = true;
                isrun = false;
                coroutine = StartCoroutine(nextGQ下一关跳动Time());
            }
        }
    }

    /// <summary>
    /// Repeats a squash-and-stretch bounce on go1 every 2.9 s, after a 0.5 s delay, for as long as
    /// iswhile stays true.
    /// </summary>
    IEnumerator nextGQ下一关跳动Time()
    {
        // Skips the whole loop if isrun is set when the coroutine starts.
        if (!isrun)
        {
            yield return new WaitForSeconds(0.5f);
            while (iswhile)
            {
                // Marks the loop as running; the gate above is checked only once per call.
                isrun = true;

                // Drops 10 units while flattening to 1.2 wide and 0.75 tall.
                go1.transform.DOLocalMoveY(currentY - 10, 0.1f);
                go1.transform.DOScaleX(1.2f, 0.15f);
                go1.transform.DOScaleY(0.75f, 0.15f);
                yield return new WaitForSeconds(0.1f);

                // Rises 5 above rest and springs back to normal scale, with OutBack overshooting.
                go1.transform.DOLocalMoveY(currentY + 5, 0.1f);
                go1.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutBack);
                yield return new WaitForSeconds(0.1f);

                // Settles at rest height; the short 1.2 by 0.9 and 1.1 by 0.95 squashes that
                // follow give two smaller wobbles.
                go1.transform.DOLocalMoveY(currentY, 0.1f).SetEase(Ease.OutBack);
                go1.transform.DOScaleX(1.2f, 0.05f);
                go1.transform.DOScaleY(0.9f, 0.05f);

                yield return new WaitForSeconds(0.05f);
                go1.transform.DOScale(Vector3.one, 0.05f);
                yield return new WaitForSeconds(0.05f);
                go1.transform.DOScaleX(1.1f, 0.05f);
                go1.transform.DOScaleY(0.95f, 0.05f);
                yield return new WaitForSeconds(0.05f);
                go1.transform.DOScale(Vector3.one, 0.05f);
                yield return new WaitForSeconds(0.2f);

                // A second hop with the same steps, using OutBounce on its scale return.
                go1.transform.DOLocalMoveY(currentY - 10, 0.1f);
                go1.transform.DOScaleX(1.2f, 0.15f);
                go1.transform.DOScaleY(0.75f, 0.15f);
                yield return new WaitForSeconds(0.1f);

                go1.transform.DOLocalMoveY(currentY + 5, 0.1f);
                go1.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutBounce);
                yield return new WaitForSeconds(0.1f);

                go1.transform.DOLocalMoveY(currentY, 0.1f).SetEase(Ease.OutBack);
                go1.transform.DOScaleX(1.2f, 0.05f);
                go1.transform.DOScaleY(0.9f, 0.05f);

                yield return new WaitForSeconds(0.05f);
                go1.transform.DOScale(Vector3.one, 0.05f);
                yield return new WaitForSeconds(0.05f);
                go1.transform.DOScaleX(1.1f, 0.05f);
                go1.transform.DOScaleY(0.95f, 0.05f);
                yield return new WaitForSeconds(0.05f);
                go1.transform.DOScale(Vector3.one, 0.05f);
                // Pause before the next pair of hops.
                yield return new WaitForSeconds(2.0f);
            }
        }

    }
}
