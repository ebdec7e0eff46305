// Stand-in for RestSharp.Portable (working replacement): a request and the HTTP body built from its parameters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp.Portable.Serializers;

namespace RestSharp.Portable
{
    public interface IRestRequest
    {
        string Resource { get; }

        HttpMethod Method { get; }

        IList<Parameter> Parameters { get; }

        ISerializer Serializer { get; set; }

        TimeSpan? Timeout { get; set; }

        ContentCollectionMode ContentCollectionMode { get; set; }

        ICredentials Credentials { get; set; }

        IRestRequest AddParameter(Parameter parameter);

        IRestRequest AddParameter(string name, object value, ParameterType type = ParameterType.GetOrPost);

        IRestRequest AddHeader(string name, object value);

        IRestRequest AddBody(object obj);

        HttpContent GetContent();
    }

    public class RestRequest : IRestRequest
    {
        public RestRequest(string resource)
            : this(resource, HttpMethod.Get)
        {
        }

        public RestRequest(string resource, HttpMethod method)
        {
            Resource = resource;
            Method = method;
            Parameters = new List<Parameter>();
            Serializer = new Serializers.JsonSerializer();
        }

        public string Resource { get; set; }

        public HttpMethod Method { get; set; }

        public IList<Parameter> Parameters { get; private set; }

        public ISerializer Serializer { get; set; }

        public TimeSpan? Timeout { get; set; }

        public ContentCollectionMode ContentCollectionMode { get; set; }

        public ICredentials Credentials { get; set; }

        public IRestRequest AddParameter(Parameter parameter)
        {
            Parameters.Add(parameter);
            return this;
        }

        public IRestRequest AddParameter(string name, object value, ParameterType type = ParameterType.GetOrPost)
        {
            return AddParameter(new Parameter { Name = name, Value = value, Type = type });
        }

        public IRestRequest AddHeader(string name, object value)
        {
            return AddParameter(name, value, ParameterType.HttpHeader);
        }

        /// <summary>
        /// The object is serialized with Serializer when the content is built.
        /// </summary>
        public IRestRequest AddBody(object obj)
        {
            return AddParameter(new Parameter { Value = obj, Type = ParameterType.RequestBody });
        }

        /// <summary>
        /// Multipart when asked for or when a file is attached; else the first RequestBody
        /// parameter through Serializer; else the form fields url-encoded; else no content.
        /// </summary>
        public HttpContent GetContent()
        {
            var form = Parameters.Where(p => IsFormField(this, p)).ToList();
            if (ContentCollectionMode == ContentCollectionMode.MultiPart || form.Any(p => p is FileParameter))
            {
                var multipart = new MultipartFormDataContent();
                foreach (var parameter in form)
                {
                    var file = parameter as FileParameter;
                    if (file != null)
                    {
                        var part = new ByteArrayContent((byte[])file.Value ?? new byte[0]);
                        part.Headers.ContentType = file.ContentType ?? new MediaTypeHeaderValue("application/octet-stream");
                        multipart.Add(part, file.Name, file.FileName);
                    }
                    else
                    {
                        multipart.Add(new StringContent(ToText(parameter.Value)), parameter.Name);
                    }
                }
                return multipart;
            }

            var body = Parameters.FirstOrDefault(p => p.Type == ParameterType.RequestBody);
            if (body != null)
            {
                var content = new ByteArrayContent(Serializer.Serialize(body.Value) ?? new byte[0]);
                content.Headers.ContentType = body.ContentType ?? Serializer.ContentType;
                return content;
            }

            if (form.Count != 0)
            {
                return new FormUrlEncodedContent(form.Select(p => new KeyValuePair<string, string>(p.Name, ToText(p.Value))));
            }
            return null;
        }

        /// <summary>
        /// PostOnly always goes to the body; GetOrPost too for POST/PUT/PATCH without a
        /// RequestBody parameter (else it goes to the query string).
        /// </summary>
        internal static bool IsFormField(IRestRequest request, Parameter parameter)
        {
            if (parameter.Type == ParameterType.PostOnly)
            {
                return true;
            }
            var method = request.Method.Method.ToUpperInvariant();
            return parameter.Type == ParameterType.GetOrPost && (method == "POST" || method == "PUT" || method == "PATCH")
                && request.Parameters.All(p => p.Type != ParameterType.RequestBody);
        }

        /// <summary>
        /// Text of a query, form, segment, header or cookie value: booleans as "true"/"false",
        /// JSON objects and arrays compact, the rest in the invariant culture.
        /// </summary>
        internal static string ToText(object value)
        {
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            if (value is JContainer)
            {
                return ((JContainer)value).ToString(Formatting.None);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        }
    }
}
