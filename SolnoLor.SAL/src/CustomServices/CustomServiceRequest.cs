/*
 * Sends a generic GET to the same custom-service endpoint as the INN request, with the caller
 * choosing the response type. The constructor adds a JSON deserializer keyed by the empty content
 * type, and caching is switched on.
 */
using System;
using RestSharp.Portable.Deserializers;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.CustomServices
{
    public class CustomServiceRequest<TType> : GetRequestBase<TType>
    {
        public override string Url { get { return RequestUrls.CustomServices.CustomServiceGet; } }

        public CustomServiceRequest()
        {
            Client.AddHandler("", new JsonDeserializer());
        }

        protected override TimeSpan? Timeout
        {
            // 300 seconds, that is five minutes.
            get { return TimeSpan.FromSeconds(300); }
        }

        protected override bool IsCacheEnabled
        {
            get { return true; }
        }

        protected override TimeSpan? TimeToLive
        {
            // Cached replies get a time to live of 200 days.
            get { return TimeSpan.FromDays(200); }
        }
    }
}
