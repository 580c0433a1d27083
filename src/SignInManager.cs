/*
 * Daily sign-in reward screen: three gift boxes drop in, then bounce on staggered timers until the
 * player taps one. The tap records today as the sign-in day, stops the bounce loops, plays a
 * shake-and-shrink tween on that box, then hides the boxes, shows a burst and the opened box, and
 * adds 100 to 199 coins. Only after that reward callback sets isTouch does a pointer-down save the
 * close date and pop the scene. The shared iswhile flag is what ends all three bounce coroutines.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SignInManager : MonoBehaviour,IPointerDownHandler

{
    private GameObject hezi;//礼品盒//礼品箱//礼物盒子
    private GameObject Openhezi;//打开礼品盒子
    private Text coinText;
    /// <summary>
    /// Set only in the reward callback, so OnPointerDown ignores input and the screen can't close
    /// before coins are granted.
    /// </summary>
    private bool isTouch;
    private GameObject coinMode;
    private GameObject coinBomblizi;
    public GameObject lihe1;//礼品箱
    public GameObject lihe2;
    public GameObject lihe3;

    string liheName = string.Empty;
    /// <summary>
    /// Shared by all three liziAnimTime loops; StopheziAnim clears it to end them.
    /// </summary>
    bool iswhile = true;
    /// <summary>
    /// Written by every liziAnimTime call after its delay, last by the lihe3 loop at 2.1 s;
    /// StopheziAnim moves the given box to this Y.
    /// </summary>
    float heziPosY=0;

    void Start ()
    {
        // Absolute hierarchy paths; if an object is renamed or moved, Find returns null and the
        // GetComponent or later calls throw.
        hezi = GameObject.Find("/Canvas/BG/Title/礼品盒Panel");
        Openhezi = GameObject.Find("/Canvas/BG/Title/Openhezi打开礼品盒子");
        coinText = GameObject.Find("/Canvas/BG/Title/Openhezi打开礼品盒子/cointextPanel/coinText").GetComponent<Text>();
        coinMode = GameObject.Find("/Canvas/BG/Title/Openhezi打开礼品盒子/Coin");
        coinBomblizi = GameObject.Find("/Canvas/BG/Title/liheBaoZha礼盒爆炸");
        // Spins the coin forever: 360° around Y every 2 s at linear speed, -1 meaning endless
        // loops.
        coinMode.transform.DORotate(new Vector3(0,360,0), 2, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);

              StartCoroutine(LiHe礼盒出现动画());
              // Starts at 1, 1.55 and 2.1 s; the first matches the 0.5 s delay plus 0.5 s drop-in,
              // so bouncing begins after the boxes land.
              StartCoroutine(liziAnimTime(lihe1, 1f));
              StartCoroutine(liziAnimTime(lihe2, (1 + 0.55f)));
              StartCoroutine(liziAnimTime(lihe3, (1 + 1.1f)));//礼品盒动画
    }

    public void HeZiBtn盒子()
    {
        GamePool.Music其它按钮();
        // The clicked button's name is kept so OpenHeZi打开盒子 can find the same box by
        // GameObject.Find; the three box names must differ.
        liheName = EventSystem.current.currentSelectedGameObject.GetComponent<Transform>().name;//获取当前点击的盒子
        // The integer Range excludes its max, so the reward is 100 to 199 coins.
        int random = UnityEngine.Random.Range(100, 200);
        // Saved as a short date string in the device culture's format.
        GamePref.sInstance.SignInDay签到日 = System.DateTime.Now.ToShortDateString();
        DontDestroy.Instance.SignIn遮罩();
        OpenHeZi打开盒子(random);
    }
    public void OpenHeZi打开盒子(int ran)
    {

        // Child 0 of the tapped box is the part that shakes; its parent, the box itself, goes to
        // StopheziAnim.
        GameObject hezi = GameObject.Find(liheName).transform.GetChild(0).gameObject;
        StartCoroutine(StopheziAnim(hezi.transform.parent.gameObject));//停止动画
        // Timeline: 0.2 s wait, six ±15° X tilts and a settle taking 0.3 s (to 0.5 s), then a 0.2
        // s shrink to 0.8 (to 0.7 s); both callbacks fire at 0.65 s, before the shrink ends.
        DOTween.Sequence().AppendInterval(0.2f).Append(hezi.transform.DORotate(new Vector3(-15, 270f, 0f), 0.025f)).Append(hezi.transform.DORotate(new Vector3(15, 270f, 0f), 0.05f)).Append(hezi.transform.DORotate(new Vector3(-15, 270f, 0f), 0.05f)).Append(hezi.transform.DORotate(new Vector3(15, 270f, 0f), 0.05f)).Append(hezi.transform.DORotate(new Vector3(-15, 270f, 0f), 0.05f)).Append(hezi.transform.DORotate(new Vector3(15, 270f, 0f), 0.05f)).Append(hezi.transform.DORotate(new Vector3(0, 270f, 0f), 0.025f)).Append(hezi.transform.DOScale(Vector3.one * 0.8f, 0.2f)).InsertCallback(0.65f, () =>
          {
              GamePool.Music签到礼盒爆开();
              Vector3 hezi1 = GameObject.Find(liheName).transform.position;
              // Burst is placed 0.2 units above the tapped box's world position.
              coinBomblizi.transform.position = new Vector3(hezi1.x, hezi1.y + 0.2f, hezi1.z);
              // this.hezi is the boxes panel field, not the local child found above.
              this.hezi.gameObject.SetActive(false);
              coinBomblizi.SetActive(true);

          }).InsertCallback(0.65f, () =>
          {
              Openhezi.gameObject.SetActive(true);
              coinText.text = ran.ToString();
              coinText.transform.DOShakeRotation(5, new Vector3(0.3f, 0.3f, 0.3f), 10, 90);
              // The same number shown in coinText is added to the saved total, then the
              // main-screen count is refreshed.
              GamePref.sInstance.Coin金币数 += ran;
              DontDestroy.Instance.ShowMainCoinNum显示首页金币数();
              isTouch = true;
          }
         
         );//抖动旋转动画


    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (isTouch)
        {
            GamePool.Music其它按钮();
            // Stores 0 and today's short date, then pops one scene to return.
            GamePref.sInstance.IsCloseSign是否关闭签到界面 = 0;
            GamePref.sInstance.SignInCloseDay签到关闭日 = System.DateTime.Now.ToShortDateString();
            RENLAVO.DDLoadLevel.PopScene(1);
            
        }
    }

    public IEnumerator LiHe礼盒出现动画()
    {
        yield return new WaitForSeconds(0.5f);
        lihe1.transform.DOScale(1f, 0.5f);//放大
        // Each box grows to scale 1 and drops to local Y -45 with a bounce over 0.5 s, all three
        // together.
        lihe1.transform.DOLocalMoveY(-45f, 0.5f).SetEase(Ease.OutBounce,1);//弹回动画
        lihe2.transform.DOScale(1f, 0.5f);
        lihe2.transform.DOLocalMoveY(-45f, 0.5f).SetEase(Ease.OutBounce, 1);
        lihe3.transform.DOScale(1f, 0.5f);
        lihe3.transform.DOLocalMoveY(-45f, 0.5f).SetEase(Ease.OutBounce, 1);
    }

    public IEnumerator liziAnimTime(GameObject lihe1, float timer)
    {

        yield return new WaitForSeconds(timer);
        // 礼品盒动画
        float lihe1PosY = lihe1.transform.position.y;
        heziPosY = lihe1PosY;//停止时获取Y值

        // One pass: 0.1 s squash down 0.05, 0.3 s hop to 0.4 above rest with X and Z at 1.1, 0.1 s
        // squash back, snap to rest, then a 1.1 s pause, 1.6 s in all; 0.55 s offsets make the
        // boxes bounce in turn.
        while (iswhile)
        {
            lihe1.transform.DOMoveY(lihe1PosY - 0.05f, 0.1f);//弹下去动画
            lihe1.transform.DOScaleY(0.8f, 0.1f);

            yield return new WaitForSeconds(0.1f);
            lihe1.transform.DOMoveY(lihe1PosY + 0.4f, 0.3f);//弹起动画
            lihe1.transform.DOScaleX(1.1f, 0.3f);
            lihe1.transform.DOScaleZ(1.1f, 0.3f);
            lihe1.transform.DOScaleY(1.0f, 0.3f);
            yield return new WaitForSeconds(0.3f);
            lihe1.transform.DOMoveY(lihe1PosY - 0.05f, 0.1f);//弹下去动画
            lihe1.transform.DOScaleY(0.8f, 0.1f);
            lihe1.transform.DOScaleX(0.95f, 0.3f);
            lihe1.transform.DOScaleZ(0.95f, 0.3f);
            yield return new WaitForSeconds(0.1f);
            lihe1.transform.DOMoveY(lihe1PosY, 0.05f);
            lihe1.transform.DOScaleY(1, 0.05f);
            lihe1.transform.DOScaleX(1, 0.3f);
            lihe1.transform.DOScaleZ(1, 0.3f);

            yield return new WaitForSeconds(1.1f);
        }
    }
    public IEnumerator StopheziAnim(GameObject hezi)
    {
        // Each loop sees the cleared flag only after its current pass; tweens already started keep
        // playing.
        iswhile = false;
        // Zero-duration tweens set scale and Y at once.
        hezi.transform.DOScale(Vector3.one, 0);
        hezi.transform.DOMoveY(heziPosY, 0);
        // Callers don't wait on this 0.2 s, since StartCoroutine returns at once.
        yield return new WaitForSeconds(0.2f);
    }

}
