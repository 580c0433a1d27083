/*
 * On start, takes the Image on this object and the Text of its child named "Text", and sets both
 * fully transparent.
 */
using UnityEngine;

public class _DDiPhoneBangSwitch : MonoBehaviour
{
    bool isIphoneX = false;     // 是否是iphone X

    float iPhoneXFromTime = 0;

    UnityEngine.UI.Image bang;
    UnityEngine.UI.Text text;
    void Start()
    {
        bang = this.GetComponent<UnityEngine.UI.Image>();
        text = this.transform.Find("Text").GetComponent<UnityEngine.UI.Text>();


        bang.color = new Color32(0, 0, 0, 0);
        text.color = new Color32(255, 255, 255, 0);
    }
}
