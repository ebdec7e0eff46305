/*
 * A named catalog category read from JSON, holding the passports listed under "passports".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.Entities.OnlineCatalog
{
    public class Category
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("passports")]
        public List<Passport> Passports { get; set; }
    }
}
