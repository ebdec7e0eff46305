/*
 * Adds an "8 " prefix to a phone number unless it already starts with '+' or '8'.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Plugin.Settings.Abstractions;

namespace SolnoLor.Client.Droid
{
	public static class TelephonePreffixHelper
	{
		public static string GetUpgradetPhone(string phone)
		{
			var res = phone;
		    // For example, "9001234567" becomes "8 9001234567". The input must have at least one
		    // character, because res[0] is read.
		    if (res[0] != '+' && res[0] != '8')
		        res = "8 " + res;

			return res;
		}
    }
}
