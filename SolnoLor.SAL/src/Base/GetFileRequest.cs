/*
 * Downloads an absolute URL as raw bytes: a BytesDeserializer registered for every content type
 * ("*") turns any body into byte[].
 */
using SolnoLor.SAL.Serializer;

namespace SolnoLor.SAL.Requests.Base
{
    public class GetFileRequest : GetRequestBase<byte[]>
    {
        private string _url;

        public GetFileRequest(string url)
        {
            _url = url;
            Client.AddHandler("*", new BytesDeserializer());
        }

        public override string Url
        {
            get { return _url; }
        }
    }
}
