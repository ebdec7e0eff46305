/*
 * Backs a region screen that shows the region stored in Helpers.Settings and lets the user find it
 * by location or pick it by hand. Every displayed value is read live from Settings.RegionEntry, so
 * after the region changes RaiseChange must be called to refresh the bindings. Auto-detection
 * checks location permission first; a successful detection publishes a RegionSelectedMessage, and
 * a failed one shows a dialog offering the manual search screen. Going back first reloads the
 * catalog when Settings.NeedUpdateRegionServices is set.
 */
using System;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Messages;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Region
{
	public class RegionDetailsViewModel : BusyCapableViewModel
	{
		public RegionDetailsViewModel()
		{
		}

		#region Bindings

		public override string PageTitle
		{
			get
			{
				return StringResources.RegionSelection;
			}
		}

		public string RegionTitle
		{
			get
			{
				return IsRegionDetected ? StringResources.RegionService : StringResources.SelectRegionService;
			}
		}

		public string RegionLabel
		{
			get
			{
				// When a region is detected, its Path is shown and Name is used only if Path is
				// null; otherwise the federation-wide label is shown.
				return IsRegionDetected ? SelectedRegion.Path ?? SelectedRegion.Name : StringResources.RusFed;
			}
		}

        /// <summary>
        /// Определена ли область пользователя (если код 00000000000 то не определена);
        /// </summary>
        public bool IsRegionDetected
		{
			// A null entry and an entry with the default region code both count as not detected,
			// so a stored default code behaves like having no selection.
			get { return Helpers.Settings.RegionEntry != null && 
					  Helpers.Settings.RegionEntry.Code != CommonConsts.DefaultRegion;}
		}

        public global::SolnoLor.Entities.Map.RegionEntry SelectedRegion
        {
            get { return Helpers.Settings.RegionEntry; }
        }

        #endregion

        #region Commands

        public ICommand SearchRegionCommand
		{
			get
			{
				// Created on first access and cached, so bindings always get the same command
				// instance.
				_searchRegionCommand = _searchRegionCommand ?? new MvxCommand(DoSearchRegionCommand);
				return _searchRegionCommand;
			}
		}

		public ICommand CancelCommand
		{
			get
			{
				_cancelCommand = _cancelCommand ?? new MvxCommand(DoCancelCommand);
				return _cancelCommand;
			}
		}

		public ICommand AutodetectionCommand
		{
			get
			{
				_autodetectionCommand = _autodetectionCommand ?? new MvxCommand(DoEnableAutodetectionCommand);
				return _autodetectionCommand;
			}
		}

		#endregion

		private MvxCommand _cancelCommand;
		private MvxCommand _searchRegionCommand;
		private MvxCommand _autodetectionCommand;
		/// <summary>
		/// Set by Init from navigation and used only as the referer of the activation metrics
		/// event.
		/// </summary>
		private string _requestedViewModel;

		public void Init(string requestedViewModel)
		{
			_requestedViewModel = requestedViewModel;
		}

		public override void Activated()
		{
			base.Activated();
			DataLoaded();
			// Bindings are refreshed on every activation because Settings may have changed while
			// another screen, such as the search screen, was shown.
			RaiseChange();
		}

		protected override void MetricaActivated()
		{
			// For this class the event name becomes RegionDetails_activated, and a referer of
			// SearchRegionsViewModel is reported as SearchRegions.
			var eventName = GetType().Name?.Replace("ViewModel", "") + "_activated";
			var referer = _requestedViewModel?.Replace("ViewModel", "");
			ReportMetricaEvent(eventName, referer, MetrikaEvents.Params.Referer);
		}

		public override void Deactivated()
		{
			frv.ShutDownLocationWatch();
			base.Deactivated();
		}

		protected override async void DoGoBackCommand()
		{
			if (Helpers.Settings.NeedUpdateRegionServices)
			{
				ShowIndicator();
				await Mvx.Resolve<CatalogServicesContainer>().LoadCatalog();
				// Cleared after the reload, so later back navigations skip it until the flag is
				// set again.
				Helpers.Settings.NeedUpdateRegionServices = false;
				HideIndicator();
			}
			base.DoGoBackCommand();
		}
		#region Handlers

		private async void DoEnableAutodetectionCommand()
		{
			// Without location permission the command returns without any message.
			if(!await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Location)) return;
			SearchRegion();
		}

		private async void SearchRegion()
		{
			ShowIndicator(StringResources.CatalogRegions_DetectingRegions);

			// Passes true when the user is authorized.
			var result = await frv.TryAutodefineRegionInSettings(!IsUnauthorized);

			HideIndicator();

			if (result)
			{
				// On success the code is read from Settings, where the detected region has been
				// stored.
				Mvx.Resolve<IMvxMessenger>().Publish(new RegionSelectedMessage(this, Helpers.Settings.RegionEntry.Code));
				RaiseChange();

				return;
			}

			// On iOS both button captions are upper-cased; choosing OK opens the manual search
			// screen, and cancelling just closes the dialog.
			Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfigExtended
			{
				Title = StringResources.Region_UnableLocation,
				Message = StringResources.Region_EnterRegion,
				CancelText = Mvx.Resolve<ITargetPlatform>().Platform == Utilities.TargetPlatform.Platform.iOS ? StringResources.ToCancel.ToUpper() : StringResources.ToCancel,
				OkText = Mvx.Resolve<ITargetPlatform>().Platform == Utilities.TargetPlatform.Platform.iOS ? StringResources.RegionManualSelect.ToUpper() : StringResources.RegionManualSelect,
				UseOkBoldStyle = true,
				OnAction = c =>
				{
					if (c) DoSearchRegionCommand();
				}
			});
		}

		private void DoCancelCommand()
		{
			Close(this);
		}

		private void DoSearchRegionCommand()
		{
			ShowViewModel<SearchRegionsViewModel>();
		}

		#endregion Handlers

		private void RaiseChange()
		{
			RaisePropertyChanged(() => RegionLabel);
			RaisePropertyChanged(() => RegionTitle);
			RaisePropertyChanged(() => SelectedRegion);
			RaisePropertyChanged(() => IsRegionDetected);
		}
	}
}
