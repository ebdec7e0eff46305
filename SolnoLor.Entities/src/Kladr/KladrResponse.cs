/*
 * Binds a "list" object whose "entries" array holds KladrEntry items.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using System.Collections.Generic;

namespace SolnoLor.Entities.Kladr
{
    public class KladrResponse : BaseResponse
    {
        [JsonProperty("list")]
        public List List { get; set; }
    }

    public class KladrEntry
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("typeAbbr")]
        public string TypeAbbr { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Example: Name "Lenina" and TypeAbbr "ul" give "Lenina ul". The property has only a
        /// getter, so it is written on serialization and ignored on read.
        /// </summary>
        public string FriendlyName => $"{Name} {TypeAbbr}";
    }

    /// <summary>
    /// This non-generic class named List is told apart from List&lt;T&gt; by arity, so both names
    /// resolve here.
    /// </summary>
    public class List
    {
        [JsonProperty("entries")]
        public List<KladrEntry> Entries { get; set; }
    }
}
