/*
 * Carries the detailed body of one feed item as read from JSON, with slots for order, support,
 * payment and queue-event content that stay null unless the payload has them. The Equeue*
 * properties are not stored: each access searches EventAttributes for an exact, case-sensitive
 * name and returns null when the list or the name is missing, so they only reflect what
 * deserialization put into EventAttributes. The history helpers split Histories into its first
 * entry and the rest without changing the list.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Geps;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Entities.Orders;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Entities.Feed
{
    public class Detail
    {
        /// <summary>
        /// These keys must match attribute names exactly, because the lookup uses ordinal string
        /// equality.
        /// </summary>
        private const string NameServiceAttributeKey = "nameService";
        private const string NameStateStructureAttributeKey = "namestatestructure";
        private const string NameStateOrganizationAttributeKey = "nameStateOrganization";
        private const string AddressAttributeKey = "address";
        private const string DescriptionAttributeKey = "description";
        private const string StatusDescriptionAttributeKey = "statusDescription";
        private const string ActionNameAttributeKey = "nameAction";
        private const string TargetIdKey = "targetId";
        private const string EserviceIdKey = "eserviceId";
        private const string CancelLinkKey = "cancelLink";
        private const string OrderIdKey = "orderId";
        private const string EditLinkTimeKey = "editLinkTime";
        private const string LocalDate = "localDate";


        [JsonProperty("order")]
        public OrderFeedItemDetails Order { get; set; }

        [JsonProperty("feedbackNps")]
        public FeedbackNps FeedbackNps { get; set; }

        [JsonProperty("message")]
        public Support.UserMessage SupportMessage { get; set; }

        [JsonProperty("allowNps")]
        public bool AllowNps { get; set; }

        [JsonProperty("events")]
        public List<Support.StatusHistory> SupportEvents { get; set; }

        [JsonProperty("payment")]
        public Payment.Payment Payment { get; set; }

        [JsonProperty("eventAttributes")]
        public List<EqueueEventAttribute> EventAttributes { get; set; }

        [JsonProperty("histories")]
        public List<EqueueHistory> Histories { get; set; }

        [JsonProperty("event")]
        public EqueueEvent Event { get; set; }

        /// <summary>
        /// With NullValueHandling.Ignore, a JSON null leaves the property untouched, and a null
        /// value is left out when serializing.
        /// </summary>
        [JsonProperty("messages", NullValueHandling = NullValueHandling.Ignore)]
        public List<Message> Messages { get; set; }

        [JsonProperty("threadId")]
        public long threadId { get; set; }

        [JsonProperty("statusMnemonic", NullValueHandling = NullValueHandling.Ignore)]
        public string StatusMnemonic { get; set; }

        [JsonProperty("statusHistory", NullValueHandling = NullValueHandling.Ignore)]
        public List<GepsStatusHistory> StatusHistory { get; set; }

        /// <summary>
        /// Because nulls are ignored here, a JSON null for read leaves the bool false instead of
        /// failing conversion to a non-nullable type.
        /// </summary>
        [JsonProperty("read", NullValueHandling = NullValueHandling.Ignore)]
        public bool Read { get; set; }

        /// <summary>
        /// The addParams value is read through AttributeValueToDictionaryConverter rather than the
        /// default dictionary handling.
        /// </summary>
        [JsonConverter(typeof(AttributeValueToDictionaryConverter))]
        [JsonProperty("addParams", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, string> AddParams { get; set; }

        public string EqueueServiceName => GetEqueueAttribute<string>(NameServiceAttributeKey);

        public string EqueueStateStructureName =>
            GetEqueueAttribute<string>(NameStateStructureAttributeKey);

        public string EqueueStateSubStructureName =>
            GetEqueueAttribute<string>(NameStateOrganizationAttributeKey);

        public string EqueueAddress => GetEqueueAttribute<string>(AddressAttributeKey);

        public string EqueueDescription => GetEqueueAttribute<string>(DescriptionAttributeKey);
        public string EqueueStatusDescription => GetEqueueAttribute<string>(StatusDescriptionAttributeKey);

        /// <summary>
        /// Yields an empty string when Event is missing or when its formatted date is null.
        /// </summary>
        public string EventDateFormatted => Event?.EqueueDateFormatted ?? string.Empty;

        public string EqueueActionName => GetEqueueAttribute<string>(ActionNameAttributeKey);
        public string EqueueEserviceId => GetEqueueAttribute<string>(EserviceIdKey);
        public string EqueueOrderId => GetEqueueAttribute<string>(OrderIdKey);
        public string EqueueTargetId => GetEqueueAttribute<string>(TargetIdKey);
        /// <summary>
        /// HasCancelLink and CanEdit only test the attribute's text with StringExtensions.HasValue,
        /// and a missing attribute passes null to it.
        /// </summary>
        public bool HasCancelLink => StringExtensions.HasValue(GetEqueueAttribute<string>(CancelLinkKey));
        public bool CanEdit => StringExtensions.HasValue(GetEqueueAttribute<string>(EditLinkTimeKey));
        /// <summary>
        /// Returns the raw value of the same editLinkTime attribute that CanEdit tests.
        /// </summary>
        public string LinkEdit => GetEqueueAttribute<string>(EditLinkTimeKey);

        /// <summary>
        /// Returns null rather than throwing when Histories is null or empty.
        /// </summary>
        public EqueueHistory FirstHistoty
        {
            get
            {
                if (Histories != null && Histories.Any())
                {
                    return Histories.First();
                }

                return null;
            }
        }

        /// <summary>
        /// Always returns a new list: empty for a null, empty or single-entry Histories, otherwise
        /// a copy without index 0, so three histories give two. Histories itself is never modified.
        /// </summary>
        public List<EqueueHistory> HistoriesExceptFirst
        {
            get
            {
                if (Histories == null || Histories.Count <= 1)
                {
                    return new List<EqueueHistory>();
                }

                var list = Histories.ToList();
                list.RemoveAt(0);

                return list;
            }
        }

        /// <summary>
        /// Returns the value of the first attribute whose Name equals key, cast to T. A missing
        /// list or key gives default(T), which is null for string.
        /// </summary>
        private T GetEqueueAttribute<T>(string key)
        {
            if (EventAttributes != null)
            {
                var attr = EventAttributes.FirstOrDefault(x => x.Name == key);

                if (attr != null)
                {
                    return (T) attr.Value;
                }
            }

            return default(T);
        }
    }
}
