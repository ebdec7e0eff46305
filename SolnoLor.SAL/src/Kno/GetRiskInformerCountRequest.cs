/*
 * Describes a GET with no parameters that returns the KNO risk count for the informer, from
 * RequestUrls.Kno.RisksInformerCount.
 */
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.KNO;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kno
{
  public class GetRiskInformerCountRequest : GetRequestBase<KnoRisksCountInformerResponse>
  {
    public override string Url
    {
      get
      {
        return RequestUrls.Kno.RisksInformerCount;
      }
    }
  }
}
