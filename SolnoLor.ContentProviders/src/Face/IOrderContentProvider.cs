/*
 * Declares order operations on top of ITerrabyteContentProvider, so an implementer also supplies
 * GetFileByLink. The members cover a paged order list filterable by state organization, date range
 * and source system; result and user documents; interactions; deletion and cancellation;
 * third-party request decisions; payments; signing documents and file downloads. All of them are
 * asynchronous and wrap their results in BaseServiceResponse.
 */
using System;
using SolnoLor.ContentProviders.Face.Base;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Orders;
using System.Threading.Tasks;

namespace SolnoLor.ContentProviders.Face
{
    public interface IOrderContentProvider : ITerrabyteContentProvider
    {
        /// <summary>
        /// With the defaults, the call asks for page 1 of 20 with no filters and forceUpdate false.
        /// </summary>
        Task<BaseServiceResponse<OrderListResponse>> GetList(int pageSize = 20, int pageNum = 1,
            bool forceUpdate = false, string stateOrgCode = null, DateTime? startDate = null, DateTime? endDate = null, string srcSytem = null);

        Task<BaseServiceResponse<OrderResultDocumentsResponse>> GetResultDocuments(long orderId);

        Task<BaseServiceResponse<UserDocumentBodyResponse>> GetResultDocumentBody(string orderHistoryId, string mimeType, string mnemonic, string eServiceId);

        Task<BaseServiceResponse<UserDocumentsResponse>> GetUserDocuments(long orderId);

        Task<BaseServiceResponse<OrdersGetUserStateOrgsResponse>> GetStateOrgs(bool forceUpdate = false);

        /// <summary>
        /// There are three delete variants, and only DeleteOrder_V2 returns a BaseResponse payload;
        /// the other two return a bare BaseServiceResponse.
        /// </summary>
        Task<BaseServiceResponse<BaseResponse>> DeleteOrder_V2(long orderId);

        Task<BaseServiceResponse> DeleteOrder_V3(long orderId);

        Task<BaseServiceResponse> DeleteOrder(long orderId);

        /// <summary>
        /// orderId is a nullable int here while the other members take long, so ids above
        /// int.MaxValue cannot be passed.
        /// </summary>
        Task<BaseServiceResponse<OrderCreateResponse>> Create(int? orderId, string content);

        Task<BaseServiceResponse<TextMessagesResponse>> GetOrderInteractions(long orderId);

        Task<BaseServiceResponse<BaseResponse>> SendInteraction(long orderId, string message);
        Task<BaseServiceResponse> EmailResults(long orderId, int statusHistoryId, string[] links, string emailAddress);
        Task<BaseServiceResponse<CreateDraftFromTemplateResponse>> CreateDraftFromTemplate(long orderId, string description = "-");
        Task<BaseServiceResponse> CancelOrder(long orderId, string reason);

        /// <summary>
        /// Returns an int payload, unlike the bare responses of CancelOrder and
        /// CancelOrderSMSCheck.
        /// </summary>
        Task<BaseServiceResponse<int>> CancelOrderSMS(long orderId);

        Task<BaseServiceResponse> CancelOrderSMSCheck(long orderId, string code);
        Task<BaseServiceResponse> ThirdPartyReject(string tpRequestInfoId);
        Task<BaseServiceResponse> ThirdPartyAccept(string tpRequestInfoId);
        Task<BaseServiceResponse> ThirdPartyBlock(string tpRequestInfoId);
        Task<BaseServiceResponse<OrderPaymentsShortInfoResponse>> GetOrderPayments();
        Task<BaseServiceResponse<CreateDraftFromTemplateResponse>> Test(string tpRequestInfoId);

        Task<BaseServiceResponse<OrderSignDocumentsResponse>> GetSignDocuments(long id, string link);
        Task<BaseServiceResponse<OrderSignDocumentsResponse>> GetSignCheckDocuments(long id, string link);
        /// <summary>
        /// Wraps the bytes in BaseServiceResponse, unlike the inherited GetFileByLink, which
        /// returns bare bytes.
        /// </summary>
        Task<BaseServiceResponse<byte[]>> GetFile(string link);
        Task<BaseServiceResponse> MarkAsRead(long orderId);
    }
}
