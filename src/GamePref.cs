/*
 * Keeps the game's saved settings and progress in Unity PlayerPrefs behind one lazily created
 * instance reached through sInstance. Each stored property reads or writes one PlayerPrefs entry
 * whose key is the property's own name, found at run time from the accessor's method name, and
 * passes it through the private GetInt/SetInt or GetString/SetString helpers. When the instance is
 * first built, Init checks a stored Inited flag and, if it is unset, writes a starting value for
 * every key so later getters find them. Every write then goes through Save, which while playing
 * defers PlayerPrefs.Save behind a named delayed call, so a burst of writes is flushed once.
 */
using UnityEngine;
/// <summary>
/// Singleton wrapper with a private constructor, so sInstance is the only way to get an instance.
/// Apart from CurrentScoreDQFS当前分数, it holds no copies of the values: every getter reads
/// PlayerPrefs and every setter writes it, so two reads can differ if anything else writes the same
/// key in between.
/// </summary>
public class GamePref
{
    /// <summary>
    /// Reached only from sInstance, so it runs once while _pref stays set. It calls Init, which
    /// means the first touch of sInstance is enough to seed a fresh install with its starting
    /// values.
    /// </summary>
    private GamePref()
    {
        if (Application.isPlaying)
        {
        }
        Init();
    }

