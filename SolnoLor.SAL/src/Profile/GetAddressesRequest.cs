/*
 * Reads, creates or updates, and deletes a user's addresses on the VALNOZO host. Every URL comes
 * from formatting AddressesFormat with the user's oid, and a delete adds "/" and the address id.
 */
using RestSharp.Portable;
using System.Net.Http;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities;

namespace SolnoLor.SAL.Requests.Profile
{
    public class GetAddressesRequest : GetValnozoRequestBase<Addresses>
    {
        private readonly string _url;

        public GetAddressesRequest(string userOid)
        {
            // The oid fills the {0} slot of AddressesFormat.
            _url = string.Format(RequestUrls.Profile.AddressesFormat, userOid);
        }

        public override string Url => _url;
    }

    public sealed class CreateOrUpdateAddressRequest : PostValnozoRequestBase<Address>
    {
        private readonly string _url;

        public CreateOrUpdateAddressRequest(Address data, string userOid, string parentETag)
        {
            // Creating or updating an address uses the parent's ETag, passed in by the caller.
            ETag = parentETag;
            _url = string.Format(RequestUrls.Profile.AddressesFormat, userOid);
            // A failure status still returns the response to the caller.
            Client.IgnoreResponseStatusCode = true;
            Request.AddBody(data);
        }

        public override string Url => _url;
    }

    public sealed class DeleteAddressRequest : DeleteValnozoRequestBase
    {
        private readonly string _url;

        public DeleteAddressRequest(Address address, string userOid)
        {
            // A delete uses the ETag of the address itself, not the parent's.
            ETag = address.ETag;
            // For address id 7 the URL is the formatted list URL followed by "/7".
            _url = string.Format(RequestUrls.Profile.AddressesFormat, userOid) + "/" + address.Id;
        }

        public override string Url => _url;
    }
}
