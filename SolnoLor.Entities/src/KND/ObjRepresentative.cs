/*
 * Maps the keys inspReprName, inspReprPos and inspReprType to the shorter properties Name,
 * Position and Type.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.KND
{
    public class ObjRepresentative
    {
        [JsonProperty("inspReprName")]
        public string Name { get; set; }

        [JsonProperty("inspReprPos")]
        public string Position { get; set; }

        [JsonProperty("inspReprType")]
        public string Type { get; set; }
    }
}
