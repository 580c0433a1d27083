/*
 * Loops a 4.5 s demonstration. This object flies along a gravity arc toward pointB, its first
 * child slides down and vanishes while hsz grows, and then hsz runs a tip-over rotation with a
 * spawned effect. Start computes a screen scale factor, finds hsz and its finger by fixed scene
 * paths, and caches start positions. hszTime drives each pass: it starts StartShoot, stops it
 * through the shared move flag, and calls DaoJuHuiShouZhanTime.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class HelpDaoju : MonoBehaviour
{
    private GameObject hszShouzhi;
    private GameObject hsz;
    public GameObject hszItem;
    private DOTweenPath hszpath;
    bool move = true;

    /// <summary>
    /// time is the flight duration in seconds; g is the vertical acceleration used both to solve
    /// the launch velocity and to bend the path.
    /// </summary>
    float time = 1f;
    float g = -15f;

    private Vector3 shouzhipos回收站手指初始位置;
    public Transform pointA;
    public Transform pointB;

    Vector3 speed;
    Vector3 Gravity;
    Transform pointa;
    Vector3 pointb;
    Vector3 hszItemPos;
    float dTime;
    float screenScale;
    Sequence hszSeq;
    void Start()
    {
        // screenScale measures how far the aspect ratio is from 9:16 in either direction and is
        // never below 1. For example, 1080×1920 gives 1, and 1080×2400 gives 0.45/0.5625 = 0.8,
        // which is inverted to 1.25.
        if (((float)Screen.width) / ((float)Screen.height) / (9f / 16f) >= 1)
        {
            screenScale = Screen.width * 1f / Screen.height / (9f / 16f);
        }
        else
        {
            screenScale = 1 / (Screen.width * 1f / Screen.height / (9f / 16f));
        }

        hszSeq = DOTween.Sequence();
        hszShouzhi = GameObject.Find("/Canvas/BG/Scroll View/Viewport/Content/Page0/shouzhi");
        hsz = GameObject.Find("/Canvas/BG/Scroll View/Viewport/Content/Page0/ShopHSZ");

        hszItemPos = hszItem.transform.localPosition;
        shouzhipos回收站手指初始位置 = transform.localPosition;



        pointb = pointB.transform.localPosition;

        movePos();
    }

    public void movePos()
    {
        transform.localPosition = pointA.transform.localPosition;
        // Solves y = vy·t + ½·g·t² so the path arrives after time seconds. With time 1 and g −15,
        // vx is Δx/100 and vy is Δy/100 + 7.5, where Δ is the localPosition offset divided by 100.
        speed = new Vector3((pointB.transform.localPosition.x / 100 - pointA.transform.localPosition.x / 100) / time, (pointB.transform.localPosition.y / 100 - pointA.transform.localPosition.y / 100) / time - 0.5f * g * time, 0f);
        Gravity = Vector3.zero;
        StartCoroutine(hszTime());
    }

    IEnumerator StartShoot()
    {
        while (move)
        {
            // Gravity holds the accumulated fall velocity g·dTime, applied each frame on top of
            // the constant launch speed. Both steps are multiplied by screenScale and applied in
            // world space.
            Gravity.y = g * (dTime += Time.deltaTime);
            transform.Translate(speed * Time.deltaTime * screenScale, Space.World);
            transform.Translate(Gravity * Time.deltaTime * screenScale, Space.World);
            yield return null;
        }
    }

    void FixedUpdate()
    {
    }

    IEnumerator hszTime()
    {
        bool iswhile = true;
        while (iswhile == true)
        {
            pointB.transform.localPosition = pointb;
            // Each pass restores pointB, recomputes speed and clears Gravity and dTime, so a
            // flight never inherits the previous one's fall velocity.
            speed = new Vector3((pointB.transform.localPosition.x / 100 - pointA.transform.localPosition.x / 100) / time, (pointB.transform.localPosition.y / 100 - pointA.transform.localPosition.y / 100) / time - 0.5f * g * time, 0f);
            Gravity = Vector3.zero;
            dTime = 0;
            transform.localPosition = shouzhipos回收站手指初始位置;
            yield return new WaitForSeconds(1f);
            move = true;
            StartCoroutine(StartShoot());
            transform.GetChild(0).transform.DOLocalMoveY(200, 0f);
            yield return new WaitForSeconds(1f);
            // Clearing move ends StartShoot's loop on its next frame, after 1 s of flight,
            // matching time.
            move = false;
            hsz.transform.DOScale(Vector3.one * 1.3f, 0.5f);
            hszShouzhi.transform.GetChild(0).transform.DOScale(Vector3.one * 0f, 1);
            transform.GetChild(0).transform.DOLocalMoveY(0, 1f);
            yield return new WaitForSeconds(1f);
            transform.GetChild(0).transform.DOScale(Vector3.zero, 0f);
            hsz.transform.DOScale(Vector3.one, 0.5f);
            hszItem.transform.DOScale(Vector3.one, 1f);
            hszItem.transform.DOLocalMove(new Vector3(shouzhipos回收站手指初始位置.x, shouzhipos回收站手指初始位置.y + 50f, shouzhipos回收站手指初始位置.z + 100f), 1f);
            yield return new WaitForSeconds(1.3f);
            DaoJuHuiShouZhanTime();
            yield return new WaitForSeconds(0.2f);
            // From the second pass on, pointA equals the cached start position, so the solved arc
            // begins where the object is reset at the top of the loop.
            pointA.transform.localPosition = shouzhipos回收站手指初始位置;
            hszItem.transform.DOScale(Vector3.zero, 0f);
            hszItem.transform.DOLocalMove(hszItemPos, 0f);
            transform.GetChild(0).transform.DOScale(Vector3.one, 0f);
            transform.GetChild(0).transform.DOLocalMoveY(50f, 0f);
        }
    }
    #region 按钮
    public void DaoJuHuiShouZhanTime()
    {
        hszSeq = DOTween.Sequence();
        // Tips hsz to 180° on z over 0.5 s, then rocks x between 10° and 0° four times at 0.1 s
        // each. It holds for 0.2 s and then turns to (−10, 0, 0) over 0.5 s, for 1.6 s in all,
        // well before the next call 4.5 s later.
        hszSeq.Append(hsz.transform.DORotate(new Vector3(0f, 0f, 180f), 0.5f, RotateMode.Fast)).Append(hsz.transform.DORotate(new Vector3(10f, 0f, 180f), 0.1f, RotateMode.Fast)).Append(hsz.transform.DORotate(new Vector3(0f, 0f, 180f), 0.1f, RotateMode.Fast)).Append(hsz.transform.DORotate(new Vector3(10f, 0f, 180f), 0.1f, RotateMode.Fast)).Append(hsz.transform.DORotate(new Vector3(0f, 0f, 180f), 0.1f, RotateMode.Fast)).Append(hsz.transform.DORotate(new Vector3(0f, 0f, 180f), 0.2f, RotateMode.Fast)).Append(hsz.transform.DORotate(new Vector3(-10f, 0f, 0f), 0.5f, RotateMode.Fast))
            .InsertCallback(0.5f, delegate
            {
                GameObject effect = Instantiate(RENLAVO.DDResourcesDD.Load("Prefabs/HuiShouZhan碎片") as GameObject);
                effect.transform.SetParent(hsz.transform);
                RENLAVO.__DDLayerMaskGObExtension.ddexSetLayer把父Layer赋给本对象及其子孙(effect);
                effect.transform.localScale = Vector3.one;
                effect.transform.localPosition = Vector3.zero;
                Destroy(effect.gameObject, 0.5f);
            }
            );
        hszSeq.Play();

    }
    #endregion


    public void CloseButton()
    {
        GamePool.Music关闭按钮();
        RENLAVO.DDLoadLevel.PopScene(1);
    }
}
