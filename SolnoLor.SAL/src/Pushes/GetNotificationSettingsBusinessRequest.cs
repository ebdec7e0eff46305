/*
 * Describes a GET with no parameters that reads business notification settings from
 * RequestUrls.Notification.NotificationSettingsBusiness.
 */
using SolnoLor.Entities.Pushes;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Pushes
{
  public class GetNotificationSettingsBusinessRequest : GetRequestBase<GetNotificationSettingsBusinessResponse>
  {
    public override string Url
    {
      get
      {
        return RequestUrls.Notification.NotificationSettingsBusiness;
      }
    }
  }
}
