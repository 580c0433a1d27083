/*
 * Spins the object endlessly about Z, one full turn every 10 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class RotateQuan : MonoBehaviour
{
    void Start()
    {
        transform.DORotate(new Vector3(0, 0, -360f), 10f, RotateMode.FastBeyond360).SetLoops(-1).SetEase(Ease.Linear);
    }

    private void Update()
    {

    }
}
