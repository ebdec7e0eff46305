/*
 * Response record linking a user to a UIK through numeric ids and a result code. It also carries
 * region and territory codes, a UIK type, and a primary marker held as an integer.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    public class UserUiks : BaseResponse
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("userId")]
        public int UserId { get; set; }

        [JsonProperty("snils")]
        public string Snils { get; set; }

        [JsonProperty("result")]
        public int Result { get; set; }

        [JsonProperty("uikNumber")]
        public string UikNumber { get; set; }

        [JsonProperty("regCode")]
        public string RegCode { get; set; }

        /// <summary>
        /// RegCode1 and RegCode2 bind the terCode1 and terCode2 keys, not any regCode variant.
        /// </summary>
        [JsonProperty("terCode1")]
        public string RegCode1 { get; set; }

        [JsonProperty("terCode2")]
        public string RegCode2 { get; set; }

        [JsonProperty("uikType")]
        public string UikType { get; set; }

        [JsonProperty("primaryUik")]
        public int PrimaryUik { get; set; }
    }
}
