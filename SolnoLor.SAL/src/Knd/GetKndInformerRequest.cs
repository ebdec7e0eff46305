/*
 * Describes a GET with no parameters that returns KndInformerData from the fixed
 * RequestUrls.Knd.Informer address.
 */
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.KND;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Knd
{
  public class GetKndInformerRequest : GetRequestBase<KndInformerData>
  {
    public override string Url
    {
      get
      {
        return RequestUrls.Knd.Informer;
      }
    }
  }
}
