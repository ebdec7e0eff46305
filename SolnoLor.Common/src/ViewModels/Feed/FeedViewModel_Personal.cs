/*
 * Specializes the feed screen for the personal build. It decides whether any informer still holds
 * unpaid debts, routes each feed notification type to its target screen, and deletes drafts or
 * feedback threads after the user confirms. Deletion calls either the Geps or the order content
 * provider. It then removes the item from the local feed only for successful draft deletions,
 * refreshes the banners when the list becomes empty, and reloads the unread counter. The outcome
 * is signalled to the view through DeleteRestore.
 */
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Geps;
using System.Linq;
using SolnoLor.Entities.Feed;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.Services;
using System;
using SolnoLor.Utilities.Interfaces;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Base;
using Acr.UserDialogs;

namespace SolnoLor.Common.ViewModels.Feed
{
	public class FeedViewModel_Personal : FeedViewModel
	{
		#region Constructor

		public FeedViewModel_Personal(IFeedContentProvider feedContentProvider, 
			IGepsContentProvider gepsContentProvider, 
			IMvxMessenger messenger, 
			ICommonObjectsService commonObjectsService)
			: base(feedContentProvider, gepsContentProvider, messenger, commonObjectsService)
		{ }

		#endregion

		#region Methods

		protected override bool CheckUnpaidDebs()
		{
			// The cast yields null when the registered container is not the personal variant, and
			// the null-conditional chain then makes every branch false.
			var vm = Mvx.Resolve<InformersContainer>() as InformersContainer_Personal;
			// Any tax debt counts. A Gibdd or Judicial debt counts when it is NotPaid or when its
			// FkNumber is not in SessionPaidDebtUins; for example, a Paid debt missing from that
			// set still counts.
			return (vm?.Tax?.Debts?.Any() == true)
				   || (vm?.Gibdd?.Debts?.Any(d => d.Status == DebtStatus.NotPaid
													|| !Settings.SessionPaidDebtUins.Contains(d.FkNumber)) == true)
				   || (vm?.Judicial?.Debts?.Any(d => d.Status == DebtStatus.NotPaid
													 || !Settings.SessionPaidDebtUins.Contains(d.FkNumber)) == true);
		}

		protected override void DoSelectNotificationCommand()
		{
			// Notification types not listed here do nothing.
			switch (NotificationType)
			{
				case FeedNotificationType.BannerGepsOnlineDelivery:
				case FeedNotificationType.GepsOnlineDelivery:
					ShowViewModel<MailSettingsViewModel>();
					break;
				case FeedNotificationType.BannerGepsUserLevel0:
				case FeedNotificationType.GepsUserLevel0:
					ShowViewModel<VerificationPassportViewModel>();
					break;
				case FeedNotificationType.BannerGepsUserLevel1:
				case FeedNotificationType.GepsUserLevel1:
					ShowViewModel<Map.MapViewModel>();
					break;
				case FeedNotificationType.BannerHasUnpaidDebts:
					Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.FeedDebtsBannerClick);

					ShowViewModel<DebtsViewModel>();
					break;
				case FeedNotificationType.DraftsNoData:
				case FeedNotificationType.AppointmentNoData:
				case FeedNotificationType.OrdersNoData:
					ShowViewModel<OnlineServicesCatalogViewModel>();
					break;
				case FeedNotificationType.PaymentNoData:
					ShowViewModel<DebtsViewModel>();
					break;
				case FeedNotificationType.BannerWriteToSupport:
				case FeedNotificationType.FeedbackNoData:
					DoWriteToSupportCommand(string.Empty);
					break;
			}
		}
		protected override void DoDeleteItemCommand(FeedItemDecor entityToDelete)
		{
			Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
			{
				Message = StringResources.Orders_WantToDeleteOrder,
				OkText = StringResources.Delete,
				CancelText = StringResources.Cancel,
				OnAction = async c =>
				{
					// On cancel, DeleteRestore(false) tells the view to restore the item.
					if (!c)
					{
						DeleteRestore?.Invoke(this, false);
						return;
					}
					long orderId;
					// A non-numeric ExtId ends the action without a request and without a
					// DeleteRestore call.
					if (!long.TryParse(entityToDelete.Entity.ExtId, out orderId))
					{
						return;
					}

					BaseServiceResponse response;
					// Feedback communications are deleted as Geps threads, and every other feed
					// type as an order, using the same parsed id.
					if (entityToDelete.FeedType == FeedType.FeedbackCommunication)
					{
						response = await Mvx.Resolve<IGepsContentProvider>().DeleteThread(orderId);
					}
					else
					{
						response = await Mvx.Resolve<IOrderContentProvider>().DeleteOrder(orderId);
					}

					// The item leaves the local list only when the response passes
					// CheckServiceResponse and the item is a draft.
					if (CheckServiceResponse(response) && entityToDelete.IsDraft)
					{
						_feedItems.Remove(entityToDelete);
						RaisePropertyChanged(() => FeedItems);
						// The banners depend on the list being empty, so they are refreshed when
						// the last item is removed.
						if(_feedItems.Count == 0)
						{
							RaiseBannerProperties();
						}

						await LoadUnreadCounter();
					}

                    // Raised with true whether or not the request succeeded.
                    DeleteRestore?.Invoke(this, true);
				}
			});
		}

        #endregion
    }
}
