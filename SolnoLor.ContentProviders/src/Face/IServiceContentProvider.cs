/*
 * Declares two catalog fetches: the online catalog for a region, optionally narrowed by catalog
 * codes and update date, and the Frgu list.
 */
using System;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Entities.OnlineCatalog;

namespace SolnoLor.ContentProviders.Face
{
    public interface IServiceContentProvider 
    {
        Task<BaseServiceResponse<OnlineCatalogServicesResponse>> GetOnlineCatalog(string region, string catalogCodes = null, DateTime? updated = null, bool isSecond = false);
        Task<BaseServiceResponse<CatalogServices>> GetListFrgu();
    }
}
