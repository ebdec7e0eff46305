/*
 * Declares the asynchronous address lookups a provider must offer, each returning its payload
 * inside a BaseServiceResponse: DaData suggestion, normalization and detail queries, Weltelin
 * lookups by address or code, and a region, district, city, town and street hierarchy.
 */
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Kladr;

namespace SolnoLor.ContentProviders.Face
{
    public interface IKladrContentProvider
    {
        Task<BaseServiceResponse<DaDataSuggestionsResponse>> DaDataSuggestionByQuery(string query, string regionId = null);
        Task<BaseServiceResponse<DaDataDetails>> DaDataDetails(string weltelinCode);
        Task<BaseServiceResponse<DaDataDetails>> DaDataNormalize(string query, string regionId = null);
        Task<BaseServiceResponse<FindWeltelinAddressResponse>> WeltelinGetByQueryString(string address, string regionId = null);
        Task<BaseServiceResponse<GetWeltelinInfoResponse>> WeltelinInfoByStringCode(string weltelinCode);
        Task<BaseServiceResponse<KladrResponse>> ListRegions(string name);
        Task<BaseServiceResponse<GetInfoResponse>> GetInfo(string code);
        /// <summary>
        /// Each List*ByCode call narrows by name within the level given by parentCode, whereas
        /// ListRegions takes no parent code.
        /// </summary>
        Task<BaseServiceResponse<KladrResponse>> ListDistrictsByCode(string name, string parentCode);
        Task<BaseServiceResponse<KladrResponse>> ListCitiesByCode(string name, string parentCode);
        Task<BaseServiceResponse<KladrResponse>> ListTownsByCode(string name, string parentCode);
        Task<BaseServiceResponse<KladrResponse>> ListStreetsByCode(string name, string parentCode);
    }
}
