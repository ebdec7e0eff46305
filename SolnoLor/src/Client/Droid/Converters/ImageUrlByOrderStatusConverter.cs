/*
 * Turns an integer order status code into a drawable id through a switch that groups together the
 * codes sharing an icon. Convert passes anything that is not a boxed int back unchanged, and
 * ConvertBack returns its input untouched rather than throwing. The static helper can be called
 * without a converter instance.
 */
using MvvmCross.Platform.Converters;
using SolnoLor.Entities.Orders;
using System;
using System.Globalization;

namespace SolnoLor.Client.Droid.Converters
{
    public class ImageUrlByOrderStatusConverter : IMvxValueConverter
    {
        #region IMvxValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed Int32 matches here. A long, or a string holding a number, is returned
            // as is.
            if (value is int statusId)
            {
                return ConvertIntToDrawable(statusId);
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        #endregion

        public static int ConvertIntToDrawable(int status)
        {
            // Codes not listed in any group, such as 99, take the default branch and get the
            // deactivated icon, as do the explicit codes in the last group. Code 25 returns an
            // integer literal instead of a named resource.
            switch (status)
            {
                case 3:
                    return Resource.Drawable.receipt_ico_black;

                case 0:
                case 80:
                    return Resource.Drawable.receipt_order_ico_desactive;

                case 1:
                case 6:
                case 12:
                case 16:
                case 32:
                case 51:
                case 101:
                    return Resource.Drawable.paid;

                case -1:
                case 4:
                case 5:
                case 8:
                case 10:
                case 11:
                case 22:
                case 24:
                case 30:
                case 52:
                case 53:
                case 54:
                case 82:
                    return Resource.Drawable.cross;

                case 25:
                    return 2130837924;

                case 50:
                    return Resource.Drawable.last_payment;

                case 2:
                case 7:
                case 9:
                case 13:
                case 14:
                case 15:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 23:
                default:
                    return Resource.Drawable.Deactivated_icon;
            }
        }
    }
}
