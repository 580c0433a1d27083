using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RENLAVO;

/// <summary>
/// The board of scene Game. From the game mode (and in a challenge from the level's digit) it sets
/// the mode flags and the board size, builds the slot{row*Array数组Y+col} cells, and starts the game:
/// a saved board and tray are restored, otherwise a tray is dealt. In a challenge it shows the level
/// target, or first the guide of a board feature that was not seen yet.
/// </summary>
public class SlotPanel : MonoBehaviour
{
    public static SlotPanel Instance;

    /// <summary>
    /// Mode flags. isClassic: classic 1/5, the tray is one slot refilled after every placement, and
    /// a tapped pair rotates (isRotate). isZhangAi: obstacles (blocks 2/6). isBomb: bombs (bomb 3/7).
    /// isWuPin: items, isBlock: a count of blocks to place (challenge levels only).
    /// </summary>
    public bool isRotate;
    public bool isClassic;
    public bool isZhangAi;
    public bool isBomb;
    public bool isWuPin;
    public bool isBlock;

    /// <summary>
    /// ItemPanel-local position of cell (0, 0). Cell (row, col) sits at
    /// (offsetX + col * 格子宽, offsetY - row * 格子高), the mapping Item.cs reverses on a drop.
    /// </summary>
    public float offsetX距离中心偏移量;
    public float offsetY距离中心偏移量;

    private int arrayX;
    private int arrayY;
    /// <summary>
    /// Square: 100 x 100. Hexagon: columns 47.5 apart and rows 82.2724 apart (95 * sin60), so the
    /// neighbours in a row are two columns apart and the rows are shifted by one column.
    /// </summary>
    private float 格子宽;
    private float 格子高;

    /// <summary>
    /// Pieces a block-count level allows.
    /// </summary>
    private const int blockNum块数 = 40;

