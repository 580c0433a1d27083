using DG.Tweening;
using UnityEngine;

// Example of sequences
public class Sequences : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        // Base sequence
        DOTween.Sequence().Append(target.DOMoveY(100f, 10f)).SetLoops(-1);
    }
}
