/*
 * Drives the challenge planet screen. Three planets sit side by side on a strip that the arrow
 * buttons slide one screen width at a time, and index records which planet is shown (1, 0 and -1
 * for planets 1, 2 and 3). Start adds up the saved star digits for each planet, reads the
 * three-character unlock string for the current board shape, and swaps locked images for unlocked
 * ones. Each planet can be bought for 300, 400 or 500 coins or stars; a purchase rewrites the
 * unlock string and level mode in GamePref and refreshes the texts through ShowBuyText显示购买价格.
 * isBuyExitBtn is shared with Panelzhezhao so its exit button knows whether the unlock panel is
 * open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Challengesjiesuo : MonoBehaviour {

    private GameObject unLockGameObject;
    private Sprite unlockSprite星球1;
    private GameObject panel遮罩;
    private int buyPrice购买价格数组;
    private Transform panel星球;
    private float posx;
    /// <summary>
    /// Shown planet: 1, 0 or -1 for planets 1, 2 and 3. The strip's x is 720 × screenScale × index,
    /// and every price, text and save branch keys on this value.
    /// </summary>
    private int index = 1;
    /// <summary>
    /// Planet number 1 to 3, chosen by buy购买方法 from index.
    /// </summary>
    private int posIndex;
    private GameObject unlockgo1;
    private GameObject unlockgo2;
    private GameObject unlockgo3;
    private GameObject xinggo1;
    private GameObject xinggo2;
    private GameObject xinggo3;
    private GameObject leftGameObject;
    private GameObject rightGameObject;
    private Text currentXing当前星星数;
    private Text mubiaoXing总星星数;
    /// <summary>
    /// Star totals per planet, summed from the saved digit strings in Start.
    /// </summary>
    private int currentXingNum1;
    private int currentXingNum2;
    private int currentXingNum3;
    private int mubiaoXingNum;
    private int Xing星星数1 = 0;
    private int Xing星星数2 = 0;
    private int Xing星星数3 = 0;
    /// <summary>
    /// buy购买方法 clears this when index is not 1, 0 or -1, which blocks the purchase.
    /// </summary>
    private bool isCanBuy = true;
    /// <summary>
    /// Holds one character per planet, in order 1, 2, 3, where "1" means unlocked. Start replaces
    /// this default with the saved string, which needs at least three characters for the Substring
    /// calls.
    /// </summary>
    private string unlock解锁模式 = "000";
    private Text buyXingText;
    /// <summary>
    /// ClickBuyBtn点击购买 sets this to true, and Panelzhezhao clears it when the unlock panel closes.
    /// </summary>
    public static bool isBuyExitBtn = false;//是否是购买面板的退出按钮
    /// <summary>
    /// Shown for planet 1, and for planets 2 and 3 once they are unlocked, by ShowBuyText显示购买价格.
    /// </summary>
    public GameObject btn;
    /// <summary>
    /// Images that xiaoqiuTime fades in and out; the list needs at least one entry, since reading
    /// index 0 of an empty list throws.
    /// </summary>
    public List<Image> xiaoqiu=new List<Image>();
	void Start () {

        unLockGameObject = GameObject.Find("/Canvas/BG/UnlockPanel");
        unlockSprite星球1 = unLockGameObject.transform.GetChild(1).GetComponent<Image>().sprite;
        panel遮罩 = GameObject.Find("/Canvas/BG/Panel遮罩");
        panel星球 = GameObject.Find("/Canvas/BG/panel星球").transform;
        // A zero-length tween places the strip at once on planet 1, matching index's starting
        // value of 1.
        panel星球.DOLocalMoveX(DontDestroy.Instance.screenScale * 720, 0);
        rightGameObject = GameObject.Find("/Canvas/BG/right箭头");
        leftGameObject = GameObject.Find("/Canvas/BG/left箭头");
        currentXing当前星星数 = GameObject.Find("/Canvas/BG/BuyPanel/currentText").GetComponent<Text>();
        mubiaoXing总星星数 = GameObject.Find("/Canvas/BG/BuyPanel/mubiaoText").GetComponent<Text>();
        buyXingText = GameObject.Find("/Canvas/BG/BuyPanel/unlockBuyBtn金币/Text").GetComponent<Text>();
        //得到每个星球下的星星数    //六边形0，四边形1
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            // Each saved character is read as a digit and the digits are summed, so "3102" adds up
            // to 6. Zeros are skipped, and any non-digit character makes int.Parse throw.
            for (int i = 0; i < GamePref.sInstance.GQ星星数.Length; i++)
            {
                if (GamePref.sInstance.GQ星星数.Substring(i, 1) != "0")
                {
                    Xing星星数1 += int.Parse(GamePref.sInstance.GQ星星数.Substring(i, 1));
                }
            }
            for (int i = 0; i < GamePref.sInstance.GQ星星数解锁星球2.Length; i++)
            {
                if (GamePref.sInstance.GQ星星数解锁星球2.Substring(i, 1) != "0")
                {
                    Xing星星数2 += int.Parse(GamePref.sInstance.GQ星星数解锁星球2.Substring(i, 1));
                }
            }
            for (int i = 0; i < GamePref.sInstance.GQ星星数解锁星球3.Length; i++)
            {
                if (GamePref.sInstance.GQ星星数解锁星球3.Substring(i, 1) != "0")
                {
                    Xing星星数3 += int.Parse(GamePref.sInstance.GQ星星数解锁星球3.Substring(i, 1));
                }
            }
            currentXingNum1 = Xing星星数1;
            currentXingNum2 = Xing星星数2;
            currentXingNum3 = Xing星星数3;
            unlock解锁模式 = GamePref.sInstance.UnLock解锁模式;
        }
        else
        {
            // Same sums as above, taken from the save strings kept for the other board shape.
            for (int i = 0; i < GamePref.sInstance.LGQ星星数.Length; i++)
            {
                if (GamePref.sInstance.LGQ星星数.Substring(i, 1) != "0")
                {
                    Xing星星数1 += int.Parse(GamePref.sInstance.LGQ星星数.Substring(i, 1));
                }
            }
            for (int i = 0; i < GamePref.sInstance.LGQ星星数解锁星球2.Length; i++)
            {
                if (GamePref.sInstance.LGQ星星数解锁星球2.Substring(i, 1) != "0")
                {
                    Xing星星数2 += int.Parse(GamePref.sInstance.LGQ星星数解锁星球2.Substring(i, 1));
                }
            }
            for (int i = 0; i < GamePref.sInstance.LGQ星星数解锁星球3.Length; i++)
            {
                if (GamePref.sInstance.LGQ星星数解锁星球3.Substring(i, 1) != "0")
                {
                    Xing星星数3 += int.Parse(GamePref.sInstance.LGQ星星数解锁星球3.Substring(i, 1));
                }
            }
            currentXingNum1 = Xing星星数1;
            currentXingNum2 = Xing星星数2;
            currentXingNum3 = Xing星星数3;
            unlock解锁模式 = GamePref.sInstance.LUnLock解锁模式;
        }       
        // For each unlocked planet the locked image is hidden and the unlocked one shown.
        if (unlock解锁模式.Substring(0, 1) == "1")
        {
            GameObject.Find("/Canvas/BG/panel星球/UnlockImage星球1").SetActive(false);
            GameObject.Find("/Canvas/BG/panel星球/Image星球1").SetActive(true);
        }
        if (unlock解锁模式.Substring(1, 1) == "1")
        {
            GameObject.Find("/Canvas/BG/panel星球/UnlockImage星球2").SetActive(false);
            GameObject.Find("/Canvas/BG/panel星球/Image星球2").SetActive(true);
        }
        if (unlock解锁模式.Substring(2, 1) == "1")
        {
            GameObject.Find("/Canvas/BG/panel星球/UnlockImage星球3").SetActive(false);
            GameObject.Find("/Canvas/BG/panel星球/Image星球3").SetActive(true);
        }
        currentXing当前星星数.text = currentXingNum1.ToString(); 
        ShowBuyText显示购买价格();
        StartCoroutine(xiaoqiuTime());
    }
    /// <summary>
    /// 用金币解锁
    /// </summary>
    #region 点击
    public void ClickBuyBtn点击购买()
    {
        GamePool.Music其它按钮();

        panel遮罩.SetActive(true);
        unLockGameObject.SetActive(true);
        // Panelzhezhao flattens the panel's Y scale to 0 when it closes, so each opening bounces
        // it back to full height in 0.5 s.
        unLockGameObject.transform.DOScaleY(1, 0.5f).SetEase(Ease.OutBounce, 2f);

        Text buyText = GameObject.Find("/Canvas/BG/UnlockPanel/coinImage/coinText").GetComponent<Text>();

        // The price text follows buy购买方法's table: 300, 400 and 500 for index 1, 0 and -1.
        if (index == 1)
        {
            buyText.text = "300";
            unLockGameObject.transform.GetChild(1).GetComponent<Image>().sprite = unlockSprite星球1;
        }
        else if (index == 0)
        {
            buyText.text = "400";
            // Child 1 of the unlock panel shows the planet art. Planet 1 gets back the sprite set
            // in the scene, kept in Start.
            unLockGameObject.transform.GetChild(1).GetComponent<Image>().sprite = RENLAVO.DDResourcesDD.Load<Sprite>("UIImage/p10-02-03");
        }
        else if (index == -1)
        {
            buyText.text = "500";
            unLockGameObject.transform.GetChild(1).GetComponent<Image>().sprite = RENLAVO.DDResourcesDD.Load<Sprite>("UIImage/p10-02-04");
        }
        // Tells Panelzhezhao's exit button to close this panel instead of going back to the main
        // scene.
        isBuyExitBtn = true;
    }
    public void CoinBuyBtn金币购买()
    {
        GamePool.Music其它按钮();

        // buy购买方法 returns the balance after the purchase, or the same balance when the purchase
        // fails, and the result is written straight back.
        GamePref.sInstance.Coin金币数 = buy购买方法(GamePref.sInstance.Coin金币数);

    }
    public void XingBuyBtn星星购买()
    {
        //六边形0，四边形1
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            // The star balance is kept separately for each board shape.
            GamePref.sInstance.Xing星星数 = buy购买方法(GamePref.sInstance.Xing星星数);
        }
        else
        {
            GamePref.sInstance.LXing星星数 = buy购买方法(GamePref.sInstance.LXing星星数);
        }
    }
    /// <summary>
    /// Sets the price from index. Only when index is 1, 0 or -1 and the balance covers the price
    /// does it take the price, mark the planet in unlock解锁模式, save, swap the images and close the
    /// panel. Every other case opens the Shop scene and returns the balance unchanged. Example:
    /// "010" with index -1 and 600 stars becomes "011" with 100 left.
    /// </summary>
    public int buy购买方法(int coinCount)
    {
        isCanBuy = true;
        int priceCount = 0;

        if (index == 1)
        {
            posIndex = 1;
            priceCount = 300;
        }
        else if (index == 0)
        {
            posIndex = 2;
            priceCount = 400;
        }
        else if (index == -1)
        {
            posIndex = 3;
            priceCount = 500;
        }
        else
        {
            isCanBuy = false;
        }

        // When index is out of range the price stays 0, so this test passes for any non-negative
        // balance and isCanBuy then decides.
        if (coinCount >= priceCount)
        {
            if (isCanBuy == true)
            {
                coinCount -= priceCount;
                GameObject unlockBtnGo = null;
                GameObject xingGo = null;
                if (posIndex == 1)
                {
                    // Only the chosen planet's character becomes "1"; the other two are kept.
                    unlock解锁模式 = "1" + unlock解锁模式.Substring(1, 2);
                    unlockBtnGo = GameObject.Find("/Canvas/BG/panel星球/UnlockImage星球1");
                    xingGo = GameObject.Find("/Canvas/BG/panel星球/Image星球1");
                }
                else if (posIndex == 2)
                {
                    unlock解锁模式 = unlock解锁模式.Substring(0, 1) + "1" + unlock解锁模式.Substring(2, 1);
                    unlockBtnGo = GameObject.Find("/Canvas/BG/panel星球/UnlockImage星球2");
                    xingGo = GameObject.Find("/Canvas/BG/panel星球/Image星球2");
                }
                else
                {
                    unlock解锁模式 = unlock解锁模式.Substring(0, 2) + "1";
                    unlockBtnGo = GameObject.Find("/Canvas/BG/panel星球/UnlockImage星球3");
                    xingGo = GameObject.Find("/Canvas/BG/panel星球/Image星球3");
                }
                // Writes the unlock to the save data for the current board shape. Planets 2 and 3
                // also switch the level mode to their own set; planet 2's 160-level set never
                // replaces planet 3's 240-level one.
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                {
                    GamePref.sInstance.UnLock解锁模式 = unlock解锁模式;
                    if (index == 0 && GamePref.sInstance.GQ关卡模式.Length < GamePref.sInstance.GQ关卡模式1.Length)
                    {
                        GamePref.sInstance.GQ关卡模式 = GamePref.sInstance.GQ关卡模式1;
                    }
                    if (index == -1)
                    {
                        GamePref.sInstance.GQ关卡模式 = GamePref.sInstance.GQ关卡模式2;
                    }
                    GamePref.sInstance.GQ是否打开全部关卡 = 0;
                }
                else
                {
                    GamePref.sInstance.LUnLock解锁模式 = unlock解锁模式;
                    if (index == 0 && GamePref.sInstance.LGQ关卡模式.Length < GamePref.sInstance.LGQ关卡模式1.Length)
                    {
                        GamePref.sInstance.LGQ关卡模式 = GamePref.sInstance.LGQ关卡模式1;
                    }
                    if (index == -1)
                    {
                        GamePref.sInstance.LGQ关卡模式 = GamePref.sInstance.LGQ关卡模式2;
                    }
                    GamePref.sInstance.LGQ是否打开全部关卡 = 0;
                }

                // Called after the new unlock string is stored in the field, so the buy button for
                // this planet is hidden.
                ShowBuyText显示购买价格();

                unlockBtnGo.SetActive(false);
                xingGo.SetActive(true);

                panel遮罩.SetActive(false);
                unLockGameObject.SetActive(false);
                return coinCount;
            }
        }
        // Reached for a balance that is too low or an index out of range, for coins and stars
        // alike.
        RENLAVO.DDLoadLevel.PushScene("Shop");
        return coinCount;
    }
    /// <summary>
    /// 按左右箭头
    /// </summary>
    public void Right右翻页()
    {
        GamePool.Music撤销();

        leftGameObject.gameObject.SetActive(true);
        rightGameObject.gameObject.SetActive(true);
        // The strip test passes while x ≥ 0, meaning the strip is not already on planet 3. With
        // screenScale 1, index 1 at x 720 moves to 0 at x 0, then to -1 at x -720, where the right
        // arrow is hidden.
        if (panel星球.localPosition.x - 720* DontDestroy.Instance.screenScale >= - 720 * DontDestroy.Instance.screenScale)
        {
            if (index >= -1)
            {
                index -= 1;
                panel星球.DOLocalMoveX(720* DontDestroy.Instance.screenScale * index, 0.5f);
                ShowBuyText显示购买价格();
            }
            if (index == -1)
            {
                rightGameObject.gameObject.SetActive(false);
            }
        }
    }
    public void Left左翻页()
    {
        GamePool.Music撤销();

        leftGameObject.gameObject.SetActive(true);
        rightGameObject.gameObject.SetActive(true);
        // Mirror of Right右翻页: the test passes while x ≤ 0, so index steps up from -1 to 0 to 1,
        // and the left arrow hides at planet 1.
        if (panel星球.localPosition.x + 720*DontDestroy.Instance.screenScale <= 720 * DontDestroy.Instance.screenScale)
        {
            if (index <= 1)
            {
                index += 1;
                panel星球.DOLocalMoveX(720*DontDestroy.Instance.screenScale * index, 0.5f);
                ShowBuyText显示购买价格();
            }
            if (index == 1)
            {
                leftGameObject.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Sets the star counter, target, price and btn for the shown planet. A locked planet shows a
    /// combined star total against its unlock target (180 for planet 2, 320 for planet 3), while an
    /// unlocked one shows its own stars against 240. Example: totals of 100, 30 and 0 with "100" on
    /// planet 2 show 130 of 180, hide btn and keep the buy button.
    /// </summary>
    public void ShowBuyText显示购买价格()
    {
        // The buy button group is shown first and hidden again at the end if the shown planet is
        // unlocked.
        buyXingText.transform.parent.gameObject.SetActive(true);
        if (index == 1)
        {
            currentXing当前星星数.text = currentXingNum1.ToString();
            buyXingText.text = "300";
            mubiaoXing总星星数.text = "240";
            btn.gameObject.SetActive(true);
        }
        else if (index == 0)
        {
            buyXingText.text = "400";
            if (unlock解锁模式.Substring(2, 1) == "0")
            {
                currentXing当前星星数.text = (currentXingNum1 + currentXingNum2).ToString();
            }
            else
            {
                currentXing当前星星数.text = (currentXingNum1 + currentXingNum2 + currentXingNum3).ToString();
            }
            if (unlock解锁模式.Substring(1, 1) == "1")
            {
                btn.gameObject.SetActive(true);
                currentXing当前星星数.text = currentXingNum2.ToString();
                mubiaoXing总星星数.text = "240";
            }
            else
            {
                btn.gameObject.SetActive(false);
                mubiaoXing总星星数.text = "180";
            }
        }
        else if (index == -1)
        {
            if (unlock解锁模式.Substring(1, 1) == "0")
            {
                currentXing当前星星数.text = (currentXingNum1 + currentXingNum3).ToString();
            }
            else
            {
                currentXing当前星星数.text = (currentXingNum1 + currentXingNum2 + currentXingNum3).ToString();
            }
            if (unlock解锁模式.Substring(2, 1) == "1")
            {
                currentXing当前星星数.text = currentXingNum3.ToString();
                mubiaoXing总星星数.text = "240";
            }
            buyXingText.text = "500";
            if (unlock解锁模式.Substring(2, 1) == "1")
            {
                btn.gameObject.SetActive(true);
                mubiaoXing总星星数.text = "240";
            }
            else
            {
                btn.gameObject.SetActive(false);
                mubiaoXing总星星数.text = "320";
            }
        }
        if (index == 1)
        {
            if (unlock解锁模式.Substring(0, 1) == "1")
            {
                buyXingText.transform.parent.gameObject.SetActive(false);
            }
        }
        else if (index == 0)
        {

            if (unlock解锁模式.Substring(1, 1) == "1")
            {
                buyXingText.transform.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            if (unlock解锁模式.Substring(2, 1) == "1")
            {
                buyXingText.transform.parent.gameObject.SetActive(false);
            }
        }
    }
    public void GoChallengeMode进入挑战关卡()
    {
        GamePool.Music其它按钮();

        string currentButtonName = EventSystem.current.currentSelectedGameObject.name;
        // Planets 1 to 3 write their number to both GamePref fields; any other index leaves those
        // fields as they were before Challenge loads.
        switch (index)
        {
            case 1:
                GamePref.sInstance.Xing星球模式 = 1;
                GamePref.sInstance.xingqiuIndex打开的星球关卡编号 = 1;
                break;
            case 0:
                GamePref.sInstance.Xing星球模式 = 2;
                GamePref.sInstance.xingqiuIndex打开的星球关卡编号 = 2;
                break;
            case -1:
                GamePref.sInstance.Xing星球模式 = 3;
                GamePref.sInstance.xingqiuIndex打开的星球关卡编号 = 3;
                break;
            default:
                break;
        }
        RENLAVO.DDLoadLevel.LoadRoot("Challenge");
    }
    #endregion
    /// <summary>
    /// Every second, it lights 1 to 5 random images (repeats allowed) to full alpha over 1 s, then
    /// starts fading them to 0.1 and at once picks the next set, so the fades overlap. The loop
    /// never ends while the object lives.
    /// </summary>
    private IEnumerator xiaoqiuTime()
    {
        yield return new WaitForSeconds(0.5f);
        bool isXunHuan = true;
        while (isXunHuan)
        {
            List<int> ran = new List<int>();
            // Random.Range with ints excludes the upper bound, so ran1 is from 1 to 5.
            int ran1 = Random.Range(1, 6);
            for (int i = 0; i < ran1; i++)
            {
                ran.Add(Random.Range(0, xiaoqiu.Count));
            }
            for (int i = 0; i < ran.Count; i++)
            {
                xiaoqiu[ran[i]].DOFade(1, 1f);
            }
            yield return new WaitForSeconds(1f);
            for (int i = 0; i < ran1; i++)
            {
                xiaoqiu[ran[i]].DOFade(0.1f, 1f);
            }
        }
    }
}
