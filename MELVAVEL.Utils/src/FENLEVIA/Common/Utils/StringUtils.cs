/*
 * Extension shortcuts over string methods for a null-or-empty test, truncation, formatting and
 * joining.
 */
using System.Collections.Generic;

namespace FENLEVIA.Common.Utils
{
    public static class StringUtils
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// The first length characters of value; a shorter value is returned whole.
        /// </summary>
        public static string Left(string value, int length)
        {
            // Null comes back as null. A negative length with a non-empty value makes Substring
            // throw. For example, Left("laundry", 3) gives "lau" and Left("ab", 3) gives "ab".
            if (value == null || value.Length <= length) return value;
            return value.Substring(0, length);
        }

        public static string FormatArgs(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// The separator comes second, the reverse of string.Join's argument order.
        /// </summary>
        public static string Join(this IEnumerable<string> values, string separator)
        {
            return string.Join(separator, values);
        }
    }
}
