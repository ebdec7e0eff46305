/*
 * Describes a GET with no parameters that also returns KndInformerData, but from the
 * RequestUrls.Knd.Type address.
 */
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.KND;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Knd
{
  public class GetKndInformerTypeRequest : GetRequestBase<KndInformerData>
  {
    public override string Url
    {
      get
      {
        return RequestUrls.Knd.Type;
      }
    }
  }
}
