/*
 * Drives a mode-selection panel. On start it fades its own Image to 0.7 alpha, then pops each
 * listed button up to full scale. Each mode button plays a click sound and writes a mode number
 * into GamePref.sInstance.GameMode游戏模式, chosen by IsLOrS判断当前是六边形还是四边形. It then loads "Help" or
 * "Game" depending on a per-mode flag, or "Challengesjiesuo" for challenges. Closing plays the
 * opening animation in reverse and then pops one scene.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameFenleiManager : MonoBehaviour
{
    /// <summary>
    /// The open tween only scales these toward Vector3.one, so they visibly grow only if they start
    /// smaller.
    /// </summary>
    public List<GameObject> btnlist = new List<GameObject>();

    void Start()
    {
        Sequence a = DOTween.Sequence();

        // The callback runs after the 0.5 s fade ends, so the buttons start growing at 0.5 s and
        // reach full scale at 1 s.
        a.Append(transform.GetComponent<Image>().DOFade(0.7f, 0.5f)).AppendCallback(() => {
            for (int i = 0; i < btnlist.Count; i++)
            {
                btnlist[i].transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBounce, 2);
            }
        });
    }

    public void ClassicBtn()
    {
        GamePool.Music其它按钮();
        // In all four handlers a value of 0 selects modes 1 to 4, and any other value selects the
        // matching mode 4 higher (5 to 8).
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            GamePref.sInstance.GameMode游戏模式 = 1;
            // A zero flag routes through "Help"; any other value loads "Game" directly. The mode
            // number is already set before either load.
            if (GamePref.sInstance.ClassicMode4指引 == 0)
            {
                RENLAVO.DDLoadLevel.LoadRoot("Help");
            }
            else
            {
                RENLAVO.DDLoadLevel.LoadRoot("Game");
            }
        }
        else
        {
            GamePref.sInstance.GameMode游戏模式 = 5;
            if (GamePref.sInstance.ClassicMode6指引 == 0)
            {
                RENLAVO.DDLoadLevel.LoadRoot("Help");
            }
            else
            {
                RENLAVO.DDLoadLevel.LoadRoot("Game");
            }
        }
     }

    public void BlocksBtn()
    {
        GamePool.Music其它按钮();
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            GamePref.sInstance.GameMode游戏模式 = 2;
            if (GamePref.sInstance.BlockMode4指引 == 0)
            {
                RENLAVO.DDLoadLevel.LoadRoot("Help");
            }
            else
            {
                RENLAVO.DDLoadLevel.LoadRoot("Game");
            }
        }
        else
        {
            GamePref.sInstance.GameMode游戏模式 = 6;
            if (GamePref.sInstance.BlockMode6指引 == 0)
            {
                RENLAVO.DDLoadLevel.LoadRoot("Help");
            }
            else
            {
                RENLAVO.DDLoadLevel.LoadRoot("Game");
            }
        }
    }

    public void BombBtn()
    {
        GamePool.Music其它按钮();
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            GamePref.sInstance.GameMode游戏模式 = 3;
            if (GamePref.sInstance.BombMode4指引 == 0)
            {
                RENLAVO.DDLoadLevel.LoadRoot("Help");
            }
            else
            {
                RENLAVO.DDLoadLevel.LoadRoot("Game");
            }
        }
        else
        {
            GamePref.sInstance.GameMode游戏模式 = 7;
            if (GamePref.sInstance.BombMode6指引 == 0)
            {
                RENLAVO.DDLoadLevel.LoadRoot("Help");
            }
            else
            {
                RENLAVO.DDLoadLevel.LoadRoot("Game");
            }
        }
    }

    public void ChallengesBtn()
    {
        GamePool.Music其它按钮();
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            GamePref.sInstance.GameMode游戏模式 = 4;
        }
        else
        {
            GamePref.sInstance.GameMode游戏模式 = 8;
        }
        // Challenges skip the flag check: both branches only set mode 4 or 8, then load the same
        // root.
        RENLAVO.DDLoadLevel.LoadRoot("Challengesjiesuo");
    }
    public void CloseBtn()
    {
        GamePool.Music关闭按钮();
        Sequence a = DOTween.Sequence();
        // PrependCallback fires at time zero, so the 0.5 s shrink runs alongside the 0.5 s fade
        // rather than before it. PopScene(1) is called only once the fade finishes.
        a.PrependCallback(()=> {
            for (int i = 0; i < btnlist.Count; i++)
            {
                btnlist[i].transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1f);
            }
        }).Append(transform.GetComponent<Image>().DOFade(0f, 0.5f)).AppendCallback(() => {
            RENLAVO.DDLoadLevel.PopScene(1);
        });
    }
}
