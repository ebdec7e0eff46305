using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.KND;

namespace SolnoLor.Entities.Informers
{
    /// <summary>
    /// Inspections (KND) informer: the counts of past, current and upcoming inspections.
    /// </summary>
    public class AuditInformerResult : InformerBaseResponse
    {
        [JsonProperty("content")]
        public KndInformerData Content { get; set; }

        [JsonIgnore]
        public override BaseResponse InnerContent => Content;
    }
}
