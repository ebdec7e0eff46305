/*
 * Maps an inspector's result record to and from JSON through Newtonsoft.Json attributes. The
 * nullable date fields are left out of the output when null, and a null JSON value leaves them
 * unset. SortedViolations is the only computed member and is excluded from serialization.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace SolnoLor.Entities.KND
{
    public class KndInspectorResult
    {
        [JsonProperty("inspWasImp")]
        public bool InspWasImp { get; set; }

        [JsonProperty("unimpReasons")]
        public string UnimpReasons { get; set; }

        [JsonProperty("cancelInfo")]
        public string CancelInfo { get; set; }

        [JsonProperty("inspDate", NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? InspDate { get; set; }

        [JsonProperty("inspDur")]
        public int InspDur { get; set; }

        [JsonProperty("actDate", NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? ActDate { get; set; }

        [JsonProperty("actTime", NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? ActTime { get; set; }

        [JsonProperty("actPlace")]
        public string ActPlace { get; set; }

        [JsonProperty("actIsReaded")]
        public string ActIsReaded { get; set; }

        [JsonProperty("inspectors")]
        public string Inspectors { get; set; }

        [JsonProperty("auditeeRepr")]
        public string AuditeeRepr { get; set; }

        [JsonProperty("auditeePlace")]
        public string AuditeePlace { get; set; }

        [JsonProperty("wrDataReason")]
        public string WrDataReason { get; set; }

        [JsonProperty("wrDataAnother")]
        public string WrDataAnother { get; set; }

        [JsonProperty("hasViolations")]
        public bool HasViolations { get; set; }

        [JsonProperty("violNumber")]
        public int ViolNumber { get; set; }

        [JsonProperty("inspViolations")]
        public IList<KndViolation> InspViolations { get; set; }

        /// <summary>
        /// Builds a new list ordered by ViolID on every read, so changing the returned list does
        /// not touch InspViolations. A null InspViolations gives an empty list, and items with
        /// equal ViolID keep their original relative order.
        /// </summary>
        [JsonIgnore]
        public IList<KndViolation> SortedViolations =>
            InspViolations != null ? InspViolations.OrderBy(item => item.ViolID).ToList() : new List<KndViolation>();
    }
}
