/*
 * Reads an object keyed by event name into a list of EntityEvent, each holding the ordered
 * handlers listed under that name. Handlers that name a processor become Processor objects, with
 * optional request, response and context bindings read as ValueContent. Other handlers become
 * plain Event entries that keep their position.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolnoLor.Entities.Forms;
using SolnoLor.Entities.Services.Forms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Entities.JsonConverters
{
    public class JsonEntityEventsConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
            throw new NotSupportedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            var entities = new List<EntityEvent>();
            foreach (var b in JToken.ReadFrom(reader).Children<JProperty>()) {
                EventType et;
                // Names are matched case-insensitively against submit, init, change and final; any
                // other property is skipped.
                switch (b.Name.ToLowerInvariant()) {
                    case "submit":
                        et = EventType.Submit;
                        break;
                    case "init":
                        et = EventType.Init;
                        break;
                    case "change":
                        et = EventType.Change;
                        break;
                    case "final":
                        et = EventType.Final;
                        break;
                    default:
                        continue;
                }

                List<Event> events = new List<Event>();
                int index = 0;
                // Only object elements are visited, and index counts just those. So in ["x", {},
                // {"processor":"p"}] the processor gets index 1.
                foreach (var e in b.Value.Children<JObject>()) {
                    if (e.Children<JProperty>().Any(j => j.Name == "processor")) {
                        var proc = new Processor {
                            ProcessorType = e["processor"].Value<string>(),
                            Index = index
                        };
                        // Each binding is read only when it is present as an object; otherwise it
                        // is not assigned.
                        if (e["requestBinding"] is JObject)
                            proc.Request = (e["requestBinding"] as JObject).ToObject<ValueContent>();
                        if (e["responseBinding"] is JObject)
                            proc.Response = (e["responseBinding"] as JObject).ToObject<ValueContent>();
                        if (e["context"] is JObject)
                            proc.Context = (e["context"] as JObject).ToObject<ValueContent>();
                        events.Add(proc);
                    }
                    else {
                        events.Add(new Event {Index = index});
                    }
                    index++;
                }
                entities.Add(new EntityEvent(et, events));
            }

            return entities;
        }

        public override bool CanConvert(Type objectType) {
            // CanConvert throws, so the converter works only when attached directly, such as by
            // attribute, not when added to a serializer's converter list.
            throw new NotSupportedException();
        }
    }
}
