/*
 * Describes one catalog passport read from JSON, with its department, services and metadata
 * blocks. Info builds display text from the first Meta block. IsMeta and IsLastItem are settable
 * flags kept out of JSON, and IsDefaultRegion compares Region with a shared constant.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using SolnoLor.Utilities;

namespace SolnoLor.Entities.OnlineCatalog
{
    public class Passport
    {
        [JsonProperty("frguId")]
        public string FrguId { get; set; }
        [JsonProperty("epguId")]
        public string EpguId { get; set; }
        [JsonProperty("departmentTitle")]
        public string DepartmentTitle { get; set; }
        [JsonProperty("service")]
        public List<Service> Service { get; set;}
        [JsonProperty("meta")]
        public List<Meta> Meta { get; set; }
        [JsonProperty("departmentId")]
        public string DepartmentId { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("iconUrl")]
        public string IconUrl { get; set; }
        [JsonProperty("groupName")]
        public string GroupName { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("metaServiceHeader")]
        public string MetaServiceHeader { get; set; }
        [JsonProperty("region")]
        public string Region { get; set; }

        [JsonIgnore]
        public string Info
        {
            get
            {
                var sb = new StringBuilder();
                // The guard leaves Info empty when Meta is null or empty, or when its first block
                // has no attributes, so the loop never walks a null list.
                if (Meta != null && Meta.Any() && Meta[0].Attribute != null)
                {
                    foreach (var val in Meta?.FirstOrDefault()?.Attribute)
                    {
                        sb.AppendLine(string.Format("{0}: {1}", val.Title, val.Value));
                    }
                }

                // AppendLine ends each line with a newline, so the trailing CR/LF is trimmed: two
                // attributes give "A: 1", a line break, and "B: 2", with nothing after the last
                // line.
                return sb.ToString().TrimEnd(new[] { '\r', '\n' });
            }
        }

        [JsonIgnore]
        public bool IsMeta { get; set; }
        [JsonIgnore]
        public bool IsDefaultRegion => Region == CommonConsts.DefaultRegion;
        [JsonIgnore]
        public bool IsLastItem { get; set; }

    }
}
