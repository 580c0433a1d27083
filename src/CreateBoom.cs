/*
 * Turns a random eligible board cell into a bomb, an obstacle or a collectible item, and plays the
 * spin-and-swap animation and writes the board-array updates that go with it. Each routine scans
 * GameManager's grids for cells whose darray is 1 and whose carray isn't 7. It collects them in
 * the shared darrayList, slotXList and slotYList, picks one at random, builds the piece under the
 * matching "slot" object, then clears those lists. The bomb and obstacle coroutines stop tool use
 * through DaoJuManager first, and restore it with IsTouch正在融合中 reset to 0 after placing their
 * piece. Obstacles are refused by ZhangAi不重复 when a nearby obstacle was made from the same colour,
 * which zhangAiarray remembers per cell.
 */
using System.Collections;
using System.Collections.Generic;
using RENLAVO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CreateBoom : MonoBehaviour
{
    private static CreateBoom _instance;
    /// <summary>
    /// Flattened slot numbers of the candidate cells, row times arrayY plus column, matching the
    /// "slot" object names; e.g. with arrayY 7, cell (2,3) gives 17 and is found as "slot17".
    /// </summary>
    public List<int> darrayList = new List<int>();
    public List<int> carrayList = new List<int>();
    /// <summary>
    /// Row and column of each candidate, kept in the same order as darrayList so one random index
    /// addresses all three lists.
    /// </summary>
    public List<int> slotXList = new List<int>();
    public List<int> slotYList = new List<int>();
    int arrayX, arrayY;//保存数组的长度
    /// <summary>
    /// Candidate index chosen by ZhangAi不重复 and read by the obstacle coroutine right after that
    /// call.
    /// </summary>
    private int ran不重复;
    /// <summary>
    /// Set by ZhangAi不重复: true when the chosen cell must not become an obstacle.
    /// </summary>
    private bool isChongFu;
    /// <summary>
    /// Per cell, the carray colour an obstacle was made from, 0 elsewhere; it only counts where
    /// GameManager's zarray is also 1.
    /// </summary>
    private int[,] zhangAiarray;
    private int chongfuNum重复次数;
    bool isFirst = true;
    /// <summary>
    /// Looks up the component on the scene object named "BG" on first use and caches it for later
    /// calls.
    /// </summary>
    public static CreateBoom Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("BG").GetComponent<CreateBoom>();
            }

            return _instance;
        }
    }

    private void Update()
    {
    }

    void Start()
    {
        // Board size comes from GamePref; until Start has run both stay 0, so every scan below
        // finds no candidate.
        arrayX = GamePref.sInstance.Array数组X;
        arrayY = GamePref.sInstance.Array数组Y;
        zhangAiarray = new int[arrayX, arrayY];
        for (var a = 0; a < arrayX; a++)
        {
            for (var b = 0; b < arrayY; b++)
            {
                zhangAiarray[a, b] = 0;
            }
        }
    }

    public void Createboom产生炸弹()
    {
        // The flag is set before the coroutine starts, so it already holds during the coroutine's
        // 0.2-second wait.
        GameManager.Instance.isBombFanZhuan = true;
        StartCoroutine(Createboom产生炸弹Time());
    }

    public void CreateZA产生障碍()
    {
        StartCoroutine(CreateZA产生障碍Time());
    }
    
    public void CreateWP产生物品()
    {
        // CreateWP产生物品Time is a plain method, not a coroutine, so the item is placed within this
        // call.
        CreateWP产生物品Time();
    }

    public IEnumerator Createboom产生炸弹Time()
    {
        DaoJuManager.Instance.StopCX撤销道具的使用();
        // Every cell with darray 1 and carray not 7 becomes a candidate, stored as its slot
        // number, colour and coordinates.
        for (var a = 0; a < arrayX; a++)
        {
            for (var b = 0; b < arrayY; b++)
            {
                if (GameManager.Instance.darray[a, b] == 1)
                {
                    if (GameManager.Instance.carray[a, b] != 7)
                    {
                        darrayList.Add(a * arrayY + b);
                        carrayList.Add(GameManager.Instance.carray[a, b]);
                        slotXList.Add(a);
                        slotYList.Add(b);
                    }
                }
            }
        }

        yield return new WaitForSeconds(0.2f);
        GamePool.Music块翻转变炸弹变障碍块();
        if (darrayList.Count > 0)
        {
            // One random index, used alike in darrayList, slotXList and slotYList.
            int Ran = UnityEngine.Random.Range(0, darrayList.Count);
            float bombScale = 0;
            GameObject slotGo = GameObject.Find("slot" + darrayList[Ran]);
            // Child 1 of the slot is the piece shown there; it is destroyed so the bomb takes its
            // place.
            GameObject itemGo = slotGo.transform.GetChild(1).gameObject;
            Destroy(itemGo.gameObject);

            GameObject go;
            // IsLOrS value 0 selects the four-sided prefab and materials, any other value the
            // six-sided ones; the cell's carray colour is appended to the material name.
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {

                go = (GameObject) RENLAVO.DDResourcesDD.Load("Prefabs/4Bomb");
                go.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                    (Material) RENLAVO.DDResourcesDD.Load("Materials/四边形" +
                                                   GameManager.Instance.carray[slotXList[Ran],
                                                       slotYList[Ran]]);
                bombScale = 1.2f;
            }
            else
            {
                go = (GameObject) RENLAVO.DDResourcesDD.Load("Prefabs/6Bomb");
                go.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                    (Material) RENLAVO.DDResourcesDD.Load("Materials/六边形" +
                                                   GameManager.Instance.carray[slotXList[Ran],
                                                       slotYList[Ran]]);
                bombScale = 1.2f;
            }

            go = Instantiate(go);
            go.transform.SetParent(GameObject.Find("slot" + darrayList[Ran])
                .transform);
            go.ddexSetLayer把父Layer赋给本对象及其子孙();
            go.transform.localScale = Vector3.one * bombScale;
            go.transform.localPosition = new Vector3(0, 0, -40);
            // Spins one full turn around Y in 0.3 s; the six-sided branch first snaps rotation to
            // zero so the spin starts from a known angle.
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                go.transform.DORotate(new Vector3(0, 360, 0), 0.3F, RotateMode.FastBeyond360).SetEase(Ease.Linear);
            }
            else
            {
                go.transform.DORotate(new Vector3(0, 0, 0), 0f);
                go.transform.DORotate(new Vector3(0, 360, 0), 0.3F, RotateMode.FastBeyond360)
                    .SetEase(Ease.Linear);
            }

            // After 0.15 s, half the linear spin, the face material is swapped for the bomb
            // version of the same colour, so the change happens mid-turn.
            yield return new WaitForSeconds(0.15f);
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                go.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                    (Material) RENLAVO.DDResourcesDD.Load("Materials/4Bomb" +
                                                   GameManager.Instance.carray[slotXList[Ran],
                                                       slotYList[Ran]]);
            }
            else
            {
                go.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                    (Material) RENLAVO.DDResourcesDD.Load("Materials/6Bomb" +
                                                   GameManager.Instance.carray[slotXList[Ran],
                                                       slotYList[Ran]]);
            }

            // Once the spin ends the piece shakes; the six-sided piece is also tilted to 10
            // degrees on X at once.
            yield return new WaitForSeconds(0.15f);
            if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
            {
                go.transform.DOShakeScale(0.5f, (Vector3.one * 0.2f), 10, 90);
            }
            else
            {
                go.transform.DOShakeScale(0.5f, (Vector3.one * 0.2f), 10, 90);
                go.transform.DORotate(new Vector3(10, 0, 0), 0.0f, RotateMode.FastBeyond360).SetEase(Ease.Linear);
            }


            go.transform.name = "bomb";
            go.transform.GetChild(1).transform.GetComponent<Text>().text = "07";
            // darray becomes 2 and barray 7 for this cell, which keeps it out of later darray==1
            // scans; the board is then saved through DontDestroy.
            GameManager.Instance.darray[slotXList[Ran], slotYList[Ran]] = 2;
            GameManager.Instance.barray[slotXList[Ran], slotYList[Ran]] = 7;
            DontDestroy.Instance.ArrayCunChu棋盘存储();
            // Emptying darrayList also releases the obstacle coroutine, which waits for this list
            // to be empty.
            darrayList.Clear();
            slotXList.Clear();
            slotYList.Clear();
            GamePref.sInstance.IsTouch正在融合中 = 0;
            DaoJuManager.Instance.BeginDaoJu可以使用道具();
        }
        else
        {
            // No candidate: nothing is placed, but tool use and the IsTouch flag are restored all
            // the same.
            darrayList.Clear();
            slotXList.Clear();
            slotYList.Clear();
            GamePref.sInstance.IsTouch正在融合中 = 0;
            DaoJuManager.Instance.BeginDaoJu可以使用道具();
        }
    }

    /// <summary>
    /// 产生障碍
    /// </summary>
    public IEnumerator CreateZA产生障碍Time()
    {
        DaoJuManager.Instance.StopCX撤销道具的使用();
        yield return new WaitForSeconds(0.2f);
        // A bomb made in the same turn uses the same candidate lists until it clears them, so the
        // scan waits for it.
        while (darrayList.Count > 0)
        {
            yield return null;
        }
        GamePool.Music块翻转变炸弹变障碍块();
        for (var a = 0; a < arrayX; a++)
        {
            for (var b = 0; b < arrayY; b++)
            {
                if (GameManager.Instance.darray[a, b] == 1)
                {
                    if (GameManager.Instance.carray[a, b] != 7)
                    {
                        darrayList.Add(a * arrayY + b);
                        carrayList.Add(GameManager.Instance.carray[a, b]);
                        slotXList.Add(a);
                        slotYList.Add(b);
                    }
                }
            }
        }

        if (darrayList.Count > 0)
        {
            // Fills ran不重复 with the chosen index and isChongFu with the spacing result.
            ZhangAi不重复();
            // When the picked cell is too close to a same-coloured obstacle, no obstacle is
            // placed, and the candidate lists are cleared for the next scan.
            if (isChongFu)
            {
                darrayList.Clear();
                slotXList.Clear();
                slotYList.Clear();
                GamePref.sInstance.IsTouch正在融合中 = 0;
                DaoJuManager.Instance.BeginDaoJu可以使用道具();
            }
            else
            {
                int Ran = ran不重复;
                float bombScale = 0;
                GameObject slotGo = GameObject.Find("slot" + darrayList[Ran]);
                GameObject itemGo = slotGo.transform.GetChild(1).gameObject;
                Destroy(itemGo.gameObject);

                GameObject go;
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                {
                    go = (GameObject) RENLAVO.DDResourcesDD.Load("Prefabs/4ZhangAi");
                    go.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                        (Material) RENLAVO.DDResourcesDD.Load("Materials/四边形" +
                                                       GameManager.Instance.carray[slotXList[Ran],
                                                           slotYList[Ran]]);

                    bombScale = 1.2f;
                }
                else
                {
                    go = (GameObject) RENLAVO.DDResourcesDD.Load("Prefabs/6ZhangAi");
                    go.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                        (Material) RENLAVO.DDResourcesDD.Load("Materials/六边形" +
                                                       GameManager.Instance.carray[slotXList[Ran],
                                                           slotYList[Ran]]);

                    bombScale = 1.2f;
                }

                go = Instantiate(go);
                go.transform.SetParent(GameObject.Find("slot" + darrayList[Ran])
                    .transform);
                go.ddexSetLayer把父Layer赋给本对象及其子孙();
                go.transform.localScale = Vector3.one * bombScale;
                go.transform.localPosition = new Vector3(0, 0, -40);

                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                {
                    go.transform.DORotate(new Vector3(0, 360, 0), 0.3F, RotateMode.FastBeyond360).SetEase(Ease.Linear);
                }
                else
                {
                    go.transform.DORotate(new Vector3(0, 0, 0), 0f);
                    go.transform.DORotate(new Vector3(0, 360, 0), 0.3F, RotateMode.FastBeyond360)
                        .SetEase(Ease.Linear);
                }

                // Mid-spin the face becomes the plain obstacle material, whose name carries no
                // colour.
                yield return new WaitForSeconds(0.15f);
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                {
                    go.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                        (Material) RENLAVO.DDResourcesDD.Load("Materials/4障碍块");
                }
                else
                {
                    go.transform.GetChild(0).transform.GetComponent<MeshRenderer>().material =
                        (Material) RENLAVO.DDResourcesDD.Load("Materials/6障碍块");
                }

                yield return new WaitForSeconds(0.15f);
                if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
                {
                    go.transform.DOShakeScale(0.5f, (Vector3.one * 0.2f), 10, 90);
                }
                else
                {
                    go.transform.DOShakeScale(0.5f, (Vector3.one * 0.2f), 10, 90);
                    go.transform.DORotate(new Vector3(10, 0, 0), 0.0f, RotateMode.FastBeyond360).SetEase(Ease.Linear);
                }

                go.transform.name = "ZA";

                // After the animation the obstacle is moved to z -30.
                go.transform.localPosition = new Vector3(0, 0, -30);
                // The ZhangAiItem and zhangAiarray keep the cell's original colour before carray
                // is set to 0; darray 3 takes the cell out of later scans, and zarray 1 marks it
                // for ZhangAi不重复.
                go.AddComponent<ZhangAiItem>().za障碍翻转值 = GameManager.Instance.carray[slotXList[Ran], slotYList[Ran]];
                zhangAiarray[slotXList[Ran], slotYList[Ran]] = GameManager.Instance.carray[slotXList[Ran], slotYList[Ran]];
                GameManager.Instance.darray[slotXList[Ran], slotYList[Ran]] = 3;
                GameManager.Instance.carray[slotXList[Ran], slotYList[Ran]] = 0;
                GameManager.Instance.zarray[slotXList[Ran], slotYList[Ran]] = 1;
                darrayList.Clear();
                slotXList.Clear();
                slotYList.Clear();
                RENLAVO.DDLog.Log("融合完毕？");
                GamePref.sInstance.IsTouch正在融合中 = 0;
                DaoJuManager.Instance.BeginDaoJu可以使用道具();
            }
        }
    }

    /// <summary>
    /// Picks a random candidate and sets isChongFu when any cell in a window around it has zarray 1
    /// and the same colour in zhangAiarray. Four-sided boards check rows x-3 to x+2 and columns y-3
    /// to y+1, six-sided boards rows x-3 to x+2 and columns y-4 to y+3, cut at the board edges.
    /// E.g. four-sided, cell (1,5) on an 8x8 board: i starts at -2, is raised to 0, so rows 0 to 3
    /// and columns 2 to 6 are checked.
    /// </summary>
    public void ZhangAi不重复()
    {
        ran不重复 = UnityEngine.Random.Range(0, darrayList.Count);
        // This local flag hides the field of the same name; the field is written only after both
        // loops finish.
        bool isChongFu = false;
        int ChongFuX = 0, ChongFuY = 0;
        ChongFuX = slotXList[ran不重复];
        ChongFuY = slotYList[ran不重复];
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            for (int i = ChongFuX - 3; i < Mathf.Min(ChongFuX + 3, arrayX); i++)
            {
                for (int j = ChongFuY - 3; j < Mathf.Min(ChongFuY + 2, arrayY); j++)
                {
                    // The loops stop at the board's last row and column; a start below 0 is
                    // raised to 0.
                    if (i < 0)
                        i = 0;
                    if (i > arrayX - 1)
                        i = arrayX - 1;
                    if (j < 0)
                        j = 0;
                    if (j > arrayY - 1)
                        j = arrayY - 1;
                    if (GameManager.Instance.zarray[i, j] == 1 && GameManager.Instance.carray[ChongFuX, ChongFuY] ==
                        zhangAiarray[i, j])
                    {
                        isChongFu = true;
                    }
                }
            }
        }
        else
        {
            for (int i = ChongFuX - 3; i < Mathf.Min(ChongFuX + 3, arrayX); i++)
            {
                for (int j = ChongFuY - 4; j < Mathf.Min(ChongFuY + 4, arrayY); j++)
                {
                    if (i < 0)
                        i = 0;

                    if (i > arrayX - 1)
                        i = arrayX - 1;
                    if (j < 0)
                        j = 0;
                    if (j > arrayY - 1)
                        j = arrayY - 1;
                    if (GameManager.Instance.zarray[i, j] == 1 && GameManager.Instance.carray[ChongFuX, ChongFuY] ==
                        zhangAiarray[i, j])
                    {
                        isChongFu = true;
                    }
                }
            }
        }

        if (isChongFu)
        {
            this.isChongFu = true;
        }
        else
        {
            this.isChongFu = false;
        }
    }

    /// <summary>
    /// Places a collectible on a random cell with darray 1 and carray not 7 where neither warray
    /// nor warray撤销前 is 1.
    /// </summary>
    public void CreateWP产生物品Time()
    {
        for (var a = 0; a < arrayX; a++)
        {
            for (var b = 0; b < arrayY; b++)
            {
                if (GameManager.Instance.darray[a, b] == 1&& GameManager.Instance.carray[a, b] != 7)
                {
                    if (GameManager.Instance.warray[a, b] != 1&& GameManager.Instance.warray撤销前[a, b] != 1)
                    {
                        darrayList.Add(a * arrayY + b);
                        carrayList.Add(GameManager.Instance.carray[a, b]);
                        slotXList.Add(a);
                        slotYList.Add(b);
                    }
                    
                }
            }
        }
        if (darrayList.Count > 0)
        { int Ran = UnityEngine.Random.Range(0, darrayList.Count);
            float bombScale = 0;

            // Item type 1 loads the "nangua" prefab, any other value "feichuan"; both get the
            // offset (0,-18,0).
            int a = DontDestroy.Instance.CurrentWP当前物品类型;
            GameObject go;
            Vector3 weizhi;
            if (a ==1)
            {
                go = (GameObject) RENLAVO.DDResourcesDD.Load("Prefabs/nangua");
                bombScale = 1f;
                weizhi = new Vector3(0, -18, 0);
            }
            else
            {
                go = (GameObject) RENLAVO.DDResourcesDD.Load("Prefabs/feichuan");
                bombScale = 1f;
                weizhi = new Vector3(0, -18, 0);
            }

            go = Instantiate(go);
            // The item is first parented to the slot so the offset applies in slot space and the
            // slot's layer is copied, then moved under this object; SetParent keeps its world
            // position, so it stays over the slot.
            GameObject slotGo = GameObject.Find("slot" + darrayList[Ran]);
                go.transform.SetParent(slotGo.transform);

            go.ddexSetLayer把父Layer赋给本对象及其子孙();
            // Starts at scale zero, so it isn't visible when created.
            go.transform.localScale = Vector3.zero;
            go.transform.localPosition = weizhi;
            go.transform.SetParent(transform);

            // warray 1 keeps this cell out of later item scans.
            GameManager.Instance.warray[slotXList[Ran], slotYList[Ran]] = 1;

            go.transform.name = "wupin" + darrayList[Ran];
            // The hint effect sits at the slot's x and y with z -1 and is named with the same slot
            // number as the item.
            GameObject wupinlizi = GamePool.wupin物品提示效果(this);

            wupinlizi.transform.localScale = Vector3.one * 0.5f;
            wupinlizi.transform.position = new Vector3(slotGo.transform.position.x, slotGo.transform.position.y, -1);
            wupinlizi.name = "wupinlizi" + darrayList[Ran];

            darrayList.Clear();
            slotXList.Clear();
            slotYList.Clear();
        }
    }
}
