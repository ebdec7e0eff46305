/*
 * Lists reference items with a server-sent Total on top of BaseResponse; Total is not computed
 * from Items.
 */
namespace SolnoLor.Entities.NSI
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    using SolnoLor.Entities.Base;

    public class RefItemResponse : BaseResponse
    {
        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("items")]
        public List<RefItem> Items { get; set; }
    }
}
