/*
 * Describes an untyped POST to the rate-message support address, with no body set here.
 */
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;

namespace SolnoLor.SAL.Requests.Support
{
    public class RateMessageRequest : PostRequestBase
    {
        public override string Url { get { return RequestUrls.Support.RateMessage; } }
    }
}
