/*
 * Normalises text into a Roman numeral of at most five characters. Lowercase Latin letters and
 * Cyrillic lookalikes are first replaced with uppercase Roman letters. Runs of decimal digits are
 * converted to Roman numerals, and every other character is dropped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SolnoLor.Common.Helpers
{
	public static class RomeNumberConverter
	{
		private static readonly string[] _romeSymbols = { "I", "V", "X", "L", "C", "D", "M" };
		private static readonly Dictionary<string, string> _eqLetters = new Dictionary<string, string> {
			{ "i", "I" }, { "v", "V" }, { "x", "X" }, { "l", "L" }, { "c", "C" }, { "d", "D" },{ "m", "M" },
			{ "у", "V" }, { "х", "X" }, { "л", "L" }, { "с", "C" }, { "м", "M" },
			{ "У", "V" }, { "Х", "X" }, { "Л", "L" }, { "С", "C" }, { "М", "M" } };

		/// <summary>
		/// convertDigitToRome walks this map in enumeration order and needs the entries from
		/// largest to smallest for its greedy subtraction.
		/// </summary>
		private static readonly Dictionary<string, int> convertMap = new Dictionary<string, int>
		{
			{"M", 1000},
			{"CM", 900},
			{"D", 500},
			{"CD", 400},
			{"C", 100},
			{"XC", 90},
			{"L", 50},
			{"XL", 40},
			{"X", 10},
			{"IX", 9},
			{"V", 5},
			{"IV", 4},
			{"I", 1}
		};

		/// <summary>
		/// Null or empty input returns null. For example, "xii" gives "XII", "14" gives "XIV", and
		/// "12a" gives "XII".
		/// </summary>
		public static string ReplaceCyrillicSymbols(string input)
		{
			if (string.IsNullOrEmpty(input))
				return null;

			foreach (var item in _eqLetters)
			{
				input = input.Replace(item.Key, item.Value);
			}

			StringBuilder romeNumberSb = new StringBuilder();
			StringBuilder digitNumberSb = new StringBuilder();

			foreach (var inputChar in input)
			{
				var isRome = _romeSymbols.Contains(inputChar.ToString());
				if (isRome == false && char.IsDigit(inputChar))
				{
					digitNumberSb.Append(inputChar);
				}
				else if (isRome == true)
				{
					if (digitNumberSb.Length != 0)
					{
						// A digit run is flushed as a Roman numeral when a Roman letter follows
						// it, so "1X" gives "IX".
						romeNumberSb.Append(convertDigitToRome(int.Parse(digitNumberSb.ToString())));
						digitNumberSb = new StringBuilder();
					}
					romeNumberSb.Append(inputChar);
				}
			}

			if (digitNumberSb.Length != 0)
			{
				romeNumberSb.Append(convertDigitToRome(int.Parse(digitNumberSb.ToString())));
			}

			var result = romeNumberSb.ToString();
			// Output longer than five characters is cut, e.g. 1994 gives "MCMXCIV", which becomes
			// "MCMXC".
			return result.Length > 5 ? result.Remove(5) : result;
		}

		/// <summary>
		/// Greedy conversion: 1994 takes M (994 left), CM (94), XC (4), IV, giving "MCMXCIV"; 0
		/// gives an empty string.
		/// </summary>
		private static string convertDigitToRome(int input)
		{
			string result = "";
			foreach (var convert in convertMap)
			{
				var count = input / convert.Value;
				result += repeat(convert.Key, count);
				input = input % convert.Value;
			}
			return result;
		}

		/// <summary>
		/// Returns null for a null string and an empty string when n is 0 or negative.
		/// </summary>
		public static string repeat(string s, int n)
		{
			if (s == null) return null;

			var sb = new StringBuilder();
			for (var i = 0; i < n; i++)
			{
				sb.Append(s);
			}

			return sb.ToString();
		}
	}
}
