/*
 * Formats an amount as whole rubles followed by " р.", adding the part after the separator only
 * when it is not "00". Both '.' and ',' count as separators, and only the first two pieces are
 * used.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Client.Droid.Converters
{
    public class RoubleWithoutCentsConverter : IMvxValueConverter
    {
        /// <summary>
        /// Null gives an empty string. Other values go through ToString, whose number format
        /// follows the current culture, so a decimal may arrive with either '.' or ','.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value != null ? GetConvertedValue(value.ToString()) : "";

        public static string GetConvertedValue(string strValue)
        {
            if (!string.IsNullOrEmpty(strValue))
            {
                // Only the first two pieces are used. For example, "1.500,25" gives pieces 1, 500
                // and 25 and yields "1,500 р.".
                var priceSplit = strValue.Split('.', ',');
                var price = priceSplit[0];

                // Worked examples: "1500.5" gives "1500,50 р.", "1500.00" gives "1500 р.",
                // "1500.0" gives "1500,00 р.", and "1500" gives "1500 р.".
                if (priceSplit.Length > 1 && !string.IsNullOrEmpty(priceSplit[1]))
                {
                    if (priceSplit[1] != "00")
                    {
                        price += "," + priceSplit[1];
                    }

                    // A one-digit fraction is padded to two digits. This also happens for "0",
                    // which was already appended above because it is not "00".
                    if (priceSplit[1].Length == 1)
                    {
                        price += "0";
                    }
                }

                return $"{price} р.";
            }

            // Null or empty input gives an empty string, without the currency suffix.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
