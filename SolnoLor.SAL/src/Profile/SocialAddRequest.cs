/*
 * Sends a POST that adds a social link on the VALNOZO host, using the same resource that
 * SocialListRequest reads.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using System.Net.Http;

namespace SolnoLor.SAL.Requests.Profile
{
    public class SocialAddRequest : PostValnozoRequestBase<SocialAddResponse>
    {
        public override string Resource => RequestUrls.Social.GetStatusListResource;
        public override string Url => RequestUrls.BaseValnozo;

        /// <summary>
        /// Authorization is required, as for the other social requests.
        /// </summary>
        protected override bool IsAuthorizationRequired => true;
    }
}
