using Newtonsoft.Json;

namespace SolnoLor.Entities.OfflineServices
{
    /// <summary>
    /// Check of a service before it is ordered; Error is the text shown when ordering is impossible.
    /// </summary>
    public class CheckServiceDetails
    {
        [JsonProperty("error", NullValueHandling = NullValueHandling.Ignore)]
        public string Error { get; set; }
    }
}
