/*
 * Handles taps on the in-game prop buttons (hammer, undo, recycle bin) and the effects that go
 * with them. Each tap first checks a per-prop flag in GamePref: while it is 0 the flag is set to
 * 1, the question-mark icon is hidden and the Help1 scene is pushed. After that, a stocked prop is
 * used; an empty one is refilled through a rewarded ad, or the Shop scene is pushed when no ad is
 * ready. Arming the hammer sets isChuiZi是否使用锤子 and spawns highlight prefabs over each board cell
 * whose GameManager.darray value is neither 0 nor 12, and ChuiZi锤子道具对打效果 then plays the hit on one
 * cell. The Stop/Begin methods toggle masks and count panels found by fixed Canvas paths for both
 * the square and the L-prefixed layout, and board cells are found by name as slot{i * Array数组Y +
 * j}.
 */
using UnityEngine;
using RENLAVO;
using DG.Tweening;
using System.Collections;

public class DaoJuManager : MonoBehaviour
{
	/// <summary>
	/// Cached component, filled on first read of Instance.
	/// </summary>
	private static DaoJuManager _instance;
    /// <summary> 判断是否使用锤子
    /// </summary>
	public bool isChuiZi是否使用锤子;

    #region 游戏物体
    /// <summary>
    /// 回收站
    /// </summary>
    private GameObject huishouzhan;
    /// <summary>
    /// 撤销
    /// </summary>
    private GameObject chexiao;
    /// <summary>
    /// 锤子
    /// </summary>
    private GameObject chuizi;
    /// <summary> 判断是否需要显示道具的指引
    /// </summary>
    private bool helpClick;
    /// <summary>
    /// 闪屏效果物理
    /// </summary>
    public GameObject wfgPanel;
    #region
    public GameObject propClickPanel;
    /// <summary>
    /// Question-mark icons for the recycle bin, hammer and undo props; Start and the click handlers
    /// hide each one once its GamePref flag is 1.
    /// </summary>
    public GameObject hszwenhao;
    public GameObject chuiziwenhao;
    public GameObject chexiaowenhao;
	/// <summary>
	/// Shown by HszClick回收站点击 once the recycle-bin help has been seen, and hidden again at the
	/// start of every hammer or undo tap.
	/// </summary>
	public GameObject hszText;
    #endregion
    #endregion


    #region 事件
    /// <summary>
    /// 回收站事件
    /// </summary>
    private static System.Action<bool> nl;
    #endregion

