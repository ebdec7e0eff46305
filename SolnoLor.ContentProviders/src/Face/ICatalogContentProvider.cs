/*
 * Service catalogue calls: online services and their details, departments, categories, passports,
 * offices, regions and life situations. Most take an optional regionId, and each returns a
 * BaseServiceResponse with the typed result. The personal variant adds no members.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Map;
using SolnoLor.Entities.OfflineServices;

namespace SolnoLor.ContentProviders.Face
{
    public interface ICatalogContentProvider
    {
        Task<BaseServiceResponse<CatalogServices>> GetOnlineServices(string regionId, string departmentId);
        Task<BaseServiceResponse<GetDepartamentDetailsResponse>> GetDepartamentDetails(string departamentCode, string regionId = null);
        Task<BaseServiceResponse<CatalogServiceDetails>> GetOnlineServiceNew(string regionId, string epguId);
        Task<BaseServiceResponse<CheckServiceDetails>> CheckOnlineServiceNew(string passportServiceId);
        /// <summary>
        /// Leaving regionId null omits the region argument.
        /// </summary>
        Task<BaseServiceResponse<List<CatalogCategory>>> GetCatalogCategories(string regionId = null);
        Task<BaseServiceResponse<CatalogCategory>> GetCatalogCategoryDetails(string categoryCode, string regionId = null);
        Task<BaseServiceResponse<List<Passport>>> GetRegionalCatalogCategoryDetails(string categoryCode, string regionId = null);
        Task<BaseServiceResponse<FederalDepartmentsListResponse>> GetFederalDepartments();
        Task<BaseServiceResponse<RegionalDepartmentListResponse>> GetRegionalDepartments(string regionId);
        Task<BaseServiceResponse<CatalogPassportResponse>> GetPassportServicesIds(string passportId);
        Task<BaseServiceResponse<GetOfficesResponse>> GetOfficesInfo(string serviceId, string regionId = null);
        Task<BaseServiceResponse<List<RegionEntry>>> QueryRegions(string query);
        Task<BaseServiceResponse<List<SituationsCategory>>> LifeSituations(string region);
    }

    /// <summary>
    /// Adds no members, so code can ask for the personal catalogue as its own type while sharing
    /// every call.
    /// </summary>
    public interface ICatalogContentProvider_Personal : ICatalogContentProvider
    {
    }
}
