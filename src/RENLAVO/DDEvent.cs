using System;

namespace RENLAVO
{
    /// <summary>
    /// Game-wide events by enum value (e.g. GameEventType). No script in src/ listens to them, so
    /// sending one has no effect.
    /// </summary>
    public class DDEvent
    {
        public static void SendEvent(Enum aEvent, object aData)
        {
        }
    }
}
