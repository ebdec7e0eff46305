using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Informers
{
    /// <summary>
    /// Base of the v2 informer answers; InnerContent is the informer's own content, with its own error.
    /// </summary>
    public abstract class InformerBaseResponse : BaseResponse
    {
        [JsonIgnore]
        public abstract BaseResponse InnerContent { get; }
    }
}
