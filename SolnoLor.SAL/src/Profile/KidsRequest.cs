/*
 * Reads, creates, updates and deletes children on the VALNOZO host, and reads the children's
 * documents. The list and create calls use KidsResource, while update and delete use
 * ChildResource.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using RestSharp.Portable;
using System.Net.Http;

namespace SolnoLor.SAL.Requests.Profile
{
    public class KidsRequest : GetValnozoRequestBase<Kids>
    {
        public override string Resource => RequestUrls.Kids.KidsResource;
        public override string Url => RequestUrls.BaseValnozo;
    }

    public sealed class CreateChildrenRequest : PostValnozoRequestBase<Children>
    {
        public CreateChildrenRequest(string parentETag)
        {
            // The parent ETag comes from the caller. A failure status still returns the response.
            ETag = parentETag;
            Client.IgnoreResponseStatusCode = true;
        }

        public override string Url => RequestUrls.BaseValnozo;
        public override string Resource => RequestUrls.Kids.KidsResource;
        /// <summary>
        /// POST creates a child on the list resource.
        /// </summary>
        public override HttpMethod Method => HttpMethod.Post;
    }

    public sealed class UpdateChildrenRequest : PostValnozoRequestBase<Children>
    {
        public UpdateChildrenRequest(string parentETag)
        {
            // The update also sends the parent's ETag, not one taken from a child object.
            ETag = parentETag;
            Client.IgnoreResponseStatusCode = true;
        }

        public override string Url => RequestUrls.BaseValnozo;
        public override string Resource => RequestUrls.Kids.ChildResource;
        /// <summary>
        /// Overrides the method to PUT, although the class derives from the POST base.
        /// </summary>
        public override HttpMethod Method => HttpMethod.Put;
    }

    public sealed class DeleteChildrenRequest : DeleteValnozoRequestBase
    {
        public override string Url => RequestUrls.BaseValnozo;
        public override string Resource => RequestUrls.Kids.ChildResource;
        /// <summary>
        /// Deletes on the single-child resource with no ETag set.
        /// </summary>
        public override HttpMethod Method => HttpMethod.Delete;
    }

    /// <summary>
    /// Sends a GET for the children's documents through the Kids documents resource.
    /// </summary>
    public sealed class GetDocumentRequest : GetValnozoRequestBase<Documents>
    {
        public override string Url => RequestUrls.BaseValnozo;
        public override string Resource => RequestUrls.Kids.DocumentsResource;
    }
}
