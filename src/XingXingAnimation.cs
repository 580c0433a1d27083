/*
 * Endlessly brightens a random handful of the listed images over one second, then fades them back
 * to 10% alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class XingXingAnimation : MonoBehaviour
{
    public List<Image> xiaoqiu = new List<Image>();//小球
    // Use this for initialization
    void Start()
    {
        StartCoroutine(xiaoqiuTime());
    }

    IEnumerator xiaoqiuTime()
    {
        yield return new WaitForSeconds(0.5f);
        bool isXunHuan = true;
        while(isXunHuan)
        {
            List<int> ran = new List<int>();
            // The int overload excludes its maximum, so each round makes 1 to 5 picks.
            int ran1 = Random.Range(1, 6);
            for (int i = 0; i < ran1; i++)
            {
                // Picks may repeat, and an empty list leaves no valid index, so xiaoqiu needs at
                // least one image.
                ran.Add(Random.Range(0, xiaoqiu.Count));
            }
            for (int i = 0; i < ran.Count; i++)
            {
                xiaoqiu[ran[i]].DOFade(1f, 1f);
            }
            yield return new WaitForSeconds(1f);
            // The next round starts at once, so its fade-ins overlap these fade-outs.
            for (int i = 0; i < ran1; i++)
            {
                xiaoqiu[ran[i]].DOFade(0.1f, 1f);
            }
        }
    }
}
