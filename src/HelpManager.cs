/*
 * Runs a scripted tutorial scene. Start reads ZhiYinMode指引模式, GameMode游戏模式 and the
 * IsLOrS判断当前是六边形还是四边形 flag from GamePref.sInstance, then enables child 0 or child 1 of the
 * matching panel. When the flag is 1, Start also rebinds the default object fields to their 6- or
 * 1-suffixed counterparts, so later code can use a single set of names. Looping DOTween tweens
 * move pointer objects toward target positions, and each itemF放置后 call starts the coroutine for
 * the current stage. That coroutine animates a merge or reveal, swaps materials loaded through
 * DDResourcesDD and writes flags back to GamePref, so Start must run before the first itemF放置后.
 * The flow ends through GoInGame or the skip button, which load the Game root or pop one scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RENLAVO;

public class HelpManager : MonoBehaviour
{
    /// <summary>
    /// Looks up the component on the object named HelpBG on first access and caches it.
    /// GameObject.Find only sees active objects, so the first access fails with a null reference if
    /// that object is inactive or absent.
    /// </summary>
    public static HelpManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("HelpBG").GetComponent<HelpManager>();
            }
            return _instance;
        }
    }
    private static HelpManager _instance;
    public int FangZhiIndex;
    /// <summary>
    /// Counter read by ItemRongHe棋子融合效果 to pick a merge effect. It starts at 1, and bomb flows
    /// raise it to 3 in Start.
    /// </summary>
    public int FangZhiIndex1 = 1;

    public GameObject item1;
    public GameObject item2;
    public GameObject slotItem4;
    public GameObject slotItem6;
    public GameObject rotitem1;
    public GameObject rotitem2;
    public GameObject bombitem1;
    public GameObject bombitem2;
    public GameObject putongshouzhi;
    public GameObject rotshouzhi;
    public GameObject bombshouzhi;
    public GameObject bombrotitem1;
    public GameObject bombrotitem2;

    public GameObject item16;
    public GameObject item26;
    public GameObject rotitem16;
    public GameObject rotitem26;
    public GameObject bombitem16;
    public GameObject bombitem26;
    public GameObject putongshouzhi6;
    public GameObject rotshouzhi6;
    public GameObject bombshouzhi6;
    public GameObject bombrotitem16;
    public GameObject bombrotitem26;
    public Text taptext6;

    public GameObject rotitem36;
    public GameObject rotitem46;
    [HideInInspector]
    public bool isBombItem;

    public Text taptext;
    public GameObject putongGO;
    public GameObject rotaGO;
    public GameObject BombGO;
    public GameObject GXGO;

    Sequence seq;
    /// <summary>
    /// Handles to the looping tweens started by rot手指, kept in fields so they stay reachable after
    /// that call returns.
    /// </summary>
    public Tweener tweener;
    public Tweener tweenertaptext;
    /// <summary>
    /// Start position of the rotation hand. ronghe棋子融合 sets it just before calling rot手指:
    /// RotateImg4's position shifted by (+0.3, -0.5), with z fixed at -3.
    /// </summary>
    private Vector3 rotchushipos;
    /// <summary>
    /// World Y the rotation hand slides to when isRotClick is false. Start sets it to rotitem1's Y,
    /// or 1.5 units lower when the flag is 1.
    /// </summary>
    private float rotshouzhipos;

    /// <summary>
    /// Cleared while bombrot炸弹旋转 spins and reskins the bomb pieces, and set again once it finishes.
    /// </summary>
    public bool isBombRot = true;
    private Vector3 bombrotitemrot;
    [HideInInspector]
    public bool isrotItem;
    public int isrotIndex;
    /// <summary>
    /// Chooses the rotation hand animation in rot手指: true gives a pulsing scale with fading
    /// taptext, false a downward slide to rotshouzhipos.
    /// </summary>
    [HideInInspector]
    public bool isRotClick = true;
    public bool isHelp;

    public GameObject boomBomb1;
    public GameObject boomBomb2;
    public GameObject boomBomb3;
    public GameObject boomBomb4;
    public GameObject RotateImg4;
    public GameObject RotateImg6;

    public GameObject ZhangAiGO;
    public GameObject shouzhiZhangAi;
    public GameObject shouzhiZhangAi1;
    public GameObject itemZhangAi;
    public GameObject itemZhangAi1;
    public GameObject ZhangAiPos;
    public GameObject ZhangAiPos1;
    public GameObject shouzhiZhangAi8;
    public GameObject shouzhiZhangAi18;
    public GameObject itemTuozhuai;
    public GameObject itemTuozhuai8;
    public GameObject itemTuozhuai1;
    public GameObject itemTuozhuai18;

    public GameObject WuPinGO;
    public GameObject WuPinPos;
    public GameObject WuPinPos1;
    public GameObject shouzhiWuPin;
    public GameObject shouzhiWuPin1;
    public GameObject itemWuPinTuoZhuai;
    public GameObject itemWuPinTuoZhuai1;
    public GameObject itemSlotLeft;
    public GameObject itemSlotRight;
    public GameObject itemSlotLeft1;
    public GameObject itemSlotRight1;
    public GameObject nanguaL;
    public GameObject nanguaR;
    public GameObject nanguaL1;
    public GameObject nanguaR1;
    public GameObject wupin粒子提示效果1;
    public GameObject wupin粒子提示效果2;

    /// <summary>
    /// Counts placements starting at 1. itemF放置后 increments it before testing, so the first
    /// placement sees 2.
    /// </summary>
    private int zhiyinIndex = 1;
    /// <summary>
    /// Keeps UIJianBianTime looping; that coroutine sets it true when it starts.
    /// </summary>
    private bool istime = true;

    /// <summary>
    /// Branch order matters: guide modes 1 and 2 are tested before the bomb test. A GameMode of 3
    /// or 7 therefore only takes the bomb flow when ZhiYinMode is neither 1 nor 2.
    /// </summary>
    private void Start()
    {
        if(GamePref.sInstance.ZhiYinMode指引模式 == 1)
        {
            ZhangAiGO.SetActive(true);
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                ZhangAiGO.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                // With the flag at 1, the default fields are overwritten by their 1- or 6-suffixed
                // counterparts. Every later method reads only the default names, so these
                // assignments must happen before any tween or coroutine uses them.
                ZhangAiGO.transform.GetChild(1).gameObject.SetActive(true);
                itemZhangAi = itemZhangAi1;
                shouzhiZhangAi = shouzhiZhangAi1;
                shouzhiZhangAi8 = shouzhiZhangAi18;
                itemTuozhuai = itemTuozhuai1;
                itemTuozhuai8 = itemTuozhuai18;
                ZhangAiPos = ZhangAiPos1;
            }
            ShouZhiZhangAi手指障碍();
        }
        else if (GamePref.sInstance.ZhiYinMode指引模式 == 2)
        {
            WuPinGO.SetActive(true);
            wupin粒子提示效果1.gameObject.SetActive(true);
            wupin粒子提示效果2.gameObject.SetActive(true);
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                WuPinGO.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                WuPinGO.transform.GetChild(1).gameObject.SetActive(true);
                WuPinPos = WuPinPos1;
                itemWuPinTuoZhuai = itemWuPinTuoZhuai1;
                itemSlotLeft = itemSlotLeft1;
                itemSlotRight = itemSlotRight1;
                nanguaL = nanguaL1;
                nanguaR = nanguaR1;
                shouzhiWuPin = shouzhiWuPin1;
            }
            ShouZhiWuPin手指物品();
        }
        else if (GamePref.sInstance.ZhiYinMode指引模式 == 5 || GamePref.sInstance.GameMode游戏模式 == 3 || GamePref.sInstance.GameMode游戏模式 == 7)
        {
            // Bomb-only flow. putongGO and rotaGO are hidden, so the activeSelf checks in itemF放置后
            // fall through to the bomb panel.
            putongGO.gameObject.SetActive(false);
            rotaGO.gameObject.SetActive(false);
            BombGO.gameObject.SetActive(true);
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                BombGO.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                BombGO.transform.GetChild(1).gameObject.SetActive(true);
                item1 = item16;
                item2 = item26;
                rotitem1 = rotitem16;
                rotitem2 = rotitem26;
                bombitem1 = bombitem16;
                bombitem2 = bombitem26;
                putongshouzhi = putongshouzhi6;
                rotshouzhi = rotshouzhi6;
                bombshouzhi = bombshouzhi6;
                bombrotitem1 = bombrotitem16;
                bombrotitem2 = bombrotitem26;
                taptext = taptext6;
                boomBomb1 = boomBomb3;
                boomBomb2 = boomBomb4;
                slotItem4 = slotItem6;
                // With flag 1, the rotation hand target sits 1.5 world units below rotitem1.
                rotshouzhipos = rotitem1.transform.position.y - 1.5f;
                RotateImg4 = RotateImg6;
            }
            // isrotIndex 0 makes ronghe棋子融合 slide the two pieces together in local X and play the
            // effect at slotItem4, rather than flying them to rotitem36 or rotitem46.
            isBombItem = false;
            isrotItem = false;
            isrotIndex = 0;
            StartCoroutine(bombrot炸弹旋转());
        }
        else
        {
            // Default flow: the chosen child is enabled on all three panels, but which panel shows
            // depends on the panels' own active state. The sequence begins with the putongshouzhi
            // hand.
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                rotshouzhipos = rotitem1.transform.position.y;
                putongGO.transform.GetChild(0).gameObject.SetActive(true);
                rotaGO.transform.GetChild(0).gameObject.SetActive(true);
                BombGO.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                putongGO.transform.GetChild(1).gameObject.SetActive(true);
                rotaGO.transform.GetChild(1).gameObject.SetActive(true);
                BombGO.transform.GetChild(1).gameObject.SetActive(true);
                item1 = item16;
                item2 = item26;
                rotitem1 = rotitem16;
                rotitem2 = rotitem26;
                bombitem1 = bombitem16;
                bombitem2 = bombitem26;
                putongshouzhi = putongshouzhi6;
                rotshouzhi = rotshouzhi6;
                bombshouzhi = bombshouzhi6;
                bombrotitem1 = bombrotitem16;
                bombrotitem2 = bombrotitem26;
                taptext = taptext6;
                boomBomb1 = boomBomb3;
                boomBomb2 = boomBomb4;
                slotItem4 = slotItem6;
                rotshouzhipos = rotitem1.transform.position.y - 1.5f;
                RotateImg4 = RotateImg6;
            }

            isRotClick = true;
            seq = DOTween.Sequence();
            putong手指();
            // A pending help request from GamePref is consumed here. isHelp keeps it and the
            // stored value is reset to 0, so GoInGame later forces GameMode 1 with flag 0 before
            // loading.
            if (GamePref.sInstance.IsHelp是否自己进入帮助 == 1)
            {
                isHelp = true;
                GamePref.sInstance.IsHelp是否自己进入帮助 = 0;
            }
        }
        // Bomb flows start both counters at 3, so the first merge effect uses the highest case in
        // ItemRongHe棋子融合效果.
        if (GamePref.sInstance.GameMode游戏模式 == 3 || GamePref.sInstance.GameMode游戏模式 == 7 ||
            GamePref.sInstance.ZhiYinMode指引模式 == 5)
        {
            FangZhiIndex = 3;
            FangZhiIndex1 = 3;
        }
    }

    /// <summary>
    /// Starts the image pulse and moves shouzhiZhangAi to ZhangAiPos's local position in one
    /// second, restarting from its start forever.
    /// </summary>
    public void ShouZhiZhangAi手指障碍()
    {
        StartCoroutine(UIJianBianTime());
        shouzhiZhangAi.transform.DOLocalMove(ZhangAiPos.transform.localPosition, 1).SetLoops(-1);
    }
    /// <summary>
    /// Pulses child 1 of itemZhangAi: fades its alpha to 1 over one second, then snaps it to 0 and
    /// repeats while istime stays true.
    /// </summary>
    IEnumerator UIJianBianTime()
    {
        istime = true;
        while (istime)
        {
            itemZhangAi.transform.GetChild(1).transform.GetComponent<Image>().DOFade(1, 1);
            yield return new WaitForSeconds(1f);
            itemZhangAi.transform.GetChild(1).transform.GetComponent<Image>().DOFade(0, 0);
        }
    }
    /// <summary>
    /// Loops shouzhiWuPin toward WuPinPos every second, like the hand in ShouZhiZhangAi手指障碍.
    /// </summary>
    public void ShouZhiWuPin手指物品()
    {
        shouzhiWuPin.transform.DOLocalMove(WuPinPos.transform.localPosition, 1).SetLoops(-1);
    }

    /// <summary>
    /// Entry point for each placement; ZhiYinMode picks the stage. Mode 1 runs ZhangAiItem障碍棋子 on
    /// the first placement and ZhangAiItem障碍棋子1 on every later one. Mode 2 reacts only to the first
    /// placement. Otherwise a merge starts for the current panel.
    /// </summary>
    public void itemF放置后()
    {
        zhiyinIndex++;
        if (GamePref.sInstance.ZhiYinMode指引模式 == 1)
        {
            if (zhiyinIndex == 2)
            {
                StartCoroutine(ZhangAiItem障碍棋子());
            }
            else
            {
                StartCoroutine(ZhangAiItem障碍棋子1());
            }
        }
        else if(GamePref.sInstance.ZhiYinMode指引模式 == 2)
        {
            if (zhiyinIndex == 2)
            {
                StartCoroutine(WuPinItem放置后());
            }
        }
        else if (GamePref.sInstance.GameMode游戏模式 == 3 || GamePref.sInstance.GameMode游戏模式 == 7)
        {
            StartCoroutine(ronghe棋子融合(bombrotitem1, bombrotitem2, 3));
        }
        else
        {
            // The first active panel wins. Example: with ZhiYinMode 5 and GameMode 1, Start hid
            // putongGO and rotaGO, so this reaches panel index 3.
            if (putongGO.activeSelf)
            {
                StartCoroutine(ronghe棋子融合(item1, item2, 1));
            }
            else if (rotaGO.activeSelf)
            {
                StartCoroutine(ronghe棋子融合(rotitem1, rotitem2, 2));
            }else
            {
                StartCoroutine(ronghe棋子融合(bombrotitem1, bombrotitem2, 3));
            }
        }
    }
    /// <summary>
    /// First stage of mode 1. Hides the hand and the child-1 image, spins itemZhangAi a full turn
    /// about Y, and swaps its material at the half-way point. It then prepares the next drag
    /// through ShouZhiZhangAi手指障碍1.
    /// </summary>
    public IEnumerator ZhangAiItem障碍棋子()
    {
        shouzhiZhangAi.gameObject.SetActive(false);
        itemZhangAi.transform.GetChild(1).gameObject.SetActive(false);
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 1)
        {
            // With flag 1, the rotation is zeroed first so the spin starts from (0,0,0); the X
            // tilt of 10 degrees is put back after the spin.
            itemZhangAi.transform.DORotate(new Vector3(0, 0, 0),0);
        }
        // The spin lasts 0.3 s, so the two 0.15 s waits below land on its midpoint and its end.
        itemZhangAi.transform.DORotate(new Vector3(0, 360, 0), 0.3f, RotateMode.FastBeyond360).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.15f);
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            // This format string has no placeholder, so the extra argument is ignored and the path
            // is used as written.
            itemZhangAi.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load(string.Format("Materials/4障碍块", 4));
        }
        else
        {
            itemZhangAi.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load(string.Format("Materials/6障碍块", 4));
        }
        yield return new WaitForSeconds(0.15f);
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 1)
        {
            itemZhangAi.transform.DORotate(new Vector3(10, 0, 0), 0);
        }
        yield return new WaitForSeconds(0.15f);
        ShouZhiZhangAi手指障碍1();
    }
    /// <summary>
    /// Later stage of mode 1: the same spin and material swap with material number 3. After one
    /// more second it hides ZhangAiGO and starts the text animation, and two seconds later it runs
    /// GoInGame.
    /// </summary>
    public IEnumerator ZhangAiItem障碍棋子1()
    {
        shouzhiZhangAi8.gameObject.SetActive(false);
        itemZhangAi.transform.GetChild(1).gameObject.SetActive(false);
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 1)
        {
            itemZhangAi.transform.DORotate(new Vector3(0, 0, 0), 0);
        }
        itemZhangAi.transform.DORotate(new Vector3(0, 360, 0), 0.3f, RotateMode.FastBeyond360).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.15f);
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            itemZhangAi.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load(string.Format("Materials/四边形{0}", 3));
        }
        else
        {
            itemZhangAi.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load(string.Format("Materials/六边形{0}", 3));
        }
        yield return new WaitForSeconds(0.15f);
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 1)
        {
            itemZhangAi.transform.DORotate(new Vector3(10, 0, 0), 0);
        }
        yield return new WaitForSeconds(1f);
        ZhangAiGO.gameObject.SetActive(false);
        StartCoroutine(LetsPlayAnimation.Instance.ConTextAnimation());
        yield return new WaitForSeconds(2);
        StartCoroutine(GoInGame());
    }
    /// <summary>
    /// Prepares the next drag. Re-enables the child-1 image and shouzhiZhangAi8, swaps itemTuozhuai
    /// for itemTuozhuai8, loops the hand toward ZhangAiPos, and loads the flag-specific sprite into
    /// the image.
    /// </summary>
    public void ShouZhiZhangAi手指障碍1()
    {
        itemZhangAi.transform.GetChild(1).gameObject.SetActive(true);
        shouzhiZhangAi8.gameObject.SetActive(true);
        ZhangAiGO.gameObject.SetActive(true);
        itemTuozhuai.gameObject.SetActive(false);
        itemTuozhuai8.gameObject.SetActive(true);
        shouzhiZhangAi8.transform.DOLocalMove(ZhangAiPos.transform.localPosition, 1).SetLoops(-1);
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            itemZhangAi.transform.GetChild(1).GetComponent<Image>().sprite = DDResourcesDD.Load<Sprite>("UIImage/ZA障碍光晕4绿");
        }
        else
        {
            itemZhangAi.transform.GetChild(1).GetComponent<Image>().sprite = DDResourcesDD.Load<Sprite>("UIImage/ZA障碍光晕6绿");
        }
    }
    /// <summary>
    /// Mode 2 stage. Hides both particle objects and the hand, slides itemSlotLeft and
    /// itemSlotRight apart, and pops nanguaL and nanguaR in. After 0.5 s it reskins and shakes
    /// itemWuPinTuoZhuai, then closes WuPinGO one second later. GoInGame starts two seconds after
    /// the text animation.
    /// </summary>
    public IEnumerator WuPinItem放置后()
    {
        wupin粒子提示效果1.gameObject.SetActive(false);
        wupin粒子提示效果2.gameObject.SetActive(false);
        shouzhiWuPin.gameObject.SetActive(false);
        // The slots move to local X 140 and -140 over 0.5 s, matching the Destroy delay, so they
        // vanish as the slide completes.
        itemSlotLeft.transform.DOLocalMoveX(140,0.5f);
        itemSlotRight.transform.DOLocalMoveX(-140, 0.5f);
        Destroy(itemSlotLeft.gameObject, 0.5f);
        Destroy(itemSlotRight.gameObject, 0.5f);
        StartCoroutine(WuPin物品显示出来动画(nanguaL));
        StartCoroutine(WuPin物品显示出来动画(nanguaR));
        yield return new WaitForSeconds(0.5f);
        // The 0-variant material is assigned first and then replaced when the flag is 1.
        itemWuPinTuoZhuai.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load("Materials/四边形2");
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 1)
        {
            itemWuPinTuoZhuai.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load("Materials/六边形2");
        }

        itemWuPinTuoZhuai.transform.DOShakeScale(0.5f, Vector3.one * 0.3f, 10, 90f);
        yield return new WaitForSeconds(1f);
        WuPinGO.gameObject.SetActive(false);
        StartCoroutine(LetsPlayAnimation.Instance.ConTextAnimation());
        yield return new WaitForSeconds(2);
        StartCoroutine(GoInGame());
    }
    /// <summary>
    /// Pop-in animation: grows to 2.5x while rising one world unit over 0.2 s. It then steps
    /// through 1.5, 2.2, 1.7, 2 and 1.9 and settles at 2x; the waits total 0.58 s.
    /// </summary>
    private IEnumerator WuPin物品显示出来动画(GameObject go)
    {
        go.transform.DOScale(Vector3.one * 2.5f, 0.2f).SetEase(Ease.InQuad);
        go.transform.DOMoveY(go.transform.position.y + 1, 0.2f);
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
    }

    /// <summary>
    /// Drops the hand in world Y to 0.25 below item1 over 1.5 s with a cubic ease-in, restarting
    /// forever. It reads item1 after Start's rebinding, so it targets the current variant's piece.
    /// </summary>
    public void putong手指()
    {
        putongshouzhi.transform.DOMoveY(item1.transform.position.y - 0.25f, 1.5f).SetEase(Ease.InCubic).SetLoops(-1, LoopType.Restart);
    }
    /// <summary>
    /// Turns both bomb pieces for one second. With flag 0 they go to (0,360,180); with flag 1 they
    /// spin 720 degrees about Y. The Bomb5 material and child 1 are switched in at 0.5 s, mid-spin,
    /// and the bomb hand starts when the spin ends.
    /// </summary>
    public IEnumerator bombrot炸弹旋转()
    {
        isBombRot = false;
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            bombrotitem1.transform.DORotate(new Vector3(0, 360, 180), 1, RotateMode.FastBeyond360).SetEase(Ease.Linear);
            bombrotitem2.transform.DORotate(new Vector3(0, 360, 180), 1, RotateMode.FastBeyond360).SetEase(Ease.Linear);
        }
        else
        {
            bombrotitem1.transform.DORotate(new Vector3(0, 720, 0), 1, RotateMode.FastBeyond360).SetEase(Ease.Linear);
            bombrotitem2.transform.DORotate(new Vector3(0, 720, 0), 1, RotateMode.FastBeyond360).SetEase(Ease.Linear);
        }

        yield return new WaitForSeconds(0.5f);
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            bombrotitem1.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load("Materials/4Bomb5");
            bombrotitem2.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load("Materials/4Bomb5");
        }
        else
        {
            bombrotitem1.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load("Materials/6Bomb5");
            bombrotitem2.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load("Materials/6Bomb5");
        }
        bombrotitem1.transform.GetChild(1).gameObject.SetActive(true);
        bombrotitem2.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        isBombRot = true;
        bomb手指();
    }
    /// <summary>
    /// Same looping drop as putong手指, aimed 0.25 below bombitem1.
    /// </summary>
    public void bomb手指()
    {
        bombshouzhi.transform.DOMoveY(bombitem1.transform.position.y - 0.25f, 1.5f).SetEase(Ease.InCubic).SetLoops(-1, LoopType.Restart);
    }
    /// <summary>
    /// First snaps the hand back to unit scale at rotchushipos and hides taptext instantly, so each
    /// call starts from the same pose. It then starts one of two looping animations, chosen by
    /// isRotClick.
    /// </summary>
    public void rot手指()
    {
        rotshouzhi.transform.DOScale(Vector3.one, 0);
        rotshouzhi.transform.DOMove(rotchushipos, 0);
        taptext.DOFade(0, 0);

        if (isRotClick)
        {
            // Pulse: the hand snaps to 1.5x and shrinks to 1x every 0.75 s while taptext fades in
            // over one second, both restarting forever.
            rotshouzhi.transform.DOScale(Vector3.one * 1.5f, 0);
            tweener = rotshouzhi.transform.DOScale(Vector3.one, 0.75f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
            tweenertaptext = taptext.DOFade(1, 1).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
        }
        else
        {
            tweener = rotshouzhi.transform.DOMoveY(rotshouzhipos, 1.5f).SetEase(Ease.InCubic).SetLoops(-1, LoopType.Restart);
        }
    }

    /// <summary>
    /// Merges two pieces onto the scene object named item1 and hides the panel's hand. After 0.5 s
    /// it reskins and shakes the target, then destroys the two sources. After another 0.5 s the
    /// panel index picks the next step. Panel 1 may continue to the rotation panel. Panels 2 and 3
    /// close their panel, set IsClickHelp是否使用过帮助, start the text animation and set the
    /// flag-specific 指引 value.
    /// </summary>
    public IEnumerator ronghe棋子融合(GameObject item1, GameObject item2, int panelIndex)
    {
        // The target is found by the object name "item1". The item1 parameter hides the field of
        // that name and is a different object.
        GameObject item = GameObject.Find("item1");
        // isrotIndex 0 slides the pieces to local X 100 and -100 and plays the effect at
        // slotItem4. Values 1 and 2 move both pieces to rotitem36 or rotitem46. Any other value
        // moves nothing and plays no effect.
        switch (isrotIndex)
        {
            case 0:
                item1.transform.DOLocalMoveX(100, 0.5f);
                item2.transform.DOLocalMoveX(-100, 0.5f);
                StartCoroutine(ItemRongHe棋子融合效果(1, slotItem4.transform.position));
                break;
            case 1:
                item1.transform.DOMove(rotitem36.transform.position, 0.5f);
                item2.transform.DOMove(rotitem36.transform.position, 0.5f);
                StartCoroutine(ItemRongHe棋子融合效果(1, rotitem36.transform.position));
                break;
            case 2:
                item1.transform.DOMove(rotitem46.transform.position, 0.5f);
                item2.transform.DOMove(rotitem46.transform.position, 0.5f);
                StartCoroutine(ItemRongHe棋子融合效果(1, rotitem46.transform.position));
                break;
        }
        switch (panelIndex)
        {
            case 1:
                putongshouzhi.gameObject.SetActive(false);
                break;
            case 2:
                rotshouzhi.gameObject.SetActive(false);
                break;
            case 3:
                bombshouzhi.gameObject.SetActive(false);
                // Both bomb markers detonate one second later through CreateBombLizi while this
                // merge continues.
                StartCoroutine(CreateBombLizi(boomBomb1));
                StartCoroutine(CreateBombLizi(boomBomb2));
                break;
        }

        // Waits for the 0.5 s move to end before reskinning the target.
        yield return new WaitForSeconds(0.5f);
        GamePool.Music棋子合成8();
        int index = 0;
        // Material number by panel: 1 gives 2, 2 gives 7, 3 gives 6. Example: panel 2 with flag 1
        // loads Materials/六边形7.
        switch (panelIndex)
        {
            case 1:
                index = 2;
                break;
            case 2:
                index = 7;
                break;
            case 3:
                index = 6;
                break;
        }
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            item.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load(string.Format("Materials/四边形{0}", index));
        }
        else
        {
            item.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load(string.Format("Materials/六边形{0}", index));
        }
        item.transform.DOShakeScale(0.5f, new Vector3(0.3f,0.3f,0.3f), 10, 90f);

        Destroy(item1.gameObject);
        Destroy(item2.gameObject);
        yield return new WaitForSeconds(0.5f);
        switch (panelIndex)
        {
            case 1:
                // GameMode 1 or 5, or ZhiYinMode 3, moves on to the rotation panel. GameMode 2 or
                // 6, or ZhiYinMode 4, ends after this merge. Any other combination leaves putongGO
                // showing.
                if (GamePref.sInstance.GameMode游戏模式 == 1 || 
                    GamePref.sInstance.GameMode游戏模式 == 5 ||
                    GamePref.sInstance.ZhiYinMode指引模式 == 3)
                {
                    putongGO.gameObject.SetActive(false);
                    rotaGO.gameObject.SetActive(true);
                    isBombItem = true;
                    isrotItem = true;

                    // rotchushipos must be set before rot手指, which snaps the hand to it.
                    rotchushipos = new Vector3(RotateImg4.transform.position.x + 0.3f, RotateImg4.transform.position.y - 0.5f, -3);
                    rot手指();
                }
                else if (GamePref.sInstance.GameMode游戏模式 == 2 || 
                    GamePref.sInstance.GameMode游戏模式 == 6 ||
                    GamePref.sInstance.ZhiYinMode指引模式 == 4)
                {
                    yield return new WaitForSeconds(0.5f);
                    putongGO.gameObject.SetActive(false);
                    StartCoroutine(LetsPlayAnimation.Instance.ConTextAnimation());
                    // GameMode 4 and 8 write no flag. Here this test only matters when ZhiYinMode
                    // 4 led into this branch, since GameMode 2 or 6 always passes it.
                    if (GamePref.sInstance.GameMode游戏模式 != 4 && GamePref.sInstance.GameMode游戏模式 != 8)
                    {
                        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                        {
                            GamePref.sInstance.BlockMode4指引 = 1;
                        }
                        else
                        {
                            GamePref.sInstance.BlockMode6指引 = 1;
                        }
                    }
                }
                break;
            case 2:
                rotaGO.gameObject.SetActive(false);
                GamePref.sInstance.IsClickHelp是否使用过帮助 = 1;
                StartCoroutine(LetsPlayAnimation.Instance.ConTextAnimation());
                if (GamePref.sInstance.GameMode游戏模式 != 4 && GamePref.sInstance.GameMode游戏模式 != 8)
                {
                    if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                    {
                        GamePref.sInstance.ClassicMode4指引 = 1;
                    }
                    else
                    {
                        GamePref.sInstance.ClassicMode6指引 = 1;
                    }
                }
                break;
            case 3:
                // The extra 1.5 s closes BombGO 2.5 s after the merge began, after both
                // detonations at one second and their 0.5 s effects.
                yield return new WaitForSeconds(1.5f);
                BombGO.gameObject.SetActive(false);
                GamePref.sInstance.IsClickHelp是否使用过帮助 = 1;
                StartCoroutine(LetsPlayAnimation.Instance.ConTextAnimation());
                if (GamePref.sInstance.GameMode游戏模式 != 4 && GamePref.sInstance.GameMode游戏模式 != 8)
                {
                    if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                    {
                        GamePref.sInstance.BombMode4指引 = 1;
                    }
                    else
                    {
                        GamePref.sInstance.BombMode6指引 = 1;
                    }
                }
                break;
        }

    }

    /// <summary>
    /// Detonates one bomb marker: sets its child-2 text to "00", waits one second, and plays
    /// GamePool.Music炸弹爆炸. It parents the pooled BombY爆炸烟花 effect here with this object's layer and
    /// places it at the marker's X and Y with z -3. It then hides the marker's first three children
    /// and destroys the effect after 0.5 s.
    /// </summary>
    public IEnumerator CreateBombLizi(GameObject go)
    {
        go.transform.GetChild(2).GetComponent<Text>().text = "00";
        yield return new WaitForSeconds(1f);
        GamePool.Music炸弹爆炸();
        GameObject can = GameObject.Find("Canvas");
        GameObject liziy = GamePool.BombY爆炸烟花(this);
        liziy.transform.SetParent(this.transform);
        liziy.ddexSetLayer把父Layer赋给本对象及其子孙();
        liziy.transform.localScale = Vector3.one;
        liziy.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, -3);
        go.transform.GetChild(0).gameObject.SetActive(false);
        go.transform.GetChild(1).gameObject.SetActive(false);
        go.transform.GetChild(2).gameObject.SetActive(false);
        Destroy(liziy.gameObject, 0.5f);
    }

    /// <summary>
    /// Leaves the tutorial after 0.5 s. With ZhiYinMode 0 it loads the Game root, first forcing
    /// GameMode 1 and flag 0 if isHelp is set. Otherwise it clears ZhiYinMode, calls
    /// TargetHelp指引调用目标分 on the DontDestroy instance and pops one scene.
    /// </summary>
    public IEnumerator GoInGame()
    {
        yield return new WaitForSeconds(0.5f);
        if (GamePref.sInstance.ZhiYinMode指引模式 == 0)
        {
            if (!isHelp)
            {
                DDLoadLevel.LoadRoot("Game");
            }
            else
            {
                GamePref.sInstance.GameMode游戏模式 = 1;
                GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 = 0;
                DDLoadLevel.LoadRoot("Game");
            }
        }
        else
        {
            GamePref.sInstance.ZhiYinMode指引模式 = 0;
            DontDestroy.Instance.TargetHelp指引调用目标分();
            DDLoadLevel.PopScene(1);
        }
    }

    /// <summary>
    /// Takes the name of the object the EventSystem currently has selected and finds an active
    /// object by that name. With duplicate names, the object found may differ from the one
    /// selected.
    /// </summary>
    public void Skip跳过()
    {
        string nameObj1 = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Transform>().name;
        GameObject obj1 = GameObject.Find(nameObj1);
        StartCoroutine(uiClickAnimationUI点击动画(obj1));
    }

    /// <summary>
    /// Plays a 0.2 s press animation (0.7x and back), then after 0.3 s takes the same exit as
    /// GoInGame. The one difference: with ZhiYinMode 0, it first sets the 指引 value for the current
    /// GameMode to 1.
    /// </summary>
    IEnumerator uiClickAnimationUI点击动画(GameObject go)
    {
        go.transform.DOScale(Vector3.one * 0.7f, 0.1f);
        yield return new WaitForSeconds(0.1f);
        DDLog.Log(go.transform.localScale);
        go.transform.DOScale(Vector3.one, 0.1f);
        yield return new WaitForSeconds(0.3f);

        if (GamePref.sInstance.ZhiYinMode指引模式 == 0)
        {
            // GameMode 1 to 3 map to the 4-suffixed values and 5 to 7 to the 6-suffixed ones.
            // GameMode 4, 8 and any other value set nothing.
            switch (GamePref.sInstance.GameMode游戏模式)
            {
                case 1:
                    GamePref.sInstance.ClassicMode4指引 = 1;
                    break;
                case 2:
                    GamePref.sInstance.BlockMode4指引 = 1;
                    break;
                case 3:
                    GamePref.sInstance.BombMode4指引 = 1;
                    break;
                case 5:
                    GamePref.sInstance.ClassicMode6指引 = 1;
                    break;
                case 6:
                    GamePref.sInstance.BlockMode6指引 = 1;
                    break;
                case 7:
                    GamePref.sInstance.BombMode6指引 = 1;
                    break;
            }
            if (!isHelp)
            {
                DDLoadLevel.LoadRoot("Game");
            }
            else
            {
                GamePref.sInstance.GameMode游戏模式 = 1;
                GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 = 0;
                DDLoadLevel.LoadRoot("Game");
            }
        }
        else
        {
            GamePref.sInstance.ZhiYinMode指引模式 = 0;
            DontDestroy.Instance.TargetHelp指引调用目标分();
            DDLoadLevel.PopScene(1);
        }
    }

    /// <summary>
    /// Spawns the merge effect. It increments FangZhiIndex1, waits 0.5 s and picks a pooled effect
    /// by the new value. The effect is parented here with this object's layer, scaled to 4.5x (3 ×
    /// 1.5), and placed at pos with z -9.
    /// </summary>
    public IEnumerator ItemRongHe棋子融合效果(int carray, Vector3 pos)
    {
        FangZhiIndex1++;
        yield return new WaitForSeconds(0.5f);
        GameObject mlizi = null;
        // Trace: in the default flow the counter starts at 1, so the first merge sees 2
        // (skillAttack2) and the rotation merge sees 3 (skillAttack7). Bomb flows start at 3, so
        // their merge sees 4 (skillAttack6).
        switch (FangZhiIndex1)
        {
            case 1:
                mlizi = GamePool.skillAttack2(this);
                break;
            case 2:
                mlizi = GamePool.skillAttack2(this);
                break;
            case 3:
                mlizi = GamePool.skillAttack7(this);
                break;
            case 4:
                mlizi = GamePool.skillAttack6(this);
                break;
        }
        mlizi.transform.SetParent(this.transform);
        mlizi.ddexSetLayer把父Layer赋给本对象及其子孙();
        mlizi.transform.localScale = Vector3.one * 3f * 1.5f;
        mlizi.transform.position = new Vector3(pos.x, pos.y, -9);
    }
}
