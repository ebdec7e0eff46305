/*
 * Models one feed message as it arrives in JSON: sender and recipient ids and names, thread ids,
 * send and update dates, attachments, subject and text, and a set of flags. The update time comes
 * twice, once as a string and once as a millisecond count. Extra parameters arrive under
 * addParams, and AttributeValueToDictionaryConverter turns them into a string dictionary. The
 * separate AddParams class declares typed properties for parameter keys such as titles, subtitles,
 * template id and bill number. Message.AddParams keeps its values as the dictionary, not as that
 * class.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Geps;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Feed
{
    public class Message
    {
        [JsonProperty("toId")]
        public long ToId { get; set; }

        [JsonProperty("updateDate")]
        public string UpdateDate { get; set; }

        [JsonProperty("attachments")]
        public List<GepsAttachment> Attachments { get; set; }

        [JsonProperty("sendDate")]
        public string SendDate { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }

        /// <summary>
        /// Nullable, so a message that has no isRead value can be told apart from one that is
        /// marked unread.
        /// </summary>
        [JsonProperty("isRead")]
        public bool? IsRead { get; set; }

        [JsonProperty("threadTypeId")]
        public long ThreadTypeId { get; set; }

        [JsonProperty("threadId")]
        public long ThreadId { get; set; }

        [JsonProperty("toName")]
        public string ToName { get; set; }

        [JsonProperty("multiSubject")]
        public bool MultiSubject { get; set; }

        [JsonProperty("fromName")]
        public string FromName { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("disableTo")]
        public bool DisableTo { get; set; }

        /// <summary>
        /// NullValueHandling.Ignore skips a null addParams when reading, which leaves the property
        /// null. When writing, a null dictionary is left out. Callers must check for null before
        /// looking up keys.
        /// </summary>
        [JsonProperty("addParams", NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(AttributeValueToDictionaryConverter))]
        public Dictionary<string, string> AddParams { get; set; }

        /// <summary>
        /// The numeric form of the update time, sent alongside the string UpdateDate. The two are
        /// read independently and nothing here keeps them consistent.
        /// </summary>
        [JsonProperty("updateDateMilliseconds")]
        public long UpdateDateMilliseconds { get; set; }

        [JsonProperty("messageId")]
        public long MessageId { get; set; }

        [JsonProperty("signed")]
        public bool Signed { get; set; }

        [JsonProperty("fromId")]
        public long FromId { get; set; }

        [JsonProperty("directionCode")]
        public string DirectionCode { get; set; }

        [JsonProperty("postalReply")]
        public bool PostalReply { get; set; }

        [JsonProperty("isLegal")]
        public bool IsLegal { get; set; }
    }

    /// <summary>
    /// Its JSON keys mix snake_case and camelCase, and each attribute must match the server's
    /// spelling exactly, or that property stays at its default.
    /// </summary>
    public class AddParams
    {
        [JsonProperty("inner_mobtitle")]
        public string InnerMobtitle { get; set; }

        [JsonProperty("feed_subtitle")]
        public string FeedSubtitle { get; set; }

        [JsonProperty("feed_mobtitle")]
        public string FeedMobtitle { get; set; }

        /// <summary>
        /// Declared as long, so a template_id value that is not numeric makes Newtonsoft
        /// deserialization fail instead of leaving the property unset.
        /// </summary>
        [JsonProperty("template_id")]
        public long TemplateId { get; set; }

        [JsonProperty("inner_subtitle")]
        public string InnerSubtitle { get; set; }

        [JsonProperty("inner_title")]
        public string InnerTitle { get; set; }

        [JsonProperty("feed_title")]
        public string FeedTitle { get; set; }

        [JsonProperty("fknumber")]
        public string FkNumber { get; set; }

        [JsonProperty("fknumberHash")]
        public string FknumberHash { get; set; }

        [JsonProperty("regNo")]
        public string RegNo { get; set; }

        [JsonProperty("articleName")]
        public string ArticleName { get; set; }

        [JsonProperty("service_template_new_bill")]
        public string ServiceTemplateNewBill { get; set; }
    }
}
