/*
 * Shows one service centre, chosen by id, and offers contact and route actions for it. Init stores
 * the id, and ViewLoaded looks the centre up by Oid among the MapContainer's filtered service
 * centres. The contact command sends a string that looks like an e-mail address to the mail
 * command and anything else to the call command, both inherited from the base view model. The
 * route command opens MapRoutesViewModel with the centre's coordinates.
 */
using System;
using System.Linq;
using System.Windows.Input;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities.MapDecors;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Map
{
    public class MapServiceCentreDetailsViewModel : BaseContactActionsViewModel
    {
        private MapContainer _mapContainer;
        private string _centreId;
        private LayerPointDecor _serviceCentre;
        private IMvxCommand<string> _callContactCommand;
        private IMvxCommand _drawRouteCommand;

        public MapServiceCentreDetailsViewModel()
        {
            this._mapContainer = MvvmCross.Platform.Mvx.Resolve<MapContainer>();
        }

        /// <summary>
        /// Falls back to a fixed title while no centre has been found.
        /// </summary>
        public override string PageTitle => ServiceCentre?.OfficeName ?? "Центр обслуживания";

        public LayerPointDecor ServiceCentre
        {
            get
            {
                return _serviceCentre;
            }
            set
            {
                _serviceCentre = value;
                RaisePropertyChanged(() => ServiceCentre);
            }
        }

        public void Init(string centreId)
        {
            this._centreId = centreId;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();

            // Only centres in the filtered set can be found; otherwise ServiceCentre stays null,
            // and DataLoaded is still called either way.
            var currentCentre = _mapContainer.ServiceCentersFiltered.Values.FirstOrDefault(x => x.Oid == _centreId);
            if (currentCentre != null)
            {
                ServiceCentre = currentCentre;
            }

            DataLoaded();
        }

        public ICommand CallContactCommand
        {
            get
            {
                _callContactCommand = _callContactCommand ?? new MvxCommand<string>(DoCallContactCommand);
                return _callContactCommand;
            }
        }

        public ICommand DrawRouteCommand
        {
            get
            {
                _drawRouteCommand = _drawRouteCommand ?? new MvxCommand(DoDrawRouteCommand);
                return _drawRouteCommand;
            }
        }

        private void DoCallContactCommand(string contact)
        {
            if (contact.Contains("mail") || contact.Contains("@"))
            {
                SendMailCommand.Execute(contact);
            }
            else
            {
                CallCommand.Execute(contact);
            }
        }

        private void DoDrawRouteCommand()
        {
            if (ServiceCentre != null)
            {
                var lat = ServiceCentre.Latitude;
                var lng = ServiceCentre.Longitude;

                // The analytics event is reported only on Android.
                if (MvvmCross.Platform.Mvx.Resolve<ITargetPlatform>().IsAndroidPlatform())
                {
                    MvvmCross.Platform.Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.MapGo);
                }
                
                // Coordinates are turned into strings with ToString, and MapRoutesViewModel.Init
                // reads them back with Double.Parse.
                ShowViewModel<MapRoutesViewModel>(new {lat = lat.ToString(), lng = lng.ToString(), time = DateTime.Now.Millisecond});
            }
        }
    }
}
