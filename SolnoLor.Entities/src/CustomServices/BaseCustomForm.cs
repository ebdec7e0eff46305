using Newtonsoft.Json;

namespace SolnoLor.Entities.CustomServices
{
    /// <summary>
    /// Common part of a custom service form submit: which component and event submit it, and the
    /// region it is sent for. InformerActive is filled from the informer state, never sent.
    /// </summary>
    public class BaseCustomForm
    {
        [JsonProperty("submitComponent")]
        public string SubmitComponent { get; set; }

        [JsonProperty("submitEvent")]
        public string SubmitEvent { get; set; }

        [JsonProperty("submitEventNumber")]
        public string SubmitEventNumber { get; set; }

        [JsonProperty("userSelectedRegion")]
        public string UserSelectedRegion { get; set; }

        [JsonIgnore]
        public bool InformerActive { get; set; }

        /// <summary>
        /// Form context of a submit; a new Context already holds FormContext.Groovy, so the script
        /// can be set at once. Nested, so it does not clash with Android's Context in the views.
        /// </summary>
        public class Context
        {
            [JsonProperty("formContext")]
            public FormContext FormContext { get; set; } = new FormContext();
        }
    }

    public class FormContext
    {
        [JsonProperty("groovy")]
        public Groovy Groovy { get; set; } = new Groovy();
    }

    public class Groovy
    {
        [JsonProperty("script")]
        public string Script { get; set; }
    }

    /// <summary>
    /// A debt item read from a custom form answer; ParamsKey links it to its request parameters.
    /// </summary>
    public interface IParamDebt
    {
        string ParamsKey { get; set; }
    }
}
