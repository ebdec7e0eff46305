/*
 * Groups life-situation entries under a category title and a mnemonic.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Extensions;
using System.Collections.Generic;

namespace SolnoLor.Entities.Catalog
{
    public class SituationsCategory
    {
        private string title;

        [JsonProperty("title")]
        public string Title
        {
            get
            {
                // The title is returned upper-cased using the current culture's ToUpper. A missing
                // title reads as string.Empty, never null, while the stored value keeps its
                // original case.
                return !title.HasValue()
                    ? string.Empty
                    : title.ToUpper();
            }
            set
            {
                title = value;
            }
        }

        [JsonProperty("mnemonic")]
        public string Mnemonic { get; set; }

        [JsonProperty("pages")]
        public List<LifeSituationEntry> Situations { get; set; }
    }
}
