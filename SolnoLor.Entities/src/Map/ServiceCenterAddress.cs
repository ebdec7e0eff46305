/*
 * Holds a service center address with coordinates and builds two text forms of it, one spelling
 * out the house label and a shorter one for pushpins, differing only in how the house number is
 * joined.
 */
namespace SolnoLor.Entities.Map
{
    using System.Text;

    using Newtonsoft.Json;

    public class ServiceCenterAddress
    {
        [JsonProperty("eTag")]
        public string ETag { get; set; }

        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("addressStr")]
        public string AddressStr { get; set; }

        [JsonProperty("countryId")]
        public string CountryId { get; set; }

        [JsonProperty("zipCode")]
        public string ZipCode { get; set; }

        [JsonProperty("house")]
        public string House { get; set; }

        /// <summary>
        /// Lat and Lng are plain doubles, so a missing key reads as zero rather than as no
        /// coordinate.
        /// </summary>
        [JsonProperty("lat")]
        public double Lat { get; set; }

        [JsonProperty("lng")]
        public double Lng { get; set; }

        /// <summary>
        /// A blank AddressStr gives an empty string even when House is set; otherwise House is
        /// appended only if not blank. Example: AddressStr "Main St" with House "5" gives "Main St,
        /// дом 5".
        /// </summary>
        [JsonIgnore]
        public string FullAddressStr
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.AddressStr))
                {
                    StringBuilder builder = new StringBuilder(this.AddressStr);
                    if (!string.IsNullOrWhiteSpace(this.House))
                    {
                        builder.Append($", дом {this.House}");
                    }

                    return builder.ToString();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Same rules as FullAddressStr but without the house label, so the same example gives
        /// "Main St, 5".
        /// </summary>
        [JsonIgnore]
        public string FullAddressStrPushpin
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.AddressStr))
                {
                    StringBuilder builder = new StringBuilder(this.AddressStr);
                    if (!string.IsNullOrWhiteSpace(this.House))
                    {
                        builder.Append($", {this.House}");
                    }

                    return builder.ToString();
                }

                return string.Empty;
            }
        }
    }
}
