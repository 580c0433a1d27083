using System;
using System.Collections.Generic;

namespace RENLAVO
{
    /// <summary>
    /// Game-wide events by enum value (e.g. GameEventType): SendEvent calls every listener of that
    /// value with the data.
    /// </summary>
    public class DDEvent
    {
        static Dictionary<Enum, DDEventCallback> sListeners = new Dictionary<Enum, DDEventCallback>();

        public static void AddListener(Enum aEvent, DDEventCallback aCallback)
        {
            DDEventCallback tCallbacks;
            sListeners.TryGetValue(aEvent, out tCallbacks);
            sListeners[aEvent] = tCallbacks + aCallback;
        }

        public static void RemoveListener(Enum aEvent, DDEventCallback aCallback)
        {
            DDEventCallback tCallbacks;
            if (sListeners.TryGetValue(aEvent, out tCallbacks))
            {
                sListeners[aEvent] = tCallbacks - aCallback;
            }
        }

        public static void SendEvent(Enum aEvent, object aData)
        {
            DDEventCallback tCallbacks;
            if (sListeners.TryGetValue(aEvent, out tCallbacks) && tCallbacks != null)
            {
                tCallbacks(aData);
            }
        }
    }
}
