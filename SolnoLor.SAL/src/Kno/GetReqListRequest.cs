/*
 * Builds a GET for one agency's KNO requirement list. The agency id is turned into text and put
 * into RequestUrls.Kno.ReqList whenever Url is read.
 */
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.KNO;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kno
{
  public class GetReqListRequest : GetRequestBase<KnoReqListResponse>
  {
    private readonly long _agencyId;

    public override string Url
    {
      get
      {
        return string.Format(RequestUrls.Kno.ReqList, _agencyId.ToString());
      }
    }

    public GetReqListRequest(long agencyId)
    {
      _agencyId = agencyId;
    }
  }
}
