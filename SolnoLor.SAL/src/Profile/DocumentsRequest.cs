/*
 * Lists, creates or updates, and deletes identity documents on the VALNOZO host. All three use the
 * BaseValnozo URL with a documents resource path.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using RestSharp.Portable;
using System.Net.Http;

namespace SolnoLor.SAL.Requests.Profile
{
    /// <summary>
    /// Lists the user's identity documents on the VALNOZO host.
    /// </summary>
    public class DocumentsRequest : GetValnozoRequestBase<Documents>
    {
        private readonly string _url;

        public DocumentsRequest(string userOid)
        {
            // Fills the user_id URL segment of the documents resource with the caller's oid.
            Request.AddParameter("user_id", userOid, ParameterType.UrlSegment);
        }

        public override string Url => RequestUrls.BaseValnozo;
        public override string Resource => RequestUrls.Profile.DocumentsResource;
    }

    public sealed class CreateOrUpdateDocumentRequest : PostValnozoRequestBase<Document>
    {
        private readonly string _url;
        private HttpMethod _method;

        public CreateOrUpdateDocumentRequest(string parentETag, HttpMethod method)
        {
            // Creating or updating a document carries the parent's ETag, which the caller passes
            // in.
            ETag = parentETag;
            Client.IgnoreResponseStatusCode = true;
            _method = method;
            // The caller's HTTP method is stored for the Method property and also set on the
            // underlying request, so both report the same verb.
            Request.Method = method;
        }

        public override string Url => RequestUrls.BaseValnozo;
        public override string Resource => RequestUrls.Profile.DocumentsResource;
        public override HttpMethod Method => _method;
    }

    /// <summary>
    /// Takes no arguments. Its whole resource path comes from RequestUrls.Profile.DocumentDelete.
    /// </summary>
    public sealed class DeleteDocumentRequest : DeleteValnozoRequestBase
    {
        public override string Url => RequestUrls.BaseValnozo;
        public override string Resource => RequestUrls.Profile.DocumentDelete;
    }
}
