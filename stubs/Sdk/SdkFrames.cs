// Helper of the SDK stand-ins: runs an action some frames later on the engine's frame clock
// (EngineHost.Tick), so an ad "plays" over the next frames. EngineHost.Reset drops what is pending.
using System;
using System.Collections.Generic;
using UnityEngine;

internal static class SdkFrames
{
    static readonly List<Action> sPending = new List<Action>();

    static SdkFrames()
    {
        EngineHost.Resetting += () =>
        {
            foreach (Action tick in sPending)
            {
                EngineHost.Tick -= tick;
            }
            sPending.Clear();
        };
    }

    // frames = 1 runs it at the next Tick (the end of this frame when called from Update).
    public static void After(int frames, Action action)
    {
        Action tick = null;
        tick = () =>
        {
            if (--frames > 0)
            {
                return;
            }
            EngineHost.Tick -= tick;
            sPending.Remove(tick);
            action();
        };
        sPending.Add(tick);
        EngineHost.Tick += tick;
    }
}
