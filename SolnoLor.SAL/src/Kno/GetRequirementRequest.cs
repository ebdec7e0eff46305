/*
 * Builds a GET for one agency's KNO requirement details. The agency id is turned into text and put
 * into RequestUrls.Kno.ReqDetail whenever Url is read.
 */
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using SolnoLor.Entities.KNO;

namespace SolnoLor.SAL.Requests.Kno
{
  public class GetRequirementRequest : GetRequestBase<KnoRequirementResponse>
  {
    private long _agencyId;

    public override string Url
    {
      get
      {
        return string.Format(RequestUrls.Kno.ReqDetail, _agencyId.ToString());
      }
    }

    public GetRequirementRequest(long agencyId)
    {
      _agencyId = agencyId;
    }
  }
}
