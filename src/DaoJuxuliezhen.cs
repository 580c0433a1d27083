using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DaoJuxuliezhen : MonoBehaviour
{
	private Image img;
	private bool iswhile;
	void Start () 
	{
		img=transform.GetComponent<Image>();
	}
	void Update () 
	{
		Slot发光();
	}

	/// <summary>
	/// 出格发光
	/// </summary>
	public void Slot发光()
    {
        iswhile = true;
        if (iswhile)
        {
            // Loads sprite frames 1 to 16 in turn from "UIImage/xuliezhen", once per call; Update
            // calls it every frame.
            for (int i = 1; i < 17; i++)
            {
				img.sprite=RENLAVO.DDResourcesDD.Load<Sprite>("UIImage/xuliezhen/懒人素材 ("+i+")");
			}
        }
    }
	/// <summary>
	/// 关闭出格发光
	/// </summary>
	public void StopSlot发光()
    {
        // Also fades the image to transparent immediately.
        iswhile = false;
        img.DOFade(0, 0);
    }
}
