using Newtonsoft.Json;

namespace SolnoLor.Entities.KND
{
    /// <summary>
    /// Binds a judicial record with a code, notes, two optional dates and two flags.
    /// </summary>
    public class ViolationJud
    {
        [JsonProperty("violJudCode")]
        public string ViolJudCode { get; set; }

        [JsonProperty("violJudNote")]
        public string ViolJudNote { get; set; }
        
        /// <summary>
        /// Unlike the other date properties in this namespace, these two carry no NullValueHandling
        /// setting, so null values are written out as null.
        /// </summary>
        [JsonProperty("violJudDate")]
        public System.DateTime? ViolJudDate { get; set; }

        /// <summary>
        /// Absent flags read as false.
        /// </summary>
        [JsonProperty("violJudIsRefused")]
        public bool ViolJudIsRefused { get; set; }

        [JsonProperty("violJudExecDate")]
        public System.DateTime? ViolJudExecDate { get; set; }

        [JsonProperty("isMain")]
        public bool IsMain { get; set; }

        [JsonProperty("violJudExecNote")]
        public string ViolJudExecNote { get; set; }
    }
}
