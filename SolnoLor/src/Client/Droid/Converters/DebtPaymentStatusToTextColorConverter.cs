/*
 * Chooses a text color for a debt payment status: dark for Paid, red-toned for NotPaid and light
 * gray for any other status. The MvxColorValueConverter base turns the returned MvxColor into the
 * platform color.
 */
using System;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;
using SolnoLor.Entities.CustomServices;

namespace SolnoLor.Client.Droid.Converters
{
    public class DebtPaymentStatusToTextColorConverter : MvxColorValueConverter
    {
        protected override MvxColor Convert(object value, object parameter, CultureInfo culture)
        {
            // The cast needs a boxed DebtPaymentStatus; null or any other type throws.
            switch ((DebtPaymentStatus) value)
            {
                case DebtPaymentStatus.Paid:
                    return new MvxColor(51, 56, 64);
                case DebtPaymentStatus.NotPaid:
                    return new MvxColor(239, 62, 88);
                default:
                    return new MvxColor(214, 215, 217);
            }
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
