/*
 * Carries two boolean availability flags and a comment, plus MpAvailable as an integer rather than
 * a flag; absent keys give false or zero.
 */
namespace SolnoLor.Entities.Orders
{
    using Newtonsoft.Json;

    public class EpguComment
    {
        [JsonProperty("availableMpUl")]
        public bool AvailableMpUl { get; set; }

        [JsonProperty("mpAvailable")]
        public int MpAvailable { get; set; }

        [JsonProperty("availableMpFl")]
        public bool AvailableMpFl { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }
    }
}
