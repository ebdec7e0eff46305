/*
 * Builds a GET for an agency's list of supervisors. The agency id is formatted into
 * RequestUrls.Kno.Supervisors whenever Url is read.
 */
using System.Collections.Generic;
using System.Net.Http;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.KNO;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kno
{
  public class GetSupervisorsRequest : GetRequestBase<List<KnoSupervisorItemResponse>>
  {
    private readonly long _agencyId;

    public override string Url
    {
      get
      {
        return string.Format(RequestUrls.Kno.Supervisors, _agencyId.ToString());
      }
    }

    public GetSupervisorsRequest(long agencyId)
    {
      _agencyId = agencyId;
    }

    /// <summary>
    /// Overrides the base setting so that this request is marked as needing authorization.
    /// </summary>
    protected override bool IsAuthorizationRequired
    {
      get
      {
        return true;
      }
    }
  }
}
