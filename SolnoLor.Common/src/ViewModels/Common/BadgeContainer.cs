using System;
using MvvmCross.Core.ViewModels;
using SolnoLor.Entities.Feed;
using System.Threading.Tasks;
using SolnoLor.ContentProviders.Face;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Common
{
    /// <summary>
    /// Container for storing data for bagde service
    /// </summary>
    public class BadgeContainer : MvxNavigatingObject
    {
        //lock object for check counter thread safety counter setting operation by sections
        private readonly object _lock = new object();
        private int? _feedCount;
        private GetFeedCountersResponse _feedCounters;

        /// <summary>
        /// Event should be invoked when some of counters in <see cref="BadgeContainer"/> updated
        /// </summary>
        public Action<Section, int?> BadgeUpdated;

        public BadgeContainer()
        {
            ShouldAlwaysRaiseInpcOnUserInterfaceThread(true);

        }

        public GetFeedCountersResponse FeedCounters
        {
            get { return _feedCounters; }
        }

        /// <summary>
        /// Store for feed count. 
        /// </summary>
        public int? FeedCount
        {
            get
            {
                return _feedCount;
            }
            set
            {
                if (_feedCount != value || Mvx.Resolve<ITargetPlatform>().Platform == Platform.WinRT || Mvx.Resolve<ITargetPlatform>().Platform == Platform.WP)
                {
                    _feedCount = value;

                    //global updating badge count for menu
                    IBadgePlugin plugin;
                    if (Mvx.TryResolve<IBadgePlugin>(out plugin))
                    {
                        plugin.Badge = TotalCount;
                    }

                    InvokeBadgeUpdate(Section.Feed, _feedCount);

                    //update dependent properties
                    RaisePropertyChanged(() => FeedCount);
                    RaisePropertyChanged(() => TotalCount);
                    RaisePropertyChanged(() => TotalVisible);
                    RaisePropertyChanged(() => TotalFormatted);
                }
            }
        }

        /// <summary>
        /// Returns true when TotalCount is more than 0
        /// </summary>
        public bool TotalVisible
        {
            get { return TotalCount > 0; }
        }

        /// <summary>
        /// Formatted TotalCount. Could be <see cref="string.Empty"/> when TotalCount equal 0 or "99+" string when TotalCount more than 99
        /// </summary>
        public string TotalFormatted
        {
            get
            {
                string infinityValue = "99+";
                if (TotalVisible)
                {
                    if (TotalCount < 100)
                    {
                        return TotalCount.ToString();
                    }
                    return infinityValue;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Total count from all nullable services counters <see cref="FeedCount"/>,
        /// </summary>
        public int TotalCount
        {
            get
            {
                return (FeedCount ?? 0);
            }
        }

        public void SetCounter(BadgeType type, int? count)
        {
            switch (type)
            {
                case BadgeType.Feed:
                    FeedCount = count;
                    break;
                case BadgeType.Support:
                    break;
            }
        }

        public async Task UpdateCounters(bool forceUpdate = false, BadgeType badgeType = BadgeType.All)
        {
            if (SAL.Security.Session.Instance.SessionId.HasValue())
            {
                if (badgeType == BadgeType.Feed || badgeType == BadgeType.Support || badgeType == BadgeType.All)
                {
                    BaseServiceResponse<GetFeedCountersResponse> response =
                        await Mvx.Resolve<IFeedContentProvider>().GetFeedCounters(forceUpdate: forceUpdate);

                    if (response != null && response.Data != null && response.Data.Counter != null && !response.HasError)
                    {
                        _feedCounters = response.Data;

                        lock (_lock)
                        {
                            FeedCount = response.Data.NeededUnreadTotal(Mvx.Resolve<IFeedContentProvider>().UNREAD_FEED_TYPES);
                        }
                    }
                    else
                    {
                        lock (_lock)
                        {
                            //reset to pseudo 0
                            FeedCount = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wrapper for <see cref="BadgeUpdated"/>
        /// </summary>
        /// <param name="section">Service(section) which updated</param>
        /// <param name="unreadCount">Service(section) open counter</param>
        private void InvokeBadgeUpdate(Section section, int? unreadCount)
        {
            Action<Section, int?> badgeUpdated = BadgeUpdated;
            badgeUpdated?.Invoke(section, unreadCount);
        }


        public void Flush()
        {
            _feedCount = 0;
        }
    }
}
