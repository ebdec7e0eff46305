/*
 * Shows a view only when an enum value's name matches the string parameter, which may list several
 * names separated by '|'. Otherwise the view is set to Gone.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Client.Droid.Converters
{
    public class EnumVisibilityConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-enum value, or a parameter that is missing or not a string, yields null
            // instead of a ViewStates value.
            if (value is Enum && parameter is string)
            {
                var valStr = value.ToString();
                // Example: value Sent with parameter "Created|Sent" splits into Created and Sent,
                // finds a match and returns Visible. The Contains check means a single name is
                // never split.
                if (parameter.ToString().Contains("|") &&
                    parameter.ToString().Split(new[] {'|'}, StringSplitOptions.RemoveEmptyEntries)
                        .Any(x => x == valStr))
                    return ViewStates.Visible;

                // Without a '|', the whole parameter must equal the enum's name exactly, including
                // case.
                if (valStr == parameter as string)
                    return ViewStates.Visible;
                return ViewStates.Gone;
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
