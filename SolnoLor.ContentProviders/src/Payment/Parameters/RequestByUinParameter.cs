/*
 * Builds bill search requests. A RequestByUinParameter holds a bill source code, a device id and
 * search params, where each SearchParam carries name/value attribute pairs. BillByRequestParameter
 * names a request id whose bills are wanted. Constructors create the nested object and lists, so
 * callers can add entries without null checks.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.ContentProviders.Payment.Parameters
{
    public class SearchParamAttribute
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    public class SearchParam
    {
        [JsonProperty("attrs")]
        public List<SearchParamAttribute> Attributes { get; set; }

        public SearchParam()
        {
            Attributes = new List<SearchParamAttribute>();
        }
    }

    public class SearchParams
    {
        [JsonProperty("searchParams")]
        public List<SearchParam> Params { get; set; }
        public SearchParams()
        {
            Params = new List<SearchParam>();
        }
    }

    public class RequestByUinParameter
    {
        [JsonProperty("billSourceCode")]
        public string BillSourceCode { get; set; }

        /// <summary>
        /// The key "searchParams" is used here and inside SearchParams, so the JSON nests as
        /// searchParams.searchParams[].attrs[].
        /// </summary>
        [JsonProperty("searchParams")]
        public SearchParams SearchParams { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }
        public RequestByUinParameter()
        {
            SearchParams = new SearchParams();
        }
    }

    public class BillByRequestParameter
    {
        [JsonProperty("interfaceTypeCode")]
        public string InterfaceTypeCode { get; set; }
        [JsonProperty("requestId")]
        public long RequestId { get; set; }
        [JsonProperty("showAll")]
        public bool ShowAll { get; set; }
    }
}
