/*
 * Shows service centers from MapViewModel both as Google Map markers and as a RecyclerView list,
 * under two tabs, and keeps markers, list and highlighted selection in step with the view model
 * through OnPropertyChanged. OnCreateView subscribes to view-model and location-watcher events,
 * and OnViewCreated builds the tabs and the MapView. OnStart and OnResume request the map, and
 * OnMapReady configures it once before markers are drawn by ShowServiceCenters. Camera moves are
 * clamped to a zoom range and, once the camera has rested for 1.5 s, reported to the view model as
 * a LocationSpan. When no location provider is enabled, error fragments cover both tabs, with
 * AppCondition.IsErrorShow as the shared flag, and route requests open RoutesView, whose result
 * sets the route type used next time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using CheeseBind;
using SolnoLor.Business.Droid.Plugins;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Entities.Map;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Plugins.Location;
using MvvmCross.Platform;
using Timer = SolnoLor.Common.Extensions.Timer;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// Registers the fragment into content_frame under two host view models; only the registration
    /// under UnauthorizedHostViewModel is marked cacheable.
    /// </summary>
    [MvxFragmentAttribute(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, AddToBackStack = true,
        ViewModelType = typeof(SolnoLor.Common.ViewModels.Map.MapViewModel), IsCacheableFragment = true)]
    [MvxFragmentAttribute(typeof(RootViewModel), Resource.Id.content_frame, false, AddToBackStack = true,
        ViewModelType = typeof(SolnoLor.Common.ViewModels.Map.MapViewModel))]
    public class MapFragment : BusyCapableMvxFragment<MapViewModel>,
        IMainMenuItem, IOnMapReadyCallback, GoogleMap.IOnCameraChangeListener, GoogleMap.IOnMyLocationButtonClickListener,
        GoogleMap.ICancelableCallback, GoogleMap.IOnInfoWindowClickListener, GoogleMap.IOnMarkerClickListener,
        GoogleMap.IOnMapLoadedCallback
    {
        private RecyclerView _servicesList;
        private TabHost _tabs;
        private GoogleMap _map;
        private MapView _mapView;
        /// <summary>
        /// Links each drawn marker to its service center; marker clicks look entries up by marker
        /// Id, and selection changes look them up by center Oid. It is created lazily in
        /// ShowServiceCenters, so it stays null until the map exists and centers are present.
        /// </summary>
        private Dictionary<Marker, ServiceCenter> _serviceMarkers;
        private IMvxLocationWatcher _locWatcher;
        /// <summary>
        /// Starts true and is cleared by the first location status event, by any ServiceCenters
        /// update, or once MyCoordinates is non-null; while it is true, ShowRoutesView does
        /// nothing.
        /// </summary>
        private bool _showError = true;
        private string TAG = "MapFragment";
        /// <summary>
        /// The one marker drawn at full alpha as the current selection; every other service marker
        /// is drawn at DIM_ALPHA.
        /// </summary>
        private Marker _prevMarker;
        private int _currentTab = 0;
        /// <summary>
        /// Sent to RoutesView with each route request and replaced by the route type that activity
        /// returns in OnActivityResult.
        /// </summary>
        private string route_type = "drive";
        private bool _scLoded;
        /// <summary>
        /// OnCameraChange keeps the zoom inside these limits, and OnFinish recomputes both of them.
        /// </summary>
        protected float _maxZoom = 20f;
        protected float _minZoom = 2.5f;
        protected float DIM_ALPHA = 0.7f;
        /// <summary>
        /// Set by OnMapLoaded; until then, ServiceCenters changes only rebuild the list and leave
        /// the markers to OnMapLoaded.
        /// </summary>
        private bool _mapLoaded = false;
        /// <summary>
        /// Debounces camera movement: each camera change replaces it, so only a camera that stays
        /// still for 1500 ms reaches CameraChangeTimer.
        /// </summary>
        private Timer _timer;

        public Section Section
        {
            get { return Section.Map; }
        }

        public override bool ReplaceFragment
        {
            get { return true; }
        }

        /// <summary>
        /// Resets all map state so a reused fragment instance starts fresh with the new view, then
        /// wires events. The permission request is not awaited here; OnMapReady asks again and
        /// awaits the answer before enabling the my-location layer.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            view = this.BindingInflate(Resource.Layout.MapView, null);

            if (Activity != null && Activity is BusyCapableView)
                (Activity as BusyCapableView)
                    .RequestPermissionsAsync(10,
                        new string[] {Manifest.Permission.AccessFineLocation, Manifest.Permission.AccessCoarseLocation},
                        "Необходим доступ к геоданным");


            HasOptionsMenu = true;

            if (_serviceMarkers != null)
                _serviceMarkers = null;

            _prevMarker = null;

            // Clearing _map matters because OnMapReady only configures a map while this field is
            // null, so the MapView of the new view gets its listeners again.
            _locWatcher = null;
            _map = null;
            _mapView = null;

            // These three subscriptions are removed in OnDestroyView, while CoordinatesChanged is
            // removed by OnCoordChanged itself.
            ViewModel.PropertyChanged += OnPropertyChanged;

            ViewModel.LocationUnavailable += InvalidateViewFragmentMap;

            // The cast below requires the registered watcher to be a DroidLocationWatcher, or it
            // throws InvalidCastException.
            _locWatcher = Mvx.Resolve<IMvxLocationWatcher>();
            ViewModel.CoordinatesChanged += OnCoordChanged;
            ((DroidLocationWatcher) _locWatcher).StatusChanged += LocationStatusChanged;

            PrepareTitle();
            // _map was nulled above, so this call only sets IsServiceCentresVisible when centers
            // exist; markers are added later, once the map is ready.
            ShowServiceCenters();

            return view;
        }

        /// <summary>
        /// Builds the map and list tabs. Their tags "tag_map" and "tag_list" are compared in
        /// _tabs_TabChanged and in the IsCentreInfoVisible handler, so renaming them breaks those
        /// checks.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _tabs = view.FindViewById<TabHost>(Resource.Id.tabHost);
            _tabs.Setup();

            var spec = _tabs.NewTabSpec("tag_map");
            spec.SetContent(Resource.Id.map);
            spec.SetIndicator(_tabs.TabWidget.GetTabIndicator("На карте"));
            _tabs.AddTab(spec);

            spec = _tabs.NewTabSpec("tag_list");
            spec.SetContent(Resource.Id.listview);
            spec.SetIndicator(_tabs.TabWidget.GetTabIndicator("Списком"));
            _tabs.AddTab(spec);

            _tabs.TabChanged += _tabs_TabChanged;

            // Restores the tab index saved by OnSaveInstanceState; without a bundle the field's
            // current value is kept, which is 0 on first creation.
            if (savedInstanceState != null)
                _currentTab = savedInstanceState.GetInt("current_tab");
            _tabs.CurrentTab = _currentTab;

            ((LinearLayout) _tabs.TabWidget).ShowDividers = ShowDividers.None;

            _mapView = view.FindViewById<MapView>(Resource.Id.mapView);
            // The MapView lifecycle is forwarded by hand: OnCreate here, then OnResume, OnPause,
            // OnLowMemory and OnDestroy in the matching overrides. Passing null means the map view
            // restores no saved state of its own.
            _mapView.OnCreate(null);

            _servicesList = view.FindViewById<RecyclerView>(Resource.Id.services_list);
            _servicesList.HasFixedSize = true;

            var lm = new LinearLayoutManager(Context);
            _servicesList.SetLayoutManager(lm);
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
        }

        /// <summary>
        /// One-shot handler: it unsubscribes before moving the camera, so only the first coordinate
        /// update recenters the map, and later updates leave the user's panning alone.
        /// </summary>
        private void OnCoordChanged()
        {
            ViewModel.CoordinatesChanged -= OnCoordChanged;
            GoToCurrentLocation();
        }

        /// <summary>
        /// Only the first status event can hide the error views, and only if it reports Available.
        /// Every event clears _showError, so if the first event is Unavailable, a later Available
        /// no longer hides anything.
        /// </summary>
        private void LocationStatusChanged(object sender, Availability status)
        {
            if (_showError && status == Availability.Available)
            {
                HideErrorView("MapErrorView1");
                HideErrorView("MapErrorView2");
            }

            _showError = false;
        }

        /// <summary>
        /// Prefers the current fix and falls back to the last seen one, at zoom 16. It does nothing
        /// if the map or watcher is missing or if neither location has coordinates.
        /// </summary>
        private void GoToCurrentLocation()
        {
            if (_locWatcher != null && _map != null)
            {
                if (_locWatcher.CurrentLocation != null && _locWatcher.CurrentLocation.Coordinates != null)
                {
                    _map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(
                        new LatLng(_locWatcher.CurrentLocation.Coordinates.Latitude,
                            _locWatcher.CurrentLocation.Coordinates.Longitude), 16));
                }
                else if (_locWatcher.LastSeenLocation != null && _locWatcher.LastSeenLocation.Coordinates != null)
                {
                    _map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(
                        new LatLng(_locWatcher.LastSeenLocation.Coordinates.Latitude,
                            _locWatcher.LastSeenLocation.Coordinates.Longitude), 16));
                }
            }
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Initializes the Maps SDK so that factories such as CameraUpdateFactory and
            // BitmapDescriptorFactory can be used by the map code that follows.
            MapsInitializer.Initialize(Activity);
        }

        /// <summary>
        /// Entering the map tab re-checks whether a location provider is enabled. Afterwards, if no
        /// error is flagged as shown, any leftover error fragments are removed; HideErrorView is
        /// harmless when the tag is absent.
        /// </summary>
        private void _tabs_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            if (e.TabId.Equals("tag_map"))
            {
                InvalidateViewFragmentMap();
            }

            if (!AppCondition.IsErrorShow)
            {
                HideErrorView("MapErrorView1");
                HideErrorView("MapErrorView2");
            }

            Log.Info("MapView", "current tab is " + e.TabId);
        }

        public override void OnStart()
        {
            base.OnStart();
            // Both OnStart and OnResume request the map; the _map null check in OnMapReady keeps
            // the repeated callbacks from configuring the map twice.
            _mapView.GetMapAsync(this);
        }

        public override void OnResume()
        {
            base.OnResume();
            // MapView or tab failures during resume are only logged, so the fragment still
            // resumes.
            try
            {
                _mapView.OnResume();
                _mapView.GetMapAsync(this);
                _tabs.CurrentTab = _currentTab;
            }
            catch (Exception e)
            {
                Log.Error("MapView", e.Message);
            }
        }

        public override void OnPause()
        {
            _mapView.OnPause();
            // Clearing the flag means the next InvalidateViewFragmentMap treats the error views as
            // not shown and may add them again.
            if (AppCondition.IsErrorShow) AppCondition.IsErrorShow = false;
            base.OnPause();
        }

        public override void OnStop()
        {
            // Stops the container-resolved location watcher on every stop of this fragment.
            Mvx.Resolve<IMvxLocationWatcher>()
                .Stop();
            base.OnStop();
        }

        /// <summary>
        /// Undoes the subscriptions made in OnCreateView and OnViewCreated. _mapView is used
        /// without a null check, so OnViewCreated must have run.
        /// </summary>
        public override void OnDestroyView()
        {
            if (_tabs != null)
                _tabs.TabChanged -= _tabs_TabChanged;

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= OnPropertyChanged;
                ViewModel.LocationUnavailable -= InvalidateViewFragmentMap;
            }

            if (_locWatcher != null)
                ((DroidLocationWatcher) _locWatcher).StatusChanged -= LocationStatusChanged;

            _mapView.OnDestroy();
            base.OnDestroyView();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // Saved under the same "current_tab" key that OnViewCreated reads back.
            if (outState != null && _tabs != null)
                outState.PutInt("current_tab", _tabs.CurrentTab);
        }

        public override void OnLowMemory()
        {
            _mapView.OnLowMemory();
            base.OnLowMemory();
        }

        /// <summary>
        /// Marks the map as loaded so later ServiceCenters changes draw markers, and binds the list
        /// and draws markers for centers that are already loaded. With no centers yet, it only
        /// applies a 4 px padding on each side.
        /// </summary>
        public void OnMapLoaded()
        {
            _mapLoaded = true;

            if (ViewModel.ServiceCenters != null)
            {
                var adapter = new ServicesAdapter(ViewModel.ServiceCenters.ToList(), ViewModel);
                _servicesList.SetAdapter(adapter);
                ShowServiceCenters();
            }
            else
                _map.SetPadding(4, 4, 4, 4);
        }

        /// <summary>
        /// Configures the map once per new GoogleMap instance. The my-location layer is enabled
        /// only if the awaited fine-location request succeeds.
        /// </summary>
        public async void OnMapReady(GoogleMap googleMap)
        {
            if (_map == null)
            {
                _mapLoaded = false;

                _map = googleMap;
                _map.TrafficEnabled = false;

                if (Activity != null && Activity is BusyCapableView)
                {
                    if ((
                        await (Activity as BusyCapableView)
                            .RequestPermissionsAsync(10,
                                new string[] {Manifest.Permission.AccessFineLocation},
                                "Необходим доступ к геоданным")).Success)
                        _map.MyLocationEnabled = true;
                }

                _map.SetOnCameraChangeListener(this);
                _map.SetOnMapLoadedCallback(this);
                _map.MapType = GoogleMap.MapTypeNormal;

                // Every my-location fix is pushed into the view model; that feeds the
                // MyCoordinates case of OnPropertyChanged and the user position used by
                // ShowRoutesView and OnMyLocationButtonClick.
                _map.MyLocationChange += (sender, e) =>
                {
                    ViewModel.MyCoordinates = new MvxCoordinates
                    {
                        Latitude = e.Location.Latitude,
                        Longitude = e.Location.Longitude
                    };
                };

                _map.UiSettings.ZoomControlsEnabled = true;
                _map.UiSettings.CompassEnabled = false;
                _map.UiSettings.RotateGesturesEnabled = false;
                _map.UiSettings.IndoorLevelPickerEnabled = false;

                _map.SetOnMyLocationButtonClickListener(this);
                _map.SetOnMarkerClickListener(this);

                // ConfigureAwait(true) resumes on the captured UI context, so the camera and
                // marker calls after the 500 ms wait run on the UI thread.
                await System.Threading.Tasks.Task.Delay(500)
                    .ConfigureAwait(true);

                GoToCurrentLocation();

                if (ViewModel != null && ViewModel.ServiceCenters != null && ViewModel.ServiceCenters.Any())
                {
                    ShowServiceCenters();
                }
            }
        }

        /// <summary>
        /// A zoom outside the limits animates back to the limit and returns; the animation triggers
        /// another camera change that then passes. For example, zoom 21 animates to 20, and the
        /// next call at 20 starts the timer. Each in-range change replaces the timer, which
        /// restarts the 1500 ms wait.
        /// </summary>
        public void OnCameraChange(CameraPosition position)
        {
            if (position.Zoom > _maxZoom)
            {
                _map.AnimateCamera(CameraUpdateFactory.ZoomTo(_maxZoom));
                return;
            }

            if (position.Zoom < _minZoom)
            {
                _map.AnimateCamera(CameraUpdateFactory.ZoomTo(_minZoom));
                return;
            }

            _timer?.Cancel();
            _timer = new Timer(CameraChangeTimer, null, 1500, 1500);
        }

        /// <summary>
        /// Cancels the timer first, so each time the camera comes to rest there is one report. Map
        /// reads are marshalled to the UI thread. The span is the camera target plus the absolute
        /// extent of the visible bounds; for example, a northeast latitude of 55.9 and a southwest
        /// latitude of 55.5 give a LatitudeDelta of 0.4. Any exception is ignored, and then no span
        /// is sent.
        /// </summary>
        private void CameraChangeTimer(object obj)
        {
            _timer?.Cancel();

            Activity.RunOnUiThread(() =>
            {
                try
                {
                    var region = _map.Projection.VisibleRegion.LatLngBounds;
                    var locationSpan = new LocationSpan
                    {
                        Latitude = _map.CameraPosition.Target.Latitude,
                        Longitude = _map.CameraPosition.Target.Longitude,
                        LatitudeDelta = Math.Abs(region.Northeast.Latitude - region.Southwest.Latitude),
                        LongitudeDelta = Math.Abs(region.Northeast.Longitude - region.Southwest.Longitude),
                    };

                    ViewModel.LocationSpan = locationSpan;
                }
                catch (Exception)
                {
                }
            });
        }

        /// <summary>
        /// Centers on the view model's coordinates at zoom 16 unless they are the defaults.
        /// Returning true consumes the click, so the map's own my-location centering does not also
        /// run.
        /// </summary>
        public bool OnMyLocationButtonClick()
        {
            if (!ViewModel.IsDefaultCoordinates)
            {
                MvxCoordinates coordinates = ViewModel.MyCoordinates;
                if (coordinates != null)
                    _map.AnimateCamera(
                        CameraUpdateFactory.NewLatLngZoom(new LatLng(coordinates.Latitude, coordinates.Longitude), 16));
            }

            return true;
        }

        public void OnCancel()
        {
        }

        /// <summary>
        /// Sets the minimum zoom to 90 % of the current zoom; for example, 16 gives 14.4, and the
        /// maximum stays 20. The maximum grows only when the new minimum reaches it: at zoom 25,
        /// the minimum becomes 22.5 and the maximum becomes 33.75.
        /// </summary>
        public void OnFinish()
        {
            _minZoom = _map.CameraPosition.Zoom * 0.9f;
            _maxZoom = _minZoom >= _maxZoom ? _minZoom * 1.5f : _maxZoom;
        }

        /// <summary>
        /// Reconciles markers with the current center list: DrawSC reuses the marker of an already
        /// drawn Oid, new centers get new markers, and markers whose Oid is no longer listed are
        /// removed. For example, with A and B drawn and a new list of B and C, C is added and A is
        /// removed. Without a map, it only sets IsServiceCentresVisible.
        /// </summary>
        protected async void ShowServiceCenters()
        {
            var scs = ViewModel.ServiceCenters;

            if (scs != null && scs.Count > 0)
            {
                ViewModel.IsServiceCentresVisible = true;
                var northEastLat = scs.Max(i => i.Address.Lat);
                var southWestLat = scs.Min(i => i.Address.Lat);
                var northEastLng = scs.Max(i => i.Address.Lng);
                var southWestLng = scs.Min(i => i.Address.Lng);
                var bounds = new LatLngBounds(new LatLng(southWestLat, southWestLng),
                    new LatLng(northEastLat, northEastLng));

                if (_map != null)
                {
                    if (_serviceMarkers == null)
                        _serviceMarkers = new Dictionary<Marker, ServiceCenter>();

                    foreach (var sc in scs)
                    {
                        var marker = await DrawSC(sc);
                        if (!_serviceMarkers.ContainsKey(marker))
                        {
                            _serviceMarkers.Add(marker, sc);
                            new LatLng(sc.Address.Lat, sc.Address.Lng);
                        }
                    }

                    // Removals are collected first because changing the dictionary while
                    // enumerating it throws InvalidOperationException.
                    var removedMarkers = new List<Marker>();
                    foreach (var marker in _serviceMarkers)
                    {
                        if (scs.All(x => x.Oid != marker.Value.Oid))
                            removedMarkers.Add(marker.Key);
                    }

                    foreach (var marker in removedMarkers)
                    {
                        marker.Remove();
                        _serviceMarkers.Remove(marker);
                    }

                    _map.SetOnInfoWindowClickListener(this);
                }
            }
        }

        /// <summary>
        /// Returns the existing marker when one for the same Oid is already mapped, so repeated
        /// calls add no duplicates. Otherwise it adds a dimmed marker whose title is the name and
        /// whose snippet is the address, with ", house" appended when a house is set.
        /// </summary>
        private async System.Threading.Tasks.Task<Marker> DrawSC(ServiceCenter sc)
        {
            if (_serviceMarkers.Any(x => x.Value.Oid == sc.Oid))
            {
                return _serviceMarkers.FirstOrDefault(x => x.Value.Oid == sc.Oid)
                    .Key;
            }

            var markerOptions = new MarkerOptions();
            markerOptions.SetTitle(sc.Name);

            string address = "";
            if (sc.Address.House != null)
                address = $"{sc.Address.AddressStr}, {sc.Address.House}";
            else
                address = sc.Address.AddressStr;

            markerOptions.SetSnippet(address);
            markerOptions.SetPosition(new LatLng(sc.Address.Lat, sc.Address.Lng));
            markerOptions.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.cl_center_marker));
            markerOptions.InvokeAlpha(DIM_ALPHA);

            return _map.AddMarker(markerOptions);
        }

        /// <summary>
        /// Opens the bottom sheet for a center. When it shows, the camera moves to the screen point
        /// at mid-width and y = (mapHeight + sheetHeight) / 2; for example, a 1000 px map and a 400
        /// px sheet give y = 700. The sheet's OnShowDialog event starts route display to the
        /// center.
        /// </summary>
        private void ShowInfoPopup(ServiceCenter sc)
        {
            var sellerInfo = new ServiceInfoBottomSheet.ServiceCenterInfoBuilder(Context)
            {
                SeviceCenterInfo = sc
            };
            sellerInfo.ShowEvent += (sender, e) =>
            {
                if (sender is ServiceInfoBottomSheet bottomSheet)
                {
                    var pos = _map.Projection.ToScreenLocation(new LatLng((float) sc.Address.Lat, (float) sc.Address.Lng));
                    var infoPopup = bottomSheet.Window.DecorView;
                    var infoPopupHeight = infoPopup.MeasuredHeight;
                    var extraHeight = _mapView.MeasuredHeight - bottomSheet.Window.DecorView.MeasuredHeight;
                    var newUpdatePosY = _mapView.MeasuredHeight - extraHeight / 2;
                    var westernPoint = _map.Projection.FromScreenLocation(new Android.Graphics.Point(_mapView.MeasuredWidth / 2, newUpdatePosY));
                    _map.AnimateCamera(CameraUpdateFactory.NewLatLng(westernPoint));
                }
            };

            sellerInfo.OnShowDialog += (sender, e) =>
                ShowRoutesView(new LatLng((float) sc.Address.Lat, (float) sc.Address.Lng));

            var b = sellerInfo.Build();
            b?.Show();
        }

        /// <summary>
        /// A marker with no matching entry yields a default pair whose Value is null, so false is
        /// returned and the map's default click handling applies. For a known marker, setting
        /// SelectedCenter triggers the highlighting in OnPropertyChanged.
        /// </summary>
        public bool OnMarkerClick(Marker marker)
        {
            var sc = _serviceMarkers.FirstOrDefault(v => v.Key.Id == marker.Id)
                .Value;
            if (sc != null)
            {
                ViewModel.SelectedCenter = sc;
                marker.ShowInfoWindow();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Opens center info only when the tapped marker's center is already the selected one, then
        /// hides the info window.
        /// </summary>
        public void OnInfoWindowClick(Marker marker)
        {
            var sc = _serviceMarkers.FirstOrDefault(v => v.Key.Id == marker.Id)
                .Value;
            if (sc != null && ViewModel.SelectedCenter == sc)
            {
                ViewModel.ShowCentreInfoCommand.Execute(sc);
                marker.HideInfoWindow();
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // Clears the menu so this fragment shows no options items.
            menu.Clear();
        }

        private void OnPropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                // Rebuilds the list adapter on every change; markers are redrawn here only after
                // OnMapLoaded, which otherwise draws them itself. Drawing errors are only logged.
                case nameof(MapViewModel.ServiceCenters):
                {
                    _showError = false;
                    if (ViewModel.ServiceCenters != null)
                    {
                        _prevMarker = null;

                        var adapter = new ServicesAdapter(ViewModel.ServiceCenters.ToList(), ViewModel);

                        _servicesList.SetAdapter(adapter);
                        try
                        {
                            if (_mapLoaded)
                                ShowServiceCenters();
                        }
                        catch (Exception e)
                        {
                            Log.Debug(TAG, e.StackTrace);
                        }
                    }

                    break;
                }
                // Zooms to the selected center's marker at 14 and moves the full-alpha highlight
                // to it, dimming and closing the previous marker. If the same marker is selected
                // again, it returns after the zoom. Clearing the selection dims the previous
                // marker but keeps it in _prevMarker.
                case nameof(MapViewModel.SelectedCenter):
                {
                    if (ViewModel.SelectedCenter != null && _serviceMarkers != null)
                    {
                        var marker = _serviceMarkers.FirstOrDefault(m => m.Value.Oid == ViewModel.SelectedCenter.Oid)
                            .Key;
                        if (marker == null)
                            return;

                        if (_map != null)
                            _map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(marker.Position, 14f));

                        if (_prevMarker != null)
                        {
                            if (_prevMarker == marker)
                                return;

                            marker.Alpha = 1;
                            _prevMarker.HideInfoWindow();
                            _prevMarker.Alpha = DIM_ALPHA;
                            _prevMarker = marker;
                        }
                        else
                        {
                            marker.Alpha = 1;
                            _prevMarker = marker;
                        }
                    }
                    else
                    {
                        if (_prevMarker != null)
                            _prevMarker.Alpha = DIM_ALPHA;
                    }

                    break;
                }
                // Runs only when the selected center has a marker and the info flag is on; it
                // switches to the map tab first so the popup's camera math uses a visible map.
                case nameof(MapViewModel.IsCentreInfoVisible):
                {
                    if (ViewModel.SelectedCenter != null
                        && _serviceMarkers != null
                        && _serviceMarkers.FirstOrDefault(m => m.Value.Oid == ViewModel.SelectedCenter.Oid).Key != null
                        && ViewModel.IsCentreInfoVisible)
                    {
                        if (_tabs.CurrentTabTag != "tag_map")
                            _tabs.SetCurrentTabByTag("tag_map");
                        ShowInfoPopup(ViewModel.SelectedCenter);
                    }

                    break;
                }
                // Uses SelectedCenter without a null check, so a selection must exist when
                // IsRouteVisible becomes true.
                case nameof(MapViewModel.IsRouteVisible):
                {
                    if (ViewModel.IsRouteVisible)
                    {
                        LatLng target =
                            new LatLng(ViewModel.SelectedCenter.Address.Lat, ViewModel.SelectedCenter.Address.Lng);
                        ShowRoutesView(target);
                    }

                    break;
                }
                case nameof(MapViewModel.MyCoordinates):
                {
                    // The &= means _showError can only go from true to false: it stays true only
                    // while no coordinates are known.
                    _showError &= ViewModel.MyCoordinates == null;
                    break;
                }
            }
        }

        /// <summary>
        /// Acts only on a mismatch between the provider state and the error flag: with no provider
        /// and no error shown, it covers both tab contents; with a provider and an error shown, it
        /// removes them and refreshes the view model. The default parameters let it serve both as
        /// the LocationUnavailable handler and as a plain call.
        /// </summary>
        private void InvalidateViewFragmentMap(object sender = null, EventArgs e = null)
        {
            var coordinate = AppCondition.Instance.GetIsProviderEnabled("any");

            if (!AppCondition.IsErrorShow && !coordinate)
            {
                ShowErrorView(Resource.Id.map, "MapErrorView1");
                ShowErrorView(Resource.Id.listview, "MapErrorView2");
            }
            else if (AppCondition.IsErrorShow && coordinate)
            {
                HideErrorView("MapErrorView1");
                HideErrorView("MapErrorView2");
                ViewModel?.RefreshCommand.Execute(null);
            }
        }

        /// <summary>
        /// Any result reported by the error fragment triggers a fresh provider check.
        /// </summary>
        private void ResulHandler(object sender, int e)
        {
            InvalidateViewFragmentMap();
        }

        /// <summary>
        /// Replaces the content of viewID with a tagged MapErrorView on the back stack.
        /// CommitAllowingStateLoss lets this run even after the activity has saved its state.
        /// </summary>
        public void ShowErrorView(int viewID, string tag)
        {
            var fragment = new MapErrorView();
            fragment.OnActivityResultHandler += ResulHandler;
            var trans = FragmentManager.BeginTransaction();
            trans.AddToBackStack(null);
            trans.Replace(viewID, fragment, tag);
            trans.SetTransition(FragmentTransaction.TransitFragmentOpen);
            trans.CommitAllowingStateLoss();
            AppCondition.IsErrorShow = true;
        }

        /// <summary>
        /// The flag is cleared even if no fragment with the tag is found.
        /// </summary>
        private void HideErrorView(string tag)
        {
            var trans = FragmentManager.BeginTransaction();
            var fragment = FragmentManager.FindFragmentByTag(tag);
            if (fragment != null)
            {
                trans.Remove(fragment);
                trans.SetTransition(FragmentTransaction.TransitFragmentClose);
                trans.CommitAllowingStateLoss();
            }

            AppCondition.IsErrorShow = false;
        }

        /// <summary>
        /// Does nothing while _showError is true. Otherwise it passes the target, the user's
        /// coordinates, the route type and a zoom of 14 to RoutesView, and uses request code 1,
        /// which OnActivityResult matches. Failures, including missing coordinates, are only
        /// logged.
        /// </summary>
        private void ShowRoutesView(LatLng target)
        {
            if (!_showError)
            {
                try
                {
                    Intent intent = new Intent(Activity, typeof(RoutesView));
                    var bundle = new Bundle();
                    bundle.PutFloat("last_zoom", 14f);
                    bundle.PutDouble("lat", target.Latitude);
                    bundle.PutDouble("lng", target.Longitude);
                    bundle.PutDouble("my_lat", ViewModel.MyCoordinates.Latitude);
                    bundle.PutDouble("my_lng", ViewModel.MyCoordinates.Longitude);
                    bundle.PutString("route_type", route_type);
                    intent.PutExtras(bundle);

                    Mvx.Resolve<IMetrica>().ReportEvent(CommonMetricaConsts.MapGo);
                    StartActivityForResult(intent, 1);
                }
                catch (Exception e)
                {
                    Log.Debug("MapView", e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Only a result for request code 1 that carries a route_type extra changes the route type
        /// sent with the next request.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (requestCode == 1 && data != null && data.HasExtra("route_type"))
                route_type = data.GetStringExtra("route_type");
        }
    }
}
