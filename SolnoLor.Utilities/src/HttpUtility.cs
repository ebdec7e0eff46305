using System;
using System.Collections.Generic;

namespace SolnoLor.Utilities
{
    public static class HttpUtility
    {
        /// <summary>
        /// Reads the query part of a link or a bare "a=1&amp;b=2" into a dictionary: the text after
        /// the first '?' (or all of it), pairs split on '&amp;', key and value on the first '=',
        /// both unescaped ('+' is a space). A key without '=' gets an empty value; a repeated key
        /// keeps its last value.
        /// </summary>
        public static Dictionary<string, string> ParseQueryString(string query)
        {
            var result = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(query))
            {
                return result;
            }
            query = query.Substring(query.IndexOf('?') + 1);
            foreach (var pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var index = pair.IndexOf('=');
                var key = index < 0 ? pair : pair.Substring(0, index);
                var value = index < 0 ? string.Empty : pair.Substring(index + 1);
                result[Unescape(key)] = Unescape(value);
            }
            return result;
        }

        private static string Unescape(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }
    }
}
