using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Loads from Resources. Hands the shared asset itself, not a copy: Instantiate it before
    /// changing it per object.
    /// </summary>
    public class DDResourcesDD
    {
        public static UnityEngine.Object Load(string aPath)
        {
            return Resources.Load(aPath);
        }

        public static T Load<T>(string aPath) where T : UnityEngine.Object
        {
            return Resources.Load<T>(aPath);
        }
    }
}
