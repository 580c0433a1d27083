/*
 * Debugging helpers: two breakpoint anchors that have no effect, and a recursive dump of a
 * Transform hierarchy to the log.
 */
using System.Text;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// 调试函数, 我只干能干的事情哈~
    /// </summary>
	public static class DDDebug
    {
        #region -BreakVCSharp

        /// <summary>
        /// 谨慎使用断点, 这个方法会让你定位不同, 造成极大的不方便
        /// </summary>
        public static void BreakVCSharp()
        {
            int xxx = 0;
            int yyy = 0;
            if (xxx + yyy > 60)
            {
                return;
            }
        }

        /// <summary>
        /// 永远返回false, 作断点使用
        /// </summary>
        /// <returns></returns>
        public static bool NeedBreakVCSharp()
        {
            return false;
        }

        #endregion

        #region -导出显示对象概要信息

        public static void DumpTransform(Transform t, StringBuilder sb = null, int level = 0)
        {
            // Only the outermost call passes no builder; it creates one, recursive calls share it,
            // and only that outer call logs the result.
            bool isRootNode = (sb == null);
            if (sb == null)
            {
                sb = new StringBuilder();
            }
            string padding = "                                                                                                                         ";
            // Indentation is four spaces per level, capped at the full padding string for very
            // deep levels. A root Canvas with a child Button gives "0.Canvas" then "    1.Button".
            if (level * 4 >= padding.Length)
            {
                sb.Append(padding);
            }
            else
            {
                sb.Append(padding.Substring(0, level * 4));
            }
            sb.Append(level).Append('.').AppendLine(t.name);
            foreach (Transform child in t)
            {
                DumpTransform(child, sb, level + 1);
            }
            if (isRootNode)
            {
                DDLog.Log1("Transform结构", sb);
            }
        }

        #endregion
    }

}
