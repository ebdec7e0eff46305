using Newtonsoft.Json;

namespace SolnoLor.Entities.Geps
{
    /// <summary>
    /// A mailbox message as listed in a folder or a thread. The ids and the update time are
    /// nullable, so an absent value stays null.
    /// </summary>
    public class CoreMessage
    {
        [JsonProperty("messageId")]
        public long? MessageId { get; set; }

        [JsonProperty("threadId")]
        public long? ThreadId { get; set; }

        [JsonProperty("categoryCode")]
        public string CategoryCode { get; set; }

        [JsonProperty("directionCode")]
        public string DirectionCode { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("updateDateMilliseconds")]
        public long? UpdateDateMilliseconds { get; set; }
    }
}
