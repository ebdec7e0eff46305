/*
 * Response with address details: quality counters, postal code, the parsed address, coordinates
 * and a cache flag.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Kladr
{
    /// <summary>
    /// All quality and level counters default to 0 when absent, which cannot be told apart from a
    /// real 0.
    /// </summary>
    public class DaDataDetails : BaseResponse
    {
        [JsonProperty("dadataQc")]
        public int DadataQc { get; set; }

        [JsonProperty("dadataQcComplete")]
        public int DadataQcComplete { get; set; }

        [JsonProperty("dadataQcHouse")]
        public int DadataQcHouse { get; set; }

        /// <summary>
        /// UnparsedParts, PostalBox and RegionKladrId are typed object, so Newtonsoft stores
        /// whatever JSON arrives: a primitive, a JToken or null.
        /// </summary>
        [JsonProperty("unparsedParts")]
        public object UnparsedParts { get; set; }

        [JsonProperty("weltelinLevel")]
        public int WeltelinLevel { get; set; }

        [JsonProperty("postalCode")]
        public string PostalCode { get; set; }

        [JsonProperty("postalBox")]
        public object PostalBox { get; set; }

        [JsonProperty("address")]
        public DaDataAddress Address { get; set; }

        [JsonProperty("regionKladrId")]
        public object RegionKladrId { get; set; }

        /// <summary>
        /// FromCache reads false when the key is absent.
        /// </summary>
        [JsonProperty("fromCache")]
        public bool FromCache { get; set; }

        /// <summary>
        /// Latitude and longitude arrive as strings, so they must be parsed before any numeric use.
        /// </summary>
        [JsonProperty("geoLat")]
        public string Latitude { get; set; }

        [JsonProperty("geoLon")]
        public string Longitude { get; set; }
    }
}
