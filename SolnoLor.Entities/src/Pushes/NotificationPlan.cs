using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Pushes
{
    /// <summary>
    /// One switch of the notification plan: an event type, a transport and whether it is on.
    /// </summary>
    public class NotificationPlan
    {
        [JsonProperty("notificationEventTypeCode")]
        public string NotificationEventTypeCode { get; set; }

        [JsonProperty("transportCode")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public NotificationType TransportCode { get; set; }

        [JsonProperty("value")]
        public bool Value { get; set; }
    }
}