    /// <summary>
    /// 游戏是否已初始化
    /// </summary>
    private bool Inited
    {
        // Stored as an int under the key Inited. GetIntDefault with 0 makes an absent key read as
        // false quietly, instead of taking the logging branch and returning -9999 the way GetInt
        // would.
        get
        {
            // The compiled getter is named get_Inited; cutting off the four characters of "get_"
            // leaves Inited, which becomes the PlayerPrefs key. All stored properties in this
            // class derive their key this way, so renaming a property changes its key and leaves
            // whatever was saved under the old name unread. Each access also runs this reflection
            // call.
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            // Any stored number other than 0, including negatives, counts as initialized.
            return (GetIntDefault(KeyName, 0) == 0) ? false : true;
        }
        set
        {
            // "set_" is also four characters long, so the setter computes the same key as the
            // getter.
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            // True is written as 1 and false as 0, matching the getter's test against 0.
            SetInt(KeyName, (value == true) ? 1 : 0);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Init is public and may be called again, but it writes only while the stored flag reads
        // 0. On a device where the flag is already set, every call returns at once and saved
        // progress is left untouched.
        if (!Inited)
        {
            // The flag is written before the starting values, so once this line has run, any later
            // Init call skips this whole block.
            Inited = true;

            // Each assignment below goes through a property setter, so each writes PlayerPrefs and
            // then calls Save; while playing, those calls collapse into one pending delayed save.
            // Setting JK金块 and YB银币 here also raises their change events, carrying the starting
            // values 100 and 200.
            JK金块 = 100;
            YB银币 = 200;
            // MaxLevel starts at 100, and MaxOpenedLevel and CurrentLevel start at 1. Nothing in
            // this class keeps these three in order relative to each other.
            MaxLevel = 100;
            MaxOpenedLevel = 1;
            CurrentLevel = 1;
            IsTouch正在融合中 = 0;
            Classic最高分 = 0;
            Bomb最高分 = 0;
            Blocks最高分 = 0;
            CurrentScore当前分数 = 0;
            // GQ星星数 is kept as a string, unlike the integer Xing星星数 properties further down, so
            // any numeric use has to parse what GetString returns.
            GQ星星数 = "0";
            // The three digit strings for GQ关卡模式, GQ关卡模式1 and GQ关卡模式2 are stored exactly as
            // written. This class never reads or checks their contents, so their layout is defined
            // only by the code that consumes them.
            GQ关卡模式 = "44134314152351758341872357285347532758215479193201581947459235701530723983154702";
            GQ关卡模式1 = "4413431415235175834187235728534753275821547919320158194745923570153072398315470215673567891234567891234567891234567891234567891234567812345678123456781123456789";
            GQ关卡模式2 = "441343141523517583418723572853475327582154791932015819474592357015307239831547021567356789123456789123456789123456789123456789123456781234567812345678121234567891234567891234567891234567891234567891234567891234567812345678123456781123456789";
            // GQ重新游戏 and the three GQ是否打开全部关卡 flags start at 0, while GQOpen打开关卡 and GQ当前关卡关数
            // start at 1.
            GQ重新游戏 = 0;
            GQOpen打开关卡 = 1;
            GQ当前关卡关数 = 1;
            GQ是否打开全部关卡 = 0;
            GQ是否打开全部关卡2 = 0;
            GQ是否打开全部关卡3 = 0;
            // The two prices start at 180 and 320, and GQOpen打开关卡2 and GQOpen打开关卡3 start at 81 and
            // 161. All four are plain stored integers that any caller can overwrite later.
            GQ星球星星价格1=180;
            GQ星球星星价格2 = 320;
            // The zero-filled strings are stored as given. Their length is not checked anywhere in
            // this class.
            GQ星星数解锁星球2 = "000000000000000000000000000000000000000000000000000000000000000000000000000000000";
            GQ星星数解锁星球3 = "00000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
            GQOpen打开关卡2=81;
            GQOpen打开关卡3=161;

            // This block gives the L-prefixed names the same starting values as their counterparts
            // above, but under separate keys, so writes to one set never change the other.
            LClassic最高分 = 0;
            LBlocks最高分 = 0;
            LBomb最高分 = 0;
            LGQ当前关卡关数 = 1;
            LGQOpen打开关卡 = 1;
            LGQ星星数 = "0";
            LGQ关卡模式 = "44134314152351758341872357285347532758215479193201581947459235701530723983154702";
            LGQ关卡模式1 = "4413431415235175834187235728534753275821547919320158194745923570153072398315470215673567891234567891234567891234567891234567891234567812345678123456781123456789";
            LGQ关卡模式2 = "441343141523517583418723572853475327582154791932015819474592357015307239831547021567356789123456789123456789123456789123456789123456781234567812345678121234567891234567891234567891234567891234567891234567891234567812345678123456781123456789";
            LGQ是否打开全部关卡 = 0;
            LGQ是否打开全部关卡2 = 0;
            LGQ是否打开全部关卡3 = 0;
            LGQ星球星星价格1 = 180;
            LGQ星球星星价格2 = 320;
            LGQOpen打开关卡2 = 81;
            LGQOpen打开关卡3 = 161;
            LGQ星星数解锁星球2 = "000000000000000000000000000000000000000000000000000000000000000000000000000000000";
            LGQ星星数解锁星球3 = "00000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";

            // Array数组X and Array数组Y both start at 9, CurrentMode当前模式 and GameMode游戏模式 start at 1,
            // and the counters and flags around them start at 0.
            IsLOrS判断当前是六边形还是四边形 = 0;
            Array数组X = 9;
            Array数组Y = 9;
            CurrentMode当前模式 = 1;
            TimePause时间暂停 = 0;
            GameMode游戏模式 = 1;
            Coin金币数 = 0;
            Coin金币数重新开始游戏前 = 0;
            Xing星星数 = 0;
            Xing星星数1 = 0;
            Xing星星数2 = 0;
            Xing星星数3 = 0;
            LXing星星数 = 0;
            LXing星星数1 = 0;
            LXing星星数2 = 0;
            LXing星星数3 = 0;
            HSZ回收站道具数量 = 0;
            CZ锤子道具数量 = 0;
            CX撤销道具数量 = 0;
            // Music音乐开关 starts at 0. The class gives no meaning to the number, so callers decide
            // which value stands for which state.
            Music音乐开关 = 0;
            // Writing string.Empty creates the key, so later GetString calls for these two names
            // take the HasKey branch rather than the missing-key message branch.
            SignInDay签到日 = string.Empty;
            // UnLock解锁模式 and LUnLock解锁模式 start as the text "100". Like every string here, they are
            // stored whole and interpreted only by callers.
            UnLock解锁模式 = "100";
            LUnLock解锁模式 = "100";
            SignInCloseDay签到关闭日 = string.Empty;
            Xing星球模式 = 0;

            // These flags start at 0, except xingqiuIndex打开的星球关卡编号, which starts at 1.
            IsClickHelp是否使用过帮助 = 0;
            IsCloseSign是否关闭签到界面 = 0;
            IsHelp是否自己进入帮助 = 0;
            xingqiuIndex打开的星球关卡编号 = 1;

            // The Darray, Carray and Zarray strings for each mode are created empty, in both the
            // plain and L-prefixed forms. Their content format is set entirely by the code that
            // writes them.
            ClassicModeDarray = string.Empty;
            BlockModeDarray = string.Empty;
            BombModeDarray = string.Empty;
            LClassicModeDarray = string.Empty;
            LBlockModeDarray = string.Empty;
            LBombModeDarray = string.Empty;

            ClassicModeCarray = string.Empty;
            BlockModeCarray = string.Empty;
            BombModeCarray = string.Empty;
            LClassicModeCarray = string.Empty;
            LBlockModeCarray = string.Empty;
            LBombModeCarray = string.Empty;

            ClassicModeZarray = string.Empty;
            BlockModeZarray = string.Empty;
            BombModeZarray = string.Empty;
            LClassicModeZarray = string.Empty;
            LBlockModeZarray = string.Empty;
            LBombModeZarray = string.Empty;

            // For each mode, three IsItemArray flags, three ItemArray strings and three
            // ItemArray形状 integers are seeded together with suffixes 1 to 3, so every numbered
            // triple has a key from the first run.
            ClassicIsItemArray1 = 0;
            ClassicIsItemArray2 = 0;
            ClassicIsItemArray3 = 0;
            ClassicItemArray1 = string.Empty;
            ClassicItemArray2 = string.Empty;
            ClassicItemArray3 = string.Empty;
            ClassicItemArray形状1 = 0;
            ClassicItemArray形状2 = 0;
            ClassicItemArray形状3 = 0;
            BlockIsItemArray1 = 0;
            BlockIsItemArray2 = 0;
            BlockIsItemArray3 = 0;
            BlockItemArray1 = string.Empty;
            BlockItemArray2 = string.Empty;
            BlockItemArray3 = string.Empty;
            BlockItemArray形状1 = 0;
            BlockItemArray形状2 = 0;
            BlockItemArray形状3 = 0;
            BombIsItemArray1 = 0;
            BombIsItemArray2 = 0;
            BombIsItemArray3 = 0;
            BombItemArray1 = string.Empty;
            BombItemArray2 = string.Empty;
            BombItemArray3 = string.Empty;
            BombItemArray形状1 = 0;
            BombItemArray形状2 = 0;
            BombItemArray形状3 = 0;

            LClassicIsItemArray1 = 0;
            LClassicIsItemArray2 = 0;
            LClassicIsItemArray3 = 0;
            LClassicItemArray1 = string.Empty;
            LClassicItemArray2 = string.Empty;
            LClassicItemArray3 = string.Empty;
            LClassicItemArray形状1 = 0;
            LClassicItemArray形状2 = 0;
            LClassicItemArray形状3 = 0;
            LBlockIsItemArray1 = 0;
            LBlockIsItemArray2 = 0;
            LBlockIsItemArray3 = 0;
            LBlockItemArray1 = string.Empty;
            LBlockItemArray2 = string.Empty;
            LBlockItemArray3 = string.Empty;
            LBlockItemArray形状1 = 0;
            LBlockItemArray形状2 = 0;
            LBlockItemArray形状3 = 0;
            LBombIsItemArray1 = 0;
            LBombIsItemArray2 = 0;
            LBombIsItemArray3 = 0;
            LBombItemArray1 = string.Empty;
            LBombItemArray2 = string.Empty;
            LBombItemArray3 = string.Empty;
            LBombItemArray形状1 = 0;
            LBombItemArray形状2 = 0;
            LBombItemArray形状3 = 0;

            // The six ItemNum counters and the six stored scores all start at 0.
            ClassicItemNum = 0;
            BlockItemNum = 0;
            BombItemNum = 0;
            LClassicItemNum = 0;
            LBlockItemNum = 0;
            LBombItemNum = 0;

            ClassicScore存储分数 = 0;
            BlockScore存储分数 = 0;
            BombScore存储分数 = 0;
            LClassicScore存储分数 = 0;
            LBlockScore存储分数 = 0;
            LBombScore存储分数 = 0;

            // ZhiYinMode指引模式 and the 4 and 6 guide flags for each mode start at 0.
            ZhiYinMode指引模式 = 0;
            ClassicMode4指引 = 0;
            ClassicMode6指引 = 0;
            BlockMode4指引 = 0;
            BlockMode6指引 = 0;
            BombMode4指引 = 0;
            BombMode6指引 = 0;

            // The three 问号 flags start at 0 and are the last starting values written.
            HSZDaoJu回收站道具问号 = 0;
            ChuiZiDaoJu锤子道具问号 = 0;
            CheXiaoDaoJu撤销道具问号 = 0;

            // Init asks for one more save only while playing. The setters above have already
            // called Save each time, and outside play mode each of them has already flushed with
            // PlayerPrefs.Save.
            if (Application.isPlaying)
            {
                // If the setters already left a delayed save pending, Save returns without
                // scheduling a second one.
                Save();
            }
        }
    }

    /// <summary>
    /// Lazily created single instance. The first access builds it and runs Init through the
    /// constructor, and every later access returns the same object.
    /// </summary>
    public static GamePref sInstance
    {
        get
        {
            // _pref starts null, so only the first access reaches the constructor.
            if (_pref == null)
            {
                _pref = new GamePref();
            }
            return _pref;
        }
    }
    /// <summary>
    /// Integer stored under the key JK金块, seeded to 100 by Init. The getter goes through GetInt, so
    /// an absent key logs an error and yields -9999.
    /// </summary>
    public int JK金块
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
            // The event is sent after SetInt, so a listener that reads JK金块 back already sees the
            // new value, which is also passed along as the event argument. No comparison with the
            // old value is made, so writing the same number still fires the event.
            RENLAVO.DDEvent.SendEvent(GameEventType.JK_金块值变更消息, value);
        }
    }
    /// <summary>
    /// Same pattern as JK金块, with its own key and its own event, seeded to 200 by Init.
    /// </summary>
    public int YB银币
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
            // Like JK金块, the event carries the value just stored and fires on every write,
            // including writes from Init.
            RENLAVO.DDEvent.SendEvent(GameEventType.YB_银币值变更消息, value);
        }
    }

    /// <summary>
    /// Plain stored integer, seeded to 100 by Init. The setter accepts any int without a range
    /// check.
    /// </summary>
    public int MaxLevel
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 1. The setter takes any integer, including values above MaxLevel, because nothing
    /// here compares the two.
    /// </summary>
    public int MaxOpenedLevel
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 1 and stored exactly as given. It is a different key from GQ当前关卡关数 and LGQ当前关卡关数.
    /// </summary>
    public int CurrentLevel
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// An integer used as a flag, seeded to 0. Because it is persisted, whatever was last written
    /// is still there after a restart unless a caller clears it.
    /// </summary>
    public int IsTouch正在融合中
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0. The setter overwrites unconditionally, so keeping only the higher score is up
    /// to the caller.
    /// </summary>
    public int Classic最高分
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0 and overwritten unconditionally, like Classic最高分.
    /// </summary>
    public int Bomb最高分
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0; its key is the name with "Blocks", a different spelling from the "Block" used
    /// by the Block...存储分数 and ItemArray keys.
    /// </summary>
    public int Blocks最高分
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Separate key from Classic最高分, also seeded to 0.
    /// </summary>
    public int LClassic最高分
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }

    /// <summary>
    /// Separate key from Bomb最高分, seeded to 0.
    /// </summary>
    public int LBomb最高分
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }

    /// <summary>
    /// Separate key from Blocks最高分, seeded to 0.
    /// </summary>
    public int LBlocks最高分
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Persisted score, seeded to 0. It is a different key from the in-memory CurrentScoreDQFS当前分数
    /// near the end of the class, and a write to one never changes the other.
    /// </summary>
    public int CurrentScore当前分数
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0. It is stored as a plain int, and the class itself attaches no meaning to any
    /// number.
    /// </summary>
    public int IsLOrS判断当前是六边形还是四边形
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 9, the same as Array数组Y. Both are stored separately, so changing one leaves the
    /// other as it was.
    /// </summary>
    public int Array数组X
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 9 and stored as given.
    /// </summary>
    public int Array数组Y
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded to "0". If the key is missing, GetString returns its logged message text, not
    /// a number, so a caller parsing it gets that text.
    /// </summary>
    public string GQ星星数
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Returns the digit string that Init stored, or whatever a caller wrote later. PlayerPrefs
    /// keeps it as one value, so changing any part means writing the whole string again.
    /// </summary>
    public string GQ关卡模式
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Same storage rule as GQ关卡模式, under its own key.
    /// </summary>
    public string GQ关卡模式1
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Same storage rule as GQ关卡模式, under its own key.
    /// </summary>
    public string GQ关卡模式2
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 1 and stored as given.
    /// </summary>
    public int CurrentMode当前模式
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0. Being persisted, a value left set here stays set across launches.
    /// </summary>
    public int TimePause时间暂停
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 1, under a different key from CurrentMode当前模式.
    /// </summary>
    public int GameMode游戏模式
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0. Unlike JK金块 and YB银币, this setter raises no event, so anything showing the
    /// value has to read it again after a change.
    /// </summary>
    public int Coin金币数
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0. It is a separate key from Coin金币数, so copying between the two is left to
    /// callers.
    /// </summary>
    public int Coin金币数重新开始游戏前
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }

    /// <summary>
    /// Integer seeded to 0, distinct from the string GQ星星数 and from the numbered Xing星星数1 to 3.
    /// </summary>
    public int Xing星星数
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Numbered counterpart of Xing星星数, with its own key and seeded to 0.
    /// </summary>
    public int Xing星星数1
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Numbered counterpart of Xing星星数, with its own key and seeded to 0.
    /// </summary>
    public int Xing星星数2
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Numbered counterpart of Xing星星数, with its own key and seeded to 0.
    /// </summary>
    public int Xing星星数3
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed counterpart of Xing星星数, seeded to 0.
    /// </summary>
    public int LXing星星数
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0 under its own key.
    /// </summary>
    public int LXing星星数1
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0 under its own key.
    /// </summary>
    public int LXing星星数2
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0 under its own key.
    /// </summary>
    public int LXing星星数3
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }

    /// <summary>
    /// Count seeded to 0. The setter does not reject negative numbers, so a caller subtracting past
    /// zero stores a negative count.
    /// </summary>
    public int HSZ回收站道具数量
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Count seeded to 0, with the same lack of range check as HSZ回收站道具数量.
    /// </summary>
    public int CX撤销道具数量
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Count seeded to 0, with the same lack of range check as HSZ回收站道具数量.
    /// </summary>
    public int CZ锤子道具数量
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0 and persisted, so its last value survives a restart.
    /// </summary>
    public int GQ重新游戏
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 1. GQOpen打开关卡2 and GQOpen打开关卡3 are separate keys seeded to 81 and 161.
    /// </summary>
    public int GQOpen打开关卡
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 1 and stored as given.
    /// </summary>
    public int GQ当前关卡关数
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0. It raises no event when changed.
    /// </summary>
    public int Music音乐开关
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }

    /// <summary>
    /// Seeded to 1, under a separate key from GQ当前关卡关数.
    /// </summary>
    public int LGQ当前关卡关数
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded to "0", the L-prefixed counterpart of GQ星星数, with the same missing-key
    /// behavior.
    /// </summary>
    public string LGQ星星数
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded with the same digit string as GQ关卡模式 but stored separately, so later edits to one do
    /// not reach the other.
    /// </summary>
    public string LGQ关卡模式
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded with the same digit string as GQ关卡模式1, stored under its own key.
    /// </summary>
    public string LGQ关卡模式1
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded with the same digit string as GQ关卡模式2, stored under its own key.
    /// </summary>
    public string LGQ关卡模式2
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }

    /// <summary>
    /// Seeded to 1, under a separate key from GQOpen打开关卡.
    /// </summary>
    public int LGQOpen打开关卡
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }

    /// <summary>
    /// String seeded empty. This class stores whatever text it is given and never parses it.
    /// </summary>
    public string SignInDay签到日
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty, stored and returned as given.
    /// </summary>
    public string SignInCloseDay签到关闭日
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to "100" and stored as text; callers interpret it.
    /// </summary>
    public string UnLock解锁模式
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to "100" under its own key, separate from UnLock解锁模式.
    /// </summary>
    public string LUnLock解锁模式
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0 and stored as given.
    /// </summary>
    public int Xing星球模式
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Flag seeded to 0. The numbered 2 and 3 versions are separate keys, also seeded to 0.
    /// </summary>
    public int GQ是否打开全部关卡
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0 under its own key.
    /// </summary>
    public int GQ是否打开全部关卡2
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0 under its own key.
    /// </summary>
    public int GQ是否打开全部关卡3
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }

    /// <summary>
    /// L-prefixed counterpart of GQ是否打开全部关卡, seeded to 0.
    /// </summary>
    public int LGQ是否打开全部关卡
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0 under its own key.
    /// </summary>
    public int LGQ是否打开全部关卡2
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0 under its own key.
    /// </summary>
    public int LGQ是否打开全部关卡3
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 180. Being persisted, a changed value replaces the starting one from then on,
    /// because Init never writes it again.
    /// </summary>
    public int GQ星球星星价格1
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 180, under a separate key from GQ星球星星价格1.
    /// </summary>
    public int LGQ星球星星价格1
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 320.
    /// </summary>
    public int GQ星球星星价格2
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 320, under a separate key from GQ星球星星价格2.
    /// </summary>
    public int LGQ星球星星价格2
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Flag seeded to 0.
    /// </summary>
    public int IsClickHelp是否使用过帮助
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Flag seeded to 0.
    /// </summary>
    public int IsCloseSign是否关闭签到界面
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Flag seeded to 0.
    /// </summary>
    public int IsHelp是否自己进入帮助
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 1, unlike the flags just above it.
    /// </summary>
    public int xingqiuIndex打开的星球关卡编号
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded with a string of zeros. The class does not check its length or content on write.
    /// </summary>
    public string GQ星星数解锁星球2
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded with a longer string of zeros; stored and returned unchanged.
    /// </summary>
    public string GQ星星数解锁星球3
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 81.
    /// </summary>
    public int GQOpen打开关卡2
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 161.
    /// </summary>
    public int GQOpen打开关卡3
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed counterpart of GQ星星数解锁星球2, seeded with the same zero string.
    /// </summary>
    public string LGQ星星数解锁星球2
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed counterpart of GQ星星数解锁星球3, seeded with the same zero string.
    /// </summary>
    public string LGQ星星数解锁星球3
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 81, under a separate key from GQOpen打开关卡2.
    /// </summary>
    public int LGQOpen打开关卡2
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 161, under a separate key from GQOpen打开关卡3.
    /// </summary>
    public int LGQOpen打开关卡3
    {
        get
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
            var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }

    /// <summary>
    /// String seeded empty by Init. The class treats it as opaque text held in a single PlayerPrefs
    /// entry, so any update means writing the whole string back.
    /// </summary>
    public string ClassicModeDarray
    {
        get
		{
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Same storage rule as ClassicModeDarray, under the Block key.
    /// </summary>
    public string BlockModeDarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Same storage rule as ClassicModeDarray, under the Bomb key.
    /// </summary>
    public string BombModeDarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed counterpart of ClassicModeDarray, seeded empty.
    /// </summary>
    public string LClassicModeDarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed counterpart of BlockModeDarray, seeded empty.
    /// </summary>
    public string LBlockModeDarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed counterpart of BombModeDarray, seeded empty.
    /// </summary>
    public string LBombModeDarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Carray string for the Classic key, seeded empty and kept apart from the Darray and Zarray
    /// entries.
    /// </summary>
    public string ClassicModeCarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Carray string for the Block key, seeded empty.
    /// </summary>
    public string BlockModeCarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Carray string for the Bomb key, seeded empty.
    /// </summary>
    public string BombModeCarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed Carray string, seeded empty.
    /// </summary>
    public string LClassicModeCarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed Carray string, seeded empty.
    /// </summary>
    public string LBlockModeCarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed Carray string, seeded empty.
    /// </summary>
    public string LBombModeCarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Zarray string for the Classic key, seeded empty.
    /// </summary>
    public string ClassicModeZarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Zarray string for the Block key, seeded empty.
    /// </summary>
    public string BlockModeZarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Zarray string for the Bomb key, seeded empty.
    /// </summary>
    public string BombModeZarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed Zarray string, seeded empty.
    /// </summary>
    public string LClassicModeZarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed Zarray string, seeded empty.
    /// </summary>
    public string LBlockModeZarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed Zarray string, seeded empty.
    /// </summary>
    public string LBombModeZarray
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }

    /// <summary>
    /// Integer seeded to 0. It belongs with ClassicIsItemArray1 and ClassicItemArray1 by its
    /// suffix; nothing here keeps the three consistent.
    /// </summary>
    public int ClassicItemArray形状1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0; pairs by suffix with ClassicIsItemArray2 and ClassicItemArray2.
    /// </summary>
    public int ClassicItemArray形状2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0; pairs by suffix with ClassicIsItemArray3 and ClassicItemArray3.
    /// </summary>
    public int ClassicItemArray形状3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int ClassicIsItemArray1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int ClassicIsItemArray2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int ClassicIsItemArray3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty and stored whole.
    /// </summary>
    public string ClassicItemArray1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty and stored whole.
    /// </summary>
    public string ClassicItemArray2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty and stored whole.
    /// </summary>
    public string ClassicItemArray3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Counter seeded to 0. It is not derived from the ItemArray entries; callers keep it in step.
    /// </summary>
    public int ClassicItemNum
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Counter seeded to 0, kept in step by callers.
    /// </summary>
    public int BlockItemNum
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Counter seeded to 0, kept in step by callers.
    /// </summary>
    public int BombItemNum
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed counter, seeded to 0.
    /// </summary>
    public int LClassicItemNum
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed counter, seeded to 0.
    /// </summary>
    public int LBlockItemNum
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed counter, seeded to 0.
    /// </summary>
    public int LBombItemNum
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0; same numbered pairing as the Classic ItemArray形状 entries, under the Block keys.
    /// </summary>
    public int BlockItemArray形状1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int BlockItemArray形状2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int BlockItemArray形状3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int BlockIsItemArray1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int BlockIsItemArray2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int BlockIsItemArray3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string BlockItemArray1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string BlockItemArray2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string BlockItemArray3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0; same numbered pairing under the Bomb keys.
    /// </summary>
    public int BombItemArray形状1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int BombItemArray形状2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int BombItemArray形状3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int BombIsItemArray1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int BombIsItemArray2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int BombIsItemArray3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string BombItemArray1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string BombItemArray2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string BombItemArray3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed Classic shape value, seeded to 0.
    /// </summary>
    public int LClassicItemArray形状1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int LClassicItemArray形状2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int LClassicItemArray形状3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int LClassicIsItemArray1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int LClassicIsItemArray2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int LClassicIsItemArray3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string LClassicItemArray1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string LClassicItemArray2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string LClassicItemArray3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed Block shape value, seeded to 0.
    /// </summary>
    public int LBlockItemArray形状1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int LBlockItemArray形状2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int LBlockItemArray形状3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int LBlockIsItemArray1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int LBlockIsItemArray2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int LBlockIsItemArray3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string LBlockItemArray1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string LBlockItemArray2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string LBlockItemArray3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// L-prefixed Bomb shape value, seeded to 0.
    /// </summary>
    public int LBombItemArray形状1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int LBombItemArray形状2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int LBombItemArray形状3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int LBombIsItemArray1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int LBombIsItemArray2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Integer flag seeded to 0.
    /// </summary>
    public int LBombIsItemArray3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string LBombItemArray1
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string LBombItemArray2
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// String seeded empty.
    /// </summary>
    public string LBombItemArray3
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetString(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetString(KeyName, value);
        }
    }
    /// <summary>
    /// Stored score seeded to 0, a separate key from Classic最高分 and CurrentScore当前分数.
    /// </summary>
    public int ClassicScore存储分数
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int BlockScore存储分数
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int BombScore存储分数
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int LClassicScore存储分数
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int LBlockScore存储分数
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0.
    /// </summary>
    public int LBombScore存储分数
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Seeded to 0; the per-mode 4 and 6 guide flags below are separate keys.
    /// </summary>
    public int ZhiYinMode指引模式
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Flag seeded to 0.
    /// </summary>
    public int ClassicMode4指引
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Flag seeded to 0.
    /// </summary>
    public int ClassicMode6指引
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Flag seeded to 0.
    /// </summary>
    public int BlockMode4指引
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Flag seeded to 0.
    /// </summary>
    public int BlockMode6指引
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Flag seeded to 0.
    /// </summary>
    public int BombMode4指引
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Flag seeded to 0.
    /// </summary>
    public int BombMode6指引
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Flag seeded to 0, independent of the count in HSZ回收站道具数量.
    /// </summary>
    public int HSZDaoJu回收站道具问号
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Flag seeded to 0, independent of CZ锤子道具数量.
    /// </summary>
    public int ChuiZiDaoJu锤子道具问号
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }
    /// <summary>
    /// Flag seeded to 0, independent of CX撤销道具数量.
    /// </summary>
    public int CheXiaoDaoJu撤销道具问号
    {
        get
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("get_".Length);
            return GetInt(KeyName);
        }
        set
        {
			var KeyName = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring("set_".Length);
            SetInt(KeyName, value);
        }
    }

    /// <summary>
    /// Auto-property with no PlayerPrefs backing. It starts at 0 with the instance, is never saved,
    /// and is not touched by Init or Save, so its value is gone after a restart.
    /// </summary>
    public int CurrentScoreDQFS当前分数
    {
        get;
        set;
    }

    #region 游戏配置
    #region float型 选项
    /// <summary>
    /// Returns the stored float, or logs through both DDLog and Debug.LogError and returns -9999
    /// when the key was never written. Unlike GetFloatDefault, it treats a missing key as an error.
    /// </summary>
    private float GetFloat(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetFloat(key);
        }
        else
        {
            RENLAVO.DDLog.Log1("失败了，没有设置float默认值key=" + key);
            Debug.LogError("失败了，没有设置float默认值key=" + key);
            // -9999 is the same value GetInt returns for a missing key.
            return -9999;
        }
    }
    /// <summary>
    /// HasKey is checked first, so a missing key yields the caller's default without logging.
    /// </summary>
    private float GetFloatDefault(string key,float defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetFloat(key);
        }
        else
        {
            return defaultValue;
        }
    }
    /// <summary>
    /// Writes the value at once and then goes through Save, like SetInt and SetString.
    /// </summary>
    private void SetFloat(string key, float num)
    {
        PlayerPrefs.SetFloat(key, num);
        Save();
    }
    #endregion
    #region bool型 选项
    /// <summary>
    /// Bools are kept as ints, and only a stored 1 reads as true. The -1 that SetBool writes for
    /// false, a 0, or any other number all read as false.
    /// </summary>
    private bool GetBool(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key) == 1;
        }
        else
        {
            RENLAVO.DDLog.Log1("失败了，没有设置bool默认值key=" + key);
            Debug.LogError("失败了，没有设置bool默认值key=" + key);
            // A missing key returns false after logging, the same result as a stored false.
            return false;
        }
    }
    /// <summary>
    /// Same rule as GetBool for stored values, with the caller's default used only when the key is
    /// absent.
    /// </summary>
    private bool GetBoolDefault(string key, bool defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key) == 1;
        }
        else
        {
            return defaultValue;
        }
    }
    private void SetBool(string key, bool value)
    {
        // False is stored as -1, whereas Inited writes 0. The two encodings cannot share a key:
        // for example, SetBool(false) stores -1, and a test against 0 such as Inited's would read
        // that as true.
        PlayerPrefs.SetInt(key, value ? 1 : -1);
        Save();
    }
    #endregion
    #region int型 选项
    /// <summary>
    /// A missing key logs twice and returns -9999. For example, if a property is added after a
    /// device's Init has already run, Init skips its block there because Inited reads 1, so that
    /// property's getter returns -9999 until something sets it.
    /// </summary>
    private int GetInt(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        else
        {
            RENLAVO.DDLog.Log1("失败了，没有设置int默认值key=" + key);
            Debug.LogError("失败了，没有设置int默认值key=" + key);
            return -9999;
        }
    }
    /// <summary>
    /// Used only by Inited in this class, so the first-run check reads a missing flag as 0 without
    /// logging.
    /// </summary>
    private int GetIntDefault(string key, int defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        else
        {
            return defaultValue;
        }
    }
    /// <summary>
    /// PlayerPrefs.SetInt updates the value in memory right away, so later reads see it at once;
    /// Save decides when it is written to disk.
    /// </summary>
    private void SetInt(string key, int num)
    {
        PlayerPrefs.SetInt(key, num);
        Save();
    }
    #endregion
    #region string类型
    /// <summary>
    /// On a missing key, it returns the same message text it logs, so the result is never a stored
    /// value. A caller receives that text as if it were saved data.
    /// </summary>
    private string GetString(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        else
        {
            RENLAVO.DDLog.Log1("失败了，没有设置string默认值key=" + key);
            Debug.LogError("失败了，没有设置string默认值key=" + key);
            return "失败了，没有设置string默认值key=" + key;
        }
    }
    /// <summary>
    /// Same as GetString for stored keys, returning the caller's default without logging when the
    /// key is absent.
    /// </summary>
    private string GetStringDefault(string key, string defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        else
        {
            return defaultValue;
        }
    }
    /// <summary>
    /// Stores the whole string under the key, then goes through Save.
    /// </summary>
    private void SetString(string key, string str)
    {
        PlayerPrefs.SetString(key, str);
        Save();
    }
    #endregion

    #region 保存游戏设置
    /// <summary>
    /// While playing, saves are grouped: the first call registers a delayed SaveImmediately under
    /// the name GamePref_Save(), and calls made while that name is still pending return at once. A
    /// burst of property writes therefore ends in one PlayerPrefs.Save. Outside play mode, it saves
    /// straight away.
    /// </summary>
    public void Save()
    {
        if (Application.isPlaying)
        {
            // This check and the DelayCall below must use the same name string, or calls would
            // stop being grouped into one save.
            if (RENLAVO.DDDelay.DelayContains("GamePref_Save()")) { return; }
            // The delay argument is 1, in whatever unit DDDelay uses. Writes made within that
            // window share the single save that follows.
            RENLAVO.DDDelay.DelayCall("GamePref_Save()", 1, SaveImmediately);
        }
        else
        {
            // Outside play mode there is no delay, so each setter flushes to disk on its own.
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Flushes with no grouping. It is the callback of the delayed call, and callers can also use
    /// it directly when the data must be written out before the app can stop.
    /// </summary>
    public void SaveImmediately()
    {
        PlayerPrefs.Save();
    }
    #endregion
    #endregion

    /// <summary>
    /// Compile-time constant of 5, readable as GamePref.CONST_MINUTE_PER_ENERGY_恢复一能量需多少分钟 without
    /// going through the instance.
    /// </summary>
    public const double CONST_MINUTE_PER_ENERGY_恢复一能量需多少分钟 = 5d;

    /// <summary>
    /// Backing field for sInstance. It is null until the first access creates the instance, and it
    /// is never reset in this class.
    /// </summary>
    private static GamePref _pref = null;
}
