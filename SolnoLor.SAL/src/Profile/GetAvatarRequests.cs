/*
 * Sends a GET for a user's round avatar from the VALNOZO public API and reads an AvatarResponse
 * back.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Serializer;
using SolnoLor.Utilities;
using RestSharp.Portable;

namespace SolnoLor.SAL.Requests.Profile
{
    public class GetAvatarRequests: GetValnozoRequestBase<AvatarResponse>
    {
        public GetAvatarRequests(string userOid)
        {
            // Fills the user_oid URL segment of the AvatarCircle resource.
            Request.AddParameter("user_oid", userOid, ParameterType.UrlSegment);
        }

        public override string Resource => RequestUrls.Profile.AvatarCircle;
        public override string Url => RequestUrls.ValnozoRsApiPublicV1;
    }
}
