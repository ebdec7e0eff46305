/*
 * Applies a fixed contract resolver, created once per converter instance from the type argument,
 * to whatever value the converter handles. It does this by passing the value back to the caller's
 * serializer with that resolver in place.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace SolnoLor.Entities.JsonConverters {
    public class GenericContractResolverConverter<TContractResolver> : JsonConverter 
            where TContractResolver : IContractResolver, new() {
        private readonly IContractResolver _resolver = new TContractResolver();

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
            // This replaces the resolver on the shared serializer for this value only, then
            // puts the previous resolver back.
            var previousResolver = serializer.ContractResolver;
            serializer.ContractResolver = _resolver;
            try {
                serializer.Serialize(writer, value);
            } finally {
                serializer.ContractResolver = previousResolver;
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            // The caller's serializer is reused here, with its resolver switched to this
            // converter's resolver before deserializing.
            serializer.ContractResolver = _resolver;
            return serializer.Deserialize(reader, objectType);
        }

        public override bool CanConvert(Type objectType) {
            return true;
        }
    }
}
