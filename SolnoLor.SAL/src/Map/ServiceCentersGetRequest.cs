using System.Net.Http;
using Newtonsoft.Json;
using RestSharp.Portable;
using SolnoLor.Entities.Map;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Map
{
  /// <summary>
  /// Запрос на получение списка центров обслуживания.
  /// </summary>
  public class ServiceCentersGetRequest : GetRequestBase<ServiceCenterResponse>
  {
    /// <summary>
    /// Получение URL для запроса.
    /// </summary>
    public override string Url
    {
      get
      {
        return RequestUrls.Map.List;
      }
    }

    /// <summary>
    /// Service centres are public data, so the request goes out without authorization.
    /// </summary>
    protected override bool IsAuthorizationRequired
    {
      get
      {
        // Returning false means the request is sent without the user's credentials.
        return false;
      }
    }
  }
}
