/*
 * Describes a GET of the daytime notification period, read as GetNotificationPeriodResponse;
 * SetNotificationPeriodRequest posts to the same address.
 */
using SolnoLor.Entities.Pushes;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Pushes
{
    public class GetNotificationPeriodRequest : GetRequestBase<GetNotificationPeriodResponse>
    {
        public override string Url
        {
            get { return RequestUrls.Notification.NotificationDaytimePeriod; }
        }
    }
}
