/*
 * Describes a GET with no parameters that returns KNO profiling data from the RequestUrls.Kno.List
 * address.
 */
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.KNO;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kno
{
  public class GetProfilingRequest : GetRequestBase<KnoProfilingResponse>
  {
    public override string Url
    {
      get
      {
        return RequestUrls.Kno.List;
      }
    }
  }
}
