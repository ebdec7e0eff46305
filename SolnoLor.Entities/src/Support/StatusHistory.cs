/*
 * Newtonsoft.Json shapes for the history of a support request. Detail holds an NPS flag, the
 * opening Message and a list of Event entries, and Data holds an order creator and a branch.
 * StatusHistory is a flat view of one history entry in which statusId, name and eventType have no
 * setter and are read from the nested Status object. When Status is missing they give 0 or an
 * empty string instead of throwing. CreatedFormatted turns Created into display text and is kept
 * out of JSON.
 */
using Newtonsoft.Json;
using SolnoLor.Utilities.Helpers;
using System;
using System.Collections.Generic;

namespace SolnoLor.Entities.Support
{
    /// <summary>
    /// Two string fields read from "orderCreator" and "branch".
    /// </summary>
    public class Data
    {
        [JsonProperty("orderCreator")]
        public string OrderCreator { get; set; }

        [JsonProperty("branch")]
        public string Branch { get; set; }
    }

    /// <summary>
    /// Wraps one request: an NPS permission flag, the opening message and its ordered events.
    /// </summary>
    public class Detail
    {
        [JsonProperty("allowNps")]
        public bool AllowNps { get; set; }

        [JsonProperty("message")]
        public Message Message { get; set; }

        [JsonProperty("events")]
        public List<Event> Events { get; set; }
    }

    /// <summary>
    /// One raw history entry; unlike StatusHistory, its eventType is read directly from JSON.
    /// </summary>
    public class Event
    {
        /// <summary>
        /// BranchId is a long, so it is never null when written; a JSON null is ignored when read,
        /// which leaves it at 0.
        /// </summary>
        [JsonProperty("branchId", NullValueHandling = NullValueHandling.Ignore)]
        public long BranchId { get; set; }

        [JsonProperty("orgUserName")]
        public string OrgUserName { get; set; }

        [JsonProperty("unread")]
        public bool Unread { get; set; }

        [JsonProperty("created")]
        public DateTime Created { get; set; }

        [JsonProperty("msgId")]
        public long MsgId { get; set; }

        [JsonProperty("npsDisabled")]
        public bool NpsDisabled { get; set; }

        [JsonProperty("branchName", NullValueHandling = NullValueHandling.Ignore)]
        public string BranchName { get; set; }

        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("eventType")]
        public string EventType { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        /// <summary>
        /// Files and Text are left unset when the JSON value is null, and are left out of output
        /// when they are null.
        /// </summary>
        [JsonProperty("files", NullValueHandling = NullValueHandling.Ignore)]
        public List<File> Files { get; set; }

        [JsonProperty("text", NullValueHandling = NullValueHandling.Ignore)]
        public string Text { get; set; }
    }

    /// <summary>
    /// The request author's identity and contact data, plus the subject and text of the first
    /// message.
    /// </summary>
    public class Message
    {
        [JsonProperty("branchId")]
        public long BranchId { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("orgUserName")]
        public string OrgUserName { get; set; }

        [JsonProperty("incId")]
        public long IncId { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }

        [JsonProperty("chief")]
        public bool Chief { get; set; }

        [JsonProperty("created")]
        public DateTime Created { get; set; }

        [JsonProperty("branchName")]
        public string BranchName { get; set; }

        [JsonProperty("ownerId")]
        public long OwnerId { get; set; }

        [JsonProperty("userId")]
        public long UserId { get; set; }

        [JsonProperty("orgId")]
        public long OrgId { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("skufId")]
        public long SkufId { get; set; }

        /// <summary>
        /// Deserialization expects a GUID string here; a malformed value makes Newtonsoft.Json
        /// throw.
        /// </summary>
        [JsonProperty("correlationId")]
        public Guid CorrelationId { get; set; }

        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("snils")]
        public string Snils { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("browserInfo")]
        public string BrowserInfo { get; set; }
    }

    public class StatusHistory
    {
        /// <summary>
        /// The value comes only from Status.Id, because the property has no setter; a JSON
        /// "statusId" is not stored, but the value is written out on serialization.
        /// </summary>
        [JsonProperty("statusId")]
        public int StatusId
        {
            get
            {
                if (Status == null) return 0;
                return Status.Id;
            }
        }

        /// <summary>
        /// The status payload nested under "status"; Closed marks statuses that end the request.
        /// </summary>
        public class StatusDetails
        {
            [JsonProperty("codename")]
            public string Codename { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("closed")]
            public bool Closed { get; set; }

            [JsonProperty("id")]
            public int Id { get; set; }
        }

        /// <summary>
        /// Read from the nested "status" object.
        /// </summary>
        [JsonProperty("status")]
        public StatusDetails Status { get; set; }


        /// <summary>
        /// Gives Status.Name, or an empty string when Status is null.
        /// </summary>
        [JsonProperty("name")]
        public string Name
        {
            get
            {
                if (Status == null) return string.Empty;
                return Status.Name;
            }
        }

        /// <summary>
        /// The JSON "id" is stored under this name, so code refers to the entry as the feedback
        /// event.
        /// </summary>
        [JsonProperty("id")]
        public int FeedbackEventId { get; set; }

        [JsonProperty("msgId")]
        public int MsgId { get; set; }

        [JsonProperty("created")]
        public DateTime Created { get; set; }

        [JsonIgnore]
        public string CreatedFormatted
        {
            // Formatted by the CommonGuDateTimeFormat2 helper with false as its argument;
            // JsonIgnore keeps the text out of JSON.
            get { return Created.CommonGuDateTimeFormat2(false); }
        }

        [JsonProperty("unread")]
        public bool UnreadEvent { get; set; }

        /// <summary>
        /// Written out from Status.Codename, so the output "eventType" is the status codename and
        /// not a value read from the input.
        /// </summary>
        [JsonProperty("eventType")]
        public string EventType
        {
            get
            {
                if (Status == null) return string.Empty;
                return Status.Codename;
            }
        }

        [JsonProperty("text", NullValueHandling = NullValueHandling.Ignore)]
        public string Text { get; set; }

        [JsonProperty("files", NullValueHandling = NullValueHandling.Ignore)]
        public List<File> Files { get; set; }
    }
}
