/*
 * Drives a contacts page for a catalog subservice. On view load it reads shared service details
 * from the common objects service. If Init supplied an id, it also fetches office info for the
 * current region and stores the returned places, with their schedules stripped of HTML, in those
 * same details. Commands bound by the view toggle contact visibility and pass a phone number,
 * email address, URL or address string to the phone, email, browser and map plugins. Init must run
 * before ViewLoaded for the office request to happen, and deactivation stops the map component's
 * location watch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SolnoLor.Common.Component;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Utilities.TargetPlatform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Email;
using MvvmCross.Plugins.Location;
using MvvmCross.Plugins.PhoneCall;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Platform;

namespace SolnoLor.Common.ViewModels
{
    public class CatalogSubserviceContactsViewModel
        : BusyCapableViewModel
    {
        #region private fields

        private CatalogSubservice _catalogSubservice;
        private CatalogServiceDetails _details;
        bool _isContactsVisible;
        /// <summary>
        /// Set only by Init; when HasValue is false for it, ViewLoaded skips the region lookup and
        /// office request and shows only the shared details.
        /// </summary>
        private string _passportServieId;
        MvxCommand _switchContactVisibilityCommand;
        MvxCommand<string> _callCommand;
        MvxCommand<string> _sendMailCommand;
        MvxCommand<string> _findOnMapCommand;
        MvxCommand<string> _openBrowser;
        readonly IMvxPhoneCallTask _mvxPhoneCallTask;
        readonly IMvxComposeEmailTask _emailTask;
        readonly IMapComponent _mapComponent;
        readonly ICatalogContentProvider _catalogContentProvider;

        #endregion

        #region Constructor

        public CatalogSubserviceContactsViewModel(IMvxPhoneCallTask mvxPhoneCallTask,
            IMvxComposeEmailTask emailTask,
            IMapComponent mapComponent,
            ICatalogContentProvider catalogContentProvider)
        {
            _mvxPhoneCallTask = mvxPhoneCallTask;
            _emailTask = emailTask;
            _mapComponent = mapComponent;
            _catalogContentProvider = catalogContentProvider;
        }

        #endregion

        #region Properties

        public override string PageTitle
        {
            get { return StringResources.Contacts; }
        }

        public CatalogSubservice CatalogSubservice
        {
            get { return _catalogSubservice; }
            set
            {
                _catalogSubservice = value;
                RaisePropertyChanged(() => CatalogSubservice);
            }
        }

        public CatalogServiceDetails Details
        {
            get { return _details; }
            set
            {
                _details = value;
				RaisePropertyChanged(() => Details);
                // Visibility is re-raised so bindings re-read it together with the new details;
                // the stored flag itself is not changed here.
                RaisePropertyChanged(() => IsContactsVisible);
            }
        }

        public bool IsContactsVisible
        {
            get { return _isContactsVisible; }
            set
            {
                _isContactsVisible = value;
                RaisePropertyChanged(() => IsContactsVisible);
            }
        }

        public ICommand SwitchContactVisibilityCommand
        {
            get
            {
                // Each command is created on first access and cached, so every binding gets the
                // same instance.
                _switchContactVisibilityCommand = _switchContactVisibilityCommand ?? new MvxCommand(DoSwitchContactVisibilityCommand);
                return _switchContactVisibilityCommand;
            }
        }

        public ICommand CallCommand
        {
            get
            {
                _callCommand = _callCommand ?? new MvxCommand<string>(DoCallCommand);
                return _callCommand;
            }
        }

        public ICommand SendMailCommand
        {
            get
            {
                _sendMailCommand = _sendMailCommand ?? new MvxCommand<string>(DoSendMail);
                return _sendMailCommand;
            }
        }

        public ICommand FindOnMapCommand
        {
            get
            {
                _findOnMapCommand = _findOnMapCommand ?? new MvxCommand<string>(DoFindOnMapCommand);
                return _findOnMapCommand;
            }
        }

        public ICommand OpenBrowserCommand
        {
            get
            {
                _openBrowser = _openBrowser ?? new MvxCommand<string>(DoOpenBrowser);
                return _openBrowser;
            }
        }

        private void DoOpenBrowser(string url)
        {
            if (!url.StartsWith("http"))
                url = "http://" + url;

            // The browser task is resolved from the container at call time rather than injected
            // through the constructor.
            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(url);
        }

        /// <summary>
        /// Does nothing for a null or empty address. Only the first geocoding match is shown on the
        /// map, passed as a one-element JSON list under the "serializedCoords" parameter.
        /// </summary>
        private async void DoFindOnMapCommand(string addressString)
        {
            if (string.IsNullOrEmpty(addressString))
                return;

            // The indicator covers only the geocoding wait and is hidden before navigation starts.
            ShowIndicator();
            var addresses = await _mapComponent.GetCoordinatesFromAddressString(addressString);
            HideIndicator();
            // An empty geocoding result means no navigation happens.
            var firstAddress = addresses.FirstOrDefault();
            if (firstAddress != null)
            {
                var coordinates = new List<MvxCoordinates> {firstAddress};
                var serializedParameters = SerializeHelper.SerializeToJson(coordinates);
                ShowViewModel<MapPointsViewModel>(new { serializedCoords = serializedParameters });
            }
        }

        #endregion

        #region Private Methods

        private void DoSwitchContactVisibilityCommand()
        {
            IsContactsVisible = !IsContactsVisible;
        }

        private void DoCallCommand(string phone)
        {
			// The support string is passed as the display name for the call.
			_mvxPhoneCallTask.MakePhoneCall(StringResources.Support, phone);
        }

        private void DoSendMail(string email)
        {
            // Uses an empty cc and body, the support string as the subject, and a plain-text
            // message.
            _emailTask.ComposeEmail(email, string.Empty,StringResources.Support, string.Empty, false);
        }

        #endregion

        #region Lifetime

        public override async void ViewLoaded()
        {
            base.ViewLoaded();

            ShowIndicator(StringResources.Loading);

            // The office request below writes into this same instance rather than replacing it.
            Details = Mvx.Resolve<ICommonObjectsService>().GetObject<CatalogServiceDetails>();

            if (_passportServieId.HasValue())
            {
                // If no region is set yet, an automatic lookup is attempted, with the flag telling
                // it whether the user is authorized. The region code is sent only when a region
                // ends up defined; otherwise null is passed.
                var isRegionDefined = _mapComponent.IsRegionDefined;
                if (!isRegionDefined)
                    isRegionDefined = await _mapComponent.TryAutodefineRegionInSettings(!IsUnauthorized);

                var response = await _catalogContentProvider.GetOfficesInfo(_passportServieId, isRegionDefined ? Settings.RegionEntry.Code : null);
                // ViewLoaded itself is handed to the check along with the error text; the block
                // runs only when the check returns true.
                if (CheckServiceResponse(response, ViewLoaded, CommonStrings.ServiceNotAvailable_FrguService))
                {
                    if (response.Data.Places.Count != 0)
                    {
                        // Schedules are cleaned in place on each place before the list is attached
                        // to Details.
                        foreach (var place in response.Data.Places)
                            place.Schedule = TextHelper.ClearHtmlTags2(place.Schedule, true);

                        Details.Places = response.Data.Places;

                        // Only Places changed on the existing Details object, so the Details
                        // setter's notifications never fired; they are raised by hand here,
                        // including the dotted "Details.Places" path.
                        RaisePropertyChanged(() => Details);
                        RaisePropertyChanged(() => IsContactsVisible);
                        RaisePropertyChanged("Details.Places");

                        // Only on the PCL or UnitTest platform are contacts shown automatically;
                        // elsewhere the flag keeps its value until the user toggles it.
                        if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.PCL || Mvx.Resolve<ITargetPlatform>().Platform == Platform.UnitTest)
                            IsContactsVisible = true;
                    }
                    else
                    {
                        // An empty office list hides contacts, whatever the earlier toggle state.
                        IsContactsVisible = false;
                    }
                }
            }

            // Also reached when there is no id or the response check fails, so the indicator is
            // always cleared and DataLoaded always runs.
            HideIndicator();
            DataLoaded();
        }

        public override void Deactivated()
		{
            // Stops the location watch the map component may have started during region lookup or
            // geocoding.
            _mapComponent.ShutDownLocationWatch();
            base.Deactivated();
        }

        #endregion

        public void Init(string passportServieId)
        {
            _passportServieId = passportServieId;
        }
    }
}
