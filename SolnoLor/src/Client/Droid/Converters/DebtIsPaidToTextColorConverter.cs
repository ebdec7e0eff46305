/*
 * Gives debt text a teal colour when the bound value is true and grey otherwise, including for
 * null or non-bool input. ConvertBack throws.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.UI;
using MvvmCross.Plugins.Color;

namespace SolnoLor.Client.Droid.Converters
{
    public class DebtIsPaidToTextColorConverter : MvxColorValueConverter
    {
        protected override MvxColor Convert(object value, object parameter, CultureInfo culture)
        {
            if (value is bool isPaid)
            {
                // RGB 62, 180, 184 is used only for a paid debt.
                if (isPaid)
                    return new MvxColor(62, 180, 184);

                return new MvxColor(111, 111, 111);
            }

            // Non-bool input falls back to the same grey as an unpaid debt.
            return new MvxColor(111, 111, 111);
        }

        public new object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
