using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Pushes
{
    /// <summary>
    /// Hours (0-23) between which pushes may come, and the time-zone offset they are counted in.
    /// </summary>
    public class GetNotificationPeriodResponse : BaseResponse
    {
        [JsonProperty("from")]
        public int From { get; set; }

        [JsonProperty("to")]
        public int To { get; set; }

        [JsonProperty("offset")]
        public int Offset { get; set; }
    }
}
