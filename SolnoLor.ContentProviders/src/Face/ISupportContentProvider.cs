/*
 * Declares support-desk calls, each returned inside BaseServiceResponse. They cover creating
 * messages through CreateMessage or CreateMessageUnauthorized, commenting on a message, paged
 * comment reads, file downloads by URL ending, rating, FAQ lookups and the Fos disclaimer.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Support;

namespace SolnoLor.ContentProviders.Face
{
    public interface ISupportContentProvider
    {
        /// <summary>
        /// Takes a fio string and no attachments, whereas CreateMessage takes attachments but no
        /// fio.
        /// </summary>
        Task<BaseServiceResponse<BaseResponse>> CreateMessageUnauthorized(string subjectId, string text, string phone, string email, string fio);

        Task<BaseServiceResponse<BaseResponse>> CreateMessage(string subjectId, string text, string phone, string email, IEnumerable<File> attachments);

        Task<BaseServiceResponse<BaseResponse>> CreateCommentary(string text, long messageId, IEnumerable<File> attachments);

        /// <summary>
        /// Paging and the date range are nullable, and isFromCache and forceUpdate both default to
        /// false.
        /// </summary>
        Task<BaseServiceResponse<GetMessageCommentsResponse>> GetMessageComments(long msgId, string eventType, int? pageSize, int? pageNumber, System.DateTime? startDate, System.DateTime? endDate, bool isFromCache = false, bool forceUpdate = false);

        Task<BaseServiceResponse<byte[]>> GetFile(string urlEnding);

        Task<BaseServiceResponse> RateMessage(string text, int rating, string skufId);

        Task<BaseServiceResponse<List<FaqChild>>> GetFaqs();

        /// <summary>
        /// forceReset defaults to false, as it does in GetFaqMain.
        /// </summary>
        Task<BaseServiceResponse<FaqCategoryResponse>> GetFaqCategory(string category, bool forceReset = false);

        Task<BaseServiceResponse<FaqChildsResponse>> GetFaqMain(bool forceReset = false);

        Task<BaseServiceResponse<DisclamerFosMobileResponse>> GetDisclamerFos();
    }
}
