/*
 * Binds address suggestion payloads. DaDataAddress looks up elements by level and joins the chosen
 * levels into one string, formatting each element in one of two ways depending on its level.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Entities.Kladr
{
    public class DatDataAddressElement
    {
        /// <summary>
        /// Level is a non-nullable int, so a JSON null is skipped on read and Level stays 0.
        /// </summary>
        [JsonProperty(PropertyName = "level", NullValueHandling = NullValueHandling.Ignore)]
        public int Level { get; set; }

        [JsonProperty("levelType")]
        public string LevelType { get; set; }

        [JsonProperty("weltelinCode")]
        public string WeltelinCode { get; set; }

        [JsonProperty("elmCode")]
        public string ElmCode { get; set; }

        [JsonProperty("kladrCode")]
        public string KladrCode { get; set; }

        /// <summary>
        /// Typed as object, so any JSON token shape binds here without conversion.
        /// </summary>
        [JsonProperty("oktmoCode")]
        public object OktmoCode { get; set; }

        [JsonProperty("data")]
        public string Data { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("shortType")]
        public string ShortType { get; set; }

        [JsonProperty("numericWeltelinCode")]
        public string NumericWeltelinCode { get; set; }
    }

    public class DaDataAddress
    {
        [JsonProperty("weltelinCode")]
        public string WeltelinCode { get; set; }

        [JsonProperty("numericWeltelinCode")]
        public object NumericWeltelinCode { get; set; }

        [JsonProperty("fullAddress")]
        public string FullAddress { get; set; }

        [JsonProperty("postIndex")]
        public string PostIndex { get; set; }

        [JsonProperty("elements")]
        public List<DatDataAddressElement> Elements { get; set; }

        /// <summary>
        /// Returns the first element whose Level equals i. It returns null when Elements is null or
        /// no element has that level.
        /// </summary>
        public DatDataAddressElement this[int i] => Elements?.FirstOrDefault(x => x.Level == i);

        private readonly List<int> _addressStringComponentsLevels = new List<int>
        {
            1, 3, 4, 5, 6, 7, 90, 91, 11, 13, 12, 14
        };

        public string GetElementNameWithPrefix(int level)
        {
            var element = this[level];

            if (element != null)
            {
                // Levels up to 7, plus 90 and 91, put the full type after the name. Other levels
                // put the abbreviation first. Example: level 3 with Data "Moscow" and Type "city"
                // gives "Moscow city"; level 12 with ShortType "ul" and Data "Tverskaya" gives
                // "ul. Tverskaya".
                var isDistinct = level <= 7 || level == 90 || level == 91;
                return isDistinct ? $"{element.Data} {element.Type}" : $"{element.ShortType}. {element.Data}";
            }

            // A level with no element yields null.
            return null;
        }

        public string GetElementName(int level) => this[level]?.Data;

        /// <summary>
        /// Levels are taken in list order, not sorted, so 90 and 91 come before 11, and 13 comes
        /// before 12. Entries that HasValue rejects are left out, and string.Join adds no trailing
        /// separator.
        /// </summary>
        public string AssembleFullAddressString()
            => string.Join(", ", _addressStringComponentsLevels.Select(GetElementNameWithPrefix).Where(x => x.HasValue()));
    }
    public class DaDataSuggestionsResponse : BaseResponse
    {
        /// <summary>
        /// The "normalized" key binds to DaDataDetails under the property name Norimalized, as
        /// spelled.
        /// </summary>
        [JsonProperty("normalized")]
        public DaDataDetails Norimalized { get; set; }

        /// <summary>
        /// The "suggestions" payload is read with the FindWeltelinAddressResponse shape, as an
        /// "addresses" list.
        /// </summary>
        [JsonProperty("suggestions")]
        public FindWeltelinAddressResponse Addresses { get; set; }
    }
}
