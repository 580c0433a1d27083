using DG.Tweening;
using System.Collections;
using UnityEngine;
using RENLAVO;

/// <summary>
/// 道具动画管理类
/// </summary>
public class DaoJuAnimation : MonoBehaviour
{
    /// <summary>
    /// Cached on first access to Instance, found on the object named "BG".
    /// </summary>
    private static DaoJuAnimation _instance;
    /// <summary>
    /// 锤子
    /// </summary>
    GameObject chuizi;
    /// <summary>
    /// 撤销
    /// </summary>
    GameObject chexiao;
    /// <summary>
    /// 回收站
    /// </summary>
    GameObject huishouzhan;

    #region 记录下所有道具初始的位置和旋转
    Vector3 chuiziPos;
    Vector3 chexiaoPos;
    Vector3 huishouzhanPos;

    Vector3 chuiziQua;
    Vector3 chexiaoQua;
    Vector3 huishouzhanQua;
    #endregion

    /// <summary>
    /// Loop flags for each idle coroutine. Setting one false ends that loop after its current wait,
    /// and each coroutine sets its own back to true when restarted.
    /// </summary>
    bool hszBo = true;
    bool cxBo = true;
    bool czBo = true;

    public Sequence hszSeq;
    public Sequence czSeq;
    public Sequence cxSeq;

    public static DaoJuAnimation Instance
    {
        get
        {
            if (_instance == null)
            {
                // Needs an active object named "BG" with this component, or GetComponent throws.
                _instance = GameObject.Find("BG").GetComponent<DaoJuAnimation>();
            }
            return _instance;
        }
    }

    private void Start()
    {
        // Value 0 picks the first icon layout; any other value picks the "L" prefixed layout. The
        // bin path is the same for both.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            chuizi = GameObject.Find("/Canvas/BG/DaoJu单消/DaoJu单消GO");
            chexiao = GameObject.Find("/Canvas/BG/DaoJU撤销/DaoJu撤销GO");
        }
        else
        {
            chuizi = GameObject.Find("/Canvas/BG/LDaoJu单消/DaoJu单消GO");
            chexiao = GameObject.Find("/Canvas/BG/LDaoJU撤销/DaoJu撤销GO");
        }
        huishouzhan = GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ回收站GO");
        // World positions saved here are where the hammer and undo icon fly back to after their
        // strike scenes.
        chuiziPos = chuizi.transform.position;
        chexiaoPos = chexiao.transform.position;
        huishouzhanPos = huishouzhan.transform.position;

        chuiziQua = new Vector3(chuizi.transform.rotation.x, chuizi.transform.rotation.y, chuizi.transform.rotation.z);
        chexiaoQua = new Vector3(chexiao.transform.rotation.x, chexiao.transform.rotation.y, chexiao.transform.rotation.z);
        huishouzhanQua = new Vector3(huishouzhan.transform.rotation.x, huishouzhan.transform.rotation.y, huishouzhan.transform.rotation.z);


        // The idle loops start at once, so the sequence fields are set before DaojuTime first
        // kills them.
        StartCoroutine(DaoJuHSZ());
        StartCoroutine(DaoJuCX());
        StartCoroutine(DaoJuCZ());

