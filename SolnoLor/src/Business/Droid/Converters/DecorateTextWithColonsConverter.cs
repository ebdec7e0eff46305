/*
 * Turns multi-line "key: value" text into a SpannableStringBuilder in which each key is
 * DarkSlateBlue and the rest is black. Keys are collected from the whole text by regex first, and
 * then each line is checked against that list. Values that are not strings pass through unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Java.Lang;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Business.Droid.Converters
{
	public class DecorateTextWithColonsConverter : IMvxValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is string source)
			{
				var builder = new SpannableStringBuilder();
				// Each match is a run without newline or colon, followed by its colon and at most
				// one space; for example, "Sum: 10\nNote" yields ["Sum: "].
				var keys = new Regex(@"[^\n:]+: ?", RegexOptions.Multiline).Matches(source).Cast<Match>().Select(mc => mc.Value).ToList();

				foreach (var row in source.Split('\n'))
				{
					var keyIndex = keys.FindIndex(row.Contains);
					if (keyIndex == -1)
					{
						var rowTextSpan = new SpannableString($"{row}\n");

						rowTextSpan.SetSpan(new ForegroundColorSpan(Color.Black), 0, row.Length, SpanTypes.ExclusiveExclusive);
						builder.Append(rowTextSpan);
						continue;
					}

					var key = keys[keyIndex];
					// Replace removes every occurrence of the key, and every appended line ends
					// with "\n", so the result also ends with one.
					var rowValue = row.Replace(key, string.Empty) + "\n";

					var keyTextSpan = new SpannableString(key);
					var valueTextSpan = new SpannableString(rowValue);

					keyTextSpan.SetSpan(new ForegroundColorSpan(Color.DarkSlateBlue), 0, key.Length, SpanTypes.ExclusiveExclusive);
					valueTextSpan.SetSpan(new ForegroundColorSpan(Color.Black), 0, rowValue.Length, SpanTypes.ExclusiveExclusive);

					builder.Append(keyTextSpan);
					builder.Append(valueTextSpan);
				}

				return builder;
			}

			return value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
