/*
 * Adds business-only features to the fine details screen: source visibility, receipt download, an
 * appeal link and bundle persistence. GetTicketCommand calls DoGetTicketCommandAsync, which runs
 * GetChargePdf. That method first loads payment info for the fine's FkNumber into BillDetails and
 * then requests the receipt PDF. The outcome is raised through TicketMvxInteraction for the view
 * to act on. Fine and Fio are written to the bundle as strings and read back on restore, with the
 * fine re-wrapped in GibddFineDecor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Hints;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities.TargetPlatform;
using Newtonsoft.Json;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Entities.Informers;

namespace SolnoLor.Common.Business.ViewModels.CustomServices
{
	/// <summary>
	/// Payload for the view; when Result is false, Ticket is null.
	/// </summary>
	public class TicketInteraction
	{
		public bool Result { get; set; }
		public File Ticket { get; set; }
	}

	public class GibddFineDetailsViewModel_Business : GibddFineDetailsViewModel
	{
		#region Constructors

		public GibddFineDetailsViewModel_Business(
			IYandexContentProvider yandexContentProvider,
			IGepsContentProvider gepsContentProvider,
			InformersContainer informersContainer,
			IQuizContentProvider quizContentProvider,
			IPaymentContentProvider paymentContentProvider,
			PhotoContainer photoContainer)
			: base(yandexContentProvider,
				  gepsContentProvider,
				  informersContainer,
				  quizContentProvider,
				  photoContainer)
		{
			_paymentContentProvider = paymentContentProvider;
		}

		#endregion

		#region Properties

		public bool ViolationSourceVisible
		{
			get { return Fine != null && Fine.SourceInfoVisible; }
		}

		public bool IsGetTicket
		{
			// True only if both paid flags are false and an FK number exists, e.g. IsPaid false,
			// IsPaidGibdd false and FkNumber "123".
			get { return Fine != null && !Fine.IsPaid && (!Fine.IsPaidGibdd && Fine.FkNumber.HasValue()); }
		}

		public bool IsGibddAppealVisible
		{
			// Shown when Fine.IsPaid is true while Fine.IsPaidGibdd is still false.
			get { return Fine != null && !Fine.IsPaidGibdd && Fine.IsPaid; }
		}

		public ICommand GoToGibddCommand
		{
			get
			{
				// Commands are created on first access and reused afterwards.
				_goToGibddCommand = _goToGibddCommand ?? new MvxCommand(DoGoToGibddCommand);
				return _goToGibddCommand;
			}
		}

		public ICommand GetTicketCommand
		{
			get
			{
				_getTicketCommand = _getTicketCommand ?? new MvxAsyncCommand(DoGetTicketCommandAsync);
				return _getTicketCommand;
			}
		}

		public IMvxInteraction<TicketInteraction> TicketMvxInteraction
		{
			get { return _interaction; }
		}

		private void DoGoToGibddCommand()
		{
			ReportMetricaEvent(MetrikaEvents.GoToGibdd);
			Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage("http://www.gibdd.ru/letter/");
		}

		private async Task DoGetTicketCommandAsync()
		{
			ReportMetricaEvent(MetrikaEvents.AutoDebDetailsOpen, MetrikaEvents.Params.ReceiptDownload, MetrikaEvents.Params.Parametr);
			// The view is always notified, with Result false when no PDF could be obtained.
			var file = await GetChargePdf();

			_interaction.Raise(file != null
				? new TicketInteraction { Result = true, Ticket = file }
				: new TicketInteraction { Result = false });
		}

		#endregion

		#region Methods

		public BillDetails BillDetails
		{
			get { return _billDetails; }
			set
			{
				_billDetails = value;
				RaisePropertyChanged(() => BillDetails);
			}
		}

		private async Task LoadBillInfo()
		{
			var response = await _paymentContentProvider.GetInfoAsync(Fine.FkNumber,PaymentInfoUIMode.UI_Normal);
			// Bind runs ProcessPaymentInfo only on the successful content from GetInfoAsync.
			var billResponse = response.State
									   .FromSuccessGeneric(response.Content)
									   .Bind(_ => _paymentContentProvider.ProcessPaymentInfo(_));

			// A failed payment-info request or one without content leaves BillDetails null.
			if (billResponse?.Content == null)
			{
				BillDetails = null;
				return;
			}
			BillDetails = billResponse.Content.BillDetails;
			// The bill amount is replaced by the fine total; decimal.Parse uses the current
			// culture and throws on non-numeric text, e.g. "500" gives 500.
			BillDetails.Amount = decimal.Parse(Fine.TotalAmount);

			var supplierBillIdItem = billResponse.Content.BillDetails.Attributes.Attributes.FirstOrDefault(x => x?.Name == "isGibddOldBill");

			if (supplierBillIdItem != null)
				BillDetails.Attributes.Attributes.Add(supplierBillIdItem);
		}

		public async Task<File> GetChargePdf()
		{
			await LoadBillInfo();
			if (BillDetails == null)
				return null;

			// определяем нужен ли токен при формировании pdf
			var paymentAttribute = BillDetails.Attributes.Attributes.FirstOrDefault(x => x?.Name == "isGibddOldBill");
			var response = await _paymentContentProvider.GetChargeReceiptPdfAsync(Fine.FkNumber, 1, paymentAttribute != null);
			// A response without content yields null, which DoGetTicketCommandAsync reports as a
			// failure.
			return response.Content != null ? new File(response.Content.FileRaw) : null;
		}

		protected override void ReloadFromBundle(IMvxBundle state)
		{
			base.ReloadFromBundle(state);

			// Reads the "fio" and "fine" keys written by SaveStateToBundle.
			Fio = state.Data["fio"];
			var fineStr = state.Data["fine"];

			// The JSON holds a plain GibddFine, so it is wrapped in GibddFineDecor again.
			Fine = new GibddFineDecor(Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<GibddFine>(fineStr));
		}

		protected override void SaveStateToBundle(IMvxBundle bundle)
		{
			base.SaveStateToBundle(bundle);

			bundle.Data["fio"] = Fio;
			bundle.Data["fine"] = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(Fine);
		}

		private void CloseView()
		{
			Close(this);
		}

		/// <summary>
		/// With true, WinRT and Droid set the Gibdd debts filter and navigate back to an existing
		/// DebtsViewModel; other platforms open a new DebtsViewModel with fixed parameters. With
		/// false, the screen closes.
		/// </summary>
		private void GoToDebts(bool goToDebts)
		{
			const bool onlyDebts = false;

			if (goToDebts)
			{
				if (Mvx.Resolve<ITargetPlatform>().Platform == Utilities.TargetPlatform.Platform.WinRT ||
					Mvx.Resolve<ITargetPlatform>().Platform == Utilities.TargetPlatform.Platform.Droid)
				{
					Settings.ChangeDebtsFilter = DebtType.Gibdd;
					ChangePresentation(new BackNavigationHint
					{
						ViewModelTypes = new List<Type> { typeof(DebtsViewModel) }
					});
					return;
				}

				ShowViewModel<DebtsViewModel>(new { selectedDebtType = 12, debtTypeName = "Fssp", onlyDebts });
				return;
			}

			Close(this);
		}


		private MvxAsyncCommand _getTicketCommand;
		private MvxCommand _goToGibddCommand;
		private readonly IPaymentContentProvider _paymentContentProvider;
		private BillDetails _billDetails;
		/// <summary>
		/// A single interaction instance, exposed by TicketMvxInteraction, so the view subscribes
		/// once.
		/// </summary>
		private readonly MvxInteraction<TicketInteraction> _interaction = new MvxInteraction<TicketInteraction>();

		#endregion
	}
}
