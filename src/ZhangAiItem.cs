/*
 * Flips a board item between two states, marked by the object names "ZA" and "zaitem", on every
 * third call to ZA翻转, with a blinking glow on the call before. Start finds the item's grid cell
 * from its parent's name. Each flip spins the object, swaps its material halfway through and
 * rewrites that cell in GameManager's darray and carray. The glow loop runs while istime is true,
 * and a flip clears it. IsLOrS判断当前是六边形还是四边形 picks the four-sided assets when it is 0 and the
 * six-sided ones otherwise.
 */
using RENLAVO;
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class ZhangAiItem : MonoBehaviour
{
    /// <summary>
    /// Becomes the cell's carray value and is formatted into the material path when the item turns
    /// into "zaitem".
    /// </summary>
    public int za障碍翻转值;
    /// <summary>
    /// Call counter: reaching 2 starts the glow, and reaching 3 flips the item and resets the
    /// counter to 0. Because the field is public it can start at 2, in which case Start shows the
    /// glow at once and the very next call flips.
    /// </summary>
    public int za障碍翻转次数;
    int slotX;
    int slotY;
    string slotName;
    bool istime = true;
    void Start()
    {
        // Drops the first four characters of the parent's name and splits the parsed number by
        // Array数组Y. For example, 17 with Array数组Y of 7 gives slotX 2 and slotY 3.
        slotName = transform.parent.name.Remove(0, 4);
        slotX = int.Parse(slotName) / GamePref.sInstance.Array数组Y;
        slotY = int.Parse(slotName) % GamePref.sInstance.Array数组Y;
        if (za障碍翻转次数 == 2)
            FanZhuan闪光();
    }
    public void ZA翻转()
    {
 
        StartCoroutine(ZA翻转Timer());
    }
    public IEnumerator ZA翻转Timer()
    {
        za障碍翻转次数++;
        // Reaching 3 stops and hides the glow. If the name is neither "ZA" nor "zaitem", only this
        // reset happens and nothing flips.
        if (za障碍翻转次数 == 3)     //翻转
        {
            za障碍翻转次数 = 0;
            istime = false;
            transform.GetChild(1).transform.GetComponent<Image>().DOFade(0, 0);
            GameManager.Instance.isFanZhuan = true;
            if (name == "ZA")
            {
              
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 1)
                    transform.DORotate(new Vector3(0, 0, 0f), 0f);
                // The two 0.15-second waits split the 0.3-second spin, so the sound and the
                // material swap happen at the spin's midpoint.
                transform.DORotate(new Vector3(0, 360, 0f), 0.3f, RotateMode.FastBeyond360).SetEase(Ease.Linear);
                yield return new WaitForSeconds(0.15f);
                GamePool.Music块翻转变炸弹变障碍块();
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                    transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load(string.Format("Materials/四边形{0}", za障碍翻转值));
                else
                    transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load(string.Format("Materials/六边形{0}", za障碍翻转值));
                transform.GetChild(0).name = za障碍翻转值.ToString();
                transform.name = "zaitem";
                // This flip writes 1 and the flip value into the cell and appends the cell and
                // value to the three zhangAiPos lists. The reverse flip below writes 3 and 0 and
                // appends nothing.
                GameManager.Instance.darray[slotX, slotY] = 1;
                GameManager.Instance.carray[slotX, slotY] = za障碍翻转值;
                GameManager.Instance.zhangAiPos障碍自行消除位置X.Add(slotX);
                GameManager.Instance.zhangAiPos障碍自行消除位置Y.Add(slotY);
                GameManager.Instance.zhangAiPos障碍自行消除位置C.Add(za障碍翻转值);
                yield return new WaitForSeconds(0.15f);
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                {
                    transform.DOShakeScale(0.5f, Vector3.one * 0.2f, 10, 90);
                    // In four-sided mode the child mesh's rotation is reset. Six-sided mode
                    // instead tilts the whole item to (10, 0, 0).
                    transform.GetChild(0).transform.DORotate(new Vector3(-90, 90, 0), 0);
                }
                else
                {
                    transform.DOShakeScale(0.5f, Vector3.one * 0.2f, 10, 90);
                    transform.DORotate(new Vector3(10, 0, 0f), 0f, RotateMode.FastBeyond360).SetEase(Ease.Linear);
                }
            }
            else if (name == "zaitem")
            {
    
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 1)
                    transform.DORotate(new Vector3(0, 0, 0f), 0f);
                transform.DORotate(new Vector3(0, 360, 0f), 0.3f, RotateMode.FastBeyond360).SetEase(Ease.Linear);
                yield return new WaitForSeconds(0.15f);
                GamePool.Music块翻转变炸弹变障碍块();
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                    transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load(string.Format("Materials/4障碍块"));
                else
                    transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = (Material)DDResourcesDD.Load(string.Format("Materials/6障碍块"));
                transform.name = "ZA";
                GameManager.Instance.darray[slotX, slotY] = 3;
                GameManager.Instance.carray[slotX, slotY] = 0;
                yield return new WaitForSeconds(0.15f);
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                {
                    transform.DOShakeScale(0.5f, Vector3.one * 0.2f, 10, 90);
                }
                else
                {
                    transform.DOShakeScale(0.5f, Vector3.one * 0.2f, 10, 90);
                    transform.DORotate(new Vector3(10, 0, 0f), 0f, RotateMode.FastBeyond360).SetEase(Ease.Linear);
                }
            }
        }
        else if (za障碍翻转次数 == 2)
            FanZhuan闪光();
    }
    public void FanZhuan闪光()
    {
        transform.GetChild(1).transform.GetComponent<Image>().DOFade(0, 0);
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            if (name == "ZA")
                transform.GetChild(1).transform.GetComponent<Image>().sprite = DDResourcesDD.Load<Sprite>("UIImage/ZA障碍光晕4绿");
            else
                transform.GetChild(1).transform.GetComponent<Image>().sprite = DDResourcesDD.Load<Sprite>("UIImage/ZA障碍光晕4红");
        }
        else
        {
            if (name == "ZA")
                transform.GetChild(1).transform.GetComponent<Image>().sprite = DDResourcesDD.Load<Sprite>("UIImage/ZA障碍光晕6绿");
            else
                transform.GetChild(1).transform.GetComponent<Image>().sprite = DDResourcesDD.Load<Sprite>("UIImage/ZA障碍光晕6红");
        }
        StartCoroutine(UIJianBianTime());
    }
    IEnumerator UIJianBianTime()
    {
        istime = true;
        // Fades the glow child in over one second, then snaps it out. Clearing istime ends the
        // loop after the pass in progress.
        while (istime)
        {
            transform.GetChild(1).transform.GetComponent<Image>().DOFade(1, 1f);
            yield return new WaitForSeconds(1f);
            transform.GetChild(1).transform.GetComponent<Image>().DOFade(0, 0f);
        }
    }

    /// <summary>
    /// Waits 0.4 seconds, then sets the scale to zero at once.
    /// </summary>
    IEnumerator Scale缩小()
    {
        yield return new WaitForSeconds(0.4f);
        transform.DOScale(Vector3.zero, 0);
    }
}
