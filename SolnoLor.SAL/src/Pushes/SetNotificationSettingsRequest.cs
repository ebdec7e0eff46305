/*
 * Posts to the notification settings address that GetNotificationSettingsRequest reads, expecting
 * a BaseResponse and setting no body here.
 */
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Pushes
{
    public class SetNotificationSettingsRequest : PostRequestBase<BaseResponse>
    {
        public override string Url
        {
            get { return RequestUrls.Notification.NotificationSettings; }
        }
    }
}
