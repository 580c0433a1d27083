using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The "let's play" prompt that closes the tutorial. It stays hidden at scale 0 until HelpManager
/// runs ConTextAnimation: it pops in over 0.45 s, then shakes once.
/// </summary>
public class LetsPlayAnimation : MonoBehaviour
{
    private static LetsPlayAnimation _instance;

    public static LetsPlayAnimation Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("LetsPlay").GetComponent<LetsPlayAnimation>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
        transform.localScale = Vector3.zero;
    }

    public IEnumerator ConTextAnimation()
    {
        transform.DOScale(Vector3.one * 1.2f, 0.3f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.3f);
        transform.DOScale(Vector3.one, 0.15f);
        yield return new WaitForSeconds(0.15f);
        transform.DOShakeScale(1, Vector3.one * 0.2f, 10, 90);
    }
}
