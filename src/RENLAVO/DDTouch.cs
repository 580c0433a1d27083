namespace RENLAVO
{
    /// <summary>
    /// The touch handed to a DDTouchCallback. Nothing sends touches yet, so it holds nothing.
    /// </summary>
    public class DDTouch
    {
    }
}
