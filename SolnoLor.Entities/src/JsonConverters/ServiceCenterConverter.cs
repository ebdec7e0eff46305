/*
 * Builds a ServiceCenterEntry from a JSON object in two passes. First, a fresh serializer using
 * the exclusion resolver held in a field binds the typed properties. Then every raw property is
 * copied into the entry's dictionaries according to its token type. A token that is not an object,
 * or an object whose conversion throws, yields the reader's current value instead of an entry.
 * Writing outputs nothing.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using SolnoLor.Entities.JsonConverters.Resolvers;
using SolnoLor.Entities.Map;
using System;

namespace SolnoLor.Entities.JsonConverters
{
    public class ServiceCenterConverter : JsonConverter
    {
        private IContractResolver _exclusionResolver = new JsonConverterExclusionResolver<ServiceCenterConverter>();

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.StartObject)
            {
                var serviceCenter = new JsonSerializer();
                serviceCenter.ContractResolver = _exclusionResolver;

                try
                {
                    var obj = JObject.Load(reader);

                    var service = obj.ToObject<ServiceCenterEntry>(serviceCenter);
                    foreach (var item in obj)
                    {
                        // CommonValues receives every property, including arrays, objects and
                        // nulls, before the type switch picks further targets.
                        service.CommonValues.Add(item.Key, item.Value);

                        switch (item.Value.Type)
                        {
                            case JTokenType.Array:
                                // An array is kept only when it is non-empty and its first element
                                // is a string; for example ["a","b"] is stored, while [] and [1,2]
                                // are not.
                                if (item.Value.HasValues && item.Value[0].Type == JTokenType.String)
                                {
                                    service.FilterGroupsDictionary.Add(item.Key, item.Value.ToObject<System.Collections.Generic.List<string>>());
                                }
                                break;
                            case JTokenType.String:
                            case JTokenType.Float:
                            case JTokenType.Integer:
                                // Numbers are stored as text, so 12.5 becomes "12.5" and 7 becomes
                                // "7".
                                service.StringValues.Add(item.Key, item.Value.ToObject<string>());
                                break;
                            default:
                                break;
                        }
                    }

                    return service;
                }
                catch (Exception)
                {
                    // Any exception from loading or mapping returns the reader's Value rather than
                    // a partly filled entry.
                    return reader.Value;
                }
            }
            return reader.Value;
        }

        public override bool CanConvert(Type objectType)
        {
            // Returning false means this converter is used only where an attribute attaches it, as
            // on ServiceCenterEntry.
            return false;
        }
    }
}
