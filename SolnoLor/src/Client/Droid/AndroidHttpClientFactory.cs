/*
 * Supplies RestSharp.Portable with HTTP handlers built on ModernHttpClient's native handler. The
 * base factory builds the client, and the handler step turns the request's cookie parameters into
 * one Cookie header and attaches any credentials the base class resolves for the request.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using ModernHttpClient;
using RestSharp.Portable;
using RestSharp.Portable.HttpClientImpl;
using System;
using System.Reflection;
using SolnoLor.SAL.Factory;

namespace SolnoLor.Client.Droid
{
    public class AndroidHttpClientFactory : CustomHttpClientFactory
    {
        PropertyInfo _proxyProperty;

        public AndroidHttpClientFactory()
        {
            // Looks up the Proxy property of HttpClientHandler once, through reflection, and keeps
            // it for the life of the factory.
            _proxyProperty = typeof(HttpClientHandler).GetRuntimeProperty("Proxy");
        }
        public override HttpClient CreateClient(IRestClient client, IRestRequest request)
        {
            return base.CreateClient(client, request);
        }
        protected override HttpMessageHandler CreateMessageHandler(IRestClient client, IRestRequest request)
        {
            var httpClientHandler = new NativeMessageHandler();
            var cookies = "";
            // Cookie parameters are joined as name=value pairs separated by "; ", so cookies a=1
            // and b=2 give "a=1; b=2". With no cookie parameters, no Cookie header is added.
            var parameters = request.Parameters.Where(p => p.Type == ParameterType.Cookie).ToArray();
            if (parameters != null)
                for (int i = 0; i < parameters.Length; i++)
                {
                    var text = string.Format("{0}={1}", parameters[i].Name, parameters[i].Value);
                    if (i < parameters.Length - 1)
                        text += "; ";
                    cookies += text;
                }
            if (!string.IsNullOrEmpty(cookies))
                request.AddHeader("Cookie", cookies);
            var credentials = GetCredentials(request);
            if (credentials != null)
                httpClientHandler.Credentials=credentials;
            return httpClientHandler;

        }
    }
}
