using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Pushes
{
    public class GetNotificationSettingsResponse : BaseResponse
    {
        [JsonProperty("notificationPlan")]
        public List<Plan> Plan { get; set; }
    }

    public class NotificationEventType
    {
        [JsonProperty("allowedTransport")]
        public List<NotificationType> AllowedTransports { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("fixedTransport")]
        public List<NotificationType> FixedTransports { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    public class Plan
    {
        [JsonProperty("selectedTransport")]
        public List<NotificationType> SelectedTransports { get; set; }

        [JsonProperty("notificationEventType")]
        public NotificationEventType NotificationEventType { get; set; }
    }

    /// <summary>
    /// A contact a notification can go to, and whether it is confirmed.
    /// </summary>
    public class ContactDetail
    {
        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("confirmed")]
        public bool Confirmed { get; set; }
    }
}
