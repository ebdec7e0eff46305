/*
 * Describes a reference by type and code, with lists of request and response bindings.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
    public class GuRefType
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// The request key is the singular "requestBinding", but the response key is the plural
        /// "responseBindings".
        /// </summary>
        [JsonProperty("requestBinding")]
        public System.Collections.Generic.List<RequestBinding> RequestBindings { get; set; }

        [JsonProperty("responseBindings")]
        public System.Collections.Generic.List<ResponseBinding> ResponseBindings { get; set; }
    }
}
