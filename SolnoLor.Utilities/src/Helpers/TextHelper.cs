/*
 * Stateless string helpers for Russian-language display. They collapse spaces, swap look-alike
 * Latin and Cyrillic capitals or transliterate Cyrillic, label dates relative to today, pick a
 * plural word form, format sums and currency compactly, strip HTML or test it for emptiness, and
 * cut text into length-limited chunks. The methods are independent, except that the string
 * SumToStringFrendly parses its input and hands off to the double one, CapitalizeFirst forwards to
 * FirstLetterToUpper, and EmptyHtmlOnlyTags recurses through CheckEmpty. The date formatters read
 * DateTime.Now on each call and decide today, yesterday or tomorrow by comparing day-of-month
 * numbers, so their results follow the machine clock and time zone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using HtmlAgilityPack;

namespace SolnoLor.Utilities.Helpers
{
	public static class TextHelper
	{
		/// <summary>
		/// Обработка строковых полей на сокращение множественных пробелов до одиночных
		/// </summary>
		/// <param name="s">Строка для обработки</param>
		public static string CleanExcessWhiteSpaces(string s, bool toLower)
		{
			// Null, empty and whitespace-only input all give an empty string, never null.
			if (string.IsNullOrWhiteSpace(s))
			{
				return string.Empty;
			}

			string str = s.Trim();

			Int32 i = 0;

			// The index advances only when the characters at i and i+1 are not both spaces. After
			// a removal the same position is checked again, so a run of any length shrinks to one
			// space: "a   b" loses two spaces and ends as "a b". Only the space character counts;
			// tabs and newlines are kept.
			while (i < str.Length - 1)
			{
				if ((str[i] == ' ') && (str[i + 1] == ' '))
				{
					// Drops the character at i by joining the text before it and the text after
					// it.
					str = str.Substring(0, i) + str.Substring(i + 1, str.Length - i - 1);
				}
				else
				{
					i++;
				}
			}

			if (toLower)
			{
				str = str.ToLower();
			}

			return str;
		}

        /// <summary>
        /// Обработка строковых полей на удаление дубликатов, которые произошли при смешивании латиницы и кириллицы
        /// </summary>
        /// <param name="s">Строка для обработки</param>
        public static string ReplaceLatinWithCyrillic(this string s)
        {
            if (s == null)
            {
                return null;
            }

            var sb = new StringBuilder();
            var replace = new Dictionary<char, char>
            {
                { 'A', 'А' },
                { 'B', 'В' },
                { 'E', 'Е' },
                { 'K', 'К' },
                { 'M', 'М' },
                { 'H', 'Н' },
                { 'O', 'О' },
                { 'P', 'Р' },
                { 'C', 'С' },
                { 'T', 'Т' },
                { 'Y', 'У' },
                { 'X', 'Х' }
            };
            // The whole string is upper-cased first, so the result is always upper case and
            // lowercase Latin look-alikes are caught too: "Kot" becomes "KOT" and then all three
            // letters become Cyrillic.
            s = s.ToUpper();

            for (var i = 0; i < s.Length; i++)
            {
                var ch = s[i];

                // Characters with no entry, such as Cyrillic letters and digits, are copied
                // unchanged.
                sb.Append(replace.ContainsKey(ch) ? replace[ch] : ch);
            }

            return sb.ToString();
        }

        public static string ReplaceCyrillicWithLatin(string s)
        {
            if (s == null)
            {
                return null;
            }

            // Both cases are listed; lowercase ь maps to an empty string, so it is removed, and
            // multi-letter values such as "shch" make the output longer than the input.
            Dictionary<string, string> replace = new Dictionary<string, string>
            {
				//Lowercase
                { "а", "a" },
                { "б", "b" },
                { "в", "v" },
                { "г", "g" },
                { "д", "d" },
                { "е", "e" },
                { "ё", "e" },
                { "ж", "zh" },
                { "з", "z" },
                { "и", "i" },
                { "й", "i" },
                { "к", "k" },
                { "л", "l" },
                { "м", "m" },
                { "н", "n" },
                { "о", "o" },
                { "п", "p" },
                { "р", "r" },
                { "с", "s" },
                { "т", "t" },
                { "у", "u" },
                { "ф", "f" },
                { "х", "kh" },
                { "ц", "ts" },
                { "ч", "ch" },
                { "ш", "sh" },
                { "щ", "shch" },
                { "ъ", "ie" },
                { "ы", "y" },
                { "э", "e" },
                { "ю", "iu" },
                { "я", "ia" },
				//Uppercase
                { "А", "A" },
                { "Б", "B" },
                { "В", "V" },
                { "Г", "G" },
                { "Д", "D" },
                { "Е", "E" },
                { "Ё", "E" },
                { "Ж", "Zh" },
                { "З", "Z" },
                { "И", "I" },
                { "Й", "I" },
                { "К", "K" },
                { "Л", "L" },
                { "М", "M" },
                { "Н", "N" },
                { "О", "O" },
                { "П", "P" },
                { "Р", "R" },
                { "С", "S" },
                { "Т", "T" },
                { "У", "U" },
                { "Ф", "F" },
                { "Х", "Kh" },
                { "Ц", "Ts" },
                { "Ч", "Ch" },
                { "Ш", "Sh" },
                { "Щ", "Shch" },
				{ "ь", "" },
                { "Ъ", "Ie" },
                { "Ы", "Y" },
                { "Э", "E" },
                { "Ю", "Iu" },
                { "Я", "Ia" }
            };

            // Each entry is applied with a whole-string Replace. Every value is Latin and no key
            // is, so a later key never matches an earlier replacement and the order does not
            // affect the result: "Щука" gives "Shchuka".
            foreach (var item in replace)
            {
                s = s.Replace(item.Key, item.Value);
            }

            return s;
        }

        public static string CyrillicToLatinVisual(string s)
        {
            if (s == null)
            {
                return null;
            }

            // Reverse of the ReplaceLatinWithCyrillic table, for uppercase Cyrillic only; no case
            // change is applied, so lowercase Cyrillic letters stay as they are.
            var replace = new Dictionary<string, string>
            {
                { "А", "A" },
                { "В", "B" },
                { "Е", "E" },
                { "К", "K" },
                { "М", "M" },
                { "Н", "H" },
                { "О", "O" },
                { "Р", "P" },
                { "С", "C" },
                { "Т", "T" },
                { "У", "Y" },
                { "Х", "X" }
            };

            foreach (var item in replace)
            {
                s = s.Replace(item.Key, item.Value);
            }

            return s;
        }

		/// <summary>
		/// Выводит дату-время в удобочитаемом формате : например (15:17), (вчера, 13:02)
		/// <param name="dt"></param>
		/// <returns></returns>
		/// </summary>
        [Obsolete("Использовать CommonGuDateTimeFormat2")]
		public static string CommonGuDateTimeFormat(DateTime dt)
		{
			// The day of month is compared only within two days of now, in either direction. From
			// 2 to 7 days away the ru-RU weekday name is returned, and anything further gives the
			// plain date. Example: with now at 00:30 and dt 47.5 hours earlier, dt lies two
			// calendar days back, so none of the three day tests match and the code falls through
			// to dd.MM.yyyy.
			if (Math.Abs((dt - DateTime.Now).TotalDays) < 2)
			{
				if (DateTime.Now.Day == dt.Day)
				{
					return dt.ToString("HH:mm");
				}
				// dt plus one day landing on today's day number means dt was on the previous
				// calendar day. Month ends work because AddDays rolls into the next month, so the
				// last day of a month plus one is day 1.
				if (DateTime.Now.Day == dt.AddDays(1).Day)
				{
					return $"{CommonStrings.Yesterday}, {dt:HH:mm}";
				}
				if (DateTime.Now.Day == dt.AddDays(-1).Day)
				{
					return $"{CommonStrings.Tomorrow}, {dt:HH:mm}";
				}
			}
			else if (Math.Abs((dt - DateTime.Now).TotalDays) < 7)
			{
				return new CultureInfo("ru-RU").DateTimeFormat.GetDayName(dt.DayOfWeek);
			}

			return dt.ToString("dd.MM.yyyy");
		}

        public static string CommonGuDateTimeFormat2(this DateTime dt, bool shortYear = false)
        {
            // ToLocalTime treats a value of Unspecified kind as UTC and returns a Local value
            // unchanged.
            dt = dt.ToLocalTime();
            // Same day tests as CommonGuDateTimeFormat, but today also gets a label and there is
            // no weekday step. A date under two days away that sits two calendar days off falls to
            // the full date and time.
            if (Math.Abs((dt - DateTime.Now).TotalDays) < 2)
            {
                if (DateTime.Now.Day == dt.Day)
                {
                    return $"{CommonStrings.Today}, {dt:HH:mm}";
                }
                if (DateTime.Now.Day == dt.AddDays(1).Day)
                {
                    return $"{CommonStrings.Yesterday}, {dt:HH:mm}";
                }
                if (DateTime.Now.Day == dt.AddDays(-1).Day)
                {
                    return $"{CommonStrings.Tomorrow}, {dt:HH:mm}";
                }
            }

            // shortYear switches the four-digit year for a two-digit one; the time is always
            // included.
            return dt.ToString(shortYear ? "dd.MM.yy HH:mm" : "dd.MM.yyyy HH:mm");
        }

		public static string CommonGuDateTimeFormat3(DateTime dt, bool shortYear = false, bool convertToLocal = true, bool twoString = true)
		{
            // Passing false keeps dt exactly as given, so a UTC value would be compared with local
            // DateTime.Now.
            if (convertToLocal)
            {
                dt = dt.ToLocalTime();
            }
            var dtdiff = dt - DateTime.Now;
            if (Math.Abs(dtdiff.TotalDays) < 2)
			{
				if (DateTime.Now.Day == dt.Day)
				{
                    // twoString puts CRLF between the label and the time, otherwise a single
                    // space; the same choice repeats in every branch and in the fallback.
                    if (twoString)
                    {
                        return $"{CommonStrings.Today}\r\n{dt:HH:mm}";
                    }
                    return $"{CommonStrings.Today} {dt:HH:mm}";
				}
				if (DateTime.Now.Day == dt.AddDays(1).Day)
				{
                    if (twoString)
                    {
                        return $"{CommonStrings.Yesterday}\r\n{dt:HH:mm}";
                    }
                    return $"{CommonStrings.Yesterday} {dt:HH:mm}";                    
				}
				if (DateTime.Now.Day == dt.AddDays(-1).Day)
				{
                    if (twoString)
                    {
                        return $"{CommonStrings.Tomorrow}\r\n{dt:HH:mm}";
                    }
                    return $"{CommonStrings.Tomorrow} {dt:HH:mm}";
                    

				}
			}
		    // The value is already local when convertToLocal is true, and is shown as given
		    // otherwise.
		    if (twoString) { return $"{dt.ToString(shortYear ? "dd.MM.yy\r\nHH:mm" : "dd.MM.yyyy\r\nHH:mm")}"; }
		    return $"{dt.ToString(shortYear ? "dd.MM.yy HH:mm" : "dd.MM.yyyy HH:mm")}";
		}

        public static string CommonGuDateFormat(this DateTime dt, bool shortYear = false)
        {
            // dt is converted to local time first, so the comparison and the fallback below use
            // the same value.
            dt = dt.ToLocalTime();
            var dtdiff = dt - DateTime.Now;
            if (Math.Abs(dtdiff.TotalDays) < 2)
            {
                // The labels carry no time, while the fallback for dates further away still
                // includes HH:mm.
                if (DateTime.Now.Day == dt.Day)
                {
                    return CommonStrings.Today;
                }
                if (DateTime.Now.Day == dt.AddDays(1).Day)
                {
                    return CommonStrings.Yesterday;
                }
                if (DateTime.Now.Day == dt.AddDays(-1).Day)
                {
                    return CommonStrings.Tomorrow;
                }
            }
            return $"{dt.ToString(shortYear ? "dd.MM.yy HH:mm" : "dd.MM.yyyy HH:mm")}";
        }

		/// <summary>
		/// Морфологическое склонение слова в зависимости от того, какое число стоит перед словом.
	    /// Пример: "вопрос", "вопроса", "вопросов"
		/// </summary>
		/// <param name="number">Количество</param>
		/// <param name="form1">Слово при единичном числе</param>
		/// <param name="form2">Форма склонения 2-4-21-32 и тд</param>
		/// <param name="form3">Форма склонения 5-10-15-13 и тд</param>
		/// <returns>Строка с необходимой формой</returns>
		public static string Morph(int number, string form1, string form2, string form3)
		{
			// C# remainders keep the sign of number, so negative counts give negative remainders
			// and end in form3.
			var hundredRest = Convert.ToSingle(number % 100);
			var tenRest = Convert.ToSingle(number % 10);
			// Remainders 5 to 20 of 100 take form3 before the last digit is examined, which is
			// what sends 11 to 14 to form3. Example: 112 gives 12 and form3; 121 gives 21, then
			// last digit 1 and form1; 23 gives last digit 3 and form2.
			if (hundredRest >= 5 && hundredRest <= 20)
			{
				return form3;
			}
			if (Convert.ToInt32(tenRest) == 1)
			{
				return form1;
			}
			if (tenRest >= 2 && tenRest <= 4)
			{
				return form2;
			}
			return form3;
		}

		/// <summary>
		///  Преобразует строку, приводя её всю к нижнему регистру и первую букву к верхнему регистру
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static string ToLowerExeptFirstLetter(String s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return s;
			}
			// The first character is kept exactly as given, not raised; only the tail is lowered
			// with the current culture, so "мАРТ" gives "март".
			s = s[0] + (s.Substring(1)).ToLower();
			return s;
		}

		/// <summary>
		/// Raises the first letter, e.g. "январь 2020" gives "Январь 2020"; the rest is kept as is.
		/// Null and empty strings are returned unchanged.
		/// </summary>
		public static string FirstLetterToUpper(this string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return s;
			}
			return char.ToUpper(s[0]) + s.Substring(1);
		}

		public static string CapitalizeFirst(this string s)
		{
			// Same null and empty handling as FirstLetterToUpper.
			return FirstLetterToUpper(s);
		}

		public static string SumToStringFrendly(this double sum, bool round = true, bool whiteSpaceDelimeter = false)
		{
		    // "N" adds digit group separators and "F" does not. Two decimals either way (the culture
		    // default is three in newer culture data), and ",00" is trimmed below.
		    var format = whiteSpaceDelimeter ? "N2" : "F2";
			// Zero and all negative sums print as "0".
			if (sum <= 0)
			{
				return "0";
			}
			if (0 < sum && sum < 1)
			{
				// Example with F2: 0.5 gives "0,50" and stays; 1234 gives "1234,00", and the ",00"
				// is removed to leave "1234".
				return sum.ToString(format, new CultureInfo("ru-RU")).Replace(".", ",").Replace(",00", string.Empty);
			}

			if (sum < 1000000)
			{
				return sum.ToString(format, new CultureInfo("ru-RU")).Replace(".", ",").Replace(",00", string.Empty);
			}

			if (sum < 1000000000)
			{
				// The sum is cast to float before dividing, so only about seven significant digits
				// survive.
				double millions = (Single)sum / 1000000;
				// string.Format uses the current culture here, not ru-RU, so the decimal mark may
				// be a dot; the Replace turns it into a comma before ",00" is trimmed. Example: 2
				// 000 000 gives "2 млн" and 2 500 000 gives "2,50 млн".
				return string.Format("{0:" + format + "} млн", millions).Replace(".", ",").Replace(",00", string.Empty);
			}

			double billions = (Single)sum / 1000000000;
			return string.Format("{0:" + format + "} млрд", billions).Replace(".", ",").Replace(",00", string.Empty);
		}

        public static string ToCurrencyString(decimal d)
        {
            // Cloning gives a writable copy, so the symbol and group separator can be changed
            // without altering the shared culture object.
            var nfi = (System.Globalization.NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            nfi.CurrencySymbol = "";
            nfi.CurrencyGroupSeparator = " ";

            // Whole amounts use C0 and print with no fraction, so 1500 shows as "1 500"; other
            // amounts use C with the culture's currency decimal count. Spacing around the blank
            // symbol still follows the culture's currency pattern.
            return String.Format(nfi, d % 1 == 0 ? "{0:C0}" : "{0:C}", d);
        }
		public static string SumToStringFrendly(string sum, bool round = true)
		{
			// Spaces are removed and the text is parsed by en-US rules, so a dot is the decimal
			// point and commas count as group separators: "1 234.5" and "1,234.5" both give
			// 1234.5. round is not passed on.
			return SumToStringFrendly(double.Parse(sum.Replace(" ", string.Empty), NumberStyles.Any, new CultureInfo("en-US")), round);
		}

        [Obsolete("Use ClearHtmlTags2")]
        public static string ClearHtmlTags(string inputHtml, bool replaceBrWithNewline)
        {
            if (string.IsNullOrWhiteSpace(inputHtml))
            {
                return inputHtml;
            }
            // A leading <br>, and a trailing <br> followed only by non-word characters, are cut
            // before the newline step, so they do not become blank lines. Only the exact form <br>
            // matches; <br/> falls to the generic tag removal.
            var result = Regex.Replace(inputHtml, "(<br>\\W*$)|(^<br>)", string.Empty, RegexOptions.IgnoreCase);
            if (replaceBrWithNewline)
            {
                result = Regex.Replace(result, @"<br>", "\r\n", RegexOptions.IgnoreCase);
            }
            // Removes every span from < to the next >, so entities such as &nbsp; stay encoded.
            result = Regex.Replace(result, "<[^>]*>", string.Empty, RegexOptions.IgnoreCase);
            return result;
        }

        public static string ClearHtmlTags2(this string inputHtml, bool replaceBrWithNewline)
        {
            if (string.IsNullOrWhiteSpace(inputHtml))
            {
                return inputHtml;
            }

            // Same edge trimming as ClearHtmlTags, but <br/> is matched too.
            var result = Regex.Replace(inputHtml, @"(<br\/?>\W*$)|(^<br\/?>)", string.Empty, RegexOptions.IgnoreCase);
            if (replaceBrWithNewline)
            {
                // Matches <br>, <br/>, <br /> and forms with up to two whitespace characters
                // before the optional slash.
                result = Regex.Replace(result, @"<br ?\s?\/?>", "\r\n", RegexOptions.IgnoreCase);
            }

            // Comments are removed before the generic tag pattern, so a > inside a comment cannot
            // end that match early and leave comment text behind. The lazy *? stops at the first
            // -->.
            result = Regex.Replace(result, @"<!--[\s\S]*?-->", string.Empty, RegexOptions.IgnoreCase);

            // Closing list items become line breaks before the tags are stripped, so list entries
            // stay on separate lines.
            result = Regex.Replace(result, @"</li>", "\r\n", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, "<[^>]*>", string.Empty, RegexOptions.IgnoreCase);
            // &nbsp; is decoded only after the tags are gone, so it becomes a plain space; other
            // entities stay encoded.
            result = Regex.Replace(result, "&nbsp;", " ", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, "<p>", string.Empty, RegexOptions.IgnoreCase);
            return result;            
        }

        public static bool EmptyHtmlOnlyTags(string input)
        {
            // Null or blank input returns false. Markup such as "<p> <br></p>" returns true, and
            // "<p>a</p>" returns false.
            if (!string.IsNullOrWhiteSpace(input))
            {
                var doc = new HtmlDocument();
                doc.LoadHtml(input);
                if (doc.DocumentNode != null)
                {
                    if (CheckEmpty(doc.DocumentNode))
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        static bool CheckEmpty(HtmlNode containerNode)
        {
            // A node counts as empty when its InnerText is blank and, recursively, every child is
            // empty too. A leaf with blank text returns true.
            if (string.IsNullOrWhiteSpace(containerNode.InnerText))
            {
                if (containerNode.ChildNodes.Any())
                {
                    for (var i = containerNode.ChildNodes.Count - 1; i >= 0; i--)
                    {
                        if (!CheckEmpty(containerNode.ChildNodes[i]))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }

		/// <summary>
		/// разбить строку input на отдельные строки длиной не больше maxLength
		/// </summary>
		public static IEnumerable<string> SplitByMaxLength(string input, int maxLength)
		{
			// Blank input gives an empty list, never null.
			if (!string.IsNullOrWhiteSpace(input))
			{
				var startIndex = 0;
				var result = new List<string>();
				while (startIndex < input.Length)
				{
					if ((input.Length - startIndex) > maxLength)
					{
						// Breaks at the last space within the next maxLength characters. That
						// space starts the next chunk, so later chunks can begin with a space:
						// "aaa bbb ccc" with maxLength 5 gives "aaa", " bbb" and " ccc".
						var lastSpaceInSubstr = input.Substring(startIndex, maxLength).LastIndexOf(' ');
						// With no space, or a space only at position 0, the cut is made hard at
						// maxLength. For a positive maxLength each pass therefore advances at
						// least one character.
						if (lastSpaceInSubstr <= 0)
						{
							lastSpaceInSubstr = maxLength;
						}
						result.Add(input.Substring(startIndex, lastSpaceInSubstr));
						startIndex = startIndex + (lastSpaceInSubstr);
					}
					else
					{
						result.Add(input.Substring(startIndex, input.Length - startIndex));
						break;
					}
				}
				return result;
			}
			return new List<string>();
		}

		/// <summary>
		/// Функция для склонения слова в зависимости от количества
		/// </summary>
		/// <param name="number"></param>
		/// <param name="nominativ">1 - день</param>
		/// <param name="genetiv">2,3,4 - дня</param>
		/// <param name="plural">5,6,7,8,9,0 - дней</param>
		/// <returns></returns>
		public static string GetDeclension(this int number, string nominativ, string genetiv, string plural)
		{
			// Only the last two digits matter, and 11 to 19 take plural before the last digit is
			// checked: 111 gives plural, 21 gives nominativ, 42 gives genetiv. Negative numbers
			// keep negative remainders and end in plural.
			number = number % 100;
			if (number >= 11 && number <= 19)
			{
				return plural;
			}
			var i = number % 10;
			switch (i)
			{
				case 1:
					return nominativ;
				case 2:
				case 3:
				case 4:
					return genetiv;
				default :
					return plural;
			}
		}

		public static string GetStringForPair(string first, string second, string separator)
		{
			// A non-null first wins, and the two are joined only when both are non-empty.
			// Examples: (null, "b") gives "b"; ("", "b") gives "" because first is not null; both
			// null gives "".
			string result = first ?? second;
			if (!string.IsNullOrEmpty(first) && !string.IsNullOrEmpty(second))
			{
				result = first + separator + second;
			}
			return result ?? "";
		}

		/// <summary>
		/// Оставить только цифры в строке
		/// </summary>
		public static string OnlyDigits(string source)
		{
			var result = string.Empty;
			// A null source throws when enumerated. char.IsDigit accepts any Unicode decimal
			// digit, not only 0 to 9.
			foreach (var c in source)
			{
				if (char.IsDigit(c))
				{
					result += c;
				}
			}
			return result;
		}
	}
}
