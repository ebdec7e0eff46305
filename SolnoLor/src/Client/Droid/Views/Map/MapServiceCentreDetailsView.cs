/*
 * Shows one service centre on a Google map with a marker, and sets the toolbar title from the view
 * model's page title. OnCreateView inflates the layout, fills the MapView field through
 * Cheeseknife and forwards onCreate to it. OnResume then resumes the map and requests it
 * asynchronously, and OnMapReady sets up gestures, centres the camera on the centre's coordinates
 * and draws the marker. Pause, destroy and low-memory callbacks are passed on to the MapView. The
 * title is rebuilt on each OnDataLoaded from the view model, an event subscribed when the view
 * model is set and released in OnDestroyView.
 */
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.Entities.Extensions;
using System;
using Debug = System.Diagnostics.Debug;

namespace SolnoLor.Client.Droid.Views.Map
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, IsCacheableFragment = true, ViewModelType = typeof(MapServiceCentreDetailsViewModel), AddToBackStack = true)]
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, IsCacheableFragment = true, ViewModelType = typeof(MapServiceCentreDetailsViewModel), AddToBackStack = true)]
    [Register("solnolor.client.droid.views.map.MapServiceCentreDetailsView")]
    public class MapServiceCentreDetailsView : BusyCapableMvxFragment<MapServiceCentreDetailsViewModel>, IOnMapReadyCallback
    {
        private GoogleMap _googleMap;
        [BindView(Resource.Id.map_service_centre_details_mapview)]
        private MapView MapView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.mapservicecentredetails_fragment, null);
            // Cheeseknife fills the [BindView] MapView field from the inflated view, so MapView
            // cannot be used before this line.
            Cheeseknife.Bind(this, view);
            MapView.OnCreate(savedInstanceState);
            // Initializes the Maps API before the map and BitmapDescriptorFactory are used.
            MapsInitializer.Initialize(ParentActivity);
            return view;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            ViewModel.OnDataLoaded += ViewModelOnOnDataLoaded;
        }

        public override void OnDestroyView()
        {
            ViewModel.OnDataLoaded -= ViewModelOnOnDataLoaded;
            base.OnDestroyView();
        }

        private void ViewModelOnOnDataLoaded(object sender, EventArgs e)
        {
            PrepareTitle();
        }

        private void PrepareTitle()
        {
            // Skipped when there is no action bar or parent activity to write the title into.
            if (ActionBar == null || ParentActivity == null)
            {
                return;
            }

            var sp = new SpannableString(GetPageTitle());
            ParentActivity.ToolbarTitle.TextFormatted = sp;
        }

        /// <summary>
        /// Returns "..." unless PageTitle has a value by HasValue and more than one character;
        /// otherwise the first letter is upper-cased. Example: "north centre" gives "North centre",
        /// while "x" gives "...".
        /// </summary>
        public override string GetPageTitle()
        {
            var title = "...";

            if (ViewModel?.PageTitle?.HasValue() == true)
            {
                if (ViewModel?.PageTitle?.Length > 1)
                {
                    title = ViewModel?.PageTitle.Substring(0, 1).ToUpper() + ViewModel?.PageTitle.Substring(1);
                }
            }

            return title;
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            _googleMap = googleMap;
            _googleMap.TrafficEnabled = false;
            _googleMap.MyLocationEnabled = false;
            // All gestures are turned off first, then rotate and scroll are turned back on,
            // leaving zoom and tilt gestures off; zoom buttons are shown instead.
            _googleMap.UiSettings.SetAllGesturesEnabled(false);
            _googleMap.UiSettings.ZoomControlsEnabled = true;
            _googleMap.UiSettings.RotateGesturesEnabled = true;
            _googleMap.UiSettings.ScrollGesturesEnabled = true;

            var moskowLatLng = new LatLng(ViewModel.ServiceCentre.Latitude, ViewModel.ServiceCentre.Longitude);
            // Zoom 16 with tilt 0 and bearing 0, a flat north-up street-level view.
            _googleMap.MoveCamera(CameraUpdateFactory.NewCameraPosition(new CameraPosition(moskowLatLng, 16f, 0f, 0f)));

            DrawMarker(moskowLatLng);
        }

        private void DrawMarker(LatLng ll)
        {
            var markerOptions = new MarkerOptions();
            markerOptions.SetPosition(ll);
            var descriptor = BitmapDescriptorFactory.FromResource(Resource.Drawable.current_location);
            markerOptions.InvokeIcon(descriptor);
            _googleMap.AddMarker(markerOptions);
        }

        public override void OnResume()
        {
            base.OnResume();

            try
            {
                MapView.OnResume();
                // The map is requested on each resume, and OnMapReady receives it; failures are
                // only traced.
                MapView.GetMapAsync(this);
            }
            catch (Exception e)
            {
                Mvx.Trace("{0}", e.Message);
            }
        }

        public override void OnPause()
        {
            // The ?. operator guards against a MapView field that Cheeseknife never filled.
            MapView?.OnPause();
            base.OnPause();
        }

        public override void OnDestroy()
        {
            MapView?.OnDestroy();
            base.OnDestroy();
        }

        public override void OnLowMemory()
        {
            MapView?.OnLowMemory();
            base.OnLowMemory();
        }
    }
}
