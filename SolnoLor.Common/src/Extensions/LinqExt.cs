/*
 * Small LINQ helpers: de-duplication by key, null-or-empty checks, and joining pair values into
 * lines.
 */
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Common.Extensions
{
    public static class LinqExt
    {
        /// <summary>
        /// Lazy. It keeps the first element for each key, since HashSet.Add returns false for a key
        /// already seen.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>
          (this IEnumerable<TSource> source, System.Func<TSource, TKey> keySelector)
        {
            var knownKeys = new HashSet<TKey>();
            foreach (var element in source)
            {
                if (knownKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> s)
        {
            // Any stops after at most one element, but a lazy sequence is still started.
            return s == null || !s.Any();
        }

        public static bool IsNotNullOrEmpty<T>(this IEnumerable<T> s)
        {
            return !s.IsNullOrEmpty();
        }

        public static string Collect<T>(this IEnumerable<KeyValuePair<T, T>> pairs)
        {
            // Keys are ignored and only values are joined with CRLF. An empty sequence gives an
            // empty string.
            return string.Join("\r\n", pairs.Select(e => e.Value));
        }
    }
}
