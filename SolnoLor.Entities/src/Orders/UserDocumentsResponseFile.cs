using Newtonsoft.Json;

namespace SolnoLor.Entities.Orders
{
    /// <summary>
    /// A file of the user's documents: its name and the link to download it.
    /// </summary>
    public class UserDocumentsResponseFile
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("link")]
        public string Link { get; set; }
    }
}
