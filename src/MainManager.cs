using UnityEngine;

/// <summary>
/// Home screen. It shows the coin balance, pushes the daily sign-in once a day, switches the board
/// shape, and opens the mode menu, the tutorial and the shop.
/// </summary>
public class MainManager : MonoBehaviour
{
    void Start()
    {
        DontDestroy.Instance.ShowMainCoinNum显示首页金币数();

        // SignInManager stores both days as ToShortDateString. The sign-in stays away for the rest
        // of the day once a box was opened or the screen was closed. While it is up, the flag is 1
        // and the buttons below are ignored; SignInManager sets it back to 0 when it closes.
        string today = System.DateTime.Now.ToShortDateString();
        if (GamePref.sInstance.SignInDay签到日 != today && GamePref.sInstance.SignInCloseDay签到关闭日 != today)
        {
            GamePref.sInstance.IsCloseSign是否关闭签到界面 = 1;
            RENLAVO.DDLoadLevel.PushScene("SignIn");
        }
        else
        {
            // Clears a 1 left by a run that ended while the sign-in was up.
            GamePref.sInstance.IsCloseSign是否关闭签到界面 = 0;
        }
    }

    /// <summary>
    /// 切换棋盘: 0 is the square board, 1 the hexagonal one.
    /// </summary>
    public void BoardBtn切换棋盘()
    {
        if (GamePref.sInstance.IsCloseSign是否关闭签到界面 == 1)
        {
            return;
        }
        GamePool.Music其它按钮();
        if (GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 == 0)
        {
            GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 = 1;
        }
        else
        {
            GamePref.sInstance.IsLOrS判断当前是六边形还是四边形 = 0;
        }
    }

    /// <summary>
    /// 开始游戏: the mode menu is pushed over this scene and pops itself when closed.
    /// </summary>
    public void PlayBtn开始游戏()
    {
        if (GamePref.sInstance.IsCloseSign是否关闭签到界面 == 1)
        {
            return;
        }
        GamePool.Music其它按钮();
        RENLAVO.DDLoadLevel.PushScene("GameFenlei");
    }

    /// <summary>
    /// 帮助: the general tutorial, whatever mode was played last, so classic is set; HelpManager
    /// reads the flag, and at the end loads Game itself.
    /// </summary>
    public void HelpBtn帮助()
    {
        if (GamePref.sInstance.IsCloseSign是否关闭签到界面 == 1)
        {
            return;
        }
        GamePool.Music其它按钮();
        GamePref.sInstance.GameMode游戏模式 = 1;
        GamePref.sInstance.IsHelp是否自己进入帮助 = 1;
        RENLAVO.DDLoadLevel.LoadRoot("Help");
    }

    /// <summary>
    /// 金币: the shop is pushed over this scene and pops itself when closed.
    /// </summary>
    public void CoinBtn金币()
    {
        if (GamePref.sInstance.IsCloseSign是否关闭签到界面 == 1)
        {
            return;
        }
        GamePool.Music其它按钮();
        RENLAVO.DDLoadLevel.PushScene("Shop");
    }
}
