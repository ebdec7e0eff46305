/*
 * Response listing order events, read from the JSON key textMessages into TextMessages.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Orders
{
    public class TextMessagesResponse : BaseResponse
    {
        [JsonProperty("textMessages")]
        public List<OrderEvent> TextMessages { get; set; }
    }
}
