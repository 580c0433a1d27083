/*
 * Drifts five transforms sideways forever with DOTween, three right and two left, each at its own
 * linear pace.
 */
using DG.Tweening;
using UnityEngine;

public class GameUIAnimation : MonoBehaviour {
    public Transform yun1;
    public Transform yun2;
    public Transform yun3;
    public Transform yun4;
    public Transform yun5;

    void Start() {
        // The target comes from the start x once, so with endless restart loops yun1 moves 0.2
        // units in 10 seconds, then jumps back.
        yun1.DOMoveX(yun1.transform.position.x+0.2f,10).SetLoops(-1).SetEase(Ease.Linear);
        yun2.DOMoveX(yun2.transform.position.x + 0.2f, 15).SetLoops(-1).SetEase(Ease.Linear);
        yun3.DOMoveX(yun3.transform.position.x + 0.2f, 13).SetLoops(-1).SetEase(Ease.Linear);
        yun4.DOMoveX(yun4.transform.position.x - 0.2f, 8).SetLoops(-1).SetEase(Ease.Linear);
        yun5.DOMoveX(yun5.transform.position.x - 0.2f, 11).SetLoops(-1).SetEase(Ease.Linear);
    }
}
