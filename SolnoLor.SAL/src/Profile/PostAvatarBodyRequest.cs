/*
 * Uploads a user's avatar with a POST to the VALNOZO public API and reads an AvatarResponse back.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using RestSharp.Portable;

namespace SolnoLor.SAL.Requests.Profile
{
    public class PostAvatarBodyRequest : PostValnozoRequestBase<AvatarResponse>
    {
        public PostAvatarBodyRequest(string userOid)
        {
            // Fills the user_oid URL segment of AvatarResource, the same resource the delete
            // request uses.
            Request.AddParameter("user_oid", userOid, ParameterType.UrlSegment);
        }

        public override string Resource => RequestUrls.Profile.AvatarResource;
        public override string Url => RequestUrls.ValnozoRsApiPublicV1;
    }
}
