/*
 * Banner and disclaimer calls: fetching disclaimers, main, target, department and targeting
 * banners, recording that a disclaimer was viewed, and closing targeting banners. Results come
 * wrapped in BaseServiceResponse.
 */
namespace SolnoLor.ContentProviders.Face
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Entities.Banners;
    using Entities.Base;

    using Banner = Entities.Banners.Banner;

    public interface IBannersContentProvider
    {
        Task<BaseServiceResponse> SubscribeDisclaimer(string id, string view);
        Task<BaseServiceResponse<List<Banner>>> GetDisclaimers(string userAgent, string appVersion, string mnemonic);
        /// <summary>
        /// Takes the same arguments as GetDisclaimers but returns BannerNewVersion items instead of
        /// Banner.
        /// </summary>
        Task<BaseServiceResponse<List<BannerNewVersion>>> GetDisclaimersV2(string userAgent, string appVersion, string mnemonic);
        Task<BaseServiceResponse<List<Banner>>> GetMainBanners(string userAgent, string appVersion);
        Task<BaseServiceResponse<List<Banner>>> GetTargetBanners(string userAgent, string appVersion, string serviceId);
        Task<BaseServiceResponse<List<Banner>>> GetDepartmentBanners(string userAgent, string appVersion, string deparmentId);
        Task<BaseServiceResponse<List<TargetingBannersGroup>>> GetTargetingBanners(string mnemonic, string regionId);
        Task<BaseServiceResponse> CloseTargetingBanners(string singleBannerMnemonic);
    }
}
