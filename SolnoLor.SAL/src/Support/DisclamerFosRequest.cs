/*
 * Derives from the GET base for its typed DisclamerFosMobileResponse result but overrides Method,
 * so the disclaimer address is requested with POST.
 */
using System.Net.Http;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Support;
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;

namespace SolnoLor.SAL.Requests.Support
{
    public class DisclamerFosRequest : GetRequestBase<DisclamerFosMobileResponse>
    {
        public override HttpMethod Method { get { return HttpMethod.Post; } }

        public override string Url { get { return RequestUrls.Support.DisclamerFos; } }
    }
}
