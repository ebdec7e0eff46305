/*
 * JSON shape for map frame data: nested numeric bounds, user coordinates, a count, an
 * inside-bounds flag, and lists of type strings and oids, each bound by its JsonProperty name.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SolnoLor.Entities.Map
{
    public class FramePoints
    {
        [JsonProperty("bounds")]
        public List<List<double>> Bounds { get; set; }

        [JsonProperty("usercoords")]
        public List<double> UserCoords { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }

        [JsonProperty("insideBounds")]
        public bool InsideBounds { get; set; }

        [JsonProperty("type")]
        public List<string> Type { get; set; }

        [JsonProperty("oids")]
        public List<string> Oids { get; set; }
    }
}
