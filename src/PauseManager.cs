using UnityEngine;

/// <summary>
/// Pause page, pushed over Game by GameManager.pause暂停按钮, which holds the challenge timer
/// (TimePause时间暂停 = 1). Closing it lets the timer run again and pops back to the board.
/// </summary>
public class PauseManager : MonoBehaviour
{
    public void CloseBtn()
    {
        GamePref.sInstance.TimePause时间暂停 = 0;
        GamePool.Music关闭按钮();
        RENLAVO.DDLoadLevel.PopScene(1);
    }
}
