/*
 * Contract for the Geps mailbox: agreement status and info, the user's mail addresses, threads,
 * attached files with their signatures, and messages by category.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Geps;

namespace SolnoLor.ContentProviders.Face
{
    public interface IGepsContentProvider
    {
        Task<BaseServiceResponse<GetAgreementStatusResponse>> GetAgreementStatus();
        Task<BaseServiceResponse> SetAgreementStatus(AgreementStatus status, List<GosMailAddress> addresses);
        Task<BaseServiceResponse<GetAgreementInfoResponse>> GetAgreementInfo();
        Task<BaseServiceResponse<GetAgreementInfoRegionalResponse>> GetAgreementInfoRegional(string regionCode);
        Task<BaseServiceResponse<GetUserAddressesResponse>> GetUserAddresses();
        Task<BaseServiceResponse<RegisterGepsUserResponse>> SetUserAddresses(List<GosMailAddress> addrString);
        Task<BaseServiceResponse<RegisterGepsUserResponse>> RegisterUserInRuMail(List<GosMailAddress> addresses);
        Task<BaseServiceResponse> DeleteThread(long threadId);
        /// <summary>
        /// Deletion takes one thread id but restoring takes an array, so several threads can be
        /// restored in one call.
        /// </summary>
        Task<BaseServiceResponse<BaseResponse>> RestoreThread(long[] threadIds);
        Task<BaseServiceResponse<byte[]>> GetFile(long fileId);
        Task<BaseServiceResponse<AttachmentSignatureResponse>> GetSignatureDetails(long fileId);
        /// <summary>
        /// The filter arguments carry the same names as the fields of GetByCategoryParams;
        /// withCounts defaults to true, the others to null or false.
        /// </summary>
        Task<BaseServiceResponse<GepsGetByCategoryResponse>> GetMessagesByCategory(string label = null, long? lastMessage = null, int? limit = null, string searchQuery = null, bool? withCounts = true, long? lastDate = null, bool forceUpdate = false);
    }
}
