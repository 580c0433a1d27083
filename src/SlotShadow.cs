/*
 * Runs one board slot's display. Start works out the slot's row and column from its object name.
 * The public methods then use that pair to tint the parent Image, write darray and carray values
 * from GameManager into the Text, or blink this object's Image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class SlotShadow : MonoBehaviour
{
    private Text arrayText;
    private int nameRow;
    private int nameCol;
    private string shadowname = string.Empty;
    Color color开始颜色;
    Text setColor;
    int thisname;
    bool istime = true;
    Sequence seq;

    void Start()
    {
        arrayText = GetComponent<Text>();
        // Drops the first five characters of the object name and parses the rest. With digits 17
        // and Array数组Y of 7, the row is 2 and the column 3. The other methods rely on Start having
        // run.
        thisname = int.Parse(name.Remove(0, 5));
        nameRow = thisname / GamePref.sInstance.Array数组Y;
        nameCol = thisname % GamePref.sInstance.Array数组Y;
        setColor = transform.GetComponent<Text>();
        shadowname = string.Format("{0}{1}", nameRow, nameCol);
        seq = DOTween.Sequence();
    }
    public void setShadow设置棋盘阴影(string[] shadowArray)
    {
        bool isShadow = false;
        for (int i = 0; i < shadowArray.Length; i++)
        {
            // Rebuilds the flat index from row and column and compares it as text, so entries must
            // be plain decimal numbers with no padding.
            if (string.Format("{0}", nameRow * GamePref.sInstance.Array数组Y + nameCol) == shadowArray[i])
            {
                isShadow = true;
            }
        }
        if (isShadow)
        {
            transform.parent.transform.GetComponent<Image>().color =new Color(0.5019608f, 0.5019608f, 0.5019608f, 1);
        }
        else
        {
            transform.parent.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
    }
    public void CloseShadow关闭阴影()
    {
        transform.parent.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }
    public void setArray显示当前信息()
    {
        arrayText.text = string.Format("{0}{1}", GameManager.Instance.darray[nameRow, nameCol].ToString(), GameManager.Instance.carray[nameRow, nameCol].ToString());
    }
    public void BeginSiren()
    {
        StartCoroutine(BenginSirenTime());  
    }
    IEnumerator BenginSirenTime()
    {
        istime = true;
        // Each pass fades in over one second and then snaps back to transparent. StopSiren clears
        // istime, which ends the loop after the pass in progress.
        while (istime)
        {
            transform.GetComponent<Image>().DOFade(1, 1f);
            yield return new WaitForSeconds(1f);
            transform.GetComponent<Image>().DOFade(0, 0f);
        }
    }
    public void StopSiren()
    {
        istime = false;
        transform.GetComponent<Image>().DOFade(0, 0f);
    }
}
