// Stand-in for RestSharp.Portable (working replacement): the client that sends requests over HttpClient.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using RestSharp.Portable.Authenticators;
using RestSharp.Portable.Deserializers;
using RestSharp.Portable.HttpClientImpl;

namespace RestSharp.Portable
{
    public interface IRestClient
    {
        Uri BaseUrl { get; }

        Uri BuildUrl(IRestRequest request, bool withQuery = true);
    }

    public interface IHttpClientFactory
    {
        HttpClient CreateClient(IRestClient client, IRestRequest request);

        HttpRequestMessage CreateRequestMessage(IRestClient client, IRestRequest request);
    }

    /// <summary>
    /// Thrown when a response body arrives with a content type that has no deserializer.
    /// </summary>
    public class NullHandlerException : Exception
    {
        public NullHandlerException(string contentType)
            : base("No deserializer for content type '" + contentType + "'")
        {
        }
    }

    public class RestClient : IRestClient
    {
        private readonly Dictionary<string, IDeserializer> _handlers = new Dictionary<string, IDeserializer>(StringComparer.OrdinalIgnoreCase);

        public RestClient()
        {
            HttpClientFactory = new DefaultHttpClientFactory();
            var json = new JsonDeserializer();
            AddHandler("application/json", json);
            AddHandler("text/json", json);
            AddHandler("text/x-json", json);
            AddHandler("text/javascript", json);
        }

        public RestClient(string baseUrl)
            : this()
        {
            BaseUrl = new Uri(baseUrl);
        }

        public Uri BaseUrl { get; set; }

        public IAuthenticator Authenticator { get; set; }

        /// <summary>
        /// When false, a non-success status throws HttpRequestException whose message holds the
        /// numeric status code.
        /// </summary>
        public bool IgnoreResponseStatusCode { get; set; }

        public IHttpClientFactory HttpClientFactory { get; set; }

        /// <summary>
        /// Keys are a full content type ("application/json; charset=UTF-8"), a media type,
        /// "" (no content type) or "*" (any). A null deserializer counts as no entry.
        /// </summary>
        public void AddHandler(string contentType, IDeserializer deserializer)
        {
            _handlers[contentType] = deserializer;
        }

        public void RemoveHandler(string contentType)
        {
            _handlers.Remove(contentType);
        }

        public void ClearHandlers()
        {
            _handlers.Clear();
        }

        /// <summary>
        /// BaseUrl joined with the resource (an absolute resource replaces it), {name} segments
        /// replaced, then the query parameters appended.
        /// </summary>
        public Uri BuildUrl(IRestRequest request, bool withQuery = true)
        {
            var resource = request.Resource ?? string.Empty;
            string url;
            if (BaseUrl == null || resource.Contains("://"))
            {
                url = resource;
            }
            else
            {
                url = resource.Length == 0 ? BaseUrl.OriginalString : BaseUrl.OriginalString.TrimEnd('/') + "/" + resource.TrimStart('/');
            }
            // A segment that the resource has no {name} for travels as a query parameter.
            var unplaced = new List<Parameter>();
            foreach (var segment in request.Parameters.Where(p => p.Type == ParameterType.UrlSegment))
            {
                if (!url.Contains("{" + segment.Name + "}"))
                {
                    unplaced.Add(segment);
                }
                url = url.Replace("{" + segment.Name + "}", Uri.EscapeDataString(RestRequest.ToText(segment.Value)));
            }

            if (withQuery)
            {
                var query = request.Parameters
                    .Where(p => p.Type == ParameterType.QueryString || p.Type == ParameterType.Query || p.Type == ParameterType.QueryStringWithoutEncode
                        || (p.Type == ParameterType.GetOrPost && !RestRequest.IsFormField(request, p)))
                    .Select(p => p.Type == ParameterType.QueryStringWithoutEncode
                        ? p.Name + "=" + RestRequest.ToText(p.Value)
                        : Uri.EscapeDataString(p.Name ?? string.Empty) + "=" + Uri.EscapeDataString(RestRequest.ToText(p.Value)))
                    .ToList();
                query.AddRange(unplaced.Select(p => Uri.EscapeDataString(p.Name ?? string.Empty) + "=" + Uri.EscapeDataString(RestRequest.ToText(p.Value))));
                if (query.Count != 0)
                {
                    url += (url.Contains("?") ? "&" : "?") + string.Join("&", query);
                }
            }
            return new Uri(url);
        }

        public async Task<IRestResponse> Execute(IRestRequest request)
        {
            var response = new RestResponse(this, request);
            await Send(request, response);
            return response;
        }

        public async Task<IRestResponse<T>> Execute<T>(IRestRequest request)
        {
            var response = new RestResponse<T>(this, request);
            var contentType = await Send(request, response);
            if (response.RawBytes.Length != 0)
            {
                response.Data = FindHandler(contentType).Deserialize<T>(response);
            }
            return response;
        }

        private async Task<string> Send(IRestRequest request, RestResponse response)
        {
            if (Authenticator != null)
            {
                Authenticator.Authenticate(this, request);
            }

            using (var httpClient = HttpClientFactory.CreateClient(this, request))
            using (var message = HttpClientFactory.CreateRequestMessage(this, request))
            using (var httpResponse = await httpClient.SendAsync(message))
            {
                response.StatusCode = httpResponse.StatusCode;
                response.RawBytes = await httpResponse.Content.ReadAsByteArrayAsync();
                response.Headers = httpResponse.Headers.Concat(httpResponse.Content.Headers).ToList();

                var roundTrip = Authenticator as IRoundTripAuthenticator;
                if (httpResponse.StatusCode == HttpStatusCode.Unauthorized && roundTrip != null)
                {
                    roundTrip.AuthenticationFailed(this, request, response);
                }
                if (!IgnoreResponseStatusCode)
                {
                    httpResponse.EnsureSuccessStatusCode();
                }
                var contentType = httpResponse.Content.Headers.ContentType;
                return contentType == null ? string.Empty : contentType.ToString();
            }
        }

        private IDeserializer FindHandler(string contentType)
        {
            var mediaType = contentType.Split(';')[0].Trim();
            foreach (var key in new[] { contentType, mediaType, "*" })
            {
                IDeserializer handler;
                if (_handlers.TryGetValue(key, out handler) && handler != null)
                {
                    return handler;
                }
            }
            throw new NullHandlerException(contentType);
        }
    }
}
