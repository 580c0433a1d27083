/*
 * Generates, places and restores the game pieces offered in up to three slots below the board,
 * keeping each slot's piece values and layout in lists that other code can read. A new round goes
 * from Randomfunction随机方法 through ItemArray棋子数组, which draws weighted values and a layout, to
 * CreateItem创建棋子, which instantiates and positions each piece. HuanYuanItem还原棋子 rebuilds the same
 * slots from strings held in GamePref, where each character is one piece's value. Start must run
 * first: it finds the three rotate panels that every placement reads, and it picks the square or
 * hexagon piece set. ChongXin重新生成棋子 clears the piece panel and deals a new round.
 */
using RENLAVO;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// A single component on the "BG" object; other code reaches it through Instance.
/// </summary>
public class CreateItem : MonoBehaviour
{


    /// <summary>
    /// Cached on the first read of Instance and reused after that.
    /// </summary>
    private static CreateItem _instance;
    /// <summary>
    /// Last value used to choose between a single piece (1) and a pair (2) for a slot.
    /// </summary>
    public int ranItem;
    /// <summary>
    /// Value of the first or only piece from the latest draw, in the range 1 to 7.
    /// </summary>
    public int ranNum1;
    /// <summary>
    /// Value of the second piece of a pair; set to 0 for a single, so that recording a slot skips
    /// it.
    /// </summary>
    public int ranNum2;
    /// <summary>
    /// Parent of every created piece; it must be found before CreateItem创建棋子 runs.
    /// </summary>
    private GameObject itemPanel装棋子;

