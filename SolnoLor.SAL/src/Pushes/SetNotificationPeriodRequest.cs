/*
 * Describes a POST to the daytime notification period address that GetNotificationPeriodRequest
 * reads, expecting a BaseResponse, with no body set in this class.
 */
using RestSharp.Portable;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Pushes;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Pushes
{
    public class SetNotificationPeriodRequest : PostRequestBase<BaseResponse>
    {
        public override string Url
        {
            get { return RequestUrls.Notification.NotificationDaytimePeriod; }
        }
    }
}
