/*
 * A form item that shows text; the text starts as an empty string, not null.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
    public class LabelField : BaseItem
    {
        public LabelField()
        {
            this.Text = string.Empty;
        }

        [JsonProperty("text")]
        public string Text { get; set; }
    }
}
