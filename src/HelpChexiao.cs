/*
 * Loops a tap demonstration forever. This object pulses to 1.2 scale, then chexiao pulses down to
 * 0.75 while itemslot's second child shows and then hides. After that, chexiao's first child
 * flashes on for 0.5 s.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class HelpChexiao : MonoBehaviour
{
    public GameObject itemslot;
    public GameObject chexiao;

    void Start()
    {
        StartCoroutine(chexiaoAnimation());
    }

    IEnumerator chexiaoAnimation()
    {
        // Each pass takes 1.75 s and ends with the same children hidden as at its start, so every
        // pass begins from one state.
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            itemslot.transform.GetChild(1).gameObject.SetActive(true);
            transform.DOScale(Vector3.one * 1.2f, 0.25f);
            yield return new WaitForSeconds(0.25f);
            transform.DOScale(Vector3.one, 0.25f);
            yield return new WaitForSeconds(0.25f);
            chexiao.transform.DOScale(Vector3.one * 0.75f, 0.25f);
            yield return new WaitForSeconds(0.25f);
            chexiao.transform.DOScale(Vector3.one, 0.25f);
            chexiao.transform.GetChild(0).gameObject.SetActive(true);
            itemslot.transform.GetChild(1).gameObject.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            chexiao.transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
