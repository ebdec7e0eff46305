/*
 * Wraps an HTML fragment in a full document whose head holds a per-platform CSS block. The
 * platform overload picks one of the style constants and hands it to the string overload, which
 * inserts style and body. The overload without a platform first asks the container's
 * ITargetPlatform for the current platform.
 */
using SolnoLor.Utilities.TargetPlatform;
using MvvmCross.Platform;

namespace SolnoLor.Common.Helpers
{
	public static class HtmlHelper
	{
		private const string StyleP = @"   p  {color: black; font-family:sans-serif; font-size:medium; } ";
		private const string StyleUl = @"   ul {font-family:sans-serif; font-size:medium;} ";
		private const string StyleLi = @"   ul li {list-style-type: disc; } ";
		private const string StyleH3 = @"   h3 {font-family:sans-serif; font-size:large; } ";
		/// <summary>
		/// Shared rules plus a viewport meta tag that sizes the page to the device width.
		/// </summary>
		private const string StyleIPhone = "<style>" + StyleP + StyleUl + StyleLi + StyleH3 + "</style> <meta name=\"viewport\" content=\"width=device-width, initial-scale=1\">";
		/// <summary>
		/// Same as the iPhone style but with shrink-to-fit=no; it is public, so callers can pass it
		/// straight to the string overload.
		/// </summary>
		public const string StyleIPhone2 = "<style>" + StyleP + StyleUl + StyleLi + StyleH3 + "</style> <meta name=\"viewport\" content=\"width=device-width, initial-scale=1, shrink-to-fit=no\">";
		private const string StyleAndroid = @"<style>" + StyleP + StyleUl + StyleLi + StyleH3 + "</style>";
		/// <summary>
		/// Windows Phone replaces the shared ul rule with one at 250% font size.
		/// </summary>
		private const string StyleWp = "<style>" + StyleP + @"ul {font-family:sans-serif; font-size:250%;} " + StyleLi + StyleH3 + "</style>";
		/// <summary>
		/// Tablet styles set only paragraph rules at 160%, with no ul, li or h3 rules and no
		/// viewport tag.
		/// </summary>
		private const string StyleIPad = "<style>p  { font-family:sans-serif; font-size:160%; } </style>";
		private const string StyleAndroidPad = "<style>p  {  font-family:sans-serif; font-size:160%; } </style>";
		private const string StyleWinRT = "<style>" + StyleP + StyleUl + StyleLi + StyleH3 + "</style> <meta name=\"viewport\" content=\"width=device-width, initial-scale=1\">";
		internal const string StyleWp_AsNative = "<style>p  {color: black; font-family:Segoe UI; font-size:medium; } </style>";

		public static string GetStyledHtml(string bodyHtml, string style)
		{
			// Style and body are format arguments, not part of the format string, so CSS braces
			// are safe; the body goes into a p element as markup.
			string longString = "<!DOCTYPE html><html><head>{0}</head><body><p>{1}</p></body></html>";
			return string.Format(longString, style, bodyHtml);
		}

		public static string GetStyledHtml(string bodyHtml, Platform targetPlatform)
		{
			// A platform with no case below keeps this empty style, giving an empty head.
			var style = string.Empty;

			switch (targetPlatform)
			{
				case Platform.Droid:
					style = StyleAndroid;
					break;
				case Platform.WP:
					style = StyleWp;
					break;
				case Platform.iOS:
					style = StyleIPhone;
					break;
				case Platform.Ipad:
					style = StyleIPad;
					break;
				case Platform.DroidTab:
					style = StyleAndroidPad;
					break;
				case Platform.WinRT:
					style = StyleWinRT;
					break;
			}
			return GetStyledHtml(bodyHtml, style);
		}

		public static string GetStyledHtml(string bodyHtml)
		{
			// ITargetPlatform must be registered in Mvx before the first call.
			return GetStyledHtml(bodyHtml, Mvx.Resolve<ITargetPlatform>().Platform);
		}
	}
}
