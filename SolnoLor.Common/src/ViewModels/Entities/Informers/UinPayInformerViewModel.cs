/*
 * A pay-by-receipt tile that needs no loaded data. Its sort index, visibility, Status and info
 * text are fixed, so it never subscribes to the provider. The optional provider is only handed to
 * the base class. Selecting the tile reports a metrics event and then opens UINPaymentViewModel.
 */
using SolnoLor.Common.ViewModels.CustomServices;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Utilities.Interfaces;
using System.Threading.Tasks;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
	public class UinPayInformerViewModel : InformerEntityViewModel
	{
		public UinPayInformerViewModel(InformersDataProvider informersDataProvider = null) : base(informersDataProvider)
		{

		}

		public override int SortIndex
		{
			get { return 50; }
		}

		public override bool IsVisible
		{
			get { return true; }
		}

		public override string Title
		{
			get { return StringResources.PayByQuitance; }
		}

		public override DebtType InformerType
		{
			get { return DebtType.Uin; }
		}

		public override ServiceInformerStatus Status
		{
			get { return ServiceInformerStatus.Ok; }
		}

		public override string InfoString
		{
			get
			{
				return StringResources.Informers_UinQrCode;
			}
		}

		public override void InformerSelect(bool withFilter = true)
		{
			Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.NavigatedByInformerUIN);
			// Navigation happens after the metrics event has been reported.
			ShowViewModel<UINPaymentViewModel>();
		}
        

		public override async Task<bool> CheckNotActive()
		{
			// Returns true unconditionally.
			return true;
		}
	}



}
