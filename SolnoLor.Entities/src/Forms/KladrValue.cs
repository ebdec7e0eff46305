/*
 * Models an address split into region, district, city, town and street, each with its code, plus
 * house, building, apartment and postal index. It also carries tax codes, behaviour flags and
 * editable captions. The constructor gives every instance a KladrLabels, so EditLabels is non-null
 * unless JSON or a caller sets it to null. ToString joins the filled parts into one line.
 * KladrField carries such a value, and its serialization is left to KladrFieldConverter.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

using System.Text;

namespace SolnoLor.Entities.Forms
{
    public class KladrValue
    {
        public KladrValue()
        {
            EditLabels = new KladrLabels();
        }

        #region Json properties

        [JsonProperty("street")]
        public string Street { get; set; }

        [JsonProperty("street_code")]
        public string StreetCode { get; set; }

        [JsonProperty("apartment")]
        public string Apartment { get; set; }

        [JsonProperty("town")]
        public string Town { get; set; }

        [JsonProperty("town_code")]
        public string TownCode { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("city_code")]
        public string CityCode { get; set; }

        [JsonProperty("district")]
        public string District { get; set; }

        [JsonProperty("district_code")]
        public string DistrictCode { get; set; }

        [JsonProperty("house")]
        public string House { get; set; }

        [JsonProperty("post_index")]
        public string PostIndex { get; set; }

        [JsonProperty("region")]
        public string Region { get; set; }

        [JsonProperty("region_code")]
        public string RegionCode { get; set; }

        [JsonProperty("building1")]
        public string Building1 { get; set; }

        [JsonProperty("building2")]
        public string Building2 { get; set; }

        [JsonProperty("taxCode")]
        public string TaxCode { get; set; }

        [JsonProperty("taxAreaCode")]
        public string TaxAreaCode { get; set; }

        [JsonProperty("dictionaryOnly")]
        public bool DictionaryOnly { get; set; }

        [JsonProperty("allowOptionalBuilding1")]
        public bool AllowOptionalBuilding1 { get; set; }

        [JsonProperty("includeLogicValidation")]
        public bool IncludeLogicValidation { get; set; }

        /// <summary>
        /// Despite its name, the "allowEditlabels" key holds the captions object, not a boolean.
        /// </summary>
        [JsonProperty("allowEditlabels")]
        public KladrLabels EditLabels { get; set; }
        #endregion

        /// <summary>
        /// Appends each non-empty part followed by ", " in a fixed order from postal index down to
        /// apartment. House, buildings and apartment get short Russian prefixes. For example,
        /// Region "R", Street "S", House "5" and Apartment "12" give "R, S, д. 5, кв. 12". When
        /// every part is null or empty, the result is an empty string.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(PostIndex))
                sb.Append(PostIndex + ", ");
            if (!string.IsNullOrEmpty(Region))
                sb.Append(Region + ", ");
            if (!string.IsNullOrEmpty(District))
                sb.Append(District + ", ");
            if (!string.IsNullOrEmpty(City))
                sb.Append(City + ", ");
            if (!string.IsNullOrEmpty(Town))
                sb.Append(Town + ", ");
            if (!string.IsNullOrEmpty(Street))
                sb.Append(Street + ", ");
            if (!string.IsNullOrEmpty(House))
                sb.Append("д. " + House + ", ");
            if (!string.IsNullOrEmpty(Building1))
                sb.Append("корп. " + Building1 + ", ");
            if (!string.IsNullOrEmpty(Building2))
                sb.Append("стр. " + Building2 + ", ");
            if (!string.IsNullOrEmpty(Apartment))
                sb.Append("кв. " + Apartment + ", ");
            // Trim removes the trailing separator. It also strips any commas or spaces at the
            // start of the first part or at the end of the last part, so Apartment "12," still
            // ends in "кв. 12".
            return sb.ToString().Trim(' ', ',');
        }
    } 

    /// <summary>
    /// KladrFieldConverter handles this class; Value carries JsonIgnore, so default binding never
    /// fills it.
    /// </summary>
    [JsonConverter(typeof(KladrFieldConverter))]
    public class KladrField : BaseItem
    {
        [JsonIgnore]
        public KladrValue Value { get; set; }
    }
}
