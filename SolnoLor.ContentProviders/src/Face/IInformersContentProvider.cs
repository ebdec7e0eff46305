/*
 * Contract for informers: a generic informer by mnemonic, common and short informers for a user,
 * and two ways to fetch Gibdd details plus a photo.
 */
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Informers;

namespace SolnoLor.ContentProviders.Face
{
    public interface IInformersContentProvider
    {
        /// <summary>
        /// TType must derive from InformerBaseResponse, so the caller picks the concrete response
        /// type.
        /// </summary>
        Task<BaseServiceResponse<TType>> GetInformerV2<TType>(string mnemonic, bool forceUpdate = false) where TType : InformerBaseResponse;
        Task<BaseServiceResponse<InformersCommonResponse>> GetCommonInformers(string userId, bool forceUpdate = false);
        Task<BaseServiceResponse<InformerShortResponse>> GetShortInformers(string userId);
        Task<BaseServiceResponse<GibddDetailsResponse>> GetGibddDetails(string uin, string md5);
        Task<BaseServiceResponse<GibddDetailsResponse>> GetGibddDetails(string fkNumber, bool isGibdd, string signature);
        Task<BaseServiceResponse<GibddPhotoResponse>> GetGibddPhoto(string md5, string uin, string reg, string div);
    }
}
