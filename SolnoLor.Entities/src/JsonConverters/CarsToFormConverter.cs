/*
 * Converts a GibddCustomFormContent to and from a flat JSON object in which each car becomes
 * separate keys such as "GibddFines.FormStep1.Panel1.carNumber0" and
 * "GibddFines.FormStep1.Panel1.stsNumber0", each holding a FormField. WriteJson serializes the
 * other properties through a serializer built on _exclusionResolver and then appends the car keys.
 * ReadJson binds the same object back with that resolver and regroups the car keys by their
 * numeric suffix. A car with Index n is written under suffix n-1, and read cars are renumbered
 * from 1 in the order their suffixes first appear, so indexes running 1, 2, 3 come back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace SolnoLor.Entities.JsonConverters
{
    public class CarsToFormConverter : JsonConverter
    {
        protected const string FormPath = "GibddFines.FormStep1.Panel1.";
        /// <summary>
        /// The index group captures the trailing digits and may be empty, so a bare "carNumber" key
        /// also matches, with index "".
        /// </summary>
        protected const string CarNumberRegex = "^GibddFines.FormStep1.Panel1.carNumber(?<index>\\d*)$";
        protected const string RegNumberRegex = "^GibddFines.FormStep1.Panel1.stsNumber(?<index>\\d*)$";

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value is CustomServices.GibddCustomFormContent content)
            {
                // A new serializer is built here, so the settings of the serializer passed in do
                // not apply to the content's other properties.
                var formPropertiesSerializer = new JsonSerializer
                {
                    ContractResolver = this._exclusionResolver
                };

                var semiformJson = JObject.FromObject(value, formPropertiesSerializer);

                if (content.Cars != null && content.Cars.Any())
                {
                    foreach (var car in content.Cars)
                    {
                        // Blank or whitespace values add no key. Two cars with the same Index
                        // would produce the same key twice, and JObject.Add throws on a repeated
                        // property name. Example: Index 1 with Number "A123" gives key
                        // "GibddFines.FormStep1.Panel1.carNumber0".
                        if (!string.IsNullOrWhiteSpace(car.Number))
                            semiformJson.Add($"{FormPath}carNumber{car.Index - 1}", JToken.FromObject(new CustomServices.FormField(car.Number)));
                        if (!string.IsNullOrWhiteSpace(car.RegNumber))
                            semiformJson.Add($"{FormPath}stsNumber{car.Index - 1}", JToken.FromObject(new CustomServices.FormField(car.RegNumber)));
                    }
                }

                semiformJson.WriteTo(writer);
            }
        }

        /// <summary>
        /// Builds the content from the JSON object whether or not an existing instance is passed in;
        /// a JSON null reads as null.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType != JsonToken.Null && (existingValue == null || existingValue is CustomServices.GibddCustomFormContent))
            {
                var formPropertiesSerializer = new JsonSerializer
                {
                    ContractResolver = this._exclusionResolver
                };

                // The object is loaded once, then both bound to the content and scanned for car
                // keys.
                var semiformJson = JObject.Load(reader);
                var realContent = semiformJson.ToObject<CustomServices.GibddCustomFormContent>(formPropertiesSerializer);

                var realCars = new List<CustomServices.Car>();
                JToken jsonCarNumField = null;
                JToken jsonRegNumField = null;
                // Holds the distinct suffixes in first-seen order, so a car that has only an
                // stsNumber key still gets an entry.
                var carFormIds = new List<string>();

                foreach (var item in semiformJson)
                {
                    if (Regex.IsMatch(item.Key, CarNumberRegex))
                    {
                        var index = Regex.Match(item.Key, CarNumberRegex).Groups["index"].Value;
                        if (!carFormIds.Contains(index))
                            carFormIds.Add(index);
                    }

                    if (Regex.IsMatch(item.Key, RegNumberRegex))
                    {
                        var index = Regex.Match(item.Key, RegNumberRegex).Groups["index"].Value;
                        if (!carFormIds.Contains(index))
                            carFormIds.Add(index);
                    }
                }

                var matchNumber = 0;

                // Example: keys carNumber0, stsNumber0 and stsNumber3 give the suffixes "0" and
                // "3". These are read as cars with Index 1 and 2, and the second car has only
                // RegNumber set.
                foreach (var index in carFormIds)
                {
                    matchNumber++;
                    jsonCarNumField = semiformJson[$"{FormPath}carNumber{index}"];
                    jsonRegNumField = semiformJson[$"{FormPath}stsNumber{index}"];

                    var car = new CustomServices.Car { Index = matchNumber };
                    if (jsonCarNumField != null)
                    {
                        var number = jsonCarNumField.ToObject<CustomServices.FormField>();
                        // The FormField is turned back into its string through FormField's
                        // explicit conversion, the reverse of the constructor used in WriteJson.
                        car.Number = (string)number;
                    }
                    if (jsonRegNumField != null)
                    {
                        var regNumber = jsonRegNumField.ToObject<CustomServices.FormField>();
                        car.RegNumber = (string)regNumber;
                    }

                    realCars.Add(car);
                }

                realContent.Cars = realCars;

                return realContent;
            }

            return null;
        }

        /// <summary>
        /// Accepts any type; the type checks are made inside ReadJson and WriteJson.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        private IContractResolver _exclusionResolver = new Resolvers.JsonConverterExclusionResolver<CarsToFormConverter>();
    }

}
