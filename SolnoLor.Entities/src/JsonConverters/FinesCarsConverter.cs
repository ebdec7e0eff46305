/*
 * Builds a GibddFinesFormParams from a flat JSON object and regroups numbered car fields into a
 * Cars list. The object is first bound with a separate serializer that uses the exclusion
 * resolver. Keys named carNumber or stsNumber with an optional digit suffix are then paired by
 * that suffix into Car records.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using SolnoLor.Entities.CustomServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using SolnoLor.Entities.JsonConverters.Resolvers;

namespace SolnoLor.Entities.JsonConverters {
    class FinesCarsConverter : JsonConverter {
        /// <summary>
        /// One resolver instance is kept per converter and reused for every read.
        /// </summary>
        private IContractResolver _exclusionResolver = new JsonConverterExclusionResolver<FinesCarsConverter>();
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
            writer.WriteValue(value);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            if (reader.TokenType == JsonToken.StartObject) {
                JsonSerializer seriazer = new JsonSerializer();
                seriazer.ContractResolver = _exclusionResolver;

                JObject obj = JObject.Load(reader);
                var res = obj.ToObject<GibddFinesFormParams>(seriazer);
                // Cars is replaced, so anything the first binding put there is discarded.
                res.Cars = new List<Car>();

                foreach (var c in obj) {
                    Match match = (Regex.Match(c.Key, "^carNumber(?<carIndex>\\d*)$"));
                    if (match.Success) {
                        int index;
                        // An empty suffix fails to parse and leaves 0. So carNumber and stsNumber
                        // belong to car 1, while carNumber1 and stsNumber1 belong to car 2.
                        int.TryParse(match.Groups["carIndex"].Value, out index);
                        index = index + 1;
                        // Looking up by Index puts the car number and registration number for one
                        // suffix on a single Car, whichever key comes first. New cars are appended
                        // in key order.
                        var car = res.Cars.FirstOrDefault(x => x.Index == index);
                        if (car != null) {
                            car.Number = c.Value.Value<string>();
                        }
                        else {
                            res.Cars.Add(new Car { Index = index, Number = c.Value.Value<string>() });
                        }

                    }
                     match = (Regex.Match(c.Key, "^stsNumber(?<carIndex>\\d*)$"));
                    if (match.Success) {
                        int index;
                        int.TryParse(match.Groups["carIndex"].Value, out index);
                        index = index + 1;
                        var car = res.Cars.FirstOrDefault(x => x.Index == index);
                        if (car != null) {
                            car.RegNumber = c.Value.Value<string>();
                        }
                        else {
                            res.Cars.Add(new Car { Index = index, RegNumber = c.Value.Value<string>() });
                        }

                    }
                }


                return res;
            }
            else {
                // Non-object tokens, including null, give null.
                return null;
            }
        }

        public override bool CanConvert(Type objectType) {
            return true;
        }
    }
}
