/*
 * Configures a map-with-list field: MapWithListField holds, under "dictionary", a
 * MapWithListMappings that adds mapping attributes to the reference type. Those attributes consist
 * of a general list and a MappedConfig. The MappedConfig holds a button name and attribute lists
 * for main attributes, details, balloon content and coordinates. Each MapAttribute carries flags
 * for where it is used, an index number and a label.
 */
using Newtonsoft.Json;

using System.Collections.Generic;

namespace SolnoLor.Entities.Forms
{
    public class MappedConfig
    {
        [JsonProperty("btnName")]
        public string BtnName { get; set; }

        [JsonProperty("attrs")]
        public List<MapAttribute> Attrs { get; set; }

        /// <summary>
        /// In MappedConfig, Details, BaloonContent and Coords are lists of attributes. On
        /// MapAttribute, the members with the same names are booleans that flag a single attribute.
        /// </summary>
        [JsonProperty("details")]
        public List<MapAttribute> Details { get; set; }

        [JsonProperty("baloonContent")]
        public List<MapAttribute> BaloonContent { get; set; }

        [JsonProperty("coords")]
        public List<MapAttribute> Coords { get; set; }
    }

    public class MappingsAttributes
    {
        [JsonProperty("mappedConfig")]
        public MappedConfig MappedConfig { get; set; }

        [JsonProperty("list")]
        public List<MapAttribute> List { get; set; }
    }

    public class MapAttribute
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("isMain")]
        public bool IsMain { get; set; }

        [JsonProperty("isDetails")]
        public bool IsDetails { get; set; }

        [JsonProperty("inMap")]
        public bool InMap { get; set; }

        [JsonProperty("indexNumber")]
        public int IndexNumber { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("coords")]
        public bool Coords { get; set; }

        [JsonProperty("baloonContent")]
        public bool BaloonContent { get; set; }
    }

    public class MapWithListMappings : GuRefType
    {
        [JsonProperty("mappingAttributes")]
        public MappingsAttributes MappingsAttributes { get; set; }
    }

    public class MapWithListField : BaseItem
    {
        /// <summary>
        /// The JSON key "dictionary" fills the mappings object.
        /// </summary>
        [JsonProperty("dictionary")]
        public MapWithListMappings MapWithListMappings { get; set; }
    }
}
