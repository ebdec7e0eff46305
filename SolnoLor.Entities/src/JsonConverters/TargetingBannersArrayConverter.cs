/*
 * Reads an array of strings, each holding a TargetingBanner as JSON text, into a
 * List<TargetingBanner> and skips blank strings. Any failure inside, such as an element that is
 * not a string or one banner with malformed JSON, is swallowed and the whole result becomes an
 * empty list. Reading therefore never throws and never yields null. Writing always emits null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Banners;

namespace SolnoLor.Entities.JsonConverters
{
    /// <summary>
    /// Cпец. конвертер - фильтрует "кривызну" в массиве таргет.баннеров 
    /// </summary>
    public class TargetingBannersArrayConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteNull();
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                if (reader.TokenType == JsonToken.StartArray)
                {
                    var objs = serializer.Deserialize<List<string>>(reader);
                    // Capacity is taken from the raw count, which may be larger than the result
                    // once blank entries are skipped.
                    var result = new List<TargetingBanner>(objs.Count);

                    foreach (string obj in objs)
                    {
                        if (!string.IsNullOrWhiteSpace(obj))
                        {
                            result.Add(JsonConvert.DeserializeObject<TargetingBanner>(obj));
                        }
                    }

                    return result;
                }
            }
            catch
            {
            }

            // Also returned for any token other than an array.
            return new List<TargetingBanner>(0);
        }

        public override bool CanConvert(System.Type objectType)
        {
            return true;
        }
    }
}
