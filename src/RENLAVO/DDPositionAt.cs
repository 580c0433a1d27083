using UnityEngine;

namespace RENLAVO
{
    public class DDPositionAt
    {
        /// <summary>
        /// The world point at a fraction of the screen (0..1 across, 0..1 up), in screen pixels
        /// divided by 100 (100 pixels per world unit). With aFromCentre the screen centre is the
        /// origin, as for the game's camera; else the bottom-left corner. For example, on 720x1280,
        /// (0.5, 0.2, true) gives (0, -3.84).
        /// </summary>
        public static Vector2 getPositionAtDivice100(float fx, float fy, bool aFromCentre)
        {
            float tX = Screen.width * fx;
            float tY = Screen.height * fy;
            if (aFromCentre)
            {
                tX -= Screen.width * 0.5f;
                tY -= Screen.height * 0.5f;
            }
            return new Vector2(tX / 100f, tY / 100f);
        }
    }
}
