/*
 * Backs a screen that shows the message exchange for one order and sends new messages to it. Init
 * stores the order id and a sending flag before ViewLoaded runs. ViewLoaded fetches the order's
 * messages, marks the order read, wraps each message in a TextMessageDecor and flags the first
 * unread incoming one. Sending posts NewMessage and appends a local copy to InteractionMessages,
 * which is removed again if the service response check fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Entities.Orders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Orders;
using SolnoLor.Common.Extensions;
using System.Collections.ObjectModel;
using SolnoLor.Utilities;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Common.ViewModels.Orders
{
	public class OrderInteractionViewModel : BusyCapableViewModel
	{
		private readonly IOrderContentProvider _orderContentProvider;

		private MvxCommand _sendInteractionCommand;
		private string _newMessage;
		private ObservableCollection<TextMessageDecor> _interactionMessages = new ObservableCollection<TextMessageDecor>();
		private long _orderId;
		private bool _allowedSendingMessages;

		public OrderInteractionViewModel(IOrderContentProvider orderContentProvider)
		{
			_orderContentProvider = orderContentProvider;
		}

		#region Public Properties

		public ICommand SendInteractionCommand
		{
			get
			{
				// Created on first access and reused, so every binding gets the same command
				// instance.
				_sendInteractionCommand = _sendInteractionCommand ?? new MvxCommand(DoSendInteractionCommand);
				return _sendInteractionCommand;
			}
		}

		public bool CanSendInteraction
		{
			get { return !string.IsNullOrWhiteSpace(NewMessage); }
		}

		public string NewMessage
		{
			get { return _newMessage; }
			private set
			{
				_newMessage = value;
				RaisePropertyChanged(() => NewMessage);
				// CanSendInteraction is derived from NewMessage, so its change is raised too;
				// whitespace-only text such as "  " yields false.
				RaisePropertyChanged(() => CanSendInteraction);
			}
		}

		public ObservableCollection<TextMessageDecor> InteractionMessages
		{
			get { return _interactionMessages; }
			private set
			{
				_interactionMessages = value;
				RaisePropertyChanged(() => InteractionMessages);
			}
		}

		public bool AllowedSendingMessages
		{
			get { return _allowedSendingMessages; }
		}

		public override string PageTitle
		{
			get { return StringResources.OrderInteraction_PageTitle; }
		}

		#endregion

		#region Public Methods

		public void Init(
		    long orderId,
		    bool allowedSendingMessages)
		{
			// Must run before ViewLoaded, because LoadData and sending both read _orderId.
			_orderId = orderId;
			_allowedSendingMessages = allowedSendingMessages;
		}

		public override void ViewLoaded()
		{
			base.ViewLoaded();

			LoadData();
		}

		#endregion

		#region Private Methods

		private async void LoadData()
		{
			ShowIndicator();
			// Both checks are handed ViewLoaded, which leads back into LoadData.
			if (CheckHostReachability(ViewLoaded))
			{
				var interactionResponse = await _orderContentProvider.GetOrderInteractions(_orderId);
				await _orderContentProvider.MarkAsRead(_orderId);
				if (CheckServiceResponse(interactionResponse, ViewLoaded, CommonStrings.ServiceNotAvailable_OrderDetails) &&
				    interactionResponse.Data.TextMessages != null)
				{
					var list = interactionResponse.Data.TextMessages.Select(x => new TextMessageDecor(x)).ToList();
					// Only the earliest unread incoming message in service order gets IsFirstNew;
					// for read, unread-incoming, unread-incoming, only the second item is marked.
					if (list.Any(x => !x.IsRead && x.IsIncoming))
					{
						list.First(x => !x.IsRead && x.IsIncoming).IsFirstNew = true;
					}
					// A new collection replaces the old one, so the setter raises the change for
					// the whole list.
					InteractionMessages = list.ToObservableCollection();
				}
			}
			HideIndicator();
		}

		private async void DoSendInteractionCommand()
		{
			base.ViewLoaded();
			ShowIndicator();

			var response = await _orderContentProvider.SendInteraction(_orderId, NewMessage);
			var message = new TextMessageDecor
			{
				Comment = NewMessage,
				Date = DateTime.UtcNow.ToLocalTime()
			};
			// Any first-new marker is cleared before the sent message is appended.
			foreach (var messageView in InteractionMessages)
			{
				if (messageView.IsFirstNew)
				{
					messageView.IsFirstNew = false;
				}
			}
			// The message is shown before the result is known; on success IsSent is set and the
			// draft cleared, otherwise the message is taken back out.
			InteractionMessages.Add(message);

			if (CheckServiceResponse(response))
			{
				message.IsSent = true;
				NewMessage = string.Empty;
			}
			else
			{
				InteractionMessages.Remove(message);
			}
			RaisePropertyChanged(() => InteractionMessages);
			HideIndicator();
		}


		#endregion
	}
}
