/*
 * Describes a GET with no parameters for the KND list, whose caching settings are overridden here.
 */
using RestSharp.Portable.Authenticators;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.KND;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Knd
{
  public class GetKndListRequest : GetRequestBase<KndListResponse>
  {
    public override string Url
    {
      get
      {
        return RequestUrls.Knd.List;
      }
    }

    /// <summary>
    /// Files the cached entry under the KND mnemonic.
    /// </summary>
    protected override CacheMnemonic Mnemonic
    {
      get
      {
        return CacheMnemonic.KND;
      }
    }

    /// <summary>
    /// The time to live given to the base class is five minutes.
    /// </summary>
    protected override TimeSpan? TimeToLive
    {
      get
      {
        return TimeSpan.FromMinutes(5);
      }
    }

    /// <summary>
    /// Opts this request into caching, with the mnemonic and lifetime above.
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
