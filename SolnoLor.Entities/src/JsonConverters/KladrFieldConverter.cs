/*
 * Maps a KladrField and its Value to one flat JSON object and back. On write, the field's
 * properties and the properties of Value are merged into one object. On read, the same object is
 * converted twice, once into KladrField and once into KladrValue. Both directions use a private
 * serializer carrying _exclusionResolver instead of the serializer passed in. CanConvert accepts
 * only KladrField.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using SolnoLor.Entities.Forms;
using SolnoLor.Entities.JsonConverters.Resolvers;

namespace SolnoLor.Entities.JsonConverters
{
    public class KladrFieldConverter : JsonConverter
    {
        /// <summary>
        /// One resolver instance is kept per converter and shared by every serializer it creates.
        /// </summary>
        private IContractResolver _exclusionResolver = new JsonConverterExclusionResolver<KladrFieldConverter>();

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var field = value as KladrField;
            
            var excludedSerializer = new JsonSerializer();
            excludedSerializer.ContractResolver = _exclusionResolver;

            var jo = JObject.FromObject(field, excludedSerializer);
            // Merge adds Value's properties to the object, and where both define a name, Value's
            // content is merged over the field's.
            jo.Merge(JObject.FromObject(field.Value));
            jo.WriteTo(writer);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            var excludedSerializer = new JsonSerializer();
            excludedSerializer.ContractResolver = _exclusionResolver;

            var jo = JObject.Load(reader);
            var retval = jo.ToObject<KladrField>(excludedSerializer);
            // The default ToObject ignores properties that KladrValue does not declare, so the
            // field's own properties do not disturb it.
            retval.Value = jo.ToObject<KladrValue>();
            return retval;
        }

        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof(KladrField);
        }
    }
}
