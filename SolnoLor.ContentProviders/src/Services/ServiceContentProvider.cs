/*
 * Loads the online service catalog for a region through a cached request. It chooses between
 * local-cache and forced-refresh results, retries once when the catalog comes back empty, and then
 * links every service back to the passport that contains it. GetListFrgu is a separate single
 * fetch with a fixed platform filter and the default region.
 */
using System.Linq;
using System.Threading.Tasks;
using SolnoLor.ContentProviders.Base;
using SolnoLor.SAL.Requests.Catalog;
using RestSharp.Portable;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.SAL.Requests.Services;
using SolnoLor.Entities.Extensions;
using System;
using System.Collections.Generic;
using SolnoLor.SAL;
using SolnoLor.Utilities;

namespace SolnoLor.ContentProviders.Services
{
    public class ServiceContentProvider : BaseCachedContentProvider, IServiceContentProvider
    {
        /// <summary>
        /// Without updated, the first request is forced to refresh. With updated, the timestamp and
        /// the catalog codes are sent as IgnoreToCacheParameter entries. Recursion is bounded: a
        /// call with updated may restart once without it, and a call with isSecond false may retry
        /// once with isSecond true, so at most three calls nest.
        /// </summary>
        public async Task<BaseServiceResponse<OnlineCatalogServicesResponse>> GetOnlineCatalog(string region, string catalogCodes = null, DateTime? updated = null, bool isSecond = false)
        {
            var servicesRequest = new GetOnlineServicesRequest();

            if (!updated.HasValue)
            {
                servicesRequest.ForceCacheUpdate = true;
            }

            var pms = new List<Parameter>();
            var param2 = new Parameter() { Type = ParameterType.QueryStringWithoutEncode, Name = ParameterNames.Catalog.UserSelectedRegion, Value = region };
            pms.Add(param2);
            var param1 = new Parameter() {Type = ParameterType.HttpHeader, Name = "noCache", Value = "true"};
            pms.Add(param1);

            if (updated.HasValue)
            {
                var param = new IgnoreToCacheParameter() { Type = ParameterType.GetOrPost, Name = "updated" };
                // The timestamp is sent to the minute in day.month.year order, and seconds are
                // dropped.
                param.Value = updated.Value.ToString("dd.MM.yyyy HH:mm");
                pms.Add(param);
            }

            if (catalogCodes.HasValue())
            {
                var param = new IgnoreToCacheParameter() { Type = ParameterType.GetOrPost, Name = "catalogCodes" };
                param.Value = catalogCodes;
                pms.Add(param);
            }

            var response = await servicesRequest.Execute(pms.ToArray());

            if (updated.HasValue)
            {
                // When a timestamp was given but the reply did not come from local cache, a null
                // reply included, the whole load restarts without the timestamp, which forces a
                // refresh.
                if (response?.Data?.IsFromLocalCache != true)
                    return await GetOnlineCatalog(region, catalogCodes);
            }

            // A reply from cache, or one whose origin is unknown, triggers a new forced request
            // with the same parameters. The fresh data replaces the reply only when it is present
            // and its Updated differs from the given timestamp.
            if (response?.Data?.IsFromLocalCache != false)
            {
                servicesRequest = new GetOnlineServicesRequest();

                servicesRequest.ForceCacheUpdate = true;

                var dataLoad = await servicesRequest.Execute(pms.ToArray());

                if (dataLoad != null && dataLoad.Data != null && dataLoad.Data.Updated != updated)
                {
                    response = dataLoad;
                }
            }

            if (!isSecond)
            {
                // All returns true on an empty Category list, so a catalog with no categories
                // counts as empty and triggers the single retry. The same happens when every
                // category lacks passports.
                if (response == null ||
                    response.Data == null ||
                    response.Data.Category == null ||
                    response.Data.Category.All(x => x.Passports == null || !x.Passports.Any()))
                {
                    return await GetOnlineCatalog(region, catalogCodes, null, true);
                }
            }

            if (response != null && response.Data != null && response.Data.Category != null)
            {
                foreach (var category in response.Data.Category)
                {
                    if (category.Passports != null)
                    {
                        foreach (var passport in category.Passports)
                        {
                            if (passport.Service != null)
                            {
                                foreach (var rtService in passport.Service)
                                {
                                    // Sets each service's back-reference to its parent passport,
                                    // so callers can reach the passport from a service.
                                    rtService.Passport = passport;
                                }
                            }
                        }
                    }
                }
            }

            return response;
        }

        public async Task<BaseServiceResponse<CatalogServices>> GetListFrgu()
        {
            CatalogGetOnlineServicesRequest requestGetListPririvan = new CatalogGetOnlineServicesRequest();

            // The query always asks for the ANDROID category with the SINGLE filter, and always
            // uses the default region.
            var param1 = new Parameter { Name = "PLATFORMS_category", Value = "ANDROID", Type = ParameterType.QueryString };
            var param2 = new Parameter { Name = "PLATFORMS_filter", Value = "SINGLE", Type = ParameterType.QueryString };
            var param3 = new Parameter { Name = ParameterNames.Catalog.UserSelectedRegion, Value = CommonConsts.DefaultRegion, Type = ParameterType.QueryString };

            var response = await requestGetListPririvan.Execute(param1, param2, param3);

            return response;
        }
    }
}
