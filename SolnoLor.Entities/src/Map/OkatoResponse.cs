/*
 * Returns a code and its name as two strings on top of BaseResponse, both null when absent.
 */
namespace SolnoLor.Entities.Map
{
    using Newtonsoft.Json;

    using SolnoLor.Entities.Base;

    public class OkatoResponse : BaseResponse
    {
        [JsonProperty("okatoCode")]
        public string OkatoCode { get; set; }

        [JsonProperty("okatoName")]
        public string OkatoName { get; set; }
    }
}
