/*
 * Gives each shop item a looping rotation picked by its object name, using DOTween. Each coroutine
 * first waits its own delay (1, 1.4 or 1.8 seconds), so the three items start their animations out
 * of step. It then tweens and waits again, forever. ShopManager broadcasts PropAnim when the prop
 * panel opens, and each such call starts another loop beside any that are still running.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class PropAnimations : MonoBehaviour
{
    private float ax, ay, az, ax1, ay1, az1;

    void Start()
    {
        PropAnim();
    }

    /// <summary>
    /// A name with no match starts nothing. No earlier coroutine is stopped, so every call adds
    /// another loop on top of the ones already running.
    /// </summary>
    public void PropAnim()
    {
        if (this.name == "ShopHSZ")
        {
            StartCoroutine(HSZAnimation());
        }
        if (this.name == "ShopDaoJu单消GO")
        {
            StartCoroutine(ChuiZiAnimation());
        }
        if (this.name == "ShopDaoJu撤销GO")
        {
            StartCoroutine(CheXiaoAnimation());
        }
    }

    IEnumerator HSZAnimation()
    {
        yield return new WaitForSeconds(1);


        // Six 0.25s tweens fill 1.5s of each 2.8s cycle, which leaves 1.3s at rest. Only objects
        // tagged ShopProp wobble; other objects still loop but do nothing.
        while (true)
        {
            Sequence mySequence = DOTween.Sequence();

            ax = -10;
            ay = 0;
            az = 0;
            ax1 = 0;
            ay1 = 0;
            az1 = 0;
            if (this.tag == "ShopProp")
            {
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax, ay, az), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax1, ay1, az1), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax, ay, az), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax1, ay1, az1), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax, ay, az), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax1, ay1, az1), 0.25f));
            }

            yield return new WaitForSeconds(2.8f);
        }
    }

    IEnumerator ChuiZiAnimation()
    {
        yield return new WaitForSeconds(1.4f);

        while (true)
        {
            Sequence mySequence = DOTween.Sequence();
            ax = 0;
            ay = 30;
            az = -30;
            ax1 = 0;
            ay1 = 30;
            az1 = 0;
            if (this.tag == "ShopProp")
            {
                // FastBeyond360 makes the Y target of 360 a full turn instead of no movement. The
                // 1.5s spin is followed by 1s of rest in the 2.5s cycle.
                transform.DORotate(new Vector3(0, 360, 0), 1.5f, RotateMode.FastBeyond360);
            }
            yield return new WaitForSeconds(2.5f);
        }
    }

    IEnumerator CheXiaoAnimation()
    {
        yield return new WaitForSeconds(1.8f);


        while (true)
        {
            // Spins the first child, not the object itself, for 1.5s, then rests 1.5s in each 3s
            // cycle.
            transform.GetChild(0).transform.DORotate(new Vector3(270, 360, 0), 1.5f, RotateMode.FastBeyond360);
            yield return new WaitForSeconds(3f);
        }
    }

}
