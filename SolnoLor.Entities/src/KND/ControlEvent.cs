/*
 * Maps an object with an event name and an isMain flag that is false when absent.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.KND
{
    public class ControlEvent
    {
        [JsonProperty("eventName")]
        public string EventName { get; set; }

        [JsonProperty("isMain")]
        public bool IsMain { get; set; }
    }
}
