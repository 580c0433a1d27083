/*
 * Platform hook for alerts: show or dismiss an Alert, register a dismiss action, and receive named
 * events with string values.
 */
using System;

namespace PaperPlaneTools
{
    public interface IAlertPlatformAdapter
    {
        void SetOnDismiss(Action action);
        void Show(Alert alert);
        void Dismiss();
        void HandleEvent(string name, string value);
    }
}
