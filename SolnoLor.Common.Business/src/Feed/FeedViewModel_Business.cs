/*
 * Business-side feed screen built on FeedViewModel. LoadFeed first refreshes feed counters through
 * UpdateActualFeedTypes, which rewrites the content provider's SUPPORTED_FEED_TYPES and
 * UNREAD_FEED_TYPES; GetOptionsFeed then filters the base filter options against that list, so its
 * result depends on the last counter refresh. After loading, NotificationType drives
 * IsBannerVisible, IsDisclaimerVisible and DisclaimerText, and DoSelectNotificationCommand routes
 * taps on that notification. Deleting an item asks for confirmation, calls the thread or order
 * delete call depending on feed type, refreshes counters and reports the outcome through
 * DeleteRestore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;

namespace SolnoLor.Common.Business.ViewModels.Feed
{
	public class FeedViewModel_Business : FeedViewModel
	{
        public FeedViewModel_Business(
            IFeedContentProvider feedContentProvider,
            IGepsContentProvider gepsContentProvider,
            MvvmCross.Plugins.Messenger.IMvxMessenger messenger,
            InformersContainer informersContainer) : base(
                feedContentProvider,
                gepsContentProvider,
                messenger,
                informersContainer)
        {
        }

        /// <summary>
        /// Keeps the None entry unconditionally and drops any other option whose type is not in the
        /// provider's SUPPORTED_FEED_TYPES, which UpdateActualFeedTypes fills; e.g. with
        /// SUPPORTED_FEED_TYPES holding only Geps, the result holds None and Geps.
        /// </summary>
        public override Dictionary<FeedType, ActionSheetOption> GetOptionsFeed()
        {
            var options = base.GetOptionsFeed();
            var result = new Dictionary<FeedType, ActionSheetOption>();
            foreach (var option in options)
            {
                if (option.Key == FeedType.None
                    || _feedContentProvider.SUPPORTED_FEED_TYPES.Contains(option.Key))
                {
                    // Keys come from a dictionary, so Add cannot meet a duplicate key here.
                    result.Add(option.Key, option.Value);
                }
            }
            return result;
        }

        public bool IsDisclaimerVisible
        {
            // The disclaimer needs no banner, an empty list and some notification set; a banner
            // type with an empty list shows the banner, not the disclaimer.
            get { return !IsBannerVisible && FeedItems.Count == 0 && NotificationType != FeedNotificationType.None; }
        }

        public override bool IsBannerVisible
        {
            get
            {
                // Exactly these four notification types count as banners; every other non-None
                // type can only surface as disclaimer text.
                return NotificationType == FeedNotificationType.BannerGepsUserLevel0 ||
                       NotificationType == FeedNotificationType.BannerGepsUserLevel1 ||
                       NotificationType == FeedNotificationType.BannerWriteToSupport ||
                        NotificationType ==  FeedNotificationType.BannerHasUnpaidDebts;
            }
        }

        public override string DisclaimerText
        {
            get
            {
                // Search text or a running search overrides NotificationType, so an empty search
                // result shows the search message instead of a section-specific one.
                if (SearchText.HasValue() || _searching)
                    return StringResources.Search_QueryNoData;

                switch (NotificationType)
                {
                    case FeedNotificationType.FeedbackNoData:
                        return StringResources_Business.Feed_FeedbackNoData;

                    case FeedNotificationType.GepsUserLevel0:
                        return StringResources_Business.Feed_GepsUserLevel0;

                    case FeedNotificationType.GepsUserLevel1:
                        return StringResources_Business.Feed_GepsUserLevel1;

                    case FeedNotificationType.GepsOnlineDelivery:
                        return StringResources_Business.Feed_GepsOnlineDelivery;

                    case FeedNotificationType.GepsNoData:
                        return StringResources_Business.Feed_GepsNoData;

                    case FeedNotificationType.PaymentNoData:
                        return StringResources_Business.Feed_PaymentNoData;

                    case FeedNotificationType.DraftsNoData:
                        return StringResources_Business.Feed_DraftsNoData;

                    case FeedNotificationType.AppointmentNoData:
                        return StringResources_Business.Feed_AppointmentNoData;

                    case FeedNotificationType.OrdersNoData:
                        return StringResources_Business.Feed_OrdersNoData;

                    case FeedNotificationType.AllNoData:
                        return StringResources.Feed_YouHaveNoFeeds;

                    // None and the banner types land here and get an empty text.
                    default:
                        return string.Empty;
                }
            }
        }

        public override async Task LoadFeed()
        {
            // An unreachable host ends the load at once, before the indicator is shown or any
            // flags change.
            if (!CheckHostReachability())
            {
                return;
            }

            // Marks data as not loaded while the request runs; DataLoaded is called near the end
            // of the success path and the failure path alike.
            IsDataLoaded = false;
            ShowIndicator(StringResources.Loading);

            // Counters are refreshed before the page request, so the provider's type lists match
            // the current counts when options are built afterwards.
            await UpdateActualFeedTypes();

            var feedResult = await _feedContentProvider.GetFeeds(
                COUNT_PER_PAGE, null, null, CurrentFilter, SearchText, 
                forceUpdate: false, unread:ViewOnlyUnread, orderIds: _orderPaymentsFilter);
            // On a bad response the else branch marks the data as not updated; the lambda handed
            // to CheckServiceResponse starts a fresh LoadFeed.
            if(CheckServiceResponse(
                feedResult,
                () =>
                {
                    LoadFeed();
                }, CommonStrings.ServiceNotAvailable_Feed))
            {
                Mvx.Trace($"Feed items loaded with filter {CurrentFilter}");
                // The whole collection is replaced with decorated items rather than appended to,
                // so anything loaded before is dropped.
                FeedItems =
                    feedResult.Data.Items.Select(x => new FeedItemDecor(x))
                        .ToObservableCollection();
                HideBlockingPopup();

                // An empty unread-only view without a search switches to all items and reloads;
                // the nested call does the counter, indicator and banner work itself, hence the
                // return, and it cannot loop again because ViewOnlyUnread is now false.
                if (ViewOnlyUnread && FeedItems.Any() == false && !SearchText.HasValue())
                {
                    // нет непрочитанных уведомлений. Показать все
                    ViewOnlyUnread = false;
                    await LoadFeed();
                    return;
                }
                else
                {
                    _dataUpdated = true;
                }
            }
            else
            {
                _dataUpdated = false;
            }

            // The unread counter reload is forced only while Settings.NeedFeedUpdate is set.
            await LoadUnreadCounter(Settings.NeedFeedUpdate);

            HideIndicator();
            // When opened from support the flag is left set, so a later load still forces the
            // counter refresh.
            if (!_isFromSupport)
            {
                Settings.NeedFeedUpdate = false;
            }
            RaisePropertyChanged(() => CanLoadMore);
            DataLoaded();

            // Banner properties are raised last, after the list and loaded state are final.
            RaiseBannerProperties();
        }

        /// <summary>
        /// Counts come from a forced GetFeedCounters call; only types with Total above zero become
        /// supported, and FeedItemSupport is never added to the unread list. E.g. Geps 3,
        /// FeedItemSupport 2, Orders 0 with filter Orders gives supported [Geps, FeedItemSupport,
        /// Orders] and unread [Geps]. A null, errored or counter-less response leaves both provider
        /// arrays as they were.
        /// </summary>
        private async Task UpdateActualFeedTypes()
        {
            var feedCounters = await Mvx.Resolve<IFeedContentProvider>().GetFeedCounters(forceUpdate:true);

            List<FeedType> feedTypes = new List<FeedType>();
            List<FeedType> feedTypesUnread = new List<FeedType>();

            if (feedCounters?.Data != null && feedCounters.Data.Counter != null && !feedCounters.HasError)
            {
                foreach (var counter in feedCounters.Data.Counter)
                {
                    if (counter.Total > 0)
                    {
                        feedTypes.Add(counter.Type);

                        if (counter.Type != FeedType.FeedItemSupport)
                        {
                            feedTypesUnread.Add(counter.Type);
                        }
                    }
                }
                
                // предыдуший фильтр внезапно ноль (всё удалили) - добавить
                feedTypes.Add(CurrentFilter);

                _feedContentProvider.SUPPORTED_FEED_TYPES = feedTypes.ToArray();
                _feedContentProvider.UNREAD_FEED_TYPES = feedTypesUnread.ToArray();
            }
        }

        /// <summary>
        /// Taps are ignored while busy, and types without a case do nothing. The debts banner
        /// reports a metrics event before opening debts, and both support cases open support with
        /// empty text.
        /// </summary>
        protected override void	DoSelectNotificationCommand()
        {
            if (IsBusy)
            {
                return;
            }

            switch (NotificationType)
            {
                case FeedNotificationType.PaymentNoData:
                    ShowViewModel<DebtsViewModel>();
                    break;
                case FeedNotificationType.BannerWriteToSupport:
                case FeedNotificationType.FeedbackNoData:
                    DoWriteToSupportCommand(string.Empty);
                    break;
                case FeedNotificationType.BannerHasUnpaidDebts:
                    Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.FeedDebtsBannerClick);

                    ShowViewModel<DebtsViewModel>();

                    break;
            }
        }

        protected override void	DoCloseThisCommand()
        {
            // Closes this screen first, then navigates to the root screen.
            Close(this);
            ShowViewModel<RootViewModel>();
        }

        protected override void DoSelectFeedItemCommand(FeedItemDecor feedItemDecor)
        {
            // Ignores item taps while busy; otherwise the base handling applies unchanged.
            if (IsBusy)
            {
                return;
            }

            base.DoSelectFeedItemCommand(feedItemDecor);
        }

        /// <summary>
        /// Cancel raises DeleteRestore with false. If ExtId does not parse as a long, nothing is
        /// deleted and DeleteRestore is not raised. Geps items go to DeleteThread, all other types
        /// to DeleteOrder_V3.
        /// </summary>
        protected override void DoDeleteItemCommand(FeedItemDecor entityToDelete)
        {
            Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
            {
                Message = StringResources.Orders_WantToDeleteOrder,
                OkText = StringResources.Delete,
                CancelText = StringResources.Cancel,
                OnAction = async (c) =>
                {
                    if (!c)
                    {
                        DeleteRestore?.Invoke(this, false);
                        return;
                    }

                    long id;
                    if (long.TryParse(entityToDelete.Entity.ExtId, out id))
                    {
                        if (entityToDelete.FeedType == FeedType.Geps)
                        {
                            var responseGeps = await Mvx.Resolve<IGepsContentProvider>().DeleteThread(id);

                            // After a successful delete, counters are refreshed so filter options
                            // and badges drop types that became empty.
                            if (CheckServiceResponse(responseGeps, false))
                            {
                                // Обновить бадж и счетчики
                                await UpdateActualFeedTypes();

                                // Only drafts are removed from the local list here; other items
                                // stay in FeedItems.
                                if (entityToDelete.IsDraft)
                                {
                                    FeedItems.Remove(entityToDelete);
                                    RaisePropertyChanged(() => FeedItems);
                                    // When the last item goes, banner properties are raised again
                                    // because disclaimer visibility depends on an empty list.
                                    if (FeedItems.Count == 0)
                                    {
                                        RaiseBannerProperties();
                                    }
                                    // The unread counter is reloaded with a forced refresh after a
                                    // draft is removed.
                                    await LoadUnreadCounter(true);
                                }
                            }
                        }
                        else
                        {
                            var response = await Mvx.Resolve<IOrderContentProvider>()
                                .DeleteOrder_V3(id);
                            if (CheckServiceResponse(response, false))
                            {
                                // Обновить бадж и счетчики
                                await UpdateActualFeedTypes();

                                if (entityToDelete.IsDraft)
                                {
                                    FeedItems.Remove(entityToDelete);
                                    RaisePropertyChanged(() => FeedItems);
                                    if (FeedItems.Count == 0)
                                    {
                                        RaiseBannerProperties();
                                    }
                                    await LoadUnreadCounter(true);
                                }
                            }
                        }

                        // Raised with true whenever the id parsed, whatever the service response
                        // was.
                        DeleteRestore?.Invoke(this, true);
                    }
                }
            });
        }
	}
}
