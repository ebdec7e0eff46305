/*
 * Maps a division's numeric id and short name from the one-letter JSON keys "i" and "n".
 */
using Newtonsoft.Json;

namespace SolnoLor.Common.ViewModels.Entities
{
    class GibddDivisions
    {
        [JsonProperty("i")]
        public long Id { get; set; }

        [JsonProperty("n")]
        public string ShortName { get; set; }
    }
}
