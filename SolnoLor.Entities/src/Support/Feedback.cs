using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Support
{
    /// <summary>
    /// A reply in a support thread. MsgId stays 0 until the server has stored it.
    /// </summary>
    public class Feedback
    {
        [JsonProperty("id")]
        public long FeedbackEventId { get; set; }

        [JsonProperty("msgId")]
        public long MsgId { get; set; }

        [JsonProperty("eventType")]
        public string EventType { get; set; }

        [JsonProperty("created")]
        public DateTime Created { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("files")]
        public List<File> Files { get; set; }
    }
}
