/*
 * Reads regional departments from the JSON field "REG" as a dictionary of groups. Each group holds
 * a tree of RegionalChild nodes, and each node's SsInfo holds the department data.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using System.Collections.Generic;

namespace SolnoLor.Entities.Catalog
{
    public class RegionalDepartmentListResponse : BaseResponse
    {
        [JsonProperty("REG")]
        public Dictionary<string, SubDept> SubDepts { get; set; }
    }

    public class SubDept
    {
        [JsonProperty("children")]
        public List<RegionalChild> Children { get; set; }
    }


    public class RegionalChild
    {
        [JsonProperty("ssInfo")]
        public SsInfo SsInfo { get; set; }

        [JsonProperty("children")]
        public List<RegionalChild> Children { get; set; }
    }

    public class SsInfo
    {
        /// <summary>
        /// The ids are integers. Child.ToRegionalChild sets Id, ParentId and AdmLevel to -1 and
        /// puts its string id into SsCode.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("parentId")]
        public int ParentId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [System.Obsolete("Не использовать. Там всякая херня приходит.")]
        [JsonProperty("shortTitle")]
        public string ShortTitle { get; set; }

        [JsonProperty("ssCode")]
        public string SsCode { get; set; }

        [JsonProperty("admLevel")]
        public int AdmLevel { get; set; }
    }
}
