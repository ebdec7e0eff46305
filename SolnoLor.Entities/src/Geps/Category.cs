using Newtonsoft.Json;

namespace SolnoLor.Entities.Geps
{
    /// <summary>
    /// A mail folder: its name (mnemonic), message count and unread count.
    /// </summary>
    public class Category
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("count")]
        public int? Count { get; set; }

        [JsonProperty("unreadCount")]
        public int? UnreadCount { get; set; }
    }
}
