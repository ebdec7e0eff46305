/*
 * Contract for the feed: paged lists, counters, item details, marking items as seen or read and
 * cancelling an appointment, each returning a task of BaseServiceResponse.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Feed;

namespace SolnoLor.ContentProviders.Face
{
    public interface IFeedContentProvider
    {
        /// <summary>
        /// Both type arrays have setters, so callers may swap in other arrays at run time.
        /// </summary>
        FeedType[] SUPPORTED_FEED_TYPES { get; set; }
        FeedType[] UNREAD_FEED_TYPES { get; set; }
        /// <summary>
        /// Both GetFeeds overloads take a nullable second argument, so a bare null there fits both
        /// and will not compile; pass a typed value or name the parameter.
        /// </summary>
        Task<BaseServiceResponse<GetFeedResponse>> GetFeeds(int pageSize, TimeSpan? period, FeedType type = FeedType.All, string searchQuery = null, long? lastFeedId = null, bool unread = false);
        /// <summary>
        /// Everything after pageSize is optional here, so GetFeeds(20) binds to this overload.
        /// </summary>
        Task<BaseServiceResponse<GetFeedResponse>> GetFeeds(int pageSize, DateTime? fromDate = null, DateTime? toDate = null, FeedType type = FeedType.All, string searchQuery = null, long? lastFeedId = null, bool forceUpdate = false, bool unread = false, List<string> orderIds = null);
        Task<BaseServiceResponse<GetFeedCountersResponse>> GetFeedCounters(TimeSpan? period = null, bool forceUpdate = false);
        Task<BaseServiceResponse<FeedItemDetails>> GetFeedItemDetails(string id);
        Task<BaseServiceResponse<FeedItemDetails>> GetFeedItemDetails(FeedType type, string extId, bool isFromCache = false, bool forceUpdate = false);
        Task<BaseServiceResponse<FeedItemDetails>> FeedMarkAsVible(FeedType type, string extId);
        Task<BaseServiceResponse<FeedItemDetails>> MultipaymentMarkAsVisible(string extId);
        Task<BaseServiceResponse> CancelAppointment(string appointmentGuid, string eserviceId);
        Task<BaseServiceResponse> MarkAllAsRead(FeedType type);
        Task<BaseServiceResponse<GetFeedResponse>> GetFeedService(string passCode, string epguCode);
    }
}
