namespace RENLAVO
{
    /// <summary>
    /// Share stands as a log line here: no native share sheet is opened.
    /// </summary>
    public class DDShare
    {
        public static void DoShareNative()
        {
            DDLog.Log("DDShare.DoShareNative");
        }
    }
}
