/*
 * Runs the board of a merge puzzle on a square or hex grid, held in parallel cell arrays for
 * state, value, item, obstacle and bomb steps. After a placement the caller fills
 * listRow/listCol存储当前棋子位置 and calls Is判断是否能够相加: XunHuan循环判断相加 finds the group of equal values,
 * Des删除相同的棋子 merges three or more, and Des删除后再判断能否删除 chains on, while a piece reaching 8 clears
 * its surroundings. createNewItem产生新棋子 then spawns, scores, deals pieces and runs the turn's
 * checks. Search lists and counters are shared fields, cleared before each search. SetArray设置数组
 * and Score分数初始化 must run first, and ReArray撤回数组 before a move for ReArray撤回功能 to undo it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RENLAVO;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;


/// <summary>
/// Lives on the scene object named BG, and other scripts reach it through Instance. Most methods
/// read and write the board arrays below directly. The merge, score and undo steps are coroutines
/// started on this component, so destroying it or deactivating BG stops a chain mid-way.
/// </summary>
public class GameManager : MonoBehaviour {

    /// <summary>
    /// Cache for Instance, filled on first access.
    /// </summary>
    private static GameManager _instance;

    /// <summary>
    /// Cell state per board position, indexed [row, column]: 0 empty, 1 piece, 2 bomb, 3 obstacle,
    /// 12 outside the board shape (SetArray设置数组 writes 0 and 12 from the shape mask). The merge
    /// search and the fit tests treat 0 as free and 12 as a wall.
    /// </summary>
    public int[,] darray;	//数组,二维
    /// <summary>
    /// Value of the cell: a piece's number, which a merge raises by one, or the material number of
    /// a bomb. It is 0 for empty cells and for obstacles built by ZA还原障碍. The search matches on
    /// this value for any cell that is neither 0 nor 12 in darray, so a bomb whose number equals
    /// the pieces' joins their group.
    /// </summary>
    public int[,] carray;
    /// <summary>
    /// 1 where the cell carries a collectible item. Merging or blasting the cell collects the item
    /// and sets the flag back to 0, and the undo rebuilds items from warray撤销前.
    /// </summary>
    public int[,] warray;
    /// <summary>
    /// 1 on obstacle cells, including obstacles that have flipped into a piece (darray 1 with
    /// zarray 1, object named zaitem). Merging or blasting the cell sets it to 0.
    /// </summary>
    public int[,] zarray;
    /// <summary>
    /// Remaining steps of the bomb in each cell, shown on the bomb as two digits. On a restore it
    /// is read from the bomb mode's Zarray string, on an undo from the step list, and it is zeroed
    /// when the cell is merged or blasted.
    /// </summary>
    public int[,] barray;
    /// <summary>
    /// Number of cells gathered by the last XunHuan循环判断相加. The search does not add its start cell
    /// first, so the start is counted only when a neighbour leads back to it: a lone piece gives 0,
    /// two touching equal pieces give 2, three give 3. Every caller therefore merges on a count of
    /// 3 or more.
    /// </summary>
    public int count相同数字的个数;

    /// <summary>
    /// Board snapshot taken by ReArray撤回数组 or ReArray撤回数组道具篇 before a move and read back by
    /// ReArray撤回功能; the warray and zarray snapshots follow below.
    /// </summary>
    private int[,] darray撤销前;
    private int[,] carray撤销前;

    public int[,] warray撤销前;
    public int[,] zarray撤销前;

    public int createItem产生棋子的时间;

    /// <summary>
    /// Counter values saved with the board snapshot and put back by ReArray撤回功能.
    /// </summary>
    public int bombNum撤销前;
    public int blockNum撤销前;
    public int score撤销前;
    public int mNum撤销前;
    public int bestscore撤销前;
    public int scorewupin撤销前;
    /// <summary>
    /// Placement counter and tray shapes as they were before the move, kept for the undo.
    /// </summary>
    public int Index放置棋子撤销前;
    public int itemArray形状撤销前1;
    public int itemArray形状撤销前2;
    public int itemArray形状撤销前3;
    /// <summary>
    /// Tray slot (1 to 3) of the last placed or binned piece; ReArray撤回功能 gives back only this
    /// slot.
    /// </summary>
    public int currentaOne;
    /// <summary>
    /// Placements since the last dealt set outside classic mode. createNewItem产生新棋子 raises it each
    /// turn and deals a new set when it reaches 3, then resets it to 0. It is also saved per mode
    /// and read back by HuanYuanCunChu还原存储的棋盘.
    /// </summary>
    public int Index放置三次产生新棋子;

    /// <summary>
    /// Running score: Score分数管理 adds each chain's points, and the undo resets it to score撤销前.
    /// </summary>
    public int Score分数;
    Text scoreText;	//分数框
    Text bestScoreText;	//最高分
    Text scoreMtext;  //合成数
    Text mubiaoScoreMtext; //目标合成数
    Text scoreBombtext; //炸弹数
    Text mubiaoScoreBombtext; //目标炸弹数
    Text blockText;    //剩余块数
    Text scoreWPtext;
    Text mubiaoWPtext;
    Image score斜线;
    Image blockImage;
    /// <summary>
    /// Spawn counters saved for the undo, so undoing a move also undoes its step toward the next
    /// bomb, obstacle or item.
    /// </summary>
    int zalist生成障碍随机数撤销前;
    int zalist生成炸弹随机数撤销前;
    int zalist生成物品随机数撤销前;

    /// <summary>
    /// Turn counters and targets for spawning. bombIndex, zhangAiIndex and wupinIndex rise by one
    /// per counted turn; when one equals its *Ran target the spawn happens and the target moves
    /// forward by a random step.
    /// </summary>
    int bombIndex; //炸弹随机数
    int zhangAiIndex; //障碍块随机数
    int zhangAiRan; //障碍块随机数
    int bombRan; //炸弹随机数
    int wupinIndex; //物品随机数
    int wupinRan;
    int arrayX;
    int arrayY;

    /// <summary>
    /// Merges whose result was 7, shown in scoreMtext and checked against the M target.
    /// </summary>
    public int scoreM;
    /// <summary>
    /// Items collected; raised as soon as a collection starts in WuPin物品被融合消除.
    /// </summary>
    public int scoreWupin;
    /// <summary>
    /// Bombs destroyed by merges and by the blast around an 8.
    /// </summary>
    public int scoreBomb;

    /// <summary>
    /// Blocks left in block-count mode. BlockNum放上块的数量 lowers it, AddBlock sets it to 15, and
    /// Block块数判断 ends the game at 0 or below.
    /// </summary>
    public int blockNum;

    /// <summary>
    /// Row of each cell found by the search, aligned by position with listCol存储相同数字的位置 and with the
    /// cell indexes in listArray存储数组.
    /// </summary>
    private List<int> listRow存储相同数字的位置 = new List<int>();	//存储相同数字的位置X
    private List<int> listCol存储相同数字的位置 = new List<int>();	//存储相同数字的位置Y

    /// <summary>
    /// Cells of the piece just placed (one or two), read by XunHuanTime循环从小开始 and cleared at its
    /// end.
    /// </summary>
    public List<int> listRow存储当前棋子位置 = new List<int>();	//存储当前棋子位置
    public List<int> listCol存储当前棋子位置 = new List<int>();	//存储当前棋子位置
    /// <summary>
    /// Cell indexes (row * arrayY + column) of the group being searched; with arrayY of 9, cell (2,
    /// 3) is stored as 21. The list doubles as the search's visited set, so it must be cleared
    /// before each new search.
    /// </summary>
    List<int> listArray存储数组 = new List<int>();


    public List<int> list存储生成的位置 = new List<int>();

    /// <summary>
    /// Tray shapes that found no spot in the current IsFail是否失败 pass; each failing PanDuanFail判断失败
    /// adds one.
    /// </summary>
    private int failNum; //判断失败模块数
    private int failCount; //判断失败模块数
    private Text bugtext;
    private float deadItem;
    public bool isFaliure; //是否真的失败
    /// <summary>
    /// Set during an obstacle flip turn. ItemRongHe棋子融合动画 then clears merged source cells at once,
    /// and ZA相融 waits an extra 0.3 s. createNewItem产生新棋子 resets it.
    /// </summary>
    public bool isFanZhuan; //是否翻转
    /// <summary>
    /// While set, the fail checks leave the touch lock (IsTouch正在融合中) as it is; createNewItem产生新棋子
    /// resets it.
    /// </summary>
    public bool isBombFanZhuan; //炸弹炸起来 触摸
    /// <summary>
    /// True while the running chain started from a placement (XunHuanTime循环从小开始 sets it), false
    /// once createNewItem产生新棋子 has run. At the end of a chain it chooses between starting a new
    /// turn and only running the end checks, so a chain that ZA相融 starts does not call
    /// createNewItem产生新棋子 a second time.
    /// </summary>
    private bool ZA障碍模式是否能够产生新棋子;
    /// <summary>
    /// Lets the obstacle turn counter advance at most once between two createNewItem产生新棋子 calls,
    /// even though several chain ends can reach that code.
    /// </summary>
    public bool isZhangAiBlockPanDuan;
    public bool isCreateThree是否产生三个棋子;

    //------三个判断--------
    public bool itemArray1 = true;
    /// <summary>
    /// With itemArray1 above and itemArray3 below: true while that tray slot still holds an
    /// unplaced piece. ReArray撤回数组 clears the flag of the slot being placed, and the fail tests
    /// read all three.
    /// </summary>
    public bool itemArray2 = true;
    public bool itemArray3 = true;
    /// <summary>
    /// Set when a fresh set of pieces is dealt. The next ReArray撤回数组 uses it once to mark the slots
    /// as holding pieces again, then clears it.
    /// </summary>
    public bool isCan判断棋子数组是否存在=true;

    /// <summary>
    /// Cells of the tray piece taken from each slot, copied before placement so the undo can
    /// rebuild it.
    /// </summary>
    public List<int> itemArray1撤销前 = new List<int>();
    public List<int> itemArray2撤销前 = new List<int>();
    public List<int> itemArray3撤销前 = new List<int>();

    /// <summary>
    /// Step texts of every bomb, in the row-major order of their cells, so the undo can hand them
    /// back to bombs it rebuilds in the same order.
    /// </summary>
    List<String> bombNum存储炸弹步数 = new List<String>();
    /// <summary>
    /// One entry per merge in the current chain: value of the merged pieces times the group size,
    /// doubled from value 7 upward. Its sum and its length both feed Score分数管理, and ComboScore分数框
    /// clears it.
    /// </summary>
    List<int> comboList连消除 = new List<int>();
    /// <summary>
    /// One entry per bomb destroyed in this chain; when the list is not empty, the chain score is
    /// multiplied by three times its count.
    /// </summary>
    List<int> bombList炸弹消除 = new List<int>();
    /// <summary>
    /// Values of the pieces removed by the blast around an 8; Score分数管理 adds them, counting each 7
    /// as 14.
    /// </summary>
    List<int> mListM合成周围的棋子数 = new List<int>();
    List<int> scoreText存储分数框 = new List<int>();
    /// <summary>
    /// Target cells of the chain's merges; the first one places the score popup.
    /// </summary>
    List<int> score存储分数框的位置X = new List<int>();
    List<int> score存储分数框的位置Y = new List<int>();
    private List<int> zalist障碍翻转值 = new List<int>();
    private List<int> zalist障碍翻转次数 = new List<int>();
    /// <summary>
    /// Value, flip count and cell index of each obstacle that had a ZhangAiItem when the snapshot
    /// was taken; the three lists stay aligned by position.
    /// </summary>
    private List<int> zalist障碍撤销前合成值 = new List<int>();
    private List<int> zalist障碍撤销前合成次数 = new List<int>();
    private List<int> zalist障碍撤销前合成位置 = new List<int>();

    /// <summary>
    /// Cells and values (C) of obstacles that turned into pieces this turn. ZA相融 sorts the three
    /// lists together by value, tries a merge from each entry and clears them.
    /// </summary>
    public List<int> zhangAiPos障碍自行消除位置X = new List<int>();
    public List<int> zhangAiPos障碍自行消除位置Y = new List<int>();
    public List<int> zhangAiPos障碍自行消除位置C = new List<int>();

    public Vector3 itemRotateAngle = new Vector3(-90f, 90f, 0);
    /// <summary>
    /// Result value of the last merge; it colours the single-merge score popup.
    /// </summary>
    private int colorIndex;
    /// <summary>
    /// True while a chained merge runs, choosing the multi-merge sound in Music棋子合成.
    /// </summary>
    public bool isDuoHe是否多次合成音乐;
    public bool isTouch=true;
    /// <summary>
    /// Copy of the last obstacle group found by ZA相融. Des删除相同的棋子 uses it when the shared search
    /// lists have been emptied while it waited.
    /// </summary>
    private List<int> zaSlotList=new List<int>();
    private List<int> zalistRow存储相同数字的位置 = new List<int>();
    private List<int> zalistCol存储相同数字的位置 = new List<int>();
    /// <summary>
    /// Undo state flags: createNewItem产生新棋子 clears the two tool flags and re-enables the undo each
    /// turn.
    /// </summary>
    public bool isHuanYuanCheXiao是否能够还原撤销;
    public bool isDaoJu是否是道具撤销;
    public bool isDaoJu是否是回收站撤销;
    /// <summary>
    /// Cell whose rebuilt object shakes after a tool undo.
    /// </summary>
    public int DaoJuClickAX;
    public int DaoJuClickAY;
    /// <summary>
    /// Placed cells ordered by value, smaller first: rows in X1 and columns in X2 at the same
    /// positions. Des删除后再判断能否删除 tries the second entry once the first cell's chain ends.
    /// </summary>
    private int[] itemDes棋子消除顺序X1;
    private int[] itemDes棋子消除顺序X2;
    /// <summary>
    /// Set when ZA相融 starts an obstacle merge.
    /// </summary>
    private bool zhangaiScore;
    /// <summary>
    /// Points already ticked into scoreText by ShowScore显示分数1 during this chain; ShowScore显示分数
    /// subtracts them and resets it.
    /// </summary>
    private int supScore;

    /// <summary>
    /// Looked up on the scene object named BG on first access and cached; nothing else assigns the
    /// cache.
    /// </summary>
    public static GameManager Instance {  
        get {  
              // 如果为空  
            if (_instance == null) {
                // 获取单例
                _instance = GameObject.Find("BG").GetComponent<GameManager>();
                  
            }  
            return _instance;  
        }  
    }
    /// <summary>
    /// Board size is read here rather than in Start, so arrayX and arrayY are set before any Start
    /// runs for objects present in the scene.
    /// </summary>
    void Awake () {
	    arrayX = GamePref.sInstance.Array数组X;
	    arrayY = GamePref.sInstance.Array数组Y;
	}

	void Start() {
	    // UnityEngine.Random.Range with ints excludes the maximum, so each first target is 4, 5 or
	    // 6 counted turns.
	    bombRan = UnityEngine.Random.Range(4, 7);
	    zhangAiRan = UnityEngine.Random.Range(4, 7);
	    wupinRan = UnityEngine.Random.Range(4, 7);
	    // Replaces the random value: the first obstacle appears on the second counted turn.
	    zhangAiRan = 2;
	    // Coins from the previous game are reset.
	    GamePref.sInstance.Coin金币数重新开始游戏前 = 0;
        bugtext=GameObject.Find("/Canvas/bugText").GetComponent<Text>();
	    // Hex boards turn their pieces' models differently; square boards keep the field's initial
	    // angle.
	    if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
	        
	    } else {
	        itemRotateAngle = new Vector3(0f, 180f, 30f);
	    }
	    
	}

    /// <summary>
    /// Each mode keeps its own score and placement counter. Modes 1 to 3 are square and 5 to 7 hex,
    /// matching the shape test below; any other mode leaves both values as they were.
    /// </summary>
    public void HuanYuanCunChu还原存储的棋盘() {
       switch (GamePref.sInstance.GameMode游戏模式) {
            case 1: Score分数 = GamePref.sInstance.ClassicScore存储分数;
                Index放置三次产生新棋子 = GamePref.sInstance.ClassicItemNum;
                break;
            case 2: Score分数 = GamePref.sInstance.BlockScore存储分数;
                Index放置三次产生新棋子 = GamePref.sInstance.BlockItemNum;
                break;
            case 3: Score分数 = GamePref.sInstance.BombScore存储分数;
                Index放置三次产生新棋子 = GamePref.sInstance.BombItemNum;
                break;
            case 5: Score分数 = GamePref.sInstance.LClassicScore存储分数;
                Index放置三次产生新棋子 = GamePref.sInstance.LClassicItemNum;
                break;
            case 6: Score分数 = GamePref.sInstance.LBlockScore存储分数;
                Index放置三次产生新棋子 = GamePref.sInstance.LBlockItemNum;
                break;
            case 7: Score分数 = GamePref.sInstance.LBombScore存储分数;
                Index放置三次产生新棋子 = GamePref.sInstance.LBombItemNum;
                break;    
        }

        // scoreText comes from Score分数初始化, which must run first.
        scoreText.text = Score分数.ToString();
        // Index into the saved strings: one character per cell in row-major order, so with arrayY
        // of 9 cell (2, 3) reads character 21. Each string must hold at least arrayX * arrayY
        // characters.
        int num = 0;
        for (int i = 0; i < arrayX; i++) {
            for (int j = 0; j < arrayY; j++) {
                // A mode that does not belong to the current board shape reads nothing, leaving
                // the cell with its earlier contents.
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
                    switch (GamePref.sInstance.GameMode游戏模式) {
                        case 1:
                            darray[i, j] = int.Parse(GamePref.sInstance.ClassicModeDarray.Substring(num, 1));
                            carray[i, j] = int.Parse(GamePref.sInstance.ClassicModeCarray.Substring(num, 1));
                            Index放置三次产生新棋子 = GamePref.sInstance.ClassicItemNum;
                            break;
                        case 2:
                            darray[i, j] = int.Parse(GamePref.sInstance.BlockModeDarray.Substring(num, 1));
                            carray[i, j] = int.Parse(GamePref.sInstance.BlockModeCarray.Substring(num, 1));
                            Index放置三次产生新棋子 = GamePref.sInstance.BlockItemNum;
                            break;
                        case 3:
                            darray[i, j] = int.Parse(GamePref.sInstance.BombModeDarray.Substring(num, 1));
                            carray[i, j] = int.Parse(GamePref.sInstance.BombModeCarray.Substring(num, 1));
                            // Only bomb modes keep bomb steps; they are read into barray from the
                            // mode's Zarray string.
                            barray[i, j] = int.Parse(GamePref.sInstance.BombModeZarray.Substring(num, 1));
                            Index放置三次产生新棋子 = GamePref.sInstance.BombItemNum;
                            break;
                    }
                } else {
                    switch (GamePref.sInstance.GameMode游戏模式) {
                        case 5:
                            darray[i, j] = int.Parse(GamePref.sInstance.LClassicModeDarray.Substring(num, 1));
                            carray[i, j] = int.Parse(GamePref.sInstance.LClassicModeCarray.Substring(num, 1));
                            Index放置三次产生新棋子 = GamePref.sInstance.LClassicItemNum;
                            break;
                        case 6:
                            darray[i, j] = int.Parse(GamePref.sInstance.LBlockModeDarray.Substring(num, 1));
                            carray[i, j] = int.Parse(GamePref.sInstance.LBlockModeCarray.Substring(num, 1));
                            Index放置三次产生新棋子 = GamePref.sInstance.LBlockItemNum;
                            break;
                        case 7:
                            darray[i, j] = int.Parse(GamePref.sInstance.LBombModeDarray.Substring(num, 1));
                            carray[i, j] = int.Parse(GamePref.sInstance.LBombModeCarray.Substring(num, 1));
                            barray[i, j] = int.Parse(GamePref.sInstance.LBombModeZarray.Substring(num, 1));
                            Index放置三次产生新棋子 = GamePref.sInstance.LBombItemNum;
                            break;
                    }
                }
               


                // One character cannot hold 12, so the off-board marker is read back from the
                // digit 9.
                if (darray[i, j] == 9) {
                    darray[i, j] = 12;
                }
                num++;
            }

        }
        // Objects are built in a second pass, after every array has been filled.
        for (int i = 0; i < arrayX; i++) {
            for (int j = 0; j < arrayY; j++) {
                if (darray[i, j] == 1) {
                    GameObject item;
                    Vector3 vc;
                    if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
                        // The material is set on the loaded prefab before Instantiate, so the copy
                        // takes it; its name is chosen by the cell's value.
                        item = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/NewItem");
                        item.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                            (Material)RENLAVO.DDResourcesDD.Load(string.Format("Materials/四边形{0}", carray[i, j]));
                        vc = Vector3.zero;
                    } else {
                        item = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/NewLItem");
                        item.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                            (Material)RENLAVO.DDResourcesDD.Load(string.Format("Materials/六边形{0}", carray[i, j]));
                        vc = new Vector3(10, 0, 0);
                    }
                    item = Instantiate(item);
                    // Parented to the cell's slot, found by the name slot{row * arrayY + column};
                    // every method in this class finds cells the same way.
                    item.transform.SetParent(GameObject.Find(string.Format("slot{0}", i* arrayY+j)).transform);
                    item.ddexSetLayer把父Layer赋给本对象及其子孙();
                    item.transform.localScale =Vector3.one*1.2f;
                    item.transform.localPosition = Vector3.zero;
                    // The model child carries the value as its name.
                    item.transform.GetChild(0).name = carray[i, j].ToString();
                    // Zero-duration DOTween calls serve as direct rotations; hex pieces get a tilt
                    // of 10 on x.
                    item.transform.GetChild(0).transform.DORotate(itemRotateAngle, 0);
                    item.transform.DORotate(vc, 0);
                    item.transform.name = "item";
                    item.AddComponent<NewItem>();
                }
                else if (darray[i, j] == 2) {
                    GameObject boom;
                    Vector3 vc;
                    if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
                        boom = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/4Bomb");
                        boom.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                            (Material)RENLAVO.DDResourcesDD.Load(string.Format("Materials/4Bomb{0}", carray[i, j]));
                        vc = Vector3.zero;
                    } else {
                        boom = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/6Bomb");
                        boom.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                            (Material)RENLAVO.DDResourcesDD.Load(string.Format("Materials/6Bomb{0}", carray[i, j]));
                        vc = new Vector3(10, 0, 0);
                    }
                    boom = Instantiate(boom);
                    boom.transform.SetParent(GameObject.Find(string.Format("slot{0}", i * arrayY + j)).transform);
                    boom.ddexSetLayer把父Layer赋给本对象及其子孙();
                    boom.transform.localScale = Vector3.one * 1.2f;
                    boom.transform.localPosition = new Vector3(0, 0, -30);
                    // Steps are shown as two digits, so 5 becomes 05.
                    boom.transform.GetChild(1).transform.GetComponent<Text>().text = barray[i, j].ToString("00");
                    boom.transform.DORotate(vc, 0);
                    boom.transform.name = "bomb";
                }
                else if (darray[i, j] == 3) {
                    // An obstacle, built as the undo builds one: its value was saved in carray, its
                    // flip count in the mode's Zarray string.
                    ZA还原障碍(i, j, carray[i, j], int.Parse((GamePref.sInstance.GameMode游戏模式 == 2 ? GamePref.sInstance.BlockModeZarray : GamePref.sInstance.LBlockModeZarray).Substring(i * arrayY + j, 1)));
                }
            }
        }
    }

    /// <summary>
    /// 分数初始化
    /// </summary>
    public void Score分数初始化(int modeIndex) {
        // The challenge counters are looked up in every mode; only the score pair depends on the
        // panel.
        scoreMtext = GameObject.Find("/Canvas/BG/challengePanel/current当前分/currentM").GetComponent<Text>();
        mubiaoScoreMtext = GameObject.Find("/Canvas/BG/challengePanel/mubiao目标分/mubiaoM").GetComponent<Text>();
        scoreBombtext = GameObject.Find("/Canvas/BG/challengePanel/current当前分/bombscore/bombscoreText").GetComponent<Text>();
        mubiaoScoreBombtext = GameObject.Find("/Canvas/BG/challengePanel/mubiao目标分/mubiaobomb/mubiaobombText").GetComponent<Text>();
        scoreWPtext = GameObject.Find("/Canvas/BG/challengePanel/current当前分/currentwupin/scoreText").GetComponent<Text>();
        mubiaoWPtext = GameObject.Find("/Canvas/BG/challengePanel/mubiao目标分/mubiaowupin/mubiaobombText").GetComponent<Text>();
        blockText = GameObject.Find("/Canvas/BG/challengePanel/Time/blockText").GetComponent<Text>();
        score斜线 = GameObject.Find("/Canvas/BG/challengePanel/score斜线").GetComponent<Image>();
        blockImage = GameObject.Find("/Canvas/BG/challengePanel/Time").GetComponent<Image>();

        // modeIndex 0 takes the classic panel's score texts, any other value the challenge
        // panel's.
        if (modeIndex == 0) {
            scoreText = GameObject.Find("/Canvas/BG/classicPanel/ScorePanel/Score").GetComponent<Text>();
            bestScoreText = GameObject.Find("/Canvas/BG/classicPanel/BestScore/bestScoreText").GetComponent<Text>();
        } else {
            scoreText = GameObject.Find("/Canvas/BG/challengePanel/current当前分/currentscore").GetComponent<Text>();
            bestScoreText = GameObject.Find("/Canvas/BG/challengePanel/mubiao目标分/mubiaoscore").GetComponent<Text>();
        }
        // The best score of the current mode is shown. For another mode the text keeps its scene
        // value, which must still parse as a number below.
        switch (GamePref.sInstance.GameMode游戏模式) {
            case 1:
                bestScoreText.text = GamePref.sInstance.Classic最高分.ToString();
                break;
            case 2:
                bestScoreText.text = GamePref.sInstance.Blocks最高分.ToString();
                break;
            case 3:
                bestScoreText.text = GamePref.sInstance.Bomb最高分.ToString();
                break;
            case 5:
                bestScoreText.text = GamePref.sInstance.LClassic最高分.ToString();
                break;
            case 6:
                bestScoreText.text = GamePref.sInstance.LBlocks最高分.ToString();
                break;
            case 7:
                bestScoreText.text = GamePref.sInstance.LBomb最高分.ToString();
                break;
        }
        // The shown best score is copied from the text into three places, so GamePref's
        // CurrentScore当前分数 holds the best score, not the running one.
        GamePref.sInstance.CurrentScore当前分数 = int.Parse(bestScoreText.text);
        DontDestroy.Instance.CureentBest当前新游戏的最高分 = int.Parse(bestScoreText.text);
        DontDestroy.Instance.BestScore最高分存储 = int.Parse(bestScoreText.text);
    }
    /// <summary>
    /// 设置数组
    /// </summary>
    public void SetArray设置数组(int[,] array) {
        // The shape mask marks playable cells with 1: they start empty (0), and every other cell
        // becomes 12, the off-board marker.
        this.darray = new int[arrayX,arrayY];
        for (int i = 0; i < arrayX; i++) {
            for (int j = 0; j < arrayY; j++) {
                if (array[i, j] == 1) {              
                    this.darray[i, j] = 0;
                }
                else {
                    this.darray[i, j] = 12;
                }
            }
        }
        // New int arrays start zero-filled, so carray, warray, zarray and barray begin as all zero
        // on every cell.
        this.carray = new int[arrayX, arrayY];
        for (int i = 0; i < arrayX; i++) {
            for (int j = 0; j < arrayY; j++) {
                if (array[i, j] == 1) {
                    this.carray[i, j] = 0;
                }
            }
        }

        this.warray = new int[arrayX, arrayY];
        for (int i = 0; i < arrayX; i++) {
            for (int j = 0; j < arrayY; j++) {
                if (array[i, j] == 1) {
                    this.warray[i, j] = 0;
                }
            }
        }

        this.zarray = new int[arrayX, arrayY];
        this.barray = new int[arrayX, arrayY];
        for (int i = 0; i < arrayX; i++) {
            for (int j = 0; j < arrayY; j++) {
                if (array[i, j] == 1) {
                    this.zarray[i, j] = 0;
                    this.barray[i,j] = 0;
                }
            }
        }

        // Snapshots stay all zero until the first ReArray撤回数组.
        this.darray撤销前 = new int[arrayX, arrayY];
        this.carray撤销前 = new int[arrayX, arrayY];

        this.warray撤销前 = new int[arrayX, arrayY];
        this.zarray撤销前 = new int[arrayX, arrayY];
        for (int i = 0; i < arrayX; i++) {
            for (int j = 0; j < arrayY; j++) {
                this.darray撤销前[i, j] = 0;
                this.carray撤销前[i, j] = 0;

                this.warray撤销前[i, j] = 0;
            }
        }
    }

    /// <summary>
    /// 设置棋盘颜色
    /// </summary>
    public void SetShadow设置阴影(string[] pos) {
        // BroadcastMessage calls the named method on each component of this object and its
        // children that has it, with pos as the argument.
        BroadcastMessage("setShadow设置棋盘阴影", pos);
    }

    /// <summary>
    /// This and the next two methods broadcast the same way, with no argument.
    /// </summary>
    public void SetItem广播判断能否放置棋子() {
        BroadcastMessage("isCanSetItem判断能否放下");
    }

    public void CloseShadow() {
        BroadcastMessage("CloseShadow关闭阴影");
    }

    public void HuiDao回到原处() {
        BroadcastMessage("Item回到原来位置");
    }

    public void ItemPuthou棋子放置之后() {
    }

    /// <summary>
    /// 判断失败的方法
    /// </summary>
    public void Is判断失败() {
        // Outside rotate mode the exact shape test in IsFail是否失败 decides. In rotate mode a
        // two-cell piece can be turned, so it fits wherever an empty cell has an empty neighbour,
        // and that is all this branch asks.
        if (!SlotPanel.Instance.isRotate) {
            IsFail是否失败();
        }
        else {
            // A board with no empty cell ends the game at once.
            bool isFail = true;
            bool isCanAdd = false;
            for (int i = 0; i < arrayX; i++) {
                for (int j = 0; j < arrayY; j++) {
                    if (darray[i, j] == 0) {
                        isFail = false;
                    }
                }
            }
            if (isFail) {
                GameOver游戏失败();
            }
            else {
                // isCanAdd becomes true when some empty cell has an empty neighbour.
                for (int i = 0; i < arrayX; i++) {
                    for (int j = 0; j < arrayY; j++) {
                        if (darray[i, j] == 0) {
                            if (isPanDuan当前棋盘位置情况(i, j)) {
                                isCanAdd = true;
                            }
                        }
                    }
                }
                // Without such a pair only single-cell pieces can still be placed. roateNum counts
                // slots that still hold a piece and ItemActiveNum those whose piece has more than
                // one cell, so the game is lost only when every remaining piece has more than one
                // cell. Example: two slots left, both two-cell, gives 2 == 2 and a failure; if one
                // is single-cell, 2 != 1 and play goes on. With no slot left, nothing fails here.
                int roateNum = 0;
                int ItemActiveNum = 0;
                if (!isCanAdd) {
                    if (itemArray1) {
                        if (CreateItem.Instance.ItemArray1.Count > 1) {
                            ItemActiveNum++;
                        }
                        roateNum++;
                    }
                    if (itemArray2) {
                        if (CreateItem.Instance.ItemArray2.Count > 1) {
                            ItemActiveNum++;
                        }
                        roateNum++;
                    }
                    if (itemArray3) {
                        if (CreateItem.Instance.ItemArray3.Count > 1) {
                            ItemActiveNum++;
                        }
                        roateNum++;
                    }
                    if (roateNum!=0 && roateNum == ItemActiveNum) {
                        isFail = true;
                    }
                    
                }
                if (isFail) {
                    GameOver游戏失败();
                }
                else {
                    // Releases the touch lock unless a bomb flip is running.
                    if (!isBombFanZhuan) {
                        GamePref.sInstance.IsTouch正在融合中 = 0;
                    }
                }
            }
        }
        // Tools are re-enabled after every check, game over included.
        DaoJuManager.Instance.BeginDaoJu可以使用道具();
    }

    /// <summary>
    /// 判断失败的方法
    /// </summary>
    public void IsFail是否失败(bool zidong=false) {
       
        // Each slot still holding a piece has its shape tested, and failCount is the number of
        // shapes tested. Example: slots 1 and 3 left gives two tests and failCount 2.
        failCount = 0;
        if (itemArray1) {
            if (itemArray2) {
                if (itemArray3) {
                    PanDuanFail判断失败(CreateItem.Instance.ItemArray形状1);
                    PanDuanFail判断失败(CreateItem.Instance.ItemArray形状2);
                    PanDuanFail判断失败(CreateItem.Instance.ItemArray形状3);
                    failCount = 3;
                }
                else {
                    PanDuanFail判断失败(CreateItem.Instance.ItemArray形状1);
                    PanDuanFail判断失败(CreateItem.Instance.ItemArray形状2);
                    failCount = 2;
                }
            }
            else {
                if (itemArray3) {
                    PanDuanFail判断失败(CreateItem.Instance.ItemArray形状1);
                    PanDuanFail判断失败(CreateItem.Instance.ItemArray形状3);
                    failCount = 2;
                }
                else {
                    PanDuanFail判断失败(CreateItem.Instance.ItemArray形状1);
                    failCount = 1;
                }
            }
        }
        else {
            if (itemArray2) {
                if (itemArray3) {
                    PanDuanFail判断失败(CreateItem.Instance.ItemArray形状2);
                    PanDuanFail判断失败(CreateItem.Instance.ItemArray形状3);
                    failCount = 2;
                }
                else {
                    PanDuanFail判断失败(CreateItem.Instance.ItemArray形状2);
                    failCount = 1;
                }
            }
            else {
                if (itemArray3) {
                    PanDuanFail判断失败(CreateItem.Instance.ItemArray形状3);
                    failCount = 1;
                }
            }
        }

        // With no slot left, all three stored shapes are tested.
        if (failCount == 0) {
            PanDuanFail判断失败(CreateItem.Instance.ItemArray形状1);
            PanDuanFail判断失败(CreateItem.Instance.ItemArray形状2);
            PanDuanFail判断失败(CreateItem.Instance.ItemArray形状3);
            failCount = 3;
        }
        // The game is lost only when every tested shape failed: with two pieces left and one of
        // them fitting, failNum 1 < failCount 2.
        if (failNum >= failCount) {
            // Cleared first: after removing five pieces SuiJi随机减少五个块 checks again, and a
            // count left from this check would fail that one whatever the board holds.
            failNum = 0;
            // zidong chooses the random removal of five pieces instead of the game over.
            if (!zidong) {
                GameOver游戏失败();
            }
            else {
                DontDestroy.Instance.SuiJi随机减少五个块();
            }
            
        }
        else {
            if (!isBombFanZhuan) {
                GamePref.sInstance.IsTouch正在融合中 = 0;
            }
        }
        
        // Cleared on every path, so the next pass counts from zero.
        failNum = 0;
      
    }

    /// <summary>
    /// Adds one to failNum when the shape with this index fits nowhere on the board.
    /// </summary>
    public void PanDuanFail判断失败(int index) {
        // An unlisted index keeps this single cell, so it is tested as a one-cell piece.
        int[,] Grid = new int[,]
        {
            { 1 },
        };

        // Square shapes: 0 is one cell, 1 two cells side by side, 2 two stacked. In these grids 1
        // is a cell of the piece and 0 a gap.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
            switch (index) {
                case 0:
                    Grid = new int[,]{
                       {1},
                    };
                    break;
                case 1:
                    Grid = new int[,]
                    {
                       {1,1},
                    };
                    break;
                case 2:
                    Grid = new int[,]
                    {
                       { 1},
                       { 1},
                    };
                    break;
            }
        } else {
            switch (index) {
                case 0:
                    Grid = new int[,]{
                       {1},
                    };
                    break;
                // Hex shapes: row neighbours sit two columns apart, so {1,0,1} is two cells side
                // by side, and shapes 2 and 3 are the two diagonal pairs.
                case 1:
                    Grid = new int[,]
                    {
                       {1,0,1},
                    };
                    break;
                case 2:
                    Grid = new int[,]
                    {
                       { 0,1},
                       { 1,0},
                    };
                    break;
                case 3:
                    Grid = new int[,]
                    {
                       { 1,0},
                       { 0,1},
                    };
                    break;
               
            }
        }
        
        // Recoding for the scan: gaps become 10, which always pass, and piece cells become 0,
        // which pass only over an empty board cell.
        for (int i = 0; i < Grid.GetLength(0); i++) {
            for (int j = 0; j < Grid.GetLength(1); j++) {
                if (Grid[i, j] == 0) {
                    Grid[i, j] = 10;
                }
                else {
                    Grid[i, j] = 0;
                }

            }
        }
        bool IsFail = true;
        // Every origin (i, j) where the grid stays inside the board is tried. dm counts passing
        // cells, and reaching Grid.Length means the piece fits there. Example: {1,0,1} at origin
        // (2, 3) needs darray[2, 3] and darray[2, 5] to be 0, while the middle gap passes by
        // itself.
        for (int i = 0; i < arrayX; i++) {
            for (int j = 0; j < arrayY; j++) {
                int dm = 0;
                int zq = 0;
                int jj = 0;
                // Origins where the grid would stick out are skipped and leave dm at 0, so they
                // never pass.
                if (Grid.GetLength(0) + i <= arrayX && Grid.GetLength(1) + j <= arrayY) {
                    for (int l = i; l < i + Grid.GetLength(0); l++) {
                        jj = 0;
                        for (int k = j; k < j + Grid.GetLength(1); k++) {

                            if (Grid[zq, jj] == 10) {
                                dm++;
                            }
                            else if (darray[l, k] == 0) {
                                dm++;
                            }
                            jj++;
                        }
                        zq++;
                    }
                }
                if (dm >= Grid.Length) {
                    IsFail = false;
                }
            }
        }
        // At most one failure is counted per call.
        if (IsFail) {
            failNum++;
        }
    }


    /// <summary>
    /// 游戏结束游戏失败
    /// </summary>
    public void GameOver游戏失败() {
        // DontDestroy's IsFaliure keeps the game over from running twice.
        if (!DontDestroy.Instance.IsFaliure) {
            if (ChallengeMode.Instance.isTime是否是时间模式) {
                GamePref.sInstance.TimePause时间暂停 = 1;
            }
            DontDestroy.Instance.CurrentScore当前分数 = Score分数;
            DontDestroy.Instance.BestScore最高分数 = GamePref.sInstance.CurrentScore当前分数;
            DontDestroy.Instance.is失败 = true;
            // Coins are 3% of the score rounded down, at least 1: a score of 250 gives 7, and a
            // score of 20 gives 0, which is raised to 1.
            DontDestroy.Instance.GetCoin获得金币 = (int) Math.Floor((double)(Score分数 * 0.03f));
            if (DontDestroy.Instance.GetCoin获得金币 == 0) {
                DontDestroy.Instance.GetCoin获得金币 = 1; 
            }
            bool isOpen = false;
            // The failure sequence is not started while a GameOver scene is already loaded.
            for (int i = 0; i < SceneManager.sceneCount; i++) {
                if (SceneManager.GetSceneAt(i).name == "GameOver") {
                    isOpen = true;
                }
            }
            // IsFaliure is set only when the sequence really starts.
            if (!isOpen) {
                DontDestroy.Instance.IsFaliure = true;
                StartCoroutine(posTime());
            }
        }
    }

    /// <summary>
    /// Shows a banner that rises 180 local units and fades in and out within one second.
    /// </summary>
    public void OutOfMove放不下() {
        GameObject nomoreplace = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/NoMorePlace");
        nomoreplace = Instantiate(nomoreplace);
        nomoreplace.transform.SetParent(transform);
        nomoreplace.ddexSetLayer把父Layer赋给本对象及其子孙();
        nomoreplace.transform.localScale = Vector3.one;
        nomoreplace.transform.localPosition = new Vector3(0, 200, -300);
        nomoreplace.transform.DOLocalMoveY(380, 0.5f);
        // Fade in over 0.3 s, a second fade to 1 that holds it for 0.4 s, then fade out over 0.3
        // s: 1 s in all, when the object is destroyed.
        Sequence mySequence = DOTween.Sequence();
        mySequence
            .Append(nomoreplace.transform.GetComponent<Image>().DOFade(1, 0.3f))
            .Append(nomoreplace.transform.GetComponent<Image>().DOFade(1, 0.4f))
            .Append(nomoreplace.transform.GetComponent<Image>().DOFade(0, 0.3f));
        Destroy(nomoreplace.gameObject, 1);
    }

    /// <summary>
    /// Runs the failure. Banner and sound come first. After 0.25 s any piece in the tray area goes
    /// back and the highlight closes. After another 0.8 s the results are handed to DontDestroy and
    /// the GameOver scene is pushed.
    /// </summary>
    public IEnumerator posTime() {
        OutOfMove放不下();
        GamePool.Music游戏失败();
        yield return new WaitForSeconds(0.25f);
        if (GameObject.Find("/Canvas/BG/ItemPanel").transform.childCount > 0) {
            BroadcastMessage("Item回到原来位置");
            BroadcastMessage("CloseShadow关闭阴影");
        }
        yield return new WaitForSeconds(0.8f);
        // Failure kind 1; Block块数判断 uses kind 4.
        DontDestroy.Instance.GameOverZ游戏失败种类 = 1;
        DontDestroy.Instance.CurrentM当前M = scoreM;
        DontDestroy.Instance.CurrentBomb当前炸弹数 = scoreBomb;
        DontDestroy.Instance.CurrentW当前物品 = scoreWupin;
        DDLoadLevel.PushScene("GameOver");
    }

    /// <summary>
    /// 是否能够合成方法
    /// </summary>
    public void Is判断是否能够相加() {
        // Entry point after a placement; listRow/listCol存储当前棋子位置 must already hold the placed
        // cells.
        XunHuanTime循环从小开始();
    }

    /// <summary>
    /// xunhuan相加小的数字
    /// </summary>
    void XunHuanTime循环从小开始() {
        // Marks the chain as started by a placement, so its end calls createNewItem产生新棋子, and
        // clears the shared search state.
        ZA障碍模式是否能够产生新棋子 = true;
        count相同数字的个数 = 0;
        listArray存储数组.Clear();
        listRow存储相同数字的位置.Clear();
        listCol存储相同数字的位置.Clear();
        itemDes棋子消除顺序X1=new int[]{};
        itemDes棋子消除顺序X2=new int[]{};

        // Two-cell piece: the cell with the smaller value is searched first and the other
        // afterwards. Example: a 2 and a 5 search the 2 first; on equal values the second cell
        // goes first.
        if (listRow存储当前棋子位置.Count >= 2) {
            if (carray[listRow存储当前棋子位置[0], listCol存储当前棋子位置[0]] <
                carray[listRow存储当前棋子位置[1], listCol存储当前棋子位置[1]]) {
                itemDes棋子消除顺序X1 = new int[] {
                    listRow存储当前棋子位置[0], listRow存储当前棋子位置[1]
                };
                itemDes棋子消除顺序X2 = new int[] {
                    listCol存储当前棋子位置[0], listCol存储当前棋子位置[1]
                };
            } else {
                itemDes棋子消除顺序X1 = new int[] {
                    listRow存储当前棋子位置[1], listRow存储当前棋子位置[0]
                };
                itemDes棋子消除顺序X2 = new int[] {
                    listCol存储当前棋子位置[1], listCol存储当前棋子位置[0]
                };
            }
           
            XunHuan循环判断相加(itemDes棋子消除顺序X1[0], itemDes棋子消除顺序X2[0], carray[itemDes棋子消除顺序X1[0], itemDes棋子消除顺序X2[0]]);
            if (count相同数字的个数 >= 3) {
                StartCoroutine(Des删除相同的棋子(itemDes棋子消除顺序X1[0], itemDes棋子消除顺序X2[0]));
            }
            else {
                // The search uses listArray存储数组 as its visited set, so the shared state is cleared
                // before the second search.
                count相同数字的个数 = 0;
                listArray存储数组.Clear();
                listRow存储相同数字的位置.Clear();
                listCol存储相同数字的位置.Clear();
                XunHuan循环判断相加(itemDes棋子消除顺序X1[1], itemDes棋子消除顺序X2[1], carray[itemDes棋子消除顺序X1[1], itemDes棋子消除顺序X2[1]]);
                if (count相同数字的个数 >= 3) {
                    StartCoroutine(Des删除相同的棋子(itemDes棋子消除顺序X1[1], itemDes棋子消除顺序X2[1]));
                }
                else {
                    count相同数字的个数 = 0;
                    listArray存储数组.Clear();
                    listRow存储相同数字的位置.Clear();
                    listCol存储相同数字的位置.Clear();
                    // Neither cell merges, so the turn ends here.
                    createNewItem产生新棋子();
                }
            }
        }
        else {
            // One-cell piece: only its cell is searched.
            itemDes棋子消除顺序X1 = new int[] {
                    listRow存储当前棋子位置[0]
                };
            itemDes棋子消除顺序X2 = new int[] {
                    listCol存储当前棋子位置[0]
                };
            XunHuan循环判断相加(itemDes棋子消除顺序X1[0], itemDes棋子消除顺序X2[0], carray[itemDes棋子消除顺序X1[0], itemDes棋子消除顺序X2[0]]);
            if (count相同数字的个数 >= 3) {
                StartCoroutine(Des删除相同的棋子(itemDes棋子消除顺序X1[0], itemDes棋子消除顺序X2[0]));
            }
            else {
                count相同数字的个数 = 0;
                listArray存储数组.Clear();
                listRow存储相同数字的位置.Clear();
                listCol存储相同数字的位置.Clear();
                createNewItem产生新棋子();
            }
        }
        // Merges already started read itemDes棋子消除顺序X1/X2, not these lists, so the lists can be
        // cleared now.
        listRow存储当前棋子位置.Clear();
        listCol存储当前棋子位置.Clear();

    }
    /// <summary>
    /// 删除相同的棋子
    /// </summary>
    public IEnumerator Des删除相同的棋子(int i, int j) {
        // Merges the group in listArray存储数组 into (i, j). The other pieces slide to the target, the
        // target gets a new piece one value higher, and the other cells are emptied. A result
        // below 8 looks for another merge through Des删除后再判断能否删除; 8 or more clears the surroundings
        // through Mshuzi7成为数字7后. About 0.5 s passes before the new piece appears.
        List<int> listaX = new List<int>();
        List<int> listaY = new List<int>();
        score存储分数框的位置X.Add(i);
        score存储分数框的位置Y.Add(j);
        // Points for this merge: three 3s give 3 * 3 = 9, and three 7s give 7 * 3 * 2 = 42.
        if (carray[i, j] < 7) {
            comboList连消除.Add(carray[i, j] * listArray存储数组.Count);
        }
        else {
            comboList连消除.Add(carray[i, j] * listArray存储数组.Count*2);
        }

        // Every group cell except the target slides in.
        for (int d = 0; d < listArray存储数组.Count; d++) {
            if (listArray存储数组[d] != ((i*arrayY)+j)) {
                listaX.Add(listRow存储相同数字的位置[d]);
                listaY.Add(listCol存储相同数字的位置[d]);
            }
        }

        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
            ItemAnimation物体融合数组1(listaX, listaY, i, j);
        } else {
            ItemAnimation物体融合数组2(listaX, listaY, i, j);
        }
        
        // The target's piece is taken as child 2 when the slot has more than two children,
        // otherwise as child 1; child 0 is never removed.
        GameObject slot = GameObject.Find(string.Format("slot{0}", (i * arrayY + j)));
        if (slot.transform.childCount > 2) {
            Destroy(slot.transform.GetChild(2).gameObject, 0.5f);
        }
        else {
            Destroy(slot.transform.GetChild(1).gameObject, 0.5f);
        }
        // Items on group cells are collected straight away.
        for (int d = 0; d < listArray存储数组.Count; d++) {
            if (warray[listRow存储相同数字的位置[d], listCol存储相同数字的位置[d]] == 1) {
                StartCoroutine(WuPin物品被融合消除(listArray存储数组[d].ToString(), 0f));
                warray[listRow存储相同数字的位置[d], listCol存储相同数字的位置[d]] = 0;
            }
        }
        GameObject wfg = null;
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
            wfg = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/Wfg4");
        } else {
            wfg = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/Wfg6");
        }
        wfg = Instantiate(wfg);
        wfg.transform.SetParent(slot.transform.GetChild(1).transform);
        wfg.ddexSetLayer把父Layer赋给本对象及其子孙();
        wfg.transform.localPosition = Vector3.zero;
        wfg.transform.localScale = Vector3.one/1.2f;
        Destroy(wfg.gameObject, 0.5f);
        // 0.1 s here plus 0.4 s below, so the new piece appears after the 0.5 s the sliding pieces
        // take to arrive and be destroyed.
        yield return new WaitForSeconds(0.1f);

        // A merge of 7s adds an extra effect.
        if (carray[i, j] == 7) {
            GameObject go = GamePool.m合成过程1(this);
            go.transform.SetParent(transform);
            go.ddexSetLayer把父Layer赋给本对象及其子孙();
            go.transform.localScale = Vector3.one * 50;
            go.transform.position = new Vector3(slot.transform.position.x, slot.transform.position.y, -6);
            Destroy(go.gameObject, 1);      
        }
        yield return new WaitForSeconds(0.4f);

        // The effect is chosen by the result value.
        if (carray[i, j] < 7) {
            GameObject go=null;
            switch (carray[i, j] + 1) {
                case 1:
                    go = GamePool.skillAttack1(this);
                    break;
                case 2:
                    go = GamePool.skillAttack2(this);
                    break;
                case 3:
                    go = GamePool.skillAttack3(this);
                    break;
                case 4:
                    go = GamePool.skillAttack4(this);
                    break;
                case 5:
                    go = GamePool.skillAttack5(this);
                    break;
                case 6:
                    go = GamePool.skillAttack6(this);
                    break;
                case 7:
                    go = GamePool.skillAttack7(this);
                    break;
                case 8:
                    go = GamePool.skillAttack8(this);
                    break;
            }
            go.transform.SetParent(transform);
            go.transform.localScale = Vector3.one*3;
            go.transform.position = new Vector3(slot.transform.position.x, slot.transform.position.y, -3);
            Destroy(go.gameObject, 0.75f);
        }
       
            
        // If the shared lists were emptied while this coroutine waited, the obstacle group kept by
        // ZA相融 is used instead.
        if (listArray存储数组.Count == 0) {
            for (int i1 = 0; i1 < zaSlotList.Count; i1++) {
                listArray存储数组.Add(zaSlotList[i1]);
                listRow存储相同数字的位置.Add(zalistRow存储相同数字的位置[i1]);
                listCol存储相同数字的位置.Add(zalistCol存储相同数字的位置[i1]);
            }
        }
        
        // The target cell gets the new piece; every other group cell is emptied.
        for (int n = 0; n < listArray存储数组.Count; n++) {
            if (listArray存储数组[n] == (i*arrayY+j)) {
                GameObject go = GameObject.Find(string.Format("slot{0}", listArray存储数组[n]));
                GameObject newGo;
                Vector3 rot;
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
                    newGo = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/NewItem");
                    // Materials stop at 8: a result above 8 would still use material 8.
                    if (carray[i, j] + 1 < 8) {
                        newGo.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                            (Material)RENLAVO.DDResourcesDD.Load(string.Format("Materials/四边形{0}",
                                carray[i, j] + 1));
                    } else {
                        newGo.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                            (Material)RENLAVO.DDResourcesDD.Load(string.Format("Materials/四边形{0}",
                                8));
                    }
                    rot = Vector3.zero;
                } else {
                    newGo = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/NewLItem");
                    if (carray[i, j] + 1 < 8) {
                        newGo.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                            (Material)RENLAVO.DDResourcesDD.Load(string.Format("Materials/六边形{0}",
                                carray[i, j] + 1));
                    } else {
                        newGo.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                            (Material)RENLAVO.DDResourcesDD.Load(string.Format("Materials/六边形{0}",
                                8));
                    }
                    rot = new Vector3(10, 0, 0);
                }
                newGo = Instantiate(newGo);
                newGo.transform.SetParent(go.transform);
                newGo.ddexSetLayer把父Layer赋给本对象及其子孙();
                newGo.transform.localPosition = new Vector3(0, 0, -30);
                newGo.transform.GetChild(0).transform.DORotate(itemRotateAngle, 0);
                newGo.transform.DORotate(rot, 0);
                // colorIndex, carray and darray now describe the result: a plain piece with no
                // obstacle flag.
                colorIndex = carray[i, j] + 1;
                this.carray[i, j] = carray[i, j] + 1;
                this.darray[i, j] = 1;
                this.zarray[i, j] = 0;
                newGo.transform.GetChild(0).name = this.carray[i, j].ToString();
                ItemLizi棋子粒子效果(i, j, this.carray[i, j]);
                newGo.AddComponent<NewItem>();
                newGo.transform.name = "item";
                // Results up to 7 grow from 0.1 to 1.2 over 0.3 s while the loop waits. An 8
                // appears at full size, because the blast follows.
                if (this.carray[i, j] <= 7) {
                    newGo.transform.localScale = Vector3.one*0.1f;
                    newGo.transform.DOScale(Vector3.one * 1.2f, 0.3f);
                    yield return new WaitForSeconds(0.3f);
                }
                else {
                    newGo.transform.localScale = Vector3.one * 1.2f;
                }
                newGo.transform.DOShakeScale(1, Vector3.one*0.3f, 10, 90);
            }
            else {
                // A bomb in the group counts toward the bomb target and the chain's bomb
                // multiplier.
                if (darray[listRow存储相同数字的位置[n], listCol存储相同数字的位置[n]] == 2) {
                    RENLAVO.DDLog.Log(123);
                    scoreBomb++;
                    scoreBombtext.text = scoreBomb.ToString();
                    DontDestroy.Instance.CurrentBomb当前炸弹数 = scoreBomb;
                    bombList炸弹消除.Add(1);
                }
                // All four arrays are cleared for the emptied cell.
                this.darray[listRow存储相同数字的位置[n], listCol存储相同数字的位置[n]] = 0;
                this.carray[listRow存储相同数字的位置[n], listCol存储相同数字的位置[n]] = 0;
                this.zarray[listRow存储相同数字的位置[n], listCol存储相同数字的位置[n]] = 0;
                this.barray[listRow存储相同数字的位置[n], listCol存储相同数字的位置[n]] = 0;
            }
        }
        // scoreM counts merges that produced a 7.
        if (this.carray[i, j] == 7) {
            scoreM++;
            scoreMtext.text = scoreM.ToString() + " ";
        }
        this.isDuoHe是否多次合成音乐 = false;
        // Below 8 the chain goes on after 0.1 s; 8 or more triggers the blast after 0.5 s.
        if (this.carray[i, j] < 8) {
            yield return new WaitForSeconds(0.1f);
            StartCoroutine(Des删除后再判断能否删除(i, j));
        }
        else {
            yield return new WaitForSeconds(0.5f);
            Mshuzi7成为数字7后(i, j);       
        }
    }

    /// <summary>
    /// Looks for a further merge from the new piece. If there is none, it tries the second placed
    /// cell. When that gives nothing too, the chain ends: a chain started by a placement calls
    /// createNewItem产生新棋子, while one started by ZA相融 runs the end checks directly.
    /// </summary>
    IEnumerator Des删除后再判断能否删除(int i, int j) {
        bool isdes = false;
        count相同数字的个数 = 0;
        listArray存储数组.Clear();
        listRow存储相同数字的位置.Clear();
        listCol存储相同数字的位置.Clear();
        // Example: three 3s became a 4 next to two 4s, so the count reaches 3 and another merge
        // follows.
        XunHuan循环判断相加(i, j, carray[i, j]);
        if (count相同数字的个数 >= 3) {
            isdes = true;
        }

        yield return new WaitForSeconds(0f);
        if (isdes) {
            this.isDuoHe是否多次合成音乐 = true;
            // Chained merge: its effect plays, its points start ticking, then the merge runs.
            Duo多次合成产生效果(i, j);
            yield return new WaitForSeconds(0.3f);
            StartCoroutine(ShowScore显示分数1(this.carray[i, j] * this.count相同数字的个数));
            StartCoroutine(Des删除相同的棋子(i, j));
        } 
        else if (itemDes棋子消除顺序X1.Length > 1) {
            this.count相同数字的个数 = 0;
            listArray存储数组.Clear();
            listRow存储相同数字的位置.Clear();
            listCol存储相同数字的位置.Clear();
            XunHuan循环判断相加(itemDes棋子消除顺序X1[1], itemDes棋子消除顺序X2[1], carray[itemDes棋子消除顺序X1[1], itemDes棋子消除顺序X2[1]]);
            if (this.count相同数字的个数 >= 3) {                
                StartCoroutine(Des删除相同的棋子(itemDes棋子消除顺序X1[1], itemDes棋子消除顺序X2[1]));
            }
            else {
                // Only a chain started by a placement starts the next turn.
                if (ZA障碍模式是否能够产生新棋子) {
                    createNewItem产生新棋子();
                }
                else {
                    // The obstacle counter advances at most once per turn. When it hits its target
                    // an obstacle spawns, and the next target is 8 to 13 turns later.
                    if (!isZhangAiBlockPanDuan) {
                        isZhangAiBlockPanDuan = true;
                        this.zhangAiIndex += 1;
                        if (zhangAiIndex == zhangAiRan) {
                            CreateBoom.Instance.CreateZA产生障碍();
                            zhangAiRan += UnityEngine.Random.Range(8, 14);
                        }
                    }
                    // Turn end without a new turn: score, challenge targets, failure, block count,
                    // then the board is saved.
                    Score分数管理();
                    ChallengeMode.Instance.mubiaoM目标m数是否过关(scoreM);
                    ChallengeMode.Instance.mubiaoBomb目标炸弹数是否过关(scoreBomb);
                    ChallengeMode.Instance.mubiaowupin目标物品数是否过关(scoreWupin);
                    Is判断失败();
                    Block块数判断();
                    DontDestroy.Instance.ArrayCunChu棋盘存储();
                }
            }
        }
        else {
            if (ZA障碍模式是否能够产生新棋子) {
                createNewItem产生新棋子();
            }
            else {
                if (!isZhangAiBlockPanDuan) {
                    isZhangAiBlockPanDuan = true;
                    this.zhangAiIndex += 1;
                    if (zhangAiIndex == zhangAiRan) {
                        CreateBoom.Instance.CreateZA产生障碍();
                        zhangAiRan += UnityEngine.Random.Range(8, 14);
                    }
                }
                Score分数管理();
                ChallengeMode.Instance.mubiaoM目标m数是否过关(scoreM);
                ChallengeMode.Instance.mubiaoBomb目标炸弹数是否过关(scoreBomb);
                ChallengeMode.Instance.mubiaowupin目标物品数是否过关(scoreWupin);
                Is判断失败();
                Block块数判断();
                DontDestroy.Instance.ArrayCunChu棋盘存储();
            }
        }
       
    }

    /// <summary>
    /// 相加 a 对应的行 b 对应的列 num判断数值
    /// </summary>
    public void XunHuan循环判断相加(int k,int l, int num) {
        // Depth-first search over equal values from (k, l). Each neighbour that is occupied
        // (darray neither 0 nor 12), holds num and is not yet listed is added and searched in
        // turn. Neighbours are indexed without bounds checks, so occupied cells must lie at least
        // one row and one column inside the array, two columns on hex.
        int[] ab;
        int[] bc;
        // Square board: neighbours known to be off-board are left out of the list. If the cell
        // above is 12, the cells to the left and right decide between right and down, left and
        // down, or left, right and down.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
            if (darray[k - 1, l] == 12) {
                if (darray[k, l - 1] == 12) {
                    ab = new[] { k, k + 1 };
                    bc = new[] { l + 1, l };
                } else if (darray[k, l + 1] == 12) {
                    ab = new[] { k, k + 1 };
                    bc = new[] { l - 1, l };
                } else {
                    ab = new[] { k, k, k + 1 };
                    bc = new[] { l - 1, l + 1, l };
                }                                
            }
            else {
                // The same for a cell whose lower neighbour is off-board: up and right, up and
                // left, or up, left and right.
                if (darray[k + 1, l] == 12) {
                    if (darray[k, l - 1] == 12) {
                        ab = new[] { k - 1, k };
                        bc = new[] { l, l + 1 };
                    } else if (darray[k, l + 1] == 12) {
                        ab = new[] { k - 1, k };
                        bc = new[] { l, l - 1 };
                    } else {
                        ab = new[] { k - 1, k, k };
                        bc = new[] { l, l - 1, l +1 };
                    }                    
                }
                else {
                    // Otherwise all four sides are searched.
                    ab = new[] { k - 1, k, k, k + 1 };
                    bc = new[] { l, l - 1, l + 1, l };
                }
            }
        } else {
            // Hex board: the six neighbours, with row neighbours two columns apart and diagonal
            // ones one column over.
            ab = new[] { k - 1, k - 1, k, k, k + 1, k + 1 };
            bc = new[] { l - 1, l + 1, l - 2, l+2, l - 1, l + 1 };
        }
        for (int i = 0; i < ab.Length; i++) {
            // The check against listArray stops the search from revisiting a cell, which is also
            // what ends the recursion.
            if (darray[ab[i], bc[i]] != 0 && darray[ab[i], bc[i]] != 12 && carray[ab[i], bc[i]] == num && !listArray存储数组.Contains((ab[i] * arrayY + bc[i]))) {
                this.count相同数字的个数++;
                listArray存储数组.Add(ab[i] * arrayY + bc[i]);
                listRow存储相同数字的位置.Add(ab[i]);
                listCol存储相同数字的位置.Add(bc[i]);
                XunHuan循环判断相加(ab[i], bc[i], num);
            }
        }
    }

    /// <summary>
    /// 变成数字7的时候将周围相同的元素消除
    /// </summary>
    public void Mshuzi7成为数字7后(int i, int j) {
        // Blast around the new 8 at (i, j). The 8 itself spins away, and every occupied neighbour
        // is removed: its value goes to the blast list for scoring, bombs are counted and items
        // collected. All four arrays are cleared for each removed cell, and createNewItem产生新棋子
        // runs 0.75 s later.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
            // Square board: the 3 x 3 block around the cell.
            for (int ii = i - 1; ii < i + 2; ii++) {
                for (int jj = j - 1; jj < j + 2; jj++) {
                    // && binds tighter than ||, so the centre passes whatever its state and any
                    // other cell only when occupied.
                    if (darray[ii, jj] != 0 && darray[ii, jj] != 12 || (ii == i && jj == j)) {
                        GameObject go =
                            GameObject.Find(string.Format("slot{0}", (ii * arrayY + jj))).transform.GetChild(1).gameObject;
                        if (ii == i && jj == j) {
                            Vector3 pos = GameObject.Find(string.Format("slot{0}", (ii * arrayY + jj))).transform.position;
                            GameObject gogj = GamePool.M消除(this);
                            gogj.transform.SetParent(transform);
                            gogj.ddexSetLayer把父Layer赋给本对象及其子孙();
                            gogj.transform.localScale = Vector3.one;
                            gogj.transform.position = new Vector3(pos.x, pos.y, -5);
                            go.transform.DOScale(Vector3.one * 0, 0.6f);
                            go.transform.DORotate(new Vector3(0, 360, 0), 0.6f,RotateMode.FastBeyond360);
                            Destroy(go.gameObject, 0.6f);
                            Destroy(gogj.gameObject, 3f);
                        }
                        else {
                            mListM合成周围的棋子数.Add(this.carray[ii, jj]);
                            // A bomb counts for the target. Its BoomItem is removed at once and
                            // the object renamed, so the name lookup in BoomControl炸弹控制 no longer
                            // finds it during the 0.75 s before it is destroyed.
                            if (go.transform.GetComponent<BoomItem>() != null) {
                                scoreBomb++;
                                scoreBombtext.text = scoreBomb.ToString();
                                DontDestroy.Instance.CurrentBomb当前炸弹数 = scoreBomb;
                                bombList炸弹消除.Add(1);
                                go.transform.name = "itemBomb";
                                DestroyImmediate(go.transform.GetComponent<BoomItem>());
                            }
                            // Obstacles are handled the same way, so the lookup by the name ZA in
                            // ZhangAi障碍控制 skips them.
                            if (go.transform.GetComponent<ZhangAiItem>() != null) {
                                go.transform.name = "itemZhangAi";
                                DestroyImmediate(go.transform.GetComponent<ZhangAiItem>());
                            }
                            // Items on blasted cells start their flight after a 1 s delay.
                            if (warray[ii, jj] == 1) {
                                warray[ii, jj] = 0;
                                StartCoroutine(WuPin物品被融合消除((ii * arrayY + jj).ToString(), 1));
                            }
                            // The burst effect plays at 0.65 s, just before the piece is destroyed
                            // at 0.75 s.
                            StartCoroutine(ItemdestroyItem消除(ii, jj));
                            Destroy(go.gameObject, 0.75f);
                        }

                        this.darray[ii, jj] = 0;
                        this.carray[ii, jj] = 0;
                        this.zarray[ii, jj] = 0;
                        this.barray[ii, jj] = 0;
                    }
                }
            }
        } else {
            // Hex board: the centre (entry 3) and its six neighbours.
            int[] pos1 = new int[] {i - 1, i - 1, i, i, i, i + 1, i + 1};
            int[] pos2 = new int[] {j - 1, j + 1, j-2,j, j+2, j - 1, j + 1};
            for (int ii = 0; ii < 7; ii++) {                
                if (darray[pos1[ii], pos2[ii]] != 0 && darray[pos1[ii], pos2[ii]] != 12 || (ii == 3)) {
                    if (ii == 3) {
                        Vector3 pos = GameObject.Find(string.Format("slot{0}", (pos1[ii] * arrayY + pos2[ii]))).transform.position;
                        GameObject gogj = GamePool.M消除(this);
                        gogj.transform.SetParent(transform);
                        gogj.ddexSetLayer把父Layer赋给本对象及其子孙();
                        gogj.transform.localScale = Vector3.one;
                        gogj.transform.position = new Vector3(pos.x, pos.y, -5);
                        Destroy(gogj.gameObject, 3f);
                    }
                    else {
                        mListM合成周围的棋子数.Add(this.carray[pos1[ii], pos2[ii]]);
                    }
                    GameObject go =
                        GameObject.Find(string.Format("slot{0}", (pos1[ii] * arrayY + pos2[ii]))).transform.GetChild(1).gameObject;

                    if (ii != 3) {
                        
                        if (go.transform.GetComponent<BoomItem>() != null) {
                            scoreBomb++;
                            scoreBombtext.text = scoreBomb.ToString();
                            DontDestroy.Instance.CurrentBomb当前炸弹数 = scoreBomb;
                            bombList炸弹消除.Add(1);
                            go.transform.name = "itemBomb";
                            DestroyImmediate(go.transform.GetComponent<BoomItem>());
                        }
                        if (go.transform.GetComponent<ZhangAiItem>() != null) {
                            go.transform.name = "itemZhangAi";
                            DestroyImmediate(go.transform.GetComponent<ZhangAiItem>());
                        }
                        if (warray[pos1[ii], pos2[ii]] == 1) {
                            warray[pos1[ii], pos2[ii]] = 0;
                            StartCoroutine(WuPin物品被融合消除((pos1[ii] * arrayY + pos2[ii]).ToString(), 1));
                        }
                        StartCoroutine(ItemdestroyItem消除(pos1[ii], pos2[ii]));
                        Destroy(go.gameObject, 0.75f);
                    } else {
                        go.transform.DOScale(Vector3.one * 0, 0.6f);
                        go.transform.DORotate(new Vector3(0, 360, 0), 0.6f, RotateMode.FastBeyond360);
                        Destroy(go.gameObject, 0.6f);
                    }
                    this.darray[pos1[ii], pos2[ii]] = 0;
                    this.carray[pos1[ii], pos2[ii]] = 0;
                    this.zarray[pos1[ii], pos2[ii]] = 0;
                    this.barray[pos1[ii], pos2[ii]] = 0;                    
                }
            }
        }      
        // The next turn begins once the removed pieces are gone.
        StartCoroutine(threeseven三七消除Time());
    }

    IEnumerator threeseven三七消除Time() {
        yield return new WaitForSeconds(0.75f);
        createNewItem产生新棋子();
    }

    public IEnumerator ItemdestroyItem消除(int ax, int ay) {
        // Waits until just before the blasted piece is destroyed, then plays the burst at its
        // slot.
        yield return new WaitForSeconds(0.65f);
        GamePool.MusicM炸开();
        Vector3 pos = GameObject.Find(string.Format("slot{0}", (ax * arrayY + ay))).transform.position;
        GameObject itemlizi = GamePool.ItemX消除粒子(this);
        itemlizi.transform.SetParent(transform);
        itemlizi.ddexSetLayer把父Layer赋给本对象及其子孙();
        itemlizi.transform.localScale = Vector3.one;
        itemlizi.transform.position = new Vector3(pos.x, pos.y, -5);
        Destroy(itemlizi.gameObject, 0.5f);
    }

    public void wupin物品被融合消除单消(string slotname) {
        // Collects the item on slot slotname with no delay.
        StartCoroutine(WuPin物品被融合消除(slotname, 0));
    }

    public IEnumerator WuPin物品被融合消除(string slotname, float t = 0) {
        // The count rises before the delay, so target checks made during the flight already
        // include the item; the label changes only at the end.
        scoreWupin++;
        yield return new WaitForSeconds(t);
        GameObject go = GameObject.Find(string.Format("wupin{0}", slotname));
        GameObject wupinlizi = GameObject.Find(string.Format("wupinlizi{0}", slotname));
        // The item's highlight effect is removed first; the item object itself is found by the
        // name wupin plus the slot index.
        Destroy(wupinlizi.gameObject);
        Vector3 rot=new Vector3();
        Vector3 rot1=new Vector3();
        // Item type 1 and other types end their flight facing different ways.
        if (DontDestroy.Instance.CurrentWP当前物品类型 == 1) {
            rot = new Vector3(-90, -90, 0);
            rot1 = new Vector3(-90, -90, -15);
        }
        else {
            rot = new Vector3(45, 180, 0);
        }
        // The flight runs only if the item object is a direct child of this object with the
        // matching name.
        for (int i = 0; i < this.transform.childCount; i++) {
            if (this.transform.GetChild(i).name == "wupin" + slotname) {
                // The item is brought forward, then pulsed through a series of scales for about
                // 1.2 s before it flies.
                go.transform.DOMoveZ(-8, 0);
                yield return new WaitForSeconds(0.3f);
                GamePool.Music获得物品();
                go.transform.DOScale(Vector3.one*2.5f, 0.2f).SetEase(Ease.InQuad);
                yield return new WaitForSeconds(0.2f);
                go.transform.DOScale(Vector3.one * 1.5f, 0.1f);
                yield return new WaitForSeconds(0.1f);
                go.transform.DOScale(Vector3.one * 2.2f, 0.08f);
                yield return new WaitForSeconds(0.08f);
                go.transform.DOScale(Vector3.one * 1.7f, 0.06f);
                yield return new WaitForSeconds(0.06f);
                go.transform.DOScale(Vector3.one * 2f, 0.06f);
                yield return new WaitForSeconds(0.04f);
                go.transform.DOScale(Vector3.one * 1.9f, 0.04f);
                yield return new WaitForSeconds(0.04f);
                go.transform.DOScale(Vector3.one * 2f, 0.04f);
                yield return new WaitForSeconds(0.06f);
                go.transform.DOScale(Vector3.one * 2.5f, 0.3f);
                go.transform.GetChild(0).transform.DORotate(rot, 0.3f);
                yield return new WaitForSeconds(0.3f);
                GamePool.MusicWuPin物品飞();
                GameObject lizi = null;
                if (DontDestroy.Instance.CurrentWP当前物品类型 ==1) {
                    lizi= GamePool.nangua拖尾效果(this);
                }
                else {
                    lizi= GamePool.feichuan拖尾效果(this);
                }

                if (DontDestroy.Instance.CurrentWP当前物品类型 == 1) {
                    lizi.transform.SetParent(this.transform);
                    lizi.transform.position = go.transform.position;
                } else {
                    lizi.transform.SetParent(go.transform);
                    lizi.transform.localPosition = new Vector3(0, -10, -7.5f);
                    lizi.transform.DORotate(new Vector3(160, 0, 0), 0);
                }
                lizi.transform.localScale = Vector3.one;
                // Angle of the line from the item to the item counter: atan(|dy| / |dx|) in
                // degrees. Example: dy = 3 and dx = 3 give 45, so for type 1 an item right of the
                // counter turns its trail to 180 - 45 = 135 and one left of it to 45. With dx of 0
                // and dy not 0, the float division gives infinity and the angle 90.
                float angel = Mathf.Abs(scoreWPtext.transform.parent.transform.position.y - go.transform.position.y) /
                              Mathf.Abs(scoreWPtext.transform.parent.transform.position.x - go.transform.position.x);
                float pi_angel=(float)Math.Atan((double)angel);
                float angel1 = Mathf.Abs(pi_angel*180/3.1415926f);
                RENLAVO.DDLog.Log(angel1);
                if (DontDestroy.Instance.CurrentWP当前物品类型 == 1) {
                    if (go.transform.position.x > scoreWPtext.transform.parent.transform.position.x) {
                        lizi.transform.DORotate(new Vector3(0,0,180-angel1), 0);
                    }
                    else {
                        lizi.transform.DORotate(new Vector3(0, 0, angel1), 0);
                    }
                }
                   
                 RENLAVO.DDLog.Log(go.transform.GetChild(0).transform);
                 // Flies to the counter over 0.8 s while shrinking to 0.8, and is destroyed 0.65 s
                 // into the flight; the trail lasts 1 s longer.
                 go.transform.DOLookAt(scoreWPtext.transform.parent.transform.position, 0);       
                 go.transform.DOMove(new Vector3(scoreWPtext.transform.parent.transform.position.x, scoreWPtext.transform.parent.transform.position.y, -150), 0.8f).SetEase(Ease.OutQuad);
                 go.transform.DOScale(Vector3.one*0.8f, 0.8f);
                 Destroy(go.gameObject, 0.65f);
                yield return new WaitForSeconds(0.65f);
                Destroy(lizi.gameObject, 1);
                // The counter pulses, then shows the new total.
                scoreWPtext.transform.parent.transform.DOScale(Vector3.one*0.7f, 0.15f);
                yield return new WaitForSeconds(0.15f);
                scoreWPtext.transform.parent.transform.DOScale(Vector3.one,0.15f);             
                scoreWPtext.text = scoreWupin.ToString();
            }
        }
       
    }
 
    /// <summary>
    /// Merges obstacles that turned into pieces this turn. They are sorted by value ascending so
    /// smaller groups merge first, and each merge gets 1.5 s before the next search. After the last
    /// entry, or a frame later when there are none, the turn's end checks run unless a merge happened. A
    /// merge ends the turn through its own chain.
    /// </summary>
    public IEnumerator ZA相融() {
        yield return null;   // createNewItem产生新棋子 finishes the turn (score, count, tray) before the end checks
        // After an obstacle flip the merges wait a further 0.3 s.
        if (isFanZhuan) {
            yield return new WaitForSeconds(0.3f);
        }
        bool ishave = false;
        int tempC = 0;
        int tempX = 0;
        int tempY = 0;

        // Bubble sort on the values that swaps X and Y along with C, so the three lists stay
        // aligned: values [4, 2, 3] become [2, 3, 4].
        for (int i = 0; i < zhangAiPos障碍自行消除位置C.Count; i++) {
            for (int j = 0; j < zhangAiPos障碍自行消除位置C.Count-1; j++) {
                if (zhangAiPos障碍自行消除位置C[j] > zhangAiPos障碍自行消除位置C[j + 1]) {
                    tempC = zhangAiPos障碍自行消除位置C[j];
                    zhangAiPos障碍自行消除位置C[j] = zhangAiPos障碍自行消除位置C[j + 1];
                    zhangAiPos障碍自行消除位置C[j + 1] = tempC;

                    tempX = zhangAiPos障碍自行消除位置X[j];
                    zhangAiPos障碍自行消除位置X[j] = zhangAiPos障碍自行消除位置X[j + 1];
                    zhangAiPos障碍自行消除位置X[j + 1] = tempX;

                    tempY = zhangAiPos障碍自行消除位置Y[j];
                    zhangAiPos障碍自行消除位置Y[j] = zhangAiPos障碍自行消除位置Y[j + 1];
                    zhangAiPos障碍自行消除位置Y[j + 1] = tempY;
                }
            }
        }
        // Each entry is searched from scratch. A group of three or more is copied to zaSlotList,
        // merged, and given 1.5 s before the next entry.
        for (int i = 0; i < zhangAiPos障碍自行消除位置X.Count; i++) {
            listArray存储数组.Clear();
            listRow存储相同数字的位置.Clear();
            listCol存储相同数字的位置.Clear();
            count相同数字的个数 = 0;
            this.XunHuan循环判断相加(zhangAiPos障碍自行消除位置X[i], zhangAiPos障碍自行消除位置Y[i], zhangAiPos障碍自行消除位置C[i]);
            if (count相同数字的个数 >= 3) {  
                for (int j = 0; j < listArray存储数组.Count; j++) {
                    zaSlotList.Add(listArray存储数组[j]);
                    zalistRow存储相同数字的位置.Add(listRow存储相同数字的位置[j]);
                    zalistCol存储相同数字的位置.Add(listCol存储相同数字的位置[j]);
                }
                ishave = true;
                zhangaiScore = true;
                StartCoroutine(Des删除相同的棋子(zhangAiPos障碍自行消除位置X[i], zhangAiPos障碍自行消除位置Y[i]));
                yield return new WaitForSeconds(1.5f);
            }
            // The lists are cleared inside the last iteration, which then ends the call, so the
            // block after the loop runs only when the lists were empty from the start.
            if (i == zhangAiPos障碍自行消除位置X.Count - 1) {
                if (count相同数字的个数 >= 3) {                  
                    yield return new WaitForSeconds(1.5f);
                }
                if (!ishave) {
                    if (!isZhangAiBlockPanDuan) {
                        isZhangAiBlockPanDuan = true;
                        this.zhangAiIndex += 1;
                        if (zhangAiIndex == zhangAiRan) {
                            CreateBoom.Instance.CreateZA产生障碍();
                            zhangAiRan += UnityEngine.Random.Range(8, 14);
                        }
                    }
                    ChallengeMode.Instance.mubiaoM目标m数是否过关(scoreM);
                    ChallengeMode.Instance.mubiaoBomb目标炸弹数是否过关(scoreBomb);
                    ChallengeMode.Instance.mubiaowupin目标物品数是否过关(scoreWupin);
                    Is判断失败();
                    Block块数判断();
                    DontDestroy.Instance.ArrayCunChu棋盘存储();
                }
                this.zhangAiPos障碍自行消除位置X.Clear();
                this.zhangAiPos障碍自行消除位置Y.Clear();
                this.zhangAiPos障碍自行消除位置C.Clear();
                yield break;
            }

        }
        if (zhangAiPos障碍自行消除位置X.Count == 0) {
            if (count相同数字的个数 >= 3) {
                yield return new WaitForSeconds(1.5f);
            }
            if (!ishave) {
                if (!isZhangAiBlockPanDuan) {
                    isZhangAiBlockPanDuan = true;
                    this.zhangAiIndex += 1;
                    if (zhangAiIndex == zhangAiRan) {
                        CreateBoom.Instance.CreateZA产生障碍();
                        zhangAiRan += UnityEngine.Random.Range(8, 14);
                    }
                }
                ChallengeMode.Instance.mubiaoM目标m数是否过关(scoreM);
                ChallengeMode.Instance.mubiaoBomb目标炸弹数是否过关(scoreBomb);
                ChallengeMode.Instance.mubiaowupin目标物品数是否过关(scoreWupin);
                Is判断失败();
                Block块数判断();
                DontDestroy.Instance.ArrayCunChu棋盘存储();
            }
            this.zhangAiPos障碍自行消除位置X.Clear();
            this.zhangAiPos障碍自行消除位置Y.Clear();
            this.zhangAiPos障碍自行消除位置C.Clear();
        }
        
    }

    /// <summary>
    /// 判断棋盘是否可以再次产生新的棋子，如果可以，则在空闲处产生棋子
    /// </summary>
    public void createNewItem产生新棋子() {
        // Resets the per-turn flags. ZA障碍模式是否能够产生新棋子 goes false, so a chain that ZA相融 starts later
        // this turn ends in the end checks rather than a new turn; a blast around an 8 still
        // starts one.
        isDaoJu是否是回收站撤销 = false;
        isDaoJu是否是道具撤销 = false;
        isHuanYuanCheXiao是否能够还原撤销 = true;
        isCreateThree是否产生三个棋子 = false;
        isZhangAiBlockPanDuan = false;
        isFanZhuan = false;
        isBombFanZhuan=false;
        zhangaiScore = false;
        ZA障碍模式是否能够产生新棋子 = false;
        zaSlotList.Clear();
        zalistRow存储相同数字的位置.Clear();
        zalistCol存储相同数字的位置.Clear();
        // Obstacles flip first, so ZA相融 can merge those that turned into pieces.
        ZhangAi障碍控制();
        // ZA相融 returns at its first yield, so this method finishes before any obstacle merge.
        if (SlotPanel.Instance.isZhangAi) {
            StartCoroutine(ZA相融());
        }
        if (SlotPanel.Instance.isBomb) {
            // Example: with bombRan 5 a bomb appears on the fifth counted turn, and the next
            // target becomes 8, 9 or 10.
            this.bombIndex += 1;
            if (bombIndex == bombRan) {
                CreateBoom.Instance.Createboom产生炸弹();
                bombRan += UnityEngine.Random.Range(3, 6);
            }
        }
        if (SlotPanel.Instance.isZhangAi) {
           
        }
        // Items: the next target is 5 to 7 turns after this one.
        if (SlotPanel.Instance.isWuPin) {
            wupinIndex++;
            if (wupinIndex == wupinRan) {
                CreateBoom.Instance.CreateWP产生物品();
                wupinRan += UnityEngine.Random.Range(5, 8);
            }
        }
        // Sends the bomb countdown broadcast while any object named bomb exists.
        BoomControl炸弹控制();
        if (!zhangaiScore) {
            Score分数管理();
        }
        else {
            
        }
        // Counts the placement toward the next three-piece deal.
        Index放置三次产生新棋子++;
        bool isCheck=false;
        int xnum = 0;
        // xnum counts empty cells that have an empty neighbour.
        for (int i = 0; i < arrayX; i++) {
            for (int j = 0; j < arrayY; j++) {
                if (darray[i, j] == 0) {
                    isCheck = isPanDuan当前棋盘位置情况(i, j);
                    if (isCheck) {
                        xnum++;
                    }
                }
            }
        }
        // CreateItem gets 1 when fewer than four such cells remain and 10 otherwise;
        // isCreateOne是否不只能产生一个棋子 is false when none remain.
        if (xnum < 4) {
            CreateItem.Instance.is根据空位数产生棋子 = 1;
        }
        else {
            CreateItem.Instance.is根据空位数产生棋子 = 10;
        }

        
        CreateItem.Instance.isCreateOne是否不只能产生一个棋子 = xnum > 0;
        // Classic mode deals every turn. The other modes deal when the counter reaches 3 and reset
        // it.
        if (SlotPanel.Instance.isClassic) {
            CreateItem.Instance.Randomfunction随机方法();
            this.isCan判断棋子数组是否存在 = true;
        }
        else if (Index放置三次产生新棋子 == 3) {
            CreateItem.Instance.Randomfunction随机方法();
            isCreateThree是否产生三个棋子 = true;
            Index放置三次产生新棋子 = 0;
            this.isCan判断棋子数组是否存在 = true;
        }
        // In obstacle mode ZA相融 runs these checks after its merges instead.
        if (!SlotPanel.Instance.isZhangAi) {
            ChallengeMode.Instance.mubiaoM目标m数是否过关(scoreM);
            ChallengeMode.Instance.mubiaoBomb目标炸弹数是否过关(scoreBomb);
            ChallengeMode.Instance.mubiaowupin目标物品数是否过关(scoreWupin);
            Is判断失败();
            Block块数判断();
            DontDestroy.Instance.ArrayCunChu棋盘存储();
        }
       
    }

    /// <summary>
    /// 不能放置的棋子，不能够放置在棋盘任何一个位置
    /// </summary>
    public bool isPanDuan当前棋盘位置情况(int i, int j) {
        // True when any neighbour of (i, j) is empty: the four sides on a square board, six cells
        // on hex. Neighbours are indexed without bounds checks, as in the merge search.
        int[] ai = new int[4];
        int[] aj = new int[4];
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
            ai = new int[] {
                i - 1, i, i, i + 1
            };
            aj = new int[] {
                j, j - 1, j + 1, j
            };
        } else {
            ai = new int[] {
                i - 1, i - 1, i, i, i + 1, i + 1
            };
            aj = new int[] {
                j - 1, j + 1, j - 2, j + 2, j - 1, j + 1
            };
        }

        bool isCheck = false;
        for (int l = 0; l < ai.Length; l++) {
            if (darray[ai[l], aj[l]] == 0) {
                isCheck = true;
            }
        }
        if (isCheck) {
            return true;
        }        
        return false;
    }

    /// <summary>
    /// 撤销功能
    /// </summary>
    public void ReArray撤回数组道具篇() {
        // Snapshot before a tool use: counters, bomb steps, obstacle states and the four board
        // arrays, leaving the tray untouched.
        this.mNum撤销前 = scoreM;
        this.score撤销前 = this.Score分数;
        this.bombNum撤销前 = scoreBomb;
        this.blockNum撤销前 = this.blockNum;
        // The best score is read back from its text.
        this.bestscore撤销前 = int.Parse(bestScoreText.text);
        this.scorewupin撤销前 = this.scoreWupin;
        this.Index放置棋子撤销前 = this.Index放置三次产生新棋子;
        this.zalist生成障碍随机数撤销前 = zhangAiIndex;
        this.zalist生成炸弹随机数撤销前 = bombIndex;
        this.zalist生成物品随机数撤销前 = wupinIndex;
        // Cleared before every snapshot, so the step list holds only the bombs now on the board.
        this.bombNum存储炸弹步数.Clear();

        zalist障碍撤销前合成值.Clear();
        zalist障碍撤销前合成次数.Clear();
        zalist障碍撤销前合成位置.Clear();
        for (int i = 0; i < arrayX; i++) {
            for (int j = 0; j < arrayY; j++) {
                if (darray[i, j] == 2) {
                    // The bomb's step text is read from its object: child 2 when the slot has more
                    // than two children, otherwise child 1.
                    if (GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform.childCount > 2) {
                        bombNum存储炸弹步数.Add(GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform.GetChild(2).transform.GetChild(1).GetComponent<Text>().text);
                    }
                    else {
                        bombNum存储炸弹步数.Add(GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform.GetChild(1).transform.GetChild(1).GetComponent<Text>().text);
                    }
                    
                }
                // Obstacles keep their flip value and count in a ZhangAiItem; an entry is saved
                // only when that component exists.
                if (zarray[i, j] == 1) {
                    GameObject go =
                        GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform.GetChild(1).gameObject;
                    ZhangAiItem zq = go.GetComponent<ZhangAiItem>();
                    if (zq != null) {
                        zalist障碍撤销前合成值.Add(zq.za障碍翻转值);
                        zalist障碍撤销前合成次数.Add(zq.za障碍翻转次数);
                        zalist障碍撤销前合成位置.Add(i * arrayY + j);
                    }
                    else {
                        
                    }
                }
                // All four values of every cell are copied, empty ones included.
                darray撤销前[i, j] = darray[i, j];
                carray撤销前[i, j] = carray[i, j];

                warray撤销前[i, j] = warray[i, j];
                zarray撤销前[i, j] = zarray[i, j];
            }
        }
    }

    /// <summary>
    /// Recycle-bin variant: saves only the binned slot's piece and shape and marks the slot used,
    /// leaving the board snapshot as it was.
    /// </summary>
    public void ReArray撤回数组回收站篇(int aone) {
        //----------撤销第一部分
        itemArray1撤销前.Clear();
        itemArray2撤销前.Clear();
        itemArray3撤销前.Clear();
        switch (aone) {
            case 1:
                this.itemArray1 = false;
                itemArray形状撤销前1 = CreateItem.Instance.ItemArray形状1;
                for (int i = 0; i < CreateItem.Instance.ItemArray1.Count; i++) {
                    itemArray1撤销前.Add(CreateItem.Instance.ItemArray1[i]);
                }
                break;
            case 2:
                this.itemArray2 = false;
                itemArray形状撤销前2 = CreateItem.Instance.ItemArray形状2;
                for (int i = 0; i < CreateItem.Instance.ItemArray2.Count; i++) {
                    itemArray2撤销前.Add(CreateItem.Instance.ItemArray2[i]);
                }
                break;
            case 3:
                this.itemArray3 = false;
                itemArray形状撤销前3 = CreateItem.Instance.ItemArray形状3;
                for (int i = 0; i < CreateItem.Instance.ItemArray3.Count; i++) {
                    itemArray3撤销前.Add(CreateItem.Instance.ItemArray3[i]);
                }
                break;
        }
        // currentaOne tells ReArray撤回功能 which slot to give back.
        this.currentaOne = aone;

    }

    /// <summary>
    /// Full snapshot before placing the piece of tray slot aone (1 to 3).
    /// </summary>
    public void ReArray撤回数组(int aone) {
        this.mNum撤销前 = scoreM;
        this.score撤销前 = this.Score分数;
        this.bombNum撤销前 = scoreBomb;
        this.blockNum撤销前 = this.blockNum;
        this.bestscore撤销前 = int.Parse(bestScoreText.text);
        this.scorewupin撤销前 = this.scoreWupin;
        this.Index放置棋子撤销前 = this.Index放置三次产生新棋子;
        this.zalist生成障碍随机数撤销前 = zhangAiIndex;
        this.zalist生成炸弹随机数撤销前 = bombIndex;
        this.zalist生成物品随机数撤销前 = wupinIndex;

        // Right after a new deal, slots are marked as holding pieces again: slots 1, 2 and 3
        // outside classic mode, only slot 2 in classic mode.
        if (isCan判断棋子数组是否存在) {
            if (!SlotPanel.Instance.isClassic) {
                this.itemArray1 = true;
                this.itemArray3 = true;
            }
            this.itemArray2 = true;
            this.isCan判断棋子数组是否存在 = false;
        }

        this.bombNum存储炸弹步数.Clear();
        //----------撤销第一部分
        itemArray1撤销前.Clear();
        itemArray2撤销前.Clear();
        itemArray3撤销前.Clear();

        zalist障碍撤销前合成值.Clear();
        zalist障碍撤销前合成次数.Clear();
        zalist障碍撤销前合成位置.Clear();
        for (int i = 0; i < arrayX; i++) {
            for (int j = 0; j < arrayY; j++) {
                if (darray[i, j] == 2) {
                    if (GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform.childCount > 2) {
                        bombNum存储炸弹步数.Add(GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform.GetChild(2).transform.GetChild(1).GetComponent<Text>().text);
                    }
                    else {
                        bombNum存储炸弹步数.Add(GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform.GetChild(1).transform.GetChild(1).GetComponent<Text>().text);
                    }
                    
                }
                if (zarray[i, j] == 1) {
                    GameObject go =
                        GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform.GetChild(1).gameObject;
                    ZhangAiItem zq = go.GetComponent<ZhangAiItem>();
                    if (zq != null) {
                        zalist障碍撤销前合成值.Add(zq.za障碍翻转值);
                        zalist障碍撤销前合成次数.Add(zq.za障碍翻转次数);
                        zalist障碍撤销前合成位置.Add(i * arrayY + j);
                    }
                    else {
                        
                    }
                }
                darray撤销前[i, j] = darray[i, j];
                carray撤销前[i, j] = carray[i, j];

                warray撤销前[i, j] = warray[i, j];
                zarray撤销前[i, j] = zarray[i, j];
            }
        }
        // The slot being placed is marked used, and its piece and shape are kept.
        switch (aone) {
            case 1:
                this.itemArray1 = false;
                itemArray形状撤销前1 = CreateItem.Instance.ItemArray形状1;
                for (int i = 0; i < CreateItem.Instance.ItemArray1.Count; i++) {
                    itemArray1撤销前.Add(CreateItem.Instance.ItemArray1[i]);
                }
                break;
            case 2:
                this.itemArray2 = false;
                itemArray形状撤销前2 = CreateItem.Instance.ItemArray形状2;
                for (int i = 0; i < CreateItem.Instance.ItemArray2.Count; i++) {
                    itemArray2撤销前.Add(CreateItem.Instance.ItemArray2[i]);                   
                }
                break;
            case 3:
                this.itemArray3 = false;
                itemArray形状撤销前3 = CreateItem.Instance.ItemArray形状3;
                for (int i = 0; i < CreateItem.Instance.ItemArray3.Count; i++) {
                    itemArray3撤销前.Add(CreateItem.Instance.ItemArray3[i]);                    
                }
                break;
        }
        this.currentaOne = aone;
    }

    /// <summary>
    /// Builds the obstacle of cell (i, j) with its value and flip count: the undo's and a saved
    /// game's rebuild.
    /// </summary>
    GameObject ZA还原障碍(int i, int j, int value, int count) {
        float t;
        GameObject go;
        Vector3 vcx;
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
            go = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/4ZhangAi");
            t = 1.2f;
            vcx = Vector3.zero;
        } else {
            go = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/6ZhangAi");
            t = 1.2f;
            vcx = new Vector3(10, 0, 0);
        }
        go = Instantiate(go);
        go.transform.SetParent(GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform);
        go.ddexSetLayer把父Layer赋给本对象及其子孙();
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
            go.transform.GetChild(0).GetComponent<MeshRenderer>().material =
                (Material)
                RENLAVO.DDResourcesDD.Load(string.Format("Materials/4障碍块"));
        } else {
            go.transform.GetChild(0).GetComponent<MeshRenderer>().material =
                (Material)
                RENLAVO.DDResourcesDD.Load(string.Format("Materials/6障碍块"));
        }
        go.transform.localScale =Vector3.one*t;
        go.transform.localPosition = new Vector3(0, 0, -30);
        go.transform.DORotate(vcx, 0);
        go.transform.name = "ZA";
        // Value and flip count go onto the obstacle's ZhangAiItem.
        go.gameObject.AddComponent<ZhangAiItem>().za障碍翻转值 = value;
        go.gameObject.GetComponent<ZhangAiItem>().za障碍翻转次数 = count;
        // An obstacle cell holds darray 3, carray 0 and zarray 1.
        darray[i, j] = 3;
        carray[i, j] = 0;
        zarray[i, j] = 1;
        return go;
    }

    public void ReArray撤回功能() {
        // Undoes the last snapshot. Except for a recycle-bin undo, every occupied cell is emptied
        // and its object destroyed, then pieces, bombs, obstacles and items are rebuilt from the
        // snapshot. Except for a tool undo, the tray slot in currentaOne gets its piece back.
        // Counters, score and texts are restored in every case, and the board is saved.
        DaoJuManager.Instance.StopCX撤销道具的使用();
        int itemNum=0;
        float t = 0;
        if (!this.isDaoJu是否是回收站撤销) {
            for (int i = 0; i < arrayX; i++) {
                for (int j = 0; j < arrayY; j++) {
                    if (darray[i, j] != 0 && darray[i, j] != 12) {
                        // An item present now but not in the snapshot has its flag cleared. Every
                        // item object on an occupied cell is destroyed, and the snapshot's items
                        // are rebuilt below.
                        if (warray[i, j] == 1) {
                            if (warray撤销前[i, j] == 0) {
                                warray[i, j] = 0;
                            }
                            if (GameObject.Find(string.Format("wupin{0}", (i * arrayY + j))) != null) {
                                Destroy(GameObject.Find(string.Format("wupin{0}", (i * arrayY + j))).gameObject);
                            }                           
                            if (GameObject.Find(string.Format("wupinlizi{0}", (i * arrayY + j))) != null) {
                                Destroy(GameObject.Find(string.Format("wupinlizi{0}", (i * arrayY + j))).gameObject);
                            }                           
                        }
                        darray[i, j] = 0;
                        carray[i, j] = 0;
                        zarray[i, j] = 0;
                        // The piece object is child 1 of its slot.
                        Destroy(GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform.GetChild(1)
                            .gameObject);
                    }
                }
            }
            for (int i = 0; i < arrayX; i++) {
                for (int j = 0; j < arrayY; j++) {
                    
                    if (warray撤销前[i, j] == 1) {
                        GameObject wupin;
                        float mScale = 0;
                        int index = DontDestroy.Instance.CurrentWP当前物品类型;
                        Vector3 rote;
                        if (index == 1) {
                            wupin = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/nangua");
                            mScale = 1f;
                            rote = new Vector3(0, -18, 0);
                        }
                        else {
                            wupin = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/feichuan");
                            mScale = 1f;
                            rote = new Vector3(0, -18, 0);
                        }
                        wupin = Instantiate(wupin);
                        GameObject obj = GameObject.Find(string.Format("slot{0}", (i*arrayY+j)));
                        wupin.transform.SetParent(obj.transform);
                        wupin.ddexSetLayer把父Layer赋给本对象及其子孙();
                        wupin.transform.localScale = Vector3.zero;
                        wupin.transform.localPosition = rote;
                        // The item is placed relative to the slot, then moved under this object
                        // keeping its world position.
                        wupin.transform.SetParent(transform);
                        GameObject lizi = GamePool.wupin物品提示效果(this);
                        lizi.transform.localScale = Vector3.one * 0.5f;
                        lizi.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, -1);
                        lizi.transform.name = string.Format("wupinlizi{0}", (i * arrayY + j));

                        Instance.warray[i, j] = 1;
                        wupin.transform.name = string.Format("wupin{0}", (i * arrayY + j));
                        // Item counters go back to the snapshot values.
                        this.wupinIndex = zalist生成物品随机数撤销前;
                        this.scoreWupin = scorewupin撤销前;
                        this.scoreWPtext.text = scoreWupin.ToString();

                        if (this.isDaoJu是否是道具撤销 && i == DaoJuClickAX && j == DaoJuClickAY) {
                            wupin.transform.DOShakeScale(0.3f, Vector3.one * 0.3f, 10, 90);
                        }
                    }
                    // Obstacle cells: one that had flipped into a piece (darray 1) is rebuilt as a
                    // piece with a ZhangAiItem and a glow, named zaitem; any other one is rebuilt
                    // by ZA还原障碍.
                    if (zarray撤销前[i, j] == 1) {
                        if (darray撤销前[i, j] == 1) {
                            GameObject newItem;
                            Vector3 vc, vcx;
                            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
                                newItem = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/NewItem");
                                newItem.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                                    (Material)
                                    RENLAVO.DDResourcesDD.Load(string.Format("Materials/四边形{0}",
                                        carray撤销前[i, j]));
                                vc = Vector3.zero;
                                vcx = Vector3.zero;
                            } else {
                                newItem = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/NewLItem");
                                newItem.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                                    (Material)
                                    RENLAVO.DDResourcesDD.Load(string.Format("Materials/六边形{0}",
                                        carray撤销前[i, j]));
                                vc = new Vector3(10, 0, 0);
                                vcx = new Vector3(0, 0, -30);
                            }
                            newItem = Instantiate(newItem);
                            newItem.transform.SetParent(GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform);
                            newItem.ddexSetLayer把父Layer赋给本对象及其子孙();                            
                            newItem.transform.localScale = Vector3.one * 1.2f;
                            newItem.transform.localPosition = Vector3.zero;
                            newItem.transform.GetChild(0).name = carray撤销前[i, j].ToString();
                            newItem.transform.GetChild(0).transform.DORotate(itemRotateAngle, 0);
                            newItem.transform.DORotate(vc, 0);
                            newItem.AddComponent<NewItem>();
                            ZhangAiItem zhangAiItem = newItem.AddComponent<ZhangAiItem>();
                            zhangAiItem.za障碍翻转值 = this.carray撤销前[i, j];
                            // The saved flip count is looked up by cell index: with several
                            // matches the last wins, and with none entry 0 is used.
                            int indexq = 0;
                            for (int iod = 0; iod < zalist障碍撤销前合成位置.Count; iod++) {
                                if (i*arrayY + j == zalist障碍撤销前合成位置[iod]) {
                                    indexq = iod;
                                }
                            }
                            zhangAiItem.za障碍翻转次数 = zalist障碍撤销前合成次数[indexq];
                            newItem.transform.name = "zaitem";
                            

                            GameObject go = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/ZA光晕");
                            go = Instantiate(go);
                            go.transform.SetParent(newItem.transform);
                            go.ddexSetLayer把父Layer赋给本对象及其子孙();
                            go.transform.localScale = Vector3.one;
                            go.transform.localPosition = Vector3.zero;
                            go.transform.DORotate(vcx, 0);
                            darray[i, j] = 1;
                            carray[i, j] = this.carray撤销前[i, j];
                            zarray[i, j] = 1;
                            if (this.isDaoJu是否是道具撤销 && i == DaoJuClickAX && j == DaoJuClickAY) {
                                newItem.transform.DOShakeScale(0.3f, Vector3.one * 0.3f, 10, 90);
                            }
                        }
                        else {
                            int indexa = 0;
                            for (int iod = 0; iod < zalist障碍撤销前合成位置.Count; iod++) {
                                if (i * arrayY + j == zalist障碍撤销前合成位置[iod]) {
                                    indexa = iod;
                                }
                            }
                            GameObject go = ZA还原障碍(i, j, zalist障碍撤销前合成值[indexa], zalist障碍撤销前合成次数[indexa]);
                            if (this.isDaoJu是否是道具撤销 && i == DaoJuClickAX && j == DaoJuClickAY) {
                                go.transform.DOShakeScale(0.3f, Vector3.one * 0.3f, 10, 90);
                            }
                        }
                    }
                    else if (darray撤销前[i, j] == 1) {
                        GameObject newItem;
                        Vector3 vc;
                        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
                            newItem = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/NewItem");
                            newItem.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                                (Material)
                                RENLAVO.DDResourcesDD.Load(string.Format("Materials/四边形{0}",
                                    carray撤销前[i, j]));
                            vc = Vector3.zero;
                        } else {
                            newItem = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/NewLItem");
                            newItem.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                                (Material)
                                RENLAVO.DDResourcesDD.Load(string.Format("Materials/六边形{0}",
                                    carray撤销前[i, j]));
                            vc = new Vector3(10, 0, 0);
                        }
                        newItem = Instantiate(newItem);
                        newItem.transform.SetParent(GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform);
                        newItem.ddexSetLayer把父Layer赋给本对象及其子孙();                        
                        newItem.transform.localScale = Vector3.one * 1.2f;
                        newItem.transform.localPosition = Vector3.zero;
                        newItem.transform.GetChild(0).name = carray撤销前[i, j].ToString();
                        newItem.transform.GetChild(0).transform.DORotate(itemRotateAngle, 0);

                        newItem.transform.DORotate(vc, 0);
                        newItem.transform.name = "item";
                        newItem.AddComponent<NewItem>();
                        darray[i, j] = 1;
                        carray[i, j] =this.carray撤销前[i, j];
                        if (this.isDaoJu是否是道具撤销 && i == DaoJuClickAX && j == DaoJuClickAY) {
                            newItem.transform.DOShakeScale(0.3f, Vector3.one * 0.3f, 10, 90);
                        }
                    }
                    else if (darray撤销前[i, j] == 2) {
                        GameObject boom;
                        Vector3 vc;
                        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
                            boom = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/4Bomb");
                            boom.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                                (Material)
                                RENLAVO.DDResourcesDD.Load(string.Format("Materials/4Bomb{0}",
                                    carray撤销前[i, j]));
                            t = 1.2f;
                            vc = Vector3.zero;
                        }
                        else {
                            boom = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/6Bomb");
                            boom.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                                (Material)
                                RENLAVO.DDResourcesDD.Load(string.Format("Materials/6Bomb{0}",
                                    carray撤销前[i, j]));
                            t = 1.2f;
                            vc = new Vector3(10, 0, 0);
                        }
                        boom = Instantiate(boom);
                        boom.transform.SetParent(GameObject.Find(string.Format("slot{0}", (i * arrayY + j))).transform);
                        boom.ddexSetLayer把父Layer赋给本对象及其子孙();
                        boom.transform.localScale = Vector3.one * t;
                        boom.transform.localPosition = new Vector3(0, 0, -30);
                        boom.transform.GetChild(1).transform.GetComponent<Text>()
                            .text = int.Parse(bombNum存储炸弹步数[itemNum]).ToString("00");
                        boom.transform.DORotate(vc, 0);
                        boom.transform.name = "bomb";
                        barray[i, j] = int.Parse(bombNum存储炸弹步数[itemNum]);
                        darray[i, j] = 2;
                        carray[i, j] = carray撤销前[i, j];
                        itemNum++;
                        if (this.isDaoJu是否是道具撤销 && i == DaoJuClickAX && j == DaoJuClickAY) {
                            boom.transform.DOShakeScale(0.3f, Vector3.one * 0.3f, 10, 90);
                        }
                    }
                }
            }
        }
        
        if (!this.isDaoJu是否是道具撤销) {
            // All three slots were used, so the tray is emptied and only the undone slot's piece
            // comes back.
            if (!this.itemArray1 && !this.itemArray2 && !this.itemArray3) {
                GameObject.Find("/Canvas/BG/RotateImg1Panel").gameObject.SetActive(false);
                GameObject.Find("/Canvas/BG/RotateImg2Panel").gameObject.SetActive(false);
                GameObject.Find("/Canvas/BG/RotateImg3Panel").gameObject.SetActive(false);
                this.Index放置三次产生新棋子 = 2;
                this.isCan判断棋子数组是否存在 = false;
                // The tray's piece data and objects are cleared before the one slot is rebuilt.
                CreateItem.Instance.ItemArray1.Clear();
                CreateItem.Instance.ItemArray2.Clear();
                CreateItem.Instance.ItemArray3.Clear();
                GameObject parent = GameObject.Find("ItemPanel");
                for (int i = 0; i < parent.transform.childCount; i++) {
                    Destroy(parent.transform.GetChild(i).gameObject);
                }
                // Shape 0 builds its single cell at position 1; shapes 1, 2 and 3 build cell i at
                // i + 2, i + 4 and i + 6. The second argument is the slot.
                switch (this.currentaOne) {
                    case 1: //撤回棋子的显示
                        for (int i = 0; i < itemArray1撤销前.Count; i++) {
                            switch (itemArray形状撤销前1) {
                                case 0:
                                    CreateItem.Instance.CreateItem创建棋子(1, 1, itemArray1撤销前[i]);
                                    break;
                                case 1:
                                    CreateItem.Instance.CreateItem创建棋子(i + 2, 1, itemArray1撤销前[i]);
                                    break;
                                case 2:
                                    CreateItem.Instance.CreateItem创建棋子(i + 4, 1, itemArray1撤销前[i]);
                                    break;
                                case 3:
                                    CreateItem.Instance.CreateItem创建棋子(i + 6, 1, itemArray1撤销前[i]);
                                    break;
                            }
                            CreateItem.Instance.ItemArray1.Add(itemArray1撤销前[i]);
                        }
                        // The rotate button shows only for shapes other than the single cell.
                        if (itemArray形状撤销前1 != 0) {
                            GameObject.Find("/Canvas/BG/RotateImg1Panel").gameObject.SetActive(true);
                        }
                        this.itemArray1 = true;
                        CreateItem.Instance.ItemArray形状1 = itemArray形状撤销前1;
                        Debug.Log(itemArray1撤销前.Count);
                        break;
                    case 2:
                        for (int i = 0; i < itemArray2撤销前.Count; i++) {
                            switch (itemArray形状撤销前2) {
                                case 0:
                                    CreateItem.Instance.CreateItem创建棋子(1, 2, itemArray2撤销前[i]);
                                    break;
                                case 1:
                                    CreateItem.Instance.CreateItem创建棋子(i + 2, 2, itemArray2撤销前[i]);
                                    break;
                                case 2:
                                    CreateItem.Instance.CreateItem创建棋子(i + 4, 2, itemArray2撤销前[i]);
                                    break;
                                case 3:
                                    CreateItem.Instance.CreateItem创建棋子(i + 6, 2, itemArray2撤销前[i]);
                                    break;
                            }
                            CreateItem.Instance.ItemArray2.Add(itemArray2撤销前[i]);
                        }
                        if (itemArray形状撤销前2 != 0) {
                            GameObject.Find("/Canvas/BG/RotateImg2Panel").gameObject.SetActive(true);
                        }
                        this.itemArray2 = true;
                        CreateItem.Instance.ItemArray形状2 = itemArray形状撤销前2;
                        break;
                    case 3:
                        for (int i = 0; i < itemArray3撤销前.Count; i++) {
                            switch (itemArray形状撤销前3) {
                                case 0:
                                    CreateItem.Instance.CreateItem创建棋子(1, 3, itemArray3撤销前[i]);
                                    break;
                                case 1:
                                    CreateItem.Instance.CreateItem创建棋子(i + 2, 3, itemArray3撤销前[i]);
                                    break;
                                case 2:
                                    CreateItem.Instance.CreateItem创建棋子(i + 4, 3, itemArray3撤销前[i]);
                                    break;
                                case 3:
                                    CreateItem.Instance.CreateItem创建棋子(i + 6, 3, itemArray3撤销前[i]);
                                    break;
                            }
                            CreateItem.Instance.ItemArray3.Add(itemArray3撤销前[i]);
                        }
                        if (itemArray形状撤销前3 != 0) {
                            GameObject.Find("/Canvas/BG/RotateImg3Panel").gameObject.SetActive(true);
                        }
                        this.itemArray3 = true;
                        CreateItem.Instance.ItemArray形状3 = itemArray形状撤销前3;
                        break;
                }
            }
            else {
                // Some slots still hold pieces: the undone slot is rebuilt beside them, and the
                // rotate buttons are set for every filled slot.
                GameObject.Find("/Canvas/BG/RotateImg1Panel").gameObject.SetActive(false);
                GameObject.Find("/Canvas/BG/RotateImg2Panel").gameObject.SetActive(false);
                GameObject.Find("/Canvas/BG/RotateImg3Panel").gameObject.SetActive(false);
                int itemNumber = 0;
                int currentNumber = 0;
                List<int> itemdes = new List<int>();
                switch (this.currentaOne) {
                    case 1: //撤回棋子的显示
                        RENLAVO.DDLog.Log(itemArray1, itemArray1撤销前, itemArray形状撤销前1);
                        CreateItem.Instance.ItemArray1.Clear();
                        for (int i = 0; i < itemArray1撤销前.Count; i++) {
                            switch (itemArray形状撤销前1) {
                                case 0:
                                    CreateItem.Instance.CreateItem创建棋子(1, 1,itemArray1撤销前[i]);
                                    break;
                                case 1:
                                    CreateItem.Instance.CreateItem创建棋子(i + 2, 1, itemArray1撤销前[i]);
                                    break;
                                case 2:
                                    CreateItem.Instance.CreateItem创建棋子(i + 4, 1, itemArray1撤销前[i]);
                                    break;
                                case 3:
                                    CreateItem.Instance.CreateItem创建棋子(i + 6, 1, itemArray1撤销前[i]);
                                    break;
                            }
                            CreateItem.Instance.ItemArray1.Add(itemArray1撤销前[i]);
                        }
                        itemNumber = CreateItem.Instance.ItemArray1.Count;
                        currentNumber = this.currentaOne;
                        for (int i = 0; i < itemArray1撤销前.Count; i++) {
                            itemdes.Add(itemArray1撤销前[i]);
                        }
                        if (itemArray形状撤销前1 != 0) {
                            GameObject.Find("/Canvas/BG/RotateImg1Panel").gameObject.SetActive(true);
                        }
                        this.itemArray1 = true;
                        CreateItem.Instance.ItemArray形状1 = itemArray形状撤销前1;
                        break;
                    case 2:
                        CreateItem.Instance.ItemArray2.Clear();
                        for (int i = 0; i < itemArray2撤销前.Count; i++) {
                            switch (itemArray形状撤销前2) {
                                case 0:
                                    CreateItem.Instance.CreateItem创建棋子(1, 2, itemArray2撤销前[i]);
                                    break;
                                case 1:
                                    CreateItem.Instance.CreateItem创建棋子(i + 2, 2, itemArray2撤销前[i]);
                                    break;
                                case 2:
                                    CreateItem.Instance.CreateItem创建棋子(i + 4, 2, itemArray2撤销前[i]);
                                    break;
                                case 3:
                                    CreateItem.Instance.CreateItem创建棋子(i + 6, 2, itemArray2撤销前[i]);
                                    break;
                            }
                            CreateItem.Instance.ItemArray2.Add(itemArray2撤销前[i]);
                        }
                        itemNumber = CreateItem.Instance.ItemArray2.Count;
                        currentNumber = this.currentaOne;
                        for (int i = 0; i < itemArray2撤销前.Count; i++) {
                            itemdes.Add(itemArray2撤销前[i]);
                        }
                        if (itemArray形状撤销前2 != 0) {
                            GameObject.Find("/Canvas/BG/RotateImg2Panel").gameObject.SetActive(true);
                        }
                        this.itemArray2 = true;
                        CreateItem.Instance.ItemArray形状2 = itemArray形状撤销前2;
                        break;
                    case 3:
                        CreateItem.Instance.ItemArray3.Clear();
                        for (int i = 0; i < itemArray3撤销前.Count; i++) {
                            switch (itemArray形状撤销前3) {
                                case 0:
                                    CreateItem.Instance.CreateItem创建棋子(1, 3, itemArray3撤销前[i]);
                                    break;
                                case 1:
                                    CreateItem.Instance.CreateItem创建棋子(i + 2, 3, itemArray3撤销前[i]);
                                    break;
                                case 2:
                                    CreateItem.Instance.CreateItem创建棋子(i + 4, 3, itemArray3撤销前[i]);
                                    break;
                                case 3:
                                    CreateItem.Instance.CreateItem创建棋子(i + 6, 3, itemArray3撤销前[i]);
                                    break;
                            }
                            CreateItem.Instance.ItemArray3.Add(itemArray3撤销前[i]);
                        }
                        itemNumber = CreateItem.Instance.ItemArray3.Count;
                        currentNumber = this.currentaOne;
                        for (int i = 0; i < itemArray3撤销前.Count; i++) {
                            itemdes.Add(itemArray3撤销前[i]);
                        }
                        if (itemArray形状撤销前3 != 0) {
                            GameObject.Find("/Canvas/BG/RotateImg3Panel").gameObject.SetActive(true);
                        }
                        this.itemArray3 = true;
                        CreateItem.Instance.ItemArray形状3 = itemArray形状撤销前3;
                        break;
                }
                // Classic mode has already dealt a fresh piece into this slot. It may differ in size
                // from the returned one, so every tray piece but the itemNumber just rebuilt (the
                // last children) is destroyed.
                if (SlotPanel.Instance.isClassic) {
                    Transform tray = GameObject.Find("ItemPanel").transform;
                    for (int i = 0; i < tray.childCount - itemNumber; i++) {
                        Destroy(tray.GetChild(i).gameObject);
                    }

                }
                if (CreateItem.Instance.ItemArray形状1 != 0 && itemArray1) {
                    GameObject.Find("/Canvas/BG/RotateImg1Panel").gameObject.SetActive(true);
                }
                if (CreateItem.Instance.ItemArray形状2 != 0 && itemArray2) {
                    GameObject.Find("/Canvas/BG/RotateImg2Panel").gameObject.SetActive(true);
                }
                if (CreateItem.Instance.ItemArray形状3 != 0 && itemArray3) {
                    GameObject.Find("/Canvas/BG/RotateImg3Panel").gameObject.SetActive(true);
                }
            }
        }

        // Counters, score and their texts go back to the snapshot in every kind of undo.
        zalist障碍翻转值.Clear();
        zalist障碍翻转次数.Clear();
        this.Index放置三次产生新棋子 = this.Index放置棋子撤销前;
        this.Score分数 = this.score撤销前;
        scoreText.text = this.Score分数.ToString();
        scoreBomb = bombNum撤销前;
        scoreBombtext.text = scoreBomb.ToString();
        scoreM = mNum撤销前;
        scoreMtext.text = scoreM.ToString();
        // A negative block count is restored and shown as 0.
        if (blockNum撤销前 < 0) {
            blockNum撤销前 = 0;
        }
        blockNum = this.blockNum撤销前;
        blockText.text = blockNum.ToString();
        bestScoreText.text = bestscore撤销前.ToString();
        this.zhangAiIndex = zalist生成障碍随机数撤销前;
        this.bombIndex = zalist生成炸弹随机数撤销前;
        this.wupinIndex = zalist生成物品随机数撤销前;
        // The restored board is saved.
        DontDestroy.Instance.ArrayCunChu棋盘存储();
    }

    /// <summary>
    /// 炸弹控制 UI震动显示
    /// </summary>
    public void BoomControl炸弹控制() {
        // Sends Boom to every component under this object, only in bomb mode and while an object
        // named bomb exists.
        if (SlotPanel.Instance.isBomb) {
            if (GameObject.Find("bomb") != null) {
                BroadcastMessage("Boom");
            }
        }
    }

    public void ZhangAi障碍控制() {
        if (SlotPanel.Instance.isZhangAi) {
            // Sends ZA翻转 only in obstacle mode and while an object named ZA or zaitem exists.
            if (GameObject.Find("ZA") != null || GameObject.Find("zaitem")) {
                BroadcastMessage("ZA翻转");
            }
        }
    }

    public void Score分数管理() {
        // Chain score: the sum of comboList plus the blast values with each 7 counted as 14, times
        // three per destroyed bomb, times the number of merges. Example: three 3s then three 4s
        // give combo [9, 12], so 21 * 2 = 42, or with one bomb 21 * 3 * 2 = 126. An empty
        // comboList makes the score 0.
        int ix = 0;
        for (int i = 0; i < comboList连消除.Count; i++) {
            ix += comboList连消除[i];
        }
        int iy = 0;
        for (int i = 0; i < mListM合成周围的棋子数.Count; i++) {
            if (mListM合成周围的棋子数[i] == 7) {
                iy++;
            }
            else {
                ix += mListM合成周围的棋子数[i];
            }
        }

        ix += iy * 7 * 2;
        if (bombList炸弹消除.Count > 0) {
            ix = ix * bombList炸弹消除.Count * 3;
        }
        ix *= comboList连消除.Count;
        Score分数 += ix;
        ChallengeMode.Instance.mubiaoscore目标分数是否过关(Score分数);
        DontDestroy.Instance.CurrentScore当前分数 = Score分数;
        StartCoroutine(ShowScore显示分数(ix));
        if (ix > 0) {
            // A positive score implies at least one merge, so the first recorded merge cell exists
            // to place the popup.
            StartCoroutine(ComboScore分数框(score存储分数框的位置X[0] * arrayY + score存储分数框的位置Y[0], ix));
        }
    }

    public IEnumerator ShowScore显示分数1(int num) {
        // Mid-chain ticks: one point every 0.02 s for at most 50 steps. num is added to supScore
        // so the final tally does not tick it again.
        supScore += num;
        int scoreIndex = 0;
        for (int i = 0; i < num; i++) {
            if (scoreIndex < 50) {
                scoreIndex++;
                scoreText.text=(int.Parse(scoreText.text) + 1).ToString();
                yield return new WaitForSeconds(0.02f);
            }
            else {
                break;
            }
        }
    }

    public IEnumerator ShowScore显示分数(int num) {
        int scoreIndex = 0;
        // Example: the chain already ticked 12 and ix is 42, so 30 more ticks follow. The text is
        // then set to the exact score, since the 50-step cap can leave it short.
        num = num - supScore;
        for (int i = 0; i < num; i++) {
            if (scoreIndex < 50) {
                scoreIndex++;
                scoreText.text = (int.Parse(scoreText.text) + 1).ToString();
                yield return new WaitForSeconds(0.02f);
            }
            else {
                break;
            }
        }
        scoreText.text = Score分数.ToString();
        supScore = 0;
        HighScore是否是最高分();
    }

    /// <summary>
    /// Shows the chain's points. Two or more merges slide in a combo banner from the right. A
    /// single merge pops the number over the cell, coloured by the result value in colorIndex. The
    /// chain lists are cleared here in both branches, so the next chain starts empty. The whole
    /// popup is skipped in challenge modes that track M, item or bomb targets.
    /// </summary>
    public IEnumerator ComboScore分数框(int pos, int score) {
        if (ChallengeMode.Instance.is是否需要判断M || ChallengeMode.Instance.is是否需要判断Wupin
                                                          || ChallengeMode.Instance.is是否需要判断Bomb) { 
            comboList连消除.Clear();
            score存储分数框的位置X.Clear();
            score存储分数框的位置Y.Clear();
            bombList炸弹消除.Clear();
            mListM合成周围的棋子数.Clear();
        }
        else {
            bool isCombo = false;
            GameObject go = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/Score分数框");
            go = Instantiate(go);
            go.transform.SetParent(transform);
            go.ddexSetLayer把父Layer赋给本对象及其子孙();
            GameObject slotGo = GameObject.Find("slot" + pos);
            go.transform.localScale = Vector3.zero;
            // Two or more merges: a banner slides in from x 10 to 1.5. Both branches below set the
            // same texts and colours; for two to four merges a badge child is switched on, and for
            // five and six merges a combo label is written instead.
            if (comboList连消除.Count > 1) {
                isCombo = true;
                go.transform.position = new Vector3(10, 4.07f, -2.5f);
                go.transform.DOScale(Vector3.one, 0);
                go.transform.DOMoveX(1.5f, 0.5f).SetEase(Ease.OutBack);
                if (bombList炸弹消除.Count > 0) {
                    switch (comboList连消除.Count) {
                        case 2:
                            go.transform.GetComponent<Text>().color = new Color(0.003921569f, 0.78039217f, 0.32156864f, 1);
                            go.transform.GetComponent<Text>().text = string.Format("{0}", score);
                            go.transform.GetChild(0).gameObject.SetActive(true);
                            break;
                        case 3:
                            go.transform.GetComponent<Text>().color = new Color(0.9647059f, 0.43137255f, 0f, 1);
                            go.transform.GetComponent<Text>().text = string.Format("{0}", score);
                            go.transform.GetChild(1).gameObject.SetActive(true);
                            break;
                        case 4:
                            go.transform.GetComponent<Text>().color = new Color(1f, 0f, 0.44705883f, 1);
                            go.transform.GetComponent<Text>().text = string.Format("{0}", score);
                            go.transform.GetChild(2).gameObject.SetActive(true);
                            break;
                        case 5:
                            go.transform.GetComponent<Text>().color = new Color(1f, 0f, 0.44705883f, 1);
                            go.transform.GetComponent<Text>().text = string.Format("×4 Combo {0}", score);
                            break;
                        case 6:
                            go.transform.GetComponent<Text>().color = new Color(1f, 0f, 0.44705883f, 1);
                            go.transform.GetComponent<Text>().text = string.Format("×5 Combo {0}", score);
                            break;
                    }
                }
                else {
                    switch (comboList连消除.Count) {
                        case 2:
                            go.transform.GetComponent<Text>().color = new Color(0.003921569f, 0.78039217f, 0.32156864f, 1);
                            go.transform.GetComponent<Text>().text = string.Format("{0}", score);
                            go.transform.GetChild(0).gameObject.SetActive(true);
                            break;
                        case 3:
                            go.transform.GetComponent<Text>().color = new Color(0.9647059f, 0.43137255f, 0f, 1);
                            go.transform.GetComponent<Text>().text = string.Format("{0}", score);
                            go.transform.GetChild(1).gameObject.SetActive(true);
                            break;
                        case 4:
                            go.transform.GetComponent<Text>().color = new Color(1f, 0f, 0.44705883f, 1);
                            go.transform.GetComponent<Text>().text = string.Format("{0}", score);
                            go.transform.GetChild(2).gameObject.SetActive(true);
                            break;
                        case 5:
                            go.transform.GetComponent<Text>().color = new Color(1f, 0f, 0.44705883f, 1);
                            go.transform.GetComponent<Text>().text = string.Format("×4 Combo {0}", score);
                            break;
                        case 6:
                            go.transform.GetComponent<Text>().color = new Color(1f, 0f, 0.44705883f, 1);
                            go.transform.GetComponent<Text>().text = string.Format("×5 Combo {0}", score);
                            break;
                    }
                }
            }
            else {
                // Single merge: the number pops up 0.8 units above the target cell in the colour
                // picked by colorIndex; values outside 1 to 7 keep the prefab's colour.
                switch (this.colorIndex) {
                    case 1:
                        go.transform.GetComponent<Text>().color = new Color(0.83137256f, 0.039215688f, 0.039215688f, 255f);
                        break;
                    case 2:
                        go.transform.GetComponent<Text>().color = new Color(0.039215688f,0.83137256f,0.5137255f, 255f);
                        break;
                    case 3:
                        go.transform.GetComponent<Text>().color = new Color(0,0.80803573f,0.83137256f, 255f);
                        break;
                    case 4:
                        go.transform.GetComponent<Text>().color = new Color(0.003921569f,0.41960785f,0.84313726f, 255f);
                        break;
                    case 5:
                        go.transform.GetComponent<Text>().color = new Color(0.83137256f,0,0.57254905f, 255f);
                        break;
                    case 6:
                        go.transform.GetComponent<Text>().color = new Color(0.5686275f,0.003921569f,0.79607844f, 255f);
                        break;
                    case 7:
                        go.transform.GetComponent<Text>().color = new Color(0.8392157f,0.6156863f,0, 255f);
                        break;
                }
                go.transform.position = new Vector3(slotGo.transform.position.x, slotGo.transform.position.y, -2.5f);
                go.transform.DOMoveY(slotGo.transform.position.y + 0.8f, 0);
                Sequence mySequence = DOTween.Sequence();
                mySequence.Append(go.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutBounce,5f))
                    .Append(go.transform.DOShakeScale(1, Vector3.one*0.3f, 10, 90));
                go.transform.GetComponent<Text>().fontSize = 50;
                go.transform.GetComponent<Text>().text = score.ToString();
            }         
            // The popup lives 1.5 s; after 1 s the banner slides back out and the number shrinks
            // away.
            Destroy(go.gameObject, 1.5f);
            comboList连消除.Clear();
            scoreText存储分数框.Clear();
            score存储分数框的位置X.Clear();
            score存储分数框的位置Y.Clear();
            bombList炸弹消除.Clear();
            mListM合成周围的棋子数.Clear();
            yield return new WaitForSeconds(1f);
            if (isCombo) {
                go.transform.DOMoveX(10, 0.2f).SetEase(Ease.InBack);
            }
            else {
                go.transform.DOScale(Vector3.zero, 0.2f);
            }
                    
        }
    }

    public void HighScore是否是最高分() {
        // Raises the stored best of the current mode when the score beats it, then copies the
        // shown best into GamePref's CurrentScore当前分数.
        switch (GamePref.sInstance.GameMode游戏模式) {
            case 1:
                if (Score分数 > GamePref.sInstance.Classic最高分) {
                    GamePref.sInstance.Classic最高分 = this.Score分数;
                    bestScoreText.text = Score分数.ToString();
                }
                break;
            case 2:
                if (Score分数 > GamePref.sInstance.Blocks最高分) {
                    GamePref.sInstance.Blocks最高分 = this.Score分数;
                    bestScoreText.text = Score分数.ToString();
                }
                break;
            case 3:
                if (Score分数 > GamePref.sInstance.Bomb最高分) {
                    GamePref.sInstance.Bomb最高分 = this.Score分数;
                    bestScoreText.text = Score分数.ToString();
                }
                break;
            case 5:
                if (Score分数 > GamePref.sInstance.LClassic最高分) {
                    GamePref.sInstance.LClassic最高分 = this.Score分数;
                    bestScoreText.text = Score分数.ToString();
                }
                break;
            case 6:
                if (Score分数 > GamePref.sInstance.LBlocks最高分) {
                    GamePref.sInstance.LBlocks最高分 = this.Score分数;
                    bestScoreText.text = Score分数.ToString();
                }
                break;
            case 7:
                if (Score分数 > GamePref.sInstance.LBomb最高分) {
                    GamePref.sInstance.LBomb最高分 = this.Score分数;
                    bestScoreText.text = Score分数.ToString();
                }
                break;
        }
        GamePref.sInstance.CurrentScore当前分数 = int.Parse(bestScoreText.text);
    }

    public void HideScoreText隐藏分数显示M数() {
        // Makes the M counters fully opaque at once and switches on their icon child: child 0 on
        // square boards, child 1 on hex.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
            scoreMtext.DOFade(1, 0);
            scoreMtext.transform.GetChild(0).gameObject.SetActive(true);
            mubiaoScoreMtext.DOFade(1, 0);
            mubiaoScoreMtext.transform.GetChild(0).gameObject.SetActive(true);
        } else {
            scoreMtext.DOFade(1, 0);
            scoreMtext.transform.GetChild(1).gameObject.SetActive(true);
            mubiaoScoreMtext.DOFade(1, 0);
            mubiaoScoreMtext.transform.GetChild(1).gameObject.SetActive(true);
        }
        
        blockText.DOFade(1, 0);
        blockImage.DOFade(1, 0);
        score斜线.DOFade(1, 0);
    }

    public void HideSoreText显示时间模式的UI() {
        // Score, best score and divider become fully opaque at once.
        scoreText.DOFade(1, 0);
        bestScoreText.DOFade(1, 0);
        score斜线.DOFade(1, 0);
    }

    /// <summary>
    /// 隐藏分数显示炸弹数
    /// </summary>
    public void HideScoreText隐藏分数显示炸弹数() {
        // The same as for M, done for the bomb counters; afterwards the bomb images are faded to 0
        // and their divider to 1.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
            scoreBombtext.DOFade(1, 0);
            scoreBombtext.transform.GetChild(0).gameObject.SetActive(true);
            mubiaoScoreBombtext.DOFade(1, 0);
            mubiaoScoreBombtext.transform.GetChild(0).gameObject.SetActive(true);
        } else {
            scoreBombtext.DOFade(1, 0);
            scoreBombtext.transform.GetChild(1).gameObject.SetActive(true);
            mubiaoScoreBombtext.DOFade(1, 0);
            mubiaoScoreBombtext.transform.GetChild(1).gameObject.SetActive(true);
        }
        
        blockImage.DOFade(1, 0);
        blockText.DOFade(1, 0);
        Image mbomb = GameObject.Find("/Canvas/BG/challengePanel/current当前分/bombscore").GetComponent<Image>();
        Image mBombXie = GameObject.Find("/Canvas/BG/challengePanel/bomb斜线").GetComponent<Image>();
        Image mubiaoBomb = GameObject.Find("/Canvas/BG/challengePanel/mubiao目标分/mubiaobomb").GetComponent<Image>();
        mbomb.DOFade(0, 0);
        mubiaoBomb.DOFade(0, 0);
        mBombXie.DOFade(1, 0);       
    }

    /// <summary>
    /// 隐藏分数显示物品数
    /// </summary>
    public void HideScoreText隐藏分数显示物品数(int wupinIndex) {
        // wupinIndex 1 switches on child 1 of both item counters, any other value child 2.
        blockImage.DOFade(1, 0);
        blockText.DOFade(1, 0);
        Image mWuPin = GameObject.Find("/Canvas/BG/challengePanel/current当前分/currentwupin").GetComponent<Image>();
        Image mBombXie = GameObject.Find("/Canvas/BG/challengePanel/bomb斜线").GetComponent<Image>();
        Image mubiaowupin = GameObject.Find("/Canvas/BG/challengePanel/mubiao目标分/mubiaowupin").GetComponent<Image>();
        mBombXie.DOFade(1, 0);
        mWuPin.transform.GetChild(0).transform.GetComponent<Text>().DOFade(1, 0);
        mubiaowupin.transform.GetChild(0).transform.GetComponent<Text>().DOFade(1, 0);
        if (wupinIndex == 1) {
            mWuPin.transform.GetChild(1).gameObject.SetActive(true);
            mubiaowupin.transform.GetChild(1).gameObject.SetActive(true);
        }
        else {
            mWuPin.transform.GetChild(2).gameObject.SetActive(true);
            mubiaowupin.transform.GetChild(2).gameObject.SetActive(true);
        }        
    }

    //-----放上的数量------
    public void BlockNum放上块的数量(int num) {
        StartCoroutine(blockNumTime(num));
    }

    /// <summary>
    /// blockNum drops at once, while the label counts down from the old value one step per 0.1 s
    /// and then shows the new value, or 0 if it went below. Example: 5 blocks and num 3 show 5, 4,
    /// 3 and then 2; 1 block and num 3 show 1 and then 0.
    /// </summary>
    private IEnumerator blockNumTime(int num) {
        int index = this.blockNum;
        this.blockNum -= num;
        for (int i = 0; i < num; i++) {
            if (index>0) {
                blockText.text = (index--).ToString();
                yield return new WaitForSeconds(0.1f);
            }
        }
        if (this.blockNum <= 0) {
            blockText.text = "0";
        }
        else {
            blockText.text = this.blockNum.ToString();
        }
    }

    public void Block块数判断() {
        // Block mode only: at 0 or below the game ends with failure kind 4.
        if (SlotPanel.Instance.isBlock) {
            if (blockNum <= 0) {
                DontDestroy.Instance.GameOverZ游戏失败种类 = 4;
                ChallengeMode.Instance.block块数为0();
            }
        }
    }

    public void AddBlock() {
        // Sets the block count and its undo copy to 15, so an undo cannot take the added blocks
        // back.
        this.blockNum = 15;
        this.blockNum撤销前 = 15;
        blockText.text = blockNum.ToString();
    }

    public void ShowBlockText() {
        blockText.text = blockNum.ToString();
    }

    public void pause暂停按钮() {
        // Opens the pause scene only when DontDestroy allows pausing. An active hammer tool is
        // cancelled first and the timer stopped.
        if (DontDestroy.Instance.isPause) {
            if (DaoJuManager.Instance.isChuiZi是否使用锤子) {
                DaoJuManager.Instance.isChuiZi是否使用锤子 = false;
                DaoJuManager.Instance.CloseChuiZiClickGuangYun();
                DaoJuManager.Instance.BeginDaoJu可以使用道具();
            }
            GamePool.Music其它按钮();
            GamePref.sInstance.TimePause时间暂停 = 1;
            DaoJuManager.Instance.HideHszText();
            DDLoadLevel.PushScene("Pause");
        }
    }

    public void ItemAnimation物体融合数组1(List<int> listaX,List<int> listaY,int x1, int y1) {
        // Both variants slide each group cell into the target at x1 * arrayY + y1.
        for (int i = 0; i < listaX.Count; i++) {
            ItemRongHe棋子融合动画(listaX[i], listaY[i], x1*arrayY+y1);
        }
    }

    public void ItemRongHe棋子融合动画(int ax,int ay,int pos) {
        // Slides the piece of (ax, ay), with a flash, into slot pos over 0.5 s and destroys both
        // on arrival; nothing happens when the source slot holds no piece child.
        if (GameObject.Find(string.Format("slot{0}", (ax * arrayY + ay))).transform.childCount > 1) {
            GameObject item =
            GameObject.Find(string.Format("slot{0}", (ax * arrayY + ay))).transform.GetChild(1).gameObject;
            GameObject newGo = GameObject.Find(string.Format("slot{0}", pos));
            GameObject Wfg = null;
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
                Wfg = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/Wfg4");
            } else {
                Wfg = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/Wfg6");
            }
            Wfg = Instantiate(Wfg);
            Wfg.transform.SetParent(this.transform);
            Wfg.ddexSetLayer把父Layer赋给本对象及其子孙();
            Wfg.transform.position = item.transform.position;
            Wfg.transform.localScale = Vector3.one;
            if (item != null) {
                Wfg.transform.DOMoveZ(-6, 0);
                item.transform.DOMoveZ(-6, 0);
                item.transform.DOMove(new Vector3(newGo.transform.position.x, newGo.transform.position.y, -6), 0.5f)
                    .SetEase(Ease.InBack);
                Wfg.transform.DOMove(new Vector3(newGo.transform.position.x, newGo.transform.position.y, -6), 0.5f)
                    .SetEase(Ease.InBack);
                Destroy(item.gameObject, 0.5f);
                Destroy(Wfg.gameObject, 0.5f);
            }
            // During an obstacle flip the source cell is cleared here at once; otherwise
            // Des删除相同的棋子 clears it after the slide.
            if (isFanZhuan) {
                darray[ax, ay] = 0;
                carray[ax, ay] = 0;
                zarray[ax, ay] = 0;
            }
            StartCoroutine(Music棋子合成());
        }
    }

    public void ItemAnimation物体融合数组2(List<int> listaX, List<int> listaY, int x1, int y1) {
        for (int i = 0; i < listaX.Count; i++) {
            ItemRongHe棋子融合动画(listaX[i], listaY[i], (x1 * arrayY + y1));
        }
    }

    public void ItemAnimation物体融合动画2(int ax, int ay, int pos, int index, bool istime, bool isshake) {
        // The same slide, without first checking that the source slot has a piece child.
        GameObject item =
            GameObject.Find(string.Format("slot{0}", (ax * arrayY + ay))).transform.GetChild(1).gameObject;
        GameObject newGo = GameObject.Find(string.Format("slot{0}", pos));
        GameObject Wfg = null;
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
            Wfg = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/Wfg4");
        }
        else {
            Wfg = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/Wfg6");
        }
        Wfg = Instantiate(Wfg);
        Wfg.transform.SetParent(this.transform);
        Wfg.ddexSetLayer把父Layer赋给本对象及其子孙();
        Wfg.transform.position = item.transform.position;
        Wfg.transform.localScale = Vector3.one;
        if (item != null) {
            Wfg.transform.DOMoveZ(-6, 0);
            item.transform.DOMoveZ(-6, 0);
            item.transform.DOMove(new Vector3(newGo.transform.position.x, newGo.transform.position.y, -6), 0.5f)
                .SetEase(Ease.InBack);
            Wfg.transform.DOMove(new Vector3(newGo.transform.position.x, newGo.transform.position.y, -6), 0.5f)
                .SetEase(Ease.InBack);
            Destroy(item.gameObject, 0.5f);
            Destroy(Wfg.gameObject, 0.5f);
        }
        StartCoroutine(Music棋子合成());
    }

    public void ItemAnimation物体融合动画1(int ax, int ay, int pos, int index, bool istime, bool isshake) {
        // The same slide as ItemRongHe棋子融合动画, without clearing the source cell during a flip.
        RENLAVO.DDLog.Log(ax,ay);
        if (GameObject.Find(string.Format("slot{0}", (ax * arrayY + ay))).transform.childCount > 1) {
            GameObject item =
               GameObject.Find(string.Format("slot{0}", (ax * arrayY + ay))).transform.GetChild(1).gameObject;
            GameObject newGo = GameObject.Find(string.Format("slot{0}", pos));
            GameObject Wfg = null;
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0) {
                Wfg = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/Wfg4");
            } else {
                Wfg = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/Wfg6");
            }
            Wfg = Instantiate(Wfg);
            Wfg.transform.SetParent(this.transform);
            Wfg.ddexSetLayer把父Layer赋给本对象及其子孙();
            Wfg.transform.position = item.transform.position;
            Wfg.transform.localScale = Vector3.one;
            if (item != null) {
                Wfg.transform.DOMoveZ(-6, 0);
                item.transform.DOMoveZ(-6, 0);
                item.transform.DOMove(new Vector3(newGo.transform.position.x, newGo.transform.position.y, -6), 0.5f)
                    .SetEase(Ease.InBack);
                Wfg.transform.DOMove(new Vector3(newGo.transform.position.x, newGo.transform.position.y, -6), 0.5f)
                    .SetEase(Ease.InBack);
                Destroy(item.gameObject, 0.5f);
                Destroy(Wfg.gameObject, 0.5f);
            }
            StartCoroutine(Music棋子合成());
        }
    }

    private IEnumerator Music棋子合成() {
        // The sound follows the slide: after 0.4 s for a single merge, after 0.3 s with the
        // multi-merge sound in a chain.
        if (!isDuoHe是否多次合成音乐) {
            yield return new WaitForSeconds(0.4f);
            GamePool.Music棋子合成8();
        }
        else {
            yield return new WaitForSeconds(0.3f);
            GamePool.MusicDuoHe多次合成();
        }
    }
    void Duo多次合成产生效果(int i,int j) {
        // Effect over the chained merge's cell, removed after 1 s.
        GameObject go = GamePool.Duo多次合成(this);
        GameObject slot = GameObject.Find(string.Format("slot{0}",(i*arrayY+j)));
        go.transform.SetParent(this.transform);
        go.transform.position=new Vector3(slot.transform.position.x,slot.transform.position.y,-2f);
        go.transform.localScale=Vector3.one;
        Destroy(go.gameObject, 1f);
    }

    void ItemLizi棋子粒子效果(int i, int j,int carray) {
        // Placement effect for values 1 to 7, placed 0.2 units below the cell; other values get
        // none.
        GameObject go = null;
        GameObject slot = GameObject.Find(string.Format("slot{0}", (i*arrayY+j)));
        switch (carray) {
            case 1:
                go = GamePool.ItemF放置效果1(this);
                break;
            case 2:
                go = GamePool.ItemF放置效果2(this);
                break;
            case 3:
                go = GamePool.ItemF放置效果3(this);
                break;
            case 4:
                go = GamePool.ItemF放置效果4(this);
                break;
            case 5:
                go = GamePool.ItemF放置效果5(this);
                break;
            case 6:
                go = GamePool.ItemF放置效果6(this);
                break;
            case 7:
                go = GamePool.ItemF放置效果7(this);
                break;           
        }

        if (go != null) {
            go.transform.SetParent(this.transform);
            go.ddexSetLayer把父Layer赋给本对象及其子孙();
            go.transform.localScale = Vector3.one;
            go.transform.position= new Vector3(slot.transform.position.x, slot.transform.position.y-0.2f, -7);
            Destroy(go.gameObject, 1.5f);
        }
    }

    void Update() {
    }

    public void GameOver按键游戏失败() {
        // Ends the game with the score set to the stored bomb-mode score plus 999, which is also
        // written back as the stored bomb score, the current score and the best score.
        Score分数 = (GamePref.sInstance.BombScore存储分数+999);
        GamePref.sInstance.CurrentScore当前分数 = Score分数;
        DontDestroy.Instance.CurrentScore当前分数 = Score分数;
        DontDestroy.Instance.BestScore最高分数 = Score分数;
        GamePref.sInstance.BombScore存储分数 = Score分数;
        GameOver游戏失败();
    }    

    public IEnumerator isTouchTime() {
        // Logs the touch lock every 0.1 s while isTouch stays true.
        while (this.isTouch) {
            RENLAVO.DDLog.Log(GamePref.sInstance.IsTouch正在融合中);
            yield return new WaitForSeconds(0.1f);
        }
    }

}
