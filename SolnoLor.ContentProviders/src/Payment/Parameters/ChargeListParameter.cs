/*
 * Carries one page request for the charge list, with page number, page size, a show-all flag and a
 * device id, as camel-case JSON.
 */
using Newtonsoft.Json;

namespace SolnoLor.ContentProviders.Payment.Parameters
{
    public class ChargeListParameter
    {
        [JsonProperty("pageNumber")]
        public int PageNumber { get; set; }

        [JsonProperty("pageSize")]
        public int PageSize { get; set; }

        [JsonProperty("showAll")]
        public bool ShowAll { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }
    }
}
