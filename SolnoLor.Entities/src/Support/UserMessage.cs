using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Support
{
    /// <summary>
    /// A message the user sent to support, with the sender's name and attached files.
    /// </summary>
    public class UserMessage
    {
        [JsonProperty("userMsgId")]
        public long UserMsgId { get; set; }

        [JsonProperty("skufId")]
        public string SkufId { get; set; }

        [JsonProperty("incId")]
        public string IncId { get; set; }

        [JsonProperty("userId")]
        public long UserId { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }

        [JsonProperty("channel")]
        public string Channel { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("middleName")]
        public string MiddleName { get; set; }

        [JsonProperty("files")]
        public List<File> Files { get; set; }

        [JsonIgnore]
        public bool HasFiles => Files != null && Files.Any();
    }
}
