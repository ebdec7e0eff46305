/*
 * JSON models for notification settings, with Newtonsoft.Json attributes setting the wire names.
 * The response carries a list of plan entries. Each entry pairs an event type, which lists its
 * allowed and fixed transports, with the transports selected for it. Separately, a list of
 * NotificationPlan records is flattened into settings items through the two CreateFormPlan
 * factories, one item per record.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using System;
using System.Collections.Generic;

namespace SolnoLor.Entities.Pushes
{
    public class GetNotificationSettingsBusinessResponse : BaseResponse
    {
        [JsonProperty("notificationPlan")]
        public List<PlanBusiness> Plan { get; set; }
    }

    public class NotificationEventTypeBusiness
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
    public class PlanBusiness
    {
        [JsonProperty("selectedTransport")]
        public List<NotificationType> SelectedTransports { get; set; }

        [JsonProperty("notificationEventType")]
        public NotificationEventTypeBusiness NotificationEventType { get; set; }
    }

    public class NotificationSettingsBusiness
    {
        [JsonProperty("settings")]
        public List<NotificationSettingsBusinessItem> Settings { get; set; }

        /// <summary>
        /// Keeps the input order, so the Settings list lines up index for index with the plan list.
        /// An empty plan gives an empty Settings list, not null.
        /// </summary>
        public static NotificationSettingsBusiness CreateFormPlan(List<NotificationPlan> plan)
        {

            List<NotificationSettingsBusinessItem> items = new List<NotificationSettingsBusinessItem>();

            foreach (var item in plan)
            {
                items.Add(NotificationSettingsBusinessItem.CreateFormPlan(item));
            }
            return new NotificationSettingsBusiness() { Settings = items };
        }
    }
    public class NotificationSettingsBusinessItem
    {
        [JsonProperty("notificationType")]
        public string NotificationType { get; set; }
        [JsonProperty("transportCode")]
        public string TransportCode { get; set; }
        [JsonProperty("enabled")]
        public bool Enabled { get; set; }
        public static NotificationSettingsBusinessItem CreateFormPlan(NotificationPlan plan)
        {
            // The transport code is upper-cased from its ToString text, so a code whose text is
            // Sms is sent as SMS. The plan's Value becomes Enabled unchanged.
            return new NotificationSettingsBusinessItem() { NotificationType = plan.NotificationEventTypeCode, TransportCode = plan.TransportCode.ToString().ToUpper(), Enabled = plan.Value };

        }
    }
}