    void Awake()
    {
        Instance = this;
        switch (GamePref.sInstance.GameMode游戏模式)
        {
            case 1:
            case 5:
                isClassic = true;
                isRotate = true;
                break;
            case 2:
            case 6:
                isZhangAi = true;
                break;
            case 3:
            case 7:
                isBomb = true;
                break;
            default:
                // Challenge: the level's digit picks what the board holds (ChallengeMode picks the
                // target to match). 1, 3 and 5 have a plain board.
                switch (GamePref.sInstance.CurrentMode当前模式)
                {
                    case 2: isBomb = true; break;
                    case 4: isWuPin = true; break;
                    case 6: isBlock = true; break;
                    case 7: isZhangAi = true; break;
                    case 8: isBomb = true; isBlock = true; break;
                    case 9: isWuPin = true; isZhangAi = true; break;
                    case 0: isBomb = true; isZhangAi = true; break;
                }
                break;
        }

        // The size is read by GameManager's Awake and the Starts of the board scripts, so it is set
        // here. Square: 9 x 9. Hexagon: 11 rows x 17 columns. A ring of 12-cells (off the board)
        // lets the neighbour checks read one row and one cell past every board cell.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            arrayX = 9;
            arrayY = 9;
            格子宽 = 100;
            格子高 = 100;
        }
        else
        {
            arrayX = 11;
            arrayY = 17;
            格子宽 = 47.5f;
            格子高 = 82.2724f;
        }
        GamePref.sInstance.Array数组X = arrayX;
        GamePref.sInstance.Array数组Y = arrayY;
        // Centred across, centre row at y 150, above the tray.
        offsetX距离中心偏移量 = -格子宽 * (arrayY - 1) / 2;
        offsetY距离中心偏移量 = 150 + 格子高 * (arrayX - 1) / 2;
    }

    void Start()
    {
        // 1 is a board cell, 0 a 12-cell. Square: all but the outer ring. Hexagon: rows 1-9,
        // columns 2-14, and only cells with row + col odd, so that rows 1, 3 .. 9 hold 7 cells and
        // rows 2, 4 .. 8 hold 6.
        int[,] array = new int[arrayX, arrayY];
        for (int i = 0; i < arrayX; i++)
        {
            for (int j = 0; j < arrayY; j++)
            {
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                {
                    array[i, j] = (i > 0 && i < arrayX - 1 && j > 0 && j < arrayY - 1) ? 1 : 0;
                }
                else
                {
                    array[i, j] = (i > 0 && i < arrayX - 1 && j > 1 && j < arrayY - 2 && (i + j) % 2 == 1) ? 1 : 0;
                }
                if (array[i, j] == 1)
                {
                    CreateSlot创建格子(i, j);
                }
            }
        }

        // DontDestroy keeps its save arrays from its first Start, so they are sized for this board.
        DontDestroy dd = DontDestroy.Instance;
        dd.arrayX = arrayX;
        dd.arrayY = arrayY;
        dd.darray = new int[arrayX, arrayY];
        dd.carray = new int[arrayX, arrayY];
        dd.zarray = new int[arrayX, arrayY];
        // A new board starts with no game over pending and the pieces free to move.
        dd.IsFaliure = false;
        dd.IsHui回到原来位置 = false;

        GameManager.Instance.SetArray设置数组(array);
        if (GamePref.sInstance.GameMode游戏模式 == 4 || GamePref.sInstance.GameMode游戏模式 == 8)
        {
            // The challenge score boxes parse the target label; ChallengeMode writes the target.
            GameObject.Find("/Canvas/BG/challengePanel/mubiao目标分/mubiaoscore").GetComponent<Text>().text = "0";
            GameManager.Instance.Score分数初始化(1);
        }
        else
        {
            GameManager.Instance.Score分数初始化(0);
        }
        StartCoroutine(BeginGame开始游戏());
    }

    /// <summary>
    /// Cell (row, col): an Image named slot{row*Array数组Y+col} under this panel, its SlotShadow
    /// child 0 named Slot_{index} (SlotShadow reads the index after five characters). Pieces are
    /// parented to it as child 1.
    /// </summary>
    private void CreateSlot创建格子(int i, int j)
    {
        int index = i * arrayY + j;
        GameObject slot = new GameObject(string.Format("slot{0}", index), typeof(RectTransform));
        slot.transform.SetParent(transform, false);
        slot.transform.localPosition = new Vector3(offsetX距离中心偏移量 + j * 格子宽, offsetY距离中心偏移量 - i * 格子高, 0);
        slot.GetComponent<RectTransform>().sizeDelta = new Vector2(95, 95);
        slot.AddComponent<Image>();

        GameObject shadow = new GameObject(string.Format("Slot_{0}", index), typeof(RectTransform));
        shadow.transform.SetParent(slot.transform, false);
        shadow.AddComponent<SlotShadow>();
        slot.ddexSetLayer把父Layer赋给本对象及其子孙();
    }

    /// <summary>
    /// Waits one frame, so that CreateItem has placed its tray slots and ChallengeMode has set the
    /// level's targets.
    /// </summary>
    private IEnumerator BeginGame开始游戏()
    {
        yield return null;
        string saved = string.Empty;
        switch (GamePref.sInstance.GameMode游戏模式)
        {
            case 1: saved = GamePref.sInstance.ClassicModeDarray; break;
            case 2: saved = GamePref.sInstance.BlockModeDarray; break;
            case 3: saved = GamePref.sInstance.BombModeDarray; break;
            case 5: saved = GamePref.sInstance.LClassicModeDarray; break;
            case 6: saved = GamePref.sInstance.LBlockModeDarray; break;
            case 7: saved = GamePref.sInstance.LBombModeDarray; break;
        }
        if (!string.IsNullOrEmpty(saved))
        {
            GameManager.Instance.HuanYuanCunChu还原存储的棋盘();
            CreateItem.Instance.HuanYuanItem还原棋子();
        }
        else
        {
            CreateItem.Instance.Randomfunction随机方法();
        }

        if (isBlock)
        {
            GameManager.Instance.blockNum = blockNum块数;
            GameManager.Instance.ShowBlockText();
        }

        if (GamePref.sInstance.GameMode游戏模式 == 4 || GamePref.sInstance.GameMode游戏模式 == 8)
        {
            DontDestroy dd = DontDestroy.Instance;
            dd.helpmodeindex = dd.CurrentGQMBS当前关卡模式;
            dd.helpwupinMode = isWuPin ? dd.CurrentWP当前物品类型 : 3;
            switch (dd.helpmodeindex)
            {
                case 1: dd.helptgt = dd.MuBiaoM目标M.ToString(); break;
                case 2: dd.helptgt = dd.MuBiaoBomb目标炸弹数.ToString(); break;
                case 4: dd.helptgt = dd.MuBiaowupin目标物品数.ToString(); break;
                default: dd.helptgt = dd.MuBiaoScore目标分.ToString(); break;
            }

            // One guide per visit, obstacles first. The obstacle and bomb guides are the blocks and
            // bomb modes' tutorials; items keep their own flag per board shape. Help pops back
            // through TargetHelp指引调用目标分, which shows the target.
            int 边数 = GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0 ? 4 : 6;
            int zhiyin = 0;
            if (isZhangAi && (边数 == 4 ? GamePref.sInstance.BlockMode4指引 : GamePref.sInstance.BlockMode6指引) == 0)
            {
                zhiyin = 1;
                if (边数 == 4)
                {
                    GamePref.sInstance.BlockMode4指引 = 1;
                }
                else
                {
                    GamePref.sInstance.BlockMode6指引 = 1;
                }
            }
            else if (isWuPin && PlayerPrefs.GetInt("WuPinMode" + 边数 + "指引", 0) == 0)
            {
                zhiyin = 2;
                PlayerPrefs.SetInt("WuPinMode" + 边数 + "指引", 1);
            }
            else if (isBomb && (边数 == 4 ? GamePref.sInstance.BombMode4指引 : GamePref.sInstance.BombMode6指引) == 0)
            {
                zhiyin = 5;
                if (边数 == 4)
                {
                    GamePref.sInstance.BombMode4指引 = 1;
                }
                else
                {
                    GamePref.sInstance.BombMode6指引 = 1;
                }
            }

            if (zhiyin != 0)
            {
                GamePref.sInstance.Save();
                GamePref.sInstance.TimePause时间暂停 = 1;
                GamePref.sInstance.ZhiYinMode指引模式 = zhiyin;
                DDLoadLevel.PushScene("Help");
            }
            else
            {
                StartCoroutine(Target实例化目标分(dd.helptgt, dd.helpwupinMode, dd.helpmodeindex));
            }
        }
    }

    /// <summary>
    /// 实例化目标分: shows the target tgt for two seconds. Child 0 of the banner is its text, child
    /// modeindex the icon of the target kind (1 merges to 7, 2 bombs, 3 score, 4 items, whose child
    /// wupinMode - 1 is the item kind). The challenge timer is held meanwhile.
    /// </summary>
    public IEnumerator Target实例化目标分(string tgt, int wupinMode, int modeindex)
    {
        GamePref.sInstance.TimePause时间暂停 = 1;
        GameObject go = (GameObject)DDResourcesDD.Load("Prefabs/Target目标分");
        go = Instantiate(go);
        go.transform.SetParent(transform, false);
        go.ddexSetLayer把父Layer赋给本对象及其子孙();
        go.transform.localPosition = new Vector3(0, 0, -300);
        go.transform.GetChild(0).GetComponent<Text>().text = tgt;
        go.transform.GetChild(modeindex).gameObject.SetActive(true);
        if (modeindex == 4)
        {
            go.transform.GetChild(4).GetChild(wupinMode - 1).gameObject.SetActive(true);
        }
        go.transform.localScale = Vector3.zero;
        go.transform.DOScale(Vector3.one, 0.3f);
        yield return new WaitForSeconds(1.7f);
        go.transform.DOScale(Vector3.zero, 0.3f);
        Destroy(go, 0.3f);
        GamePref.sInstance.TimePause时间暂停 = 0;
    }
}
