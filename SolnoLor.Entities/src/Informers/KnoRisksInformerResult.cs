using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.KNO;

namespace SolnoLor.Entities.Informers
{
    /// <summary>
    /// Risks (KNO) informer: the number of risks found for the organisation.
    /// </summary>
    public class KnoRisksInformerResult : InformerBaseResponse
    {
        [JsonProperty("content")]
        public KnoRisksCountInformerResponse Content { get; set; }

        [JsonIgnore]
        public override BaseResponse InnerContent => Content;
    }
}
