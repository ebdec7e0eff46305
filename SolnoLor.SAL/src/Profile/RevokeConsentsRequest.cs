/*
 * Describes an authorized DELETE that revokes consents under the shared Valnozo base address;
 * apart from the resource path it matches the deny-consents request.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
    public class RevokeConsentsRequest : DeleteValnozoRequestBase
    {
        public override string Resource { get { return RequestUrls.Consents.RevokeConsentsResource; } }
        public override string Url { get { return RequestUrls.BaseValnozo; } }
        protected override bool IsAuthorizationRequired { get { return true; } }
    }
}
