/*
 * Formats a comma-decimal amount as text with a dot separator, a two-digit kopeck part and a
 * trailing rouble mark.
 */
using System;
using System.Globalization;
using Android.Text;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Client.Droid.Converters
{
    public class RoubleWithCentsConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
           // A null value throws here, since ToString is called on it directly.
           return GetConvertedValue(value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public static string GetConvertedValue(string strValue)
        {
            var strMainPart = "00";
            var strSubPart = "00";

            // Split always returns at least one element, so the main part always comes from the
            // input. For example, "12" gives "12.00 р." and "12,5" gives "12.50 р.".
            var strParts = strValue.Split(',');
            if (strParts.Length > 0)
            {
                strMainPart = strParts[0];

                if (strParts.Length > 1)
                {
                    strSubPart = strParts[1];
                }
            }

            if (strSubPart.Length == 1)
            {
                strSubPart += "0";  // если "копейки" из одного элемента
            }

            return $"{strMainPart}.{strSubPart} р.";
        }
    }
}
