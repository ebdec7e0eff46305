/*
 * Carries a form response on top of BaseResponse: order and draft identifiers, the validators, a
 * title, the form itself and its current values.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Entities.Services.Forms;

using System.Collections.Generic;

namespace SolnoLor.Entities.Forms
{
    public class FormsResponse : BaseResponse
    {
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("validators")]
        public List<Validator> Validators { get; set; }

        [JsonProperty("draftId")]
        public string DraftId { get; set; }

        [JsonProperty("draftVersion")]
        public string DraftVersion { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>
        /// The "forms" value is not bound directly; JsonStringToObjectConverter reads it and
        /// produces the Form.
        /// </summary>
        [JsonProperty("forms")]
        [JsonConverter(typeof(JsonStringToObjectConverter<Form>))]
        public Form Form { get; set; }

        /// <summary>
        /// FormCurrentCaluesConverter reads "currentValues" into a ValueContent.
        /// </summary>
        [JsonProperty("currentValues")]
        [JsonConverter(typeof(FormCurrentCaluesConverter))]
        public ValueContent CurrentValues { get; set; }
    }
}
