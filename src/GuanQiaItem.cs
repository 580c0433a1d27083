/*
 * Sets up one level button from its level-number name. It picks the star string and open count for
 * the current shape and planet, then either shows the button as open, with its star count and a
 * click listener, or shows it as locked. Its Start runs after ControlScrollView.Start has created
 * it, so it sees the entry that method appended for a newly opened level. Clicks go back to
 * ControlScrollView.OnBtnClick.
 */
using UnityEngine;
using UnityEngine.UI;
using RENLAVO;

public class GuanQiaItem : MonoBehaviour
{
    /// <summary>
    /// Level number parsed from the GameObject name.
    /// </summary>
    private int nameNum;
    private int GQOpen打开关卡;
    private string GQ星星数 = string.Empty;

    // Use this for initialization
    void Start()
    {
        // 0 means the four-sided progress, as in ControlScrollView.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
            {
                GQ星星数 = GamePref.sInstance.GQ星星数;
                GQOpen打开关卡 = GamePref.sInstance.GQOpen打开关卡;
            }
            else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
            {
                GQ星星数 = GamePref.sInstance.GQ星星数解锁星球2;
                GQOpen打开关卡 = GamePref.sInstance.GQOpen打开关卡2;
            }
            else
            {
                GQ星星数 = GamePref.sInstance.GQ星星数解锁星球2;
                GQOpen打开关卡 = GamePref.sInstance.GQOpen打开关卡3;
            }
        }
        else
        {
            GQ星星数 = GamePref.sInstance.LGQ星星数;
            GQOpen打开关卡 = GamePref.sInstance.LGQOpen打开关卡;
            if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 1)
            {
                GQ星星数 = GamePref.sInstance.LGQ星星数;
                GQOpen打开关卡 = GamePref.sInstance.LGQOpen打开关卡;
            }
            else if (GamePref.sInstance.xingqiuIndex打开的星球关卡编号 == 2)
            {
                GQ星星数 = GamePref.sInstance.LGQ星星数解锁星球2;
                GQOpen打开关卡 = GamePref.sInstance.LGQOpen打开关卡2;
            }
            else
            {
                GQ星星数 = GamePref.sInstance.LGQ星星数解锁星球2;
                GQOpen打开关卡 = GamePref.sInstance.LGQOpen打开关卡3;
            }
        }
        // Names come from ControlScrollView.Set关卡布局, for example "111".
        nameNum = int.Parse(transform.name);
        // The open count is inclusive: with a count of 4, buttons 1 to 4 are open and 5 onward are
        // locked.
        if (nameNum <= GQOpen打开关卡)
        {
            setSelf设置自身状态();
        }
        else
        {
            Lock锁住按钮();
        }
    }

    /// <summary>
    /// //如果是可以进入，设置其自己的星星显示状态
    /// </summary>
    public void setSelf设置自身状态()
    {
        Button button = GetComponent<Button>();
        // Only open buttons get a listener; locked ones also stop receiving raycasts.
        button.onClick.AddListener(() => { OnBtnClick(); });
        Image image = GetComponent<Image>();
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            // nameNum % 7 cycles through sprites 0 to 6; level 15 uses sprite 1.
            image.sprite = DDResourcesDD.Load<Sprite>(string.Format("UIImage/关卡{0}", nameNum % 7));
        }
        else
        {
            image.sprite = DDResourcesDD.Load<Sprite>(string.Format("UIImage/guanqia{0}", nameNum % 7));
        }
        // Children 1 to 3 appear on every open button; the stars are children 4 to 6.
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(3).gameObject.SetActive(true);
        int myxingxingNum = 0;
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            // Levels past 80 or 160 read planet 2's or planet 3's string directly, at the same
            // global index.
            if (nameNum<= 80)
            {
                // One digit per level: with "3210", level 2 reads 2.
                myxingxingNum = int.Parse(GQ星星数.Substring(nameNum - 1, 1));
            }
            else if(nameNum<=160)
            {
                myxingxingNum = int.Parse((GamePref.sInstance.GQ星星数解锁星球2.Substring(nameNum-1,1)));
            }
            else
            {
                myxingxingNum = int.Parse((GamePref.sInstance.GQ星星数解锁星球3.Substring(nameNum - 1, 1)));
            }
        }
        else
        {
            if (nameNum <= 80)
            {
                myxingxingNum = int.Parse(GQ星星数.Substring(nameNum - 1, 1));
            }
            else if (nameNum <= 160)
            {
                myxingxingNum = int.Parse((GamePref.sInstance.LGQ星星数解锁星球2.Substring(nameNum - 1, 1)));
            }
            else
            {
                myxingxingNum = int.Parse((GamePref.sInstance.LGQ星星数解锁星球3.Substring(nameNum - 1, 1)));
            }
        }
        // The digit turns on that many star children; 0, or any digit above 3, shows none.
        switch (myxingxingNum)
        {
            case 0:
                break;
            case 1:
                transform.GetChild(4).gameObject.SetActive(true);
                break;
            case 2:
                transform.GetChild(4).gameObject.SetActive(true);
                transform.GetChild(5).gameObject.SetActive(true);
                break;
            case 3:
                transform.GetChild(4).gameObject.SetActive(true);
                transform.GetChild(5).gameObject.SetActive(true);
                transform.GetChild(6).gameObject.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// 设置关卡按钮锁住
    /// </summary>
    public void Lock锁住按钮()
    {
        // Sprite 8 marks a locked level in either shape.
        Image image = GetComponent<Image>();
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            image.sprite = DDResourcesDD.Load<Sprite>(string.Format("UIImage/关卡{0}", 8));
        }
        else
        {
            image.sprite = DDResourcesDD.Load<Sprite>(string.Format("UIImage/guanqia8"));
        }
        Button button = GetComponent<Button>();
        // Without raycasts the button can't be clicked.
        button.image.raycastTarget = false;
        // Child 7 is shown only on locked buttons.
        transform.GetChild(7).gameObject.SetActive(true);
    }
    /// <summary>
    /// 调用ControlScrollView里的OnBtnClick，进入所点击的关卡
    /// </summary>

    void OnBtnClick()
    {
        // Finds the controller by its scene path rather than through ControlScrollView.Instance.
        GameObject.Find("/Canvas/BG/Control控制翻页").GetComponent<ControlScrollView>().OnBtnClick();
    }

}
