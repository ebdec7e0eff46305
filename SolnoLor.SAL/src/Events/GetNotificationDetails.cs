/*
 * Builds a notification-details GET whose URL is fixed at construction from the details base, the
 * notification type and its id.
 */
using SolnoLor.Entities.Events;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Events
{
    public class GetNotificationDetails : GetRequestBase<NotificationDetailsResponse>
    {
        private readonly string _url;
        public GetNotificationDetails(string type, int notifId)
        {
            // No separator goes before type, so the base must end in a slash; e.g. type "x", id 42
            // gives base + "x/42".
            _url = string.Format("{0}{1}/{2}", RequestUrls.Notification.GetDetails, type, notifId);
        }

        public override string Url
        {
            get { return _url; }
        }
    }
}
