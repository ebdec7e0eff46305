/*
 * A container item that adds a title read from JSON.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
    public class FormStep : BaseContainerItem
    {
        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
