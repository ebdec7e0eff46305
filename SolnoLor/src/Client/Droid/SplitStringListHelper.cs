/*
 * Splits a string on a delimiter and on spaces when the delimiter occurs, and otherwise returns it
 * whole.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Plugin.Settings.Abstractions;

namespace SolnoLor.Client.Droid
{
	public static class SplitStringListHelper
	{
		public static string[] SplitStringList(string stringForSplit, string delimeter)
		{
			if (stringForSplit.Contains(delimeter))
			{
				// For example, "a, b" with "," gives "a", "" and "b", and dropping the empty entry
				// leaves ["a", "b"]. Without the delimiter, "a b" stays ["a b"].
				return stringForSplit.Split(new string[] { delimeter, " " }, StringSplitOptions.RemoveEmptyEntries);
			}
			else
			{
				return new string[] { stringForSplit };
			}
		}
	}
}