        /*
         * 因为这三个动画是会动的
         * 所以说要有计时器
         * 但是初始的动画序列是独立的
         * 队列外的
         * 所以说先独立启动基本动画序列，然后让#DaojuTime()#协程进行接管
         * 他们后续的动画就会按照原来的时间顺序进行播放
         * 其实就是打断那三个道具原本的基础动画序列
         * 因为打断之后会执行特殊动画
         * 在DaojuTime()方法末尾，使用StartCoroutine()重启基本动画序列
         */
        StartCoroutine(DaojuTime());
    }
    /// <summary>
    /// 所有道具的计时器
    /// </summary>
    IEnumerator DaojuTime()
    {
        /* 相应的秒之后会杀死原来的动画序列
         * 并播放独立的特殊动画序列
         * 之后启动#DaoJuHSZ()等方法
         * 重复以上动作*/
        bool bo = true;
        // index counts one-second ticks. The pauses inside each branch are not counted, so real
        // gaps are longer than the tick numbers. The bin scene fires on ticks 1, 11, 21…, and the
        // hammer scene on ticks 5, 15, 25….
        int index = 0;
        int hsz = 1;
        int cz = 5;

        while (bo)
        {
            yield return new WaitForSeconds(1f);

            index++;
            if (index == hsz)
            {
                hszBo = false;
                // Kill(true) completes the wobble, so the bin starts its scene from the wobble's
                // final rotation.
                hszSeq.Kill(true);
                hsz += 10;
                DaoJuHuiShouZhanTime();
                // Covers the 1.4s bin scene before the idle wobble restarts.
                yield return new WaitForSeconds(1.85f);
                StartCoroutine(DaoJuHSZ());
            }
            else if (index == cz)
            {
                czBo = false;
                cxBo = false;
                cxSeq.Kill(true);
                czSeq.Kill(true);
                // Zero-duration tweens snap both icons to known angles, so the strike scene always
                // starts from the same pose.
                chuizi.transform.DORotate(Vector3.zero,0);
                chexiao.transform.DORotate(new Vector3(0, -30f, 0), 0);
                cz += 10;
                DaoJuChuiZiTime();
                // Waits out the 1.85s hammer sequence before the undo icon answers.
                yield return new WaitForSeconds(3f);
                DaoJuCheXiaoTime();
                yield return new WaitForSeconds(1.85f);
                StartCoroutine(DaoJuCZ());
                StartCoroutine(DaoJuCX());
            }
        }
    }

    /// <summary>
    /// 道具回收站
    /// </summary>
    public IEnumerator DaoJuHSZ()
    {
        hszBo = true;
        while (hszBo)
        {
            hszSeq = DOTween.Sequence(); 
 
            // One wobble is 0.9s, repeated every 2s.
            hszSeq.Append(huishouzhan.transform.DORotate(new Vector3(-10,0,-10),0.1f))
                .Append(huishouzhan.transform.DORotate(new Vector3(-10, 0, 10), 0.2f))
                .Append(huishouzhan.transform.DORotate(new Vector3(-10, 0, -10), 0.2f))
                .Append(huishouzhan.transform.DORotate(new Vector3(-10, 0, 10), 0.2f))
                .Append(huishouzhan.transform.DORotate(new Vector3(-10, 0, -10), 0.2f))
                .Append(huishouzhan.transform.DORotate(new Vector3(-10, 0, 0), 0.1f))
                .Play();
            // Gap between wobble starts. It is also the longest delay after hszBo goes false
            // before this loop exits.
            yield return new WaitForSeconds(2f);
        }
    }
    /// <summary>
    /// 道具撤销
    /// </summary>
    public IEnumerator DaoJuCX()
    {
        cxBo = true;

        while (cxBo)
        {
            cxSeq = DOTween.Sequence();
            // The y angle stays at -30 throughout, the undo icon's resting tilt.
            cxSeq.Append(chexiao.transform.DORotate(new Vector3(0, -30, -30), 0.1f))
                .Append(chexiao.transform.DORotate(new Vector3(0, -30, 30), 0.2f))
                .Append(chexiao.transform.DORotate(new Vector3(0, -30, -30), 0.2f))
                .Append(chexiao.transform.DORotate(new Vector3(0, -30, 30), 0.2f))
                .Append(chexiao.transform.DORotate(new Vector3(0, -30, -30), 0.2f))
                .Append(chexiao.transform.DORotate(new Vector3(0, -30, 0), 0.1f))
                .Play();
            yield return new WaitForSeconds(3f);  
        }
    }
    /// <summary>
    /// 复位撤销道具动画
    /// </summary>
    public void chexiao复位()
    {
        // Snaps the icon at once to a fixed local position and the resting -30 tilt.
        chexiao.transform.DOLocalMove(new Vector3(-3f, 0.4f, -100f), 0f, false);
        chexiao.transform.DORotate(new Vector3(0, -30, 0), 0f);
    }
    /// <summary>
    /// 道具锤子
    /// </summary>
    public IEnumerator DaoJuCZ()
    {
        czBo = true;
        while (czBo)
        {
            czSeq = DOTween.Sequence();
            // FastBeyond360 makes this a full 360° turn over 3s instead of no motion. The loop's
            // 3s wait matches the spin's length, so turns run back to back.
            czSeq.Append(chuizi.transform.DORotate(new Vector3(0,360,0), 3f,RotateMode.FastBeyond360)).Play();
            yield return new WaitForSeconds(3f);
        }
    }

    /// <summary>
    /// 启动道具3s后执行的动画序列
    /// </summary>
    public void DaoJuChuiZiTime()
    {
        czSeq = DOTween.Sequence();
        // Timeline: fly for 1s to 0.6 left of the undo icon, wind up at 0.4s, strike at 0.65s, and
        // set off the undo spin at 0.85s. At 1.35s the hammer flies home, ending at 1.85s.
        czSeq.Append(chuizi.transform.DOMove(new Vector3(chexiao.transform.position.x - 0.6f, chexiao.transform.position.y + 0.1f, chexiao.transform.position.z), 1f))
            .Insert(0.4f, chuizi.transform.DORotate(new Vector3(0, 0, 70), 0.25f))
            .Insert(0.65f, chuizi.transform.DORotate(new Vector3(0, 0, -20), 0.2f))
            .InsertCallback(0.85f, new TweenCallback(() => {
                // Resets the undo icon to zero first so the 360° spin starts from a fixed angle.
                chexiao.transform.DORotate(Vector3.zero, 0);
                chexiao.transform.DORotate(new Vector3(0, -30, 360), 0.75f, RotateMode.FastBeyond360);
                chuizi.transform.DORotate(new Vector3(0, 0, 0), 0.2f);
            }))
             .Insert(1.35f, chuizi.transform.DOMove(chuiziPos, 0.5f))
             .Play();
    }

    /// <summary>
    /// 锤子动画之后撤销执行的动画序列
    /// </summary>
    public void DaoJuCheXiaoTime()
    {
        cxSeq = DOTween.Sequence();
        // InBack pulls the icon back slightly before it lunges to the hammer's x. It is on its way
        // home from 0.85s.
        cxSeq.Append(chexiao.transform.DOMoveX(chuizi.transform.position.x, 1f).SetEase(Ease.InBack))
               .Insert(0.75f, chuizi.transform.DORotate(new Vector3(0, 0, 90), 0.4f))
               .Insert(0.85f, chexiao.transform.DOMove(chexiaoPos, 0.5f))
               .Append(chuizi.transform.DORotate(new Vector3(0, 0, 0), 0.25f))
               .Play();
    }

    /// <summary>
    /// 回收站执行的特殊动画序列
    /// </summary>
    public void DaoJuHuiShouZhanTime()
    {
        hszSeq = DOTween.Sequence();
        // The bin flips upside down in 0.5s and shakes for 0.4s. It then rights itself to its idle
        // -10 tilt in 0.5s, for 1.4s in all.
        hszSeq.Append(huishouzhan.transform.DORotate(new Vector3(0, 0, 180), 0.5f))
             .Append(huishouzhan.transform.DORotate(new Vector3(10, 0, 180), 0.1f))
             .Append(huishouzhan.transform.DORotate(new Vector3(0, 0, 180), 0.1f))
             .Append(huishouzhan.transform.DORotate(new Vector3(10, 0, 180), 0.1f))
             .Append(huishouzhan.transform.DORotate(new Vector3(0, 0, 180), 0.1f))
             .InsertCallback(0.5f, new TweenCallback(() =>
             {
                 GameObject ps = DDResourcesDD.Load("Prefabs/HuiShouZhan碎片") as GameObject;
                 ps = Instantiate(ps);
                 // Parented under the third child of the panel's parent, so that child must exist.
                 // The layer is copied from that parent so the debris renders with it.
                 ps.transform.SetParent(huishouzhan.transform.parent.transform.GetChild(2).transform);
                 ps.ddexSetLayer把父Layer赋给本对象及其子孙();
                 ps.transform.localScale = Vector3.one;
                 ps.transform.localPosition = Vector3.zero;
                 // The debris object is removed 1s after spawning.
                 Destroy(ps.gameObject, 1f);

             }))
             .Append(huishouzhan.transform.DORotate(new Vector3(-10, 0, 0), 0.5f))
             .Play();


    }
}
