/*
 * Builds a POST that declares a requirement for one agency. The agency id is formatted into
 * RequestUrls.Kno.Declare, and no body is added here.
 */
using System.Net.Http;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kno
{
  public class PostDeclareRequirementRequest : PostRequestBase
  {
    private readonly long _agencyId;

    public override string Url
    {
      get
      {
        return string.Format(RequestUrls.Kno.Declare, _agencyId.ToString());
      }
    }

    public PostDeclareRequirementRequest(long agencyId)
    {
      _agencyId = agencyId;
    }
  }
}
