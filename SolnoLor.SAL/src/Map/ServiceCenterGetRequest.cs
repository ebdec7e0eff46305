using Newtonsoft.Json;
using RestSharp.Portable;
using SolnoLor.Entities.Map;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using System.Net.Http;

namespace SolnoLor.SAL.Requests.Map
{
  /// <summary>
  /// Запрос на получение конкретного центра обслуживания
  /// </summary>
  public class ServiceCenterGetRequest : GetRequestBase<ServiceCenter>
  {
    /// <summary>
    /// Получение URL для запроса.
    /// </summary>
    public override string Url
    {
      get
      {
        return RequestUrls.Map.Details;
      }
    }

    /// <summary>
    /// A single service centre can be read without the user being signed in.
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
