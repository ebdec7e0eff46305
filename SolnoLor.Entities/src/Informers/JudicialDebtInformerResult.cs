using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices;

namespace SolnoLor.Entities.Informers
{
    /// <summary>
    /// Court debts informer: the debts form with its items, request parameters and totals.
    /// </summary>
    public class JudicialDebtInformerResult : InformerBaseResponse
    {
        [JsonProperty("content")]
        public JudicalDebtResponse Content { get; set; }

        [JsonIgnore]
        public override BaseResponse InnerContent => Content;
    }
}
