/*
 * Builds and sends the REST requests behind the feed screens: feed lists, unread feeds, counters,
 * item details, visibility marks, mark-all-read, appointment cancellation and a feed looked up by
 * pass and service codes. Each method creates one request object, collects RestSharp.Portable
 * parameters, awaits Execute and returns its response unchanged. The only shared state is the two
 * feed-type arrays. Methods given FeedType.All turn one of these arrays into a comma-separated
 * "types" value; a single type is sent by its enum-member attribute name instead. Dates are sent
 * as local time with the offset written in hours followed by a literal "00".
 */
namespace SolnoLor.ContentProviders.Services
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using RestSharp.Portable;

    using SolnoLor.Entities.Base;
    using SolnoLor.Entities.Common;
    using SolnoLor.Entities.Extensions;
    using SolnoLor.Entities.Feed;
    using SolnoLor.SAL.Requests.Feed;
    using SolnoLor.Utilities;

    #endregion;


    public class FeedContentProvider : ContentProviders.Base.BaseContentProvider, ContentProviders.Face.IFeedContentProvider
    {

        /// <summary>
        /// Used only for the counters start date. No milliseconds are included, and "zz00" writes a
        /// local offset of +3 hours as "+0300".
        /// </summary>
        const string COUNTER_FORMAT = @"yyyy'-'MM'-'dd'T'HH':'mm':'sszz00";
        /// <summary>
        /// Used for the feed list dates. It matches COUNTER_FORMAT but adds three millisecond
        /// digits after a dot, so an offset of +3 hours still ends the value with "+0300".
        /// </summary>
        const string FEEDS_FORMAT = @"yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffzz00";

        /// <summary>
        /// The types sent when a feed request asks for FeedType.All without the unread filter, and
        /// by MarkAllAsRead. The constructor fills it with six types.
        /// </summary>
        FeedType[] _SUPPORTED_FEED_TYPES;
        public virtual FeedType[] SUPPORTED_FEED_TYPES
        {
            get
            {
                return _SUPPORTED_FEED_TYPES;
            }
            set
            {
                _SUPPORTED_FEED_TYPES = value;
            }
        }

        /// <summary>
        /// The types sent for FeedType.All when unread feeds are requested. The constructor fills
        /// it with the supported list minus Epd.
        /// </summary>
        FeedType[] _UNREAD_FEED_TYPES;
        public virtual FeedType[] UNREAD_FEED_TYPES
        {
            get
            {
                return _UNREAD_FEED_TYPES;
            }
            set
            {
                _UNREAD_FEED_TYPES = value;
            }
        }

        public FeedContentProvider()
        {
            _SUPPORTED_FEED_TYPES = new[]
            {
                FeedType.Pgu,
                FeedType.Epd,
                FeedType.Tp,
                FeedType.Multipayment,
                FeedType.Payment,
                FeedType.Cpgu
            };
            _UNREAD_FEED_TYPES = new[]
            {
                FeedType.Pgu,
                FeedType.Tp,
                FeedType.Multipayment,
                FeedType.Payment,
                FeedType.Cpgu
            };
        }

        /// <summary>
        /// Upper-cases each enum name and joins them with commas, so the default supported list
        /// becomes "PGU,EPD,TP,MULTIPAYMENT,PAYMENT,CPGU". An empty array gives an empty string.
        /// This text comes from ToString, not from the attribute names used for single types.
        /// </summary>
        string GetFeedTypeString(FeedType[] types)
        {
            var typeNames = new List<string>();
            foreach (var t in types)
            {
                typeNames.Add(t.ToString().ToUpper());
            }
            return string.Join(",", typeNames.ToArray());
        }

        /// <summary>
        /// Converts a look-back period into the date range of the main overload. The current time
        /// is read once, so both bounds share it.
        /// </summary>
        public async Task<BaseServiceResponse<GetFeedResponse>> GetFeeds(int pageSize, TimeSpan? period,  FeedType type = FeedType.All, string searchQuery = null, long? lastFeedId = null, bool unread = false)
        {
            var now = DateTime.Now;
            // The current time goes in as fromDate and now minus period as toDate. A 7-day period
            // therefore sends startDate as seven days ago and lastFeedDate as now, and a null
            // period sends no startDate. unread is passed by name because forceUpdate sits before
            // it in the target overload; forceUpdate stays false and orderIds stays null.
            return await GetFeeds(pageSize, now, period.HasValue ? now - period.Value : (DateTime?)null, type, searchQuery, lastFeedId, unread:unread);
        }

        /// <summary>
        /// Adds each query parameter only when its argument is set; pageSize is the only parameter
        /// that is always sent. fromDate is sent under the name lastFeedDate and toDate under
        /// startDate.
        /// </summary>
        public async Task<BaseServiceResponse<GetFeedResponse>> GetFeeds(int pageSize, DateTime? fromDate = null, DateTime? toDate = null, FeedType type = FeedType.All, string searchQuery = null, long? lastFeedId = null, bool forceUpdate = false, bool unread=false, List<string> orderIds = null)
        {

            var request = new GetFeedListRequest { ForceCacheUpdate = forceUpdate};
            var pars = new List<Parameter>();
            pars.Add(new Parameter {Name = "pageSize", Value = pageSize, Type = ParameterType.QueryString});
            
            if(fromDate.HasValue)
                pars.Add(new Parameter {Name="lastFeedDate", Value=fromDate.Value.ToString(FEEDS_FORMAT), Type= ParameterType.QueryString});

            if (toDate.HasValue)
                pars.Add(new Parameter { Name = "startDate", Value = toDate.Value.ToString(FEEDS_FORMAT), Type = ParameterType.QueryString });

            // For All, the unread flag selects which type list is joined. Any other type is sent
            // alone.
            if (type == FeedType.All)
                pars.Add(new Parameter { Name = "types", Value = unread ? GetFeedTypeString(UNREAD_FEED_TYPES) : GetFeedTypeString(SUPPORTED_FEED_TYPES), Type = ParameterType.QueryString });
            else pars.Add(new Parameter { Name = "types", Value = Helpers.ParameterHelper.GetEnumMemberAttributeName(type), Type = ParameterType.QueryString });

            if (!string.IsNullOrEmpty(searchQuery))
                pars.Add(new Parameter { Name = "q", Value = searchQuery, Type = ParameterType.QueryString });

            if (lastFeedId != null)
                pars.Add(new Parameter { Name = "lastFeedId", Value = lastFeedId, Type = ParameterType.QueryString });

            // A non-empty list of order ids goes into the request body rather than the query
            // string.
            if(orderIds!=null && orderIds.Any())
            {
                pars.Add(new Parameter { Value = orderIds, Type = ParameterType.RequestBody });
                request.ForceCacheUpdate = true; //почему-то баг обходится только так)
            }

            // When unread is false, no unread parameter is sent at all, rather than unread=false.
            if(unread)
                pars.Add(new Parameter { Name = "unread", Value = true, Type = ParameterType.QueryString });

            return await request.Execute(pars.ToArray());
        }

        /// <summary>
        /// Like GetFeeds with unread set, but it always sends unread=true and, for All, the unread
        /// type list. Only minDate can bound the range, and it is sent as lastFeedDate.
        /// </summary>
        public async Task<BaseServiceResponse<GetFeedResponse>> GetUnreadFeeds(int pageSize, DateTime? minDate = null, FeedType type = FeedType.All,
            bool forceUpdate = false, string searchQuery = null)
        {
            var request = new GetFeedListRequest { ForceCacheUpdate = forceUpdate };
            var pars = new List<Parameter>
                {
                    new Parameter {Name = "pageSize", Value = pageSize, Type = ParameterType.QueryString},
                    new Parameter {Name = "types", Value = type == FeedType.All ? GetFeedTypeString(UNREAD_FEED_TYPES) : Helpers.ParameterHelper.GetEnumMemberAttributeName(type), Type = ParameterType.QueryString},
                    new Parameter {Name = "unread", Value = true, Type = ParameterType.QueryString}
                };

            if (minDate.HasValue)
                pars.Add(new Parameter { Name = "lastFeedDate", Value = minDate.Value.ToString(FEEDS_FORMAT), Type = ParameterType.QueryString });

            if (!string.IsNullOrEmpty(searchQuery))
                pars.Add(new Parameter { Name = "q", Value = searchQuery, Type = ParameterType.QueryString });

            return await request.Execute(pars.ToArray());
        }

        /// <summary>
        /// Without a period, no parameters are sent. With one, the start date is now minus the
        /// period, written in COUNTER_FORMAT.
        /// </summary>
        public async Task<BaseServiceResponse<GetFeedCountersResponse>> GetFeedCounters(TimeSpan? period = null, bool forceUpdate = false)
        {
            var request = new GetFeedCountersRequest() {ForceCacheUpdate = forceUpdate};
            var pars = new List<Parameter>();
            // Subtracting a TimeSpan? gives a DateTime?, and HasValue has already been checked, so
            // .Value is read safely. ValidateOnAdd is switched off for this parameter only.
            if(period.HasValue)
                pars.Add(new Parameter { Name = "startDate", Value = (DateTime.Now - period).Value.ToString(COUNTER_FORMAT), Type = ParameterType.QueryString, ValidateOnAdd = false });
            return await request.Execute(pars.ToArray());
        }

        /// <summary>
        /// Looks up a feed item by its own id, which fills the feed_id URL segment.
        /// </summary>
        public async Task<BaseServiceResponse<FeedItemDetails>> GetFeedItemDetails(string id)
        {
            var request = new GetFeedItemDetailsRequest();
            return await request.Execute(new Parameter { Type = ParameterType.UrlSegment, Name = "feed_id", Value = id });
        }

        /// <summary>
        /// Looks up a feed item by external id. The type is set on the request object and also sent
        /// as the feed_type segment in its attribute-name form. isFromCache is passed straight to
        /// Execute as its first argument.
        /// </summary>
        public async Task<BaseServiceResponse<FeedItemDetails>> GetFeedItemDetails(FeedType type, string extId, bool isFromCache = false, bool forceUpdate = false)
        {
            var request = new GetFeedItemByExtDetailsRequest
                { FeedType = type, ForceCacheUpdate = forceUpdate };
            var response = await request.Execute(isFromCache,
                new Parameter {Type = ParameterType.UrlSegment, Name = "feed_ext_id", Value = extId},
                new Parameter {Type = ParameterType.UrlSegment, Name = "feed_type", Value = Helpers.ParameterHelper.GetEnumMemberAttributeName(type) });
            return response;
        }

        /// <summary>
        /// Both values fill URL segments, and the feed type fills the one named filter.
        /// </summary>
        public async Task<BaseServiceResponse<FeedItemDetails>> FeedMarkAsVible(FeedType type, string extId)
        {
            var request = new FeedMarkAsVisibleRequest();
            return await request.Execute(
                new Parameter { Type = ParameterType.UrlSegment, Name = "ext_id", Value = extId },
                new Parameter { Type = ParameterType.UrlSegment, Name = "filter", Value = Helpers.ParameterHelper.GetEnumMemberAttributeName(type) });
        }

        /// <summary>
        /// Unlike FeedMarkAsVible, the external id is sent as the paymentId query value, not as a
        /// URL segment.
        /// </summary>
        public async Task<BaseServiceResponse<FeedItemDetails>> MultipaymentMarkAsVisible(string extId)
        {
            var request = new MultipaymentMarkAsVisibleRequest();
            return await request.Execute(
                new Parameter { Type = ParameterType.QueryString, Name = "paymentId", Value = extId });
        }

        [Obsolete]
        void ProcessStatuses(BaseServiceResponse<FeedItemDetails> resp)
        {
            var data = resp?.Data?.Detail?.Order;
            if (data == null)
                return;

            var statuses = data.Statuses;
            var orgTitle = resp.Data.SubTitle;
            var tp = data.TpRequestInfo;
            var targetService = data.StateStructureName;

            if (tp != null && statuses != null && orgTitle!=null)
            {
                foreach (var st in statuses)
                {
                    // A forbidden status gets a rejected text when the third party's status is
                    // RejectedByStuff, and a blocked text with a link to banned services
                    // otherwise.
                    if (st.Status == OrderStatus.RequestExecutionForbidden)
                    {
                        st.Comment = tp.Status == ThirdPartyOrderStatus.RejectedByStuff
                            ? CommonStrings.OrderDetails_ThirdPartyRejectedFormat.F(tp.OrgName, orgTitle)
                            : CommonStrings.OrderDetails_ThirdPartyBlockedFormat.F(tp.OrgName, orgTitle, tp.OrgName, RequestUrls.LkBannedServices);
                    }
                    else if (st.Status == OrderStatus.RequestExecutionCompleted)
                    {
                        // The expiry time is written in the "g" pattern for the ru-RU culture,
                        // which is a short date followed by a short time.
                        st.Comment =
                            CommonStrings.OrderDetails_ThirdPartyFinishedFormat.F(tp.OrgName,
                                tp.Expire.ToString("g", new System.Globalization.CultureInfo("ru-RU")));
                    }
                    else if (st.Status == OrderStatus.RequestForceCancelled)
                    {
                        // A force-cancelled status gets an overdue text that names the
                        // organisation twice and also shows the subtitle, the expiry time and the
                        // state structure name.
                        st.Comment =
                            CommonStrings.OrderDetails_ThirdPartyOverdueFormat.F(tp.OrgName, orgTitle,
                                tp.Expire.ToString("g", new System.Globalization.CultureInfo("ru-RU")),
                                targetService, tp.OrgName);
                    }
                }
            }
        }

        /// <summary>
        /// The appointment GUID goes to the request constructor, and the e-service id is sent as a
        /// query value.
        /// </summary>
        public async Task<BaseServiceResponse> CancelAppointment(string appointmentGuid, string eserviceId)
        {
            var request = new SAL.Requests.Orders.CancelAppointmentRequest(appointmentGuid);
            var eserviceIdParameter = new Parameter { Name = "eserviceId", Value = eserviceId, Type = ParameterType.QueryString };
            return await request.Execute(eserviceIdParameter);
        }

        /// <summary>
        /// For All, the supported list is sent, Epd included, rather than the unread list used when
        /// fetching unread feeds.
        /// </summary>
        public async Task<BaseServiceResponse> MarkAllAsRead(FeedType type)
        {
            var request = new MarkAllAsReadRequest();
            var pars = new List<Parameter>
                {
                    new Parameter {Name="types", Value=type == FeedType.All ? GetFeedTypeString(SUPPORTED_FEED_TYPES) : Helpers.ParameterHelper.GetEnumMemberAttributeName(type), Type=ParameterType.QueryString}
                };
            return await request.Execute(pars.ToArray());
        }

        /// <summary>
        /// Both codes fill URL segments, and no query parameters are sent.
        /// </summary>
        public async Task<BaseServiceResponse<GetFeedResponse>> GetFeedService(string passCode, string epguCode)
        {
            var request = new GetFeedServiceRequest();
            return await request.Execute(
                new Parameter { Type = ParameterType.UrlSegment, Name = "pass_code", Value = passCode },
                new Parameter { Type = ParameterType.UrlSegment, Name = "epgu_code", Value = epguCode });
        }
    }
}
