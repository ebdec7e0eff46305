/*
 * Two extension helpers: one finds the nearest ancestor of a requested type by walking up a view's
 * parents, the other finds a key's position in a dictionary's enumeration order.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;

namespace SolnoLor.Business.Droid.Extensions.ClassExts
{
    public static class ViewExts
    {
        public static TType FindParentByType<TType>(this View view) where TType : class
        {
            return GetParent<TType>(view);
        }

        private static TType GetParent<TType>(View view) where TType : class
        {
            var parent = view.Parent;

            // Stops with null at the first parent that is not a View, such as a view root or a
            // missing parent.
            if (!(parent is View))
            {
                return null;
            }

            if (parent is TType)
            {
                return (TType)parent;
            }

            return GetParent<TType>(parent as View);
        }

        /// <summary>
        /// Returns -1 when the key is absent; the index follows enumeration order, the same order
        /// that numbers groups in FlattenDictionary.
        /// </summary>
        public static int GetIndex<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
        {
            for (var i = 0; i < dictionary.Count; i++)
            {
                if (dictionary.ElementAt(i).Key.Equals(key))
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
