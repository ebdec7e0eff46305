/*
 * Binds a lookup result of code and name fields plus a Hierarchy, whose region, district, city,
 * town and street are each a KladrEntry.
 */
using System;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Kladr
{
    public class GetInfoResponse : BaseResponse
    {
        [JsonProperty("zipcode")]
        public string ZipCode { get; set; }

        [JsonProperty("okato")]
        public string Okato { get; set; }

        /// <summary>
        /// The keys "gninmb" and "uno" are stored under TaxAreaCode and TaxCode.
        /// </summary>
        [JsonProperty("gninmb")]
        public string TaxAreaCode { get; set; }

        [JsonProperty("uno")]
        public string TaxCode { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("typeAbbr")]
        public string TypeAbbr { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("hierarchy")]
        public Hierarchy Hierarchy { get; set; }
    }

    /// <summary>
    /// Each level binds independently and is null when its key is absent.
    /// </summary>
    public class Hierarchy
    {
        [JsonProperty("region")]
        public KladrEntry Region { get; set; }

        [JsonProperty("district")]
        public KladrEntry District { get; set; }

        [JsonProperty("city")]
        public KladrEntry City { get; set; }

        [JsonProperty("town")]
        public KladrEntry Town { get; set; }

        [JsonProperty("street")]
        public KladrEntry Street { get; set; }
    }
}
