/*
 * Gathers the full informer reply: the overall and per-category totals, the settings, and one
 * InformerSection per category, each typed with its own bill model. The section keys are the same
 * as those in InformerResultContainer, so a category's totals and its bills share a name.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Informers
{
    public class InformersCommonResponse : BaseResponse
    {
        [JsonProperty("result")]
        public InformerResultContainer Result { get; set; }

        [JsonProperty("settings")]
        public InformerSettings Settings { get; set; }

        [JsonProperty("fine")]
        public InformerSection<GibddFine> GibddFine { get; set; }

        [JsonProperty("zendatra")]
        public InformerSection<TaxDebt> Zendatra { get; set; }

        [JsonProperty("fssp")]
        public InformerSection<JudicalDebt> Fssp { get; set; }

        [JsonProperty("stateDuty")]
        public InformerSection<StateDutyDebt> StateDuty { get; set; }

        [JsonProperty("account")]
        public InformerSection<AccountDebt> Account { get; set; }
    }
}
