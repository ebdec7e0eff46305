/*
 * Maps an integer order status to a drawable resource id. The public static ConvertIntToDrawable
 * lets other code use the same mapping without a binding. Boxed ints are mapped; anything else
 * passes through, and ConvertBack returns its input unchanged.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common.ViewModels.Entities.Orders;
using SolnoLor.Entities.Common;

namespace SolnoLor.Business.Droid.Converters
{
    public class ImageUrlByOrderStatusConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed int matches; an enum value boxed as its enum type fails this test and
            // passes through unconverted.
            if (value is int)
            {
                int status = (int) value;
                return ConvertIntToDrawable(status);
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public static int ConvertIntToDrawable(int status)
        {
            switch (status)
            {
                case 0:
                    return 2130838021;
                case 3:
                    return 2130838020;
                // The statuses -1, 4, 5, 10, 22, 24, 30, 52 and 53 share one image.
                case -1:
                case 4:
                case 5:
                case 10:
                case 22:
                case 24:
                case 30:
                case 52:
                case 53:
                    return 2130838018;
                case 25:
                    return 2130837961;
                case 50:
                    return 2130838019;
                case 1:
                case 51:
                    return 2130838013;
                // Any unlisted status, such as 2 or 99, falls back to this default image.
                default:
                    return 2130838024;
            }
        }
    }
}
