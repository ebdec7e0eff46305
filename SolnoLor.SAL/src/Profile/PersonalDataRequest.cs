/*
 * Reads a user's personal data and writes it back on the VALNOZO host. Both use the PersonalData
 * base plus the user's oid.
 */
using SolnoLor.Entities;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using RestSharp.Portable;

namespace SolnoLor.SAL.Requests.Profile
{
    public class PersonalDataRequest : GetValnozoRequestBase<PersonalData>
    {
        private readonly string _url;

        public PersonalDataRequest(string userOid)
        {
            // For userOid "abc" the URL is PersonalData + "abc".
            _url = $"{RequestUrls.Profile.PersonalData}{userOid}";
        }

        public override string Url => _url;
    }

    public sealed class PersonalDataSetRequest : PostValnozoRequestBase<PersonalData>
    {
        private readonly string _url;

        public PersonalDataSetRequest(PersonalData pesonalData, string userOid)
        {
            // The write uses the same URL as the read. It sends the whole object as the body and
            // ignores the response status code.
            _url = $"{RequestUrls.Profile.PersonalData}{userOid}";
            Client.IgnoreResponseStatusCode = true;
            Request.AddBody(pesonalData);
        }

        public override string Url => _url;

        protected override bool IsCacheEnabled => false;

        /// <summary>
        /// Caching is off for this request even though it names the Profile mnemonic.
        /// </summary>
        protected override CacheMnemonic Mnemonic => CacheMnemonic.Profile;
    }

}
