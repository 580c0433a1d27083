/*
 * Loops a hammer demonstration every 4.05 s. This object taps at its start position while wfg1 to
 * wfg3 appear and chuizi pulses, then jumps near itemslot, taps again and hides itself. That
 * second tap starts ChuiZi锤子道具对打效果. It swings a spawned hammer onto item, shrinks and hides item,
 * and bursts particles where it was.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class HelpDaojuChuizi : MonoBehaviour
{
    private GameObject shouzhi;
    public GameObject itemslot;
    public GameObject chuizi;
    private Vector3 shouzhichushi手指初始位置;
    public GameObject wfg1;
    public GameObject wfg2;
    public GameObject wfg3;
    public GameObject item;

    void Start()
    {
        shouzhichushi手指初始位置 = transform.localPosition;
        StartCoroutine(chuiziAnimation());
    }

    IEnumerator chuiziAnimation()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            // These steps restore the scale, visibility and position that the previous pass and
            // the hit coroutine left at zero or hidden.
            transform.DOScale(Vector3.one * 1f, 0f);
            item.gameObject.SetActive(true);
            item.transform.DOScale(Vector3.one * 1.15f, 0f);
            transform.DOLocalMove(shouzhichushi手指初始位置, 0f);
            transform.DOScale(Vector3.one * 1.2f, 0.25f);
            yield return new WaitForSeconds(0.25f);
            transform.DOScale(Vector3.one, 0.25f);
            yield return new WaitForSeconds(0.25f);
            wfg1.gameObject.SetActive(true);
            wfg2.gameObject.SetActive(true);
            wfg3.gameObject.SetActive(true);
            chuizi.transform.DOScale(Vector3.one * 0.75f, 0.25f);
            yield return new WaitForSeconds(0.25f);
            chuizi.transform.DOScale(Vector3.one, 0.25f);
            yield return new WaitForSeconds(0.5f);
            transform.DOLocalMove(new Vector3(itemslot.transform.localPosition.x + 20f, itemslot.transform.localPosition.y - 50f, -200f), 0f);
            transform.DOScale(Vector3.one * 1.2f, 0.25f);
            yield return new WaitForSeconds(0.25f);
            transform.DOScale(Vector3.one, 0.25f);
            yield return new WaitForSeconds(0.25f);
            transform.DOScale(Vector3.one * 0f, 0f);
            // The hit coroutine finishes in 0.8 s, inside the 1.8 s wait, so item is already
            // hidden before the next pass shows it again.
            StartCoroutine(ChuiZi锤子道具对打效果());
            wfg1.gameObject.SetActive(false);
            wfg2.gameObject.SetActive(false);
            wfg3.gameObject.SetActive(false);
            yield return new WaitForSeconds(1.8f);
        }
    }

    public IEnumerator ChuiZi锤子道具对打效果()
    {
        GameObject daoju = Instantiate(RENLAVO.DDResourcesDD.Load("Prefabs/NewChuiZi") as GameObject);
        daoju.transform.SetParent(item.transform);
        RENLAVO.__DDLayerMaskGObExtension.ddexSetLayer把父Layer赋给本对象及其子孙(daoju);
        // Because it is set after parenting, this is a world position 0.5 below item at z −2.
        daoju.transform.position = new Vector3(item.transform.position.x, item.transform.position.y - 0.5f, -2f);
        daoju.transform.localScale = Vector3.one;
        daoju.transform.DORotate(new Vector3(0f, 90f, -60), 0.5f);

        yield return new WaitForSeconds(0.6f);
        // Swings z from −60° back to 0° with an OutBack overshoot; the hammer is destroyed as that
        // 0.2 s swing ends.
        daoju.transform.DORotate(new Vector3(0f, 90f, 0f), 0.2f).SetEase(Ease.OutBack);
        Destroy(daoju.gameObject, 0.2f);

        yield return new WaitForSeconds(0.05f);
        item.transform.DOScale(Vector3.one * 0.75f, 0.2f).SetLoops(1);

        yield return new WaitForSeconds(0.15f);
        item.gameObject.SetActive(false);
        // The particles are parented to this object's parent rather than to item, so deactivating
        // item does not hide them; they are removed after 1 s.
        GameObject lizi = GamePool.ChuiZi炸开粒子2(this);
        lizi.transform.SetParent(transform.parent.transform);
        RENLAVO.__DDLayerMaskGObExtension.ddexSetLayer把父Layer赋给本对象及其子孙(lizi);
        lizi.transform.localScale = Vector3.one;
        lizi.transform.position = new Vector3(item.transform.position.x, item.transform.position.y, -2);
        Destroy(lizi.gameObject, 1f);
    }
}
