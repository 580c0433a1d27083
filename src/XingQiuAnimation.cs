/*
 * Pulses the images on the object's first two children forever, fading them to 0.1 alpha over one
 * second and back to full over the next. This two-second cycle ends only when the coroutine stops.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class XingQiuAnimation : MonoBehaviour {

	void Start () {
        StartCoroutine(xingqiuAnimTime());

    }
	
    public IEnumerator xingqiuAnimTime()
    {
        bool istime = true;
        while(istime)
        {
            transform.GetChild(0).transform.GetComponent<Image>().DOFade(0.1f,1f);
            transform.GetChild(1).transform.GetComponent<Image>().DOFade(0.1f, 1f);
            yield return new WaitForSeconds(1f);
            transform.GetChild(0).transform.GetComponent<Image>().DOFade(1f, 1f);
            transform.GetChild(1).transform.GetComponent<Image>().DOFade(1f, 1f);
            yield return new WaitForSeconds(1f);
        }
    }
}
