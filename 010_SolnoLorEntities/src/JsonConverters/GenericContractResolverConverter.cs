using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace SolnoLor.Entities.JsonConverters {
    /// <summary>
    /// Serialises the value with the resolver given as type argument.
    /// </summary>
    public class GenericContractResolverConverter<TContractResolver> : JsonConverter 
            where TContractResolver : IContractResolver, new() {
        private readonly IContractResolver _resolver = new TContractResolver();

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
            // This replaces the resolver on the shared serializer, so it stays changed for the
            // rest of that serializer's use.
            serializer.ContractResolver = _resolver;
            serializer.Serialize(writer, value);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            serializer.ContractResolver = _resolver;
            return serializer.Deserialize(reader, objectType);
        }

        public override bool CanConvert(Type objectType) {
            return true;
        }
    }
}
