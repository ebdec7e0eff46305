/*
 * Reads a user's contacts, and updates, creates or confirms single contacts, on the VALNOZO host.
 * All four URLs are built from the ContactData base plus the user's oid and "/ctts". Edits of an
 * existing contact carry that contact's own ETag, while creation carries the parent's ETag. The
 * three write requests ask the client to ignore the response status code.
 */
namespace SolnoLor.SAL.Requests.Profile
{
    using Entities;
    using Entities.Profile;
    using RestSharp.Portable;
    using System.Net.Http;
    using Base;
    using Utilities;

    public class ContactsDataRequest : GetValnozoRequestBase<PersonalDataContactsResult>
    {
        private readonly string _url;

        public ContactsDataRequest(string userOid)
        {
            // For userOid "abc" the URL is ContactData + "abc/ctts". The oid is inserted as given.
            _url = $"{RequestUrls.Profile.ContactData}{userOid}/ctts";
        }

        public override string Url => _url;
    }

    public sealed class UpdateContactRequest : PostValnozoRequestBase<PersonalContact>
    {
        private readonly string _url;

        public UpdateContactRequest(PersonalContact data, string userOid)
        {
            // An update sends the ETag of the contact being changed.
            ETag = data.ETag;
            _url = $"{RequestUrls.Profile.ContactData}{userOid}/ctts/{data.Id}";
            // A failure status still returns the response to the caller instead of failing the
            // call.
            Client.IgnoreResponseStatusCode = true;
            // The whole contact object becomes the request body.
            Request.AddBody(data);
        }

        public override string Url => _url;
    }

    public sealed class CreateContactRequest : PostValnozoRequestBase<PersonalContact>
    {
        private readonly string _url;

        public CreateContactRequest(PersonalContact data, string userOid, string parentETag)
        {
            // A new contact has no ETag of its own, so the caller passes the parent list's ETag.
            ETag = parentETag;
            _url = $"{RequestUrls.Profile.ContactData}{userOid}/ctts";
            Client.IgnoreResponseStatusCode = true;
            Request.AddBody(data);
        }

        public override string Url => _url;
    }

    public sealed class ApproveMobileContactRequest : PostValnozoRequestBase<PersonalContact>
    {
        private readonly string _url;

        public ApproveMobileContactRequest(PersonalContact data, string userOid)
        {
            ETag = data.ETag;
            Client.IgnoreResponseStatusCode = true;

            // The confirmation adds "/cfm" after the contact id. No body is added here, only the
            // contact's id and ETag are used.
            _url = $"{RequestUrls.Profile.ContactData}{userOid}/ctts/{data.Id}/cfm";
        }

        public override string Url => _url;
    }
}
