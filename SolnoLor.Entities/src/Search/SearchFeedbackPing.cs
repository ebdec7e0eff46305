using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Search
{
    public class SearchFeedbackPing : BaseResponse
    {
        /// <summary>
        /// Delay before the feedback button shows.
        /// </summary>
        [JsonProperty("ping")]
        public int? Ping { get; set; }
    }
}
