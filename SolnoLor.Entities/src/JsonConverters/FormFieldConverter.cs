/*
 * Reads and writes FormField objects through a separate serializer whose contract resolver is the
 * exclusion resolver, not through the caller's serializer. Empty fields become JSON null on write,
 * and a null token reads back as null.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.JsonConverters.Resolvers;

namespace SolnoLor.Entities.JsonConverters {
    public class FormFieldConverter : JsonConverter {
         readonly IContractResolver _exclusionResolver = new JsonConverterExclusionResolver<FormFieldConverter>();
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
            // Values that are not FormField write nothing.
            if (value is FormField) {
                var v = value as FormField;
                // Null or empty string values are written as null.
                if (v.Value == null || v.Value is string && !(v.Value as string).HasValue()) {
                    writer.WriteNull();
                    return;
                }

                // A fresh serializer is built on each call, so converters and settings from the
                // caller's serializer do not apply to the field's members.
                JsonSerializer serializer1 = new JsonSerializer();
                serializer1.ContractResolver = _exclusionResolver;
                

                JObject obj = JObject.FromObject(value, serializer1);
                obj.WriteTo(writer);
                
            }
               
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            if (reader.TokenType == JsonToken.Null) {
                return null;
            }
            // Reading uses the same kind of fresh serializer, so the loaded object is bound with
            // only the exclusion resolver in place.
            JsonSerializer serializer1 = new JsonSerializer();
            serializer1.ContractResolver = _exclusionResolver;
            JObject obj = JObject.Load(reader);
            return obj.ToObject<FormField>(serializer1);
        }

        public override bool CanConvert(Type objectType) {
            return true;
        }
    }
}
