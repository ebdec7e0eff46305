/*
 * Binds a violation record whose fields are mostly free-text strings, with an integer violID and
 * two optional dates.
 */
using Newtonsoft.Json;
using System;

namespace SolnoLor.Entities.KND
{
    public class KndViolation
    {
        [JsonProperty("violID")]
        public int ViolID { get; set; }

        [JsonProperty("violNote")]
        public string ViolNote { get; set; }

        [JsonProperty("violActors")]
        public string ViolActors { get; set; }

        [JsonProperty("violAct")]
        public string ViolAct { get; set; }

        [JsonProperty("injNote")]
        public string InjNote { get; set; }

        [JsonProperty("injRequisites")]
        public string InjRequisites { get; set; }

        /// <summary>
        /// Both dates are nullable and marked to be dropped from the output when null, so they are
        /// written only when set.
        /// </summary>
        [JsonProperty("injDate", NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? InjDate { get; set; }

        [JsonProperty("injDeadline", NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? InjDeadline { get; set; }

        [JsonProperty("violMaterials")]
        public string ViolMaterials { get; set; }

        [JsonProperty("violMeasures")]
        public string ViolMeasures { get; set; }

        [JsonProperty("jusicePersons")]
        public string JusicePersons { get; set; }

        [JsonProperty("docsAnnuled")]
        public string DocsAnnuled { get; set; }

        [JsonProperty("withdrProd")]
        public string WithdrProd { get; set; }

        [JsonProperty("injRefused")]
        public string InjRefused { get; set; }

        [JsonProperty("injExec")]
        public string InjExec { get; set; }

        [JsonProperty("decisionExec")]
        public string DecisionExec { get; set; }

        /// <summary>
        /// Kept as a string rather than a bool, so whatever text the payload carries is stored
        /// unchanged.
        /// </summary>
        [JsonProperty("isAppealed")]
        public string IsAppealed { get; set; }
    }
}
