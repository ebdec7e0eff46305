/*
 * Builds a GET for the KND documents of one message. The message id given to the constructor is
 * formatted into RequestUrls.Knd.Documents each time Url is read.
 */
using SolnoLor.Entities.KND;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Knd
{
  public class GetKndDocumentsRequest : GetRequestBase<KndDocumentsResponse>
  {
    private string messageId;

    public override string Url
    {
      get
      {
        return string.Format(RequestUrls.Knd.Documents, messageId);
      }
    }

    public GetKndDocumentsRequest(string messageId)
    {
      this.messageId = messageId;
    }
  }
}
