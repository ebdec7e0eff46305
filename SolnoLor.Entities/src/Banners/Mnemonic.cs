using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Banners
{
    /// <summary>
    /// A banner place asked for, optionally narrowed to entities (an id and its kind).
    /// </summary>
    public class Mnemonic
    {
        [JsonProperty("mnemonic")]
        public string MnemonicName { get; set; }

        [JsonProperty("entities", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Entities { get; set; }
    }
}
