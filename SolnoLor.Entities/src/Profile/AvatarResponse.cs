using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    public class AvatarResponse : BaseResponse
    {
        /// <summary>
        /// Address of the picture relative to the "useravatar" root.
        /// </summary>
        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
