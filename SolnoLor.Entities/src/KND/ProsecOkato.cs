/*
 * Holds one string read from the fedDistrict key.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.KND
{
    public class ProsecOkato
    {
        [JsonProperty("fedDistrict")]
        public string FedDistrict { get; set; }
    }
}
