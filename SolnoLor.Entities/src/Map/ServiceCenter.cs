/*
 * Describes one service center from a list response, with its address, schedule text and features,
 * plus display-only fields that are never serialized: a generated id and the distance to the
 * current location with its formatted text.
 */
namespace SolnoLor.Entities.Map
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    using SolnoLor.Entities.JsonConverters;

    public class ServiceCenter
    {
        [JsonProperty("stateFacts")]
        public IList<string> StateFacts { get; set; }

        [JsonProperty("eTag")]
        public string ETag { get; set; }

        [JsonProperty("oid")]
        public long Oid { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("active")]
        public bool Active { get; set; }

        [JsonProperty("operationTime")]
        public string OperationTime { get; set; }

        [JsonProperty("information")]
        public string Information { get; set; }

        /// <summary>
        /// ItemConverterType applies DefaultStringEnumConverter to each list element separately.
        /// </summary>
        [JsonProperty(PropertyName = "features", ItemConverterType = typeof(DefaultStringEnumConverter))]
        public IList<ServiceCenterType> Features { get; set; }

        [JsonProperty("address")]
        public ServiceCenterAddress Address { get; set; }

        [JsonIgnore]
        [System.Obsolete("WTF?! Oid is an Identificator, not a distance")]
        public string OidFormatted => "- неправильный формат -";

        /// <summary>
        /// Generated ID: for correct pushpins mapping
        /// </summary>
        [JsonIgnore]
        public int DynamicId { get; set; }

        /// <summary>
        /// Read as meters by the formatter below; it stays zero until set by the caller.
        /// </summary>
        [JsonIgnore]
        public double DistanceToCurrentLocation { get; set; }

        /// <summary>
        /// Over 100000 shows whole kilometers, over 1000 one-decimal kilometers, otherwise whole
        /// meters, using the current culture's number format. Example: 250000 gives "250 км", 1500
        /// gives "1.5 км", 850 gives "850 м", and exactly 100000 falls to the middle branch as
        /// "100.0 км".
        /// </summary>
        [JsonIgnore]
        public string DistanceToCurrentLocationFormatted
        {
            get
            {
                if (this.DistanceToCurrentLocation > 100000)
                {
                    return string.Format("{0:N0} {1}", this.DistanceToCurrentLocation / 1000, "км");
                }

                if (this.DistanceToCurrentLocation > 1000)
                {
                    return string.Format("{0:N1} {1}", this.DistanceToCurrentLocation / 1000, "км");
                }

                return string.Format("{0:N0} {1}", this.DistanceToCurrentLocation, "м");
            }
        }
    }
}
