/*
 * Shows alert dialogs: msgBox logs its text and shows a single OK button with no action, while
 * confirmBox reports the chosen button to one callback.
 */
using System;
using PaperPlaneTools;

namespace RENLAVO
{
public static class DDMsg
{
	public static void msgBox(string message)
	{
		DDLog.Log1("INFO, " + message);

		new Alert("INFO", message).SetPositiveButton("OK", null).Show();
	}

	public static void msgBox(string message, string title)
	{
		DDLog.Log1(title + message);

		new Alert(title, message).SetPositiveButton("OK", null).Show();
	}

	public static void confirmBox(string message, string title, Action<bool> callback, string positiveButton = "YES", string negativeButton = "NO")
	{
		Alert alert = new Alert(title, message);
		// Both buttons feed the same callback, with true for the positive button and false for the
		// negative one.
		alert.SetPositiveButton(positiveButton, () => callback(true));
		alert.SetNegativeButton(negativeButton, () => callback(false));
		alert.Show();
	}
}
}
