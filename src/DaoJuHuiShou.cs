using UnityEngine;

/// <summary>
/// 道具回收站
/// </summary>
public class DaoJuHuiShou : MonoBehaviour
{
    private static DaoJuHuiShou _instance;
    public static DaoJuHuiShou Instance
    {
        get
        {
            if (_instance == null)
            {
                // Needs the panel to exist at this exact path with this component attached.
                _instance = GameObject.Find("/Canvas/BG/LJ回收站Panel").GetComponent<DaoJuHuiShou>();
            }
            return _instance;
        }
    }

    public bool isMouseOver;

    private Canvas canvas;
    private RectTransform rectTransform;

    private void Start()
    {
        // Needs a root "/Canvas". Its worldCamera is passed to the point conversion below.
        canvas = GameObject.Find("/Canvas").GetComponent<Canvas>();
        rectTransform = canvas.transform as RectTransform;
    }

    /// <summary>
    /// 判定当前鼠标位置是否在回收站UI内
    /// </summary>
    public bool IsHszPos是否在回收站的位置()
    {
        Vector2 pos;

        //将鼠标屏幕位置转为画布UI坐标位置
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, Input.mousePosition,
                 canvas.worldCamera, out pos))
        { 
            // Hit box in canvas-local units around the panel's localPosition: x from -60 to +75, y
            // from -100 to +75. localPosition is relative to the panel's own parent.
            if (pos.x < transform.localPosition.x + 75)
            {
                if (pos.x > transform.localPosition.x - 60)
                {
                    if (pos.y < transform.localPosition.y + 75)
                    {
                        if (pos.y > transform.localPosition.y - 100)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        // False when the screen point can't be projected onto the canvas plane.
        return false;
    }
}
