/*
 * A response whose "content" value JsonStringToObjectConverter turns into a Form.
 */
using Newtonsoft.Json;

using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Forms
{
    public class ReadFormResponse : BaseResponse
    {
        [JsonProperty("content")]
        [JsonConverter(typeof(JsonStringToObjectConverter<Form>))]
        public Form Form { get; set; }
    }
}
