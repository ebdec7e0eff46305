/*
 * Plain GET for the notification list into NotificationListResponse; it supplies only the URL and
 * inherits everything else.
 */
using SolnoLor.Entities.Events;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Events
{
    public class GetNotificationsListRequest : GetRequestBase<NotificationListResponse>
    {
        public override string Url 
        {
            get { return RequestUrls.Notification.GetList; }
        }
    }
}
