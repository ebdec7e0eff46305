/*
 * Builds a GET that downloads one KND attachment as raw bytes, addressed by the attachment id
 * given to the constructor.
 */
using SolnoLor.Entities.KND;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Serializer;
using SolnoLor.Utilities;
using System.Net.Http;

namespace SolnoLor.SAL.Requests.Knd
{
  public class GetKndDocumentsLoadAttachment : GetRequestBase<byte[]>
  {
    private string attachmentId;

    public override string Url
    {
      get
      {
        return string.Format(RequestUrls.Knd.Attachment, attachmentId);
      }
    }

    public GetKndDocumentsLoadAttachment(string attachmentId, string attachmentMimeType)
    {
      this.attachmentId = attachmentId;
      // Registers BytesDeserializer for the attachment's MIME type, so a response with that
      // content type is read into a byte array instead of being parsed.
      Client.AddHandler(attachmentMimeType, new BytesDeserializer());
    }
  }
}
