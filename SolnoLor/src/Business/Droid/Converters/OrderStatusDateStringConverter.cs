/*
 * Formats the date of an order's last status and, for third-party orders, appends the channel
 * through which confirmation was requested. Convert accepts an OrderDetailsViewModel and passes
 * its OrderDetails and LastStatus to the static FormatHistoryDate, which other code can also call
 * directly. Other values pass through, and ConvertBack returns its input unchanged.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Entities.Feed;

namespace SolnoLor.Business.Droid.Converters
{
    public class OrderStatusDateStringConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is OrderDetailsViewModel && (value is OrderDetailsViewModel order))
                return FormatHistoryDate(order.OrderDetails, order.LastStatus);
            return value;
        }

        public static string FormatHistoryDate(
            Common.ViewModels.Entities.Orders.OrderEntityViewModel orderDetails,
            Common.ViewModels.Entities.Orders.OrderStatusDecor currentStatus)
        {
            var historyResult = string.Empty;
            // Both arguments must be non-null, and ThirdPartyRequestInfo must be set for
            // third-party orders in status 51 or 52, because they are dereferenced here without
            // checks.
            if (orderDetails.IsThirdPartyOrder)
            {
                // Only statuses 51 and 52 get a suffix; an Unknown or unlisted channel leaves it
                // empty.
                if ((int) currentStatus.Entity.Status == 51 || (int)currentStatus.Entity.Status == 52)
                {
                    if (orderDetails.ThirdPartyRequestInfo.Channel != ConfirmationChannel.Unknown)
                    {
                        switch (orderDetails.ThirdPartyRequestInfo.Channel)
                        {
                            case ConfirmationChannel.Email:
                                historyResult = StringResources.OrderDetailsHistory_ViaEmail;
                                break;
                            case ConfirmationChannel.Pguprovider:
                                historyResult = StringResources.OrderDetailsHistory_ViaPush;
                                break;
                            case ConfirmationChannel.Sms:
                                historyResult = StringResources.OrderDetailsHistory_ViaSms;
                                break;
                        }
                    }
                }
            }
            // The date is written as day.month.year with 24-hour time. The space is written even
            // when the suffix is empty, so plain results end with a trailing space.
            return
                $"{currentStatus.Date:dd.MM.yyyy HH:mm} {historyResult}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
