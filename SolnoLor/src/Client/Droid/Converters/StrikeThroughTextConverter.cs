/*
 * Wraps a string in a SpannableString with a strikethrough over its whole length. Other values
 * pass through unchanged.
 */
using System;
using System.Globalization;
using Android.Text;
using MvvmCross.Platform.Converters;
using Android.Text.Style;

namespace SolnoLor.Client.Droid.Converters
{
    public class StrikeThroughTextConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (text != null)
            {
                var spannedText = new SpannableString(text);
                // The span runs from 0 to text.Length with ExclusiveExclusive flags, so it covers
                // every character present when the converter runs.
                spannedText.SetSpan(new StrikethroughSpan(),
                                    0, text.Length,
                                    SpanTypes.ExclusiveExclusive);
                return spannedText;
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
