/*
 * Runs the shop popup. On Start it finds its UI objects by scene path, fills in store prices,
 * plays an opening animation and can open straight to the prop panel. Store purchases and the
 * reward ad coin button go through GetCoin获得金币, and coin-paid or ad-granted props go through
 * GetProp获得道具. Both update the GamePref counts, refresh the main-screen coin display through
 * DontDestroy and spawn short-lived prefab effects under this panel. A purchase without enough
 * coins switches to the coin panel. CloseBtn resets the pause value, plays the closing animation
 * and pops the scene.
 */
using UnityEngine;
using RENLAVO;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// These fields are filled only by GameObject.Find in Start, so the panel switches and the mask
    /// timer depend on Start having run first.
    /// </summary>
    private Image titleImage;
    private GameObject coinPanel, propPanel;
    private GameObject coin遮罩, prop遮罩;
    private GameObject panel遮罩;

    /// <summary>
    /// Never assigned here, yet ShowCoinNum显示金币数量 writes it from Start, so it must already be set
    /// when Start runs.
    /// </summary>
    public Text coinText;

    void Start()
    {
        titleImage = GameObject.Find("/Canvas/BG/bgParent背景父物体/Title").GetComponent<Image>();
        propPanel = GameObject.Find("/Canvas/BG/bgParent背景父物体/Title/daoju道具界面容器");
        coinPanel = GameObject.Find("/Canvas/BG/bgParent背景父物体/Title/coin金币界面容器");
        coin遮罩 = GameObject.Find("/Canvas/BG/bgParent背景父物体/Title/coin金币title/coin遮罩");
        prop遮罩 = GameObject.Find("/Canvas/BG/bgParent背景父物体/Title/daoju道具title/prop遮罩");
        panel遮罩 = GameObject.Find("/Canvas/BG/Panel遮罩");


        #region ios内购显示价格
        // Each price label is written only when product info is available; otherwise it keeps its
        // scene text. coinBtn1..4 show item01..item04, the same IDs that BuyBtn1..4 buy.
        if (RENLAVO.DDIap.sInstance.HasProductInfo())
        {   //显示价格
            GameObject.Find("/Canvas/BG/bgParent背景父物体/Title/coin金币界面容器/coinBtn1/btnText").GetComponent<Text>().text = RENLAVO.DDIap.sInstance.GetProductPrice("item01");
        }

        if (RENLAVO.DDIap.sInstance.HasProductInfo())
        {   //显示价格
            GameObject.Find("/Canvas/BG/bgParent背景父物体/Title/coin金币界面容器/coinBtn2/btnText").GetComponent<Text>().text = RENLAVO.DDIap.sInstance.GetProductPrice("item02");
        }

        if (RENLAVO.DDIap.sInstance.HasProductInfo())
        {   //显示价格
            GameObject.Find("/Canvas/BG/bgParent背景父物体/Title/coin金币界面容器/coinBtn3/btnText").GetComponent<Text>().text = RENLAVO.DDIap.sInstance.GetProductPrice("item03");
        }

        if (RENLAVO.DDIap.sInstance.HasProductInfo())
        {   //显示价格
            GameObject.Find("/Canvas/BG/bgParent背景父物体/Title/coin金币界面容器/coinBtn4/btnText").GetComponent<Text>().text = RENLAVO.DDIap.sInstance.GetProductPrice("item04");
        }

        #endregion

        //弹框动画
        Sequence mySequence = DOTween.Sequence();
        // The scale-ups sit in a callback appended after the 0.5s fade, so they start only once
        // the fade has finished.
        mySequence.Append(GetComponent<Image>().DOFade(0.5f, 0.5f));
        mySequence.AppendCallback(() =>
        {
            transform.GetChild(0).transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBounce, 2);
            transform.GetChild(1).transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBounce, 2);

        });


        ShowCoinNum显示金币数量();

        // When the flag is set, the shop opens directly on the prop panel. This call also plays
        // the button sound.
        if (DontDestroy.Instance.isgamecomeinshop)
        {
            PropBtn道具界面();
        }
    }

    //金币界面
    public void CoinBtn金币界面()
    {
        GamePool.Music其它按钮();

        titleImage.sprite = RENLAVO.DDResourcesDD.Load<Sprite>("UIImage/ShopImg/p8-02");
        propPanel.gameObject.SetActive(false);
        coinPanel.gameObject.SetActive(true);
        coin遮罩.gameObject.SetActive(true);
        prop遮罩.gameObject.SetActive(false);
        // Calls PropSetActive on every component in this hierarchy that has it, which replays each
        // ShopDaoJu animation and restarts its timer.
        BroadcastMessage("PropSetActive");
    }

    //道具界面
    public void PropBtn道具界面()
    {
        GamePool.Music其它按钮();

        titleImage.sprite = RENLAVO.DDResourcesDD.Load<Sprite>("UIImage/ShopImg/p8-14");
        propPanel.gameObject.SetActive(true);
        coinPanel.gameObject.SetActive(false);
        coin遮罩.gameObject.SetActive(false);
        prop遮罩.gameObject.SetActive(true);
        // Reaches PropAnimations components in the hierarchy. Each broadcast starts one more
        // animation loop on every receiver.
        BroadcastMessage("PropAnim");
    }

    public void CloseBtn()
    {
        GamePref.sInstance.TimePause时间暂停 = 0;

        GamePool.Music关闭按钮();

        Sequence mySequence = DOTween.Sequence();
        // The prepended callback starts the fade and the scale-down at time 0. The pop is inserted
        // at 0.5s, when those tweens end.
        mySequence.PrependCallback(() =>
        {
            GetComponent<Image>().DOFade(0, 0.5f);
            transform.GetChild(0).transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1);
            transform.GetChild(1).transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1);
        });
        mySequence.InsertCallback(0.5f, () =>
        {
            RENLAVO.DDLoadLevel.PopScene(1);
        });

    }


    //购买金币按钮
    public void BuyBtn1()
    {
        GamePool.Music其它按钮();
        // Coins are granted only inside the callback and only when errInfo is empty. item01 to
        // item04 grant 500, 1300, 2200 and 5000 coins.
        RENLAVO.DDIap.sInstance.Buy("item01", (string aItemID, string errInfo) =>
        {
            if (!string.IsNullOrEmpty(errInfo))
            {
                Debug.LogError(errInfo);
                return;
            }
            GetCoin获得金币(500);
        });
    }
    public void BuyBtn2()
    {
        GamePool.Music其它按钮();
        RENLAVO.DDIap.sInstance.Buy("item02", (string aItemID, string errInfo) =>
        {
            if (!string.IsNullOrEmpty(errInfo))
            {
                RENLAVO.DDLog.LogError(errInfo);
                return;
            }
            GetCoin获得金币(1300);
        });
    }
    public void BuyBtn3()
    {
        GamePool.Music其它按钮();
        RENLAVO.DDIap.sInstance.Buy("item03", (string aItemID, string errInfo) =>
        {
            if (!string.IsNullOrEmpty(errInfo))
            {
                RENLAVO.DDLog.LogError(errInfo);
                return;
            }
            GetCoin获得金币(2200);
        });
    }
    public void BuyBtn4()
    {
        GamePool.Music其它按钮();
        RENLAVO.DDIap.sInstance.Buy("item04", (string aItemID, string errInfo) =>
        {
            if (!string.IsNullOrEmpty(errInfo))
            {
                RENLAVO.DDLog.LogError(errInfo);
                return;
            }
            GetCoin获得金币(5000);
        });
    }

    //购买道具按钮
    public void BuyPropBtn1()
    {
        GamePool.Music其它按钮();
        // Checks the balance before deducting. For example, 550 coins become 50 and grant five
        // props of index 1. Indexes 2 and 3 cost 600.
        if (GamePref.sInstance.Coin金币数 >= 500)
        {
            GamePref.sInstance.Coin金币数 -= 500;
            DontDestroy.Instance.ShowMainCoinNum显示首页金币数();
            GetProp获得道具(1, 5);
        }
        else
        {
            // The 0.25s wait in the coroutine delays the switch to the coin panel after the button
            // press.
            StartCoroutine(LackCoin金币不足());
            RENLAVO.DDLog.Log("金币不足");
        }


    }
    public void BuyPropBtn2()
    {
        GamePool.Music其它按钮();
        if (GamePref.sInstance.Coin金币数 >= 600)
        {
            GamePref.sInstance.Coin金币数 -= 600;
            DontDestroy.Instance.ShowMainCoinNum显示首页金币数();
            GetProp获得道具(2, 5);
        }
        else
        {
            StartCoroutine(LackCoin金币不足());
            RENLAVO.DDLog.Log("金币不足");
        }


    }
    public void BuyPropBtn3()
    {
        GamePool.Music其它按钮();
        if (GamePref.sInstance.Coin金币数 >= 600)
        {
            GamePref.sInstance.Coin金币数 -= 600;
            DontDestroy.Instance.ShowMainCoinNum显示首页金币数();
            GetProp获得道具(3, 5);
        }
        else
        {
            StartCoroutine(LackCoin金币不足());
            RENLAVO.DDLog.Log("金币不足");
        }

    }
    public IEnumerator LackCoin金币不足()
    {
        yield return new WaitForSeconds(0.25f);
        CoinBtn金币界面();//金币不足切换到金币界面


    }

    //免费按钮
    public void FreePropBtn免费广告1()
    {
        GamePool.Music其它按钮();
        // When no ad is ready, only the button sound plays. One prop is granted only when the ad
        // reports success.
        if (RENLAVO.DDAd.sInstance.RewardAdIsReady())
        {
            RENLAVO.DDAd.sInstance.RewardAdShow((bool aSuccess) =>
            {
                if (!aSuccess)
                    return;
                GetProp获得道具(1, 1);
            });
        }
    }
    public void FreePropBtn免费广告2()
    {
        GamePool.Music其它按钮();
        if (RENLAVO.DDAd.sInstance.RewardAdIsReady())
        {
            RENLAVO.DDAd.sInstance.RewardAdShow((bool aSuccess) =>
            {
                if (!aSuccess)
                    return;
                GetProp获得道具(2, 1);
            });
        }
    }
    public void FreePropBtn免费广告3()
    {
        GamePool.Music其它按钮();
        if (RENLAVO.DDAd.sInstance.RewardAdIsReady())
        {
            RENLAVO.DDAd.sInstance.RewardAdShow((bool aSuccess) =>
            {
                if (!aSuccess)
                    return;
                GetProp获得道具(3, 1);
            });
        }
    }
    /// <summary>
    /// No button sound plays here, but GetCoin获得金币 plays its own sound on success, which grants 20
    /// coins.
    /// </summary>
    public void FreeCoinBtn免费广告()
    {
        if (RENLAVO.DDAd.sInstance.RewardAdIsReady())
        {
            RENLAVO.DDAd.sInstance.RewardAdShow((bool aSuccess) =>
            {
                if (!aSuccess)
                    return;
                GetCoin获得金币(20);
            });
        }
    }



    public void GetCoin获得金币(int coinNum)
    {
        GamePool.Music获得金币购买金币成功();

        #region 实例化coin1图片
        // Spawns the Coin prefab under this panel and shows the granted amount in its second
        // child's text.
        GameObject coin1 = RENLAVO.DDResourcesDD.Load("Prefabs/Coin") as GameObject;
        //实例化商店物体
        coin1 = Instantiate(coin1);
        //父节点设置在shoppanel下
        coin1.transform.SetParent(transform);
        //图层设置
        coin1.ddexSetLayer把父Layer赋给本对象及其子孙();
        //缩放恒等于
        coin1.transform.localScale = Vector3.one;
        //对象初始位置
        coin1.transform.localPosition = new Vector3(0, 120, -400);

        coin1.transform.GetChild(1).GetComponent<Text>().text = coinNum.ToString();
        #endregion

        Sequence coinSequence = DOTween.Sequence();

        // The mask turns on at the start of the sequence. panelTimer遮罩 turns it off after 1.15s,
        // which is longer than the sequence's 0.65s spin plus 0.35s shrink.
        coinSequence.PrependCallback(() =>
        {
            panel遮罩.gameObject.SetActive(true);
        });

        coinSequence.Append(coin1.transform.GetChild(0).DORotate(new Vector3(0, 360, 0), 0.65f, RotateMode.FastBeyond360));
        coinSequence.Append(coin1.transform.DOScale(Vector3.zero, 0.35f).SetEase(Ease.InBack));

        StartCoroutine(panelTimer遮罩());


        // The balance changes at once, not when the animation ends.
        GamePref.sInstance.Coin金币数 += coinNum;
        DontDestroy.Instance.ShowMainCoinNum显示首页金币数();

        // The 1s destroy matches the end of the spin-plus-shrink sequence.
        Destroy(coin1.gameObject, 1f);//1秒后销毁自身
        StartCoroutine(CoinAnimationTime());
        ShowCoinNum显示金币数量();
    }

    //+金币的同时右边会生成金币
    IEnumerator CoinAnimationTime()
    {
        // Spawns ten Coin1 objects, yielding 0.075s after each, so the loop runs about 0.75s. The
        // first coin loses its Rigidbody, jumps to world (0, 2, -5) and is destroyed at 0.75s,
        // before its 1.2s spin can finish.
        for (int i = 0; i < 10; i++)
        {
            GameObject coin1 = RENLAVO.DDResourcesDD.Load("Prefabs/Coin1") as GameObject;
            //实例化商店物体
            coin1 = Instantiate(coin1);
            //父节点设置在shoppanel下
            coin1.transform.SetParent(transform);

            coin1.transform.localScale = Vector3.one;
            //对象初始位置
            coin1.transform.localPosition = new Vector3(0, 220, -300);
            if (i != 0)
            {
                // Random.Range here uses ints, so the X force runs from -55 to 54.
                // ForceMode.Acceleration applies the force regardless of mass.
                coin1.transform.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-55, 55), 700f, -200f), ForceMode.Acceleration);

                coin1.transform.DORotate(new Vector3(0, Random.Range(-360, 360), 0), 0.3f, RotateMode.FastBeyond360);

                Destroy(coin1.gameObject, 0.3f);
            }
            else
            {
                Destroy(coin1.GetComponent<Rigidbody>());
                coin1.transform.DORotate(new Vector3(0, 720, 0), 1.2f, RotateMode.FastBeyond360);
                coin1.transform.DOMove(new Vector3(0, 2, -5), 0, false);
                Destroy(coin1.gameObject, 0.75f);
            }


            yield return new WaitForSeconds(0.075f);
        }
    }

    IEnumerator panelTimer遮罩()
    {
        yield return new WaitForSeconds(1.15f);

        panel遮罩.gameObject.SetActive(false);
    }

    /// <summary>
    /// propIndex 1 to 3 each select a prefab and a counter to increase. Any other index loads the
    /// ShopHSZ prefab for display only and adds to no count.
    /// </summary>
    public void GetProp获得道具(int propIndex, int propNum)
    {
        ShowCoinNum显示金币数量();


        GamePool.Music获得道具购买道具成功();



        GameObject prop1;//实例化道具物体
        switch (propIndex)
        {
            case 1:
                prop1 = RENLAVO.DDResourcesDD.Load("Prefabs/ShopHSZ") as GameObject;
                GamePref.sInstance.HSZ回收站道具数量 += propNum;
                DontDestroy.Instance.ShowProp显示道具状态(1);

                break;
            case 2:
                prop1 = RENLAVO.DDResourcesDD.Load("Prefabs/ShopDaoJu单消GO") as GameObject;
                GamePref.sInstance.CZ锤子道具数量 += propNum;
                DontDestroy.Instance.ShowProp显示道具状态(2);

                break;
            case 3:
                prop1 = RENLAVO.DDResourcesDD.Load("Prefabs/ShopDaoJu撤销GO") as GameObject;
                GamePref.sInstance.CX撤销道具数量 += propNum;
                DontDestroy.Instance.ShowProp显示道具状态(3);
                break;
            default:
                prop1 = RENLAVO.DDResourcesDD.Load("Prefabs/ShopHSZ") as GameObject;
                break;
        }

        // Instantiate adds the "(Clone)" suffix to the name, which is what the name cases in
        // ShopDaoJu match.
        prop1 = Instantiate(prop1);

        prop1.transform.SetParent(transform);
        prop1.ddexSetLayer把父Layer赋给本对象及其子孙();
        prop1.transform.localScale = Vector3.one;
        // -052 is plain decimal -52 in C#. This is a local position under the panel.
        prop1.transform.localPosition = new Vector3(-052, 120, -100);
        prop1.transform.GetChild(1).GetComponent<Text>().text = string.Format("× {0}", propNum);
        // The 1.5s lifetime covers the 1.5s animation that ShopDaoJu plays on Start.
        Destroy(prop1.gameObject, 1.5f);
    }

    //展示金币数量
    public void ShowCoinNum显示金币数量()
    {
        // Shows the current GamePref balance. Purchase paths call this after changing the balance.
        coinText.text = GamePref.sInstance.Coin金币数.ToString();
    }

}
