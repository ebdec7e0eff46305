/*
 * Describes a POST to the same business notification settings address. No body is attached here.
 */
using RestSharp.Portable;
using SolnoLor.Entities.Pushes;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Pushes
{
  public class SetNotificationSettingsBusinessRequest : PostRequestBase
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
