/*
 * Collection helpers for view-model lists: appending with or without de-duplication, conversion to
 * ObservableCollection, and in-place sorting. The sorts rearrange items by moves, removals and
 * inserts, so bound views receive item-level change notifications. ResettableObservableCollection
 * lets callers make views redraw everything at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace SolnoLor.Common.Extensions
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Adds items one at a time, so a bound view gets one CollectionChanged event per item. A
        /// null source list does nothing.
        /// </summary>
        public static void AddRange<T>(this ObservableCollection<T> curCol, IEnumerable<T> toAddCol) where T : class
        {
            if (toAddCol == null) return;

            if (curCol == null)
            {
                curCol = new ObservableCollection<T>();
            }

            foreach (var d in toAddCol)
            {
                curCol.Add(d);
            }
        }

        /// <summary>
        /// Добавление элементов в конец IList
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="curCol"></param>
        /// <param name="toAddCol"></param>
        public static void AddRangeList<T>(this IList<T> curCol, IList<T> toAddCol) where T : class
        {
            // If either list is null, the call does nothing.
            if (toAddCol == null || curCol == null)
                return;

            foreach (var d in toAddCol)
            {
                curCol.Add(d);
            }
        }

        /// <summary>
        /// Copies items in enumeration order. A null source throws when the loop starts.
        /// </summary>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> enumerable)
        {
            var col = new ObservableCollection<T>();

            foreach (var item in enumerable)
            {
                col.Add(item);
            }

            return col;
        }

        public static void Sort<T>(this ObservableCollection<T> collection) where T : IComparable<T>
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            // Selection sort: each pass finds the smallest remaining item and moves it to position
            // i. Move shifts the items in between by one instead of swapping, and the strict
            // less-than keeps the first of equal items, so the sort is stable. Example: [3,1,2]
            // becomes [1,3,2] after Move(1,0), then [1,2,3] after Move(2,1).
            for (var i = 0; i < collection.Count - 1; i++)
            {
                var minIndex = i;
                for (var j = i + 1; j < collection.Count; j++)
                {
                    if (collection[j].CompareTo(collection[minIndex]) < 0)
                    {
                        minIndex = j;
                    }
                }

                if (minIndex != i)
                {
                    collection.Move(minIndex, i);
                }
            }
        }

        public static void AddRangeDistinct<T>(this IList<T> curCol, IEnumerable<T> newItems, IEqualityComparer<T> comparer)
            where T : class
        {
            if (newItems == null || curCol == null)
                return;
            // Where is evaluated lazily during the loop, so each new item is checked against
            // curCol, including items added earlier in this call. This also drops duplicates
            // inside newItems.
            foreach (var d in newItems.Where(x => !curCol.Contains(x, comparer)))
            {
                curCol.Add(d);
            }
        }

        public static void AddRangeDistinct<T>(this IList<T> curCol, IEnumerable<T> newItems, Func<T, T, bool> comparer) where T : class
        {
            if (newItems == null || curCol == null)
                return;
            foreach (T item in newItems)
            {
                T item1 = item;
                // Each check scans the whole list, so cost grows with list size times new item
                // count. The copy item1 is what the lambda captures.
                if (!curCol.Any(arg => comparer(arg, item1)))
                {
                    curCol.Add(item1);
                }
            }
        }

        public static void Sort<T>(this ResettableObservableCollection<T> observable) where T : IComparable<T>
        {
            // OrderBy gives a stable sort over a snapshot, which fixes the target order while the
            // collection itself is rearranged below. Example: [b,c,a] gives sorted [a,b,c]; a is
            // removed from index 2 and inserted at 0.
            var sorted = observable.OrderBy(x => x).ToList();

            var ptr = 0;
            while (ptr < sorted.Count)
            {
                // The item that belongs at ptr is removed from later in the collection and
                // reinserted at ptr; ptr only advances once the slot matches, so each pass fixes one element.
                if (!observable[ptr].Equals(sorted[ptr]))
                {
                    var t = sorted[ptr];

                    var from = ptr + 1;
                    // The search starts after ptr because everything before ptr is already in
                    // place.
                    while (!Equals(observable[from], t))
                    {
                        from++;
                    }

                    observable.RemoveAt(from);

                    // With duplicates any equal item serves, since the slot only has to compare equal.
                    observable.Insert(ptr, t);
                }
                else
                {
                    ptr++;
                }
            }
        }
    }

    /// <summary>
    /// Behaves as an ObservableCollection. ForceReset lets callers push a Reset notification while
    /// leaving the items untouched.
    /// </summary>
    public class ResettableObservableCollection<T> : ObservableCollection<T>
    {
        public ResettableObservableCollection()
        {
        }

        public ResettableObservableCollection(List<T> list)
            : base(list)
        {
        }

        public ResettableObservableCollection(IEnumerable<T> list)
        : base(list)
        { }

        /// <summary>
        /// Превращает вызов на обновление конкретного элемента коллекции в вызов перерисовки ВСЕЙ коллекции
        /// </summary>
        public void ForceReset()
        {
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
