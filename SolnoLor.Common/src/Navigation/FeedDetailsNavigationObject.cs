/*
 * Opens the detail screen for a tapped feed item, choosing the target view model by the item's
 * FeedType and passing ids and status as navigation parameters. Most types navigate at once.
 * Orders first fetch details under a busy indicator, publish an UpdateFeedItemMessage, and then go
 * to CheckFormServiceAvailable, which either opens the matching catalog service through Navigator
 * or offers to open the portal in a browser. The view model used for indicators and response
 * checks is captured once, at construction, from ICurrentViewModelPlugin.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Messages;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Common.ViewModels.Payments;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Feed;
using Acr.UserDialogs;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Navigation
{
	public class FeedDetailsNavigationObject : MvxNavigatingObject, INavigationObject<FeedItemDecor>
	{
		private IMvxMessenger _messenger;
		private readonly IFeedContentProvider _feedContentProvider;
		private BusyCapableViewModel _viewModel;

		public FeedDetailsNavigationObject(
			IMvxMessenger messenger,
			IFeedContentProvider feedContentProvider)
		{
			_messenger = messenger;
			_feedContentProvider = feedContentProvider;
			// Read once here, so every Navigate call on this instance uses the view model that was
			// current when the object was built.
			_viewModel = Mvx.Resolve<ICurrentViewModelPlugin>().ViewModel;
		}

		public async Task Navigate(FeedItemDecor item, Dictionary<string, string> additionalParams = null)
		{
			// No feed type navigates without a captured view model.
			if (_viewModel == null)
			{
				Mvx.Error("Navigation error. No top ViewModel specified.");
				return;
			}

			// Set before the switch, so the flag is raised for every item type, including
			// unsupported ones and orders whose details fail to load.
			Settings.NeedFeedUpdate = true;

			switch (item.FeedType)
			{
				case FeedType.Appointment:
					// requestedViewModel is the calling view model's class name, e.g.
					// FeedViewModel.
					ShowViewModel<AppointmentDetailsViewModel>(new
					{
						feedId = item.Entity.Id.ToString(),
						listStatus = (int)item.Status,
						requestedViewModel = _viewModel.GetType().Name
					});
					break;
				case FeedType.Order:
					// Only the order branch awaits a network call, so only it shows the busy
					// indicator.
					_viewModel.ShowIndicator(StringResources.Loading);
					var detailsResponse = await Mvx.Resolve<IFeedContentProvider>().GetFeedItemDetails(item.Entity.Id.ToString());
					_viewModel.HideIndicator();

					// When the check fails or the details hold no Order, nothing more happens for
					// this item: no message, no service lookup.
					if (_viewModel.CheckServiceResponse(detailsResponse, false) && detailsResponse.Data.Detail?.Order != null)
					{
						if (_viewModel is FeedViewModel)
						{
							// Only the feed list refreshes its unread counter here; other calling
							// view models skip it.
							await ((FeedViewModel)_viewModel).LoadUnreadCounter(true);
						}

						_messenger.Publish(new UpdateFeedItemMessage(this, item.Entity.Id.ToString()));
						if (item.Status > FeedStatus.NotApplicable && detailsResponse != null && detailsResponse.Data != null
							&& detailsResponse.Data.Status != item.Status)
						{
							Settings.NeedFeedUpdate = true;
						}

						if (detailsResponse?.Data?.Detail?.Order != null)
						{
							// A null ReestrId becomes 0 and a null OrderId an empty string;
							// SrcSystem equal to FG-FED marks an old-portal order, which always
							// ends in the browser prompt rather than in-app navigation.
							await CheckFormServiceAvailable(detailsResponse.Data.Detail.Order.ReestrId ?? 0,
								detailsResponse.Data.Detail.Order.EserviceId,
								detailsResponse.Data.Detail.Order.OrderId?.ToString() ?? string.Empty,
								detailsResponse.Data.Detail.Order.SrcSystem == "FG-FED"
								);
						}
					}
					break;
				// Order2 and Order3 share one detail screen, keyed by the entity's ExtId as
				// orderId.
				case FeedType.Order2:
				case FeedType.Order3:
					ShowViewModel<OrderDetailsViewModel>(new
					{
						orderId = item.Entity.ExtId,
						feedId = item.Entity.Id.ToString(),
						listStatus = (int)item.Status
					});
					break;
				case FeedType.Invoice:
					ShowViewModel<PaymentDetailsViewModel>(new
					{
						feedItemId = item.Entity.Id,
						status = (int)item.Status
					});
					break;
				// Smev, SmevOld and Message2 all open support message details with ExtId as
				// messageId; Message instead opens a thread screen with ExtId as threadId.
				case FeedType.Smev:
				case FeedType.SmevOld:
				case FeedType.Message2:
					ShowViewModel<SupportMessageDetailsViewModel>(new
					{
						messageId = item.Entity.ExtId,
						feedId = item.Entity.Id
					});
					break;
				case FeedType.Message:
					ShowViewModel<GepsMessageDetailsViewModel>(new
					{
						threadId = item.Entity.ExtId,
						status = (int)item.Status,
						feedItemId = item.Entity.Id.ToString()
					});
					break;
				default:
					// Unknown types are only traced; no screen opens and nothing is thrown.
					Mvx.Trace(MvxTraceLevel.Error, "FeedType unsupported.\r\nSee FeedViewModel.DoSelectFeedItemCommand(...)");
					break;
			}
		}

		/// <summary>
		/// Looks up the catalog service whose target id is reestrId as text, e.g. "0" for a missing
		/// id. Returns true after navigating to it; otherwise shows a confirm dialog and returns
		/// false at once, without waiting for the answer. Navigate ignores the result.
		/// </summary>
		private async Task<bool> CheckFormServiceAvailable(long reestrId, string formMnemonic, string orderId, bool isOldPortal = false)
		{
			var container = Mvx.Resolve<CatalogServicesContainer>();
			await container.LoadCatalog();
			var availableService = container.GetServiceByTargetId(reestrId.ToString());

			if (availableService != null && !isOldPortal)
			{
				// Goes through Navigator.NavigateService with orderId as the only extra parameter.
				Navigator.Instance.NavigateService(availableService, new Dictionary<string, string> { { "orderId", orderId } });
				return true;
			}
			Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
			{
				CancelText = StringResources.Cancel,
				Message = StringResources.OnlineServices_ServiceNonAvailableOnMobile,
				OkText = StringResources.GoTo,
				OnAction = ok =>
				{
					// Only the OK choice opens BetaPortalUrl through the web browser task; cancel
					// does nothing.
					if (ok)
						Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(RequestUrls.BetaPortalUrl);
				},
			});
			return false;
		}
	}
}
