namespace RENLAVO
{
    public class DDRandom
    {
        /// <summary>
        /// min to maxExclusive - 1. aOwner names the asker; all askers share Unity's random stream.
        /// </summary>
        public static int RangeInt(object aOwner, int aMin, int aMaxExclusive)
        {
            return UnityEngine.Random.Range(aMin, aMaxExclusive);
        }
    }
}
