/*
 * Models form handlers: each Handler lists the components and event types it listens to, plus its
 * content text. Handler.DeepCopy builds a new Listen array through ListenObject.DeepCopy, and that
 * method gives each copy its own Events array. Replacing array slots on a copy therefore leaves
 * the original's arrays unchanged.
 */
using Newtonsoft.Json;

using System.Linq;

namespace SolnoLor.Entities.Forms
{
    public class ListenObject
    {
        [JsonProperty("component")]
        public string Component { get; set; }

        [JsonProperty("events")]
        public HandlerEventType[] Events { get; set; }

        public ListenObject DeepCopy()
        {
            var destination = (ListenObject)this.MemberwiseClone();
            // Events must be non-null, because Select on a null array throws. The new array still
            // holds the same enum values.
            destination.Events = this.Events.Select(x => x).ToArray();
            return destination;
        }
    }

    public class Handler
    {
        [JsonProperty("listen")]
        public ListenObject[] Listen { get; set; }

        [JsonProperty("handler")]
        public string Content { get; set; }

        public Handler DeepCopy()
        {
            var destination = (Handler)this.MemberwiseClone();
            // Listen must be non-null, and each listener is copied through ListenObject.DeepCopy.
            destination.Listen = this.Listen.Select(x => x.DeepCopy()).ToArray();
            return destination;
        }
    }
}
