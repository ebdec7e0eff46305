/*
 * Lets the user view and save a 12-character ИНН value held in the profile's PersonalData.
 * Activated fills persData from the cache or from the content provider, then copies its Inn into
 * the bound property. DoSaveCommand sends the edited value together with persData.ETag. On success
 * it updates the shared PersonalData held by the common objects service and closes the view. On
 * failure it fetches the data again, only to take its newer ETag for the next attempt.
 */
using System;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.ContentProviders;
using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Validation;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Profile
{
	public class InnEditViewModel : BaseProfileDataViewModel
	{
		private MvxCommand _getInnCommand;

		public InnEditViewModel(IProfileContentProvider profileContentProvider,
			ICommonObjectsService commonObjectsService)
			: base(profileContentProvider, commonObjectsService)
		{ }

		[IsRequired("ИНН", "поле обязательно для заполнения")]
		[Length(12, "ИНН", StringResources.FieldIsWrong)]
		[OnlyDigits("ИНН", "поле должно содержать только цифры")]
		public string Inn
		{
			get
			{
				return _inn;
			}
			set
			{
				// CanSubmit and IsInnHintVisible both read _inn, so they are raised here;
				// IsBannerVisible is raised only at the end of Activated.
				_inn = value;
				RaisePropertyChanged(() => Inn);
				RaisePropertyChanged(() => CanSubmit);
				RaisePropertyChanged(() => IsInnHintVisible);
			}
		}

		private string _inn;

		private PersonalData persData;

		public bool IsInnHintVisible
		{
			get { return IsDataLoaded && string.IsNullOrEmpty(_inn); }
		}

        public bool IsBannerVisible
        {
            // Example: null or "12345" shows the banner, while any 12-character value, digits or
            // not, hides it.
            get { return _inn == null || _inn.Length != 12; }
        }

        public bool CanSubmit
		{
			// A value of spaces only keeps submit off, as does a failed load that left persData
			// null.
			get { return !string.IsNullOrWhiteSpace(Inn) && persData != null; }
		}

		public bool UserHaveInn
		{
			get { return persData != null && persData.Inn.HasValue(); }
		}

		public ICommand GetInnCommand
		{
			get
			{
				_getInnCommand = _getInnCommand ?? new MvxCommand(DoGetInnCommand);

				return _getInnCommand;
			}
		}

		public override async void Activated()
		{
			base.Activated();

			if (!TryGetFromCache(out persData))
			{
                ShowIndicator();

				var personalResult = await ProfileContentProvider.GetPersonalData(Settings.ValnozoOid);

			    HideIndicator();

                // persData is assigned only when the response passes the check, so after a failed
                // load saving returns early.
                if (CheckServiceResponse(personalResult, Activated, CommonStrings.ServiceNotAvailable_InnEdit))
			    {
                    persData = personalResult.Data;
			    }
			}

            if (persData != null)
            {
                Inn = persData.Inn;
            }
			DataLoaded();

			RaisePropertyChanged(() => CanSubmit);
			RaisePropertyChanged(() => IsInnHintVisible);
			RaisePropertyChanged(() => UserHaveInn);
			RaisePropertyChanged(() => IsBannerVisible);
		}

		protected override async void DoSaveCommand()
		{
		    // Validation runs last, and only once the host is reachable and data has been loaded.
		    if (!CheckHostReachability(DoSaveCommand) || persData == null || !Validate())
		    {
		        return;
		    }

            ShowIndicator();
		    var innResult = await ProfileContentProvider.SetInn(Inn, persData.ETag, Settings.ValnozoOid);

		    if (CheckServiceResponse(innResult, DoSaveCommand, CommonStrings.ServiceNotAvailable_InnEdit))
		    {
		        HideIndicator();
		        var pData = CommonObjectService.GetObject<PersonalData>();
		        if (pData != null)
		        {
		            pData.Inn = Inn;
		        }
		        Close(this);
            }
		    else
		    {
		        // The refetch keeps only the new ETag; the edited Inn stays as the user typed it.
		        var result = await ProfileContentProvider.GetPersonalData(Settings.ValnozoOid);

                HideIndicator();
		        if (!result.HasError)
		        {
		            persData.ETag = result.Data.ETag;
		        }
		    }
		}

        private void DoGetInnCommand()
		{
			ShowViewModel<TaxDebtInnRequestViewModel>();
		}

		public override string PageTitle
		{
			get { return StringResources.PrivateDataInn; }
		}
	}
}
