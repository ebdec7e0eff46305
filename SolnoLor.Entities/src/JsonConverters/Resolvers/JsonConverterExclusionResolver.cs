using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace SolnoLor.Entities.JsonConverters.Resolvers
{
    /// <summary>
    /// Contract resolver that ignores converters of type T, so a converter can serialise its own
    /// type with the default contract without calling itself again.
    /// </summary>
    public class JsonConverterExclusionResolver<T> : DefaultContractResolver where T : JsonConverter
    {
        protected override JsonConverter ResolveContractConverter(Type objectType)
        {
            var converter = base.ResolveContractConverter(objectType);
            return converter is T ? null : converter;
        }

        protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            if (property.Converter is T)
            {
                property.Converter = null;
            }
            return property;
        }
    }
}
