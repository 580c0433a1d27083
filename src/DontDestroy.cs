/*
 * Keeps game state that lives across scene changes and moves the board between the running game
 * and the saved strings in GamePref. Start sizes darray, carray and zarray from GamePref's board
 * size and then marks the object DontDestroyOnLoad, so the board methods only work after that
 * Start has run. ArrayCunChu棋盘存储 copies GameManager's board and CreateItem's pending pieces into
 * per-mode GamePref fields, one digit per cell in row-major order. HuanYuanCunChu还原存储的棋盘 parses
 * those digits back and rebuilds pieces and bombs under the slotN scene objects, and Clear清空棋盘
 * empties the same fields. Other scripts reach the remaining helpers through Instance: animated
 * time and block bonuses, a random removal of up to five pieces, scene-dependent UI refreshes and
 * a drag lock that allows one piece at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System.Text;
using RENLAVO;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DontDestroy : MonoBehaviour
{
    /// <summary>
    /// Assigned only by the Instance getter on first access, not in Awake, so it stays null until
    /// something reads Instance.
    /// </summary>
    private static DontDestroy _instance;

    /// <summary>
    /// Finds the scene object named DontDestroy the first time and caches it. GameObject.Find
    /// returns only active objects and null when none matches, so the first access needs an active
    /// object of that name carrying this component. After that the static reference is reused, and
    /// the object survives scene loads because Start marks it DontDestroyOnLoad.
    /// </summary>
    public static DontDestroy Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("DontDestroy").GetComponent<DontDestroy>();
            }
            return _instance;
        }
    }

    public int gg过关;//gg代表游戏结束 Main中使用

    #region 局外设置显示
    /// <summary>
    /// 游戏是否结束
    /// </summary>
    public bool is失败;
    /// <summary>
    /// 当前分数
    /// </summary>
    public int CurrentScore当前分数;
    /// <summary>
    /// 最高分
    /// </summary>
    public int BestScore最高分数;
    /// <summary>
    /// 目标分
    /// </summary>
    public int MuBiaoScore目标分;
    /// <summary>
    /// 获得金币数
    /// </summary>
    public int GetCoin获得金币;

    /// <summary>
    /// Read by PlayGame看广告继续游戏. A value of 1 turns ChallengeMode's M check back on, 2 turns its
    /// Bomb check back on, and any other value does nothing there.
    /// </summary>
    public int CurrentGQMBS当前关卡模式;

    public int CurrentM当前M;

    public int CurrentW当前物品;

    public int MuBiaoM目标M;

    public int CurrentBomb当前炸弹数;

    public int MuBiaoBomb目标炸弹数;

    public int MuBiaowupin目标物品数;

    public int BestScore最高分存储;

    /// <summary>
    /// Filled by DuQuGuanQia读取关卡 from one shared GamePref field, whatever the board shape.
    /// </summary>
    public int GQ当前关卡关数;

    /// <summary>
    /// Filled by DuQuGuanQia读取关卡 from the open-level field that matches the active planet index and
    /// board shape.
    /// </summary>
    public int OpenGQ打开关卡;

    /// <summary>
    /// AddTime添加时间, AddBlock添加块 and SuiJi随机减少五个块 set this to false; nothing in this class sets it
    /// to true or reads it.
    /// </summary>
    public bool IsHui回到原来位置;

    /// <summary>
    /// Awake computes an aspect ratio here and then overwrites it with 1, so the value is 1 after
    /// Awake.
    /// </summary>
    public float screenScale;
    /// <summary>
    /// 当前新开局游戏的最高分,这个分数出现最高分配角就会显示
    /// </summary>
    public int CureentBest当前新游戏的最高分;

    public bool IsFaliure;


    public int CurrentWP当前物品类型 = 1;//默认为1号类型

    /// <summary>
    /// 判断当前是哪家关卡模式
    /// </summary>
    public string GQ关卡模式 = string.Empty;

    /// <summary>
    /// Set in Awake from the screen's width/height ratio; it is 1 on a 9:16 screen.
    /// </summary>
    public float itemScale = 1f;

    public float itemScale棋子出现位置 = 1f;

    public float itemScale缩小 = 1f;

    /// <summary>
    /// 1超了三次 2雷成功设置卡 3四边被铺满了
    /// </summary>
    public int GameOverZ游戏失败种类 = 1;
    #endregion


    #region 游戏存储
    public bool isSiBian是四边形 = true;
    public bool isOneXing是否为一颗星;
    public int arrayX;
    public int arrayY;
    /// <summary>
    /// Per-cell state codes as this class handles them: 1 is a piece, 2 a bomb, 3 an obstacle, 0 a
    /// cell that SuiJi随机减少五个块 has emptied, and GameManager's 12 is saved as 9. Cell [i, j] maps to
    /// the scene object slot{i*arrayY+j}.
    /// </summary>
    public int[,] darray;
    /// <summary>
    /// Colour number per cell, used as the suffix of the material name when rebuilding; for
    /// example, 3 on a four-sided board loads Materials/四边形3. For obstacle cells it holds the
    /// ZhangAiItem flip value instead.
    /// </summary>
    public int[,] carray;
    /// <summary>
    /// Holds the bomb counter for bomb cells and the obstacle flip count for obstacle cells. Other
    /// cells keep whatever value they held before, because ArrayCunChu棋盘存储 writes only those two
    /// kinds.
    /// </summary>
    public int[,] zarray;
    /// <summary>
    /// Shape id of each of the three pending pieces. It is copied from CreateItem and written per
    /// mode to GamePref, and Clear清空棋盘 resets it to 0.
    /// </summary>
    public int ItemArray形状1;
    /// <summary>
    /// ItemArrayCunChu棋子存储 sets this to 0 when GameManager's matching itemArray flag is true or
    /// isCreateThree是否产生三个棋子 is set, and to 1 otherwise.
    /// </summary>
    public int IsItemArray1;
    public int ItemArray形状2;
    public int IsItemArray2;
    public int ItemArray形状3;
    public int IsItemArray3;
    #endregion

    #region Game
    /// <summary>
    /// Holds the distinct random indices that RanList picks for SuiJi随机减少五个块. It must be empty when
    /// SuiJi starts, which the Clear at the end of that method ensures.
    /// </summary>
    List<int> ranlist = new List<int>();

    /// <summary>
    /// Each pending piece's CreateItem list joined into one string of its elements' text with no
    /// separator; for example, a list 1,0,1,1 becomes "1011".
    /// </summary>
    public string ItemArray1 = string.Empty;
    public string ItemArray2 = string.Empty;
    public string ItemArray3 = string.Empty;

    public bool isPause = true;//判断游戏失败是否暂停

    public bool isYunXu是否允许点击拖拽 = true;



    /// <summary>
    /// Drag-lock flags, all true at start. isYunXu是否允许被拖拽方法 reads and writes them, and AllCanClick
    /// sets all three back to true.
    /// </summary>
    public bool isclickitem1 = true;

    public bool isclickitem2 = true;

    public bool isclickitem3 = true;
    #endregion

    #region help
    public int helpMode帮助的模式 = 1;
    /// <summary>
    /// helptgt, helpwupinMode and helpmodeindex are the three arguments that TargetHelp指引调用目标分
    /// passes to SlotPanel's Target实例化目标分 coroutine.
    /// </summary>
    public string helptgt = string.Empty;
    public int helpwupinMode = 3;
    public int helpmodeindex;

    public bool isMainComeInHelp = true;
    public int GameComeInHelpIndex = 1;
    #endregion

    #region shop
    public bool isgamecomeinshop;
    #endregion
    #region Function
    // Use this for initialization
    void Awake()
    {
        // The width/height ratio is divided by 0.5625 (9:16), so a 9:16 screen gives 1; the next
        // step replaces the result with 1 regardless.
        screenScale = Screen.width * 1f / Screen.height / 0.5625f;

        #region 不需要拉伸，调用就行了，放到0.5625那台ipad上，6速度可以调到7s，没有拉伸
        screenScale = 1;
        #endregion
        #region 缩放
        // The `* 1f` makes the division floating-point rather than integer. Worked values:
        // 1080x1920 gives 0.5625/0.5625 = 1; 1536x2048 gives 0.5625/0.75 = 0.75; 1125x2436 gives
        // 0.5625/0.4618, about 1.22.
        itemScale = 0.5625f / (Screen.width * 1f / Screen.height);
        #endregion
    }

    void Start()
    {
        // The board arrays are created here, so HuanYuanCunChu还原存储的棋盘 and ArrayCunChu棋盘存储 must not
        // run before this Start has run. GamePref.sInstance must already be available at this
        // point.
        arrayX = GamePref.sInstance.Array数组X;
        arrayY = GamePref.sInstance.Array数组Y;
        darray = new int[arrayX, arrayY];
        carray = new int[arrayX, arrayY];
        zarray = new int[arrayX, arrayY];

        // Keeps this object, its arrays and the coroutines started on it alive when a new scene
        // loads; the cached Instance depends on the object surviving.
        DontDestroyOnLoad(gameObject);      //切换场景的时候，不会消除掉
        DuQuGuanQia读取关卡();
    }

    /// <summary>
    /// Reads the level in play, its planet's open level and the level string, which GameOverManager
    /// uses. ChallengeMode reads them again when a level starts, since the player picks levels
    /// after this object's Start.
    /// </summary>
    public void DuQuGuanQia读取关卡()
    {
        // A value of 0 selects the plain fields, the same value that makes HuanYuanCunChu还原存储的棋盘
        // load the 四边形 and 4Bomb resources; any other value reads the L-prefixed fields.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            // Planet index 1 and 2 select the first two open-level fields; every other value,
            // including 0, falls through to the third.
            if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
            {
                OpenGQ打开关卡 = GamePref.sInstance.GQOpen打开关卡;
            }
            else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
            {
                OpenGQ打开关卡 = GamePref.sInstance.GQOpen打开关卡2;
            }
            else
            {
                OpenGQ打开关卡 = GamePref.sInstance.GQOpen打开关卡3;
            }

            GQ关卡模式 = GamePref.sInstance.GQ关卡模式;
        }
        else
        {
            if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
            {
                OpenGQ打开关卡 = GamePref.sInstance.LGQOpen打开关卡;
            }
            else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
            {
                OpenGQ打开关卡 = GamePref.sInstance.LGQOpen打开关卡2;
            }
            else
            {
                OpenGQ打开关卡 = GamePref.sInstance.LGQOpen打开关卡3;
            }

            GQ关卡模式 = GamePref.sInstance.LGQ关卡模式;
        }

        GQ当前关卡关数 = GamePref.sInstance.GQ当前关卡关数;

    }

    /// <summary>
    /// 还原存储的棋盘
    /// </summary>
    public void HuanYuanCunChu还原存储的棋盘()
    {
        // index walks the saved string one character per cell, in the same order ArrayCunChu棋盘存储
        // writes it (i outer, j inner); with arrayY 8, cell [2,3] reads character 19. Each stored
        // value must therefore be a single digit, and the string must hold at least arrayX*arrayY
        // characters, or Substring throws.
        for (int index = 0, i = 0; i < arrayX; i++)
        {
            for (int j = 0; j < arrayY; j++)
            {
                // The mode is checked for every cell. Modes outside 1-3 (plain fields) or 5-7 (L
                // fields) leave the arrays as they were, and only the two bomb modes read zarray
                // back.
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                {
                    switch (GamePref.sInstance.GameMode游戏模式)
                    {
                        case 1:
                            darray[i, j] = int.Parse(GamePref.sInstance.ClassicModeDarray.Substring(index, 1));
                            carray[i, j] = int.Parse(GamePref.sInstance.ClassicModeCarray.Substring(index, 1));
                            break;
                        case 2:
                            darray[i, j] = int.Parse(GamePref.sInstance.BlockModeDarray.Substring(index, 1));
                            carray[i, j] = int.Parse(GamePref.sInstance.BlockModeCarray.Substring(index, 1));
                            break;
                        case 3:
                            darray[i, j] = int.Parse(GamePref.sInstance.BombModeDarray.Substring(index, 1));
                            carray[i, j] = int.Parse(GamePref.sInstance.BombModeCarray.Substring(index, 1));
                            zarray[i, j] = int.Parse(GamePref.sInstance.BombModeZarray.Substring(index, 1));
                            break;
                    }
                }
                else
                {
                    switch (GamePref.sInstance.GameMode游戏模式)
                    {
                        case 5:
                            darray[i, j] = int.Parse(GamePref.sInstance.LClassicModeDarray.Substring(index, 1));
                            carray[i, j] = int.Parse(GamePref.sInstance.LClassicModeCarray.Substring(index, 1));
                            break;
                        case 6:
                            darray[i, j] = int.Parse(GamePref.sInstance.LBlockModeDarray.Substring(index, 1));
                            carray[i, j] = int.Parse(GamePref.sInstance.LBlockModeCarray.Substring(index, 1));
                            break;
                        case 7:
                            darray[i, j] = int.Parse(GamePref.sInstance.LBombModeDarray.Substring(index, 1));
                            carray[i, j] = int.Parse(GamePref.sInstance.LBombModeCarray.Substring(index, 1));
                            zarray[i, j] = int.Parse(GamePref.sInstance.LBombModeZarray.Substring(index, 1));
                            break;
                    }
                }
                index++;
            }
        }

        // This second pass creates the scene objects. It must follow the parse so that carray is
        // filled for the material names. Only codes 1 and 2 spawn anything; obstacles and other
        // codes get no object here.
        for (int i = 0; i < arrayX; i++)
        {
            for (int j = 0; j < arrayY; j++)
            {
                if (darray[i, j] == 1)
                {
                    GameObject go;
                    Vector3 v;
                    if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                    {
                        // The material is set on the loaded prefab before Instantiate, so the new
                        // copy starts with the colour carray names; for example, carray 4 loads
                        // Materials/四边形4.
                        go = RENLAVO.DDResourcesDD.Load("Prefabs/NewItem") as GameObject;
                        go.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = RENLAVO.DDResourcesDD.Load(string.Format("Materials/四边形{0}", carray[i, j])) as Material;
                        v = Vector3.zero;
                    }
                    else
                    {
                        go = RENLAVO.DDResourcesDD.Load("Prefabs/NewLItem") as GameObject;
                        go.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = RENLAVO.DDResourcesDD.Load(string.Format("Materials/六边形{0}", carray[i, j])) as Material;
                        // Six-sided pieces get a 10-degree x rotation and four-sided pieces none;
                        // the rotation is applied further down by a zero-length DORotate.
                        v = new Vector3(10, 0);
                    }
                    go = Instantiate(go);
                    // The slot is found by name at index i*arrayY+j, so a slot with that name must
                    // exist and be active in the current scene.
                    go.transform.SetParent(GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform);
                    go.ddexSetLayer把父Layer赋给本对象及其子孙();
                    go.transform.localScale = Vector3.one * 1.2f;
                    go.transform.localPosition = Vector3.zero;
                    // Child 0 takes the colour number as its name and the root is named item
                    // (bombs below are named bomb). The darray and carray assignments after it
                    // leave both values as they were.
                    go.transform.GetChild(0).name = carray[i, j].ToString();

                    go.transform.DORotate(v, 0);

                    go.transform.name = "item";
                    darray[i, j] = 1;
                    carray[i, j] = carray[i, j];
                }
                else if (darray[i, j] == 2)
                {
                    GameObject go;
                    Vector3 v;
                    if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                    {
                        go = RENLAVO.DDResourcesDD.Load("Prefabs/4Bomb") as GameObject;
                        go.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = RENLAVO.DDResourcesDD.Load(string.Format("Materials/4Bomb{0}", carray[i, j])) as Material;
                        v = Vector3.zero;
                    }
                    else
                    {
                        go = RENLAVO.DDResourcesDD.Load("Prefabs/6Bomb") as GameObject;
                        go.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = RENLAVO.DDResourcesDD.Load(string.Format("Materials/6Bomb{0}", carray[i, j])) as Material;
                        v = new Vector3(10, 0);
                    }
                    go = Instantiate(go);
                    go.transform.SetParent(GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform);
                    go.ddexSetLayer把父Layer赋给本对象及其子孙();
                    go.transform.localScale = Vector3.one * 1.2f;
                    // Bombs sit at local z -30 instead of 0. Child 1's Text shows the counter as
                    // two digits, so 7 appears as 07.
                    go.transform.localPosition = new Vector3(0, 0, -30);

                    go.transform.GetChild(1).transform.GetComponent<Text>().text = zarray[i, j].ToString("00");
                    go.transform.DORotate(v, 0);
                    go.transform.name = "bomb";
                    darray[i, j] = 2;
                    carray[i, j] = carray[i, j];
                }
            }
        }
    }


    public void AddTime添加时间()
    {
        // The timer becomes 15 immediately; the coroutine only plays the +15 animation and then
        // restarts ChallengeMode's countdown.
        ChallengeMode.Instance.timer = 15;
        IsHui回到原来位置 = false;
        StartCoroutine(AddTime添加时间Time());
    }

    IEnumerator AddTime添加时间Time()
    {
        // Sequence: the label grows from 0 to full size in 0.5 s, then flies to the object named
        // Time while shrinking for 0.5 s and is destroyed, then Time pulses to 0.7 and back in
        // 0.15 s each. ChallengeMode.Time restarts only after about 1.3 s.
        GameObject go = RENLAVO.DDResourcesDD.Load("Prefabs/AddTime15") as GameObject;
        go = Instantiate(go);
        go.transform.SetParent(GameObject.Find("/Canvas").transform);
        go.transform.position = new Vector3(0, 1.5f, -2);
        go.transform.localScale = Vector3.zero;
        go.transform.DOScale(Vector3.one, 0.5f);
        // The siren stops as the animation starts, not when the countdown resumes.
        ChallengeMode.Instance.ChallengStopSiren();
        yield return new WaitForSeconds(0.5f);
        // Time is looked up after the first wait and must exist and be active then, because
        // GameObject.Find returns null otherwise.
        GameObject timeGo = GameObject.Find("Time");
        go.transform.DOMove(new Vector3(timeGo.transform.position.x, timeGo.transform.position.y, -2), 0.5f);
        go.transform.DOScale(Vector3.zero, 0.5f);
        Destroy(go.gameObject, 0.5f);
        yield return new WaitForSeconds(0.5f);
        timeGo.transform.DOScale(Vector3.one * 0.7f, 0.15f);
        yield return new WaitForSeconds(0.15f);
        timeGo.transform.DOScale(Vector3.one, 0.15f);
        // Started on this persistent object, so the countdown coroutine belongs to DontDestroy
        // rather than ChallengeMode and stops if this object is disabled or destroyed.
        StartCoroutine(ChallengeMode.Instance.Time());
    }


    public void AddBlock添加块()
    {
        IsHui回到原来位置 = false;
        StartCoroutine(AddBlock添加块Time());
    }
    IEnumerator AddBlock添加块Time()
    {
        // Plays the same 1.3 s animation as AddTime添加时间Time and flies to the same Time object, but
        // does not stop the siren. The block is added only at the end, through
        // GameManager.AddBlock.
        GameObject go = RENLAVO.DDResourcesDD.Load("Prefabs/AddBlock15") as GameObject;
        go = Instantiate(go);
        go.transform.SetParent(GameObject.Find("/Canvas").transform);
        go.transform.position = new Vector3(0, 1.5f, -2);
        go.transform.localScale = Vector3.zero;
        go.transform.DOScale(Vector3.one, 0.5f);
        yield return new WaitForSeconds(0.5f);
        GameObject timeGo = GameObject.Find("Time");
        go.transform.DOMove(new Vector3(timeGo.transform.position.x, timeGo.transform.position.y, -2), 0.5f);
        go.transform.DOScale(Vector3.zero, 0.5f);
        Destroy(go.gameObject, 0.5f);
        yield return new WaitForSeconds(0.5f);
        timeGo.transform.DOScale(Vector3.one * 0.7f, 0.15f);
        yield return new WaitForSeconds(0.15f);
        timeGo.transform.DOScale(Vector3.one, 0.15f);
        GameManager.Instance.AddBlock();
    }

    public void ItemArrayCunChu棋子存储()
    {
        // All three flags start at 1 and drop to 0 when GameManager's matching itemArray flag is
        // true; isCreateThree是否产生三个棋子 then forces all three to 0. For example, itemArray2 true and
        // isCreateThree false gives 1,0,1.
        IsItemArray1 = 1;
        IsItemArray2 = 1;
        IsItemArray3 = 1;

        if (GameManager.Instance.itemArray1)
        {
            IsItemArray1 = 0;
        }
        if (GameManager.Instance.itemArray2)
        {
            IsItemArray2 = 0;
        }
        if (GameManager.Instance.itemArray3)
        {
            IsItemArray3 = 0;
        }

        if (GameManager.Instance.isCreateThree是否产生三个棋子)
        {
            IsItemArray1 = 0;
            IsItemArray2 = 0;
            IsItemArray3 = 0;
        }

        // Shapes and lists are copied from CreateItem whatever the flags above say.
        ItemArray形状1 = CreateItem.Instance.ItemArray形状1;
        ItemArray形状2 = CreateItem.Instance.ItemArray形状2;
        ItemArray形状3 = CreateItem.Instance.ItemArray形状3;

        // The strings are reset before the loops so that text from an earlier save is not appended
        // to.
        ItemArray1 = string.Empty;
        ItemArray2 = string.Empty;
        ItemArray3 = string.Empty;
        for (int i = 0; i < CreateItem.Instance.ItemArray1.Count; i++)
        {
            ItemArray1 += CreateItem.Instance.ItemArray1[i];
        }
        for (int i = 0; i < CreateItem.Instance.ItemArray2.Count; i++)
        {
            ItemArray2 += CreateItem.Instance.ItemArray2[i];
        }
        for (int i = 0; i < CreateItem.Instance.ItemArray3.Count; i++)
        {
            ItemArray3 += CreateItem.Instance.ItemArray3[i];
        }


        // This switch keys on the mode alone: 1-3 write the plain fields and 5-7 the L-prefixed
        // fields; any other mode stores nothing.
        switch (GamePref.sInstance.GameMode游戏模式)
        {
            case 1:
                GamePref.sInstance.ClassicIsItemArray1 = IsItemArray1;
                GamePref.sInstance.ClassicIsItemArray2 = IsItemArray2;
                GamePref.sInstance.ClassicIsItemArray3 = IsItemArray3;
                GamePref.sInstance.ClassicItemArray1 = ItemArray1;
                GamePref.sInstance.ClassicItemArray2 = ItemArray2;
                GamePref.sInstance.ClassicItemArray3 = ItemArray3;
                GamePref.sInstance.ClassicItemArray形状1 = ItemArray形状1;
                GamePref.sInstance.ClassicItemArray形状2 = ItemArray形状2;
                GamePref.sInstance.ClassicItemArray形状3 = ItemArray形状3;
                break;

            case 2:
                GamePref.sInstance.BlockIsItemArray1 = IsItemArray1;
                GamePref.sInstance.BlockIsItemArray2 = IsItemArray2;
                GamePref.sInstance.BlockIsItemArray3 = IsItemArray3;
                GamePref.sInstance.BlockItemArray1 = ItemArray1;
                GamePref.sInstance.BlockItemArray2 = ItemArray2;
                GamePref.sInstance.BlockItemArray3 = ItemArray3;
                GamePref.sInstance.BlockItemArray形状1 = ItemArray形状1;
                GamePref.sInstance.BlockItemArray形状2 = ItemArray形状2;
                GamePref.sInstance.BlockItemArray形状3 = ItemArray形状3;
                break;

            case 3:
                GamePref.sInstance.BombIsItemArray1 = IsItemArray1;
                GamePref.sInstance.BombIsItemArray2 = IsItemArray2;
                GamePref.sInstance.BombIsItemArray3 = IsItemArray3;
                GamePref.sInstance.BombItemArray1 = ItemArray1;
                GamePref.sInstance.BombItemArray2 = ItemArray2;
                GamePref.sInstance.BombItemArray3 = ItemArray3;
                GamePref.sInstance.BombItemArray形状1 = ItemArray形状1;
                GamePref.sInstance.BombItemArray形状2 = ItemArray形状2;
                GamePref.sInstance.BombItemArray形状3 = ItemArray形状3;
                break;
            case 5:
                GamePref.sInstance.LClassicIsItemArray1 = IsItemArray1;
                GamePref.sInstance.LClassicIsItemArray2 = IsItemArray2;
                GamePref.sInstance.LClassicIsItemArray3 = IsItemArray3;
                GamePref.sInstance.LClassicItemArray1 = ItemArray1;
                GamePref.sInstance.LClassicItemArray2 = ItemArray2;
                GamePref.sInstance.LClassicItemArray3 = ItemArray3;
                GamePref.sInstance.LClassicItemArray形状1 = ItemArray形状1;
                GamePref.sInstance.LClassicItemArray形状2 = ItemArray形状2;
                GamePref.sInstance.LClassicItemArray形状3 = ItemArray形状3;
                break;

            case 6:
                GamePref.sInstance.LBlockIsItemArray1 = IsItemArray1;
                GamePref.sInstance.LBlockIsItemArray2 = IsItemArray2;
                GamePref.sInstance.LBlockIsItemArray3 = IsItemArray3;
                GamePref.sInstance.LBlockItemArray1 = ItemArray1;
                GamePref.sInstance.LBlockItemArray2 = ItemArray2;
                GamePref.sInstance.LBlockItemArray3 = ItemArray3;
                GamePref.sInstance.LBlockItemArray形状1 = ItemArray形状1;
                GamePref.sInstance.LBlockItemArray形状2 = ItemArray形状2;
                GamePref.sInstance.LBlockItemArray形状3 = ItemArray形状3;
                break;

            case 7:
                GamePref.sInstance.LBombIsItemArray1 = IsItemArray1;
                GamePref.sInstance.LBombIsItemArray2 = IsItemArray2;
                GamePref.sInstance.LBombIsItemArray3 = IsItemArray3;
                GamePref.sInstance.LBombItemArray1 = ItemArray1;
                GamePref.sInstance.LBombItemArray2 = ItemArray2;
                GamePref.sInstance.LBombItemArray3 = ItemArray3;
                GamePref.sInstance.LBombItemArray形状1 = ItemArray形状1;
                GamePref.sInstance.LBombItemArray形状2 = ItemArray形状2;
                GamePref.sInstance.LBombItemArray形状3 = ItemArray形状3;
                break;
        }
    }


    /// <summary>
    /// Saves the whole board. The pending pieces are stored first, then each cell's state, colour
    /// and bomb counter (an obstacle's value and flip count).
    /// </summary>
    public void ArrayCunChu棋盘存储()
    {
        //循环棋盘所有的格子,记录每格状态和颜色
        ItemArrayCunChu棋子存储();
        for (int i = 0; i < arrayX; i++)
        {
            for (int j = 0; j < arrayY; j++)
            {
                // The bomb counter is copied from GameManager.barray only for bomb cells, an
                // obstacle's flip count (below) only for obstacle cells. Other cells keep their
                // earlier zarray value.
                if (GameManager.Instance.darray[i, j] == 2)
                {
                    zarray[i, j] = GameManager.Instance.barray[i, j];
                }
                // GameManager's 12 is saved as 9 and every other code is copied unchanged; a
                // two-digit 12 would not fit HuanYuanCunChu还原存储的棋盘's one-character-per-cell read.
                if (GameManager.Instance.darray[i, j] != 12)
                {
                    darray[i, j] = GameManager.Instance.darray[i, j];
                }
                else
                {
                    darray[i, j] = 9;
                }
                // Colour is copied for every cell first and then replaced for obstacles, so the
                // order of these steps decides what an obstacle stores.
                carray[i, j] = GameManager.Instance.carray[i, j];
                if (GameManager.Instance.darray[i, j] == 3)
                {
                    // Obstacle values come from the ZhangAiItem on child 1 of the cell's slot, so
                    // that object must be in the current scene when saving.
                    ZhangAiItem za = GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform.GetChild(1).GetComponent<ZhangAiItem>();
                    carray[i, j] = za.za障碍翻转值;
                    zarray[i, j] = za.za障碍翻转次数;
                }
            }
        }
        // Before the new strings are built, this step empties the mode's saved strings and copies
        // the placement counter and score from GameManager. With a mode outside 1-3 or 5-7,
        // nothing is written here or in the switch further down.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            switch (GamePref.sInstance.GameMode游戏模式)
            {
                case 1:
                    GamePref.sInstance.ClassicModeDarray = string.Empty;
                    GamePref.sInstance.ClassicModeCarray = string.Empty;
                    GamePref.sInstance.ClassicItemNum = GameManager.Instance.Index放置三次产生新棋子;
                    GamePref.sInstance.ClassicScore存储分数 = GameManager.Instance.Score分数;
                    break;

                case 2:
                    GamePref.sInstance.BlockModeDarray = string.Empty;
                    GamePref.sInstance.BlockModeCarray = string.Empty;
                    GamePref.sInstance.BlockItemNum = GameManager.Instance.Index放置三次产生新棋子;
                    GamePref.sInstance.BlockScore存储分数 = GameManager.Instance.Score分数;
                    break;

                case 3:
                    GamePref.sInstance.BombModeDarray = string.Empty;
                    GamePref.sInstance.BombModeCarray = string.Empty;
                    GamePref.sInstance.BombModeZarray = string.Empty;
                    GamePref.sInstance.BombItemNum = GameManager.Instance.Index放置三次产生新棋子;
                    GamePref.sInstance.BombScore存储分数 = GameManager.Instance.Score分数;
                    break;
            }
        }
        else
        {
            switch (GamePref.sInstance.GameMode游戏模式)
            {
                case 5:
                    GamePref.sInstance.LClassicModeDarray = string.Empty;
                    GamePref.sInstance.LClassicModeCarray = string.Empty;
                    GamePref.sInstance.LClassicItemNum = GameManager.Instance.Index放置三次产生新棋子;
                    GamePref.sInstance.LClassicScore存储分数 = GameManager.Instance.Score分数;
                    break;

                case 6:
                    GamePref.sInstance.LBlockModeDarray = string.Empty;
                    GamePref.sInstance.LBlockModeCarray = string.Empty;
                    GamePref.sInstance.LBlockItemNum = GameManager.Instance.Index放置三次产生新棋子;
                    GamePref.sInstance.LBlockScore存储分数 = GameManager.Instance.Score分数;
                    break;

                case 7:
                    GamePref.sInstance.LBombModeDarray = string.Empty;
                    GamePref.sInstance.LBombModeCarray = string.Empty;
                    GamePref.sInstance.LBombModeZarray = string.Empty;
                    GamePref.sInstance.LBombItemNum = GameManager.Instance.Index放置三次产生新棋子;
                    GamePref.sInstance.LBombScore存储分数 = GameManager.Instance.Score分数;
                    break;
            }
        }
        // Each Append writes the int's decimal digits. For example, a 2x2 board with darray 1,0 /
        // 2,12 gives sb1 "1029" after the 12-to-9 step above.
        StringBuilder sb1 = new StringBuilder();
        StringBuilder sb2 = new StringBuilder();
        StringBuilder sb3 = new StringBuilder();

        for (int i = 0; i < arrayX; i++)
        {
            for (int j = 0; j < arrayY; j++)
            {
                sb1.Append(darray[i, j]);
                sb2.Append(carray[i, j]);
                // zarray is always built, but only the bomb and blocks modes store it.
                sb3.Append(zarray[i, j]);
            }
        }
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            switch (GamePref.sInstance.GameMode游戏模式)
            {
                case 1:
                    GamePref.sInstance.ClassicModeDarray = sb1.ToString();
                    GamePref.sInstance.ClassicModeCarray = sb2.ToString();
                    break;

                case 2:
                    GamePref.sInstance.BlockModeDarray = sb1.ToString();
                    GamePref.sInstance.BlockModeCarray = sb2.ToString();
                    GamePref.sInstance.BlockModeZarray = sb3.ToString();
                    break;

                case 3:
                    GamePref.sInstance.BombModeDarray = sb1.ToString();
                    GamePref.sInstance.BombModeCarray = sb2.ToString();
                    GamePref.sInstance.BombModeZarray = sb3.ToString();
                    break;
            }
        }
        else
        {
            switch (GamePref.sInstance.GameMode游戏模式)
            {
                case 5:
                    GamePref.sInstance.LClassicModeDarray = sb1.ToString();
                    GamePref.sInstance.LClassicModeCarray = sb2.ToString();
                    break;

                case 6:
                    GamePref.sInstance.LBlockModeDarray = sb1.ToString();
                    GamePref.sInstance.LBlockModeCarray = sb2.ToString();
                    GamePref.sInstance.LBlockModeZarray = sb3.ToString();
                    break;

                case 7:
                    GamePref.sInstance.LBombModeDarray = sb1.ToString();
                    GamePref.sInstance.LBombModeCarray = sb2.ToString();
                    GamePref.sInstance.LBombModeZarray = sb3.ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// 当游戏结束的时候，将cunchu存储清空
    /// </summary>
    public void Clear清空棋盘()
    {
        // Unlike ArrayCunChu棋盘存储, this resets the saved score to 0, but it still copies the
        // placement counter from GameManager.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            switch (GamePref.sInstance.GameMode游戏模式)
            {
                case 1:
                    GamePref.sInstance.ClassicModeDarray = string.Empty;
                    GamePref.sInstance.ClassicModeCarray = string.Empty;
                    GamePref.sInstance.ClassicItemNum = GameManager.Instance.Index放置三次产生新棋子;
                    GamePref.sInstance.ClassicScore存储分数 = 0;
                    break;

                case 2:
                    GamePref.sInstance.BlockModeDarray = string.Empty;
                    GamePref.sInstance.BlockModeCarray = string.Empty;
                    GamePref.sInstance.BlockItemNum = GameManager.Instance.Index放置三次产生新棋子;
                    GamePref.sInstance.BlockScore存储分数 = 0;
                    break;

                case 3:
                    GamePref.sInstance.BombModeDarray = string.Empty;
                    GamePref.sInstance.BombModeCarray = string.Empty;
                    GamePref.sInstance.BombModeZarray = string.Empty;
                    GamePref.sInstance.BombItemNum = GameManager.Instance.Index放置三次产生新棋子;
                    GamePref.sInstance.BombScore存储分数 = 0;
                    break;
            }
        }
        else
        {
            switch (GamePref.sInstance.GameMode游戏模式)
            {
                case 5:
                    GamePref.sInstance.LClassicModeDarray = string.Empty;
                    GamePref.sInstance.LClassicModeCarray = string.Empty;
                    GamePref.sInstance.LClassicItemNum = GameManager.Instance.Index放置三次产生新棋子;
                    GamePref.sInstance.LClassicScore存储分数 = 0;
                    break;

                case 6:
                    GamePref.sInstance.LBlockModeDarray = string.Empty;
                    GamePref.sInstance.LBlockModeCarray = string.Empty;
                    GamePref.sInstance.LBlockItemNum = GameManager.Instance.Index放置三次产生新棋子;
                    GamePref.sInstance.LBlockScore存储分数 = 0;
                    break;

                case 7:
                    GamePref.sInstance.LBombModeDarray = string.Empty;
                    GamePref.sInstance.LBombModeCarray = string.Empty;
                    GamePref.sInstance.LBombModeZarray = string.Empty;
                    GamePref.sInstance.LBombItemNum = GameManager.Instance.Index放置三次产生新棋子;
                    GamePref.sInstance.LBombScore存储分数 = 0;
                    break;
            }
        }

        #region  清空所有棋子
        // The pending pieces are cleared in memory and then written over the mode's saved piece
        // fields, using the same mode numbers as ItemArrayCunChu棋子存储.
        IsItemArray1 = 0;
        IsItemArray2 = 0;
        IsItemArray3 = 0;
        ItemArray1 = string.Empty;
        ItemArray2 = string.Empty;
        ItemArray3 = string.Empty;
        ItemArray形状1 = 0;
        ItemArray形状2 = 0;
        ItemArray形状3 = 0;
        switch (GamePref.sInstance.GameMode游戏模式)
        {
            case 1:
                GamePref.sInstance.ClassicIsItemArray1 = IsItemArray1;
                GamePref.sInstance.ClassicIsItemArray2 = IsItemArray2;
                GamePref.sInstance.ClassicIsItemArray3 = IsItemArray3;
                GamePref.sInstance.ClassicItemArray1 = ItemArray1;
                GamePref.sInstance.ClassicItemArray2 = ItemArray2;
                GamePref.sInstance.ClassicItemArray3 = ItemArray3;
                GamePref.sInstance.ClassicItemArray形状1 = ItemArray形状1;
                GamePref.sInstance.ClassicItemArray形状2 = ItemArray形状2;
                GamePref.sInstance.ClassicItemArray形状3 = ItemArray形状3;
                break;

            case 2:
                GamePref.sInstance.BlockIsItemArray1 = IsItemArray1;
                GamePref.sInstance.BlockIsItemArray2 = IsItemArray2;
                GamePref.sInstance.BlockIsItemArray3 = IsItemArray3;
                GamePref.sInstance.BlockItemArray1 = ItemArray1;
                GamePref.sInstance.BlockItemArray2 = ItemArray2;
                GamePref.sInstance.BlockItemArray3 = ItemArray3;
                GamePref.sInstance.BlockItemArray形状1 = ItemArray形状1;
                GamePref.sInstance.BlockItemArray形状2 = ItemArray形状2;
                GamePref.sInstance.BlockItemArray形状3 = ItemArray形状3;
                break;

            case 3:
                GamePref.sInstance.BombIsItemArray1 = IsItemArray1;
                GamePref.sInstance.BombIsItemArray2 = IsItemArray2;
                GamePref.sInstance.BombIsItemArray3 = IsItemArray3;
                GamePref.sInstance.BombItemArray1 = ItemArray1;
                GamePref.sInstance.BombItemArray2 = ItemArray2;
                GamePref.sInstance.BombItemArray3 = ItemArray3;
                GamePref.sInstance.BombItemArray形状1 = ItemArray形状1;
                GamePref.sInstance.BombItemArray形状2 = ItemArray形状2;
                GamePref.sInstance.BombItemArray形状3 = ItemArray形状3;
                break;

            case 5:
                GamePref.sInstance.LClassicIsItemArray1 = IsItemArray1;
                GamePref.sInstance.LClassicIsItemArray2 = IsItemArray2;
                GamePref.sInstance.LClassicIsItemArray3 = IsItemArray3;
                GamePref.sInstance.LClassicItemArray1 = ItemArray1;
                GamePref.sInstance.LClassicItemArray2 = ItemArray2;
                GamePref.sInstance.LClassicItemArray3 = ItemArray3;
                GamePref.sInstance.LClassicItemArray形状1 = ItemArray形状1;
                GamePref.sInstance.LClassicItemArray形状2 = ItemArray形状2;
                GamePref.sInstance.LClassicItemArray形状3 = ItemArray形状3;
                break;

            case 6:
                GamePref.sInstance.LBlockIsItemArray1 = IsItemArray1;
                GamePref.sInstance.LBlockIsItemArray2 = IsItemArray2;
                GamePref.sInstance.LBlockIsItemArray3 = IsItemArray3;
                GamePref.sInstance.LBlockItemArray1 = ItemArray1;
                GamePref.sInstance.LBlockItemArray2 = ItemArray2;
                GamePref.sInstance.LBlockItemArray3 = ItemArray3;
                GamePref.sInstance.LBlockItemArray形状1 = ItemArray形状1;
                GamePref.sInstance.LBlockItemArray形状2 = ItemArray形状2;
                GamePref.sInstance.LBlockItemArray形状3 = ItemArray形状3;
                break;

            case 7:
                GamePref.sInstance.LBombIsItemArray1 = IsItemArray1;
                GamePref.sInstance.LBombIsItemArray2 = IsItemArray2;
                GamePref.sInstance.LBombIsItemArray3 = IsItemArray3;
                GamePref.sInstance.LBombItemArray1 = ItemArray1;
                GamePref.sInstance.LBombItemArray2 = ItemArray2;
                GamePref.sInstance.LBombItemArray3 = ItemArray3;
                GamePref.sInstance.LBombItemArray形状1 = ItemArray形状1;
                GamePref.sInstance.LBombItemArray形状2 = ItemArray形状2;
                GamePref.sInstance.LBombItemArray形状3 = ItemArray形状3;
                break;
        }
        #endregion
    }

    /// <summary>
    /// 随机消除5块
    /// </summary>
    public void SuiJi随机减少五个块()
    {
        GamePool.MusicSuiJi随机消除五个();
        Instance.IsHui回到原来位置 = false;
        GamePref.sInstance.TimePause时间暂停 = 0;
        // temp1 and temp2 are parallel lists, so entry k is the cell [temp1[k], temp2[k]]. Only
        // cells whose GameManager darray is 1 and whose zarray is not 1 become candidates.
        List<int> temp1 = new List<int>();
        List<int> temp2 = new List<int>();
        for (int i = 0; i < GamePref.sInstance.Array数组X; i++)
        {
            for (int j = 0; j < GamePref.sInstance.Array数组Y; j++)
            {
                if (GameManager.Instance.darray[i, j] == 1 && GameManager.Instance.zarray[i, j] != 1)
                {
                    temp1.Add(i);
                    temp2.Add(j);
                }
            }

        }
        List<int> arrayTemp = new List<int>();
        // tempRan ends up as the smaller of 5 and the candidate count: 3 candidates removes all 3,
        // 12 removes 5, and 0 removes none without calling RanList.
        int tempRan = 5;
        if (temp1.Count >= 5)
        {
            tempRan = 5;
        }
        else
        {
            tempRan = temp1.Count;
        }
        // Each RanList call adds one new distinct index below the candidate count, so after
        // tempRan calls the first tempRan entries of ranlist are all different.
        for (int i = 0; i < tempRan; i++)
        {
            RanList(temp1.Count);
        }
        for (int i = 0; i < tempRan; i++)
        {
            arrayTemp.Add(ranlist[i]);

        }

        for (int i = 0; i < arrayTemp.Count; i++)
        {

            // For each chosen cell, a GamePool effect is placed at the slot's position at z -3
            // under this object and GameManager's darray and carray for the cell are set to 0. The
            // slot's child 1 is destroyed at the end of the frame, and the effect after 1 s.
            GameObject tempGo = GamePool.leilizi(this);
            GameObject tempSlot = GameObject.Find(string.Format("slot{0}", temp1[arrayTemp[i]] * GamePref.sInstance.Array数组Y + temp2[arrayTemp[i]]));
            tempGo.transform.SetParent(transform);
            tempGo.transform.localScale = Vector3.one;
            tempGo.transform.position = new Vector3(tempSlot.transform.position.x, tempSlot.transform.position.y, -3);
            GameManager.Instance.darray[temp1[arrayTemp[i]], temp2[arrayTemp[i]]] = 0;
            GameManager.Instance.carray[temp1[arrayTemp[i]], temp2[arrayTemp[i]]] = 0;
            Destroy(tempSlot.transform.GetChild(1).gameObject);
            Destroy(tempGo.gameObject, 1);
        }
        // Emptied so that the next call starts with no picks.
        ranlist.Clear();
        // AddTime添加时间 sets the timer to 15 before IsFail是否失败 is called, whereas AddBlock添加块's
        // blocks arrive only after its 1.3 s animation, after the failure check has already run.
        if (SlotPanel.Instance.isBlock && GameManager.Instance.blockNum <= 0)
        {
            AddBlock添加块();
        }
        if (ChallengeMode.Instance.isTime是否是时间模式 && ChallengeMode.Instance.timer <= 0)
        {
            AddTime添加时间();
        }
        GameManager.Instance.IsFail是否失败(true);
    }
    /// <summary>
    /// Draws from 0 to arrListXCount-1, because Random.Range's int maximum is exclusive, and calls
    /// itself again on a repeat until an unused index comes up. Callers must ask for no more
    /// distinct picks than arrListXCount, which SuiJi's limit ensures; with 5 candidates, the fifth
    /// pick succeeds with a 1-in-5 chance per try.
    /// </summary>
    void RanList(int arrListXCount)
    {
        int tempA = 0;
        tempA = Random.Range(0, arrListXCount);
        if (ranlist.Contains(tempA))
        {
            RanList(arrListXCount);
        }
        else
        {
            ranlist.Add(tempA);
        }
    }

    public void GameOver游戏过关()
    {
        bool ishave = false;
        // Scans every loaded scene, including additively loaded ones, so GameOver is pushed only
        // when no loaded scene has that name; repeat calls while it is open do nothing.
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            if (SceneManager.GetSceneAt(i).name == "GameOver")
            {
                ishave = true;
            }
        }
        DDLog.Log(ishave);
        if (!ishave)
        {
            DDLoadLevel.PushScene("GameOver");
        }
    }

    #region UI显示
    public void PlayGame看广告继续游戏()
    {
        // Only modes 1 and 2 switch a ChallengeMode check back on; this switch never sets a flag
        // to false.
        switch (CurrentGQMBS当前关卡模式)
        {
            case 1:
                ChallengeMode.Instance.is是否需要判断M = true;
                break;

            case 2:
                ChallengeMode.Instance.is是否需要判断Bomb = true;
                break;
        }
    }

    /// <summary>
    /// 显示金币数
    /// </summary>
    public void ShowMainCoinNum显示首页金币数()
    {
        // Only the Main and Challenge scenes update a coin label, each at its own path; in any
        // other scene nothing happens.
        if (SceneManager.GetActiveScene().name == "Main")
        {
            Text coinText = GameObject.Find("/Canvas/BG/Tittle/coin金币/Text").GetComponent<Text>();
            coinText.text = GamePref.sInstance.Coin金币数.ToString();
        }
        else if (SceneManager.GetActiveScene().name == "Challenge")
        {
            Text coinText = GameObject.Find("/Canvas/BG/coin金币/Text").GetComponent<Text>();
            coinText.text = GamePref.sInstance.Coin金币数.ToString();
        }
    }

    /// <summary>
    /// 显示游戏里面的道具
    /// </summary>
    public void ShowProp显示道具状态(int PropIndex)
    {
        // Runs only in the Game scene. When the prop count is 0 or less, the 广告 child is shown,
        // the count is hidden and the panel image's alpha is set to 0 by a zero-length DOFade; a
        // positive count does the reverse and writes the number. PropIndex outside 1-3 does
        // nothing.
        if (SceneManager.GetActiveScene().name == "Game")
        {
            GameObject go1;
            GameObject go2;
            GameObject go3;
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                switch (PropIndex)
                {
                    case 1:
                        go1 = GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ道具数量panel/LJ广告");
                        go2 = GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ道具数量panel/LJ道具数量");
                        go3 = GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ道具数量panel");
                        if (GamePref.sInstance.HSZ回收站道具数量 <= 0)
                        {
                            go1.gameObject.SetActive(true);
                            go2.gameObject.SetActive(false);
                            go3.GetComponent<Image>().DOFade(0, 0);
                        }
                        else
                        {
                            go1.gameObject.SetActive(false);
                            go2.gameObject.SetActive(true);
                            go3.GetComponent<Image>().DOFade(1, 0);
                            go2.GetComponent<Text>().text = GamePref.sInstance.HSZ回收站道具数量.ToString();
                        }
                        break;
                    case 2:
                        go1 = GameObject.Find("/Canvas/BG/DaoJu单消/CZ道具数量panel/CZ广告");
                        go2 = GameObject.Find("/Canvas/BG/DaoJu单消/CZ道具数量panel/CZ道具数量");
                        go3 = GameObject.Find("/Canvas/BG/DaoJu单消/CZ道具数量panel");
                        if (GamePref.sInstance.CZ锤子道具数量 <= 0)
                        {
                            go1.gameObject.SetActive(true);
                            go2.gameObject.SetActive(false);
                            go3.GetComponent<Image>().DOFade(0, 0);
                        }
                        else
                        {
                            go1.gameObject.SetActive(false);
                            go2.gameObject.SetActive(true);
                            go3.GetComponent<Image>().DOFade(1, 0);
                            go2.GetComponent<Text>().text = GamePref.sInstance.CZ锤子道具数量.ToString();
                        }
                        break;
                    case 3:
                        go1 = GameObject.Find("/Canvas/BG/DaoJU撤销/JT道具数量panel/JT广告");
                        go2 = GameObject.Find("/Canvas/BG/DaoJU撤销/JT道具数量panel/JT道具数量");
                        go3 = GameObject.Find("/Canvas/BG/DaoJU撤销/JT道具数量panel");
                        if (GamePref.sInstance.CX撤销道具数量 <= 0)
                        {
                            go1.gameObject.SetActive(true);
                            go2.gameObject.SetActive(false);
                            go3.GetComponent<Image>().DOFade(0, 0);
                        }
                        else
                        {
                            go1.gameObject.SetActive(false);
                            go2.gameObject.SetActive(true);
                            go3.GetComponent<Image>().DOFade(1, 0);
                            go2.GetComponent<Text>().text = GamePref.sInstance.CX撤销道具数量.ToString();
                        }
                        break;
                }
            }
            else
            {
                // Six-sided boards use the same path for prop 1 but the L-prefixed panels for
                // props 2 and 3.
                switch (PropIndex)
                {
                    case 1:
                        go1 = GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ道具数量panel/LJ广告");
                        go2 = GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ道具数量panel/LJ道具数量");
                        go3 = GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ道具数量panel");
                        if (GamePref.sInstance.HSZ回收站道具数量 <= 0)
                        {
                            go1.gameObject.SetActive(true);
                            go2.gameObject.SetActive(false);
                            go3.GetComponent<Image>().DOFade(0, 0);
                        }
                        else
                        {
                            go1.gameObject.SetActive(false);
                            go2.gameObject.SetActive(true);
                            go3.GetComponent<Image>().DOFade(1, 0);
                            go2.GetComponent<Text>().text = GamePref.sInstance.HSZ回收站道具数量.ToString();
                        }
                        break;
                    case 2:
                        go1 = GameObject.Find("/Canvas/BG/LDaoJu单消/CZ道具数量panel/CZ广告");
                        go2 = GameObject.Find("/Canvas/BG/LDaoJu单消/CZ道具数量panel/CZ道具数量");
                        go3 = GameObject.Find("/Canvas/BG/LDaoJu单消/CZ道具数量panel");
                        if (GamePref.sInstance.CZ锤子道具数量 <= 0)
                        {
                            go1.gameObject.SetActive(true);
                            go2.gameObject.SetActive(false);
                            go3.GetComponent<Image>().DOFade(0, 0);
                        }
                        else
                        {
                            go1.gameObject.SetActive(false);
                            go2.gameObject.SetActive(true);
                            go3.GetComponent<Image>().DOFade(1, 0);
                            go2.GetComponent<Text>().text = GamePref.sInstance.CZ锤子道具数量.ToString();
                        }
                        break;
                    case 3:
                        go1 = GameObject.Find("/Canvas/BG/LDaoJU撤销/JT道具数量panel/JT广告");
                        go2 = GameObject.Find("/Canvas/BG/LDaoJU撤销/JT道具数量panel/JT道具数量");
                        go3 = GameObject.Find("/Canvas/BG/LDaoJU撤销/JT道具数量panel");
                        if (GamePref.sInstance.CX撤销道具数量 <= 0)
                        {
                            go1.gameObject.SetActive(true);
                            go2.gameObject.SetActive(false);
                            go3.GetComponent<Image>().DOFade(0, 0);
                        }
                        else
                        {
                            go1.gameObject.SetActive(false);
                            go2.gameObject.SetActive(true);
                            go3.GetComponent<Image>().DOFade(1, 0);
                            go2.GetComponent<Text>().text = GamePref.sInstance.CX撤销道具数量.ToString();
                        }
                        break;
                }
            }
        }
    }
    /// <summary>
    /// 禁止撤销道具的使用
    /// </summary>
    public void StopCheXiao禁止撤销使用()
    {
        DaoJuManager.Instance.StopCX撤销道具的使用();
    }
    /// <summary>
    /// 首页签到方法
    /// </summary>
    public void SignIn遮罩()
    {
        // Activates SingIn遮罩 and swaps the material on SignIn's child 0 to Materials/lihezhezhao,
        // both under /Canvas/BG/Tittle, the same root as the Main scene's coin label.
        GameObject go1 = GameObject.Find("/Canvas/BG/Tittle/SingIn遮罩");
        go1.gameObject.SetActive(true);
        GameObject go2 = GameObject.Find("/Canvas/BG/Tittle/SignIn");
        go2.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = RENLAVO.DDResourcesDD.Load(string.Format("Materials/lihezhezhao")) as Material;
    }
    /// <summary>
    /// 是否允许拖拽方法
    /// </summary>
    /// <param name="aone"></param>
    /// <returns></returns>
    public bool isYunXu是否允许被拖拽方法(int aone)
    {
        // Lets one piece be dragged at a time. If the requested piece's flag is true, the other
        // two flags are cleared and true is returned; if it is false, false is returned and
        // nothing changes. For example, from all true, asking for 2 returns true and leaves F,T,F,
        // and asking for 1 next returns false until AllCanClick runs. Any other aone returns true
        // without touching the flags.
        bool is允许 = true;
        switch (aone)
        {
            case 1:
                if (!isclickitem1)
                {
                    is允许 = false;
                }
                else
                {
                    isclickitem1 = true; isclickitem2 = false; isclickitem3 = false;
                    is允许 = true;
                }
                break;
            case 2:
                if (!isclickitem2)
                {
                    is允许 = false;
                }
                else
                {
                    isclickitem2 = true; isclickitem1 = false; isclickitem3 = false;
                    is允许 = true;
                }
                break;
            case 3:
                if (!isclickitem3)
                {
                    is允许 = false;
                }
                else
                {
                    isclickitem3 = true; isclickitem1 = false; isclickitem2 = false;
                    is允许 = true;
                }
                break;
        }
        return is允许;
    }

    public void AllCanClick()
    {
        // Lifts the lock, so the next isYunXu是否允许被拖拽方法 call succeeds for any piece.
        isclickitem1 = true; isclickitem2 = true; isclickitem3 = true;
    }
    #endregion
    #endregion



    public void TargetHelp指引调用目标分()
    {
        // The arguments are read at call time and the coroutine runs on this persistent object, so
        // helptgt, helpwupinMode and helpmodeindex must be set before calling.
        StartCoroutine(SlotPanel.Instance.Target实例化目标分(helptgt, helpwupinMode, helpmodeindex));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
