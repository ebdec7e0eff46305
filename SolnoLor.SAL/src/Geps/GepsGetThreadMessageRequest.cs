/*
 * Gets Geps thread messages, inheriting everything from PostRequestBase except the URL and typing
 * its result as GepsThread.
 */
using System.Net.Http;

namespace SolnoLor.SAL.Requests.Geps
{
    using Base;
    using Utilities;
    using Entities.Geps;

    public class GepsGetThreadMessageRequest : PostRequestBase<GepsThread>
    {
        public override string Url
        {
            get
            {
                return RequestUrls.Geps.GetThreadMessages;
            }
        }
    }
}
