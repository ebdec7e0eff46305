/*
 * Wraps a JSON object as a RestSharp request-body parameter, so callers can build the body one
 * named entry at a time and then attach the whole thing to a request.
 */
using System;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp.Portable;

namespace SolnoLor.ContentProviders
{
    public class JsonParameter : Parameter
    {
        /// <summary>
        /// Value holds this same JObject, so entries added later become part of the body without
        /// resetting Value.
        /// </summary>
        public JsonParameter()
        {
            _jObject = new JObject();

            Value = _jObject;
            Type = ParameterType.RequestBody;
            ContentType = new MediaTypeHeaderValue("application/json");
            Name = "application/json";
        }

        /// <summary>
        /// Always writes four entries, including deviceId at its default, and uses the "pageNumber"
        /// key rather than "pageNum".
        /// </summary>
        public void AddPagingParameters(int pageNumber = 1, int pageSize = 100, bool showAll = true, string deviceId = "")
        {
            AddEntry(ParameterNames.PageNumber, pageNumber);
            AddEntry(ParameterNames.PageSize, pageSize);
            AddEntry(ParameterNames.ShowAll, showAll);
            AddEntry(ParameterNames.DeviceId, deviceId);
        }

        /// <summary>
        /// JObject.Add throws if the name already exists, so adding the same key twice, or calling
        /// AddPagingParameters twice, fails.
        /// </summary>
        public void AddEntry(string name, object value)
        {
            _jObject.Add(name, JToken.FromObject(value));
        }

        public void AddEntry(string name, object value, JsonSerializer serializer)
        {
            _jObject.Add(name, JToken.FromObject(value, serializer));
        }

        private JObject _jObject;
    }
}
