/*
 * Folds the many order statuses into five feed statuses through one extension method on
 * OrderStatus.
 */
namespace SolnoLor.Entities.Common
{
    /// <summary>
    /// Order status reduced to what the feed shows: not known, on its way, done, refused or broken
    /// off.
    /// </summary>
    public enum CommonFeedStatus
    {
        /// <summary>
        /// Unknown is 0, so it is also the value of an unset CommonFeedStatus.
        /// </summary>
        Unknown,
        Delivered,
        Success,
        Failed,
        Error
    }

    public static class OrderStatusExtensions
    {
        /// <summary>
        /// Maps each listed status to its group with a switch; for example Viewed gives Delivered
        /// and Timeouted gives Error.
        /// </summary>
        public static CommonFeedStatus ToCommonFeedStatus(this OrderStatus status)
        {
            switch (status)
            {
                case OrderStatus.Formed:
                case OrderStatus.ProcessSuccess:
                case OrderStatus.Viewed:
                case OrderStatus.ViewedMfc:
                case OrderStatus.ThirdPartyRequestConfirmed:
                    return CommonFeedStatus.Delivered;
                case OrderStatus.ServiceProvided:
                case OrderStatus.RequestExecutionCompleted:
                    return CommonFeedStatus.Success;
                case OrderStatus.NotProvided:
                case OrderStatus.ServiceRefused:
                case OrderStatus.ServiceRefusedMfc:
                case OrderStatus.RequestExecutionForbidden:
                    return CommonFeedStatus.Failed;
                case OrderStatus.Cancelled:
                case OrderStatus.Timeouted:
                case OrderStatus.ThirdPartyRequestConfirmationExpired:
                case OrderStatus.RequestForceCancelled:
                    return CommonFeedStatus.Error;
                // Any status not listed, including members later added to OrderStatus, falls here
                // and reads as Unknown.
                default:
                    return CommonFeedStatus.Unknown;
            }
        }
    }
}
