/*
 * Describes a GET of notification settings from the address that SetNotificationSettingsRequest
 * posts to.
 */
using SolnoLor.Entities.Pushes;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Pushes
{
    public class GetNotificationSettingsRequest : GetRequestBase<GetNotificationSettingsResponse>
    {
        public override string Url
        {
            get { return RequestUrls.Notification.NotificationSettings; }
        }
    }
}
