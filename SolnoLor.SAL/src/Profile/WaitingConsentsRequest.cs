/*
 * Describes an authorized GET of waiting consents under the shared Valnozo base address, read into
 * the same ConsentsResponse as the active-and-archived list.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
    public class WaitingConsentsRequest : GetValnozoRequestBase<ConsentsResponse>
    {
        public override string Resource { get { return RequestUrls.Consents.GetWaitingConsentsResource; } }
        public override string Url { get { return RequestUrls.BaseValnozo; } }
        protected override bool IsAuthorizationRequired { get { return true; } }
    }
}
