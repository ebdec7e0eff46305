using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using SolnoLor.Utilities;

namespace SolnoLor.Entities.Extensions
{
    /// <summary>
    /// Helpers used all over the apps on strings and a few other values.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// False for null, empty and whitespace-only strings.
        /// </summary>
        public static bool HasValue(this string s)
        {
            return !string.IsNullOrWhiteSpace(s);
        }

        /// <summary>
        /// string.Format with the string as the format, e.g. "{0} {1}".F("a", "b") gives "a b".
        /// </summary>
        public static string F(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// True when both strings are equal after trimming, ignoring case; two nulls are equal,
        /// null and a string are not.
        /// </summary>
        public static bool CompareIgnoreCaseAndTrim(this string s, string other)
        {
            if (s == null || other == null)
            {
                return s == null && other == null;
            }
            return string.Equals(s.Trim(), other.Trim(), StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Start indexes of every occurrence of value, overlapping ones included; an empty value
        /// gives none.
        /// </summary>
        public static IEnumerable<int> AllIndexesOf(this string s, string value)
        {
            var indexes = new List<int>();
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(value))
            {
                return indexes;
            }
            for (var index = s.IndexOf(value, StringComparison.Ordinal); index >= 0; index = s.IndexOf(value, index + 1, StringComparison.Ordinal))
            {
                indexes.Add(index);
            }
            return indexes;
        }

        public static string ToUpperFirst(this string s)
        {
            return UppercaseFirst(s);
        }

        /// <summary>
        /// Raises the first letter and keeps the rest; null and empty strings are returned unchanged.
        /// </summary>
        public static string UppercaseFirst(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            return char.ToUpper(s[0]) + s.Substring(1);
        }

        /// <summary>
        /// Removes every whitespace character; null gives an empty string.
        /// </summary>
        public static string RemoveSpaces(this string s)
        {
            return s == null ? string.Empty : new string(s.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// Reads "a=1&amp;b=2" (with or without a leading "?") into a dictionary.
        /// </summary>
        public static Dictionary<string, string> ParseQueryString(this string s)
        {
            return HttpUtility.ParseQueryString(s);
        }

        /// <summary>
        /// Appends value when it is not blank, separated from earlier text by ", "; a prefix goes
        /// before the value, e.g. SafeAppend("5", "д.") adds "д. 5".
        /// </summary>
        public static StringBuilder SafeAppend(this StringBuilder sb, string value, string prefix = null)
        {
            if (!value.HasValue())
            {
                return sb;
            }
            if (sb.Length > 0)
            {
                sb.Append(", ");
            }
            if (prefix.HasValue())
            {
                sb.Append(prefix).Append(' ');
            }
            return sb.Append(value.Trim());
        }

        /// <summary>
        /// trueValue when the flag is set, else falseValue.
        /// </summary>
        public static string BoolToSring(this bool value, string trueValue, string falseValue)
        {
            return value ? trueValue : falseValue;
        }

        /// <summary>
        /// The exception with its inner exceptions: type, message and stack trace of each.
        /// </summary>
        public static string ToLongString(this Exception ex)
        {
            var sb = new StringBuilder();
            for (var e = ex; e != null; e = e.InnerException)
            {
                sb.AppendLine($"{e.GetType().FullName}: {e.Message}");
                sb.AppendLine(e.StackTrace);
            }
            return sb.ToString();
        }

        public static bool IsNotNull(this object obj)
        {
            return obj != null;
        }
    }
}
