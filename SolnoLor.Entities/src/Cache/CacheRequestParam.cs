/*
 * Stores one name/value pair, with Id as the SQLite primary key and an integer RecordId, all also
 * mapped to JSON keys.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Cache
{
    public class CacheRequestParam
    {
        [SQLite.PrimaryKey]
        [JsonProperty("id")]
        public string Id { get; set; }


        [JsonProperty("recordId")]
        public int RecordId { get; set; }


        [JsonProperty("name")]
        public string Name { get; set; }


        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
