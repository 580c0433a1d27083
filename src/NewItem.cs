/*
 * Links a grid cell to its row and column and handles the hammer prop. The cell index comes from
 * the parent's name. Tapping while hammer mode is on spends one hammer and leaves the prop states
 * updated. Undo is then enabled and the GameManager arrays are saved through ReArray撤回数组道具篇. After
 * that the cell is cleared. A separate method plays a delayed scale shake on the item.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class NewItem : MonoBehaviour, IPointerDownHandler
{
    #region 注册区

    private string slotName;
    private int slotX;
    private int slotY;

    private void Start()
    {
        // The index is the parent name without its first four characters; for index 23 with
        // Array数组Y 5, slotX is 4 and slotY is 3.
        slotName = transform.parent.name.Remove(0, 4);
        slotX = int.Parse(slotName) / GamePref.sInstance.Array数组Y;
        slotY = int.Parse(slotName) % GamePref.sInstance.Array数组Y;
    }

    #endregion

    #region 锤子道具区

    /// <summary>
    ///     点击格子使用锤子
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (!DaoJuManager.Instance.isChuiZi是否使用锤子) return;
        GamePref.sInstance.CZ锤子道具数量--;
        DaoJuManager.Instance.isChuiZi是否使用锤子 = false;
        DaoJuManager.Instance.CloseChuiZiClickGuangYun();
        DontDestroy.Instance.ShowProp显示道具状态(2);

        DaoJuManager.Instance.BeginCX可以使用撤销道具();
        GameManager.Instance.isDaoJu是否是道具撤销 = true;

        // This runs before ChuiZi效果 zeroes the cell, so the arrays still hold their values from
        // before the hammer.
        GameManager.Instance.ReArray撤回数组道具篇();
        GameManager.Instance.DaoJuClickAX = slotX;
        GameManager.Instance.DaoJuClickAY = slotY;
        ChuiZi效果();
    }

    public void ChuiZi效果()
    {
        if (GameManager.Instance.warray[slotX, slotY] == 1)
        {
            GameManager.Instance.warray[slotX, slotY] = 0;
            //消除物品去除信息
            var idposition = (slotX * GamePref.sInstance.Array数组Y + slotY).ToString();
            GameManager.Instance.wupin物品被融合消除单消(idposition);
        }

        // The darray and carray values are passed before they are zeroed below, so the effect
        // receives what the cell held.
        StartCoroutine(DaoJuManager.Instance.ChuiZi锤子道具对打效果(slotX, slotY, GameManager.Instance.darray[slotX, slotY],
            GameManager.Instance.carray[slotX, slotY]));
        GameManager.Instance.darray[slotX, slotY] = 0; //动物数组置空
        GameManager.Instance.carray[slotX, slotY] = 0;
        GameManager.Instance.zarray[slotX, slotY] = 0; //格子数组置空

        GamePref.sInstance.TimePause时间暂停 = 0;
    }

    #endregion

    #region 摇晃方式

    public void ShakeItem摇晃(int pos, float t)
    {
        var seqPos = DOTween.Sequence();
        // With t = 1, the sequence waits one second and then shakes for 0.8 seconds.
        seqPos.PrependInterval(t)
            .Append(transform.DOShakeScale(t - 0.2f, Vector3.one * 0.3f, 10, 90));
        seqPos.Play();
    }

    #endregion
}
