/*
 * Response of the messages-by-category call: a list of categories and a list of messages.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Geps
{
    public class GepsGetByCategoryResponse : BaseResponse
    {
        [JsonProperty("categoryList")]
        public List<Category> CategoryList { get; set; }

        [JsonProperty("messageList")]
        public List<CoreMessage> MessageList { get; set; }
    }
}
