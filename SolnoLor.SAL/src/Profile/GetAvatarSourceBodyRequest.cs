/*
 * Downloads avatar bytes with a GET from any URL the caller passes in.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Serializer;

namespace SolnoLor.SAL.Requests.Profile
{
    public class GetAvatarSourceBodyRequest : GetValnozoRequestBase<byte[]>
    {
        private string _url;
        public GetAvatarSourceBodyRequest(string url)
        {
            _url = url;
            // The bytes deserializer is registered for every content type, so the body comes back
            // as raw bytes.
            Client.AddHandler("*", new BytesDeserializer());
        }

        public override string Url => _url;
    }
}
