/*
 * Flattens a tree depth-first in pre-order: each item is yielded before its descendants, and a
 * null child list ends that branch. The two overloads recurse into each other through lazy nested
 * iterators.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Utilities.Helpers
{
    public static class TreEnumerable
    {
        public static IEnumerable<T> Traverse<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> childrenSelector)
        {
            return source.SelectMany(e => Traverse(e, childrenSelector));
        }

        public static IEnumerable<T> Traverse<T>(T item, Func<T, IEnumerable<T>> childrenSelector)
        {
            yield return item;
            var children = childrenSelector(item);
            if (children != null)
            {
                foreach (var innerItem in children.Traverse(childrenSelector))
                {
                    yield return innerItem;
                }
            }
        }
    }
}
