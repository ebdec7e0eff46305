/*
 * Maps a feed status to a drawable id through the static GetImage, which other code can call
 * without a converter instance. ConvertBack is unsupported.
 */
using MvvmCross.Platform.Converters;
using SolnoLor.Entities.Common;
using System;
using System.Globalization;

namespace SolnoLor.Client.Droid.Converters
{
    public class OrderStatusToImageConverter : IMvxValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed straight to CommonFeedStatus with no type check. Null or a
            // value of an unrelated type throws here instead of passing through.
            var status = (CommonFeedStatus)value;
            return GetImage(status);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();

        }

        public static int GetImage(CommonFeedStatus status)
        {
            // Where default sits among the cases has no effect. Statuses not named here get the
            // deactivated icon, and Error returns an integer literal.
            switch (status)
            {
                case CommonFeedStatus.Error:
                    return 2130837995;

                default:
                    return Resource.Drawable.Deactivated_icon;

                case CommonFeedStatus.Delivered:
                    return Resource.Drawable.cross;

                case CommonFeedStatus.Unknown:
                    return Resource.Drawable.last_payment;

                case CommonFeedStatus.Success:
                    return Resource.Drawable.receipt_ico_black;

                case CommonFeedStatus.Failed:
                    return Resource.Drawable.receipt_order_ico_desactive;
            }
        }

        #endregion
    }
}
