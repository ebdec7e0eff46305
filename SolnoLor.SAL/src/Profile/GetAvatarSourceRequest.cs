/*
 * Sends a GET for a user's square avatar from the VALNOZO public API and reads an AvatarResponse
 * back.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Serializer;
using SolnoLor.Utilities;
using RestSharp.Portable;

namespace SolnoLor.SAL.Requests.Profile
{
    public class GetAvatarSourceRequest : GetValnozoRequestBase<AvatarResponse>
    {
        public override string Resource => RequestUrls.Profile.AvatarSquare;
        public override string Url => RequestUrls.ValnozoRsApiPublicV1;

        public GetAvatarSourceRequest(string userOid)
        {
            Request.AddParameter("user_oid", userOid, ParameterType.UrlSegment);
            // The bytes deserializer is registered for every content type, so any content type the
            // server returns goes through it.
            Client.AddHandler("*", new BytesDeserializer());
        }
    }
}
