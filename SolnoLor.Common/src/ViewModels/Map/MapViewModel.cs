/*
 * Map screen view model that drives a map of service-centre points loaded by a shared map
 * container. The view's load and unload attach and detach the container's events and an address
 * message subscription. Each activation checks host reachability, clears or refreshes the points
 * after a filter change, asks for location permission and starts the location watcher. The first
 * location fix is delayed through a timer before it reaches the container. Container changes are
 * relayed to the view as property changes and events, and commands open the filters, search and
 * details screens or request more points.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;
using MvvmCross.Plugins.Location;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Common.Services;
using SolnoLor.Utilities.TargetPlatform;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Messages;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Entities.MapDecors;
using SolnoLor.Common.Extensions;
using MvvmCross.Platform.Platform;
using System.Collections.Concurrent;

namespace SolnoLor.Common.ViewModels.Map
{
    public class MapViewModel : BusyCapableViewModel
    {
        #region Fields
        private readonly IMvxLocationWatcher _locationWatcher;
        private readonly IMapContentProvider _mapContentProvider;
        private readonly ICommonObjectsService _commonObjectsService;
        private readonly ITargetPlatform _platform;
        private readonly IMvxMessenger _messenger;

        private readonly MapContainer _mapContainer;
        private List<IGrouping<GroupingCoordinates, LayerPointDecor>> _serviceCentersGrouped;
        private List<LayerPointDecor> _selectedCenters;
        private LayerPointDecor _selectedCenter;

        /// <summary>
        /// Holds the pending delay for a new user position; replaced on every accepted
        /// MyCoordinates change.
        /// </summary>
        private Timer _mapBoundsChangedDelayTimer;
        private Timer _mapLocationChangedDelayTimer;

        private MapRect _mapBounds;
        private MvxCoordinates _myCoordinates;

        /// <summary>
        /// The view reads this state object; RaiseFilterChanged updates its FilterChanged flag.
        /// </summary>
        private MapViewState _mapViewState = new MapViewState { LastZoom = 16 };

        private readonly MvxCoordinates _defaultCoordinates = new MvxCoordinates
        {
            Latitude = 55.757,
            Longitude = 37.620
        };

        private const double CoordsCompareAccuracy = 1e-5;


        private PersonalDataDecor _personalData;
        private MvxCommand _goLayoutFiltersCommand;
        private MvxCommand _openSearchCommand;
        private MvxCommand _loadNewScPortionCommand;
        private MvxCommand<LayerPointDecor> _serviceCentreDetailsCommand;
        private MvxCommand<MapLayerDecor> _selectAvaliableLayerCommand;

        private MvxSubscriptionToken _addressCoordsSubscription;

        /// <summary>
        /// Set after the first location fix is applied; nothing shown here resets it, so later
        /// fixes never move MyCoordinates.
        /// </summary>
        private bool _singleCoordSet;
        private bool _serviceLoading;
        private bool _localFilterSource;
        /// <summary>
        /// Set by Init so the next Activated tells the view to drop the points it already shows.
        /// </summary>
        private bool _forceClearSc;

        private string _directLayerCode;
        private List<string> _directFilters;
        /// <summary>
        /// Set when the filters screen opens, so the next Activated re-applies any filter or layer
        /// change made there.
        /// </summary>
        private bool _needRaiseSc;
        private bool _isErrorViewShown;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Activated reports the map event itself, along with the authorization flag, instead of
        /// relying on the base class.
        /// </summary>
        protected override bool AutoReportToMetricaOnActivated
        {
            get { return false; }
        }

        /// <summary>
        /// While the layer error view is up, the fixed map title is shown instead of the
        /// container's title.
        /// </summary>
        public override string PageTitle => _isErrorViewShown ? StringResources.MapPririvan : _mapContainer?.ScreenTitle ?? StringResources.MapPririvan;

        public EventHandler LocationUnavailable { get; set; }
        public EventHandler<MvxCoordinates> CenterMapOnAddress { get; set; }
        public event EventHandler<ConcurrentDictionary<string, LayerPointDecor>> ServiceCenrersUploaded;

        /// <summary>
        /// Builds a new list on each read, nearest centre first; an empty list when the container
        /// has no filtered set.
        /// </summary>
        public List<LayerPointDecor> ServiceCenters => _mapContainer.ServiceCentersFiltered != null
            ? _mapContainer.ServiceCentersFiltered.Values.OrderBy(x => x.DistanceToCurrentLocation).ToList()
            : new List<LayerPointDecor>();

        public event EventHandler<bool> ClearServiceCenters;

        public List<LayerPointDecor> SelectedCenters
        {
            get => _selectedCenters;
            set
            {
                _selectedCenters = value;
                RaisePropertyChanged(() => SelectedCenters);
            }
        }
        public MvxCoordinates MyCoordinates
        {
            get => _myCoordinates;
            // Exact equality is checked against the last committed value, not a pending one, so
            // repeating the pending value restarts the delay.
            set
            {
                if (CheckMvxCoordsEquals(_myCoordinates, value))
                {
                    return;
                }

                // Cancels any delay still pending so only the newest value is committed.
                _mapLocationChangedDelayTimer?.Cancel();

                _mapLocationChangedDelayTimer = new Timer(async obj =>
                {
                    // The callback cancels and clears its own timer on the first run, so the
                    // repeating period never commits a second time.
                    _mapLocationChangedDelayTimer?.Cancel();
                    _mapLocationChangedDelayTimer = null;
                    
                    _myCoordinates = value;
                    // The container takes the pair as longitude first, then latitude.
                    _mapContainer.SetUserCoordinates(new List<double> { _myCoordinates.Longitude, _myCoordinates.Latitude });

                    RaisePropertyChanged(() => MyCoordinates);
                }, null, 1000, 1000, false);
            }
        }
        public MvxCoordinates LastSearchAddessCoords { get; set; }

        public MapViewState MapViewState => _mapViewState;

        private bool CheckMvxCoordsEquals(MvxCoordinates coords, MvxCoordinates other) => coords?.Latitude == other?.Latitude && coords?.Longitude == other?.Longitude;

        public PersonalDataDecor PersonalData
        {
            get => _personalData;
            private set
            {
                _personalData = value;
                RaisePropertyChanged(() => PersonalData);
            }
        }

        public bool IsErrorViewShown
        {
            get => _isErrorViewShown;
            // AvaliableLayers and PageTitle both depend on the error state, so they are raised
            // with it.
            set
            {
                _isErrorViewShown = value;
                RaisePropertyChanged(() => IsErrorViewShown);
                RaisePropertyChanged(() => AvaliableLayers);
                RaisePropertyChanged(() => PageTitle);
            }
        }

        public List<MapLayerDecor> AvaliableLayers =>
            _mapContainer?.CurrentFilter?.LayerListDecor?.Layers ?? new List<MapLayerDecor>();

        public ICommand SelectAvaliableLayerCommand
        {
            get
            {
                _selectAvaliableLayerCommand = _selectAvaliableLayerCommand ??
                                               new MvxCommand<MapLayerDecor>(DoSelectAvaliableLayerCommand);
                return _selectAvaliableLayerCommand;
            }
        }

        /// <summary>
        /// Chooses a layer by code with no filters and hides the error view that offered the
        /// choice.
        /// </summary>
        private void DoSelectAvaliableLayerCommand(MapLayerDecor layer)
        {
            _mapContainer.PrepareLayersFilter(layer.Code, null);
            IsErrorViewShown = false;
        }

        public bool IsLogined => Settings.IsUserAuthorizedOnDevice;

        public LayerPointDecor SelectedCenter
        {
            get => _selectedCenter;
            set
            {
                _selectedCenter = value;
                RaisePropertyChanged(() => SelectedCenter);
            }
        }
        public ICommand GoLayoutFiltersCommand
        {
            get
            {
                _goLayoutFiltersCommand = _goLayoutFiltersCommand ?? new MvxCommand(DoGoLayoutFiltersCommand);
                return _goLayoutFiltersCommand;
            }
        }
        public ICommand ServiceCentreDetailsCommand
        {
            get
            {
                _serviceCentreDetailsCommand = _serviceCentreDetailsCommand ??
                                               new MvxCommand<LayerPointDecor>(DoServiceCentreDetailsCommand);
                return _serviceCentreDetailsCommand;
            }
        }
        public ICommand OpenSearchCommand
        {
            get
            {
                _openSearchCommand = _openSearchCommand ?? new MvxCommand(() =>
                {
                    ShowViewModel<SearchAddressViewModel>();
                });
                return _openSearchCommand;
            }
        }

        public ICommand LoadNewScPortionCommand
        {
            get
            {
                _loadNewScPortionCommand = _loadNewScPortionCommand ?? new MvxCommand(() =>
                {
                    _mapContainer.UploadNewPortionByDistance();
                });
                return _loadNewScPortionCommand;
            }
        }

        public MapRect MapBounds
        {
            get => _mapBounds;
            set
            {
                _mapBounds = value;
                // The rectangle is passed to the container as lists, on every assignment and
                // without a change check.
                _mapContainer.SetBounds(_mapBounds.ToLists());
            }
        }

        /// <summary>
        /// Both loading flags read through the container and fall back to false without one.
        /// </summary>
        public bool ServiceLoading => _mapContainer?.ServiceLoading ?? false;
        public bool ServiceUploading => _mapContainer?.ServiceUploading ?? false;

        #endregion Properties

        public MapViewModel(IMvxLocationWatcher locationWatcher,
            IMapContentProvider mapContentProvider,
            ICommonObjectsService commonObjectsService,
            ITargetPlatform platform,
            IMvxMessenger messenger)
        {
            _mapContentProvider = mapContentProvider;
            _locationWatcher = locationWatcher;
            _commonObjectsService = commonObjectsService;
            _platform = platform;
            _personalData = new PersonalDataDecor(
                _commonObjectsService.GetObject<PersonalData>());
            _messenger = messenger;
            _mapContainer = Mvx.Resolve<MapContainer>();
        }

        /// <summary>
        /// Optional layer code and pipe-separated filters can be passed in. For example,
        /// directFilters "A|b" becomes ["a", "b"] and marks the filters as local. If either value
        /// is missing, the filters stay empty and _localFilterSource keeps its earlier value.
        /// </summary>
        public void Init(string directLayerCode, string directFilters)
        {
            // Если прилетел параметр, то сначала сбрасываем существующие сц
            _mapContainer?.ClearDictionaries();
            _forceClearSc = true;
            
            _directFilters = new List<string>();
            _directLayerCode = directLayerCode;
            // Both values must be present. A layer code alone is still stored and used by
            // ViewLoaded.
            if (!_directLayerCode.HasValue() || !directFilters.HasValue()) return;


            var fTmp = directFilters.Split('|');
            if (fTmp.Length != 0)
                _directFilters = fTmp.Select(x => x.ToLower()).ToList();

            _localFilterSource = _directFilters != null && _directFilters.Count > 0;
        }

        /// <summary>
        /// Handlers attached here must be removed one for one in ViewUnloaded; otherwise a reloaded
        /// view would get each event twice.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            IsErrorViewShown = false;
            // The container filter is prepared from the values that Init saved.
            _mapContainer.PrepareLayersFilter(_directLayerCode, _directFilters);
            _addressCoordsSubscription =
                _messenger.Subscribe<SelectedAddressCoordsMessage>(AddressCoordsSubscriptionHandle);
            
            _mapContainer.PropertyChanged += MapContainerOnPropertyChanged;
            _mapContainer.ServiceCentersUploaded += MapContainerOnServiceCentersOnServiceCentersUploaded;
            _mapContainer.LoadLayerError += MapContainerOnLoadLayerError;
        }

        public override void ViewUnloaded()
        {
            base.ViewUnloaded();
            _messenger.Unsubscribe<SelectedAddressCoordsMessage>(_addressCoordsSubscription);
            _mapContainer.PropertyChanged -= MapContainerOnPropertyChanged;
            
            _mapContainer.ServiceCentersUploaded -= MapContainerOnServiceCentersOnServiceCentersUploaded;
            _mapContainer.LoadLayerError -= MapContainerOnLoadLayerError;
        }

        /// <summary>
        /// Runs in this order: report, reachability, clearing points, re-applying filters,
        /// permissions, then filter state.
        /// </summary>
        public override async void Activated()
        {
            ReportMetricaEvent(MetrikaEvents.Map, Settings.IsUserAuthorizedOnDevice);
            Settings.EnableTransitionConstraints = true;

            // When the host is unreachable, nothing below runs, including base.Activated.
            if (!CheckHostReachability(Activated))
                return;
            base.Activated();

            // A fresh Init means the view's existing points belong to an earlier request.
            if (_forceClearSc)
            {
                ClearServiceCenters?.Invoke(this, true);
                _forceClearSc = false;
            }
            if (_needRaiseSc)
            {
                // The view is cleared before the container updates, so points from the old filter
                // or layer don't mix with the new ones.
                if (_mapContainer.CurrentFilter.FilterChanged ||
                    _mapContainer.CurrentFilter.LayerChanged)
                    ClearServiceCenters?.Invoke(this, true);
                _mapContainer?.CheckFiltersChangedAndUpdate();
                _needRaiseSc = false;
                _localFilterSource = false;
            }
            
            try
            {
                // StartLocationWatcher runs as the callback of the permission check. A thrown
                // error is logged and shown as location unavailable, and the filter state is still
                // raised afterwards.
                await PermissionsCheckHelper.GetInstance().CheckLocationPermissions(this, StartLocationWatcher, true);
            }
            catch (Exception e)
            {
                MvxTrace.Error(e.Message);
                ShowOnLocationManagerError();
            }

            RaiseFilterChanged();
        }

        /// <summary>
        /// The flag is true when the container reports a change or Init's direct filters still
        /// apply. A real change clears the local source, so the flag then follows the container
        /// alone. Example: Init with "x", no container change, gives true.
        /// </summary>
        private void RaiseFilterChanged()
        {
            var changed = _mapContainer?.CurrentFilter?.GetFilterChanged() ?? false;
            if (changed)
                _localFilterSource = false;

            MapViewState.FilterChanged = changed || _localFilterSource;
            RaisePropertyChanged(() => MapViewState);
        }

        /// <summary>
        /// Stops location updates whenever the screen is not active; Activated starts them again
        /// through the permission check.
        /// </summary>
        public override void Deactivated()
        {
            base.Deactivated();
            Settings.EnableTransitionConstraints = false;
            _locationWatcher.Stop();
        }

        /// <summary>
        /// Only Android hides the blocking popup here; on iOS, HidePermissionOnGranted hides it
        /// once a permission decor exists.
        /// </summary>
        protected override void HidePermissionBlockingPopup()
        {
            if (_platform.IsAndroidPlatform())
                base.HidePermissionBlockingPopup();
        }

        public override void HidePermissionOnGranted()
        {
            if (_platform.IsIosPlatform() && ComposedPermissionDecor != null)
            {
                base.HidePermissionBlockingPopup();
            }
        }

        /// <summary>
        /// Closing the permission dialog leaves the map. iOS closes this screen and opens the
        /// services menu section, and other platforms go back.
        /// </summary>
        protected override void DoHideRequirePermDialogCommand()
        {
            IsPermissionBlockingPopupVisible = false;
            InvokeHandlePermissionPopupVisibility(false);
            ComposedPermissionDecor = null;
            if (_platform.IsIosPlatform())
            {
                Close(this);
                ChangePresentation(new OpenMenuItemHint(Section.Services));
            }
            else DoGoBackCommand();
        }

        /// <summary>
        /// Coarse accuracy, 20 m movement and one-minute updates. A watcher that is already running
        /// is not restarted; its current location is used directly.
        /// </summary>
        public void StartLocationWatcher()
        {
            var options = new MvxLocationOptions
            {
                Accuracy = MvxLocationAccuracy.Coarse,
                MovementThresholdInM = 20,
                TimeBetweenUpdates = TimeSpan.FromMinutes(1)
            };

            if (!_locationWatcher.Started)
                _locationWatcher.Start(options, OnLocationManagerStart, OnLocationRetrieveError);
            else
                OnLocationManagerStart(_locationWatcher.CurrentLocation);
        }



        private void DoGoLayoutFiltersCommand()
        {
            // The filters screen opens only when the layer list and the filters are both loaded.
            if ((_mapContainer.CurrentFilter != null) &&
                (_mapContainer.CurrentFilter.LayerListDecor != null &&
                 _mapContainer.CurrentFilter.Filters != null))
            {
                _needRaiseSc = true;
                ShowViewModel<MapLayersFilterViewModel>();
            }
        }

        /// <summary>
        /// A null fix is handled as a network error. The watcher stops after the first fix, so
        /// position is taken once per activation.
        /// </summary>
        private void OnLocationManagerStart(MvxGeoLocation coordinates)
        {
            if (coordinates == null)
            {
                OnLocationRetrieveError(new MvxLocationError(MvxLocationErrorCode.Network));
                return;
            }

            if (_locationWatcher.Started)
                _locationWatcher.Stop();

            if (!_singleCoordSet)
            {
                MyCoordinates = coordinates.Coordinates;
                _singleCoordSet = true;
            }
        }

        /// <summary>
        /// An unavailable position shows a message. Every other code raises LocationUnavailable,
        /// and in all cases the watcher is stopped.
        /// </summary>
        private void OnLocationRetrieveError(MvxLocationError e)
        {
            switch (e.Code)
            {
                case MvxLocationErrorCode.PositionUnavailable:
                    OnError("Не получается определить ваше текущее положение.", null, "");
                    break;
                default:
                    ShowOnLocationManagerError();
                    break;
            }

            if (_locationWatcher.Started)
                _locationWatcher.Stop();
        }

        private void ShowOnLocationManagerError()
        {
            LocationUnavailable?.Invoke(this, null);
        }

        /// <summary>
        /// Relays the container's property names to this model's matching properties; other names
        /// are ignored.
        /// </summary>
        private void MapContainerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(_mapContainer.ServiceCentersFiltered):
                    RaisePropertyChanged(() => ServiceCenters);
                    break;
                case nameof(MapContainer.ScreenTitle):
                    RaisePropertyChanged(() => PageTitle);
                    break;
                case nameof(MapContainer.ServiceLoading):
                    RaisePropertyChanged(() => ServiceLoading);
                    break;
                case nameof(MapContainer.ServiceUploading):
                    RaisePropertyChanged(() => ServiceUploading);
                    break;
            }
        }

        private void MapContainerOnLoadLayerError(object sender, bool e)
        {
            IsErrorViewShown = true;
        }

        /// <summary>
        /// Stores the searched address position and asks the view to center on it.
        /// </summary>
        private void AddressCoordsSubscriptionHandle(SelectedAddressCoordsMessage message)
        {
            LastSearchAddessCoords = new MvxCoordinates {Latitude = message.Latitude, Longitude = message.Longitude};
            CenterMapOnAddress?.Invoke(this, LastSearchAddessCoords);
        }

        /// <summary>
        /// Passes the container's uploaded points to the view's handlers, with this model as the
        /// sender.
        /// </summary>
        private void MapContainerOnServiceCentersOnServiceCentersUploaded(object sender, ConcurrentDictionary<string, LayerPointDecor> e)
        {
            ServiceCenrersUploaded?.Invoke(this, e);
        }

        private void DoShowCentreInfoCommand(LayerPointDecor serviceCenter)
        {
            if (serviceCenter != null)
            {
                SelectedCenter = serviceCenter;
            }
        }

        /// <summary>
        /// Opens the details screen with the centre's Oid passed as centreId; null input is
        /// ignored.
        /// </summary>
        private void DoServiceCentreDetailsCommand(LayerPointDecor serviceCentre)
        {
            if (serviceCentre != null)
                ShowViewModel<MapServiceCentreDetailsViewModel>(new
                {
                    centreId = serviceCentre.Oid
                });
        }

        /// <summary>
        /// Selects the tapped centre for the info view; a null argument leaves the current
        /// selection unchanged.
        /// </summary>
        public ICommand ShowCentreInfoCommand
        {
            get
            {
                _showCentreInfoCommand = _showCentreInfoCommand ?? new MvxCommand<LayerPointDecor>(DoShowCentreInfoCommand);
                return _showCentreInfoCommand;
            }
        }

        private MvxCommand<LayerPointDecor> _showCentreInfoCommand;
    }
}
