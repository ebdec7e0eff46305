/*
 * Maps a JSON object with funcId, funcName and an isMain flag; a missing isMain reads as false.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.KND
{
    public class AutorityFunction
    {
        [JsonProperty("funcId")]
        public string FuncId { get; set; }

        [JsonProperty("funcName")]
        public string FuncName { get; set; }

        [JsonProperty("isMain")]
        public bool IsMain { get; set; }
    }
}
