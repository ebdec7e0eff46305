/*
 * String helpers for query strings, URL escaping and appending parameters, plus expiring the
 * cookies held for a URL. Every method is static and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Common.Helpers
{
	public static class HttpHelper
	{
		/// <summary>
		/// Splits the whole input on '&amp;' and then on '=', returning the value of the first pair
		/// whose key equals parameterName, e.g. "a=1&amp;b=2" with "b" gives "2"; returns an empty
		/// string when no key matches.
		/// </summary>
		public static string GetQueryParameter(string input, string parameterName)
		{
			string[] kvps = input.Split('&');
			foreach (string kvp in kvps)
			{
				string[] split = kvp.Split('=');
				if (split[0] == parameterName)
				{
					return split[1];
				}
			}
			return string.Empty;
		}

		public static string UrlDecode(string url)
		{
			string urlText;
			// Unescapes repeatedly until the string stops changing, so multiply encoded text is
			// fully decoded: "%2520" becomes "%20" and then " ".
			while ((urlText = Uri.UnescapeDataString(url)) != url)
				url = urlText;
			return urlText;
		}

		/// <summary>
		/// Escapes the characters a URL may not carry as they are (spaces, non-ASCII letters), keeping
		/// its scheme, path and query separators.
		/// </summary>
		public static string UrlEncode(string url)
		{
			return Uri.EscapeUriString(url);
		}

		public static Dictionary<string, string> ParseQueryString(string uriString)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			// Takes the text after the first '?'; when there is none, IndexOf gives -1, so +1 is 0
			// and the whole string is parsed.
			string[] strArray1 = uriString.Substring(uriString.IndexOf('?') + 1)
				                                 .Split('&');
			foreach (string keyValuePairAsString in strArray1)
			{
				string[] strArray2 = keyValuePairAsString.Split('=');
				// Dictionary.Add throws ArgumentException when a key repeats in the query.
				dictionary.Add(strArray2[0], strArray2[1]);
			}
			return dictionary;
		}

		public static void ClearCookie(string url)
		{
			CookieContainer cookies = ((HttpWebRequest) WebRequest.Create(url)).CookieContainer;
			if (cookies != null)
			{
				var collection = cookies.GetCookies(new Uri(url));
				// Marks every cookie held for the URL as Discard and Expired rather than removing
				// it from the container.
				foreach (Cookie cookie in collection)
				{
					cookie.Discard = true;
					cookie.Expired = true;
				}
			}
		}

		/// <summary>
		/// Always starts with '?' and appends keys and values unescaped, so it expects a Uri with
		/// no query yet.
		/// </summary>
		public static Uri AttachParameters(this Uri uri, Dictionary<string, string> parameters)
		{
			StringBuilder stringBuilder = new StringBuilder();
			string str = "?";
			foreach (KeyValuePair<string, string> keyValuePair in parameters)
			{
				stringBuilder.Append(str + keyValuePair.Key + "=" + keyValuePair.Value);
				str = "&";
			}
			return new Uri(uri + stringBuilder.ToString());
		}

		public static string AttachParameters(this string uri, Dictionary<string, string> parameters)
		{
			StringBuilder stringBuilder = new StringBuilder();
			// Picks the first separator: "a?x=1" gives "&", "a?" gives "", and "a" gives "?".
			string str = uri.Contains("?") ? (uri.EndsWith("?") ? "" : "&") : "?";
			foreach (KeyValuePair<string, string> keyValuePair in parameters)
			{
				// Pairs whose value fails HasValue are skipped entirely; kept keys and values are
				// escaped with EscapeDataString.
				if (keyValuePair.Value.HasValue())
				{
					stringBuilder.Append(str + Uri.EscapeDataString(keyValuePair.Key) + "=" +
					                     Uri.EscapeDataString(keyValuePair.Value));
					str = "&";
				}
			}
			return uri.ToString() + stringBuilder;
		}
	}
}
