/*
 * Describes a GET with no parameters that returns the list of KND status items from
 * RequestUrls.Knd.Statuses.
 */
using SolnoLor.Entities.KND;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using System.Collections.Generic;
using SolnoLor.Entities.Cache;

namespace SolnoLor.SAL.Requests.Knd
{
  public class GetKndStatusesRequest : GetRequestBase<List<KNDStatusItemResponse>>
  {
    public override string Url
    {
      get
      {
        return RequestUrls.Knd.Statuses;
      }
    }
  }
}
