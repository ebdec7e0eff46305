/*
 * Declares the asynchronous reads and actions of the Knd area, each wrapped in
 * BaseServiceResponse: a paged, filterable item list, informer content, item details, dates and
 * statuses, message documents with their attachments, and sign verification by item id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.KND;

namespace SolnoLor.ContentProviders.Face
{

    public interface IKndContentProvider
    {
        /// <summary>
        /// pageSize is required while page and every filter are optional; forceUpdate defaults to
        /// false.
        /// </summary>
        Task<BaseServiceResponse<KndListResponse>> GetList(int pageSize, int? page, KndType? type = null,  int? month = null, int? year = null, KndInspStatus? status = null, string searchQuery = null, bool forceUpdate = false);

        Task<BaseServiceResponse<KndInformerData>> GetInformerContent();

        Task<BaseServiceResponse<KndInformerData>> GetInformerTypeContent();

        Task<BaseServiceResponse<List<KndItemNew>>> GetKndItemDetails(string erpid, bool? intSearch = null);

        Task<BaseServiceResponse<List<KndDateItemResponse>>> GetKndDates(KndType? type=null, string searchQuery = null);

        Task<BaseServiceResponse<List<KNDStatusItemResponse>>> GetStatuses();
        
        Task<BaseServiceResponse<KndDocumentsResponse>> GetDocumentsByMessageId(string messageId);

        /// <summary>
        /// Keyed by a messageId, as GetDocumentsByMessageId is, plus a MIME type; the payload is
        /// raw bytes.
        /// </summary>
        Task<BaseServiceResponse<byte[]>> LoadAttachment(string messageId, string mimeType);

        Task<BaseServiceResponse<SignVerifyResponse>> GetSignVerifyResult(string itemId);

        Task<BaseServiceResponse> PostSignVerify(string itemId);
    }
}
