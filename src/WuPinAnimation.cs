/*
 * Bobs an object up and down without end around its starting local Y. A random start delay puts
 * several copies out of step.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class WuPinAnimation : MonoBehaviour
{
    float posY;
    void Start()
    {
        posY = transform.localPosition.y;
        StartCoroutine(anim());
    }
    IEnumerator anim()
    {
        // Each wait equals its tween's length, so one 1.35-second cycle moves through offsets +2,
        // +7, -1 and -5 from the cached base.
        yield return new WaitForSeconds(Random.Range(0f, 0.8f));
        while (true)
        {
            transform.DOLocalMoveY(posY + 2, 0.25f);
            yield return new WaitForSeconds(0.25f);
            transform.DOLocalMoveY(posY + 7, 0.4f);
            yield return new WaitForSeconds(0.4f);
            transform.DOLocalMoveY(posY - 1, 0.3f);
            yield return new WaitForSeconds(0.3f);
            transform.DOLocalMoveY(posY - 5, 0.4f);
            yield return new WaitForSeconds(0.4f);
        }

    }
}
