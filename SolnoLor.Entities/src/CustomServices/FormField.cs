using Newtonsoft.Json;

namespace SolnoLor.Entities.CustomServices
{
    /// <summary>
    /// One field of a custom service form, sent and read as {"value": ...}; the value is a string
    /// or a bool.
    /// </summary>
    public class FormField
    {
        public FormField()
        {
        }

        public FormField(object value)
        {
            Value = value;
        }

        [JsonProperty("value")]
        public object Value { get; set; }

        public static explicit operator string(FormField field)
        {
            return field?.Value?.ToString();
        }
    }
}
