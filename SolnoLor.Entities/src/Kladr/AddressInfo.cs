/*
 * Binds an address payload made of levelled elements. Element.ToString and AddressInfo's computed
 * strings build readable text from those elements, using only a fixed set of levels.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Entities.Kladr
{
    public class Element
    {
        [JsonProperty("level")]
        public int Level { get; set; }

        /// <summary>
        /// Kept so older payloads still bind; new code reads NumericWeltelinCode.
        /// </summary>
        [Obsolete("Use NumericWeltelinCode instead")]
        [JsonProperty("weltelinCode")]
        public string WeltelinCode { get; set; }

        [JsonProperty("numericWeltelinCode")]
        public string NumericWeltelinCode { get; set; }

        [JsonProperty("elmCode")]
        public string ElmCode { get; set; }

        [JsonProperty("kladrCode")]
        public string KladrCode { get; set; }

        [JsonProperty("oktmoCode")]
        public string OktmoCode { get; set; }

        [JsonProperty("data")]
        public string Data { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("shortType")]
        public string ShortType { get; set; }

        /// <summary>
        /// Example: ShortType "ul" with Data "Lenina" gives "ul. Lenina"; an empty or null
        /// ShortType returns Data alone.
        /// </summary>
        public override string ToString()
        {
            return !string.IsNullOrEmpty(ShortType)
                    ? $"{ShortType}. {Data}"
                    : Data;
        }
    }

    public class AddressInfo
    {
        [Obsolete("Use NumericWeltelinCode instead")]
        [JsonProperty("weltelinCode")]
        public string WeltelinCode { get; set; }

        [JsonProperty("numericWeltelinCode")]
        public string NumericWeltelinCode { get; set; }

        [JsonProperty("fullAddress")]
        public string FullAddress { get; set; }

        [JsonProperty("postIndex")]
        public string PostIndex { get; set; }

        [JsonProperty("elements")]
        public List<Element> Elements { get; set; }

        /// <summary>
        /// Only these levels reach the address strings. They are sorted numerically before use, so
        /// 90 and 91 end up after 14 whatever their place in this array.
        /// </summary>
        private static readonly int[] AvailableLevels = { 1, 3, 4, 5, 6, 7, 90, 91, 11, 12, 13, 14 };

        [JsonIgnore]
        public int? UserLevel { get; set; }

        /// <summary>
        /// Elements must not be null, because Where on a null source throws. Each element is
        /// rendered by Element.ToString and followed by ", ", so the result ends with a separator.
        /// Example: PostIndex "123456", level 1 "g. X", level 7 "Y" gives "123456, g. X, Y, ".
        /// </summary>
        [JsonIgnore]
        public string AddressString => $"{PostIndex}, {Elements.Where(e => AvailableLevels.Contains(e.Level)).OrderBy(e => e.Level).Aggregate(string.Empty, (seed, current) => seed + current + ", ")}";

        /// <summary>
        /// Built the same way as AddressString but without the postal index, and it ends with ", "
        /// as well.
        /// </summary>
        [JsonIgnore]
        public string AddressWithoutZip => $"{Elements.Where(e => AvailableLevels.Contains(e.Level)).OrderBy(e => e.Level).Aggregate(string.Empty, (seed, current) => seed + current + ", ")}";
    }
}
