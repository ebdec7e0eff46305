/*
 * Describes a map layer's filter settings as returned in JSON: a service URL, selectable
 * constants, field filters with their codes, and two lists of column overrides. It extends
 * BaseResponse, so those base fields are read alongside these.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using System.Collections.Generic;

namespace SolnoLor.Entities.Map
{
    public class LayerFilter : BaseResponse
    {
        [JsonProperty("serviceUrl")]
        public string ServiceUrl { get; set; }

        [JsonProperty("constants")]
        public List<FilterConstant> Constants { get; set; }

        [JsonProperty("filters")]
        public List<Filter> Filters { get; set; }

        /// <summary>
        /// sysColumnOverload and addColumn share the ColumnOverload shape, which is also the
        /// element type of ColumnsOverloadContainer.OverloadList.
        /// </summary>
        [JsonProperty("sysColumnOverload")]
        public List<ColumnOverload> SysColumnOverload { get; set; }

        [JsonProperty("addColumn")]
        public List<ColumnOverload> AddColumn { get; set; }
    }

    public class FilterConstant
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>
        /// Maps the lowercase isselected key to a bool; it stays false when the key is absent.
        /// </summary>
        [JsonProperty("isselected")]
        public bool IsSelected { get; set; }
    }

    public class Filter
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("field")]
        public string Field { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Codes is a list of strings and may be null when the key is missing.
        /// </summary>
        [JsonProperty("codes")]
        public List<string> Codes { get; set; }
    }

    public class ColumnOverload
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("field")]
        public string Field { get; set; }

        [JsonProperty("fieldType")]
        public string FieldType { get; set; }

        [JsonProperty("webTitle")]
        public string WebTitle { get; set; }

        [JsonProperty("mobTitle")]
        public string MobTitle { get; set; }

        /// <summary>
        /// View holds strings per column, while WebTitle and MobTitle give separate labels for each
        /// column.
        /// </summary>
        [JsonProperty("view")]
        public List<string> View { get; set; }
    }
}
