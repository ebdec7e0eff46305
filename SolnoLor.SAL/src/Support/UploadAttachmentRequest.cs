/*
 * Describes a POST to the upload-attachments address, read as AttachmentUploadResponse and using
 * the WITH_USERID cache mnemonic.
 */
using System.Net.Http;
using RestSharp.Portable;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using SolnoLor.Entities.Support;

namespace SolnoLor.SAL.Requests.Support
{
    public class UploadAttachmentRequest : PostRequestBase<AttachmentUploadResponse>
    {
        public override string Url { get { return RequestUrls.Support.UploadAttachments; } }

        public UploadAttachmentRequest()
        {
            // Switches the body to multipart form content, the form that file uploads are sent in.
            Request.ContentCollectionMode = ContentCollectionMode.MultiPart;
        }

        protected override CacheMnemonic Mnemonic { get { return CacheMnemonic.WITH_USERID; } }
    }
}
