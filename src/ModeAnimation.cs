/*
 * Gives each object an endless idle loop after a random start delay: a 3-second scale shake, then
 * a full 1.5-second spin about Y.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class ModeAnimation : MonoBehaviour
{
    private void Start()
    {
        ShakeMode();
    }

    public void ShakeMode()
    {
        StartCoroutine(ShakeModeTime());
    }

    private IEnumerator ShakeModeTime()
    {
        // The random 0–0.8 second offset keeps objects with this component from animating in step.
        yield return new WaitForSeconds(Random.Range(0.0f, 0.8f));
        // One cycle lasts 4.5 seconds, and the coroutine ends only when Unity stops it with the
        // object.
        while (true)
        {
            transform.DOShakeScale(3, Vector3.one * 0.15f, 10, 90);
            yield return new WaitForSeconds(3);
            transform.DORotate(new Vector3(0, 360, 0), 1.5f, RotateMode.FastBeyond360);
            yield return new WaitForSeconds(1.5f);
        }
    }
}
