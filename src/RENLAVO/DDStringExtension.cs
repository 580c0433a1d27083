using System;

namespace RENLAVO
{
    public static class DDStringExtension
    {
        /// <summary>
        /// The enum member named by this string (exact name); throws if there is none.
        /// </summary>
        public static T EnumFromString<T>(this string aString) where T : struct
        {
            return (T)Enum.Parse(typeof(T), aString);
        }

        /// <summary>
        /// True when T has a member of exactly this name (numbers do not count).
        /// </summary>
        public static bool HasEnumFromString<T>(this string aString) where T : struct
        {
            return Enum.IsDefined(typeof(T), aString);
        }
    }
}
