/*
 * Shows service centres from MapViewModel on a Google map and in a list, using two tabs.
 * OnCreateView inflates and binds the layout, subscribes to the view model and starts loading the
 * map asynchronously. OnMapReady then configures the map, draws any centres the view model already
 * holds and restores the camera. Camera moves at zoom 12 or above are debounced and written back
 * as the saved position and MapBounds; marker clicks and SelectedCenter changes turn a marker red
 * and open a bottom sheet. The fragment lifecycle calls are forwarded to MapView, and the view
 * model, tab, location watcher and camera subscriptions are removed in OnDestroyView.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platform;
using MvvmCross.Plugins.Location;
using SolnoLor.Client.Droid.Plugins;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Client.Droid.Views.Interface;
using SolnoLor.Common;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities.MapDecors;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.Entities.Extensions;
using ILocationWatcher = MvvmCross.Plugins.Location.IMvxLocationWatcher;
using SolnoLor.Client.Droid.Extensions;


namespace SolnoLor.Client.Droid.Views
{
	/// <summary>
	/// Registered under two host view models; only the registration under UnauthorizedHostViewModel
	/// is marked cacheable.
	/// </summary>
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(SolnoLor.Common.ViewModels.Map.MapViewModel), AddToBackStack = true), MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, ViewModelType = typeof(SolnoLor.Common.ViewModels.Map.MapViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.client.droid.views.MapFragment")]
	public class MapFragment : BusyCapableMvxFragment<SolnoLor.Common.ViewModels.Map.MapViewModel>, IMainMenuItem, IOnMapReadyCallback,
		GoogleMap.IOnMyLocationButtonClickListener, GoogleMap.ICancelableCallback,
		GoogleMap.IOnInfoWindowClickListener, GoogleMap.IOnMarkerClickListener, GoogleMap.IOnMapLoadedCallback,
		View.IOnClickListener
	{
		private const string TAG = "MapView";

		private GoogleMap _map;
		/// <summary>
		/// Maps each drawn marker to the group of points sharing its grouping coordinates; stays
		/// null until AddServiceCentersOnMap first runs after the map is ready.
		/// </summary>
		private Dictionary<Marker, MapGroupedPoint> _serviceMarkers;
		private double _lastLatitude;
		private double _lastLongitude;
		private float _lastZoom;
		private Marker _prevMarker;
		/// <summary>
		/// Pending debounce timer for camera moves; each new camera change cancels and replaces it.
		/// </summary>
		private SolnoLor.Common.Extensions.Timer _cameraChangeTimer;
		/// <summary>
		/// Stops ShowInfoPopup from opening a second sheet; it is cleared by a marker click and by
		/// switching to the list tab.
		/// </summary>
		private bool _isCentreInfoVisible;

		[BindView(Resource.Id.geolocation_text)]
		private TextView GeolocationTextView;

		[BindView(Resource.Id.geolocation_root)]
		private View GeolocationRootView;

		[BindView(Resource.Id.tab_host)]
		private TabHost TabHostView;

		[BindView(Resource.Id.map_view)]
		private MapView MapView;

		[BindView(Resource.Id.services_recycler_view)]
		private MvxRecyclerView ServicesRecyclerView;

		private Bundle _savedInstanceState;
		/// <summary>
		/// The marker currently drawn red; the next highlight restores its normal icon.
		/// </summary>
		private Marker _previousMarker;

		public Section Section => Section.Map;

		/// <summary>
		/// Lets the first location status event hide the error view; it becomes false after any
		/// status event, and also once MyCoordinates turns non-null.
		/// </summary>
		private bool _showError = true;


		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			this._pageTitleCapitalizeFirst = false;

			// The view returned by the base call is replaced by the binding-inflated Map layout,
			// which the BindView fields are bound against.
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			view = this.BindingInflate(Resource.Layout.Map, null);
			Cheeseknife.Bind(this, view);

			this.HasOptionsMenu = true;
			this.HideKeyboard();

			// _locWatcher is null when the registered watcher is not a DroidLocationWatcher, so
			// the status subscription is then skipped.
			if (_locWatcher != null)
			{
				_locWatcher.StatusChanged += LocationStatusChanged;
			}

			this.PrepareTitle();
			this.SetGeolocationTextView();
			this.SetRecyclerEndScrollListener();

			// MapView.OnCreate must run before GetMapAsync; OnMapReady arrives later, so _map is
			// still null for the rest of this method.
			this.MapView.OnCreate(savedInstanceState);
			this.MapView.GetMapAsync(this);

			this.AddListeners();
			return view;
		}
		
		/// <summary>
		/// When the list reports it has scrolled to its end, asks the view model for the next
		/// portion. The cast requires the recycler to use a LinearLayoutManager, and clearing first
		/// leaves this as its only scroll listener.
		/// </summary>
		private void SetRecyclerEndScrollListener()
		{
			var layoutManager = (LinearLayoutManager)this.ServicesRecyclerView.GetLayoutManager();


			var scrollListener = new EndlessScrollListener(layoutManager);
			scrollListener.OnEnd += (sender, e) => base.ViewModel.LoadNewScPortionCommand.Execute(null);
			this.ServicesRecyclerView.ClearOnScrollListeners();
			this.ServicesRecyclerView.AddOnScrollListener(scrollListener);
		}


		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			this.InitTabHost();
		}

		private void InitTabHost()
		{
			// TabHost requires Setup before tabs can be added when it is not hosted by a
			// TabActivity.
			TabHostView.Setup();
			
			var tabspec = TabHostView.NewTabSpec(MapViewState.TagMap);
			tabspec.SetContent(Resource.Id.tab_map);
			tabspec.SetIndicator(Utils.GetTabIndicator(TabHostView.TabWidget, StringResources.OnMap.ToUpper()));
			TabHostView.AddTab(tabspec);

			tabspec = TabHostView.NewTabSpec(MapViewState.TagList);
			tabspec.SetContent(Resource.Id.tab_list);
			tabspec.SetIndicator(Utils.GetTabIndicator(TabHostView.TabWidget, StringResources.ByList.ToUpper()));
			TabHostView.AddTab(tabspec);

			TabHostView.TabChanged += this._tabs_TabChanged;
			TabHostView.TabWidget.ShowDividers = ShowDividers.None;
		}

		/// <summary>
		/// Finds the map's built-in buttons by their view tags, then moves the my-location button
		/// to the vertical centre of the right edge and puts the zoom controls' container above it.
		/// Any failure, such as a button not found, is only traced, and the default layout is kept.
		/// </summary>
		private void TrySetMapControlsPosition()
		{
			// Builds fresh wrap-content parameters aligned right with a double primary margin, so
			// rules added for one button do not carry over to another.
			Android.Widget.RelativeLayout.LayoutParams GetDefaultLayoutParams()
			{
				Android.Widget.RelativeLayout.LayoutParams p =
						new Android.Widget.RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,
							ViewGroup.LayoutParams.WrapContent);
				p.AddRule(LayoutRules.AlignParentRight);
				p.RightMargin = Resources.GetDimensionPixelSize(Resource.Dimension.primary_margin_x2);
				return p;
			}

			try
			{
				if (MapView != null)
				{
					var myLocationButton = MapView.FindViewWithTag(GOOGLEMAP_MYLOCATION_BUTTON);
					var zoomInButton = MapView.FindViewWithTag(GOOGLEMAP_ZOOMIN_BUTTON);

					var defaultLayoutParams = GetDefaultLayoutParams();
					defaultLayoutParams.AddRule(LayoutRules.CenterVertical);

					myLocationButton.LayoutParameters = defaultLayoutParams;


					if (zoomInButton != null && zoomInButton.Parent != null)
					{
						var zoomInParent = zoomInButton.Parent as View;
						var zoomInParams = zoomInParent.LayoutParameters as RelativeLayout.LayoutParams;
						zoomInParams.AddRule(LayoutRules.Above, myLocationButton.Id);
						zoomInParams.TopMargin = Resources.GetDimensionPixelSize(Resource.Dimension.primary_margin_internal);
						zoomInParams.RightMargin = Resources.GetDimensionPixelSize(Resource.Dimension.primary_margin_x2);
						zoomInParent.LayoutParameters = zoomInParams;
					}
				}
			}
			catch (Exception ex)
			{
				Mvx.Trace(ex.Message);
			}
		}

		private void SetGeolocationTextView()
		{
			var ss = new SpannableString(this.GeolocationTextView.Text);
			// Underlines from character 85 to the end of the text; a text shorter than 85
			// characters makes SetSpan throw.
			ss.SetSpan(new UnderlineSpan(), 85, this.GeolocationTextView.Text.Length,
				default(SpanTypes));
			this.GeolocationTextView.SetText(ss, TextView.BufferType.Spannable);

			this.GeolocationTextView.Click += (sender, e) =>
			{
				var intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
				// Opens the system location source settings, tagged with the GPS_SETTINGS request
				// code.
				this.StartActivityForResult(intent, GPS_SETTINGS);
			};
		}

		/// <summary>
		/// Chooses the camera in priority order. A pending search address moves to zoom 16 and is
		/// consumed so it applies once. Otherwise, on the first visit with known coordinates, the
		/// camera animates to the user's position once. Otherwise the last saved latitude,
		/// longitude and zoom are restored.
		/// </summary>
		private void RestoreCamera()
		{
			if (this._map == null || this.ViewModel == null) return;

			if (this.ViewModel.LastSearchAddessCoords != null)
			{
				this._map.MoveCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(this.ViewModel.LastSearchAddessCoords.Latitude, this.ViewModel.LastSearchAddessCoords.Longitude), 16));
				this.ViewModel.LastSearchAddessCoords = null;
				return;
			}

			if (!this.ViewModel.MapViewState.SingleCoordsAnimation && ViewModel.MyCoordinates != null)
			{
				this._map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(this.ViewModel.MyCoordinates.Latitude, this.ViewModel.MyCoordinates.Longitude), 16));
				this.ViewModel.MapViewState.SingleCoordsAnimation = true;
				return;
			}

			this._map.MoveCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(this.ViewModel.MapViewState.LastLat, this.ViewModel.MapViewState.LastLng), this.ViewModel.MapViewState.LastZoom));

		}


		private void AddListeners()
		{
			base.ViewModel.PropertyChanged += this.OnPropertyChanged;
			base.ViewModel.LocationUnavailable += InvalidateErrorViewVisibility;
			base.ViewModel.ServiceCenrersUploaded += this.ViewModelOnServiceCentersUploaded;
			base.ViewModel.ClearServiceCenters += this.ViewModelOnClearServiceCenters;
		}

		private void ViewModelOnClearServiceCenters(object sender, bool e)
		{
			// Empties the dictionary and the map together so markers and their groups stay in
			// step.
			this._serviceMarkers?.Clear();
			this._map?.Clear();
		}

		private void ViewModelOnServiceCentersUploaded(object sender, ConcurrentDictionary<string, LayerPointDecor> e)
		{
			// Drawing markers touches the map, so the work is posted to the UI thread.
			this.Activity.RunOnUiThread(() => this.AddServiceCentersOnMap(e.Values.ToList()));
		}

		private void OnCoordChanged()
		{
			this.GoToCurrentLocation();
		}

		/// <summary>
		/// Only the first status event can hide the error view, and only when it reports Available.
		/// </summary>
		private void LocationStatusChanged(object sender, Availability status)
		{
			if (_showError && status == Availability.Available)
				this.SetErrorViewVisibility(false);
			_showError = false;
		}

		/// <summary>
		/// Prefers the current fix and falls back to the last seen one, animating to zoom 16 over
		/// two seconds; with neither available the camera stays put.
		/// </summary>
		private void GoToCurrentLocation()
		{
			if (_locWatcher != null && this._map != null)
			{

				if (_locWatcher.CurrentLocation != null && _locWatcher.CurrentLocation.Coordinates != null)
				{
					this._map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(_locWatcher.CurrentLocation.Coordinates.Latitude, _locWatcher.CurrentLocation.Coordinates.Longitude), 16), 2000, null);
				}
				else if (_locWatcher.LastSeenLocation != null && _locWatcher.LastSeenLocation.Coordinates != null)
				{
					this._map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(_locWatcher.LastSeenLocation.Coordinates.Latitude, _locWatcher.LastSeenLocation.Coordinates.Longitude), 16), 2000, null);
				}
			}
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			// Initializes the Maps SDK so the factories for camera updates and bitmap descriptors
			// can be used.
			MapsInitializer.Initialize(this.Activity);
		}


		void _tabs_TabChanged(object sender, TabHost.TabChangeEventArgs e)
		{
			// The tab tag is saved so OnResume can reselect the same tab.
			if (this.ViewModel != null)
				this.ViewModel.MapViewState.TabTag = e.TabId;

			// Leaving the map tab clears the popup flag, so the next selection can open a sheet
			// again.
			if (e.TabId == "tag_list")
				this._isCentreInfoVisible = false;
			
			
			Log.Info(TAG, $"current tab is {e.TabId}");
		}

		public override void OnStart()
		{
			base.OnStart();
			MapView.OnStart();
		}

		/// <summary>
		/// An async void override, so every failure is caught and logged here instead of reaching
		/// the caller.
		/// </summary>
		public override async void OnResume()
		{
			base.OnResume();
			try
			{
				MapView.OnResume();

				if (TabHostView != null && this.ViewModel.MapViewState.TabTag.HasValue())
				{
					TabHostView.SetCurrentTabByTag(this.ViewModel.MapViewState.TabTag);
				}

				// Syncs the error view with the provider state, which may have changed while the
				// fragment was away, for example in the settings screen.
				InvalidateErrorViewVisibility();

				// If the map is not ready yet, this access fails and is logged; OnMapReady runs
				// the same permission check itself.
				this._map.MyLocationEnabled = await PermissionsCheckHelper.GetInstance().CheckComposedPermission(
					new ComposedPermission(PermissionType.Location));
			}
			catch (Exception ex)
			{
				Log.Error(TAG, ex.Message);
			}
		}

		public override void OnStop()
		{
			// Stops the location watcher resolved from Mvx, and hides the permission popup so it
			// does not outlive the visible fragment.
			Mvx.Resolve<ILocationWatcher>().Stop();
			MapView.OnStop();

			if (this.ViewModel.IsPermissionBlockingPopupVisible)
				this.ViewModel.HideRequirePermDialogCommand.Execute();

			base.OnStop();
		}

		public override void OnPause()
		{
			base.OnPause();
			MapView.OnPause();
		}

		public override void OnDestroyView()
		{
			// The map is destroyed before the handlers are detached; RemoveListeners checks each
			// source for null first.
			MapView.OnDestroy();
			RemoveListeners();
			base.OnDestroyView();
		}

		private void RemoveListeners()
		{
			if (TabHostView != null)
			{
				TabHostView.TabChanged -= this._tabs_TabChanged;
			}

			if (this.ViewModel != null)
			{
				this.ViewModel.PropertyChanged -= this.OnPropertyChanged;
				this.ViewModel.LocationUnavailable -= InvalidateErrorViewVisibility;
				this.ViewModel.ServiceCenrersUploaded -= this.ViewModelOnServiceCentersUploaded;
				this.ViewModel.ClearServiceCenters -= this.ViewModelOnClearServiceCenters;
			}

			if (this._locWatcher != null)
			{
				this._locWatcher.StatusChanged -= this.LocationStatusChanged;
			}

			if (this._map != null)
			{
				this._map.CameraChange -= this.MapOnCameraChange;
			}

		}


		public override void OnLowMemory()
		{
			MapView.OnLowMemory();
			base.OnLowMemory();
		}

		/// <summary>
		/// Once the map has finished loading, draws the view model's centres if it has any; without
		/// them it only sets a four-pixel map padding.
		/// </summary>
		public void OnMapLoaded()
		{
			if (base.ViewModel.ServiceCenters != null)
			{
				this.Activity.RunOnUiThread(() => this.AddServiceCentersOnMap(base.ViewModel.ServiceCenters));
			}
			else
			{
				this._map.SetPadding(4, 4, 4, 4);
			}
		}

		/// <summary>
		/// Configuration after the awaited permission check runs only when that check completes.
		/// The map and marker dictionary are both cleared before centres are drawn, so a recreated
		/// map keeps no stale entries, and the camera is restored last.
		/// </summary>
		public async void OnMapReady(GoogleMap googleMap)
		{
			this.TrySetMapControlsPosition();
			this._map = googleMap;

			this._map.TrafficEnabled = false;
			this._map.MyLocationEnabled = await PermissionsCheckHelper.GetInstance().CheckComposedPermission(
				new ComposedPermission(PermissionType.Location));

			this._map.CameraChange += this.MapOnCameraChange;

			this._map.SetOnInfoWindowClickListener(this);
			this._map.SetOnMapLoadedCallback(this);

			this._map.MapType = GoogleMap.MapTypeNormal;

			this._map.UiSettings.ZoomControlsEnabled = true;
			this._map.UiSettings.CompassEnabled = false;
			this._map.UiSettings.RotateGesturesEnabled = false;
			this._map.UiSettings.IndoorLevelPickerEnabled = false;

			this._map.SetOnMyLocationButtonClickListener(this);
			this._map.SetOnMarkerClickListener(this);
			this._map?.Clear();

			this._serviceMarkers?.Clear();

			if (this.ViewModel != null && this.ViewModel.ServiceCenters != null &&
			    this.ViewModel.ServiceCenters.Any())

				this.Activity.RunOnUiThread(() => this.AddServiceCentersOnMap(this.ViewModel.ServiceCenters));


			this.RestoreCamera();
		}


		/// <summary>
		/// Debounces camera moves. Positions below zoom 12 are ignored entirely, and each change
		/// cancels the pending timer and starts a new 500 ms one. For example, three drags at zoom
		/// 14 within 300 ms store only the last position, 500 ms after it.
		/// </summary>
		private void MapOnCameraChange(object sender, GoogleMap.CameraChangeEventArgs args)
		{
			try
			{
				if (args.Position.Zoom < 12) return;
				var position = args.Position;
				// The callback cancels and drops its own timer, then writes the saved position and
				// visible bounds on the UI thread.
				async void TimerCallBack(object obj)
				{
					this._cameraChangeTimer?.Cancel();
					this._cameraChangeTimer = null;

					this.Activity?.RunOnUiThread(() =>
					{
						try
						{
							this.ViewModel.MapViewState.LastLat = position.Target.Latitude;
							this.ViewModel.MapViewState.LastLng = position.Target.Longitude;
							this.ViewModel.MapViewState.LastZoom = position.Zoom;

							var visRegion = this._map.Projection.VisibleRegion.LatLngBounds;
							// MapRect takes the west longitude, south latitude, east longitude and
							// north latitude, in that order.
							this.ViewModel.MapBounds = new MapRect(visRegion.Southwest.Longitude, visRegion.Southwest.Latitude, visRegion.Northeast.Longitude, visRegion.Northeast.Latitude);
						}
						catch (Exception ex)
						{
							Mvx.Trace(ex.Message);
						}
					});
				}

				this._cameraChangeTimer?.Cancel();
				this._cameraChangeTimer = new Common.Extensions.Timer(TimerCallBack, null, 500, 500, false);
			}
			catch (Exception ex)
			{
				Mvx.Trace(ex.Message);
			}
		}

		/// <summary>
		/// Centres on the view model's coordinates rather than the map's own fix; returning true
		/// stops the map's default my-location camera move.
		/// </summary>
		public bool OnMyLocationButtonClick()
		{
			var pos = this.ViewModel.MyCoordinates;
			if (pos != null)
			{
				this._map.AnimateCamera(
					CameraUpdateFactory.NewLatLngZoom(new LatLng(pos.Latitude, pos.Longitude), 16),
					2000, null);
			}

			return true;
		}

		public void OnCancel() { }

		/// <summary>
		/// Sets the minimum zoom to 90% of the current zoom and raises the maximum only if the
		/// minimum reaches it. At zoom 16 the minimum becomes 14.4 and the maximum stays 20; at
		/// zoom 23 the minimum becomes 20.7, so the maximum becomes 31.05.
		/// </summary>
		public void OnFinish()
		{
			this._minZoom = this._map.CameraPosition.Zoom * 0.9f;
			this._maxZoom = (this._minZoom >= this._maxZoom) ? this._minZoom * 1.5f : this._maxZoom;

		}

		
		/// <summary>
		/// Does nothing until the map exists. For a point that joins an existing group,
		/// DrawServiceCenter returns that group's existing pair, so the indexer write stores the
		/// same group again rather than adding a marker.
		/// </summary>
		private void AddServiceCentersOnMap(List<LayerPointDecor> serviceCenters)
		{
			if (_map != null)
			{
				if (_serviceMarkers == null)
				{
					_serviceMarkers = new Dictionary<Marker, MapGroupedPoint>();
				}

				foreach (var point in serviceCenters)
				{
					var markerServicePair = this.DrawServiceCenter(point);

					if (this._serviceMarkers.ContainsKey(markerServicePair.Key))
						this._serviceMarkers[markerServicePair.Key] = markerServicePair.Value;
					else
						this._serviceMarkers.Add(markerServicePair.Key, markerServicePair.Value);
				}
			}
		}

		/// <summary>
		/// Points with equal GroupingCoordinates share one marker, and a point already in the group
		/// is not added twice. A new marker takes the first point's Oid as its title and that
		/// point's own latitude and longitude, not the grouping coordinates. The caller must have
		/// created _serviceMarkers first.
		/// </summary>
		private KeyValuePair<Marker, MapGroupedPoint> DrawServiceCenter(LayerPointDecor sc)
		{
			if (_serviceMarkers.Any(x => x.Value.Key.Equals(sc.GroupingCoordinates)))
			{
				var service = _serviceMarkers.FirstOrDefault(x => x.Value.Key.Equals(sc.GroupingCoordinates));
				if (service.Value.Contains(sc) == false)
					service.Value.Add(sc);
				return service;
			}
			MarkerOptions marker = new MarkerOptions();
			marker.SetTitle(sc.Oid);
			marker.SetPosition(new LatLng(sc.Latitude, sc.Longitude));
			marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mapmarker));

			var mapMarker = _map.AddMarker(marker);
			var mapGp = new MapGroupedPoint { sc };
			mapGp.Key = sc.GroupingCoordinates;
			return new KeyValuePair<Marker, MapGroupedPoint>(mapMarker, mapGp);
		}

		/// <summary>
		/// The marker lookup runs on the calling thread, while both icon changes are posted to the
		/// UI thread. The first marker whose group has matching grouping coordinates becomes the
		/// new red marker.
		/// </summary>
		private void PrintMarkerRed(LayerPointDecor serviceCentre)
		{
			if (_map != null)
			{

				try
				{
					if (_previousMarker != null)
					{
						this.Activity.RunOnUiThread(() =>
						{
							try
							{
								_previousMarker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mapmarker));
							}
							catch (Exception ex)
							{
								Mvx.Trace(ex.Message);
							}
						});
					}
					var newMarker = (_serviceMarkers.FirstOrDefault(x => (x.Value.Any(sc => sc.GroupingCoordinates.Equals(serviceCentre.GroupingCoordinates)))).Key);
					this.Activity.RunOnUiThread(() =>
					{
						newMarker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mapmarkerred));
					});
					_previousMarker = newMarker;
				}
				catch (Exception ex)
				{
					Mvx.Trace(ex.Message);
				}
			}
		}


		/// <summary>
		/// The builder receives the group that holds the point. When the sheet reports it is shown,
		/// the camera animates to the point at zoom 16, and the flag is set only if Build returned
		/// a sheet.
		/// </summary>
		private void ShowInfoPopup(LayerPointDecor sc)
		{
			if (this._isCentreInfoVisible) return;
			ServiceInfoBottomSheet.ServiceCenterInfoBuilder buidler = new ServiceInfoBottomSheet.ServiceCenterInfoBuilder(this.Context, base.ViewModel)
			{
				MapGroupedPoint = _serviceMarkers.FirstOrDefault(x => x.Value.Any(y => y.GroupingCoordinates.Equals(sc.GroupingCoordinates))).Value
			};

			buidler.ShowEvent += (sender, e) =>
			{
				if (sender is ServiceInfoBottomSheet && sc != null)
					this._map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(sc.Latitude, sc.Longitude), 16), 2000, null);

			};
			var sheet = buidler.Build();

			if (sheet != null)
			{
				sheet.Show();
				this._isCentreInfoVisible = true;
			}
		}




		public bool OnMarkerClick(Marker marker)
		{
			// The flag is cleared first so that each marker click can open a fresh sheet.
			this._isCentreInfoVisible = false;
			// Markers are matched by title, which is the Oid of the first point drawn for the
			// group; the first point in the group is highlighted and shown.
			if (_serviceMarkers.Any(x => (x.Key.Title.Equals(marker.Title))))
			{
				var markerGroup = _serviceMarkers.FirstOrDefault(x => (x.Key.Title.Equals(marker.Title)));
				if (markerGroup.Key != null)
				{
					PrintMarkerRed(markerGroup.Value.First());
					ShowInfoPopup(markerGroup.Value.First());
					return true;
				}
			}

			// Returning false for an unknown marker leaves the map's default click behaviour in
			// place.
			return false;
		}

		public void OnInfoWindowClick(Marker marker)
		{
			var service = _serviceMarkers.FirstOrDefault(v => v.Key.Id == marker.Id);
		}

		/// <summary>
		/// Shows no menu while the error view is displayed; otherwise it shows the refresh menu
		/// after a filter change and the filters menu before one. InvalidateOptionsMenu in
		/// OnPropertyChanged triggers this rebuild.
		/// </summary>
		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);
			if (!ViewModel.IsErrorViewShown)
			{
				if (ViewModel.MapViewState.FilterChanged)
					inflater.Inflate(Resource.Menu.refresh, menu);
				else
					inflater.Inflate(Resource.Menu.map_filters, menu);
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Resource.Id.itemMapFilter)
				ViewModel.GoLayoutFiltersCommand.Execute();

			return base.OnOptionsItemSelected(item);
		}




		#region OnPropertyChanged

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			switch (propertyChangedEventArgs.PropertyName)
			{
				case nameof(SolnoLor.Common.ViewModels.Map.MapViewModel.PageTitle):
					this.PrepareTitle();
					break;
				// A selection switches to the map tab first, then highlights the centre's marker
				// and opens its sheet.
				case nameof(SolnoLor.Common.ViewModels.Map.MapViewModel.SelectedCenter):

					if (base.ViewModel.SelectedCenter != null)
					{
						if (TabHostView.CurrentTabTag != MapViewState.TagMap)
							TabHostView.SetCurrentTabByTag(MapViewState.TagMap);
						this.PrintMarkerRed(base.ViewModel.SelectedCenter);
						this.ShowInfoPopup(base.ViewModel.SelectedCenter);
					}
					break;
				case nameof(SolnoLor.Common.ViewModels.Map.MapViewModel.MapViewState):
				case nameof(SolnoLor.Common.ViewModels.Map.MapViewModel.IsErrorViewShown):
					AppCondition.Instance.CurrentActivity.InvalidateOptionsMenu();
					break;
				case nameof(SolnoLor.Common.ViewModels.Map.MapViewModel.MyCoordinates):
					this.OnCoordChanged();
					// Once coordinates arrive, the first-status error handling is switched off for
					// good.
					_showError &= base.ViewModel.MyCoordinates == null;
					break;
				case nameof(SolnoLor.Common.ViewModels.Map.MapViewModel.ServiceUploading):

					if (base.ViewModel.ServiceUploading)
						this.ShowLoadingIndicator(this, new StringEventArgs { Value = StringResources.Loading });
					else
						this.HideLoadingIndicator(this, new StringEventArgs { Value = StringResources.Loading });
					break;
			}
		}

		#endregion OnPropertyChanged
		
		
		/// <summary>
		/// Shows the geolocation error block when AppCondition reports the "any" provider as
		/// disabled. The default arguments let it serve both as a direct call and as the
		/// LocationUnavailable handler.
		/// </summary>
		private void InvalidateErrorViewVisibility(object sender = null, EventArgs e = null)
		{
			this.SetErrorViewVisibility(!AppCondition.Instance.GetIsProviderEnabled("any"));
		}
		private void ResulHandler(object sender, int e)
		{
			this.InvalidateErrorViewVisibility();
		}

		public void SetErrorViewVisibility(bool isVisible)
		{
			Utils.SetBooleanVisibility(this.GeolocationRootView, isVisible);
			// Also records the visibility in the global AppCondition flag.
			AppCondition.IsErrorShow = isVisible;
		}


		/// <summary>
		/// Starts the same filter navigation as the options menu item.
		/// </summary>
		public void OnClick(View v)
		{
			if (v.Id == Resource.Id.itemMapFilter)
			{
				base.ViewModel.GoLayoutFiltersCommand.Execute();
			}
		}

		/// <summary>
		/// Resolved during construction, before any lifecycle method runs; it is null when the
		/// registered watcher is a different type.
		/// </summary>
		private readonly SolnoLor.Client.Droid.Plugins.DroidLocationWatcher _locWatcher =
			Mvx.Resolve<ILocationWatcher>() as SolnoLor.Client.Droid.Plugins.DroidLocationWatcher;

		/// <summary>
		/// View tags the map's built-in zoom and my-location buttons are looked up by.
		/// </summary>
		private static string GOOGLEMAP_ZOOMIN_BUTTON = "GoogleMapZoomInButton";
		private static string GOOGLEMAP_MYLOCATION_BUTTON = "GoogleMapMyLocationButton";


		/// <summary>
		/// Zoom bounds that OnFinish recomputes from the camera position.
		/// </summary>
		private float _maxZoom = 20.0f;
		private float _minZoom = 2.5f;

		float DIM_ALPHA = 0.7f;

		/// <summary>
		/// Request code for the location settings screen started from the error text.
		/// </summary>
		private int GPS_SETTINGS = 847;
	}
}
