/*
 * Closes the coin unlock panel when the mask behind it is pressed. It also makes the exit button
 * either close that panel or return to Main, depending on Challengesjiesuo.isBuyExitBtn.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Panelzhezhao : MonoBehaviour, IPointerDownHandler
{
    private GameObject unlockpanel遮罩;
    void Start()
    {
        unlockpanel遮罩 = GameObject.Find("/Canvas/BG/UnlockPanel");
    }

    public void OnPointerDown(PointerEventData eventData)//点击弹出的面板非退出按钮
    {
        GamePool.Music关闭按钮();

        // The Y scale is set to 0 at once so the next opening bounces up from flat.
        unlockpanel遮罩.transform.DOScaleY(0, 0);
        unlockpanel遮罩.SetActive(false);
        Challengesjiesuo.isBuyExitBtn = false;
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 点击退出按钮
    /// </summary>
    public void TuiChu退出到首页()
    {
        if (!Challengesjiesuo.isBuyExitBtn)
        {
            GamePool.Music其它按钮();

            RENLAVO.DDLoadLevel.LoadRoot("Main");
        }
        else
        {
            GamePool.Music关闭按钮();

            if (unlockpanel遮罩 != null)
            {
                unlockpanel遮罩.transform.DOScaleY(0, 0);
                unlockpanel遮罩.SetActive(false);
            }
            Challengesjiesuo.isBuyExitBtn = false;
            gameObject.SetActive(false);
        }
    }
}
