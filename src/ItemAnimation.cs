/*
 * Shakes the object's scale once at start with a DOTween shake.
 */
using DG.Tweening;
using UnityEngine;

public class ItemAnimation : MonoBehaviour
{
    private void Start()
    {
        itemAnim();
    }

    public void itemAnim()
    {
        transform.DOShakeScale(1, Vector3.one * 0.3f, 10, 90);
    }
}
