/*
 * Drives one piece of a multi-piece group on a UI canvas. Pressing lifts the group, dragging moves
 * it under the pointer and shows where it would land, and releasing either places it on board
 * slots, passes it to the 回收站 handling, or snaps it back. A tap without a drag rotates the group
 * around its center. Each piece's name is three digits (group number, group size, own index), and
 * the group-wide steps rebuild sibling names from those digits and look them up with
 * GameObject.Find. Press data recorded in OnPointerDown and ClickDown点击 is what the later drag and
 * release steps rely on.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using RENLAVO;

/// <summary>
/// Implements the three pointer interfaces so the UI event system delivers press, drag and release
/// to this piece; while this piece is handled, its siblings get their positions and scales set from
/// here.
/// </summary>
public class Item : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{

    /// <summary>
    /// Root canvas rect; pointer screen positions are converted into its local space, and placement
    /// effects are parented to it.
    /// </summary>
    private RectTransform canvas;
    /// <summary>
    /// This piece's own RectTransform; its anchoredPosition is what the drag moves and what the
    /// grid checks measure against the SlotPanel reference offsets.
    /// </summary>
    private RectTransform pickItem;

    /// <summary>
    /// Rest position, captured in Start and refreshed 0.1 s after a rotation; snap-back and the tap
    /// reset of siblings restore it. Only x and y are kept.
    /// </summary>
    private Vector2 localPos;

    /// <summary>
    /// Pointer-to-piece offset at press time (anchoredPosition minus the pointer's local point), so
    /// the grip point stays under the pointer while dragging.
    /// </summary>
    private Vector2 offset = new Vector2();
    /// <summary>
    /// Offset of this piece from its group's rotation center, set in Start; stays zero for a group
    /// number other than 1, 2 or 3.
    /// </summary>
    private Vector2 offsetCenter = new Vector2();
    /// <summary>
    /// Raises the dragged piece 200 canvas units above the pointer.
    /// </summary>
    private Vector2 offsetDragY = new Vector2(0, 200);

    /// <summary>
    /// Index is sibling index minus one, filled in ClickDown点击; the entry for this piece's own
    /// index is never written.
    /// </summary>
    private Vector2[] offsetWithOther;//和其他棋子点击点的偏移量

    /// <summary>
    /// isDrag is set once the pointer passes the 60-unit threshold; isClickDown marks a press that
    /// passed the checks in OnPointerDown. Together they let ClickUp松开 tell a tap from a drag.
    /// </summary>
    private bool isDrag;
    private bool isClickDown;

    /// <summary>
    /// Result of the latest grid check for this piece alone; group decisions read siblings' values
    /// directly, right after the GameManager broadcast call.
    /// </summary>
    private bool isCanPut;

    /// <summary>
    /// First, second and third digits of the object name; aOne selects one of three sets of
    /// rotation center, rotate panel and item list.
    /// </summary>
    private int aOne;
    private int aTwo;//total
    private int aThree;//index
    private string itemName = string.Empty;
    private Vector2 scorePos = new Vector2();
    /// <summary>
    /// One cell name per group piece (index = piece index minus one), handed to
    /// GameManager.SetShadow设置阴影.
    /// </summary>
    private string[] shadowName;

    /// <summary>
    /// Row limit (arrayX) and column count (arrayY) used by the grid checks; a cell index is row ×
    /// arrayY + column.
    /// </summary>
    private int arrayX;
    private int arrayY;

    /// <summary>
    /// Cell chosen by the latest successful grid check, as a string; siblings' values are gathered
    /// into shadowName.
    /// </summary>
    private string setName = string.Empty;
    /// <summary>
    /// Text element that receives status strings such as "-2", "isdrag" and "cantput" during input.
    /// </summary>
    private Text bugtext;
    /// <summary>
    /// Lift applied on press outside rotate mode, (0, 15); zero in rotate mode. ClickUp松开 subtracts
    /// it again.
    /// </summary>
    private Vector2 offsetClick不旋转的点击 = new Vector2();

    /// <summary>
    /// True while a shake sequence runs; ItemShakeAnim uses it to decide whether the old shake must
    /// be killed and the scale reset.
    /// </summary>
    private bool isShake;

    /// <summary>
    /// Current shake sequence; public so the dragging piece can kill its siblings' shakes.
    /// </summary>
    public Sequence seq;

    /// <summary>
    /// Set right after placement so a shake killed mid-way resets to the placed 1.2 scale instead
    /// of 1.
    /// </summary>
    bool isPutAndShake;

    /// <summary>
    /// 是否回到原来位置
    /// </summary>
    bool isHui是否回到原来位置;

    /// <summary>
    /// Rotate panel for this group, chosen in Start by aOne; hidden when a drag starts and shown
    /// again on release.
    /// </summary>
    private GameObject rotateImagGo;
    /// <summary>
    /// Remembers that the drag hid the rotate panel, so release shows it again.
    /// </summary>
    private bool isrotateimg;
    /// <summary>
    /// Press point as world position × 100, compared in OnDrag with the pointer's canvas-local
    /// position to detect the start of a drag.
    /// </summary>
    private float dragIndexX;
    private float dragIndexY;
    /// <summary>
    /// Latches the drag once the 60-unit threshold is passed, so moving back near the start keeps
    /// dragging; cleared on release.
    /// </summary>
    private bool isIndexDrag;
    /// <summary>
    /// Cleared while a rotation move plays and set again when it ends, so a tap during that 0.1 s
    /// skips rotating.
    /// </summary>
    private bool isRotate = true;


    void Start()
    {
        // An active object named "Canvas" must exist, otherwise GetComponent is called on null and
        // throws.
        canvas = GameObject.Find("Canvas").GetComponent<RectTransform>();
        pickItem = GetComponent<RectTransform>();
        // The Vector3 is narrowed to Vector2, dropping z.
        localPos = transform.localPosition;

        itemName = this.name;
        // The name must begin with three digit characters: "231" gives aOne 2, aTwo 3, aThree 1. A
        // shorter name makes Substring throw, and a non-digit makes int.Parse throw.
        aOne = int.Parse(itemName.Substring(0, 1));
        aTwo = int.Parse(itemName.Substring(1, 1));
        aThree = int.Parse(itemName.Substring(2, 1));

        // Subtracts the group's rotation center: (rotate1x, rotate1y) for group 1, (0, rotate1y)
        // for group 2, (−rotate1x, rotate1y) for group 3. ClickUp松开 uses the same table, divided
        // by 100 to compare against world positions.
        switch (aOne)
        {
            case 1:
                offsetCenter = pickItem.anchoredPosition - new Vector2(CreateItem.Instance.rotate1x, CreateItem.Instance.rotate1y);
                break;
            case 2:
                offsetCenter = pickItem.anchoredPosition - new Vector2(0, CreateItem.Instance.rotate1y);
                break;
            case 3:
                offsetCenter = pickItem.anchoredPosition - new Vector2(-CreateItem.Instance.rotate1x, CreateItem.Instance.rotate1y);
                break;
            default:
                break;
        }

        // Sized by group size; index i − 1 holds data for piece i.
        offsetWithOther = new Vector2[aTwo];
        shadowName = new string[aTwo];
        arrayX = GamePref.sInstance.Array数组X;
        arrayY = GamePref.sInstance.Array数组Y;

        // Two-piece groups only. Piece 1 looks up piece 2 and logs when both share a local
        // position, or logs when piece 2 isn't found. The check only writes to the log.
        if (aTwo == 2 && aThree == 1)
        {
            GameObject go = GameObject.Find(string.Format("{0}{1}{2}", aOne, aTwo, 2));
            if (go != null)
            {
                if (transform.localPosition == go.transform.localPosition)
                {
                    Debug.Log("出现了重复棋子");
                }
            }
            else
            {
                Debug.Log("棋子出错");
            }
        }
        // Must exist at that path, or GetComponent is called on null and throws.
        bugtext = GameObject.Find("/Canvas/bugText").GetComponent<Text>();

        // Starts the idle shake; isShake is still false here, so there is no reset first.
        ItemShakeAnim();

        switch (aOne)
        {
            case 1:
                rotateImagGo = GameObject.Find("/Canvas/BG/RotateImg1Panel");
                break;
            case 2:
                rotateImagGo = GameObject.Find("/Canvas/BG/RotateImg2Panel");
                break;
            case 3:
                rotateImagGo = GameObject.Find("/Canvas/BG/RotateImg3Panel");
                break;
            default:
                break;
        }

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // If the isChuiZi是否使用锤子 flag is set, a press on any piece clears it, closes its glow,
        // re-enables tools and sets TimePause时间暂停 to 0, even when this piece can't be dragged.
        if (DaoJuManager.Instance.isChuiZi是否使用锤子)
        {
            DaoJuManager.Instance.isChuiZi是否使用锤子 = false;
            DaoJuManager.Instance.CloseChuiZiClickGuangYun();
            DaoJuManager.Instance.BeginDaoJu可以使用道具();

            GamePref.sInstance.TimePause时间暂停 = 0;
        }
        DaoJuManager.Instance.HideHszText();//鼠标按下时，应该立刻隐藏回收站的文字

        // Recorded on every press, including one rejected by the checks below.
        dragIndexX = transform.position.x * 100;
        dragIndexY = transform.position.y * 100;
        bugtext.text = "-2";

        // A press is accepted only with no merge running (IsTouch正在融合中 == 0, set to 1 by a
        // placement), the group allowed by isYunXu是否允许被拖拽方法, and IsHui回到原来位置 unset. A rejected
        // press leaves isClickDown false, so OnDrag ignores it.
        if (GamePref.sInstance.IsTouch正在融合中 == 0 && DontDestroy.Instance.isYunXu是否允许被拖拽方法(aOne) && !DontDestroy.Instance.IsHui回到原来位置)
        {

            isClickDown = true;

            Vector2 posOffset = eventData.position;

            Vector2 localPos = new Vector2();

            // Converts the screen point into canvas-local space using the press camera; if the
            // conversion fails, offset keeps its previous value.
            bool isRect = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, posOffset, eventData.enterEventCamera, out localPos);

            if (isRect)
            {
                // E.g. piece at (120, −300) and pointer at (100, −280) give an offset of (20,
                // −20).
                offset = pickItem.anchoredPosition - localPos;
            }
            GamePool.MusicDian点击棋子();
            // Lifts the group and records sibling offsets before any drag frame uses them.
            ClickDown点击();
        }

    }

    public void OnDrag(PointerEventData eventData)
    {
        if (GamePref.sInstance.IsTouch正在融合中 == 0 && isClickDown && DontDestroy.Instance.isYunXu是否允许被拖拽方法(aOne) && !DontDestroy.Instance.IsHui回到原来位置)
        {
            Vector2 posOffset = eventData.position;
            Vector2 localPos = new Vector2();
            bool isRect = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, posOffset, eventData.enterEventCamera, out localPos);

            // Distance from the recorded press point on each axis; 60 units on either axis starts
            // the drag, and after that isIndexDrag keeps it going regardless of distance.
            float muX = Mathf.Abs(localPos.x - dragIndexX);
            float muY = Mathf.Abs(localPos.y - dragIndexY);

            if (muX >= 60 || muY >= 60 || isIndexDrag)
            {
                isDrag = true;
                if (rotateImagGo.gameObject.activeSelf)
                {
                    isrotateimg = true;
                    rotateImagGo.gameObject.SetActive(false);
                }
                isIndexDrag = true;
                if (isRect)
                {

                    // E.g. pointer (0, 0), offset (20, −20) and offsetCenter (50, 0) put the piece
                    // at (70, 180) once the 200-unit lift is added.
                    pickItem.anchoredPosition = (localPos + offset + offsetCenter + offsetDragY);
                }
                transform.DOLocalMoveZ(-100, 0);
                // Runs every drag frame: lays out siblings, re-checks the grid, and updates the
                // shadow or the 回收站 feedback.
                ClickDrag拖拽();
            }

        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Clears the drag latch first, whatever happens next.
        isIndexDrag = false;

        DontDestroy.Instance.AllCanClick();

        // While IsHui回到原来位置 is set, release does nothing more, and a panel hidden by the drag
        // stays hidden.
        if (!DontDestroy.Instance.IsHui回到原来位置)
        {
            if (isrotateimg)
            {
                rotateImagGo.gameObject.SetActive(true);
            }

            ClickUp松开();
        }


    }

    public void ClickDown点击()
    {

        // Outside rotate mode, this piece and each found sibling are lifted 15 units as press
        // feedback. In rotate mode nothing moves and the lift is zero, so ClickUp松开 subtracts
        // nothing.
        if (!SlotPanel.Instance.isRotate)
        {
            offsetClick不旋转的点击 = new Vector2(0, 15);
            pickItem.anchoredPosition = pickItem.anchoredPosition + offsetClick不旋转的点击;

            for (int i = 1; i <= aTwo; i++)
            {
                if (i != aThree)
                {
                    string name = string.Format("{0}{1}{2}", aOne, aTwo, i);
                    if (GameObject.Find(name) != null)
                    {
                        GameObject go = GameObject.Find(name);
                        go.transform.GetComponent<RectTransform>().anchoredPosition = go.transform.GetComponent<RectTransform>().anchoredPosition + offsetClick不旋转的点击;

                    }
                }
            }
        }
        else
        {
            offsetClick不旋转的点击 = new Vector2(0, 0);
        }

        // Offsets are taken after the lift, which moved every found piece equally. E.g. a sibling
        // at (100, 15) and this piece at (0, 15) store (100, 0).
        for (int i = 1; i <= aTwo; i++)
        {
            if (i != aThree)
            {
                string name = string.Format("{0}{1}{2}", aOne, aTwo, i);
                if (GameObject.Find(name) != null)
                {
                    GameObject go = GameObject.Find(name);

                    offsetWithOther[i - 1] = go.transform.GetComponent<RectTransform>().anchoredPosition - pickItem.anchoredPosition;
                }
            }
        }

    }

    public void ClickDrag拖拽()
    {
        // Stops the shake so the fixed 1.25 drag scale isn't changed by a running tween.
        seq.Kill();
        transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);

        // Siblings are spaced by their stored offsets × 1.25 so the group spreads with the
        // enlarged scale: an offset of (100, 0) puts the sibling 125 units right of this piece.
        for (int i = 1; i <= aTwo; i++)
        {
            if (i != aThree)
            {
                string name = string.Format("{0}{1}{2}", aOne, aTwo, i);
                if (GameObject.Find(name) != null)
                {
                    GameObject go = GameObject.Find(name);
                    go.transform.GetComponent<RectTransform>().anchoredPosition = offsetWithOther[i - 1] * 1.25f + pickItem.anchoredPosition;
                    go.transform.DOLocalMoveZ(-100, 0);
                    go.transform.GetComponent<Item>().seq.Kill();
                    go.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
                }
            }
        }

        // The isCanPut values used below are read right after this GameManager call.
        GameManager.Instance.SetItem广播判断能否放置棋子();

        // The group can land only if this piece and every found sibling can; a sibling that isn't
        // found doesn't block.
        if (isCanPut)
        {
            for (int i = 1; i <= aTwo; i++)
            {
                if (i != aThree)
                {
                    string name = string.Format("{0}{1}{2}", aOne, aTwo, i);
                    if (GameObject.Find(name) != null)
                    {
                        GameObject go = GameObject.Find(name);
                        if (!go.transform.GetComponent<Item>().isCanPut)
                        {
                            isCanPut = false;
                        }
                    }
                }
            }
            // Builds shadowName in index order, with this piece's entry taken from its own
            // setName; a sibling that isn't found leaves its previous entry.
            if (isCanPut)
            {
                for (int i = 1; i <= aTwo; i++)
                {
                    if (i != aThree)
                    {
                        string name = string.Format("{0}{1}{2}", aOne, aTwo, i);
                        if (GameObject.Find(name) != null)
                        {
                            GameObject go = GameObject.Find(name);
                            shadowName[i - 1] = go.transform.GetComponent<Item>().setName;
                        }
                    }
                    else
                    {
                        shadowName[i - 1] = setName;
                    }
                }
                GameManager.Instance.SetShadow设置阴影(shadowName);
            }
            else
            {
                GameManager.Instance.CloseShadow();
            }
        }
        else
        {
            // Reached only when this piece itself can't land. Over the 回收站 position the group is
            // shrunk there; elsewhere the LJ回收站GO panel's scale goes back to 1. A group blocked
            // only by a sibling just closes the shadow.
            if (DaoJuHuiShou.Instance.IsHszPos是否在回收站的位置())
            {
                HuiShouZhan回收站触发();
            }
            else
            {
                GameObject panel = GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ回收站GO");
                panel.transform.localScale = Vector3.one;
            }
            GameManager.Instance.CloseShadow();
        }

    }

    public void ClickUp松开()
    {
        // Tap path: the press passed the checks and never crossed the drag threshold.
        if (!isDrag && isClickDown)
        {
            // Outside rotate mode the tap only undoes the 15-unit lift and shakes. This piece
            // subtracts the lift, while siblings are set back to their stored localPos.
            if (!SlotPanel.Instance.isRotate)
            {
                pickItem.anchoredPosition = pickItem.anchoredPosition - offsetClick不旋转的点击;
                ItemShakeAnim();

                for (int i = 1; i <= aTwo; i++)
                {
                    if (i != aThree)
                    {
                        string name = string.Format("{0}{1}{2}", aOne, aTwo, i);
                        if (GameObject.Find(name) != null)
                        {
                            GameObject go = GameObject.Find(name);
                            go.transform.GetComponent<RectTransform>().anchoredPosition = go.transform.GetComponent<Item>().localPos;
                            go.transform.GetComponent<Item>().ItemShakeAnim();
                        }
                    }
                }
            }
            else
            {
                // Rotate mode: each found piece of the group, this one included, is tweened to the
                // next point around the group's center. Single-piece groups and taps during a
                // running move don't rotate.
                for (int i = 1; i <= aTwo; i++)
                {
                    string name = string.Format("{0}{1}{2}", aOne, aTwo, i);
                    if (GameObject.Find(name) != null)
                    {
                        GameObject go = GameObject.Find(name);
                        float rotateParam5x = 0;
                        float rotateParam5y = 0;

                        Sequence seq = DOTween.Sequence();

                        if (isRotate && aTwo != 1)
                        {
                            // Mode 0 uses four points 0.4 world units from the center. A piece on
                            // the center's row goes up if it is left of the center and down
                            // otherwise; a piece off that row goes right if above and left if
                            // below. So left → top → right → bottom → left. E.g. center (1, 2) and
                            // a piece at (0.6, 2) go to (1, 2.4).
                            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)//6
                            {
                                switch (aOne)
                                {
                                    case 1:
                                        rotateParam5x = CreateItem.Instance.rotate1x;
                                        rotateParam5y = CreateItem.Instance.rotate1y;
                                        break;
                                    case 2:
                                        rotateParam5x = 0;
                                        rotateParam5y = CreateItem.Instance.rotate1y;
                                        break;
                                    case 3:
                                        rotateParam5x = -CreateItem.Instance.rotate1x;
                                        rotateParam5y = CreateItem.Instance.rotate1y;
                                        break;
                                    default:
                                        break;
                                }
                                // The 0.01 tolerance absorbs float error left by earlier tweens.
                                if (Mathf.Abs(go.transform.position.y - (rotateParam5y / 100)) < 0.01f)
                                {
                                    if (go.transform.position.x < rotateParam5x / 100)
                                    {
                                        // PrependCallback clears isRotate when the sequence
                                        // starts, and AppendCallback sets it again after the 0.1 s
                                        // DOMove.
                                        seq.PrependCallback(() =>
                                        {
                                            isRotate = false;
                                        }).Append(go.transform.DOMove(new Vector3(rotateParam5x / 100, rotateParam5y / 100 + 0.4f, 0), 0.1f)).AppendCallback(() =>
                                        {
                                            isRotate = true;
                                        });
                                    }
                                    else
                                    {
                                        seq.PrependCallback(() =>
                                        {
                                            isRotate = false;
                                        }).Append(go.transform.DOMove(new Vector3(rotateParam5x / 100, rotateParam5y / 100 - 0.4f, 0), 0.1f)).AppendCallback(() =>
                                        {
                                            isRotate = true;
                                        });
                                    }
                                }
                                else
                                {
                                    if (go.transform.position.y > rotateParam5y / 100)
                                    {
                                        seq.PrependCallback(() =>
                                        {
                                            isRotate = false;
                                        }).Append(go.transform.DOMove(new Vector3(rotateParam5x / 100 + 0.4f, rotateParam5y / 100, 0), 0.1f)).AppendCallback(() =>
                                        {
                                            isRotate = true;
                                        });
                                    }
                                    else
                                    {
                                        seq.PrependCallback(() =>
                                        {
                                            isRotate = false;
                                        }).Append(go.transform.DOMove(new Vector3(rotateParam5x / 100 - 0.4f, rotateParam5y / 100, 0), 0.1f)).AppendCallback(() =>
                                        {
                                            isRotate = true;
                                        });
                                    }
                                }
                                scorePos = transform.position - new Vector3(rotateParam5x / 100, rotateParam5y / 100, 0);
                            }
                            else//4
                            {
                                // The other mode uses six points around the center at distance
                                // 0.38 (0.19² + 0.3290895² ≈ 0.38²). The cases move left → upper
                                // left → upper right → right → lower right → lower left → left.
                                // E.g. center (0, 0) and a piece at (−0.38, 0) go to (−0.19,
                                // 0.3290895).
                                switch (aOne)
                                {
                                    case 1:
                                        rotateParam5x = CreateItem.Instance.rotate1x;
                                        rotateParam5y = CreateItem.Instance.rotate1y;
                                        break;
                                    case 2:
                                        rotateParam5x = 0;
                                        rotateParam5y = CreateItem.Instance.rotate1y;
                                        break;
                                    case 3:
                                        rotateParam5x = -CreateItem.Instance.rotate1x;
                                        rotateParam5y = CreateItem.Instance.rotate1y;
                                        break;
                                    default:
                                        break;
                                }
                                if (go.transform.position.x < rotateParam5x / 100)
                                {
                                    if (Mathf.Abs(go.transform.position.y - (rotateParam5y / 100)) < 0.01f)
                                    {
                                        seq.PrependCallback(() =>
                                        {
                                            isRotate = false;
                                        }).Append(go.transform.DOMove(new Vector3(rotateParam5x / 100 - 0.19f, rotateParam5y / 100 + 0.3290895f, 0), 0.1f)).AppendCallback(() =>
                                        {
                                            isRotate = true;
                                        });
                                    }
                                    else if (go.transform.position.y > rotateParam5y / 100)
                                    {
                                        seq.PrependCallback(() =>
                                        {
                                            isRotate = false;
                                        }).Append(go.transform.DOMove(new Vector3(rotateParam5x / 100 + 0.19f, rotateParam5y / 100 + 0.3290895f, 0), 0.1f)).AppendCallback(() =>
                                        {
                                            isRotate = true;
                                        });
                                    }
                                    else
                                    {
                                        seq.PrependCallback(() =>
                                        {
                                            isRotate = false;
                                        }).Append(go.transform.DOMove(new Vector3(rotateParam5x / 100 - 0.38f, rotateParam5y / 100, 0), 0.1f)).AppendCallback(() =>
                                        {
                                            isRotate = true;
                                        });
                                    }
                                }
                                else if (Mathf.Abs(go.transform.position.y - (rotateParam5y / 100)) < 0.01f)
                                {
                                    // Reached only when x ≥ center x: a piece on the center row
                                    // (the right point) moves to lower right.
                                    seq.PrependCallback(() =>
                                    {
                                        isRotate = false;
                                    }).Append(go.transform.DOMove(new Vector3(rotateParam5x / 100 + 0.19f, rotateParam5y / 100 - 0.3290895f, 0), 0.1f)).AppendCallback(() =>
                                    {
                                        isRotate = true;
                                    });
                                }
                                else if (go.transform.position.y > rotateParam5y / 100)
                                {
                                    seq.PrependCallback(() =>
                                    {
                                        isRotate = false;
                                    }).Append(go.transform.DOMove(new Vector3(rotateParam5x / 100 + 0.38f, rotateParam5y / 100, 0), 0.1f)).AppendCallback(() =>
                                    {
                                        isRotate = true;
                                    });
                                }
                                else
                                {
                                    seq.PrependCallback(() =>
                                    {
                                        isRotate = false;
                                    }).Append(go.transform.DOMove(new Vector3(rotateParam5x / 100 - 0.19f, rotateParam5y / 100 - 0.3290895f, 0), 0.1f)).AppendCallback(() =>
                                    {
                                        isRotate = true;
                                    });
                                }
                                scorePos = transform.position - new Vector3(rotateParam5x / 100, rotateParam5y / 100, 0);
                            }
                            // Waits out the 0.1 s move, then stores the new rest position so later
                            // snap-backs use the rotated layout. It runs on this component, not on
                            // the moved piece's.
                            StartCoroutine(localPosTime(go));
                            go.transform.GetComponent<Item>().ItemShakeAnim();

                            // Sets only the z component of the rotation quaternion to zero.
                            Quaternion q = go.transform.rotation;
                            q.z = 0;
                            go.transform.rotation = q;
                        }
                    }
                }
            }
            // The tap is handled: a later press that is ignored (a merge running, the slot
            // locked) must not end as a tap again.
            isClickDown = false;
        }
        // Drag release: closes the shadow, then decides placement at the final position.
        if (isDrag)
        {
            GameManager.Instance.CloseShadow();
            GameManager.Instance.SetItem广播判断能否放置棋子();
            bugtext.text = "isdrag";
            if (isCanPut)
            {
                for (int j = 1; j <= aTwo; j++)
                {
                    if (j != aThree)
                    {
                        string name = string.Format("{0}{1}{2}", aOne, aTwo, j);
                        if (GameObject.Find(name) != null)
                        {
                            GameObject go = GameObject.Find(name);
                            Item goItem = go.transform.GetComponent<Item>();
                            if (!goItem.isCanPut)
                            {
                                isCanPut = false;
                            }
                        }
                    }
                }
            }

            // Placement commits: the group's rotate panel is hidden, ReArray撤回数组 runs for this
            // group, and IsTouch正在融合中 = 1 blocks new presses and drags until it is set back to 0.
            if (isCanPut)
            {
                switch (aOne)
                {
                    case 1:
                        GameObject.Find("/Canvas/BG/RotateImg1Panel").gameObject.SetActive(false);
                        break;
                    case 2:
                        GameObject.Find("/Canvas/BG/RotateImg2Panel").gameObject.SetActive(false);
                        break;
                    case 3:
                        GameObject.Find("/Canvas/BG/RotateImg3Panel").gameObject.SetActive(false);
                        break;
                    default:
                        break;
                }

                GameManager.Instance.ReArray撤回数组(aOne);

                GamePref.sInstance.IsTouch正在融合中 = 1;
                DaoJuManager.Instance.StopDaoJu停止道具使用();



                // Siblings are placed before this piece. SetItem放置棋子 removes the Item component
                // with Destroy, which takes effect after the frame, so the calls after it still
                // run.
                for (int s = 1; s <= aTwo; s++)
                {
                    if (s != aThree)
                    {
                        string name = string.Format("{0}{1}{2}", aOne, aTwo, s);
                        if (GameObject.Find(name) != null)
                        {
                            GameObject go = GameObject.Find(name);
                            go.transform.GetComponent<Item>().SetItem放置棋子();
                        }
                    }
                }
                SetItem放置棋子();
                // GameManager is then given the placed count (aTwo) and runs its follow-up steps
                // in this order.
                GameManager.Instance.BlockNum放上块的数量(aTwo);
                GameManager.Instance.ItemPuthou棋子放置之后();
                GameManager.Instance.Is判断是否能够相加();
            }
            else//返回原位置
            {
                bugtext.text = "cantput";

                // Over the 回收站 position the drop goes to HuiShouZhan回收站删除, which may delete the
                // group or open another scene.
                if (DaoJuHuiShou.Instance.IsHszPos是否在回收站的位置())
                {
                    GamePool.Music垃圾箱();
                    HuiShouZhan回收站删除();
                }
                else
                {
                    // Otherwise the whole group snaps back to its stored rest positions at scale
                    // 1, and both input flags are cleared for the next press.
                    ItemShakeAnim();
                    GamePool.Music棋子回到原位();
                    pickItem.anchoredPosition = localPos;
                    pickItem.localScale = new Vector3(1, 1, 1);
                    if (base.gameObject != null)
                    {
                        for (int i = 1; i <= aTwo; i++)
                        {
                            if (i != aThree)
                            {
                                string name = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                if (GameObject.Find(name) != null)
                                {
                                    GameObject go = GameObject.Find(name);
                                    go.transform.GetComponent<RectTransform>().anchoredPosition = go.transform.GetComponent<Item>().localPos;
                                    go.transform.localScale = new Vector3(1, 1, 1);
                                    go.transform.GetComponent<Item>().ItemShakeAnim();
                                }
                            }
                        }
                    }

                    isDrag = false;
                    isClickDown = false;
                }
            }
        }

    }
    /// <summary>
    /// Decides whether this one piece can land at its current anchoredPosition and, if so, stores
    /// the cell in setName. Distances to the SlotPanel reference offsets are taken as absolute
    /// values, so a point on either side gives the same index. They are divided by the cell pitch
    /// and rounded with Mathf.Round, which sends .5 to the even integer.
    /// </summary>
    public void isCanSetItem判断能否放下()
    {
        // Mode 0 uses a 100-unit pitch on both axes: dx = 130 gives x = 1, dx = 160 gives x = 2,
        // and dx = 250 gives x = 2 (rounded to even).
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            float offsetx = 0;
            float offsety = 0;
            int x = 0;
            int y = 0;
            offsetx = Mathf.Abs(pickItem.anchoredPosition.x - SlotPanel.Instance.offsetX距离中心偏移量);
            offsety = Mathf.Abs(pickItem.anchoredPosition.y - SlotPanel.Instance.offsetY距离中心偏移量);

            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                x = (int)Mathf.Round(Mathf.Abs(offsetx / 100));
                y = (int)Mathf.Round(Mathf.Abs(offsety / 100));
            }
            else
            {
                x = (int)Mathf.Round(Mathf.Abs(offsetx / 47.5f));
                y = (int)Mathf.Round(Mathf.Abs(offsety / 82.2724f));
            }


            // Rows must be below arrayX and columns below arrayY, inside the box of
            // SetBianJie设置边界; only a cell holding 0 is accepted.
            if (y < arrayX && x < arrayY && SetBianJie设置边界())
            {
                //如果在边界之内  
                if (GameManager.Instance.darray[y, x] != 0 || GameManager.Instance.darray[y, x] == 12)
                {
                    isCanPut = false;
                }
                else
                {
                    isCanPut = true;

                    // Index without a prefix, row-major: y = 2 and x = 3 with arrayY = 7 give
                    // "17".
                    setName = string.Format("{0}", (y) * arrayY + x);
                }
            }
            else
            {
                isCanPut = false;
            }
        }
        else
        {
            // Other mode: rows use a pitch of 82.2724 and columns 47.5, with fixed limits of 11
            // rows and 17 columns. A cell holding 0 or 12 goes on to the tests below.
            var offsetY = Mathf.Abs(pickItem.anchoredPosition.y - SlotPanel.Instance.offsetY距离中心偏移量);//纵移动
            int ymax为y中心 = (int)Mathf.Round(Mathf.Abs(offsetY / 82.2724f));

            var offsetX = Mathf.Abs(pickItem.anchoredPosition.x - SlotPanel.Instance.offsetX距离中心偏移量);
            float tempXve = (offsetX / 47.5f);
            int xmaxvalue = (int)Mathf.Round(Mathf.Abs(offsetX / 47.5f));

            if (ymax为y中心 < 11 && xmaxvalue < 17 && SetBianJie设置边界())
            {
                //如果在边界之内
                if (GameManager.Instance.darray[ymax为y中心, xmaxvalue] == 0 || GameManager.Instance.darray[ymax为y中心, xmaxvalue] == 12)
                {
                    // Left of the reference (signed dx < 0), the column is forced to 0, and only a
                    // 12 there rejects.
                    if (pickItem.anchoredPosition.x - SlotPanel.Instance.offsetX距离中心偏移量 < 0)
                    {
                        xmaxvalue = 0;
                        if (GameManager.Instance.darray[ymax为y中心, xmaxvalue] == 12)
                        {
                            isCanPut = false;
                        }
                        else
                        {
                            isCanPut = true;
                            setName = string.Format("{0}", (ymax为y中心) * arrayY + xmaxvalue);
                        }
                    }
                    else if (GameManager.Instance.darray[ymax为y中心, xmaxvalue] == 12)
                    {
                        // A rounded column holding 12 is swapped for its neighbour on the side
                        // where the exact position lies. |dx| = 100 gives 2.105, which rounds to 2
                        // with a fraction ≥ 0, so column 3. |dx| = 90 gives 1.895, which rounds to
                        // 2 with a fraction < 0, so column 1. The neighbour must be within 0–16
                        // and hold 0.
                        if ((tempXve - xmaxvalue) >= 0)
                        {
                            xmaxvalue += 1;
                        }
                        else
                        {
                            xmaxvalue -= 1;
                        }

                        if (xmaxvalue >= 0 && xmaxvalue < 17)
                        {
                            if (GameManager.Instance.darray[ymax为y中心, xmaxvalue] != 0)
                            {
                                isCanPut = false;
                            }
                            else
                            {
                                isCanPut = true;
                                setName = string.Format("{0}", (ymax为y中心) * arrayY + xmaxvalue);
                            }
                        }
                        else
                        {
                            isCanPut = false;
                        }
                    }
                    else
                    {
                        isCanPut = true;
                        setName = string.Format("{0}", (ymax为y中心) * arrayY + xmaxvalue);
                    }

                }
                else
                {
                    isCanPut = false;
                }
            }
            else
            {
                isCanPut = false;
            }
        }

    }

    /// <summary>
    /// Commits this one piece to the board cell under it. It recomputes the cell the way the grid
    /// checks do, reparents the piece under the matching slot object, writes darray and carray, and
    /// swaps the Item component for NewItem.
    /// </summary>
    public void SetItem放置棋子()
    {
        GamePool.Music放置棋子();

        float offsetx = 0;
        float offsety = 0;
        int x = 0;
        int y = 0;

        float pickItem尺寸x = 90;
        float pickItem尺寸y = 90;

        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            offsetx = Mathf.Abs(pickItem.anchoredPosition.x - SlotPanel.Instance.offsetX距离中心偏移量);
            offsety = Mathf.Abs(pickItem.anchoredPosition.y - SlotPanel.Instance.offsetY距离中心偏移量);
        }
        else
        {
            offsetx = Mathf.Abs(pickItem.anchoredPosition.x - SlotPanel.Instance.offsetX距离中心偏移量);
            offsety = Mathf.Abs(pickItem.anchoredPosition.y - SlotPanel.Instance.offsetY距离中心偏移量);
        }
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            pickItem尺寸x = 90;
            pickItem尺寸y = 90;
            x = (int)Mathf.Round(Mathf.Abs(offsetx / 100));
            y = (int)Mathf.Round(Mathf.Abs(offsety / 100));
        }
        else
        {
            pickItem尺寸x = 90;
            pickItem尺寸y = 90;

            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                x = (int)Mathf.Round(Mathf.Abs(offsetx / 47.5f));
                y = (int)Mathf.Round(Mathf.Abs(offsety / 82.2724f));
            }
            else
            {
                x = (int)Mathf.Round(Mathf.Abs(offsetx / 47.5f));
                y = (int)Mathf.Round(Mathf.Abs(offsety / 82.2724f));
            }

            float tempXve = (offsetx / 47.5f);
            // Repeats the 12-neighbour step of the grid check, so the same column is chosen as in
            // the check.
            if (GameManager.Instance.darray[y, x] == 12)
            {
                if ((tempXve - x) >= 0)
                {
                    x += 1;
                }
                else
                {
                    x -= 1;
                }
            }
        }

        // Slot objects are found by the name "slot" followed by row × arrayY + column; if none
        // matches, nothing below runs and the piece stays where it is.
        GameObject go = GameObject.Find(string.Format("slot{0}", (y) * arrayY + x));


        if (go != null)
        {
            // Run by GameManager: this component is destroyed below, which would stop the
            // coroutine before the effect's shrink step.
            GameManager.Instance.StartCoroutine(ItemLizi棋子粒子效果(go));
            // Renaming takes the piece out of the three-digit name lookups used by the group
            // loops.
            this.name = "item";

            transform.SetParent(go.transform);
            pickItem.localPosition = new Vector3(0, 0, -30);
            pickItem.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            pickItem.sizeDelta = new Vector2(pickItem尺寸x, pickItem尺寸y);

            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                // Mode 0 turns the first child; the other mode tilts the whole piece.
                pickItem.transform.GetChild(0).transform.DORotate(new Vector3(-90, 90, 0), 0);
            }
            else
            {
                pickItem.transform.DORotate(new Vector3(10, 0, 0), 0);
            }

            // Marks the cell with 1 and stores the value parsed from the first child's name, which
            // must be an integer. Row and column are appended to GameManager's lists in matching
            // order.
            GameManager.Instance.darray[y, x] = 1;
            GameManager.Instance.carray[y, x] = int.Parse(transform.GetChild(0).name);
            GameManager.Instance.listRow存储当前棋子位置.Add(y);
            GameManager.Instance.listCol存储当前棋子位置.Add(x);

            this.gameObject.AddComponent<NewItem>();
            // isPutAndShake makes a still-running shake reset to the placed 1.2 scale when
            // ItemShakeAnim kills it.
            isPutAndShake = true;
            ItemShakeAnim();

            // ItemPos is removed at once; the Item component is removed at the end of the frame.
            DestroyImmediate(transform.GetComponent<ItemPos>());
            Destroy(transform.GetComponent<Item>());
        }
    }
    /// <summary>
    /// Spawns the placement effect at the slot. StartCoroutine runs this body up to the first yield
    /// immediately, so the child name and canvas are read before the piece is renamed, reparented
    /// and its Item removed. After the yield, only the effect object is touched.
    /// </summary>
    private IEnumerator ItemLizi棋子粒子效果(GameObject go)
    {
        GameObject flizi = null;
        // The first child's name, 1 to 7, picks one of seven pooled effects.
        switch (int.Parse(transform.GetChild(0).name))
        {
            case 1:
                flizi = GamePool.ItemF放置效果1(this);
                break;
            case 2:
                flizi = GamePool.ItemF放置效果2(this);
                break;
            case 3:
                flizi = GamePool.ItemF放置效果3(this);
                break;
            case 4:
                flizi = GamePool.ItemF放置效果4(this);
                break;
            case 5:
                flizi = GamePool.ItemF放置效果5(this);
                break;
            case 6:
                flizi = GamePool.ItemF放置效果6(this);
                break;
            case 7:
                flizi = GamePool.ItemF放置效果7(this);
                break;
        }

        flizi.transform.SetParent(canvas.transform);
        flizi.gameObject.ddexSetLayer把父Layer赋给本对象及其子孙();
        flizi.transform.localScale = Vector3.one;
        // Placed 0.2 world units below the slot's center, at z −7.
        flizi.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - 0.2f, -7);
        // The effect's first child shrinks from 0.5 s to 1.0 s; the object itself is destroyed at
        // 1.5 s.
        Destroy(flizi.gameObject, 1.5f);

        yield return new WaitForSeconds(0.5f);
        flizi.transform.GetChild(0).transform.DOScale(Vector3.zero, 0.5f);
    }

    /// <summary>
    /// Same occupancy test as the mode-0 branch of isCanSetItem, applied in both modes with each
    /// mode's pitch. It has no 12-neighbour step and doesn't set setName; it only updates isCanPut.
    /// </summary>
    public void GetLocalArray获取所对的数组()
    {
        float offsetx = 0;
        float offsety = 0;
        int x = 0;
        int y = 0;
        offsetx = Mathf.Abs(pickItem.anchoredPosition.x - SlotPanel.Instance.offsetX距离中心偏移量);
        offsety = Mathf.Abs(pickItem.anchoredPosition.y - SlotPanel.Instance.offsetY距离中心偏移量);

        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            x = (int)Mathf.Round(Mathf.Abs(offsetx / 100));
            y = (int)Mathf.Round(Mathf.Abs(offsety / 100));
        }
        else
        {
            x = (int)Mathf.Round(Mathf.Abs(offsetx / 47.5f));
            y = (int)Mathf.Round(Mathf.Abs(offsety / 82.2724f));
        }

        if (y < arrayX && x < arrayY && SetBianJie设置边界())
        {
            //如果在边界之内  
            if (GameManager.Instance.darray[y, x] != 0 || GameManager.Instance.darray[y, x] == 12)
            {
                isCanPut = false;
            }
            else
            {
                isCanPut = true;
            }
        }
        else
        {
            isCanPut = false;
        }
    }


    /// <summary>
    /// 框上边界为600，框下边界为-600，框左边为-450，框右边为450
    /// </summary>
    /// <returns></returns>
    public bool SetBianJie设置边界()
    {
        // Edges count as inside: x = 450 passes, x = 450.1 fails.
        if (pickItem.anchoredPosition.x < -450 ||
            pickItem.anchoredPosition.x > 450 ||
            pickItem.anchoredPosition.y > 600 ||
            pickItem.anchoredPosition.y < -600)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Same decision as the other-mode branch of isCanSetItem, but setName gets the "slot" prefix,
    /// matching the slot object names SetItem放置棋子 looks up.
    /// </summary>
    public void LSetArray六边形设置数组()
    {
        var offsetY = Mathf.Abs(pickItem.anchoredPosition.y - SlotPanel.Instance.offsetY距离中心偏移量);//纵移动
        int ymax为y中心 = (int)Mathf.Round(Mathf.Abs(offsetY / 82.2724f));

        var offsetX = Mathf.Abs(pickItem.anchoredPosition.x - SlotPanel.Instance.offsetX距离中心偏移量);
        float tempXve = (offsetX / 47.5f);
        int xmaxvalue = (int)Mathf.Round(Mathf.Abs(offsetX / 47.5f));

        if (ymax为y中心 < 11 && xmaxvalue < 17 && SetBianJie设置边界())
        {
            //如果在边界之内
            if (GameManager.Instance.darray[ymax为y中心, xmaxvalue] == 0 || GameManager.Instance.darray[ymax为y中心, xmaxvalue] == 12)
            {
                if (pickItem.anchoredPosition.x - SlotPanel.Instance.offsetX距离中心偏移量 < 0)
                {
                    xmaxvalue = 0;
                    if (GameManager.Instance.darray[ymax为y中心, xmaxvalue] == 12)
                    {
                        isCanPut = false;
                    }
                    else
                    {
                        isCanPut = true;
                        setName = string.Format("slot{0}", (ymax为y中心) * arrayY + xmaxvalue);
                    }
                }
                else if (GameManager.Instance.darray[ymax为y中心, xmaxvalue] == 12)
                {
                    if ((tempXve - xmaxvalue) >= 0)
                    {
                        xmaxvalue += 1;
                    }
                    else
                    {
                        xmaxvalue -= 1;
                    }

                    if (xmaxvalue >= 0 && xmaxvalue < 17)
                    {
                        if (GameManager.Instance.darray[ymax为y中心, xmaxvalue] != 0)
                        {
                            isCanPut = false;
                        }
                        else
                        {
                            isCanPut = true;
                            setName = string.Format("slot{0}", (ymax为y中心) * arrayY + xmaxvalue);
                        }
                    }
                    else
                    {
                        isCanPut = false;
                    }
                }
                else
                {
                    isCanPut = true;
                    setName = string.Format("slot{0}", (ymax为y中心) * arrayY + xmaxvalue);
                }
            }
            else
            {
                isCanPut = false;
            }
        }
        else
        {
            isCanPut = false;
        }
    }



    /// <summary>
    /// Feedback while the group is dragged over the 回收站 position: the LJ回收站GO panel grows to 1.2,
    /// and the group shrinks to 0.625 scale, 75 units lower, at local z −300. It runs every drag
    /// frame there without piling up, because OnDrag and ClickDrag拖拽 set fresh positions and scales
    /// before each call.
    /// </summary>
    public void HuiShouZhan回收站触发()
    {
        GameObject panel = GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ回收站GO");
        // Kill(true) completes the running panel sequence before killing it, so its end values are
        // applied before the 1.2 scale is set.
        DaoJuAnimation.Instance.hszSeq.Kill(true);
        panel.transform.localScale = Vector3.one * 1.2f;
        for (int i = 1; i <= aTwo; i++)
        {
            string name = string.Format("{0}{1}{2}", aOne, aTwo, i);
            if (i != aThree)
            {
                if (GameObject.Find(name) != null)
                {
                    GameObject go = GameObject.Find(name);
                    // Offsets × 0.625 keep the group's shape at the reduced size: an offset of
                    // (100, 0) becomes 62.5 units.
                    go.transform.GetComponent<RectTransform>().anchoredPosition = offsetWithOther[i - 1] * 0.625f + pickItem.anchoredPosition - new Vector2(0, 75);
                    go.transform.DOLocalMoveZ(-300, 0);
                    go.transform.localScale = new Vector3(0.625f, 0.625f, 0.625f);
                }
            }
        }
        transform.localScale = Vector3.one * 0.625f;
        pickItem.anchoredPosition = pickItem.anchoredPosition - new Vector2(0, 75);
        transform.DOLocalMoveZ(-300, 0);


    }

    /// <summary>
    /// Handles a drop on the 回收站 position. While HSZDaoJu回收站道具问号 is 0, the drop sets it to 1 and
    /// opens the "Help1" scene instead of deleting. After that, a positive HSZ回收站道具数量 deletes the
    /// group at once. With none left, a rewarded ad is shown, or the "Shop" scene opens with
    /// TimePause时间暂停 = 1 when no ad is ready.
    /// </summary>
    public void HuiShouZhan回收站删除()
    {

        if (GamePref.sInstance.HSZ回收站道具数量 > 0)
        {
            if (GamePref.sInstance.HSZDaoJu回收站道具问号 == 0)
            {
                GamePref.sInstance.HSZDaoJu回收站道具问号 = 1;
                DaoJuManager.Instance.hszwenhao.gameObject.SetActive(false);
                DontDestroy.Instance.isMainComeInHelp = false;
                DontDestroy.Instance.GameComeInHelpIndex = 1;
                DaoJuManager.Instance.HSZ回到原位();
                RENLAVO.DDLoadLevel.PushScene("Help1");
            }
            else
            {
                GameManager.Instance.ReArray撤回数组(aOne);
                GameManager.Instance.isDaoJu是否是回收站撤销 = true;
                GameManager.Instance.isDaoJu是否是道具撤销 = false;
                DaoJuManager.Instance.BeginCX可以使用撤销道具();
                HSZDes回收站删除棋子();
            }
        }
        else
        {
            if (GamePref.sInstance.HSZDaoJu回收站道具问号 == 0)
            {
                GamePref.sInstance.HSZDaoJu回收站道具问号 = 1;
                DaoJuManager.Instance.hszwenhao.gameObject.SetActive(false);
                DontDestroy.Instance.isMainComeInHelp = false;
                DontDestroy.Instance.GameComeInHelpIndex = 1;
                DaoJuManager.Instance.HSZ回到原位();
                RENLAVO.DDLoadLevel.PushScene("Help1");
            }
            else
            {
                if (!RENLAVO.DDAd.sInstance.RewardAdIsReady())
                {
                    GamePref.sInstance.TimePause时间暂停 = 1;

                    DaoJuManager.Instance.HSZ回到原位();
                    DontDestroy.Instance.isgamecomeinshop = true;
                    RENLAVO.DDLoadLevel.PushScene("Shop");
                }
                else
                {
                    // On a successful ad the count is raised by one before HSZDes回收站删除棋子 takes one
                    // away, so it ends unchanged. On failure only HSZ回到原位 is called.
                    RENLAVO.DDAd.sInstance.RewardAdShow((bool aSuccess) => 
                    {
                        if (!aSuccess)
                        {
                            DaoJuManager.Instance.HSZ回到原位();
                            return;
                        }
                        GamePref.sInstance.HSZ回收站道具数量 += 1;
                        GameManager.Instance.ReArray撤回数组(aOne);
                        GameManager.Instance.isDaoJu是否是回收站撤销 = true;
                        GameManager.Instance.isDaoJu是否是道具撤销 = false;
                        DaoJuManager.Instance.BeginCX可以使用撤销道具();
                        HSZDes回收站删除棋子();
                    });
                }
            }
        }
    }

    /// <summary>
    /// Deletes the group: spends one HSZ回收站道具数量, tweens each piece to DaoJu回收框 over 0.2 s and
    /// destroys it as the tween ends. It then resets this group's item list to one random value and
    /// asks CreateItem for a replacement in the same group.
    /// </summary>
    public void HSZDes回收站删除棋子()
    {

        GamePref.sInstance.HSZ回收站道具数量 -= 1;

        DontDestroy.Instance.ShowProp显示道具状态(1);

        if (base.gameObject != null)
        {
            for (int i = 1; i <= aTwo; i++)
            {
                if (i != aThree)
                {
                    string name = string.Format("{0}{1}{2}", aOne, aTwo, i);
                    if (GameObject.Find(name) != null)
                    {
                        GameObject go = GameObject.Find(name);
                        go.transform.DOMove(GameObject.Find("/Canvas/BG/LJ回收站Panel/DaoJu回收框").transform.position, 0.2f);
                        Destroy(go.gameObject, 0.2f);
                    }
                }
            }
        }

        // Random.Range with int arguments excludes the upper bound, so gailv is 1 to 6.
        int gailv = UnityEngine.Random.Range(1, 7);
        switch (aOne)
        {
            case 1:
                CreateItem.Instance.ItemArray1.Clear();
                CreateItem.Instance.ItemArray1.Add(gailv);
                CreateItem.Instance.ItemArray形状1 = 0;
                GameObject.Find("/Canvas/BG/RotateImg1Panel").gameObject.SetActive(false);
                break;
            case 2:
                CreateItem.Instance.ItemArray2.Clear();
                CreateItem.Instance.ItemArray2.Add(gailv);
                CreateItem.Instance.ItemArray形状2 = 0;
                GameObject.Find("/Canvas/BG/RotateImg2Panel").gameObject.SetActive(false);
                break;
            case 3:
                CreateItem.Instance.ItemArray3.Clear();
                CreateItem.Instance.ItemArray3.Add(gailv);
                CreateItem.Instance.ItemArray形状3 = 0;
                GameObject.Find("/Canvas/BG/RotateImg3Panel").gameObject.SetActive(false);
                break;
            default:
                break;
        }
        transform.DOMove(GameObject.Find("/Canvas/BG/LJ回收站Panel/DaoJu回收框").transform.position, 0.2f);
        GameObject panel = GameObject.Find("/Canvas/BG/LJ回收站Panel/LJ回收站GO");
        panel.transform.localScale = Vector3.one;
        // The replacement is created while this piece still exists; this piece is destroyed 0.2 s
        // later, after its tween.
        CreateItem.Instance.CreateItem创建棋子(1, aOne, gailv);

        Destroy(this.gameObject, 0.2f);
    }

    /// <summary>
    /// Restarts the idle shake. If a shake is still running, it is killed and the scale it left
    /// mid-way is reset first: to 1.2 right after placement, otherwise to 1. The new shake lasts 1
    /// s, with strength 0.3 per axis, vibrato 10 and randomness 90, and clears isShake when it
    /// ends.
    /// </summary>
    public void ItemShakeAnim()
    {
        if (isShake)
        {
            seq.Kill();
            if (isPutAndShake)
            {
                transform.localScale = Vector3.one * 1.2f;
                isPutAndShake = false;
            }
            else
            {
                transform.localScale = Vector3.one;
            }
        }
        isShake = true;
        seq = DOTween.Sequence();
        seq.Append(transform.DOShakeScale(1f, new Vector3(0.3f, 0.3f, 0.3f), 10, 90)).AppendCallback(() =>
        {
            isShake = false;
        });
    }

    /// <summary>
    /// Restores the stored rest position and scale 1; localPos has no z, so local z becomes 0.
    /// </summary>
    public void HSZItem回到原来位置()
    {
        transform.localPosition = localPos;
        transform.localScale = Vector3.one;
    }

    /// <summary>
    /// The 0.1 s wait matches the rotation tween time, so the stored position is the rotated one.
    /// </summary>
    IEnumerator localPosTime(GameObject go)
    {
        yield return new WaitForSeconds(0.1f);
        go.transform.GetComponent<Item>().localPos = go.transform.localPosition;
    }
}
