/*
 * Supplies the local clock time and formats a DateTime as a fixed date-time text.
 */
using System;
using System.Globalization;

namespace RENLAVO
{
    public class DDDateTool
    {
        /// <summary>
        /// Local clock time.
        /// </summary>
        public static DateTime Now
        {
            get { return DateTime.Now; }
        }

        /// <summary>
        /// "yyyy-MM-dd HH:mm:ss", e.g. "2024-03-05 14:07:09".
        /// </summary>
        public static string ToStringDateTime(DateTime aDateTime)
        {
            // The invariant culture keeps the digits and separators the same whatever the device's
            // locale is set to.
            return aDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
