/*
 * Extension helpers that walk up a view's parent chain to the nearest ancestor of a requested
 * type, find a key's position in a dictionary's enumeration order, and run an action on any value.
 */
using System;
using System.Collections.Generic;
using Android.Views;

namespace SolnoLor.Client.Droid.Extensions.ClassExts
{
	public static class ViewExts
	{
		public static TType FindParentByType<TType>(this View view) where TType : class
		{
			return GetParent<TType>(view);
		}

		/// <summary>
		/// The starting view itself is never tested. Recursion stops with null as soon as a parent
		/// is not a View, for example at the view root.
		/// </summary>
		private static TType GetParent<TType>(View view) where TType : class
		{
			IViewParent parent = view.Parent;

			if (!(parent is View))
			{
				return null;
			}
			else if (parent is TType)
			{
				return (TType)parent;
			}

			return GetParent<TType>(parent as View);
		}

		/// <summary>
		/// Scans by position with ElementAt. The index follows enumeration order, and the method
		/// returns -1 when no key matches.
		/// </summary>
		public static int GetIndex<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
		{
			for (int i = 0; i < dictionary.Count; i++)
			{
				if (System.Linq.Enumerable.ElementAt(dictionary, i).Key.Equals(key))
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Runs the action with the object, e.g. scroll?.Let(s => s.SmoothScrollTo(0, y)).
		/// </summary>
		public static void Let<T>(this T obj, Action<T> action)
		{
			action(obj);
		}
	}
}
