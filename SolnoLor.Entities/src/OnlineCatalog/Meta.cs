/*
 * A metadata block with a code, a title and its attribute list; Passport.Info prints only the
 * first block's attributes.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.Entities.OnlineCatalog
{
    public class Meta
    {
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("attribute")]
        public IList<Attribute> Attribute { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
