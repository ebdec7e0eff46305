/*
 * Hides a view when an enum value's name matches the string parameter or one of its '|'-separated
 * names, and shows it otherwise. This is the opposite of EnumVisibilityConverter.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Client.Droid.Converters
{
    public class InvertedEnumVisibilityConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-enum value, or a parameter that is missing or not a string, yields null rather
            // than a ViewStates value.
            if (value is Enum && parameter is string)
            {
                var valStr = value.ToString();
                // Example: value Rejected with parameter "Missed|Rejected" finds a match and
                // returns Gone. A single name skips the split.
                if (parameter.ToString().Contains("|") &&
                    parameter.ToString().Split(new[] {'|'}, StringSplitOptions.RemoveEmptyEntries)
                        .Any(x => x == valStr))
                    return ViewStates.Gone;

                // Without a '|', the name must equal the whole parameter exactly, including case.
                if (valStr == parameter as string)
                    return ViewStates.Gone;
                return ViewStates.Visible;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back passes the value through unchanged.
            return value;
        }
    }
}
