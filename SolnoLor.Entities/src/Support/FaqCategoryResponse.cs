using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Support
{
    public class FaqCategoryResponse : BaseResponse
    {
        [JsonProperty("content")]
        public FaqChild Content { get; set; }
    }
}
