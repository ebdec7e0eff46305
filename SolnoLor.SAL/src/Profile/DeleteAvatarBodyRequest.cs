/*
 * Sends a DELETE that removes a user's avatar from the VALNOZO public API.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Serializer;
using SolnoLor.Utilities;
using RestSharp.Portable;

namespace SolnoLor.SAL.Requests.Profile
{
    public class DeleteAvatarBodyRequest : DeleteValnozoRequestBase
    {
        public DeleteAvatarBodyRequest(string userOid)
        {
            // Fills the user_oid URL segment of the avatar resource path with the caller's oid.
            Request.AddParameter("user_oid", userOid, ParameterType.UrlSegment);
        }

        public override string Resource => RequestUrls.Profile.AvatarResource;
        public override string Url => RequestUrls.ValnozoRsApiPublicV1;
    }
}
