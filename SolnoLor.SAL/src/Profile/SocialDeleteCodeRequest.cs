/*
 * Sends a DELETE on the social delete-code resource of the VALNOZO host, and requires
 * authorization.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
    public class SocialDeleteCodeRequest : DeleteValnozoRequestBase
    {
        public override string Resource => RequestUrls.Social.DeleteCodeResource;
        public override string Url => RequestUrls.BaseValnozo;
        protected override bool IsAuthorizationRequired => true;
    }
}
