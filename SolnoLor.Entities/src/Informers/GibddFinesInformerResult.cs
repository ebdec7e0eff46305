using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices;

namespace SolnoLor.Entities.Informers
{
    /// <summary>
    /// Traffic fines informer: the fines form with its items, request parameters and totals.
    /// </summary>
    public class GibddFinesInformerResult : InformerBaseResponse
    {
        [JsonProperty("content")]
        public GibddFinesResponse Content { get; set; }

        [JsonIgnore]
        public override BaseResponse InnerContent => Content;
    }
}
