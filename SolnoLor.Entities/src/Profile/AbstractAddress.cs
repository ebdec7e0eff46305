/*
 * Base for addresses: the stored parts map to JSON with nulls left out, and two computed
 * properties build one line of text and test whether anything is filled. Both computed properties
 * carry JsonIgnore, so they are never sent or read.
 */
using System.Text;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// Common part of the person's and the organisation's addresses. AddressStringFull is the zip
    /// code, AddressStr (or, when it is blank, region, district, city and street), then house,
    /// building, frame and flat.
    /// </summary>
    public abstract class AbstractAddress : BaseResponse
    {
        /// <summary>
        /// Id is a non-nullable int, so the null rule never applies and 0 is written for a new
        /// address.
        /// </summary>
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public int Id { get; set; }

        [JsonProperty("eTag", NullValueHandling = NullValueHandling.Ignore)]
        public string ETag { get; set; }

        [JsonProperty("zipCode", NullValueHandling = NullValueHandling.Ignore)]
        public string ZipCode { get; set; }

        [JsonProperty("region", NullValueHandling = NullValueHandling.Ignore)]
        public string Region { get; set; }

        [JsonProperty("district", NullValueHandling = NullValueHandling.Ignore)]
        public string District { get; set; }

        [JsonProperty("city", NullValueHandling = NullValueHandling.Ignore)]
        public string City { get; set; }

        [JsonProperty("street", NullValueHandling = NullValueHandling.Ignore)]
        public string Street { get; set; }

        [JsonProperty("house", NullValueHandling = NullValueHandling.Ignore)]
        public string House { get; set; }

        [JsonProperty("frame", NullValueHandling = NullValueHandling.Ignore)]
        public string Frame { get; set; }

        [JsonProperty("building", NullValueHandling = NullValueHandling.Ignore)]
        public string Building { get; set; }

        [JsonProperty("flat", NullValueHandling = NullValueHandling.Ignore)]
        public string Flat { get; set; }

        [JsonProperty("addressStr", NullValueHandling = NullValueHandling.Ignore)]
        public string AddressStr { get; set; }

        /// <summary>
        /// WeltelinCode, Id and ETag take no part in either computed property, so an address with
        /// only these set counts as empty.
        /// </summary>
        [JsonProperty("weltelinCode", NullValueHandling = NullValueHandling.Ignore)]
        public string WeltelinCode { get; set; }

        /// <summary>
        /// Built afresh on every read from the current fields; nothing is cached.
        /// </summary>
        [JsonIgnore]
        public string AddressStringFull
        {
            get
            {
                var sb = new StringBuilder().SafeAppend(ZipCode);
                // A filled AddressStr replaces region, district, city and street; the parts from
                // House on are appended in both cases.
                if (AddressStr.HasValue())
                {
                    sb.SafeAppend(AddressStr);
                }
                else
                {
                    sb.SafeAppend(Region)
                        .SafeAppend(District)
                        .SafeAppend(City)
                        .SafeAppend(Street);
                }
                // House is the only part passed an extra argument, д.; the tail runs House,
                // Building, Frame, Flat, so Frame comes after Building although declared before
                // it.
                return sb.SafeAppend(House, "д.")
                    .SafeAppend(Building)
                    .SafeAppend(Frame)
                    .SafeAppend(Flat)
                    .ToString();
            }
        }

        /// <summary>
        /// True when any part of the address is filled.
        /// </summary>
        [JsonIgnore]
        public bool NotEmpty => AddressStr.HasValue() || ZipCode.HasValue() || Region.HasValue() || District.HasValue()
            || City.HasValue() || Street.HasValue() || House.HasValue() || Frame.HasValue() || Building.HasValue() || Flat.HasValue();
    }
}
