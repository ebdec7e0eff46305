/*
 * Sends a DELETE on the social details resource of the VALNOZO host, and requires authorization.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
    public class SocialDeleteRequest : DeleteValnozoRequestBase
    {
        public override string Resource => RequestUrls.Social.DetailsResource;
        public override string Url => RequestUrls.BaseValnozo;
        protected override bool IsAuthorizationRequired => true;
    }
}
