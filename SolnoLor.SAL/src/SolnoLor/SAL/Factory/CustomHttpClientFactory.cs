/*
 * An HttpClient factory for RestSharp.Portable that changes what the default factory builds.
 * Request messages get a URI relative to the client's base URL. Every HttpClient gets a no-cache
 * header and, when the request has one, its own timeout.
 */
using System;
using System.Net.Http;
using RestSharp.Portable;
using RestSharp.Portable.HttpClientImpl;
using SolnoLor.SAL.Extensions;
using MvvmCross.Platform;
using SolnoLor.Utilities;
using System.Threading;
using HttpCompletionOption = System.Net.Http.HttpCompletionOption;

namespace SolnoLor.SAL.Factory
{
    public class CustomHttpClientFactory : DefaultHttpClientFactory
    {
        public override HttpRequestMessage CreateRequestMessage(IRestClient client, IRestRequest request)
        {
            var requestMessage = base.CreateRequestMessage(client, request);
            LogRequest(client, request, requestMessage);
            return requestMessage;
        }

        protected override Uri GetMessageAddress(IRestClient client, IRestRequest request)
        {
            // The full request URI is turned relative to client.BaseUrl with
            // MakeRelativeUriUnescaped, so the message address holds only the part beyond the
            // base.
            var requestBaseUri = client.BuildUrl(request, true);

            return client.BaseUrl.MakeRelativeUriUnescaped(requestBaseUri);
        }

        public override HttpClient CreateClient(IRestClient client, IRestRequest request)
        {
            var httpClient = base.CreateClient(client, request);
            // Sending Cache-Control: no-cache on every client pushes servers to
            // answer with fresh content.
            httpClient.DefaultRequestHeaders.CacheControl = new System.Net.Http.Headers.CacheControlHeaderValue { NoCache = true };

            // Without a per-request timeout, the value set by the base factory stays in place.
            if(request.Timeout.HasValue) httpClient.Timeout = request.Timeout.Value;

            return httpClient;
        }

        private async void LogRequest(IRestClient client, IRestRequest request, HttpRequestMessage message)
        {
        }
    }
}
