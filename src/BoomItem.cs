/*
 * Runs one countdown bomb on the board. It reads its starting count from its own text, finds its
 * grid cell from its parent's name, and loses one from the count on each Boom call. At 3 or less
 * it adds two warning rings, turns the number red and beeps every second. At zero it clears its
 * cell in GameManager's three arrays, stores score and coin results in DontDestroy, plays the
 * blast effects and, unless a GameOver scene is already loaded, runs posTime to load it. Start
 * must run before Boom, since Boom relies on the text, the cell and, at zero, the rings set up by
 * Start or an earlier Boom.
 */
using UnityEngine;
using RENLAVO;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class BoomItem : MonoBehaviour {

    /// <summary>
    /// Remaining count; each Boom call takes one off, and reaching zero sets the bomb off.
    /// </summary>
    public int boomIndex;

    private Text boomText;
    private string slotName;
    /// <summary>
    /// Grid cell of this bomb, used to index GameManager's barray, carray and darray.
    /// </summary>
    private int slotX, slotY;
    /// <summary>
    /// Starts true, meaning no warning is shown yet; Boom checks it so the warning is set up only
    /// once.
    /// </summary>
    private bool noGuangyun = true;

    /// <summary>
    /// The two warning rings, taken from GamePool and destroyed by StopGuanYun at zero.
    /// </summary>
    private GameObject lizi;
    private GameObject lizi1;

	void Start () {
        // Set back to false when this bomb reaches zero in Boom.
        DontDestroy.Instance.isPause = true;
        boomText = transform.GetChild(1).transform.GetComponent<Text>();
        // The text must hold a plain integer such as "12"; anything else makes int.Parse throw.
        boomIndex = int.Parse(boomText.text);
        // The cell number follows the parent's first four characters and is split row by row: with
        // Array数组Y of 8, a four-character prefix followed by "19" gives slotX 19 / 8 = 2 and slotY
        // 19 % 8 = 3.
        slotName = transform.parent.name.Remove(0, 4);
        slotX = int.Parse(slotName) / GamePref.sInstance.Array数组Y;
        slotY = int.Parse(slotName) % GamePref.sInstance.Array数组Y;
        // A bomb placed with 3 or fewer starts out warning. noGuangyun false marks the warning as
        // active.
        if (boomIndex <= 3)
        {
            noGuangyun = false;
            guangyunAnim();
        }
	}
    public void guangyunAnim()
    {
        lizi = GamePool.Bomb炸弹警示圈(this);

        lizi.transform.SetParent(transform);
        lizi.ddexSetLayer把父Layer赋给本对象及其子孙();
        lizi.transform.localScale = Vector3.one;
        lizi.transform.localPosition = Vector3.zero;
        boomText.color = Color.red;

        lizi1 = GamePool.Bomb炸弹警示圈(this);
        lizi1.transform.SetParent(transform);
        lizi1.ddexSetLayer把父Layer赋给本对象及其子孙();
        lizi1.transform.localScale = Vector3.one;
        // The second ring's child 0 is shrunk to 0.4, so it draws as a smaller ring inside the
        // first.
        lizi1.transform.GetChild(0).transform.localScale = Vector3.one * 0.4f;
        lizi1.transform.localPosition = Vector3.zero;

        StartCoroutine(Music倒计时警告());
    }
    private void StopGuanYun()
    {
        // Both rings exist by this point, because the count passes through 3 on its way to zero
        // and Start or Boom calls guangyunAnim at that step.
        Destroy(lizi1.gameObject);
        Destroy(lizi.gameObject);
    }
    public IEnumerator guangyunAnim1()
    {
        // Child 3 grows from zero towards 1.5 in each 1-second cycle while its image fades in for
        // 0.5 s and out for 0.5 s, then its scale snaps back to zero; the loop runs until the
        // coroutine is stopped or the object is destroyed.
        GameObject go = transform.GetChild(3).gameObject;
        go.gameObject.SetActive(true);
        while (true)
        {
            go.transform.DOScale(Vector3.one * 1.5f, 1f).SetEase(Ease.Linear);
            go.transform.GetComponent<Image>().DOFade(1f, 0.5f);
            yield return new WaitForSeconds(0.5f);
            go.transform.GetComponent<Image>().DOFade(0f, 0.5f);
            yield return new WaitForSeconds(0.5f);
            go.transform.DOScale(Vector3.zero, 0f).SetEase(Ease.Linear);
        }
    }
    IEnumerator Music倒计时警告()
    {
        // Beeps once a second until noGuangyun is set true on explosion.
        while (!noGuangyun)
        {
            GamePool.Music炸弹倒计时警告();
            yield return new WaitForSeconds(1);
        }
    }
    public void Boom()
    {
        // Lowers both the shown count and the cell's barray value by one; at zero, barray is then
        // set to 0 below.
        boomIndex--;
        GameManager.Instance.barray[slotX, slotY]--;
        if (boomIndex > 3)
        {
            boomText.GetComponent<Text>().color = Color.white;
        }
        else
        {
            // noGuangyun is still true only the first time the count reaches 3 or less, so the
            // rings and beeping are added once.
            if (noGuangyun)
            {
                StartCoroutine(Music倒计时警告());
                noGuangyun = false;
                guangyunAnim();
            }
            boomText.GetComponent<Text>().color = Color.red;
        }
        // The "00" format pads to two digits, so 7 shows as "07".
        boomText.text = boomIndex.ToString("00");

        if (boomIndex <= 0)//爆炸消除方块
        {
            // Setting noGuangyun back to true ends the beep loop at its next one-second check.
            noGuangyun = true;
            StartCoroutine(CreateBombLizi());

            StopGuanYun();
            DontDestroy.Instance.isPause = false;
            GameManager.Instance.darray[slotX, slotY] = 0;
            GameManager.Instance.carray[slotX, slotY] = 0;
            GameManager.Instance.barray[slotX, slotY] = 0;
            DontDestroy.Instance.CurrentScore当前分数 = GameManager.Instance.Score分数;
            DontDestroy.Instance.BestScore最高分数 = GamePref.sInstance.CurrentScore当前分数;
            DontDestroy.Instance.is失败 = true;
            // Coins are 3 percent of the score rounded down, with a floor of 1. A score of 250
            // gives 7. A score of 20 gives 0.6, which floors to 0 and is raised to 1.
            DontDestroy.Instance.GetCoin获得金币 = (int)System.Math.Floor((double)(GameManager.Instance.Score分数 * 0.03f));
            if (DontDestroy.Instance.GetCoin获得金币 == 0)
            {
                DontDestroy.Instance.GetCoin获得金币 = 1;
            }
            bool isHave是否有相同场景 = false;
            // posTime is skipped when a scene named GameOver is already loaded; in that case the
            // ItemPanel reset and the delayed Destroy of this bomb in posTime do not happen.
            for (int i = 0; i < UnityEngine.SceneManagement.SceneManager.sceneCount; i++)
            {
                if (UnityEngine.SceneManagement.SceneManager.GetSceneAt(i).name == "GameOver")
                {
                    isHave是否有相同场景 = true;
                }
            }
            if (isHave是否有相同场景 == false)
            {
                StartCoroutine(posTime());
            }
        }
    }
    #region 方块炸弹爆炸效果

    public IEnumerator CreateBombLizi()
    {
        // After 0.25 s the blast sound plays and a firework is placed at the bomb's x and y with z
        // of -3, parented to Canvas rather than to the bomb.
        yield return new WaitForSeconds(0.25f);

        GamePool.Music炸弹爆炸();

        GameObject can = GameObject.Find("Canvas");
        GameObject liziy = GamePool.BombY爆炸烟花(this);

        liziy.transform.SetParent(can.transform);
        liziy.transform.localScale = Vector3.one;
        liziy.transform.position = new Vector3(transform.position.x, transform.position.y, -3);
        // Children 0 to 3 are hidden so the bomb vanishes from view, while its object lives on
        // until posTime destroys it.
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
        Destroy(liziy.gameObject, 1);
    }
    #endregion
    public IEnumerator posTime()
    {
        // When ItemPanel has any children, GameManager's CloseShadow and HuiDao回到原处 run before the
        // game-over sequence.
        if (GameObject.Find("/Canvas/BG/ItemPanel").transform.childCount > 0)
        {
            GameManager.Instance.CloseShadow();
            GameManager.Instance.HuiDao回到原处();
        }
        yield return new WaitForSeconds(0.2f);
        // IsFaliure lets only the first bomb that reaches this point run the game-over sequence;
        // any later bomb is only destroyed.
        if (DontDestroy.Instance.IsFaliure == false)
        {
            DontDestroy.Instance.IsFaliure = true;
            //游戏结束时调用
            StartCoroutine(Bomb炸弹爆炸());
            DontDestroy.Instance.GameOverZ游戏失败种类 = 3;

            yield return new WaitForSeconds(0.75f);
            bool isHave是否有相同场景 = false;
            // The scene list is checked again after the waits, so GameOver is pushed only if it is
            // still not loaded.
            for (int i = 0; i < UnityEngine.SceneManagement.SceneManager.sceneCount; i++)
            {
                if (UnityEngine.SceneManagement.SceneManager.GetSceneAt(i).name == "GameOver")
                {
                    isHave是否有相同场景 = true;
                }
            }
            if (isHave是否有相同场景 == false)
            {
                RENLAVO.DDLoadLevel.PushScene("GameOver");
            }
            yield return new WaitForSeconds(0.2f);
            DontDestroy.Instance.isPause = true;
        }
        // Runs on every path through posTime and removes the bomb one second later.
        Destroy(this.gameObject, 1);
    }
    public IEnumerator Bomb炸弹爆炸()
    {
        GameObject bombText炸弹爆炸 = (GameObject)RENLAVO.DDResourcesDD.Load("Prefabs/BoomImg");
        bombText炸弹爆炸 = Instantiate(bombText炸弹爆炸);
        bombText炸弹爆炸.transform.SetParent(GameObject.Find("Canvas").transform);
        bombText炸弹爆炸.ddexSetLayer把父Layer赋给本对象及其子孙();
        bombText炸弹爆炸.transform.localScale = Vector3.one;
        // The image starts 100 units above the canvas centre and rises to 300 in 0.5 s. Its alpha
        // goes to 1 in 0.3 s, holds for 0.4 s and fades out in 0.3 s, 1 s in all, which matches
        // the Destroy delay.
        bombText炸弹爆炸.transform.localPosition = new Vector3(0, 100, -300);
        bombText炸弹爆炸.transform.DOLocalMove(new Vector3(0, 300, -300), 0.5f).SetEase(Ease.OutBack);
        Sequence seq = DOTween.Sequence();
        seq.Append(bombText炸弹爆炸.transform.GetComponent<Image>().DOFade(1, 0.3f));
        seq.Append(bombText炸弹爆炸.transform.GetComponent<Image>().DOFade(1, 0.4f))
            .Append(bombText炸弹爆炸.transform.GetComponent<Image>().DOFade(0, 0.3f));
        Destroy(bombText炸弹爆炸.gameObject, 1);
        // The caller does not wait on this coroutine, so this delay only ends it.
        yield return new WaitForSeconds(0.25f);
    }
}