    /// <summary>
    /// Looks up the GameObject named BG on first use, so a BG object carrying this component must
    /// be in the scene before anything reads Instance.
    /// </summary>
    public static DaoJuManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("BG").GetComponent<DaoJuManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Refreshes the three prop displays (2 is the hammer and 3 is undo, matching the refresh calls
    /// below), picks the layout's hammer object, and starts with undo disabled.
    /// </summary>
    private void Start()
	{
        DontDestroy.Instance.ShowProp显示道具状态(1);
        DontDestroy.Instance.ShowProp显示道具状态(2);
        DontDestroy.Instance.ShowProp显示道具状态(3);
        // IsLOrS 0 selects the unprefixed Canvas paths and any other value selects the L-prefixed
        // ones; the Begin and Stop methods below use the same split.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            // chexiao and chuizi both point at the same DaoJu单消GO object; chuizi is what the
            // hammer tap repositions and what the finger guide is placed over.
            chexiao = GameObject.Find("/Canvas/BG/DaoJu单消/DaoJu单消GO");//q互斥道具单消
            chuizi = GameObject.Find("/Canvas/BG/DaoJu单消/DaoJu单消GO");//q互斥道具单消
        }
        else
        {
            chexiao = GameObject.Find("/Canvas/BG/LDaoJu单消/DaoJu单消GO");//q互斥道具单消
            chuizi = GameObject.Find("/Canvas/BG/LDaoJu单消/DaoJu单消GO");//q互斥道具单消
        }
        // Undo starts with its mask shown, its count panel hidden and the disabled material, until
        // BeginCX可以使用撤销道具 is called.
        StopCX撤销道具的使用();
        // A flag value of 1 means that prop's help has already been shown, so its question mark
        // stays hidden from the start.
        if (GamePref.sInstance.HSZDaoJu回收站道具问号 == 1)
        {
            hszwenhao.gameObject.SetActive(false);
        }
        if (GamePref.sInstance.ChuiZiDaoJu锤子道具问号 == 1)
        {
            chuiziwenhao.gameObject.SetActive(false);
        }
        if (GamePref.sInstance.CheXiaoDaoJu撤销道具问号 == 1)
        {
            chexiaowenhao.gameObject.SetActive(false);
        }
	}
    #region 序列帧发光
    /// <summary>
    /// 发光
    /// </summary>
    void CreatexuliezhenDaoJu()
    {
        for (int i = 0; i < GamePref.sInstance.Array数组X; i++)
        {
            for (int j = 0; j < GamePref.sInstance.Array数组Y; j++)
            {
                if (GameManager.Instance.darray[i, j] != 0 && GameManager.Instance.darray[i,j] != 12)
                {
                    GameObject s = GameObject.Find(string.Format("slot{0}", i * GamePref.sInstance.Array数组Y + j));
                    GameObject g = RENLAVO.DDResourcesDD.Load("Prefabs/xuliezhenDaoJu") as GameObject;
                    g = Instantiate(g);
                    g.transform.SetParent(transform);
                    g.ddexSetLayer把父Layer赋给本对象及其子孙();
                    g.transform.localScale = Vector3.one;
                    g.transform.position = s.transform.position;
                }
            }
        }
    }
    #endregion
	#region 道具点击动画
	/// <summary>
	/// Press feedback: scales the tapped button's parent down to 0.7 over 0.1 s, waits 0.1 s, then
	/// scales it back to 1 over 0.1 s.
	/// </summary>
	IEnumerator daojuClickAnimation道具点击动画(GameObject go)
	{
		((go.transform.parent)).transform.DOScale(Vector3.one * 0.7f, 0.1f);
		yield return new WaitForSeconds(0.1f);
		((go.transform.parent)).transform.DOScale(Vector3.one, 0.1f);
	}
	#endregion
	#region 锤子道具
	/// <summary>
	/// 点击锤子道具！
	/// </summary>
    public void ChuiZiBtn锤子道具()
    {
		HideHszText();
        // A second tap while the hammer is already armed does nothing else, so the hammer cannot
        // be armed twice.
        if (isChuiZi是否使用锤子 == false)
        {
            GamePool.Music撤销();
            // The button the EventSystem has currently selected; it is the target of the press
            // animation on the stocked path.
            GameObject g = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
            if (GamePref.sInstance.CZ锤子道具数量 > 0)
            {
                GamePref.sInstance.TimePause时间暂停 = 1;
                // The first ever tap only shows the help scene; the hammer is not armed and its
                // count is unchanged.
                if (GamePref.sInstance.ChuiZiDaoJu锤子道具问号 == 0)
                {
                    GamePref.sInstance.ChuiZiDaoJu锤子道具问号 = 1;
                    chuiziwenhao.gameObject.SetActive(false);
                    DontDestroy.Instance.isMainComeInHelp = false;
                    // Help index 2 is used for the hammer, 3 for undo and 1 for the recycle bin.
                    DontDestroy.Instance.GameComeInHelpIndex = 2;
                    RENLAVO.DDLoadLevel.PushScene("Help1");
                }
                else
                {
                    // Arming the hammer disables undo, so the two props cannot be active at the
                    // same time. CZ锤子道具数量 is not decremented on this path.
                    StopCX撤销道具的使用();
                    isChuiZi是否使用锤子 = true;
                    ChuiZiClickGuangYun();
                    // The idle animation is killed before the hammer is reset to a fixed local
                    // position and zero rotation; the zero-duration DORotate applies the rotation
                    // at once.
                    DaoJuAnimation.Instance.czSeq.Kill();//关闭锤子动画
                    chuizi.transform.localPosition = new Vector3(5, 0, -100);
                    chuizi.transform.DORotate(Vector3.zero, 0);
                    StartCoroutine(daojuClickAnimation道具点击动画(g));
                }

            }
            else
            {
                if (GamePref.sInstance.ChuiZiDaoJu锤子道具问号 == 0)
                {
                    GamePref.sInstance.TimePause时间暂停 = 1;
                    GamePref.sInstance.ChuiZiDaoJu锤子道具问号 = 1;
                    chuiziwenhao.gameObject.SetActive(false);
                    DontDestroy.Instance.isMainComeInHelp = false;
                    DontDestroy.Instance.GameComeInHelpIndex = 2;
                    RENLAVO.DDLoadLevel.PushScene("Help1");
                }
                else
                {
                    // Out of stock and help already seen: offer a rewarded ad if one is loaded,
                    // otherwise go to the shop.
                    if (RENLAVO.DDAd.sInstance.RewardAdIsReady())
                    {
                        // Runs only if the ad reports success. It arms the hammer, adds one to its
                        // count and refreshes display 2. Unlike the stocked path, it does not
                        // disable undo, kill czSeq or play the press animation.
                        RENLAVO.DDAd.sInstance.RewardAdShow(aSuccess =>
                        {
                            if (!aSuccess) return;
                            GamePref.sInstance.TimePause时间暂停 = 1;
                            isChuiZi是否使用锤子 = true;
                            ChuiZiClickGuangYun();
                            GamePref.sInstance.CZ锤子道具数量++;
                            DontDestroy.Instance.ShowProp显示道具状态(2);
                        });
                    }
                    else
                    {
                        // Undo is disabled and isgamecomeinshop is set before the Shop scene is
                        // pushed on top.
                        StopCX撤销道具的使用();
                        GamePref.sInstance.TimePause时间暂停 = 1;
                        DontDestroy.Instance.isgamecomeinshop = true;
                        RENLAVO.DDLoadLevel.PushScene("Shop");
                    }
                }
            }
        }
    }
    /// <summary>
    /// 锤子道具效果
    /// </summary>
    /// <param name="ax"></param>
    /// <param name="ay"></param>
    public void ChuiZi锤子道具效果(int ax, int ay)
    {
        // Spawns a hammer model under Canvas over cell (ax, ay) and removes it after 1.5 s, which
        // is exactly when its rotation sequence ends.
        GameObject g=RENLAVO.DDResourcesDD.Load("Prefabs/DaoJu单消GO") as GameObject;
        g = Instantiate(g);
        g.transform.SetParent(GameObject.Find("Canvas").transform);
        g.ddexSetLayer把父Layer赋给本对象及其子孙();
        g.transform.localScale = new Vector3(2, 2, 4);
        // Cells are named in row-major order: with Array数组Y = 7, ax = 2 and ay = 3, the name is
        // slot17.
        g.transform.position = GameObject.Find(string.Format("slot{0}", ax * GamePref.sInstance.Array数组Y + ay)).transform.position;
        g.transform.DOMoveZ(-3, 0);
        Sequence seq = DOTween.Sequence();
        // PrependInterval runs after the first Append, so the timeline is: idle 0–0.5 s, rotate to
        // (0,270,60) 0.5–1.0 s, then rotate to (0,270,-45) 1.0–1.5 s.
        seq.Append(g.transform.DORotate(new Vector3(0, 270, 60), 0.5f)).PrependInterval(0.5f).Append(g.transform.DORotate(new Vector3(0, 270, -45), 0.5f)).Play();
        Destroy(g.gameObject, 1.5f);

    }
	/// <summary>
	/// 锤子道具对打效果
	/// </summary>
	/// <param name="ax">Ax.</param>
	/// <param name="ay">Ay.</param>
    public IEnumerator ChuiZi锤子道具对打效果(int ax, int ay, int darray, int carray)
    {
        GameObject daoju = RENLAVO.DDResourcesDD.Load("Prefabs/NewChuiZi") as GameObject;
        // The cell's content is taken as the slot's second child, so the slot must have at least
        // two children. Its darray and carray values are passed on only to choose the particle
        // effect.
        GameObject item = GameObject.Find(string.Format("slot{0}", ax * GamePref.sInstance.Array数组Y + ay)).transform.GetChild(1).gameObject;
        GameObject slot = GameObject.Find(string.Format("slot{0}", ax * GamePref.sInstance.Array数组Y + ay));
        daoju = Instantiate(daoju);
        daoju.transform.SetParent(transform);
        daoju.ddexSetLayer把父Layer赋给本对象及其子孙();
        // The hammer appears 0.8 units below the item at z = -2, then spends 0.5 s (waiting 0.6 s)
        // rotating into its wind-up pose.
        daoju.transform.position = new Vector3(item.transform.position.x, item.transform.position.y - 0.8f, -2);
        daoju.transform.localScale = Vector3.one * 1.5f;
        daoju.transform.DORotate(new Vector3(0, 90, -60), 0.5f);
        yield return new WaitForSeconds(0.6f);
        // The strike: a 0.2 s OutBack swing with the sound, while the item shrinks to 0.75. The
        // item is hidden at about 0.8 s after the start.
        daoju.transform.DORotate(new Vector3(0, 90, 30), 0.2f).SetEase(Ease.OutBack);
        GamePool.Music锤子();
        item.transform.DOScale(Vector3.one * 0.75f, 0.2f).SetLoops(1);
        yield return new WaitForSeconds(0.2f);
        item.gameObject.SetActive(false);
        daoju.transform.DORotate(new Vector3(0, 90, -30), 0.3f);

        // The particles, the hammer's shrink and the destroy calls all start in the same frame
        // after the hit. The item is destroyed at the end of that frame, and the hammer 0.5 s
        // later.
        ChuiZi锤子粒子效果(darray, carray, slot);
        daoju.transform.DOScale(Vector3.one * 0f, 0.5f);
        Destroy(daoju.gameObject, 0.5f);
        Destroy(item.gameObject);

    }
    /// <summary>
    /// 锤子道具击中时粒子效果
    /// </summary>
    /// <param name="darray"></param>
    /// <param name="carray"></param>
    void ChuiZi锤子粒子效果(int darray, int carray, GameObject slot)
    {
        // Callers must pass darray 1 or 2 with carray 1 to 7, or darray 3; ParticleShow is set
        // only for those values.
        GameObject ParticleShow = null;
        if (darray == 1 || darray == 2)
        {
            switch (carray)
            {
                case 1:
                    //banglibeng
                    ParticleShow = GamePool.ChuiZi炸开粒子1(this);
                    break;
                case 2:
                    //pingguo
                    ParticleShow = GamePool.ChuiZi炸开粒子2(this);
                    break;
                case 3:
                    //mangguo
                    ParticleShow = GamePool.ChuiZi炸开粒子3(this);
                    break;
                case 4:
                    //hamigua
                    ParticleShow = GamePool.ChuiZi炸开粒子4(this);
                    break;
                case 5:
                    //jubiao
                    ParticleShow = GamePool.ChuiZi炸开粒子5(this);
                    break;
                case 6:
                    //putao
                    ParticleShow = GamePool.ChuiZi炸开粒子6(this);
                    break;
                case 7:
                    //xigua
                    ParticleShow = GamePool.ChuiZi炸开粒子7(this);
                    break;
            }
        }
        // darray 3 uses the single obstacle effect, whatever carray is.
        if (darray == 3)
        {
            ParticleShow = GamePool.ChuiZi炸开粒子ZhangAi(this);
        }
        // The pooled effect is moved under this object, placed over the slot at z = -2, and
        // destroyed after 1 s.
        ParticleShow.transform.SetParent(transform);
        ParticleShow.transform.localScale = Vector3.one;
        ParticleShow.transform.position = new Vector3(slot.transform.position.x, slot.transform.position.y, -2);
        Destroy(ParticleShow.gameObject, 1f);
    }
    /// <summary>
    /// 锤子道具对打效果备份
    /// </summary>
    /// <param name="ax"></param>
    /// <param name="ay"></param>
    public void ChuiZi锤子道具对打效果备份(int ax, int ay)
    {
        // The mask is shown for the whole 2 s effect and hidden by zhezhaoTimer遮罩 at the same
        // moment the two objects are destroyed.
        GameObject panel遮罩 = GameObject.Find("/Canvas/GameObject/panel道具锤子遮罩");
        panel遮罩.SetActive(true);
        GameObject daoju = RENLAVO.DDResourcesDD.Load("Prefabs/NewChuiZi") as GameObject;
        daoju = Instantiate(daoju);
        daoju.transform.SetParent(GameObject.Find("Canvas").transform);
        daoju.ddexSetLayer把父Layer赋给本对象及其子孙();
        daoju.transform.localScale = new Vector3(1f, 1f, 1f);
        daoju.transform.position = new Vector3(1.2f, 1.2f, -4.5f);
        // Unlike the other hit effect, this moves the board's own cell content to a fixed
        // position, then destroys it after 2 s.
        GameObject item = GameObject.Find(string.Format("slot{0}", ax * GamePref.sInstance.Array数组Y + ay)).transform.GetChild(1).gameObject;
        item.transform.localScale = Vector3.one * 0.8f;
        item.transform.position = new Vector3(-1.2f, 1.1f, -4.5f);

        // Wobble timing is 0.1 + 0.1 + 5 × 0.2 = 1.2 s, then a 0.8 s spin; the Insert at 1.2 s
        // slides the item to x = -0.38 during the spin, so the sequence ends at 2.0 s.
        Sequence seq = DOTween.Sequence();
        seq.Append(item.transform.DORotate(new Vector3(45, 0, 0), 0.1f))
           .Append(item.transform.DORotate(new Vector3(45, -15, 0), 0.1f))
           .Append(item.transform.DORotate(new Vector3(45, 15, 0), 0.2f))
           .Append(item.transform.DORotate(new Vector3(45, -15, 0), 0.2f))
           .Append(item.transform.DORotate(new Vector3(45, 15, 0), 0.2f))
           .Append(item.transform.DORotate(new Vector3(45, -15, 0), 0.2f))
           .Append(item.transform.DORotate(new Vector3(45, 15, 0), 0.2f))

        .Append(item.transform.DORotate(new Vector3(45, 450, 0), 0.8f, RotateMode.FastBeyond360))
        .Insert(1.2f, item.transform.DOMoveX(-0.38f, 0.8f))
        .Play();
        // Uses the same timing as the item: 1.2 s of bobbing in Y, then the 0.8 s spin while
        // moving to x = 0.37. The two objects close in on each other and both finish at 2.0 s.
        Sequence seq2 = DOTween.Sequence();
        seq2.Append(daoju.transform.DORotate(new Vector3(0, 0, 0), 0.1f))
           .Append(daoju.transform.DOMoveY(1.3f, 0.1f))
           .Append(daoju.transform.DOMoveY(1.1f, 0.2f))
           .Append(daoju.transform.DOMoveY(1.3f, 0.2f))
           .Append(daoju.transform.DOMoveY(1.1f, 0.2f))
           .Append(daoju.transform.DOMoveY(1.3f, 0.2f))
           .Append(daoju.transform.DOMoveY(1.1f, 0.2f))
           .Append(daoju.transform.DORotate(new Vector3(0, 0, 380), 0.8f, RotateMode.FastBeyond360))
        .Insert(1.2f, daoju.transform.DOMoveX(0.37f, 0.8f))
        .Play();
        StartCoroutine(zhezhaoTimer遮罩(panel遮罩));
        Destroy(item.gameObject, 2f);
        Destroy(daoju.gameObject,2f);

    }
    /// <summary>
    /// 遮罩定时
    /// </summary>
    /// <returns></returns>
    public IEnumerator zhezhaoTimer遮罩(GameObject go)
    {
        // The 2 s delay matches the end of both sequences and the Destroy delays above.
        yield return new WaitForSeconds(2f);
        go.gameObject.SetActive(false);
    }
	#endregion
    #region 撤销道具
    /// <summary>
    /// 点击撤销道具
    /// </summary>
    public void CheXiaoBtn撤销道具()
    {
        HideHszText();
        GamePool.Music撤销();
        GameObject g = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
        if (GamePref.sInstance.CX撤销道具数量 > 0)
        {
            if (GamePref.sInstance.CheXiaoDaoJu撤销道具问号 == 0)
            {
                GamePref.sInstance.CheXiaoDaoJu撤销道具问号 = 1;
                chexiaowenhao.gameObject.SetActive(false);
                DontDestroy.Instance.isMainComeInHelp = false;
                DontDestroy.Instance.GameComeInHelpIndex = 3;
                RENLAVO.DDLoadLevel.PushScene("Help1");
            }
            else
            {
                // The count is decremented before GameManager reverts the board, and display 3 is
                // then refreshed to show the new count.
                GamePref.sInstance.CX撤销道具数量--;
                GameManager.Instance.ReArray撤回功能();
                DontDestroy.Instance.ShowProp显示道具状态(3);
                DaoJuAnimation.Instance.cxSeq.Kill();
                DaoJuAnimation.Instance.chexiao复位();
                StartCoroutine(daojuClickAnimation道具点击动画(g));
            }
        }
        else
        {
            if (GamePref.sInstance.CheXiaoDaoJu撤销道具问号 == 0)
            {
                GamePref.sInstance.CheXiaoDaoJu撤销道具问号 = 1;
                chexiaowenhao.gameObject.SetActive(false);
                DontDestroy.Instance.isMainComeInHelp = false;
                DontDestroy.Instance.GameComeInHelpIndex = 3;
                RENLAVO.DDLoadLevel.PushScene("Help1");
            }
            else
            {
                if (RENLAVO.DDAd.sInstance.RewardAdIsReady())
                {
                    // A successful ad only adds one undo to stock; the player must tap again to
                    // use it.
                    RENLAVO.DDAd.sInstance.RewardAdShow(aSuccess =>
                    {
                        if (!aSuccess) return;
                        GamePref.sInstance.CX撤销道具数量++;
                        DontDestroy.Instance.ShowProp显示道具状态(3);
                    });
                }
                else
                {
                    // Time is paused and isgamecomeinshop is set before the Shop scene is pushed.
                    GamePref.sInstance.TimePause时间暂停 = 1;
                    DontDestroy.Instance.isgamecomeinshop = true;
                    RENLAVO.DDLoadLevel.PushScene("Shop");
                }
            }
        }
    }
    #endregion
    #region 回收站道具
    public void HSZ回到原位()
    {
		// Calls HSZItem回到原来位置 on every component on this object and its children. With Unity's
		// default options, an error is logged if no component has that method.
		BroadcastMessage("HSZItem回到原来位置");
    }
    #endregion
    #region 关于道具的开启和闭合功能
    /// <summary>
    ///摄像机调到最高位，停止道具使用 
    /// </summary>
    public void StopDaoJu停止道具使用()
    {
        // Shows the masks and hides the count panels of all three props in both layouts at once,
        // whichever layout is active.
        GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ遮罩").gameObject.SetActive(true);
        GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ道具数量panel").gameObject.SetActive(false);
        GameObject.Find("/Canvas/BG/DaoJu单消/CZ遮罩").gameObject.SetActive(true);
        GameObject.Find("/Canvas/BG/DaoJu单消/CZ道具数量panel").gameObject.SetActive(false);
        GameObject.Find("/Canvas/BG/DaoJU撤销/JT遮罩").gameObject.SetActive(true);
        GameObject.Find("/Canvas/BG/DaoJU撤销/JT道具数量panel").gameObject.SetActive(false);
        GameObject.Find("/Canvas/BG/LDaoJu单消/CZ遮罩").gameObject.SetActive(true);
        GameObject.Find("/Canvas/BG/LDaoJu单消/CZ道具数量panel").gameObject.SetActive(false);
        GameObject.Find("/Canvas/BG/LDaoJU撤销/JT遮罩").gameObject.SetActive(true);
        GameObject.Find("/Canvas/BG/LDaoJU撤销/JT道具数量panel").gameObject.SetActive(false);
    }
    /// <summary>
    /// 可以开始进行道具的点击
    /// </summary>
    public void BeginDaoJu可以使用道具()
    {
        // Reverses StopDaoJu停止道具使用 for the same set of objects, and restores the usable undo
        // material on the current layout only.
        GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ遮罩").gameObject.SetActive(false);
        GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ道具数量panel").gameObject.SetActive(true);
        GameObject.Find("/Canvas/BG/DaoJu单消/CZ遮罩").gameObject.SetActive(false);
        GameObject.Find("/Canvas/BG/DaoJu单消/CZ道具数量panel").gameObject.SetActive(true);
        GameObject.Find("/Canvas/BG/DaoJU撤销/JT遮罩").gameObject.SetActive(false);
        GameObject.Find("/Canvas/BG/DaoJU撤销/JT道具数量panel").gameObject.SetActive(true);
        GameObject.Find("/Canvas/BG/LDaoJU撤销/JT遮罩").gameObject.SetActive(false);
        GameObject.Find("/Canvas/BG/LDaoJU撤销/JT道具数量panel").gameObject.SetActive(true);
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {

            // "No Name" is the material used when undo is enabled; StopCX撤销道具的使用 switches it to
            // "ChexiaoNo Name".
            GameObject.Find("/Canvas/BG/DaoJU撤销/DaoJu撤销GO/fanhui").GetComponent<MeshRenderer>().material = RENLAVO.DDResourcesDD.Load("Materials/No Name") as Material;

        }
        else
        {
            GameObject.Find("/Canvas/BG/LDaoJU撤销/DaoJu撤销GO/fanhui").GetComponent<MeshRenderer>().material = RENLAVO.DDResourcesDD.Load("Materials/No Name") as Material;
        }
        GameObject.Find("/Canvas/BG/LDaoJu单消/CZ遮罩").gameObject.SetActive(false);
        GameObject.Find("/Canvas/BG/LDaoJu单消/CZ道具数量panel").gameObject.SetActive(true);
    }
    /// <summary>
    /// 停止撤销道具的使用
    /// </summary>
    public void StopCX撤销道具的使用()
    {
        // Acts on the undo button only, leaving the recycle bin and hammer as they are; Start and
        // the hammer tap rely on this to block undo.
        GameObject.Find("/Canvas/BG/DaoJU撤销/JT遮罩").gameObject.SetActive(true);
        GameObject.Find("/Canvas/BG/DaoJU撤销/JT道具数量panel").gameObject.SetActive(false);
        GameObject.Find("/Canvas/BG/LDaoJU撤销/JT遮罩").gameObject.SetActive(true);
        GameObject.Find("/Canvas/BG/LDaoJU撤销/JT道具数量panel").gameObject.SetActive(false);
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {

            GameObject.Find("/Canvas/BG/DaoJU撤销/DaoJu撤销GO/fanhui").GetComponent<MeshRenderer>().material = RENLAVO.DDResourcesDD.Load("Materials/ChexiaoNo Name") as Material;
        }
        else
        {
            GameObject.Find("/Canvas/BG/LDaoJU撤销/DaoJu撤销GO/fanhui").GetComponent<MeshRenderer>().material = RENLAVO.DDResourcesDD.Load("Materials/ChexiaoNo Name") as Material;
        }
    }
    /// <summary>
    /// 开始使用撤销道具
    /// </summary>
    public void BeginCX可以使用撤销道具()
    {
        // Reverses StopCX撤销道具的使用 for the undo button in both layouts.
        GameObject.Find("/Canvas/BG/DaoJU撤销/JT遮罩").gameObject.SetActive(false);
        GameObject.Find("/Canvas/BG/DaoJU撤销/JT道具数量panel").gameObject.SetActive(true);
        GameObject.Find("/Canvas/BG/LDaoJU撤销/JT遮罩").gameObject.SetActive(false);
        GameObject.Find("/Canvas/BG/LDaoJU撤销/JT道具数量panel").gameObject.SetActive(true);
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {

            GameObject.Find("/Canvas/BG/DaoJU撤销/DaoJu撤销GO/fanhui").GetComponent<MeshRenderer>().material = RENLAVO.DDResourcesDD.Load("Materials/No Name") as Material;
        }
        else
        {
            GameObject.Find("/Canvas/BG/LDaoJU撤销/DaoJu撤销GO/fanhui").GetComponent<MeshRenderer>().material = RENLAVO.DDResourcesDD.Load("Materials/No Name") as Material;
        }
    }
    #endregion
    #region 指引
    /// <summary>
    /// 创建道具手指指引
    /// </summary>
    public void CreateDaoJuShouZhi道具手指指引()
    {

        // Places the finger guide over chuizi, so Start must have run first to assign it.
        GameObject g = RENLAVO.DDResourcesDD.Load("Prefabs/DaoJuShouZhi") as GameObject;
        g = Instantiate(g);
        g.transform.SetParent(transform);
        g.ddexSetLayer把父Layer赋给本对象及其子孙();
        g.transform.localScale = Vector3.one;
        g.transform.position = chuizi.transform.position;
        helpClick = true;
    }
    /// <summary>
	/// 锤子道具点击后锤子闪光 
	/// </summary>
	public void ChuiZiClickGuangYun()
	{
        GameObject pro = GamePool.PropClick单消被点击后(this);
        pro.transform.DORotate(new Vector3(108.48f, 0, 0), 0f);
        pro.transform.position = new Vector3(0, 1.5f, -2);
        // The fixed name lets CloseChuiZiClickGuangYun find and remove this effect with
        // GameObject.Find.
        pro.transform.name = "PropClick";
        // The prefab is WfgChuiZi4 by default and WfgChuiZi6 only when IsLOrS is exactly 1.
        int chui = 4;
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 1)
        {
            chui = 6;
        }
        for (int i = 0; i < GamePref.sInstance.Array数组X; i++)
        {
            for (int j = 0; j < GamePref.sInstance.Array数组Y; j++)
            {
                // Uses the same cell filter as the other cell loops: cells whose darray value is 0
                // or 12 get no highlight.
                if (GameManager.Instance.darray[i, j] != 0 && GameManager.Instance.darray[i,j] != 12)
                {
                    GameObject s = GameObject.Find(string.Format("slot{0}", i * GamePref.sInstance.Array数组Y + j));
                    GameObject g = RENLAVO.DDResourcesDD.Load("Prefabs/WfgChuiZi"+ chui) as GameObject;
                    g = Instantiate(g);
                    // Parenting under wfgPanel lets CloseChuiZiClickGuangYun remove every
                    // highlight by iterating that panel's children.
                    g.transform.SetParent(wfgPanel.transform);
                    g.ddexSetLayer把父Layer赋给本对象及其子孙();
                    g.transform.localScale = Vector3.one;
                    g.transform.position = s.transform.position;
                }
            }
        }
    }
    /// <summary>
    /// 关闭格子外闪烁的特效
    /// </summary>
    public void CloseChuiZiClickGuangYun()
    {
        // If no active object named PropClick exists, this step is skipped.
        GameObject pro = GameObject.Find("PropClick");
        if (pro != null)
        {
            Destroy(pro.gameObject);
        }
        // Destroy takes effect at the end of the frame, so childCount does not shrink during the
        // loop and each child index is visited once.
        for (int i = 0; i < wfgPanel.transform.childCount; i++)
        {
            Destroy(wfgPanel.transform.GetChild(i).gameObject);
        }
    }
    #endregion

	#region 回收站点击，触发指引
	/// <summary>
	/// 回收站点击
	/// </summary>
	public void HszClick回收站点击()
    {
		// The first tap sends the recycle-bin items back to their places and opens help with index
		// 1; later taps only show hszText.
		if (GamePref.sInstance.HSZDaoJu回收站道具问号 == 0)
		{
			GamePref.sInstance.HSZDaoJu回收站道具问号 = 1;
			Instance.hszwenhao.gameObject.SetActive(false);
			DontDestroy.Instance.isMainComeInHelp = false;
			DontDestroy.Instance.GameComeInHelpIndex = 1;
			Instance.HSZ回到原位();
			RENLAVO.DDLoadLevel.PushScene("Help1");
		}
		else
		{
			hszText.gameObject.SetActive(true);
		}
    }
	public void HideHszText()
	{
		// Called at the start of the hammer and undo taps so that the recycle-bin text does not
		// stay on screen.
		hszText.gameObject.SetActive(false);
	}
    #endregion

    #region 撤销点击
    public void CheXiaoClick撤销点击()
    {
        // Opens the undo help only on the first tap; once the flag is 1, this method does nothing.
        if (GamePref.sInstance.CheXiaoDaoJu撤销道具问号 == 0)
        {
            GamePref.sInstance.CheXiaoDaoJu撤销道具问号 = 1;
            chexiaowenhao.gameObject.SetActive(false);
            DontDestroy.Instance.isMainComeInHelp = false;
            DontDestroy.Instance.GameComeInHelpIndex = 3;
			RENLAVO.DDLoadLevel.PushScene("Help1");
        }
    }
    #endregion
}
