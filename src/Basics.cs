using DG.Tweening;
using UnityEngine;

public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;

    void Start()
    {
            	// Initialize DOTween
		DOTween.Init(true, true, LogBehaviour.ErrorsOnly);

     	
		// Base a Tween on a specific target and set some base parameters
		cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetLoops(1, LoopType.Yoyo).SetRelative();

		// Update cubeB instead, using a DOTween method that's not based on a specific target
		// This time, to set the target we also pass a DOSetter and a DOGetter lambda that will
		// be used on every Tween cycle to set the value
		DOTween.To(() => cubeB.position, x => {cubeB.position = x;}, new Vector3(-2, 2, 0), 1).SetLoops(1, LoopType.Yoyo).SetRelative();
    }
}
