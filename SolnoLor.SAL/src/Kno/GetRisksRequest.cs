/*
 * Builds a GET for one agency's KNO risks list. The agency id is turned into text and put into
 * RequestUrls.Kno.Risks whenever Url is read.
 */
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.KNO;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kno
{
  public class GetRisksRequest : GetRequestBase<KnoRisksListResponse>
  {
    private readonly long _agencyId;

    public override string Url
    {
      get
      {
        return string.Format(RequestUrls.Kno.Risks, _agencyId.ToString());
      }
    }

    public GetRisksRequest(long agencyId)
    {
      _agencyId = agencyId;
    }
  }
}
