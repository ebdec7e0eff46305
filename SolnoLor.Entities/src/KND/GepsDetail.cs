/*
 * Holds the message list of a documents response, where each message carries its attachments as
 * GepsFileResponse items read by Newtonsoft.Json.
 */
namespace SolnoLor.Entities.KND
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    public class MessageItem
    {
        [JsonProperty("attachments")]
        public List<GepsFileResponse> Attachments { get; set; }
    }

    public class GepsDetail
    {
        [JsonProperty("messages")]
        public List<MessageItem> Messages { get; set; }
    }
}
