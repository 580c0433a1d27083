/*
 * Animates cloned shop props by name: once on Start, then every 3 seconds from a timer coroutine.
 * ShopManager broadcasts PropSetActive to replay the animation and restart the timer.
 * ShopPropAnimation picks the motion from the object's name and tag. Objects tagged ShopProp only
 * spin or wobble in place. Any other object also rises to local Y 140 while its first child
 * animates. The angle fields are set per name and then read by the shared wobble block.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ShopDaoJu : MonoBehaviour
{
    /// <summary>
    /// ax..az1 hold the two rotation targets that the wobble alternates between. They keep their
    /// values between calls, so a name that sets none of them reuses the last values, which start
    /// at zero.
    /// </summary>
    private float ax, ay, az, ax1, ay1, az1, t;
    /// <summary>
    /// Stores the exact enumerator passed to StartCoroutine, because StopCoroutine needs that same
    /// reference to stop this loop.
    /// </summary>
    private IEnumerator timer;

    void Start()
    {
        ShopPropAnimation();
        StartCoroutine(timer = PropAnimationTimer());
    }

    /// <summary>
    /// Each call stops the previous timer coroutine and starts a new one, so one loop replays the
    /// animation every 3s.
    /// </summary>
    public void PropSetActive()
    {
        ShopPropAnimation();
        if (timer != null) StopCoroutine(timer);
        StartCoroutine(timer = PropAnimationTimer());
    }

    /// <summary>
    /// The wait comes before the call, so the first replay happens 3s after the timer starts, not
    /// at once.
    /// </summary>
    IEnumerator PropAnimationTimer()
    {
        while (true)
        {
            yield return new WaitForSeconds(3);
            ShopPropAnimation();
        }
    }

    //提示道具的动画
    public void ShopPropAnimation()
    {
        // A new sequence is built on every call. When a branch appends nothing, the sequence stays
        // empty.
        Sequence mySequence = DOTween.Sequence();
        switch (transform.name)
        {
            case "ShopHSZ(Clone)":
                ax = -10;
                ay = 0;
                az = 0;
                ax1 = 0;
                ay1 = 0;
                az1 = 0;
                break;
            // Tagged objects spin the whole object. Otherwise the 1s rise is appended and the
            // child spin is inserted at time 0, so both run together and the sequence lasts 1.5s.
            case "ShopDaoJu单消GO(Clone)":
                ax = 0;
                ay = 30;
                az = -30;
                ax1 = 0;
                ay1 = 30;
                az1 = 0;


                if (this.tag == "ShopProp")
                {
                    transform.DORotate(new Vector3(0, 360, 0), 1.5f, RotateMode.FastBeyond360);
                }
                else
                {
                    mySequence.Append(transform.DOLocalMoveY(140, 1));
                    mySequence.Insert(0, transform.GetChild(0).transform.DORotate(new Vector3(0, 360, 0), 1.5f, RotateMode.FastBeyond360));
                }
                break;
            // Follows the same pattern as the case above, but the child always gets the (270, 360,
            // 0) target, whether or not the object is tagged.
            case "ShopDaoJu撤销GO(Clone)":

                if (this.tag == "ShopProp")
                {
                    transform.GetChild(0).transform.DORotate(new Vector3(270, 360, 0), 1.5f, RotateMode.FastBeyond360);
                }
                else
                {
                    mySequence.Append(transform.DOLocalMoveY(140, 1));
                    mySequence.Insert(0, transform.GetChild(0).transform.DORotate(new Vector3(270, 360, 0), 1.5f, RotateMode.FastBeyond360));
                }
                break;
        }

        // ShopHSZ(Clone) and any unmatched name other than coin reach the wobble. For
        // ShopHSZ(Clone) the child swings to X -10 and back to 0 three times, 0.25s per step, 1.5s
        // in total.
        if (this.name != "ShopDaoJu撤销GO(Clone)" && this.name != "ShopDaoJu单消GO(Clone)" && this.name != "coin")
        {
            if (this.tag == "ShopProp")
            {
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax, ay, az), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax1, ay1, az1), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax, ay, az), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax1, ay1, az1), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax, ay, az), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax1, ay1, az1), 0.25f));
            }
            else
            {
                // The rise is not part of the sequence, so it runs in parallel with the wobble: 1s
                // of rising against 1.5s of wobbling.
                transform.DOLocalMoveY(140, 1);

                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax, ay, az), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax1, ay1, az1), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax, ay, az), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax1, ay1, az1), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax, ay, az), 0.25f));
                mySequence.Append(transform.GetChild(0).transform.DORotate(new Vector3(ax1, ay1, az1), 0.25f));
            }
        }
        // A 3s linear full turn. The timer also fires every 3s, so each turn begins just as the
        // previous one ends.
        if (this.name == "coin")
        {
            transform.DORotate(new Vector3(0, 360, 0), 3, RotateMode.FastBeyond360).SetEase(Ease.Linear);
        }
    }

}
