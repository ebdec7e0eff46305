/*
 * Builds a POST for one agency's requirement self-test. The agency id is formatted into
 * RequestUrls.Kno.Selftest, and no body is added here.
 */
using System.Net.Http;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kno
{
  public class PostSelftestRequirementRequest : PostRequestBase
  {
    private readonly long _agencyId;

    public override string Url
    {
      get
      {
        return string.Format(RequestUrls.Kno.Selftest, _agencyId.ToString());
      }
    }

    public PostSelftestRequirementRequest(long agencyId)
    {
      _agencyId = agencyId;
    }
  }
}
