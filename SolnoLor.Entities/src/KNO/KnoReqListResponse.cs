/*
 * Describes a requirement list from an agency together with the statuses of its requirements. The
 * list body arrives as a JSON string nested inside the JSON, is kept as text in ReqListContentStr
 * and is parsed on request through ReqListContent into a tree: ProfilingResult, then a root
 * RequirementGroup whose SubGroups repeat the same shape to any depth, with Requirement items at
 * each level. ReqStatuses sits beside that tree, and each entry names a requirement by its
 * external in-list id.
 */
namespace SolnoLor.Entities.KNO
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;

    using SolnoLor.Entities.Base;

    public class KnoReqListResponse : BaseResponse
    {
        /// <summary>
        /// ИД перечня требований
        /// </summary>
        [JsonProperty("reqListId")]
        public long ReqListId { get; set; }

        /// <summary>
        /// Внешний идентификатор перечня требований
        /// </summary>
        [JsonProperty("reqListExtId")]
        public string ReqListExtId { get; set; }

        [JsonProperty("agencyId")]
        public long AgencyId { get; set; }

        [JsonProperty("agencyName")]
        public string AgencyName { get; set; }

        [JsonProperty("agencyShortName")]
        public string AgencyShortName { get; set; }

        [JsonProperty("dateCreated")]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// JSON StringContent
        /// </summary>
        [JsonProperty("reqListContent")]
        public string ReqListContentStr { get; set; }

        /// <summary>
        /// Parses the string again on every read and returns a new object, so edits to the result
        /// are not kept; null or empty text gives null, and malformed text makes Newtonsoft.Json
        /// throw.
        /// </summary>
        [JsonIgnore]
        public ReqListContent ReqListContent
        {
            get
            {
                if (string.IsNullOrEmpty(ReqListContentStr))
                {
                    return null;
                }
                return JsonConvert.DeserializeObject<ReqListContent>(ReqListContentStr);
            }
        }

        [JsonProperty("reqStatuses")]
        public List<ReqStatus> ReqStatuses { get; set; }
    }

    public class ReqStatus
    {
        [JsonProperty("reqInListExtId")]
        public string ReqInListExtId { get; set; }

        [JsonProperty("statusName")]
        public string StatusName { get; set; }

        [JsonProperty("statusCode"), JsonConverter(typeof(JsonConverters.DefaultStringEnumConverter))]
        public KnoReqStatusCode StatusCode { get; set; }

        [JsonProperty("statusNew")]
        public bool StatusNew { get; set; }
    }

    public class ReqListContent
    {
        [JsonProperty("profilingResult")]
        public ProfilingResult ProfilingResult { get; set; }
    }

    public class ProfilingResult
    {
        [JsonProperty("rootGroup")]
        public RequirementGroup RootGroup { get; set; }
    }

    public class RequirementGroup
    {
        [JsonProperty("groupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// Groups nest recursively; a missing subGroups or reqList key leaves that list null, so
        /// code walking the tree must check both.
        /// </summary>
        [JsonProperty("subGroups")]
        public List<RequirementGroup> SubGroups { get; set; }

        [JsonProperty("reqList")]
        public List<Requirement> ReqList { get; set; }
    }

    public class Requirement
    {
        [JsonProperty("ReqId")]
        public string ReqId { get; set; }

        [JsonProperty("ReqName")]
        public string ReqName { get; set; }

        [JsonProperty("ReqInListId")]
        public string ReqInListId { get; set; }
    }
}
