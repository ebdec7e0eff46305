using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Support
{
    public class FaqChild
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("children")]
        public List<FaqChild> Children { get; set; }

        [JsonProperty("faqs")]
        public List<Faq> Faqs { get; set; }
    }
}
