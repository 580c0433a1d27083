using UnityEngine;
using RENLAVO;

/// <summary>
/// Prop tutorials (Help1): three pages, bin, hammer and undo. Pushed from the game, it opens on
/// the page of the prop that was pressed (DontDestroy.GameComeInHelpIndex 1/2/3); the close button
/// is HelpDaoju.CloseButton, which pops it.
/// </summary>
public class Help1Manager : MonoBehaviour
{
    void Start()
    {
        DDPageView pageView = GameObject.Find("/Canvas/BG/Scroll View").GetComponent<DDPageView>();
        pageView.mPageCount页数 = 3;
        // From the game: the pressed prop's page; otherwise the first page.
        if (DontDestroy.Instance.isMainComeInHelp)
        {
            pageView.mPageIndex第几页0起 = 0;
        }
        else
        {
            pageView.mPageIndex第几页0起 = DontDestroy.Instance.GameComeInHelpIndex - 1;
        }
        pageView.UpdatePageViewLayout修改了属性后更新外观();
    }

    /// <summary>
    /// The prop buttons hold the timer before pushing this scene; closing it lets the timer run.
    /// </summary>
    void OnDestroy()
    {
        GamePref.sInstance.TimePause时间暂停 = 0;
    }
}
