/*
 * Reads an array of {key, value} items into a new Forms.WebForm.EventParameters. The "paymentInfo"
 * entry goes to PaymentResult, and the rest are routed by JSON type into BoolParameters or
 * StringParameters. Any token other than an array yields an empty EventParameters. Writing emits
 * the value as a single primitive.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolnoLor.Entities.Forms;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Entities.JsonConverters
{
    public class FormEventParamsConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            var retVal = new Forms.WebForm.EventParameters();
            if (reader.TokenType == JsonToken.StartArray)
            {
                var ja = JArray.Load(reader);
                foreach (var jt in ja)
                {
                    var key = jt["key"].Value<string>();
                    if (key == "paymentInfo")
                    {
                        // The whole value object is converted to PaymentResult, and if several
                        // "paymentInfo" items appear, the last one wins.
                        retVal.PaymentResult = jt["value"].ToObject<PaymentResult>();
                    }
                    else
                    {
                        var val = jt["value"];
                        // Only a missing "value" property is skipped. An explicit JSON null is a
                        // token of type Null, so it falls to the string branch and is stored as a
                        // null string.
                        if (val != null)
                        {
                            switch (val.Type)
                            {
                                case JTokenType.Boolean:
                                    retVal.BoolParameters.Add(key, val.Value<bool>());
                                    break;
                                // Numbers and strings are stored as their string text, e.g. the
                                // number 42 becomes "42".
                                default:
                                    retVal.StringParameters.Add(key, val.Value<string>());
                                    break;
                            }
                        }
                    }
                    
                }
            }
            
            return retVal;
        }

        public override bool CanConvert(System.Type objectType)
        {
            return true;
        }
    }
}
