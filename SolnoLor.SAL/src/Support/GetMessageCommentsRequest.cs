/*
 * Describes a GET for message comments that has caching turned on.
 */
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Support;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Support
{
  public class GetMessageCommentsRequest : GetRequestBase<GetMessageCommentsResponse>
  {
    public override string Url
    {
      get
      {
        return RequestUrls.Support.GetMessageComments;
      }
    }

    /// <summary>
    /// Overrides Resource as well as Url, each from its own RequestUrls.Support value.
    /// </summary>
    public override string Resource
    {
      get
      {
        return RequestUrls.Support.GetMessageCommentsResource;
      }
    }

    /// <summary>
    /// Turns on caching for this request.
    /// </summary>
    protected override bool IsCacheEnabled
    {
      get
      {
        return true;
      }
    }
  }
}
