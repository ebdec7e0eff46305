/*
 * Posts to an address that turns all notifications on or off. The address is built once in the
 * constructor and returned unchanged by Url.
 */
using RestSharp.Portable.Deserializers;
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Pushes
{
    public class SetAllNotificationsRequest : PostRequestBase<BaseResponse>
    {
        private string _url;
        public override string Url
        {
            get { return _url; }
        }

        public SetAllNotificationsRequest(bool enable)
        {
            var action = enable ? "subscribe" : "unsubscribe";
            // With enable true the address is the SetAllNotifications prefix followed directly by
            // "subscribe", with false by "unsubscribe"; no separator is inserted.
            _url = string.Format("{0}{1}", RequestUrls.Notification.SetAllNotifications, action);
            Client.AddHandler("",new JsonDeserializer());
        }
    }
}
