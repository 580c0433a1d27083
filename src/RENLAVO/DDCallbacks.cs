/*
 * Callback shapes: one takes arbitrary event data, the touch one returns a bool for a DDTouch.
 */
namespace RENLAVO
{
    public delegate void DDEventCallback(object data);
	public delegate bool DDTouchCallback(DDTouch touch);
}
