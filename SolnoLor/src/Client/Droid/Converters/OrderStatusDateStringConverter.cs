/*
 * Formats the date line for an order's latest status. When it applies, it appends how a
 * third-party request was confirmed. Convert takes the order details and last status from an
 * OrderDetailsViewModel and hands them to the static FormatHistoryDate, which can also be called
 * with those two parts directly.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Entities.Orders;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Entities.Feed;

namespace SolnoLor.Client.Droid.Converters
{
    public class OrderStatusDateStringConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value, including null, is returned unchanged.
            var item = value as OrderDetailsViewModel;
            return item != null ? FormatHistoryDate(item.OrderDetails, item.LastStatus) : value;
        }

        public static string FormatHistoryDate(OrderEntityViewModel orderDetails, OrderStatusDecor currentStatus)
        {
            // An empty suffix adds no channel text; the result then ends with a trailing space
            // after the time.
            var suffix = string.Empty;

            // The suffix applies only to third-party orders whose current status is either
            // confirmed or confirmation-expired.
            if (orderDetails.IsThirdPartyOrder)
            {
                if (currentStatus.Entity.Status == Entities.Common.OrderStatus.ThirdPartyRequestConfirmed ||
                    currentStatus.Entity.Status == Entities.Common.OrderStatus.ThirdPartyRequestConfirmationExpired)
                {
                    // NoConfirmation, or any channel other than Email, Push and Sms, leaves the
                    // suffix empty.
                    if (orderDetails.ThirdPartyRequestInfo.Channel != ConfirmationChannel.NoConfirmation)
                    {
                        switch (orderDetails.ThirdPartyRequestInfo.Channel)
                        {
                            case ConfirmationChannel.Email:
                                suffix = StringResources.OrderDetailsHistory_ViaEmail;
                                break;
                            case ConfirmationChannel.Push:
                                suffix = StringResources.OrderDetailsHistory_ViaPush;
                                break;
                            case ConfirmationChannel.Sms:
                                suffix = StringResources.OrderDetailsHistory_ViaSms;
                                break;
                        }
                    }
                }
            }

            // The output is day.month.year, then 24-hour time, then a space and the suffix. The
            // ':' is replaced by the current culture's time separator.
            return $"{currentStatus.Date:dd.MM.yyyy HH:mm} {suffix}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
