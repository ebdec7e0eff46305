/*
 * Turns a JSON response into a BaseCustomFormResponse by walking each key of its "content" object
 * once. Each key is routed by name into error checking, request parameters, multipay flags,
 * totals, keyed parameter sets or result items. Error checking happens inline, so an error key
 * throws partway through and no response is returned. Writing emits JSON null for any value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using SolnoLor.Entities.CustomServices;
using Newtonsoft.Json.Linq;
using SolnoLor.Entities.CustomServices;
using System.Globalization;

namespace SolnoLor.Entities.JsonConverters
{
    public class CustomFormContentConverter<TReturnType, TParamsType> : JsonConverter where TReturnType : IParamDebt
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer ) {
            writer.WriteNull(); //no need to make maps de-serialization
        }

        /// <summary>
        /// Only an object token is parsed; any other token returns the reader's raw scalar value.
        /// When "content" is absent, the response keeps its default fields.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            if (reader.TokenType == JsonToken.StartObject) {
                var bres = new BaseCustomFormResponse<TReturnType, TParamsType>();
                var json = JObject.Load(reader);
                if (json["content"] != null) {
                    foreach (var kv in json["content"] as JObject) {
                        switch (kv.Key) {
                            case "error":
                                var error = kv.Value.SelectToken("code");
                                // A code of "0" means success. A missing code or any other value
                                // throws with the entry's "message" text, which aborts the whole
                                // read.
                                if (error != null && error.Value<string>() == "0") {
                                }
                                else {
                                    throw new Exception(kv.Value["message"].ToString());
                                }
                                break;
                            case "requestParams":
                                bres.RequestParams = kv.Value.ToObject<TParamsType>();
                                break;
                            case "requestInfo":
                                // Each flag is set only when its value reads as the string "1";
                                // otherwise it keeps its default.
                                if (kv.Value["multipay"] != null && kv.Value["multipay"].Value<string>() == "1") {
                                    bres.Multipay = true;
                                }
                                if (kv.Value["default_checkbox_value"] != null && kv.Value["default_checkbox_value"].Value<string>() == "1") {
                                    bres.MultipayDefaultSelected = true;
                                }
                                break;
                            case "total":
                                var total = kv.Value.SelectToken("total").Value<string>();
                                if (total != null) {
                                    // Spaces and commas are stripped before an invariant-culture
                                    // parse, so commas act as thousands separators: "1,234.50"
                                    // becomes "1234.50" and then 1234.5. If parsing fails,
                                    // TryParse leaves 0, and 0 is stored.
                                    total = total.Replace(" ", String.Empty).Replace(",", string.Empty);
                                    double t;
                                    double.TryParse(total, NumberStyles.Any, CultureInfo.InvariantCulture, out t);
                                    bres.Total = t;
                                }
                                break;
                            case "originalTotal":
                                var originalTotal = kv.Value.SelectToken("originalTotal").Value<string>();
                                if (originalTotal != null) {
                                    // This reuses the total variable, which is scoped to the whole
                                    // switch block. OriginalTotal gets the same cleanup and parse
                                    // rules.
                                    total = originalTotal.Replace(" ", String.Empty).Replace(",", string.Empty);
                                    double ot;
                                    double.TryParse(total, NumberStyles.Any, CultureInfo.InvariantCulture, out ot);
                                    bres.OriginalTotal = ot;
                                }
                                break;
                            case "personalData":
                                break;
                            default:
                                // The pattern is unanchored, so any key containing
                                // "requestParams_" plus at least one more character lands here,
                                // stored under its full key. The dictionary is created on the
                                // first such key.
                                if (Regex.IsMatch(kv.Key, "requestParams_.+")) {
                                    if (bres.KeyedRequestParams == null) {
                                        bres.KeyedRequestParams = new Dictionary<string, TParamsType>();
                                    }
                                    bres.KeyedRequestParams.Add(kv.Key, kv.Value.ToObject<TParamsType>());
                                }
                                else {
                                    // Keys with these prefixes, or containing "FormStep1", are
                                    // dropped; every other key is read as a result item.
                                    if (!(kv.Key.StartsWith("fssp.") || kv.Key.StartsWith("GibddFines.") || kv.Key.StartsWith("zendatra.") || kv.Key.Contains("FormStep1"))) {
                                        var res = kv.Value.ToObject<TReturnType>();
                                        string  key = kv.Key;
                                        // ParamsKey takes the text before the last underscore, so
                                        // "debt_item_2" gives "debt_item". Keys without an
                                        // underscore keep whatever ParamsKey the deserialized
                                        // value carried.
                                        if (key.Contains("_")) {
                                            res.ParamsKey = key.Substring(0, key.LastIndexOf("_"));
                                        }
                                        bres.Items.Add(res);
                                    }
                                }
                                
                                break;
                        }
                    }
                }
                return bres;
            }
            else {return reader.Value; }
        }

        public override bool CanConvert(Type objectType) {
            return true;
        }

    }
}
