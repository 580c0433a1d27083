/*
 * Lets the player press, drag and drop a single piece or a linked pair of pieces onto their slots,
 * and tap a linked pair to turn it around a fixed centre. Start fixes that centre (ax, ay) and, by
 * this object's name, picks the partner piece (go), its own slot name and its start height.
 * OnPointerDown records the grab offset, OnDrag moves the piece and its partner at 1.25 scale, and
 * OnPointerUp then rotates the pair on a tap, places both pieces through IsCanPutItem and SetItem,
 * or sends both back to localPos with a shake. Instances read and write each other's fields (seq,
 * isPut, localPos, the drag flag), and HelpManager.Instance flags both gate input and receive the
 * results.
 */
using RENLAVO;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
public class HelpItem : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>
    /// Rect used to turn screen points into canvas-local points; placement effects are also
    /// parented to it.
    /// </summary>
    private RectTransform canvas;
    /// <summary>
    /// Lift applied on press to a single piece, (0, 15), and taken off again on a tap release; zero
    /// for a pair.
    /// </summary>
    private Vector2 offsetClick不旋转的点击;
    /// <summary>
    /// Piece's anchored position minus the pointer's local point at press, so dragging keeps the
    /// grab point under the finger.
    /// </summary>
    private Vector2 offset;
    private Vector2 offsetCenter;
    /// <summary>
    /// Keeps the dragged piece 200 canvas units above the pointer.
    /// </summary>
    private Vector2 offsetDragY;
    private RectTransform pickItem;
    /// <summary>
    /// Partner's anchored position relative to this piece at press; OnDrag scales it by 1.25 to
    /// match the enlarged pieces.
    /// </summary>
    private Vector2 offsetWithOtherPos;
    private int aOne;
    private int aTwo;
    private int aThree;
    private bool isRotate;
    /// <summary>
    /// Together with isDrag, tells a tap from a drag in OnPointerUp; both are cleared at the end of
    /// every release.
    /// </summary>
    private bool isClickDown;
    private bool isDrag;
    /// <summary>
    /// Result of the last IsCanPutItem call; the partner's copy is read when a pair is released.
    /// </summary>
    public bool isPut;
    /// <summary>
    /// Whether a drag may move the piece; a pair starts locked and localpos当前位置 updates this after
    /// each rotation.
    /// </summary>
    private bool isDrag是否旋转之后可以拖动 = true;
    /// <summary>
    /// Partner's name; slot names are "slot" plus a piece name, so item1 uses slotitem1.
    /// </summary>
    private string spName;
    private string thName;
    /// <summary>
    /// Current shake sequence; killed when a drag starts, including by the partner, and replaced by
    /// ItemShakeAnim.
    /// </summary>
    private Sequence seq;
    private bool isShake;
    /// <summary>
    /// Set on placement so an interrupted shake snaps back to the placed scale of 1.2 rather than
    /// 1.
    /// </summary>
    private bool isPutAndShake;
    /// <summary>
    /// World coordinates of rotateImg, the centre every rotation turns around.
    /// </summary>
    private float ax;
    private float ay;
    /// <summary>
    /// Partner piece, or null when this piece is used alone.
    /// </summary>
    private GameObject go;
    private GameObject rotaImg;
    private float axx;
    private float ayy;
    /// <summary>
    /// Slot that matched in IsCanPutItem; SetItem parents the piece to it.
    /// </summary>
    private string setname;
    /// <summary>
    /// Home local position, restored on a failed drop and refreshed after each rotation.
    /// </summary>
    public Vector2 localPos;

    private void Start()
    {
        canvas = GameObject.Find("Canvas").GetComponent<RectTransform>();
        pickItem = GetComponent<RectTransform>();
        rotaImg = GameObject.Find("rotateImg");
        // rotateImg is moved to the point returned for (0.5, 0.2), and ax and ay keep that point's
        // coordinates.
        rotaImg.transform.position = DDPositionAt.getPositionAtDivice100(0.5f, 0.2f, true);
        ax = DDPositionAt.getPositionAtDivice100(0.5f, 0.2f, true).x;
        ay = DDPositionAt.getPositionAtDivice100(0.5f, 0.2f, true).y;
        // The two pieces mirror each other: each names the other as partner, and the start offset
        // flips sign, so item1 gets ayy 0.438786 and item2 gets -0.438786.
        if (name == "item1")
        {
            thName = "item1";
            spName = "item2";
            axx = -0.25335f;
            ayy = 0.438786f;
        }
        else
        {
            thName = "item2";
            spName = "item1";
            axx = 0.25335f;
            ayy = -0.438786f;
        }
        go = GameObject.Find(spName);
        // go is kept only when the found object's name is five characters long, as "item1" and
        // "item2" are; otherwise the piece acts alone.
        if (go != null)
        {
            if (go.name.Length != 5)
            {
                go = null;
            }
        }
        // In the square layout (value 0) the piece starts level with the centre; in the other
        // layout with isrotItem set, it is shifted by ayy, so item1 sits 0.438786 above the centre
        // and item2 the same distance below.
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            transform.position = new Vector2(transform.position.x, ay);
        }
        else
        {
            if (!HelpManager.Instance.isrotItem)
            {
                transform.position = new Vector2(transform.position.x, ay);
            }
            else
            {
                transform.position = new Vector2(transform.position.x, ay + ayy);
            }
        }
        // Taken after the height change, so a failed drop returns the piece to the adjusted spot.
        localPos = transform.localPosition;
        seq = DOTween.Sequence();
        offsetDragY = new Vector2(0, 200);
        if (go != null)
        {
            // A pair can't be dragged until a rotation puts item1 in the allowed spot.
            isDrag是否旋转之后可以拖动 = false;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // When isBombRot is false the press is ignored and isClickDown stays false, so the release
        // can't count as a tap.
        if (HelpManager.Instance.isBombRot)
        {
            GamePool.MusicDian点击棋子();
            isClickDown = true;
            Vector2 screenPoint = eventData.position;
            Vector2 localPoint = new Vector2();
            // If the point misses the canvas rect, offset keeps its previous value.
            bool hit = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, screenPoint, eventData.enterEventCamera, out localPoint);
            if (hit)
            {
                offset = pickItem.anchoredPosition - localPoint;
            }
            // A single piece lifts 15 units to show it was picked; a pair stays put because a tap
            // on it rotates it.
            if (go == null)
            {
                offsetClick不旋转的点击 = new Vector2(0, 15);
                pickItem.anchoredPosition += offsetClick不旋转的点击;
            }
            else
            {
                offsetClick不旋转的点击 = new Vector2(0, 0);
            }
            if (go != null)
            {
                go = GameObject.Find(spName);
                // Gap to the partner is captured at press so OnDrag can keep the pair together.
                offsetWithOtherPos = go.transform.GetComponent<RectTransform>().anchoredPosition - pickItem.anchoredPosition;
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (HelpManager.Instance.isBombRot && isDrag是否旋转之后可以拖动)
        {
            // Child 1 of the parent's fifth child is hidden while a pair is dragged and shown
            // again on release unless the pair is placed.
            if (go != null && transform.parent.GetChild(4).GetChild(1).gameObject.activeSelf)
            {
                transform.parent.GetChild(4).GetChild(1).gameObject.SetActive(false);
            }
            isDrag = true;
            Vector2 screenPoint = eventData.position;
            Vector2 localPoint = new Vector2();
            bool hit = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, screenPoint, eventData.enterEventCamera, out localPoint);
            if (hit)
            {
                // Example: pointer at (100, 50) with offset (-10, 20) puts the piece at (90, 270),
                // 200 above the grab point.
                pickItem.anchoredPosition = localPoint + offset + offsetCenter + offsetDragY;

            }
            // The piece is brought forward to z -200 at once, its shake stopped and its scale
            // enlarged to 1.25.
            transform.DOLocalMoveZ(-200, 0);
            seq.Kill();
            transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
            if (go != null)
            {
                go = GameObject.Find(spName);
                // Example: a gap of (80, 0) at press puts the partner 100 units to the right while
                // both are enlarged.
                go.transform.GetComponent<RectTransform>().anchoredPosition = offsetWithOtherPos * 1.25f + pickItem.anchoredPosition;
                go.transform.DOLocalMoveZ(-200, 0);
                go.transform.GetComponent<HelpItem>().seq.Kill();
                go.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // A press with no drag is a tap: a single piece drops its lift and shakes, while a pair
        // rotates.
        if (!isDrag && isClickDown)
        {
            if (go == null)
            {
                pickItem.anchoredPosition -= offsetClick不旋转的点击;
                ItemShakeAnim();
            }
            else
            {
                if (!transform.parent.GetChild(4).GetChild(1).gameObject.activeSelf)
                {
                    transform.parent.GetChild(4).GetChild(1).gameObject.SetActive(true);
                }
                // Each tap moves both pieces a quarter turn in the square layout around (ax, ay)
                // at radius 0.56. Level left goes to top, level right to bottom, above goes right,
                // below goes left. Each piece's move gets a new sequence, as in Item, so the two
                // 0.1 s moves run together.
                for (int i = 1; i < 3; i++)
                {
                    GameObject item;
                    item  = GameObject.Find($"item{i}");
                    Sequence seq = DOTween.Sequence();
                    if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                    {
                        if (Mathf.Abs(item.transform.position.y - ay) < 0.01f)
                        {
                            if (item.transform.position.x < ax)
                            {
                                seq.PrependCallback(() =>
                                {
                                    isRotate = false;
                                }).Append(item.transform.DOMove(new Vector3(ax, ay + 0.56f, 0), 0.1f)).AppendCallback(() =>
                                {
                                    isRotate = true;
                                });
                            }
                            else
                            {
                                seq.PrependCallback(() =>
                                {
                                    isRotate = false;
                                }).Append(item.transform.DOMove(new Vector3(ax, ay - 0.56f, 0), 0.1f)).AppendCallback(() =>
                                {
                                    isRotate = true;
                                });
                            }
                        }
                        else
                        {
                            if (item.transform.position.y > ay)
                            {
                                seq.PrependCallback(() =>
                                {
                                    isRotate = false;
                                }).Append(item.transform.DOMove(new Vector3(ax + 0.56f, ay, 0), 0.1f)).AppendCallback(() =>
                                {
                                    isRotate = true;
                                });
                            }
                            else
                            {
                                seq.PrependCallback(() =>
                                {
                                    isRotate = false;
                                }).Append(item.transform.DOMove(new Vector3(ax - 0.56f, ay, 0), 0.1f)).AppendCallback(() =>
                                {
                                    isRotate = true;
                                });
                            }
                        }
                    }
                    else
                    {
                        // Here the six spots lie 0.5067 from (ax, ay), 60 degrees apart, since
                        // 0.25335² + 0.438786² ≈ 0.5067². Each tap moves a piece one spot: level
                        // left to upper left, upper left to upper right, upper right to level
                        // right, level right to lower right, lower right to lower left, lower left
                        // to level left. A y within 0.01 of ay counts as level.
                        if (item.transform.position.x < ax)
                        {
                            if (Mathf.Abs(item.transform.position.y - ay) < 0.01f)
                            {
                                seq.PrependCallback(() =>
                                {
                                    isRotate = false;
                                }).Append(item.transform.DOMove(new Vector3(ax - 0.25335f, ay + 0.438786f, 0), 0.1f)).AppendCallback(() =>
                                {
                                    isRotate = true;
                                });
                            }
                            else
                            {
                                if (item.transform.position.y > ay)
                                {
                                    seq.PrependCallback(() =>
                                    {
                                        isRotate = false;
                                    }).Append(item.transform.DOMove(new Vector3(ax + 0.25335f, ay + 0.438786f, 0), 0.1f)).AppendCallback(() =>
                                    {
                                        isRotate = true;
                                    });
                                }
                                else
                                {
                                    seq.PrependCallback(() =>
                                    {
                                        isRotate = false;
                                    }).Append(item.transform.DOMove(new Vector3(ax - 0.5067f, ay, 0), 0.1f)).AppendCallback(() =>
                                    {
                                        isRotate = true;
                                    });
                                }
                            }
                        }
                        else
                        {
                            if (Mathf.Abs(item.transform.position.y - ay) < 0.01f)
                            {
                                seq.PrependCallback(() =>
                                {
                                    isRotate = false;
                                }).Append(item.transform.DOMove(new Vector3(ax + 0.25335f, ay - 0.438786f, 0), 0.1f)).AppendCallback(() =>
                                {
                                    isRotate = true;
                                });
                            }
                            else
                            {
                                if (item.transform.position.y > ay)
                                {
                                    seq.PrependCallback(() =>
                                    {
                                        isRotate = false;
                                    }).Append(item.transform.DOMove(new Vector3(ax + 0.5067f, ay, 0), 0.1f)).AppendCallback(() =>
                                    {
                                        isRotate = true;
                                    });
                                }
                                else
                                {
                                    seq.PrependCallback(() =>
                                    {
                                        isRotate = false;
                                    }).Append(item.transform.DOMove(new Vector3(ax - 0.25335f, ay - 0.438786f, 0), 0.1f)).AppendCallback(() =>
                                    {
                                        isRotate = true;
                                    });
                                }
                            }
                        }
                    }
                    // The coroutine runs on each piece but reads the piece's position only after
                    // 0.1 s. That is when its move has ended.
                    StartCoroutine(item.transform.GetComponent<HelpItem>().localpos当前位置());

                }
            }
        }
        else
        {
            // On a drag release the pair's hidden child is shown before the fit test; it is hidden
            // again only if placement succeeds.
            if (go != null && !transform.parent.GetChild(4).GetChild(1).gameObject.activeSelf)
            {
                transform.parent.GetChild(4).GetChild(1).gameObject.SetActive(true);
            }
            // A pair is placed only if both pieces fit; the partner failing clears this piece's
            // isPut too.
            IsCanPutItem($"slot{thName}");
            if (isPut)
            {
                if (go != null)
                {
                    go = GameObject.Find(spName);
                    go.transform.GetComponent<HelpItem>().IsCanPutItem(string.Format("slot{0}", spName));
                    if (!go.transform.GetComponent<HelpItem>().isPut)
                    {
                        isPut = false;
                    }
                }
                if (isPut)
                {
                    if (go != null && transform.parent.GetChild(4).GetChild(1).gameObject.activeSelf)
                    {
                        transform.parent.GetChild(4).GetChild(1).gameObject.SetActive(false);
                    }
                    SetItem();
                    if (go != null)
                    {
                        go = GameObject.Find(spName);
                        go.transform.GetComponent<HelpItem>().SetItem();
                    }
                    // In this layout a rotated pair records its orientation: index 1 when item1
                    // ends right of x 0 or item2 ends left of it, otherwise 2.
                    if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 1 && go != null && HelpManager.Instance.isrotItem)
                    {
                        if (this.name == "item1")
                        {
                            if (transform.position.x > 0)
                            {
                                HelpManager.Instance.isrotIndex = 1;
                            }
                            else
                            {
                                HelpManager.Instance.isrotIndex = 2;
                            }
                        }
                        else
                        {
                            if (transform.position.x > 0)
                            {
                                HelpManager.Instance.isrotIndex = 2;
                            }
                            else
                            {
                                HelpManager.Instance.isrotIndex = 1;
                            }
                        }
                    }
                    HelpManager.Instance.itemF放置后();
                }
                else
                {
                    // A failed fit returns both pieces to their localPos at scale 1 and shakes
                    // them.
                    transform.localScale = Vector3.one;
                    transform.localPosition = localPos;
                    GamePool.Music棋子回到原位();
                    ItemShakeAnim();
                    if (go != null)
                    {
                        go = GameObject.Find(spName);
                        go.transform.localPosition = go.transform.GetComponent<HelpItem>().localPos;
                        go.transform.GetComponent<HelpItem>().ItemShakeAnim();
                        go.transform.localScale = Vector3.one;
                    }

                }
            }
            else
            {
                transform.localScale = Vector3.one;
                transform.localPosition = localPos;
                GamePool.Music棋子回到原位();
                ItemShakeAnim();
                if (go != null)
                {
                    go = GameObject.Find(spName);
                    go.transform.localPosition = go.transform.GetComponent<HelpItem>().localPos;
                    go.transform.GetComponent<HelpItem>().ItemShakeAnim();
                    go.transform.localScale = Vector3.one;
                }
            }
        }
        isDrag = false;
        isClickDown = false;
    }
    /// <summary>
    /// Fits when the piece is within 0.7 world units of the slot's centre on both axes. Example:
    /// piece at (1.2, -0.5) and slot at (1.0, 0.0) give j 0.2 and o 0.5, so it fits. With isrotItem
    /// set, the other slot is tried next, so a rotated pair can land in swapped slots. On failure
    /// setname keeps its old value.
    /// </summary>
    public void IsCanPutItem(string slotname)
    {

        GameObject item1 = GameObject.Find(slotname);

        float j = Mathf.Abs(pickItem.position.x - item1.transform.position.x);
        float o = Mathf.Abs(pickItem.position.y - item1.transform.position.y);
        if (j <= 0.7f && o <= 0.7f)
        {
            isPut = true;
            setname = slotname;
        }
        else
        {
            isPut = false;
            if (HelpManager.Instance.isrotItem)
            {
                if (slotname == "slotitem1")
                {
                    slotname = "slotitem2";
                }
                else
                {
                    slotname = "slotitem1";
                }
                GameObject item11 = GameObject.Find(slotname);

                j = Mathf.Abs(pickItem.position.x - item11.transform.position.x);
                o = Mathf.Abs(pickItem.position.y - item11.transform.position.y);
                if (j <= 0.7f && o <= 0.7f)
                {

                    isPut = true;
                    setname = slotname;
                }
                else
                {
                    isPut = false;

                }
            }
        }
    }

    /// <summary>
    /// Parents the piece to the slot in setname at local (0, 0, -10) and scale 1.2, then turns it
    /// over 1 s to 0 or (10, 0, 0) depending on the layout.
    /// </summary>
    public void SetItem()
    {
        GamePool.Music放置棋子();
        GameObject item1 = GameObject.Find(string.Format(setname));
        transform.SetParent(item1.transform);
        transform.localPosition = new Vector3(0, 0, -10);
        transform.localScale = Vector3.one * 1.2f;
        Vector3 v3;
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            v3 = Vector3.zero;
        }
        else
        {
            v3 = new Vector3(10, 0, 0);
        }
        transform.DORotate(v3, 1f);
        if (name == "item1")
        {

        }
        else
        {
            // Placing item2 resets the effect counter, so after the increment in ItemLizi棋子粒子效果
            // its placement always plays the first effect.
            HelpManager.Instance.FangZhiIndex = 0;
        }
        // Consumed by ItemShakeAnim only if a shake is already running when the next shake starts.
        isPutAndShake = true;
        ItemShakeAnim();
        ItemLizi棋子粒子效果(this.gameObject);
    }

    private void ItemLizi棋子粒子效果(GameObject go)
    {
        GameObject item = null;
        // The counter is increased before the switch: 1 plays effect 1, 2 plays effect 6, and 3 or
        // 4 play effect 5.
        HelpManager.Instance.FangZhiIndex += 1;
        switch (HelpManager.Instance.FangZhiIndex)
        {
            case 1:
                item = GamePool.ItemF放置效果1(this);
                break;
            case 2:
                item = GamePool.ItemF放置效果6(this);
                break;
            case 3:
                item = GamePool.ItemF放置效果5(this);
                break;
            case 4:
                item = GamePool.ItemF放置效果5(this);
                break;
        }
        item.transform.SetParent(canvas.transform);
        item.ddexSetLayer把父Layer赋给本对象及其子孙();
        item.transform.localScale = Vector3.one;
        item.transform.GetChild(0).transform.localScale = Vector3.one * 1.5f;
        // The effect sits 0.5 below the piece at z -8.5 and is destroyed after 0.5 s.
        item.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - 0.5f, -8.5f);
        Destroy(item.gameObject, 0.5f);
    }

    /// <summary>
    /// A running shake is killed and the scale is snapped back first, to 1.2 just after placement
    /// and to 1 otherwise, so a new shake never starts from a shaken scale. Then a 1 s scale shake
    /// runs with strength 0.3, vibrato 10 and randomness 90, and isShake is cleared when it ends.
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
        seq.Append(transform.DOShakeScale(1, new Vector3(0.3f, 0.3f, 0.3f), 10, 90))
           .AppendCallback(() =>
           {
               isShake = false;
           });
    }

    /// <summary>
    /// Waits the 0.1 s a rotation move takes, then stores each piece's new localPos; only item1
    /// goes on to decide drag permission.
    /// </summary>
    public IEnumerator localpos当前位置()
    {
        yield return new WaitForSeconds(0.1f);
        localPos = transform.localPosition;
        if (name == "item1")
        {
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                // Square layout: dragging is allowed only when item1 ends at exactly x 0 above the
                // centre; isRotClick is always set to the opposite value.
                if (transform.position.x == 0 && transform.position.y > ay)
                {
                    HelpManager.Instance.isRotClick = false;
                    isDrag是否旋转之后可以拖动 = true;
                }
                else
                {
                    HelpManager.Instance.isRotClick = true;
                    isDrag是否旋转之后可以拖动 = false;
                }
            }
            else
            {
                // Other layout: dragging is allowed only when item1 ends level with rotateImg,
                // within 0.001.
                if (Mathf.Abs(transform.position.y - rotaImg.transform.position.y) < 0.001f)
                {
                    HelpManager.Instance.isRotClick = false;
                    isDrag是否旋转之后可以拖动 = true;
                }
                else
                {
                    HelpManager.Instance.isRotClick = true;
                    isDrag是否旋转之后可以拖动 = false;
                }
            }
            if (go != null)
            {
                // item2 gets the same permission, so both pieces of a pair unlock or lock
                // together.
                GameObject.Find("item2").GetComponent<HelpItem>().isDrag是否旋转之后可以拖动 = isDrag是否旋转之后可以拖动;
            }
            // HelpManager's two tweens are killed before rot手指 is called.
            HelpManager.Instance.tweener.Kill();
            HelpManager.Instance.tweenertaptext.Kill();
            HelpManager.Instance.rot手指();
        }
    }
}
