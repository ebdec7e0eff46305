/*
 * Sends a GET for the user's social links on the VALNOZO host, and requires authorization.
 * SocialAddRequest posts to the same resource.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
    public class SocialListRequest : GetValnozoRequestBase<SocialList>
    {
        public override string Resource => RequestUrls.Social.GetStatusListResource;
        public override string Url => RequestUrls.BaseValnozo;
        protected override bool IsAuthorizationRequired => true;
    }
}
