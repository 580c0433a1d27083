/*
 * Names the per-frame update loops, including a SlowUpdate, that movement effects can run in.
 */
namespace MovementEffects
{
    public enum Segment
    {
        Update = 0,
        FixedUpdate = 1,
        LateUpdate = 2,
        SlowUpdate = 3,
    }
}
