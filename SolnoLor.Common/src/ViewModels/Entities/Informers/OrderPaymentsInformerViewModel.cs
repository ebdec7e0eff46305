/*
 * Drives the order-payments tile among the informer cards. With a shared InformersDataProvider it
 * subscribes to both load events. The full load sets Status and turns the state-duty section into
 * groups and debts through InformersStateFeeDecor. The short load sets StatusLite on error or
 * passes the section to the base short handler, and it decides visibility. The card then starts
 * hidden and shows only after a short load with a non-zero state-duty total. Built without a
 * provider, its visibility flag starts true and it is filled through the summary overload of
 * SetResponse.
 */
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Informers;
using System;
using System.Threading.Tasks;
using SolnoLor.Entities;
using SolnoLor.Entities.Orders;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
	public class OrderPaymentsInformerViewModel : InformerEntityViewModel
	{
		private InformerSection<StateDutyDebt> _response;
		private bool _isVisible = true;

		/// <summary>
		/// For a card that is loaded on its own rather than through the shared data provider.
		/// </summary>
		public OrderPaymentsInformerViewModel()
		{
		}

		public OrderPaymentsInformerViewModel(InformersDataProvider informersDataProvider) : base(informersDataProvider)
		{
			informersDataProvider.DataLoaded += DataLoaded;
			informersDataProvider.DataLoadedShort += DataLoadedShort;
			// Hidden until a short load reports a non-zero state-duty total.
			_isVisible = false;
		}

		public InformerSection<StateDutyDebt> Response
		{
			get { return _response; }
			protected set { _response = value; }
		}

		private void DataLoaded(object sender, BaseServiceResponse<InformersCommonResponse> e)
		{
			bool isFromCache = ((InformersDataProvider) sender)._isFromLocalCache;
			// && binds tighter than ||, so this reads: the provider's last call failed and the
			// data came from the local cache, or this response failed. Otherwise e.Data is read
			// without a null check.
			if (((InformersDataProvider) sender)._isLastHasError &&
				isFromCache ||
				e.HasError)
			{
				Status = ServiceInformerStatus.Error;
			}
			else
			{
				SetResponse(e.Data.StateDuty);
				Status = ServiceInformerStatus.Ok;
			}
		}

		private void DataLoadedShort(object sender, BaseServiceResponse<InformerShortResponse> e)
		{
			// Reset on every short load, so an error or a missing section leaves the card hidden.
			_isVisible = false;

			if (e.HasError || e.Data != null && e.Data.HasError)
			{
				Error error = e.HasError ? e.Error : e.Data.Error;
				// Error code "6001" marks the informer as not active. Any other code marks a plain
				// error.
				StatusLite = string.Equals("6001",error.Code) ? ServiceInformerStatus.NotActive : ServiceInformerStatus.Error;
				return;
			}

			HandleDataLoadedShort(e.Data?.Result?.StateDuty);
			if (e.Data?.Result?.StateDuty != null) {
				// Example: a total of 0 keeps the card hidden, while 250 shows it.
				_isVisible = e.Data.Result.StateDuty.Total != 0;
			}
		}

		public override int SortIndex
		{
            get {
                // Cards with no short result, a zero amount or a pending informer order reset sort
                // at 51, after cards with an amount, which sort at 1.
                return (ShortResult == null || Math.Abs(ShortResult.Amount) < double.Epsilon || Helpers.Settings.NeedResetInformersOrder) ? 51 : 1;
			}
		}

        public override bool IsVisible {
            get {
                // A pending informer order reset hides the card whatever data was loaded.
                return !Helpers.Settings.NeedResetInformersOrder && _isVisible;
            }
        }

        public override string Title {
			get {
				return StringResources.PayOrderPayment;
			}
		}

		public override DebtType InformerType {
			get { return DebtType.OrderPayments; }
		}

		public override async Task<bool> CheckNotActive()
		{
			// Returns true with no profile check for this card.
			return true;
		}

		public void SetResponse(InformerSection<StateDutyDebt> response)
		{
			try
			{
				Response = response;
				if (Response != null)
				{
					// The decor splits the section into groups and debts. Change notification is
					// raised for Debts only.
					var decor = new InformersStateFeeDecor(response);
					_groups = decor.Groups;
					_debts = decor.Debts;
					RaisePropertyChanged(() => Debts);
				}
				else
				{
					ResetData();
				}
			}
			catch (Exception)
			{
				// A failure here is only traced, and Response keeps the new value because it is
				// assigned first.
				MvvmCross.Platform.Mvx.Trace("Unable validate informer");
			}
		}

		/// <summary>
		/// Fills the tile from the order payments summary: the total to pay and, when it differs, the
		/// total before the discount.
		/// </summary>
		public void SetResponse(OrderPaymentsShortInfoResponse response)
		{
			// HasDiscount goes first, because the OriginalTotal getter reads it.
			HasDiscount = response.OriginalTotal != response.TotalSum;
			// Example: original 1200 and total 1000 set HasDiscount, while equal sums clear it.
			Total = response.TotalSum;
			OriginalTotal = response.OriginalTotal;
		}
	}
}
