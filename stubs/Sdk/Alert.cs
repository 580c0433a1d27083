// Stand-in for PaperPlaneTools.Alert (native dialog): Show prints the dialog and keeps it open;
// the host answers the newest open one with Alert.AnswerOpen (start program's ok / cancel).
using System;
using System.Collections.Generic;

namespace PaperPlaneTools
{
    public class Alert
    {
        static readonly List<Alert> sOpen = new List<Alert>();

        public string title;
        public string message;
        string mPositiveText;
        string mNegativeText;
        Action mPositive;
        Action mNegative;

        static Alert()
        {
            UnityEngine.EngineHost.Resetting += () => sOpen.Clear();
        }

        public Alert(string title, string message)
        {
            this.title = title;
            this.message = message;
        }

        // The newest open dialog, or null.
        public static Alert Open
        {
            get { return sOpen.Count > 0 ? sOpen[sOpen.Count - 1] : null; }
        }

        public Alert SetPositiveButton(string text, Action action)
        {
            mPositiveText = text;
            mPositive = action;
            return this;
        }

        public Alert SetNegativeButton(string text, Action action)
        {
            mNegativeText = text;
            mNegative = action;
            return this;
        }

        public Alert Show()
        {
            sOpen.Add(this);
            UnityEngine.Debug.Log("[Alert] " + title + ": " + message
                + (mPositiveText != null ? " [" + mPositiveText + "]" : "")
                + (mNegativeText != null ? " [" + mNegativeText + "]" : ""));
            return this;
        }

        // Presses a button of the newest open dialog (the negative one dismisses a dialog that has
        // none); false when no dialog is open.
        public static bool AnswerOpen(bool positive)
        {
            Alert alert = Open;
            if (alert == null)
            {
                return false;
            }
            sOpen.Remove(alert);
            UnityEngine.Debug.Log("[Alert] answered " + (positive ? alert.mPositiveText : alert.mNegativeText ?? "dismiss"));
            Action action = positive ? alert.mPositive : alert.mNegative;
            if (action != null)
            {
                action();
            }
            return true;
        }
    }
}
