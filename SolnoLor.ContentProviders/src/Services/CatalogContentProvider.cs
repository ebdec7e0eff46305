/*
 * Wraps the catalog, region and department endpoints behind ICatalogContentProvider. Each method
 * creates one request object, attaches query-string or URL-segment parameters, awaits Execute and
 * returns its BaseServiceResponse. The methods declare no fields and build a fresh request on
 * every call, so no call order is required. Region handling differs by method: some replace a
 * blank id with CommonConsts.DefaultRegion, some leave the region parameter out when it is null or
 * empty, and some forward the id unchanged. Only GetOnlineServices reshapes the response, turning
 * department details into a CatalogServices list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp.Portable;
using SolnoLor.ContentProviders.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Entities.Common;
using SolnoLor.SAL.Requests.Catalog;
using SolnoLor.Entities.Catalog;
using System;
using SolnoLor.Entities.Map;
using SolnoLor.Utilities;

namespace SolnoLor.ContentProviders.Services
{
    /// <summary>
    /// Each public method issues exactly one request and awaits it before returning, so any error
    /// travels back inside the response object that Execute produced.
    /// </summary>
    public class CatalogContentProvider : BaseContentProvider, ICatalogContentProvider
    {
        /// <summary>
        /// Метод получения списка отделов.
        /// </summary>
        /// <returns>отдел содержит список Услуг</returns>
        [Obsolete]
        public async Task<BaseServiceResponse<List<ServiceDepartment>>> GetDepartments(string regionId)
        {
            var request = new DepartmentsGetRequest();

		    // The recipient category is fixed to "PERSON" and the filter to "SINGLE"; only the
		    // region varies. A null, empty or whitespace regionId falls back to
		    // CommonConsts.DefaultRegion, so the query always carries a region value.
		    var res = await request.Execute(new Parameter
		    {
		        Name = ParameterNames.Catalog.ServiceRecipientCategory,
		        Value = "PERSON",
		        Type = ParameterType.QueryString
		    }, new Parameter
		    {
		        Name = ParameterNames.Catalog.ServiceRecipientFilter,
		        Value = "SINGLE",
		        Type = ParameterType.QueryString
		    }, new Parameter
		    {
		        Name = ParameterNames.Catalog.UserSelectedRegion,
		        Value = string.IsNullOrWhiteSpace(regionId) ? CommonConsts.DefaultRegion : regionId,
		        Type = ParameterType.QueryString
		    });

			return res;
		}

        public async Task<BaseServiceResponse<List<Region>>> GetRegions(string parentRegionId)
        {
            var request = new RegionsGetRequest();

            // parentRegionId is placed in the URL path as the Region_Id segment; for null or blank
            // input the request is made for CommonConsts.DefaultRegion instead.
            var res = await request.Execute(new Parameter
            {
                Name = ParameterNames.Region_Id,
                Value = string.IsNullOrWhiteSpace(parentRegionId) ? CommonConsts.DefaultRegion : parentRegionId,
                Type = ParameterType.UrlSegment
            });

            return res;
        }

        public async Task<BaseServiceResponse<CatalogsLengthResponse>> GetCatalogsLength(string regionId)
        {
            var request = new CatalogsLengthGetRequest();

            // Same default-region fallback as GetRegions, with the region as a URL segment and no
            // other parameters.
            var res = await request.Execute(new Parameter
            {
                Name = ParameterNames.Region_Id,
                Value = string.IsNullOrWhiteSpace(regionId) ? CommonConsts.DefaultRegion : regionId,
                Type = ParameterType.UrlSegment
            });

            return res;
        }

        public async Task<BaseServiceResponse<byte[]>> GetCatalog(string regionId, string departmentId)
        {
            var request = new CatalogGetRequest();

            // Only the region gets a default here; departmentId goes into its URL segment exactly
            // as given, including null or empty. The byte array in the response is returned to the
            // caller unchanged.
            var res = await request.Execute(new Parameter
            {
                Name = ParameterNames.Region_Id,
                Value = string.IsNullOrWhiteSpace(regionId) ? CommonConsts.DefaultRegion : regionId,
                Type = ParameterType.UrlSegment
            }, new Parameter
            {
                Name = ParameterNames.Catalog.DepartmentId,
                Value = departmentId,
                Type = ParameterType.UrlSegment
            });

            return res;
        }

        /// <summary>
        /// Метод получения списка услуг с заданными параметрами.
        /// </summary>
        /// <returns>Список услуг, соответствующих заданным параметрам</returns>
        public async Task<BaseServiceResponse<CatalogServices>> GetOnlineServices(string regionId, string departmentId)
        {
            // The department id is handed to the request constructor rather than sent as a
            // Parameter, while the region travels as the UserSelectedRegion query value with the
            // default-region fallback.
            var request = new GetDepartamentsDetailsRequest(departmentId);

            var result = await request.Execute(new Parameter
            {
                Name = ParameterNames.Catalog.UserSelectedRegion,
                Value = string.IsNullOrWhiteSpace(regionId) ? CommonConsts.DefaultRegion : regionId,
                Type = ParameterType.QueryString
            });

            // The failed result's Error is copied into a new response of the target type with Data
            // null, because the department-details response cannot be returned as a
            // CatalogServices response.
            if (result.HasError)
            {
                return new BaseServiceResponse<CatalogServices>()
                {
                    Data = null,
                    Error = result.Error
                };
            }

            // Total and Items both come from Passports: with three passports Total is 3 and Items
            // holds three entries; with Passports null Total is 0.
            var res = new CatalogServices
            {
                Total = result.Data.Passports != null ? result.Data.Passports.Count : 0
            };
            // Each passport is converted to CatalogService through an explicit cast. A null
            // Passports yields an empty list rather than null, so callers can enumerate Items
            // without a null check.
            res.Items = result.Data.Passports != null
                ? result.Data.Passports.Select(x => (CatalogService)x).ToList()
                : new List<CatalogService>();

            return new BaseServiceResponse<CatalogServices>()
            {
                Data = res,
                Error = null
            };
        }


        public async Task<BaseServiceResponse<GetDepartamentDetailsResponse>> GetDepartamentDetails(string departamentCode, string regionId = null)
        {
            var request = new GetDepartamentsDetailsRequest(departamentCode);

            // Unlike the methods above, a blank region is not replaced by the default: null or
            // empty sends no Region parameter at all, while a whitespace-only value is sent as is.
            // The parameter here is Region, not UserSelectedRegion.
            if (!string.IsNullOrEmpty(regionId))
            {
                var result = await request.Execute(new Parameter
                {
                    Name = ParameterNames.Region,
                    Value = regionId,
                    Type = ParameterType.QueryString
                });

                return result;
            }

            return await request.Execute();
        }

        

        /// <summary>
        /// Метод получения описания услуги.
        /// </summary>
        /// <returns>Описание услуги.</returns>
        public async Task<BaseServiceResponse<CatalogServiceDetails>> GetOnlineService(string regionId, string serviceId)
        {
            
            var request = new CatalogServiceOnlineGetRequest();

            // The region goes in the query string with the default fallback, and serviceId fills
            // the Service.Id URL segment unchanged.
            var res = await request.Execute(
            new Parameter
            {
                Name = ParameterNames.Catalog.UserSelectedRegion,
                Value = string.IsNullOrWhiteSpace(regionId) ? CommonConsts.DefaultRegion : regionId,
                Type = ParameterType.QueryString
            },
            new Parameter
            {
                Name = ParameterNames.Service.Id,
                Value = serviceId,
                Type = ParameterType.UrlSegment
            }
            );
            return res;            
        }

        public async Task<BaseServiceResponse<CatalogServiceDetails>> GetOnlineServiceNew(string regionId, string epguId)
        {

            var request = new CatalogServiceOnlineNewGetRequest();

            // Same shape as GetOnlineService, but with a different request class and the id placed
            // in the "epgu_id" URL segment by literal name; both return CatalogServiceDetails.
            var res = await request.Execute(
            new Parameter
            {
                Name = ParameterNames.Catalog.UserSelectedRegion,
                Value = string.IsNullOrWhiteSpace(regionId) ? CommonConsts.DefaultRegion : regionId,
                Type = ParameterType.QueryString
            },
            new Parameter
            {
                Name = "epgu_id",
                Value = epguId,
                Type = ParameterType.UrlSegment
            }
            );
            return res;
        }

        public async Task<BaseServiceResponse<List<CatalogCategory>>> GetCatalogCategories(string regionId = null)
        {
            var request = new GetCatalogCategoriesRequest();

            // Optional-region pattern: with null or empty regionId the request runs with no
            // parameters at all.
            if (!string.IsNullOrEmpty(regionId))
            {
                var result = await request.Execute(new Parameter
                {
                    Name = ParameterNames.Region,
                    Value = regionId,
                    Type = ParameterType.QueryString
                });

                return result;
            }

            return await request.Execute();
        }

        public async Task<BaseServiceResponse<CatalogCategory>> GetCatalogCategoryDetails(string categoryCode, string regionId = null)
        {
            var request = new GetCatalogCategoryDetailsRequest(categoryCode);

            // The category code is given to the constructor; the region follows the same optional
            // pattern as GetCatalogCategories.
            if (!string.IsNullOrEmpty(regionId))
            {
                var result = await request.Execute(new Parameter
                {
                    Name = ParameterNames.Region,
                    Value = regionId,
                    Type = ParameterType.QueryString
                });

                return result;
            }

            return await request.Execute();
        }

        public async Task<BaseServiceResponse<List<Passport>>> GetRegionalCatalogCategoryDetails(string categoryCode, string regionId = null)
        {
            var request = new GetRegionalCategoryServices(categoryCode);

            // Same optional-region handling, but this request returns a list of Passport rather
            // than a single CatalogCategory.
            if (!string.IsNullOrEmpty(regionId))
            {
                var result = await request.Execute(new Parameter
                {
                    Name = ParameterNames.Region,
                    Value = regionId,
                    Type = ParameterType.QueryString
                });

                return result;
            }

            return await request.Execute();
        }

        public async Task<BaseServiceResponse<FederalDepartmentsListResponse>> GetFederalDepartments()
        {
            var request = new GetFederalDepartmentsListRequest();

            // GetFederalDepartments and GetPopularFederalDepartments share a request type and
            // differ only in the Embed value, "FED" here and "POP" below.
            var result = await request.Execute(new Parameter
            {
                Name = ParameterNames.Embed,
                Value = "FED",
                Type = ParameterType.QueryString
            });

            return result;
        }

        public async Task<BaseServiceResponse<FederalDepartmentsListResponse>> GetPopularFederalDepartments()
        {
            var request = new GetFederalDepartmentsListRequest();

            var result = await request.Execute(new Parameter
            {
                Name = ParameterNames.Embed,
                Value = "POP",
                Type = ParameterType.QueryString
            });

            return result;
        }

        public async Task<BaseServiceResponse<RegionalDepartmentListResponse>> GetRegionalDepartments(string regionId)
        {
            var request = new GetRegionalDepartmentsListRequest();

            // The region is forwarded with no blank check and no default fallback, so a null
            // regionId reaches Execute as the parameter value alongside Embed "REG".
            var result = await request.Execute(new Parameter
            {
                Name = ParameterNames.Embed,
                Value = "REG",
                Type = ParameterType.QueryString
            }, new Parameter
            {
                Name = ParameterNames.Region,
                Value = regionId,
                Type = ParameterType.QueryString
            });

            return result;
        }

        public async Task<BaseServiceResponse> CheckServiceLocationDependency(string regionId, string serviceId)
        {
            var request = new ServiceLocationDependencyRequest();

            // Both ids are URL segments passed unchanged, with no default region; the non-generic
            // response carries only the outcome, no data.
            var result = await request.Execute(
                new Parameter
                {
                    Name = ParameterNames.Region_Id,
                    Type = ParameterType.UrlSegment,
                    Value = regionId
                },
                new Parameter
                {
                    Name = ParameterNames.Service.Id,
                    Type = ParameterType.UrlSegment,
                    Value = serviceId
                }
            );

            return result;
        }

        public async Task<BaseServiceResponse<CatalogPassportResponse>> GetPassportServicesIds(string passportId)
        {
            // The passport id is supplied through the constructor and no extra parameters are
            // sent.
            var request = new GetCatalogPassportRequest(passportId);

            return await request.Execute();

        }
        public async Task<BaseServiceResponse<GetOfficesResponse>> GetOfficesInfo(string serviceId, string regionId = null)
        {
            var request = new GetOfficesRequest(serviceId);

            // When a region is given, three parameters are sent: the region once as the encoded
            // Region query value, again unencoded under UserSelectedRegion, and a fixed language
            // "ru". Without a region none of them are sent, including the language.
            if (!String.IsNullOrEmpty(regionId))
            {
                var result = await request.Execute(
                    new Parameter
                    {
                        Name = ParameterNames.Region,
                        Type = ParameterType.QueryString,
                        Value = regionId
                    },
                    new Parameter
                    {
                        Type = ParameterType.QueryStringWithoutEncode,
                        Value = regionId,
                        Name = ParameterNames.Catalog.UserSelectedRegion
                    },
                    new Parameter
                    {
                        Type = ParameterType.QueryStringWithoutEncode,
                        Value = "ru",
                        Name = "userSelectedLanguage"
                    }
                );

                return result;

            }

            return await request.Execute();
        }
        public async Task<BaseServiceResponse<List<RegionEntry>>> QueryRegions(string query)
        {
            var request = new RegionQueryRequest();
                // The query text is passed unchanged as the "q" query value; an empty or null
                // query is not checked here.
                var result = await request.Execute(new Parameter
                {
                    Name = "q",
                    Value = query,
                    Type = ParameterType.QueryString
                });
                return result;

        }

        public async Task<BaseServiceResponse<CheckServiceDetails>> CheckOnlineServiceNew(string passportServiceId)
        {
            var request = new CheckServiceOnlinePostRequest();
            // The passport service id fills the "passport_id" URL segment, and the response is
            // returned without any mapping.
            return await request.Execute(new Parameter { Name = "passport_id", Value = passportServiceId, Type = ParameterType.UrlSegment });
        }

        public virtual async Task<BaseServiceResponse<List<SituationsCategory>>> LifeSituations(string region)
        {
            var request = new GetLifeSituationsServicesRequest();
            // Declared virtual, so a subclass can replace this call. It uses ParameterType.Query
            // rather than QueryString and forwards the region unchanged, with no default fallback.
            return await request.Execute(new Parameter { Name = "region", Value = region, Type = ParameterType.Query });
        }
    }
}
