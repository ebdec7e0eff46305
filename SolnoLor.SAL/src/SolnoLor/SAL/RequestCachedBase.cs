/*
 * Wraps REST calls with a local response cache stored as CacheRequestRecord entities, keyed by an
 * MD5 hash of the user, URL, server and non-body, non-header parameters. Subclasses turn caching
 * on and tune lifetime and grouping through the virtual properties. ExecuteCached serves a fresh
 * record first; otherwise it calls the server, stores successful raw JSON bodies through Cache,
 * and after a failed call falls back to a still-unexpired record.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using MvvmCross.Platform;
using Newtonsoft.Json;
using RestSharp.Portable;
using SolnoLor.Data.Repository;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Extensions;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.SAL
{
  /// <summary>
  /// HashRequest skips parameters of this type, so requests that differ only in them share one
  /// cache entry.
  /// </summary>
  public class IgnoreToCacheParameter : Parameter
  {
  }

  public class RequestCachedBase
  {
    #region Properties

    private IBaseEntityRepository<CacheRequestRecord> _repository;

    protected virtual bool IsCacheEnabled => false;

    protected virtual TimeSpan? TimeToLive => TimeSpan.FromMinutes(5);

    /// <summary>
    /// Tags stored records; while caching is off and the tag is not None, every record with this
    /// tag is deleted before the call.
    /// </summary>
    protected virtual CacheMnemonic Mnemonic => CacheMnemonic.None;

    /// <summary>
    /// Force update cache ignore TTL.
    /// </summary>
    public bool ForceCacheUpdate { get; set; }

    #endregion

    public RequestCachedBase()
    {
      _repository = Mvx.Resolve<IBaseEntityRepository<CacheRequestRecord>>();
    }

    /// <summary>
    /// With isFromCacheOnly set, a cache miss returns null instead of calling the server, so
    /// callers must check for null.
    /// </summary>
    protected virtual async Task<IRestResponse<T>> ExecuteCached<T>(IRestRequest request, RestSharp.Portable.RestClient client, bool isFromCacheOnly = false)
    {
      if (!IsCacheEnabled)
      {
        if (Mnemonic != CacheMnemonic.None)
        {
          var oldCacheRecords =
            await
              _repository.SelectEntitiesByExpAsync(record => record.Mnemonic == (int) Mnemonic);
          foreach (var oldCacheRecord in oldCacheRecords)
          {
            await _repository.DeleteEntityAsync(oldCacheRecord);
          }
        }

        var result = await client.Execute<T>(request);
        return result;
      }

      var requestHash = HashRequest(request, client.BaseUrl.AbsolutePath);
      try
      {
        if (!ForceCacheUpdate)
        {
          var cachedResponse = await _repository.SelectFirstByExpAsync(record => record.RequestHash == requestHash);
          // ExpireDate is stored in UTC and converted to local time for this comparison, and a
          // record saved without a TTL has no ExpireDate, so it is never read back. With the
          // 5-minute default, a record cached at 12:00 is served until 12:05.
          if ((cachedResponse != null) && (cachedResponse.ExpireDate != null) && (cachedResponse.ExpireDate.Value.ToLocalTime() > DateTime.Now))
          {
            if (!string.IsNullOrWhiteSpace(cachedResponse.ResponseJson) && !cachedResponse.ResponseJson.Equals("{}", StringComparison.OrdinalIgnoreCase))
            {
              var data = JsonConvert.DeserializeObject<T>(cachedResponse.ResponseJson);
              var restResponse = new RestResponse<T>(client, request, data);
              var baseResponse = restResponse.Data as BaseResponse;
              // A cached body that deserialises to a BaseResponse reporting an error is not
              // served; the flow falls through to a network call.
              if ((baseResponse != null && !baseResponse.HasError) || baseResponse == null)
              {
                if (baseResponse != null)
                {
                  baseResponse.CacheCreateDate = cachedResponse.CreateDate;
                  baseResponse.IsFromLocalCache = true;
                }

                return restResponse;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure while reading or deserialising the cache is logged and treated as a miss.
        Mvx.Error(ex.Message);
      }

      if (isFromCacheOnly)
      {
        return null;
      }

      var response = await client.Execute<T>(request);
      var baseResponse1 = response.Data as BaseResponse;
      if ((baseResponse1 != null && !baseResponse1.HasError && response.StatusCode == HttpStatusCode.OK) ||
          (baseResponse1 == null && response.StatusCode == HttpStatusCode.OK))
      {
        await Cache(response, requestHash);
      }
      else
      {
        // Unlike the first lookup, this fallback sits outside the try, so a repository or JSON
        // exception here reaches the caller; it also ignores ForceCacheUpdate.
        var cachedResponse = await _repository.SelectFirstByExpAsync(record => record.RequestHash == requestHash);
        if ((cachedResponse != null) && (cachedResponse.ExpireDate != null) && (cachedResponse.ExpireDate.Value.ToLocalTime() > DateTime.Now))
        {
          var data = JsonConvert.DeserializeObject<T>(cachedResponse.ResponseJson);
          var restResponse = new RestResponse<T>(client, request, data);
          var baseResponse = restResponse.Data as BaseResponse;
          if ((baseResponse != null && !baseResponse.HasError) || baseResponse == null)
          {
            if (baseResponse != null)
            {
              baseResponse.CacheCreateDate = cachedResponse.CreateDate;
              baseResponse.IsFromLocalCache = true;
            }

            return restResponse;
          }
        }
      }

      return response;
    }

    private async Task Cache(IRestResponse response, string requestHash)
    {
      try
      {
        var data = Encoding.UTF8.GetString(response.RawBytes, 0, response.RawBytes.Length);
        // Empty bodies, and bodies that are only "{}" with optional whitespace, are not stored,
        // which matches the read path that skips "{}".
        if (!data.HasValue() || System.Text.RegularExpressions.Regex.IsMatch(data, @"^\s*{\s*}\s*$"))
        {
          return;
        }

        var record = new CacheRequestRecord {RequestHash = requestHash, CreateDate = DateTime.Now.ToUniversalTime(), ResponseJson = data };
        if (TimeToLive != null)
        {
          record.ExpireDate = (DateTime.Now + TimeToLive.Value).ToUniversalTime();
        }
        record.Mnemonic = (int) Mnemonic;
        await _repository.InsertOrReplaceEntityAsync(record);
      }
      catch (Exception ex)
      {
        Mvx.Error(ex.Message);
      }
    }

    private string HashRequest(IRestRequest request, string url)
    {
      var sb = new StringBuilder(
        $"{Session.Instance.UserId} {url}/{request.Resource} {RequestUrls.CurrentServer}");
      // Body and header parameters are excluded, so two requests that differ only in their body
      // share a hash. Pairs are appended without separators: with UserId "u1", url "/api",
      // resource "items", server S and parameter page=2, the string hashed is "u1 /api/items
      // Spage=2"; a string value would be JSON-quoted.
      foreach (
        var parameter in
          request.Parameters.Where(
            p => p.Type != ParameterType.RequestBody && p.Type != ParameterType.HttpHeader && !(p is IgnoreToCacheParameter)))
      {
        sb.Append($"{parameter.Name}={JsonConvert.SerializeObject(parameter.Value)}");
      }

      return CryptoHelper.MD5Base64(sb.ToString());
    }
  }
}
