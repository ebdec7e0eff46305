/*
 * Drives the tax-debt tile from the shared InformersDataProvider's full and short load events. On
 * success the full load turns the Zendatra section into groups and debts through
 * InformersZendatraDecor. The short load sets StatusLite on error or passes the section to the
 * base short handler. CheckNotActive reads the personal profile and records whether an INN is
 * present and whether the profile is lite. It reports the card as not active when the INN is
 * missing. Unlike the order-payments card, it is always visible.
 */
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Informers;
using System;
using System.Threading.Tasks;
using SolnoLor.Entities;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
	public class TaxInformerViewModel : InformerEntityViewModel
	{
		private bool _isLiteProfile;
		private bool _noInn;

		public TaxInformerViewModel(InformersDataProvider informersDataProvider) : base(informersDataProvider)
		{
			informersDataProvider.DataLoaded += DataLoaded;
			informersDataProvider.DataLoadedShort += DataLoadedShort;
		}

		private void DataLoaded(object sender, BaseServiceResponse<InformersCommonResponse> e)
		{
			bool isFromCache = ((InformersDataProvider) sender)._isFromLocalCache;
			// && binds tighter than ||, so this reads: the last call failed and the data came from
			// cache, or this response failed.
			if (((InformersDataProvider) sender)._isLastHasError &&
				isFromCache ||
				e.HasError)
			{
				Status = ServiceInformerStatus.Error;
			}
			else
			{
				SetResponse(e.Data.Zendatra);
				Status = ServiceInformerStatus.Ok;
			}
		}

		private void DataLoadedShort(object sender, BaseServiceResponse<InformerShortResponse> e)
		{
			if (e.HasError || e.Data != null && e.Data.HasError)
			{
				Error error = e.HasError ? e.Error : e.Data.Error;
				// Code "6001" means not active, and any other error code means an error.
				StatusLite = string.Equals("6001", error.Code) ? ServiceInformerStatus.NotActive : ServiceInformerStatus.Error;
				return;
			}

			HandleDataLoadedShort(e.Data?.Result?.Zendatra);
		}

		public InformerSection<TaxDebt> Response
		{
			get;
			protected set;
		}

		public override int SortIndex
		{
            get {
                // Empty, zero or reset cards sort at 53, while cards with an amount sort at 3.
                return (ShortResult == null || Math.Abs(ShortResult.Amount) < double.Epsilon || Helpers.Settings.NeedResetInformersOrder) ? 53 : 3;
			}
		}

		public override bool IsVisible
		{
			get
			{
				return true;
			}
		}

		public override string Title
		{
			get { return StringResources.TaxDebts; }
		}

		public override DebtType InformerType
		{
			get { return DebtType.Zendatra; }
		}

		public bool NoInn
		{
			get { return _noInn; }
			set
			{
				_noInn = value;
				RaisePropertyChanged(() => NoInn);
			}
		}

		public bool IsLiteProfile
		{
			get { return _isLiteProfile; }
			set
			{
				_isLiteProfile = value;
				RaisePropertyChanged(() => IsLiteProfile);
			}
		}
		public override async Task<bool> CheckNotActive()
		{
			var profile = await ProfileComponent.GetPersonalData() ;
			string inn = profile.Inn;
			// When HasValue rejects the INN, NoInn is set, which raises change notification and
			// decides the result.
			NoInn = !StringExtensions.HasValue(inn);
			IsLiteProfile = profile.IsLiteProfile;
			if (NoInn)
			{
				return true;
			}

			return false;
		}

		public void SetResponse(InformerSection<TaxDebt> response)
		{
			try
			{
				Response = response;
				if (Response != null)
				{
					var decor = new InformersZendatraDecor(response);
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
				// Decor failures are only traced, and Response keeps the new value.
				MvvmCross.Platform.Mvx.Trace("Unable validate informer");
			}
		}
	}
}
