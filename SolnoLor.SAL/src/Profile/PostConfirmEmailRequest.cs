/*
 * Sends a POST that confirms an email through the PersonalData URL and reads the confirmation
 * result.
 */
using SolnoLor.Entities;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using System.Net.Http;

namespace SolnoLor.SAL.Requests.Profile
{
    public class PostConfirmEmailRequest : PostValnozoRequestBase<PostConfirmEmailResult>
    {
        private string _url;
        public PostConfirmEmailRequest()
        {
            // The client ignores the response status code, so a failed confirmation still comes
            // back as a response.
            Client.IgnoreResponseStatusCode = true;
            _url = RequestUrls.Profile.PersonalData;
        }
        public override string Url => _url;
        public override string Resource => RequestUrls.Profile.ConfirmEmailResource;
    }
}
