/*
 * A plain supervisor entry with numeric id, code and name; unlike most responses here it does not
 * extend BaseResponse.
 */
namespace SolnoLor.Entities.KNO
{
    using Newtonsoft.Json;

    public class KnoSupervisorItemResponse
    {
        [JsonProperty("supId")]
        public long SupId { get; set; }

        [JsonProperty("supCode")]
        public string SupCode { get; set; }

        [JsonProperty("supName")]
        public string SupName { get; set; }
    }
}
