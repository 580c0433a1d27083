using UnityEngine;

namespace RENLAVO
{
    public static class DDTransform
    {
        /// <summary>
        /// Finds a descendant by a path such as "/Panel/ButtonBonus" (leading '/' optional): first
        /// below aRoot itself, then below each descendant, depth first. Null if none matches.
        /// </summary>
        public static Transform ddexFindDescendant(this Transform aRoot, string aPath)
        {
            Transform tFound = myFindPath(aRoot, aPath.Trim('/').Split('/'));
            if (tFound != null)
            {
                return tFound;
            }
            foreach (Transform tChild in aRoot)
            {
                tFound = ddexFindDescendant(tChild, aPath);
                if (tFound != null)
                {
                    return tFound;
                }
            }
            return null;
        }

        public static void ddexSetLocalZ(this Transform aTransform, float aZ)
        {
            Vector3 tPosition = aTransform.localPosition;
            tPosition.z = aZ;
            aTransform.localPosition = tPosition;
        }

        static Transform myFindPath(Transform aRoot, string[] aNames)
        {
            Transform tCurrent = aRoot;
            foreach (string tName in aNames)
            {
                tCurrent = tCurrent.Find(tName);
                if (tCurrent == null)
                {
                    return null;
                }
            }
            return tCurrent;
        }
    }
}
