/*
 * Describes an authorized GET of active and archived consents under the shared Valnozo base
 * address, read as a ConsentsResponse like the waiting-consents request.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
    public class ActiveAndArchivedConsentsRequest : GetValnozoRequestBase<ConsentsResponse>
    {
        public override string Resource { get { return RequestUrls.Consents.GetActiveAndArchivedConsentsResource; } }
        public override string Url { get { return RequestUrls.BaseValnozo; } }
        protected override bool IsAuthorizationRequired { get { return true; } }
    }
}
