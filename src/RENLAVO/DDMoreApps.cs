/*
 * Asks the player through a yes/no dialog whether to open the more-apps page in the browser, and
 * logs an analytics event once the dialog is shown.
 */
using System;

using UnityEngine;

namespace RENLAVO
{
public class DDMoreApps
{
    private DDMoreApps()
    {
    }

    private static void myShowConfirmBox()
    {
        Action<bool> action = (bool yes) =>
        {
            if (yes)
            {
                // Set before opening the link so the next background self ad is skipped.
                DDAd.sInstance.SkipNextBGSelfAd();
                
               string url = "http://www.games-portal.example/moreapps/moreapps_android.php?" + _DDUploadInfo.GetUploadUrlParams();
              Application.OpenURL(url);
            }
        };

        string message = "Would you like to visit all of our games on the Google Play Store?";
        DDMsg.confirmBox(message, "Advertisement", action);
        // Logged right after the dialog is shown, before the player answers and whatever the
        // answer.
        DDGAv4Init.sInstance.LogEvent("moreapps", "moreapps", "moreapps", 0);
    }

    public static void Open()
    {
        myShowConfirmBox();
    }
}
}
