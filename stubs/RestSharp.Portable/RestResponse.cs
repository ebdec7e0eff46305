// Stand-in for RestSharp.Portable (working replacement): responses returned by RestClient.Execute.
using System.Collections.Generic;
using System.Net;

namespace RestSharp.Portable
{
    public interface IRestResponse
    {
        HttpStatusCode StatusCode { get; }

        byte[] RawBytes { get; }

        /// <summary>
        /// Response and content headers, one entry per header name.
        /// </summary>
        IEnumerable<KeyValuePair<string, IEnumerable<string>>> Headers { get; }
    }

    public interface IRestResponse<T> : IRestResponse
    {
        T Data { get; }
    }

    public class RestResponse : IRestResponse
    {
        /// <summary>
        /// Both arguments are ignored in this stub, unlike RestSharp.Portable, whose response keeps
        /// the request it answers.
        /// </summary>
        public RestResponse(IRestClient client, IRestRequest request)
        {
        }

        public HttpStatusCode StatusCode { get; set; }

        public byte[] RawBytes { get; set; }

        public IEnumerable<KeyValuePair<string, IEnumerable<string>>> Headers { get; set; }
    }

    public class RestResponse<T> : RestResponse, IRestResponse<T>
    {
        public RestResponse(IRestClient client, IRestRequest request)
            : base(client, request)
        {
        }

        public RestResponse(IRestClient client, IRestRequest request, T data)
            : base(client, request)
        {
            Data = data;
        }

        public T Data { get; set; }
    }
}
