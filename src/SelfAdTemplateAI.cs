/*
 * Shows a full-screen self-promotion ad built from a prefab. The image is read from the app's
 * writable folder, and the close button appears only after a countdown. The static Show loads the
 * image, keeps the sprite, target URL and callback in static fields, and instantiates the prefab.
 * Start on the new instance takes the sprite. OnClose or OnDownload then reports false or true to
 * the callback and destroys the instance through the static Close. Only one ad can be up or
 * loading at a time, and Update drives the countdown ring, the button fade-in and a two-sprite
 * flip.
 */
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using RENLAVO;

public class SelfAdTemplateAI : MonoBehaviour
{
    public Sprite[] mSprites;
    public Image mBgImage;
    public Button mXButton;
    public Image mXBlack;
    public Image mXWhite;
    private static System.Action<bool> sBonusAction;
    private static string sTargetUrl;
    /// <summary>
    /// Public so other code can pick the longer countdown for a non-page showing. OnDestroy sets it
    /// back to true, so that choice lasts for one showing.
    /// </summary>
    public static bool sIsForPage = true;
    private static bool sLoadingJpg;
    /// <summary>
    /// Hands the loaded sprite from Show to the next instance's Start, which clears it.
    /// </summary>
    private static Sprite sSpriteBG;

    public void Start()
    {
        // The countdown starts when this instance starts, and the close button stays hidden until
        // Update reveals it.
        mRealtimeSinceStartup = GetNowTime();

        mXButton.gameObject.SetActive(false);
        if (mBgImage && sSpriteBG)
        {
            mBgImage.sprite = sSpriteBG;
        }
        // Cleared even when there was no image to receive it, so a later instance cannot pick up a
        // stale picture.
        sSpriteBG = null;
    }

    /// <summary>
    /// Reports false to the callback once and forgets the target URL; destroying the ad is deferred
    /// through DelayCall(0).
    /// </summary>
    public void OnClose()
    {
        if (sBonusAction != null)
        {
            sBonusAction(false);
            sBonusAction = null;
        }
        sTargetUrl = null;

        DDDelay.DelayCall(0, () =>
        {
            SelfAdTemplateAI.Close();
        });
    }

    public void OnDownload()
    {
        if (sBonusAction != null)
        {
            sBonusAction(true);
            sBonusAction = null;
        }
        // sTargetUrl is read inside the delayed call, so it is cleared only after OpenURL there,
        // not beforehand as OnClose does.
        DDDelay.DelayCall(0, () =>
        {
            SelfAdTemplateAI.Close();
            Application.OpenURL(sTargetUrl);
            sTargetUrl = null;
        });
    }

    private static GameObject sGameObjectInstance;

    public static void Close()
    {
        if (sGameObjectInstance)
        {
            GameObject.Destroy(sGameObjectInstance);
            sGameObjectInstance = null;
        }
    }

    /// <summary>
    /// Returns at once, without calling aBonusAction, while an ad is up or its image is still
    /// loading, so a second request gets no answer.
    /// </summary>
    public static void Show(string aJpgFileInSaveDir, string aTargetUrl, System.Action<bool> aBonusAction)
    {
        if (sGameObjectInstance || sLoadingJpg)
        {
            return;
        }

        sLoadingJpg = true;
        sTargetUrl = aTargetUrl;
        sBonusAction = aBonusAction;

        string fulleJpgPath = "file://" + DDFile.getWritablePath(aJpgFileInSaveDir);

        RENLAVO.DDWWW.StartWWW(fulleJpgPath, (www, aUserObject) =>
        {
            sLoadingJpg = false;

            // A failed read reports false and clears the stored URL and callback, and nothing is
            // shown.
            if (!string.IsNullOrEmpty(www.error))
            {
                aBonusAction?.Invoke(false);
                sTargetUrl = null;
                sBonusAction = null;
                return;
            }

            Texture2D texture = www.texture;

            if (!texture)
            {
                RENLAVO.DDLog.Log("图片错误", fulleJpgPath);
                aBonusAction?.Invoke(false);
                return;
            }

            // Pivot is the texture centre, given as a fraction of the sprite's size.
            sSpriteBG = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

            // The instance survives scene loads, so it stays up until Close destroys it.
            GameObject aGameObjectTemplate = RENLAVO.DDResourcesDD.Load("SelfAdTemplate") as GameObject;
            GameObject allObj = GameObject.Instantiate(aGameObjectTemplate);
            allObj.transform.localScale = Vector3.one;
            allObj.transform.localPosition = Vector3.zero;
            allObj.transform.localRotation = Quaternion.identity;
            GameObject.DontDestroyOnLoad(allObj);
            sGameObjectInstance = allObj;
        }, null);
    }

    private bool mNeedCheckRealtimeSinceStartup = true;

    private float GetNowTime()
    {
        // Real time since startup, unaffected by Time.timeScale, so the countdown runs even while
        // the game is paused.
        return Time.realtimeSinceStartup;
    }

    private float mRealtimeSinceStartup;

    public void OnDestroy()
    {
        sIsForPage = true;
    }

    private float mLastTimeDelta = 0;

    void Update()
    {
        // Countdown length in real seconds: 4.5 for page showings and 14.5 otherwise.
        float a = sIsForPage ? 4.5f : 14.5f;

        if (mNeedCheckRealtimeSinceStartup)
        {
            if (GetNowTime() > mRealtimeSinceStartup + a)
            {
                if (!mXButton.gameObject.activeSelf)
                {
                    mXButton.gameObject.SetActive(true);
                }

                // Half a second after the countdown ends, both rings are hidden, the button is
                // fully opaque and the check stops for good.
                if (GetNowTime() > mRealtimeSinceStartup + a + 0.5f)
                {
                    mXWhite.gameObject.SetActive(false);
                    mXBlack.gameObject.SetActive(false);
                    mNeedCheckRealtimeSinceStartup = false;
                    mXButton.image.color = Color.white;
                }
                else
                {
                    // Alpha rises from 0 to 1 over the half second after the countdown. For
                    // example, 0.25 seconds past it gives 0.25 * 2 = 0.5.
                    float times = GetNowTime() - mRealtimeSinceStartup - a;
                    mXButton.image.color = new Color(1, 1, 1, times * 2);
                }
            }
            else
            {
                // The white ring fills in proportion to elapsed time. For example, a page ad 2.25
                // seconds in gives 2.25 / 4.5 = 0.5.
                mXWhite.fillAmount = (GetNowTime() - mRealtimeSinceStartup) / a;
            }
        }




        // Zero means the flip timer has not started yet, so the first frame records the time.
        if (mLastTimeDelta == 0)
        {
            mLastTimeDelta = GetNowTime();
        }
        // Every 0.5 real seconds, swaps this object's Image between the two sprites, but only when
        // exactly two non-null ones are set. Any current sprite other than the first switches to
        // the first.
        if (GetNowTime() >= mLastTimeDelta + 0.5f)
        {
            mLastTimeDelta = GetNowTime();
            Sprite sprite = GetComponent<Image>().sprite;
            if (mSprites.Length == 2 && mSprites[0] && mSprites[1])
            {
                if (sprite == mSprites[0])
                {
                    GetComponent<Image>().sprite = mSprites[1];
                }
                else
                {
                    GetComponent<Image>().sprite = mSprites[0];
                }
            }
        }
    }
}
