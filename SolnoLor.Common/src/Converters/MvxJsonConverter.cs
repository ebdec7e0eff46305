/*
 * Adapts Newtonsoft.Json to the MvvmCross JSON and text serializer interfaces. Every serialize and
 * deserialize call goes through one shared settings object, which the static constructor builds
 * once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MvvmCross.Platform.Platform;
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Common.Converters
{
    public class MvxJsonConverter : IMvxJsonConverter, IMvxTextSerializer
    {
        /// <summary>
        /// Built once per process and reused by all instances. It writes ISO dates and registers
        /// MvxDateTimeJsonConverter.
        /// </summary>
        private static readonly JsonSerializerSettings Settings;

        static MvxJsonConverter()
        {
            Settings = new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                Converters = new List<JsonConverter>
                {
                    new MvxDateTimeJsonConverter()
                },
                DateFormatHandling = DateFormatHandling.IsoDateFormat
            };
        }

        public T DeserializeObject<T>(string inputText)
        {
            return JsonConvert.DeserializeObject<T>(inputText, Settings);
        }

        public string SerializeObject(object toSerialise)
        {
            return JsonConvert.SerializeObject(toSerialise, Formatting.None, Settings);
        }

        public object DeserializeObject(Type type, string inputText)
        {
            return JsonConvert.DeserializeObject(inputText, type, Settings);
        }

        /// <summary>
        /// Reads the whole stream as text before parsing. Disposing the StreamReader also closes
        /// the caller's stream.
        /// </summary>
        public T DeserializeObject<T>(Stream stream)
        {
            using (var reader = new StreamReader(stream))
            {
                return DeserializeObject<T>(reader.ReadToEnd());
            }
        }
    }
}
