// Stand-in for RestSharp.Portable (working replacement): builds the HttpClient and HttpRequestMessage for a request.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace RestSharp.Portable.HttpClientImpl
{
    public class DefaultHttpClientFactory : IHttpClientFactory
    {
        /// <summary>
        /// The client's BaseAddress is the RestClient's BaseUrl, so GetMessageAddress may give a
        /// relative address.
        /// </summary>
        public virtual HttpClient CreateClient(IRestClient client, IRestRequest request)
        {
            return new HttpClient(CreateMessageHandler(client, request), true) { BaseAddress = client.BaseUrl };
        }

        /// <summary>
        /// Content and headers come from the request's parameters; a header named Content-* goes
        /// on the content.
        /// </summary>
        public virtual HttpRequestMessage CreateRequestMessage(IRestClient client, IRestRequest request)
        {
            var message = new HttpRequestMessage(request.Method, GetMessageAddress(client, request));
            message.Content = request.GetContent();
            foreach (var header in request.Parameters.Where(p => p.Type == ParameterType.HttpHeader))
            {
                var headers = (System.Net.Http.Headers.HttpHeaders)message.Headers;
                if (header.Name.StartsWith("Content-", StringComparison.OrdinalIgnoreCase) && message.Content != null)
                {
                    headers = message.Content.Headers;
                }
                var value = RestRequest.ToText(header.Value);
                if (header.ValidateOnAdd)
                {
                    headers.Add(header.Name, value);
                }
                else
                {
                    headers.TryAddWithoutValidation(header.Name, value);
                }
            }
            return message;
        }

        /// <summary>
        /// Cookie parameters go into the handler's cookie container for the request's address.
        /// </summary>
        protected virtual HttpMessageHandler CreateMessageHandler(IRestClient client, IRestRequest request)
        {
            var handler = new HttpClientHandler();
            var address = client.BuildUrl(request, false);
            foreach (var cookie in request.Parameters.Where(p => p.Type == ParameterType.Cookie))
            {
                handler.CookieContainer.Add(address, new Cookie(cookie.Name, RestRequest.ToText(cookie.Value)));
            }
            var credentials = GetCredentials(request);
            if (credentials != null)
            {
                handler.Credentials = credentials;
            }
            return handler;
        }

        protected virtual Uri GetMessageAddress(IRestClient client, IRestRequest request)
        {
            return client.BuildUrl(request, true);
        }

        protected virtual ICredentials GetCredentials(IRestRequest request)
        {
            return request.Credentials;
        }
    }
}
