/*
 * Resolves the status icon for a feed entry, given either a bare FeedStatus or a decorated feed
 * item, from one of two icon sets. Dashboard icons are used when the binding parameter is any
 * string, list icons otherwise. Convert checks only the parameter's type, never its text, and
 * forwards to the public static GetResourcesIdByStatus, which other code may call directly.
 * Payment requests with a known, non-error payment status are decided by their common payment
 * status. Everything else falls through to a switch on the feed status, where third-party
 * notifications and payment requests get their own images in some branches.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Client.Droid.Converters
{
    public class FeedStatusToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                // A bare status carries no feed type, so it is never treated as third-party or as
                // a payment request.
                case FeedStatus _:
                    return GetResourcesIdByStatus((FeedStatus)value, false, parameter is string);

                // A decorated item supplies its own status and marks third-party notifications by
                // FeedType. It is also passed along so the payment branch can read its payment
                // data.
                case FeedItemDecor itemDecor:
                    return GetResourcesIdByStatus(
                        itemDecor.Status, 
                        itemDecor.FeedType == FeedType.ThirdPartyNotification,
                        parameter is string,
                        itemDecor);

                // Null and values of other types give null, so no image is set.
                default:
                    return null;
            }
        }

        /// <summary>
        /// The defaults let callers pass only a status. With item null, the payment branch and both
        /// PaymentRequest checks below are skipped.
        /// </summary>
        public static int GetResourcesIdByStatus(FeedStatus status, bool isThirdParty = false, bool isDashboard = false, FeedItemDecor item = null)
        {
            if (item?.FeedType == FeedType.PaymentRequest)
            {
                // A null or Error payment status falls through to the feed-status switches, so
                // such a payment request is shown by its feed status.
                if (item?.Entity?.Data?.PaymentStatus != null && item.Entity.Data.PaymentStatus != PaymentStatus.Error)
                {
                    // The detailed payment status is reduced to a common status. In this block,
                    // the icon depends only on whether that status is DONE, Unpaid, INPROGRESS or
                    // something else.
                    var commonStatus = PaymentBase.GetCommonStatus(item.Entity.Data.PaymentStatus);

                    // Example: a payment request whose common status is Unpaid returns
                    // ic_icon_order_status_triggered on the dashboard, while the same item in a
                    // list gets ic_list_status_ajpj.
                    if (isDashboard)
                        switch (commonStatus)
                        {
                            case PaymentCommonStatus.DONE:
                                return Resource.Drawable.ic_icon_order_status_paid;
                            case PaymentCommonStatus.Unpaid:
                            case PaymentCommonStatus.INPROGRESS:
                                return Resource.Drawable.ic_icon_order_status_triggered;
                            default:
                                return Resource.Drawable.ic_icon_order_status_freeze;
                        }
                    else
                        switch (commonStatus)
                        {
                            case PaymentCommonStatus.DONE:
                                return Resource.Drawable.ic_list_status_ajfi;
                            case PaymentCommonStatus.Unpaid:
                            case PaymentCommonStatus.INPROGRESS:
                                return Resource.Drawable.ic_list_status_ajpj;
                            default:
                                return Resource.Drawable.ic_list_status_aggj;
                        }
                }
            }

            // Dashboard icon set for statuses, used when the parameter was a string.
            if (isDashboard)
                switch (status)
                {
                    case FeedStatus.Created:
                        return Resource.Drawable.ic_icon_order_status_freeze;
                    case FeedStatus.Sent:
                        return Resource.Drawable.ic_icon_order_status_awaiting;
                    case FeedStatus.Ready:
                    case FeedStatus.Completed:
                        // Ready and Completed split on the third-party flag.
                        return isThirdParty ? Resource.Drawable.ic_icon_order_status_ready : Resource.Drawable.ic_icon_order_status_support;
                    case FeedStatus.Delivered:
                        // A Delivered payment request reaches this line only when its payment
                        // status was null or Error, and then shows the paid icon.
                        return item?.FeedType == FeedType.PaymentRequest ? Resource.Drawable.ic_icon_order_status_paid : Resource.Drawable.ic_icon_order_status_approved;
                    case FeedStatus.Received:
                        return Resource.Drawable.ic_icon_order_status_approved;
                    case FeedStatus.InProccess:
                        return Resource.Drawable.ic_icon_order_status_in_proccess;
                    case FeedStatus.Arrived:
                        return Resource.Drawable.ic_icon_order_status_appointment;
                    case FeedStatus.Missed:
                        return Resource.Drawable.ic_icon_order_status_alert;
                    case FeedStatus.Rejected:
                        return Resource.Drawable.ic_icon_order_status_all;
                    case FeedStatus.Change:
                        return Resource.Drawable.ic_icon_order_status_appointment;
                    // Statuses without a case fall back to the same icon as Created.
                    default:
                        return Resource.Drawable.ic_icon_order_status_freeze;
                }
            else
                switch (status)
                {
                    case FeedStatus.Created:
                        return Resource.Drawable.ic_list_status_apej;
                    case FeedStatus.Sent:
                        return Resource.Drawable.ic_list_status_ajfh;
                    case FeedStatus.Ready:
                    case FeedStatus.Completed:
                        // Ready and Completed split on the third-party flag, as in the dashboard
                        // set.
                        return isThirdParty ? Resource.Drawable.ic_list_status_agoj : Resource.Drawable.ic_list_status_ajfj;
                    case FeedStatus.Delivered:
                        // Delivered payment requests get the same image as a DONE payment in the
                        // list set.
                        return item?.FeedType == FeedType.PaymentRequest ? Resource.Drawable.ic_list_status_ajfi : Resource.Drawable.ic_list_status_ajfg;
                    case FeedStatus.Received:
                        return Resource.Drawable.ic_list_status_apej;
                    case FeedStatus.InProccess:
                        return Resource.Drawable.ic_list_status_ajfj;
                    case FeedStatus.Arrived:
                        return Resource.Drawable.ic_list_status_apej;
                    case FeedStatus.Missed:
                        return Resource.Drawable.ic_list_status_apoh;
                    case FeedStatus.Rejected:
                        return Resource.Drawable.ic_list_status_aezh;
                    case FeedStatus.Change:
                        return Resource.Drawable.ic_list_status_apel;
                    // Statuses without a case reuse the image given above to unpaid or in-progress
                    // payments.
                    default:
                        return Resource.Drawable.ic_list_status_ajpj;
                }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
