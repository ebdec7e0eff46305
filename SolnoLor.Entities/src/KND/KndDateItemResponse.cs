/*
 * Carries a month and year pair as plain integers, zero when absent.
 */
namespace SolnoLor.Entities.KND
{
    using Newtonsoft.Json;

    public class KndDateItemResponse
    {
        [JsonProperty("month")]
        public int Month { get; set; }

        [JsonProperty("year")]
        public int Year { get; set; }
    }
}