    /// <summary>
    /// When 1, one randomly chosen slot in a non-classic round is limited to a single piece.
    /// </summary>
    public int is根据空位数产生棋子;
    /// <summary>
    /// Exclusive upper bound for the pair layout draw: 3 gives layouts 1 to 2 for squares, and 4
    /// gives layouts 1 to 3 for hexagons.
    /// </summary>
    private int itemNum棋子形状;
    /// <summary>
    /// The three rotate panels: the third one's local position is the reference for all piece
    /// placement, and each is shown only while its slot holds a pair.
    /// </summary>
    private GameObject rotateGameObject1;
    private GameObject rotateGameObject2;
    private GameObject rotateGameObject3;
    /// <summary>
    /// Local coordinates read from the panels in Start; rotate2x is always 0.
    /// </summary>
    public float rotate1x;
    public float rotate2x;
    public float rotate1y;
    public float rotate2y;
    /// <summary>
    /// Layout code for each slot: 0 is a single piece, and 1 to 3 pick which pair positions were
    /// used.
    /// </summary>
    public int ItemArray形状1;
    public int ItemArray形状2;
    public int ItemArray形状3;
    /// <summary>
    /// When false, ItemArray棋子数组 forces every slot to a single piece.
    /// </summary>
    public bool isCreateOne是否不只能产生一个棋子 = true;
    /// <summary>
    /// Counts calls to ItemArray棋子数组; value 7 can only be drawn once it passes 5, and nothing in
    /// this class resets it.
    /// </summary>
    private int CreateItemIndex;
    /// <summary>
    /// Piece values dealt to slots 1, 2 and 3, in creation order; they are cleared at the start of
    /// each random round.
    /// </summary>
    public List<int> ItemArray1 = new List<int>();
    public List<int> ItemArray2 = new List<int>();
    public List<int> ItemArray3 = new List<int>();
    /// <summary>
    /// Lazy lookup: the first read searches the scene for "BG", and every later read returns the
    /// cached component.
    /// </summary>
    public static CreateItem Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("BG").GetComponent<CreateItem>();
            }
            return _instance;
        }
    }
    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        // The panel paths are absolute scene paths, so renaming or moving these objects breaks the
        // lookups below.
        rotateGameObject1 = GameObject.Find("/Canvas/BG/RotateImg1Panel");
        rotateGameObject2 = GameObject.Find("/Canvas/BG/RotateImg2Panel");
        rotateGameObject3 = GameObject.Find("/Canvas/BG/RotateImg3Panel");

        // The three panels are spread across the screen at the fractions 0.2, 0.5 and 0.8 across,
        // all at 0.2 high.
        rotateGameObject1.transform.position = (Vector3)DDPositionAt.getPositionAtDivice100(0.2f, 0.2f, true);
        rotateGameObject2.transform.position = (Vector3)DDPositionAt.getPositionAtDivice100(0.5f, 0.2f, true);
        rotateGameObject3.transform.position = (Vector3)DDPositionAt.getPositionAtDivice100(0.8f, 0.2f, true);


        // These are read after the positioning above, so they hold the panels' new local
        // coordinates.
        rotate1x = rotateGameObject1.transform.localPosition.x;
        rotate2x = 0;
        rotate1y = rotateGameObject1.transform.localPosition.y;
        rotate2y = rotateGameObject2.transform.localPosition.y;
        // All panels start hidden; ItemArray棋子数组 or the restore code shows one again only when its
        // slot gets a pair.
        rotateGameObject1.SetActive(false);
        rotateGameObject3.SetActive(false);
        rotateGameObject2.SetActive(false);

        // Clears the shared flag so a new scene does not begin in the middle of a merge.
        GamePref.sInstance.IsTouch正在融合中 = 0;
        // Mode 0 uses square pieces, which have two pair layouts; any other value uses hexagons,
        // which have three.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            itemNum棋子形状 = 3;
        }
        else
        {
            itemNum棋子形状 = 4;
        }
    }
    private bool is第一次产生棋子 = true;
    /// <summary>
    /// Deals a fresh set of pieces. Classic mode fills only the middle slot, and the other modes
    /// fill all three slots.
    /// </summary>
    public void Randomfunction随机方法()
    {
        // The panel is looked up only on the first call; later calls reuse the cached reference.
        if (is第一次产生棋子)
        {
            itemPanel装棋子 = GameObject.Find("ItemPanel");
            is第一次产生棋子 = false;
        }
        // Emptied here because ItemArray棋子数组 only appends to these lists.
        ItemArray1.Clear();
        ItemArray2.Clear();
        ItemArray3.Clear();
        if (SlotPanel.Instance.isClassic)
        {
            // Random.Range with integer bounds excludes the upper bound, so this gives 1 (single)
            // or 2 (pair).
            ranItem = Random.Range(1, 3);
            ItemArray棋子数组(ranItem, 2);//产生一排棋子
        }
        else
        {
            // Per-slot exclusive upper bounds: 3 allows a single or a pair, and 2 makes
            // Random.Range(1, 2) always return 1, so that slot gets a single.
            int randomNum1_3 = 3;
            int randomNum2_3 = 3;
            int randomNum3_3 = 3;
            if (is根据空位数产生棋子 == 1)
            {
                // Picks exactly one slot of the three to cap at a single piece, for example a draw
                // of 2 caps the middle slot.
                switch (Random.Range(1, 4))
                {
                    case 1: randomNum1_3 = 2; break;
                    case 2: randomNum2_3 = 2; break;
                    case 3: randomNum3_3 = 2; break;
                }
            }
            // Each slot draws separately, so a round can mix singles and pairs in any order.
            ranItem = Random.Range(1, randomNum1_3);
            ItemArray棋子数组(ranItem, 1);//产生一排棋子
            ranItem = Random.Range(1, randomNum2_3);
            ItemArray棋子数组(ranItem, 2);//产生一排棋子
            ranItem = Random.Range(1, randomNum3_3);
            ItemArray棋子数组(ranItem, 3);//产生一排棋子
        }
    }

    /*
     * 
     * 还原棋子,原理是读取游戏中预留的存储信息，然后分割，最后直接捡起该位置置空，生成相应的棋子
     * 
     * 
     * */
    public void HuanYuanItem还原棋子()
    {
        // Counts block and bomb slots that were saved as empty; any non-zero count clears
        // GameManager's flag after the three slots.
        int emptyRowCount = 0;
        // Starts true so pairs turn on their rotate panel; a restored single sets it false, and
        // each later slot sets it true again before it is read.
        bool isPair = true;
        // Found again here instead of using the cache, because a restore can run before any random
        // round has set it.
        itemPanel装棋子 = GameObject.Find("ItemPanel");
        // Mode values: 1 and 5 are the two classic modes, with only the middle slot; 2, 3, 6 and 7
        // fill three slots from the saved data. Any other value creates nothing.
        switch (GamePref.sInstance.GameMode游戏模式)
        {
            case 1:
                // One piece per character of the saved string, and each character must be a single
                // digit or int.Parse throws.
                for (int i = 0; i < GamePref.sInstance.ClassicItemArray2.Length; i++)
                {
                    // The saved layout maps to the same position codes that ItemArray棋子数组 uses: 0
                    // places the piece at position 1, and layout n places character i at position
                    // 2n + i. For example, layout 2 puts characters 0 and 1 at positions 4 and 5.
                    switch (GamePref.sInstance.ClassicItemArray形状2)
                    {
                        case 0:
                            CreateItem创建棋子(1, 2, int.Parse(GamePref.sInstance.ClassicItemArray2.Substring(i, 1)));
                            // A single piece never shows its rotate panel.
                            isPair = false;
                            break;
                        case 1:
                            CreateItem创建棋子(i + 2, 2, int.Parse(GamePref.sInstance.ClassicItemArray2.Substring(i, 1)));
                            break;
                        case 2:
                            CreateItem创建棋子(i + 4, 2, int.Parse(GamePref.sInstance.ClassicItemArray2.Substring(i, 1)));
                            break;
                        case 3:
                            CreateItem创建棋子(i + 6, 2, int.Parse(GamePref.sInstance.ClassicItemArray2.Substring(i, 1)));
                            break;
                    }
                    // Copies the saved layout and values back into the in-memory slot state, so
                    // the restored slot matches a freshly dealt one.
                    ItemArray形状2 = GamePref.sInstance.ClassicItemArray形状2;
                    ItemArray2.Add(int.Parse(GamePref.sInstance.ClassicItemArray2.Substring(i, 1)));
                    if (isPair)
                    {
                        rotateGameObject2.gameObject.SetActive(true);
                    }
                }
                break;
            case 2:
                // A flag value of 0 means slot 1 held pieces when saved; any other value treats it
                // as empty.
                if (GamePref.sInstance.BlockIsItemArray1 == 0)
                {
                    for (int i = 0; i < GamePref.sInstance.BlockItemArray1.Length; i++)
                    {
                        switch (GamePref.sInstance.BlockItemArray形状1)
                        {
                            case 0:
                                CreateItem创建棋子(1, 1, int.Parse(GamePref.sInstance.BlockItemArray1.Substring(i, 1)));
                                isPair = false;
                                break;
                            case 1:
                                CreateItem创建棋子(i + 2, 1, int.Parse(GamePref.sInstance.BlockItemArray1.Substring(i, 1)));
                                break;
                            case 2:
                                CreateItem创建棋子(i + 4, 1, int.Parse(GamePref.sInstance.BlockItemArray1.Substring(i, 1)));
                                break;
                            case 3:
                                CreateItem创建棋子(i + 6, 1, int.Parse(GamePref.sInstance.BlockItemArray1.Substring(i, 1)));
                                break;
                        }
                        ItemArray形状1 = GamePref.sInstance.BlockItemArray形状1;
                        ItemArray1.Add(int.Parse(GamePref.sInstance.BlockItemArray1.Substring(i, 1)));
                        if (isPair)
                        {
                            rotateGameObject1.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    // An empty slot is marked unavailable in GameManager.
                    emptyRowCount++;
                    GameManager.Instance.itemArray1 = false;
                }
                if (GamePref.sInstance.BlockIsItemArray2 == 0)
                {
                    // Reset so that a single piece restored in the previous slot does not hide
                    // this slot's rotate panel.
                    isPair = true;
                    for (int i = 0; i < GamePref.sInstance.BlockItemArray2.Length; i++)
                    {
                        switch (GamePref.sInstance.BlockItemArray形状2)
                        {
                            case 0:
                                CreateItem创建棋子(1, 2, int.Parse(GamePref.sInstance.BlockItemArray2.Substring(i, 1)));
                                isPair = false;
                                break;
                            case 1:
                                CreateItem创建棋子(i + 2, 2, int.Parse(GamePref.sInstance.BlockItemArray2.Substring(i, 1)));
                                break;
                            case 2:
                                CreateItem创建棋子(i + 4, 2, int.Parse(GamePref.sInstance.BlockItemArray2.Substring(i, 1)));
                                break;
                            case 3:
                                CreateItem创建棋子(i + 6, 2, int.Parse(GamePref.sInstance.BlockItemArray2.Substring(i, 1)));
                                break;
                        }
                        ItemArray形状2 = GamePref.sInstance.BlockItemArray形状2;
                        ItemArray2.Add(int.Parse(GamePref.sInstance.BlockItemArray2.Substring(i, 1)));
                        if (isPair)
                        {
                            rotateGameObject2.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    emptyRowCount++;
                    GameManager.Instance.itemArray2 = false;
                }
                // Slot 3 follows the same pattern as slot 2, and the bomb and hexagon modes below
                // repeat this three-slot block with their own saved fields.
                if (GamePref.sInstance.BlockIsItemArray3 == 0)
                {
                    isPair = true;
                    for (int i = 0; i < GamePref.sInstance.BlockItemArray3.Length; i++)
                    {
                        switch (GamePref.sInstance.BlockItemArray形状3)
                        {
                            case 0:
                                CreateItem创建棋子(1, 3, int.Parse(GamePref.sInstance.BlockItemArray3.Substring(i, 1)));
                                isPair = false;
                                break;
                            case 1:
                                CreateItem创建棋子(i + 2, 3, int.Parse(GamePref.sInstance.BlockItemArray3.Substring(i, 1)));
                                break;
                            case 2:
                                CreateItem创建棋子(i + 4, 3, int.Parse(GamePref.sInstance.BlockItemArray3.Substring(i, 1)));
                                break;
                            case 3:
                                CreateItem创建棋子(i + 6, 3, int.Parse(GamePref.sInstance.BlockItemArray3.Substring(i, 1)));
                                break;
                        }
                        ItemArray形状3 = GamePref.sInstance.BlockItemArray形状3;
                        ItemArray3.Add(int.Parse(GamePref.sInstance.BlockItemArray3.Substring(i, 1)));
                        if (isPair)
                        {
                            rotateGameObject3.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    emptyRowCount++;
                    GameManager.Instance.itemArray3 = false;
                }
                // Even one empty slot clears GameManager's flag, for example when slot 2 was saved
                // empty and the other two were full.
                if (emptyRowCount >= 1)
                {
                    GameManager.Instance.isCan判断棋子数组是否存在 = false;
                }
                break;

            case 3:
                if (GamePref.sInstance.BombIsItemArray1 == 0)
                {
                    for (int i = 0; i < GamePref.sInstance.BombItemArray1.Length; i++)
                    {
                        // The bomb block logs the saved layout and the pair flag on each piece; it
                        // otherwise matches the block mode.
                        DDLog.Log(GamePref.sInstance.BombItemArray形状1);
                        switch (GamePref.sInstance.BombItemArray形状1)
                        {
                            case 0:
                                CreateItem创建棋子(1, 1, int.Parse(GamePref.sInstance.BombItemArray1.Substring(i, 1)));
                                isPair = false;
                                break;
                            case 1:
                                CreateItem创建棋子(i + 2, 1, int.Parse(GamePref.sInstance.BombItemArray1.Substring(i, 1)));
                                break;
                            case 2:
                                CreateItem创建棋子(i + 4, 1, int.Parse(GamePref.sInstance.BombItemArray1.Substring(i, 1)));
                                break;
                            case 3:
                                CreateItem创建棋子(i + 6, 1, int.Parse(GamePref.sInstance.BombItemArray1.Substring(i, 1)));
                                break;
                        }
                        ItemArray形状1 = GamePref.sInstance.BombItemArray形状1;
                        ItemArray1.Add(int.Parse(GamePref.sInstance.BombItemArray1.Substring(i, 1)));
                        DDLog.Log(isPair);
                        if (isPair)
                        {
                            rotateGameObject1.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    emptyRowCount++;
                    GameManager.Instance.itemArray1 = false;
                }
                if (GamePref.sInstance.BombIsItemArray2 == 0)
                {
                    isPair = true;
                    for (int i = 0; i < GamePref.sInstance.BombItemArray2.Length; i++)
                    {
                        switch (GamePref.sInstance.BombItemArray形状2)
                        {
                            case 0:
                                CreateItem创建棋子(1, 2, int.Parse(GamePref.sInstance.BombItemArray2.Substring(i, 1)));
                                isPair = false;
                                break;
                            case 1:
                                CreateItem创建棋子(i + 2, 2, int.Parse(GamePref.sInstance.BombItemArray2.Substring(i, 1)));
                                break;
                            case 2:
                                CreateItem创建棋子(i + 4, 2, int.Parse(GamePref.sInstance.BombItemArray2.Substring(i, 1)));
                                break;
                            case 3:
                                CreateItem创建棋子(i + 6, 2, int.Parse(GamePref.sInstance.BombItemArray2.Substring(i, 1)));
                                break;
                        }
                        ItemArray形状2 = GamePref.sInstance.BombItemArray形状2;
                        ItemArray2.Add(int.Parse(GamePref.sInstance.BombItemArray2.Substring(i, 1)));
                        if (isPair)
                        {
                            rotateGameObject2.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    emptyRowCount++;
                    GameManager.Instance.itemArray2 = false;
                }
                if (GamePref.sInstance.BombIsItemArray3 == 0)
                {
                    isPair = true;
                    for (int i = 0; i < GamePref.sInstance.BombItemArray3.Length; i++)
                    {
                        switch (GamePref.sInstance.BombItemArray形状3)
                        {
                            case 0:
                                CreateItem创建棋子(1, 3, int.Parse(GamePref.sInstance.BombItemArray3.Substring(i, 1)));
                                isPair = false;
                                break;
                            case 1:
                                CreateItem创建棋子(i + 2, 3, int.Parse(GamePref.sInstance.BombItemArray3.Substring(i, 1)));
                                break;
                            case 2:
                                CreateItem创建棋子(i + 4, 3, int.Parse(GamePref.sInstance.BombItemArray3.Substring(i, 1)));
                                break;
                            case 3:
                                CreateItem创建棋子(i + 6, 3, int.Parse(GamePref.sInstance.BombItemArray3.Substring(i, 1)));
                                break;
                        }
                        ItemArray形状3 = GamePref.sInstance.BombItemArray形状3;
                        ItemArray3.Add(int.Parse(GamePref.sInstance.BombItemArray3.Substring(i, 1)));
                        if (isPair)
                        {
                            rotateGameObject3.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    emptyRowCount++;
                    GameManager.Instance.itemArray3 = false;
                }
                if (emptyRowCount >= 1)
                {
                    GameManager.Instance.isCan判断棋子数组是否存在 = false;
                }
                break;

            // The hexagon classic mode restores only the middle slot, like mode 1.
            case 5:
                for (int i = 0; i < GamePref.sInstance.LClassicItemArray2.Length; i++)
                {
                    switch (GamePref.sInstance.LClassicItemArray形状2)
                    {
                        case 0:
                            CreateItem创建棋子(1, 2, int.Parse(GamePref.sInstance.LClassicItemArray2.Substring(i, 1)));
                            isPair = false;
                            break;
                        case 1:
                            CreateItem创建棋子(i + 2, 2, int.Parse(GamePref.sInstance.LClassicItemArray2.Substring(i, 1)));
                            break;
                        case 2:
                            CreateItem创建棋子(i + 4, 2, int.Parse(GamePref.sInstance.LClassicItemArray2.Substring(i, 1)));
                            break;
                        case 3:
                            CreateItem创建棋子(i + 6, 2, int.Parse(GamePref.sInstance.LClassicItemArray2.Substring(i, 1)));
                            break;
                    }
                    ItemArray形状2 = GamePref.sInstance.LClassicItemArray形状2;
                    ItemArray2.Add(int.Parse(GamePref.sInstance.LClassicItemArray2.Substring(i, 1)));
                    if (isPair)
                    {
                        rotateGameObject2.gameObject.SetActive(true);
                    }
                }
                break;

            // The hexagon block mode uses the same three-slot logic with its own saved fields.
            case 6:
                if (GamePref.sInstance.LBlockIsItemArray1 == 0)
                {
                    for (int i = 0; i < GamePref.sInstance.LBlockItemArray1.Length; i++)
                    {
                        switch (GamePref.sInstance.LBlockItemArray形状1)
                        {
                            case 0:
                                CreateItem创建棋子(1, 1, int.Parse(GamePref.sInstance.LBlockItemArray1.Substring(i, 1)));
                                isPair = false;
                                break;
                            case 1:
                                CreateItem创建棋子(i + 2, 1, int.Parse(GamePref.sInstance.LBlockItemArray1.Substring(i, 1)));
                                break;
                            case 2:
                                CreateItem创建棋子(i + 4, 1, int.Parse(GamePref.sInstance.LBlockItemArray1.Substring(i, 1)));
                                break;
                            case 3:
                                CreateItem创建棋子(i + 6, 1, int.Parse(GamePref.sInstance.LBlockItemArray1.Substring(i, 1)));
                                break;
                        }
                        ItemArray形状1 = GamePref.sInstance.LBlockItemArray形状1;
                        ItemArray1.Add(int.Parse(GamePref.sInstance.LBlockItemArray1.Substring(i, 1)));
                        if (isPair)
                        {
                            rotateGameObject1.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    emptyRowCount++;
                    GameManager.Instance.itemArray1 = false;
                }
                if (GamePref.sInstance.LBlockIsItemArray2 == 0)
                {
                    isPair = true;
                    for (int i = 0; i < GamePref.sInstance.LBlockItemArray2.Length; i++)
                    {
                        switch (GamePref.sInstance.LBlockItemArray形状2)
                        {
                            case 0:
                                CreateItem创建棋子(1, 2, int.Parse(GamePref.sInstance.LBlockItemArray2.Substring(i, 1)));
                                isPair = false;
                                break;
                            case 1:
                                CreateItem创建棋子(i + 2, 2, int.Parse(GamePref.sInstance.LBlockItemArray2.Substring(i, 1)));
                                break;
                            case 2:
                                CreateItem创建棋子(i + 4, 2, int.Parse(GamePref.sInstance.LBlockItemArray2.Substring(i, 1)));
                                break;
                            case 3:
                                CreateItem创建棋子(i + 6, 2, int.Parse(GamePref.sInstance.LBlockItemArray2.Substring(i, 1)));
                                break;
                        }
                        ItemArray形状2 = GamePref.sInstance.LBlockItemArray形状2;
                        ItemArray2.Add(int.Parse(GamePref.sInstance.LBlockItemArray2.Substring(i, 1)));
                        if (isPair)
                        {
                            rotateGameObject2.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    emptyRowCount++;
                    GameManager.Instance.itemArray2 = false;
                }
                if (GamePref.sInstance.LBlockIsItemArray3 == 0)
                {
                    isPair = true;
                    for (int i = 0; i < GamePref.sInstance.LBlockItemArray3.Length; i++)
                    {
                        switch (GamePref.sInstance.LBlockItemArray形状3)
                        {
                            case 0:
                                CreateItem创建棋子(1, 3, int.Parse(GamePref.sInstance.LBlockItemArray3.Substring(i, 1)));
                                isPair = false;
                                break;
                            case 1:
                                CreateItem创建棋子(i + 2, 3, int.Parse(GamePref.sInstance.LBlockItemArray3.Substring(i, 1)));
                                break;
                            case 2:
                                CreateItem创建棋子(i + 4, 3, int.Parse(GamePref.sInstance.LBlockItemArray3.Substring(i, 1)));
                                break;
                            case 3:
                                CreateItem创建棋子(i + 6, 3, int.Parse(GamePref.sInstance.LBlockItemArray3.Substring(i, 1)));
                                break;
                        }
                        ItemArray形状3 = GamePref.sInstance.LBlockItemArray形状3;
                        ItemArray3.Add(int.Parse(GamePref.sInstance.LBlockItemArray3.Substring(i, 1)));
                        if (isPair)
                        {
                            rotateGameObject3.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    emptyRowCount++;
                    GameManager.Instance.itemArray3 = false;
                }
                if (emptyRowCount >= 1)
                {
                    GameManager.Instance.isCan判断棋子数组是否存在 = false;
                }
                break;

            // The hexagon bomb mode uses the same three-slot logic with its own saved fields.
            case 7:
                if (GamePref.sInstance.LBombIsItemArray1 == 0)
                {
                    for (int i = 0; i < GamePref.sInstance.LBombItemArray1.Length; i++)
                    {
                        switch (GamePref.sInstance.LBombItemArray形状1)
                        {
                            case 0:
                                CreateItem创建棋子(1, 1, int.Parse(GamePref.sInstance.LBombItemArray1.Substring(i, 1)));
                                isPair = false;
                                break;
                            case 1:
                                CreateItem创建棋子(i + 2, 1, int.Parse(GamePref.sInstance.LBombItemArray1.Substring(i, 1)));
                                break;
                            case 2:
                                CreateItem创建棋子(i + 4, 1, int.Parse(GamePref.sInstance.LBombItemArray1.Substring(i, 1)));
                                break;
                            case 3:
                                CreateItem创建棋子(i + 6, 1, int.Parse(GamePref.sInstance.LBombItemArray1.Substring(i, 1)));
                                break;
                        }
                        ItemArray形状1 = GamePref.sInstance.LBombItemArray形状1;
                        ItemArray1.Add(int.Parse(GamePref.sInstance.LBombItemArray1.Substring(i, 1)));
                        if (isPair)
                        {
                            rotateGameObject1.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    emptyRowCount++;
                    GameManager.Instance.itemArray1 = false;
                }
                if (GamePref.sInstance.LBombIsItemArray2 == 0)
                {
                    isPair = true;
                    for (int i = 0; i < GamePref.sInstance.LBombItemArray2.Length; i++)
                    {
                        switch (GamePref.sInstance.LBombItemArray形状2)
                        {
                            case 0:
                                CreateItem创建棋子(1, 2, int.Parse(GamePref.sInstance.LBombItemArray2.Substring(i, 1)));
                                isPair = false;
                                break;
                            case 1:
                                CreateItem创建棋子(i + 2, 2, int.Parse(GamePref.sInstance.LBombItemArray2.Substring(i, 1)));
                                break;
                            case 2:
                                CreateItem创建棋子(i + 4, 2, int.Parse(GamePref.sInstance.LBombItemArray2.Substring(i, 1)));
                                break;
                            case 3:
                                CreateItem创建棋子(i + 6, 2, int.Parse(GamePref.sInstance.LBombItemArray2.Substring(i, 1)));
                                break;
                        }
                        ItemArray形状2 = GamePref.sInstance.LBombItemArray形状2;
                        ItemArray2.Add(int.Parse(GamePref.sInstance.LBombItemArray2.Substring(i, 1)));
                        if (isPair)
                        {
                            rotateGameObject2.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    emptyRowCount++;
                    GameManager.Instance.itemArray2 = false;
                }
                if (GamePref.sInstance.LBombIsItemArray3 == 0)
                {
                    isPair = true;
                    for (int i = 0; i < GamePref.sInstance.LBombItemArray3.Length; i++)
                    {
                        switch (GamePref.sInstance.LBombItemArray形状3)
                        {
                            case 0:
                                CreateItem创建棋子(1, 3, int.Parse(GamePref.sInstance.LBombItemArray3.Substring(i, 1)));
                                isPair = false;
                                break;
                            case 1:
                                CreateItem创建棋子(i + 2, 3, int.Parse(GamePref.sInstance.LBombItemArray3.Substring(i, 1)));
                                break;
                            case 2:
                                CreateItem创建棋子(i + 4, 3, int.Parse(GamePref.sInstance.LBombItemArray3.Substring(i, 1)));
                                break;
                            case 3:
                                CreateItem创建棋子(i + 6, 3, int.Parse(GamePref.sInstance.LBombItemArray3.Substring(i, 1)));
                                break;
                        }
                        ItemArray形状3 = GamePref.sInstance.LBombItemArray形状3;
                        ItemArray3.Add(int.Parse(GamePref.sInstance.LBombItemArray3.Substring(i, 1)));
                        if (isPair)
                        {
                            rotateGameObject3.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    emptyRowCount++;
                    GameManager.Instance.itemArray3 = false;
                }
                if (emptyRowCount >= 1)
                {
                    GameManager.Instance.isCan判断棋子数组是否存在 = false;
                }
                break;
        }
    }
    /// <summary>
    /// When false, value 7 is never drawn, whatever the call count.
    /// </summary>
    public bool ishaveM是否允许出现M = true;
    /**
 *  创建棋子函数
 * */
    public void ItemArray棋子数组(int ran = 1, int aone = 1)
    {
        // Counted before drawing, so the sixth call is the first where value 7 can appear.
        CreateItemIndex++;
        // Stays 0 for a single piece, and that is the layout code stored for the slot.
        int itemArray形状Num = 0;//判断当前哪个形状
        if (isCreateOne是否不只能产生一个棋子)
        {

        }
        else
        {
            // Overrides the caller's choice, so every slot gets a single piece.
            ran = 1;
        }
        switch (ran)
        {
            case 1:
                // Fills ranNum1 and sets ranNum2 to 0, then places the piece at the centre
                // position, code 1.
                ItemCreate棋子产生规律(ran);
                itemArray形状Num = 0;
                CreateItem创建棋子(1, aone, ranNum1);
                break;
            case 2: //除开三角形、四边形只会产生两个棋子
                ItemCreate棋子产生规律(ran);
                // Draws a pair layout that stays within the current piece set. Squares get 1 or 2
                // (side by side or stacked), and hexagons also get 3 (the other diagonal).
                itemArray形状Num = Random.Range(1, itemNum棋子形状);

                // Each layout uses two consecutive position codes: layout n gives codes 2n and 2n
                // + 1, with the first value in the first position.
                switch (itemArray形状Num)
                {
                    case 1:
                        CreateItem创建棋子(2, aone, ranNum1);
                        CreateItem创建棋子(3, aone, ranNum2);
                        break;
                    case 2:
                        CreateItem创建棋子(4, aone, ranNum1);
                        CreateItem创建棋子(5, aone, ranNum2);
                        break;
                    case 3:
                        CreateItem创建棋子(6, aone, ranNum1);
                        CreateItem创建棋子(7, aone, ranNum2);
                        break;
                }
                break;
            case 3:

                break;
        }
        // Records the slot's values and layout for other code. ranNum2 is 0 for a single, so only
        // one value is added then.
        switch (aone)
        {
            case 1:
                ItemArray1.Add(ranNum1);
                ItemArray形状1 = itemArray形状Num;
                if (ranNum2 != 0)
                {
                    ItemArray1.Add(ranNum2);
                }
                break;
            case 2:
                ItemArray2.Add(ranNum1);
                ItemArray形状2 = itemArray形状Num;
                if (ranNum2 != 0)
                {
                    ItemArray2.Add(ranNum2);
                }
                break;
            case 3:
                ItemArray3.Add(ranNum1);
                ItemArray形状3 = itemArray形状Num;
                if (ranNum2 != 0)
                {
                    ItemArray3.Add(ranNum2);
                }
                break;
        }
        // Only pairs show their slot's rotate panel; the panels were hidden in Start.
        if (ran == 2)
        {
            switch (aone)
            {
                case 1:
                    rotateGameObject1.SetActive(true);
                    break;
                case 2:
                    rotateGameObject2.SetActive(true);
                    break;
                case 3:
                    rotateGameObject3.SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// 棋子产生的规律
    /// </summary>
    private void ItemCreate棋子产生规律(int itemNum)
    {
        // Sets ranNum1 and ranNum2 for the next slot: a single draws one weighted value, and a
        // pair draws two weighted values that must differ.
        if (itemNum == 1)
        {
            ranNum1 = ran1Num随机数1的值(3);
            // The 0 tells the recording step in ItemArray棋子数组 that there is no second piece.
            ranNum2 = 0;
        }
        else
        {
            ranNum1 = ran1Num随机数1的值(3);
            // Keeps drawing until the second value differs, so a pair never holds two equal
            // pieces.
            ranNum产生随机数字不重复(ranNum1);
        }
    }
    /// <summary>
    /// 依据百分比产生随机数
    /// </summary>
    public int ran1Num随机数1的值(int ranNum1)
    {
        // Returns a weighted value from 1 to 7. Random.Range(1, 41) gives 1 to 40, and each value
        // takes a band: 1 gets 9 of 40, 2 gets 8, 3 gets 7, 4 gets 6, 5 gets 5 and 6 gets 4. For
        // example, a roll of 27 gives 4.
        int RanNum = Random.Range(1, 41);
        // The bands do not overlap, so at most one of these assignments applies.
        if (RanNum >= 1 && RanNum <= 9)
        {
            ranNum1 = 1;
        }
        if (RanNum >= 10 && RanNum <= 17)
        {
            ranNum1 = 2;
        }
        if (RanNum >= 18 && RanNum <= 24)
        {
            ranNum1 = 3;
        }
        if (RanNum >= 25 && RanNum <= 30)
        {
            ranNum1 = 4;
        }
        if (RanNum >= 31 && RanNum <= 35)
        {
            ranNum1 = 5;
        }
        if (RanNum >= 36 && RanNum <= 39)
        {
            // A roll of 40 matches no band above, so the value passed in is kept; callers pass 3,
            // which lifts 3 to 8 chances in 40 when 7 is not allowed.
            ranNum1 = 6;
        }

        // Only a roll of 40 can reach this range, so 7 has 1 chance in 40, and only after more
        // than five calls with ishaveM set. The single & evaluates both sides but gives the same
        // result as &&.
        if (CreateItemIndex > 5 && (RanNum >= 40 && RanNum <= 42)& ishaveM是否允许出现M)
        {
            ranNum1 = 7;
        }

        return ranNum1;
    }
    public void ranNum产生随机数字不重复(int rannum)
    {

        // Each draw matches the first value with at most 9 chances in 40, so the recursion depth
        // stays small in practice.
        int ranNumTXT = ran1Num随机数1的值(3);
        if (ranNumTXT == rannum)
        {
            // Passing the drawn value is the same as passing rannum, because the two are equal on
            // this branch.
            ranNum产生随机数字不重复(ranNumTXT);
        }
        else
        {
            // Only a differing draw reaches here, so ranNum2 is never equal to the value passed
            // in.
            ranNum2 = ranNumTXT;
        }
    }
    /// <summary>
    /// 直接创建棋子，依据传递过来的值生成相应的棋子形状
    /// </summary>
    public void CreateItem创建棋子(int num = 1, int aone = 1, int afour = 1)
    {
        // num is the position code from 1 to 7, aone is the slot from 1 to 3, and afour is the
        // piece value that selects the material. The branch chooses the square or the hexagon
        // prefab and material set.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            int randomNumIx = 1;
            int randomNumIy = 1;
            // The loaded asset is only a template; the clone made by Instantiate is the piece that
            // goes into the scene.
            var itemprefabs = (GameObject)DDResourcesDD.Load("Prefabs/Item");
            itemprefabs = Instantiate(itemprefabs);
            // Needs itemPanel装棋子 to be set first, by Randomfunction随机方法 or HuanYuanItem还原棋子.
            itemprefabs.transform.SetParent(itemPanel装棋子.transform);
            // Copies the parent's layer onto the piece and all its children, so the piece renders
            // with the panel's layer.
            itemprefabs.ddexSetLayer把父Layer赋给本对象及其子孙();
            itemprefabs.transform.localScale = new Vector3(1, 1, 1);
            // This position stays only for a position code that matches no case below.
            itemprefabs.transform.localPosition = new Vector3(0, 0, -50);
            // Slots are spaced by the third rotate panel's local x: (aone - 2) times that value
            // gives -x, 0 and +x for slots 1, 2 and 3. For example, if that x were 300, slot 1
            // would sit at -300.
            switch (num)
            {
                case 1:
                    randomNumIx = 1;
                    randomNumIy = 1;
                    // A single piece sits exactly on the slot centre, level with the rotate panel.
                    itemprefabs.transform.localPosition = new Vector3(((float)aone - 2) * rotateGameObject3.transform.localPosition.x, rotateGameObject3.transform.localPosition.y, 0);
                    break;
                case 2:
                    randomNumIx = 2;
                    randomNumIy = 1;
                    // A side-by-side square pair is split 40 units left and right of the slot
                    // centre, using codes 2 and 3.
                    itemprefabs.transform.localPosition = new Vector3(-40 + ((float)aone - 2) * rotateGameObject3.transform.localPosition.x, rotateGameObject3.transform.localPosition.y, 0);

                    break;
                case 3:
                    randomNumIx = 2;
                    randomNumIy = 2;
                    itemprefabs.transform.localPosition = new Vector3(40 + ((float)aone - 2) * rotateGameObject3.transform.localPosition.x, rotateGameObject3.transform.localPosition.y, 0);

                    break;
                case 4:
                    randomNumIx = 2;
                    randomNumIy = 1;
                    // A stacked square pair is split 40 units above and below the slot centre,
                    // using codes 4 and 5.
                    itemprefabs.transform.localPosition = new Vector3(((float)aone - 2) * rotateGameObject3.transform.localPosition.x, 40 + rotateGameObject3.transform.localPosition.y, 0);
                    break;
                case 5:
                    randomNumIx = 2;
                    randomNumIy = 2;
                    itemprefabs.transform.localPosition = new Vector3(((float)aone - 2) * rotateGameObject3.transform.localPosition.x, -40 + rotateGameObject3.transform.localPosition.y, 0);
                    break;
                case 6:
                    randomNumIx = 1;
                    randomNumIy = 1;
                    // Code 6 places a square piece at the recycle box's world position scaled by
                    // 100, used as a local position, instead of in a slot.
                    itemprefabs.transform.localPosition = UnityEngine.GameObject.Find("/Canvas/BG/LJ回收站Panel/DaoJu回收框").transform.position * 100;
                    break;
            }
            // Zero-duration DOTween rotations that set the square piece's facing.
            itemprefabs.transform.GetChild(0).transform.DORotate(new Vector3(-90, 90, 0), 0f);
            itemprefabs.transform.DORotate(new Vector3(10, 0, 0), 0f);
            // The material name ends in the piece value, so value 3 loads "Materials/四边形3". The
            // child is renamed to the bare value.
            itemprefabs.transform.GetChild(0).GetComponent<MeshRenderer>().transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load(string.Format("Materials/四边形{0}", afour));
            itemprefabs.transform.GetChild(0).name = afour + "";
            // The name joins the slot with the piece's place in its layout, so slot 2 at position
            // 3 becomes "222", and a single in slot 1 becomes "111".
            itemprefabs.name = aone + "" + randomNumIx + "" + randomNumIy;
        }
        else
        {
            int randomNumIx = 1;
            int randomNumIy = 1;
            // The hexagon branch follows the same steps with the hexagon prefab and materials.
            var itemprefabs = (GameObject)DDResourcesDD.Load("Prefabs/LItem");
            itemprefabs = Instantiate(itemprefabs);
            itemprefabs.transform.SetParent(itemPanel装棋子.transform);
            itemprefabs.ddexSetLayer把父Layer赋给本对象及其子孙();
            itemprefabs.transform.localScale = new Vector3(1, 1, 1);
            itemprefabs.transform.localPosition = new Vector3(0, 0, -50);
            switch (num)
            {
                case 1:
                    randomNumIx = 1;
                    randomNumIy = 1;
                    itemprefabs.transform.localPosition = new Vector3(((float)aone - 2) * rotateGameObject3.transform.localPosition.x, rotateGameObject3.transform.localPosition.y, 0);
                    break;
                case 2:
                    randomNumIx = 2;
                    randomNumIy = 1;
                    // Hexagon pair pieces sit 38 units apart: codes 2 and 3 side by side, and
                    // codes 4 to 7 on the two diagonals.
                    itemprefabs.transform.localPosition = new Vector3(-38 + ((float)aone - 2) * rotateGameObject3.transform.localPosition.x, rotateGameObject3.transform.localPosition.y, 0);

                    break;
                case 3:
                    randomNumIx = 2;
                    randomNumIy = 2;
                    itemprefabs.transform.localPosition = new Vector3(38 + ((float)aone - 2) * rotateGameObject3.transform.localPosition.x, rotateGameObject3.transform.localPosition.y, 0);

                    break;
                case 4:
                    randomNumIx = 2;
                    randomNumIy = 1;
                    // 19 and 32.90895 are 38·cos 60° and 38·sin 60°, so each diagonal piece is
                    // still 38 units from the slot centre, as in the horizontal layout.
                    itemprefabs.transform.localPosition = new Vector3(19 + ((float)aone - 2) * rotateGameObject3.transform.localPosition.x, 32.90895f + rotateGameObject3.transform.localPosition.y, 0);
                    break;
                case 5:
                    randomNumIx = 2;
                    randomNumIy = 2;
                    itemprefabs.transform.localPosition = new Vector3(-19 + ((float)aone - 2) * rotateGameObject3.transform.localPosition.x, -32.90895f + rotateGameObject3.transform.localPosition.y, 0);
                    break;
                case 6:
                    randomNumIx = 2;
                    randomNumIy = 1;
                    itemprefabs.transform.localPosition = new Vector3(-19 + ((float)aone - 2) * rotateGameObject3.transform.localPosition.x, 32.90895f + rotateGameObject3.transform.localPosition.y, 0);
                    break;
                case 7:
                    randomNumIx = 2;
                    randomNumIy = 2;
                    itemprefabs.transform.localPosition = new Vector3(19 + ((float)aone - 2) * rotateGameObject3.transform.localPosition.x, -32.90895f + rotateGameObject3.transform.localPosition.y, 0);
                    break;
            }
            // The hexagon branch rotates only the child piece; the whole piece keeps the rotation
            // it was created with.
            itemprefabs.transform.GetChild(0).transform.DORotate(new Vector3(-10, 180, 30), 0f);
            // Picks the hexagon material by piece value, with the same naming scheme as the square
            // branch.
            itemprefabs.transform.GetChild(0).GetComponent<MeshRenderer>().transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load(string.Format("Materials/六边形{0}", afour));
            itemprefabs.transform.GetChild(0).name = afour + "";
            // The name uses the same slot-and-place scheme as the square branch, with 2, 4 and 6
            // giving "…21" and 3, 5 and 7 giving "…22".
            itemprefabs.name = aone + "" + randomNumIx + "" + randomNumIy;
        }
    }

    /*
    重新生成棋子
 */
    public void ChongXin重新生成棋子()
    {
        Debug.Log("重新生成棋子了");
        // Looked up by absolute path each call rather than through the cached panel field.
        GameObject itemPanel = GameObject.Find("/Canvas/BG/ItemPanel");
        // Unity's Destroy takes effect at the end of the frame, so childCount and the child
        // indexes stay stable while this loop runs.
        for (int i = 0; i < itemPanel.transform.childCount; i++)
        {
            Destroy(itemPanel.transform.GetChild(i).gameObject);
        }
        // The new pieces are added while the old ones still exist for the rest of this frame; this
        // also clears the slot lists and refills them.
        Randomfunction随机方法();

    }


}
