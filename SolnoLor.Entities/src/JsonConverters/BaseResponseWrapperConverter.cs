/*
 * Wraps a JSON object or array in a new TType by converting the token into the wrapper's Content
 * as TWrapperType; writing always emits null, so the conversion works only on read. The constraint
 * makes TType derive from BaseResponseWrapper<TWrapperType> and have a parameterless constructor,
 * so the wrapper can be created before the token is inspected.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.JsonConverters
{
    public class BaseResponseWrapperConverter<TType, TWrapperType> : JsonConverter where TType : BaseResponseWrapper<TWrapperType>, new()
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteNull();
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            var baseResponse = new TType();

            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                    var jo = JObject.Load(reader);
                    // ToObject without arguments uses a default serializer rather than the one
                    // passed in, so converters registered only on the outer serializer are not
                    // used for Content.
                    if (jo != null) baseResponse.Content = jo.ToObject<TWrapperType>();
                    return baseResponse;
                case JsonToken.StartArray:
                    var ja = JArray.Load(reader);
                    if (ja != null) baseResponse.Content = ja.ToObject<TWrapperType>();
                    return baseResponse;
                default:
                    // Primitive tokens come back as the raw reader value, such as a string,
                    // number, boolean or null, without being wrapped in TType.
                    return reader.Value;
            }
        }

        public override bool CanConvert(System.Type objectType)
        {
            return true;
        }
    }
}
