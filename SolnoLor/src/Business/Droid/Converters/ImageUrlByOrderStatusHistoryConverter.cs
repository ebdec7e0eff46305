/*
 * Same shape as ImageUrlByOrderStatusConverter, but with a smaller private mapping. Statuses 25
 * and 50 use the same images as that converter, and 80 uses the image that converter gives 1 and
 * 51. Every other value, including 0 and -1, gets a shared default. Non-int values pass through,
 * and ConvertBack returns its input.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common.ViewModels.Entities.Orders;
using SolnoLor.Entities.Common;

namespace SolnoLor.Business.Droid.Converters
{
    public class ImageUrlByOrderStatusHistoryConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int)
            {
                int status = (int)value;
                return ConvertIntToDrawable(status);
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        private int ConvertIntToDrawable(int status)
        {
            switch (status)
            {
                case 25:
                    return 2130837961;
                case 50:
                    return 2130838019;
                case 80:
                    return 2130838013;
                default:
                    return 2130837803;
            }
        }
    }
}
