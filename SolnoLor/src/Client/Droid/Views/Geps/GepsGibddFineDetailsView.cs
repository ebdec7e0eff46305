/*
 * Shows where a traffic fine happened and opens it on a map when the address is tapped.
 * InitCoordinates fills _lat/_lng from the view model's first coordinate or, failing that, by
 * geocoding the Offense address text, then calls SetMap to style the address block. OnCreateView
 * runs this once, and PropyPopy runs it again whenever Coordinates changes. A tap on the address
 * block shows the map and requests it asynchronously, and OnMapReady then centres it and drops a
 * marker at _lat/_lng.
 */
using System.ComponentModel;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Plugins.Location;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Geps;
using System;
using SolnoLor.Client.Droid.Helpers;
using Android.Graphics;

namespace SolnoLor.Client.Droid.Views.Geps
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(GepsGibddFineDetailsViewModel))]
    [Register("solnolor.client.droid.views.geps.GepsGibddFineDetailsView")]
    public class GepsGibddFineDetailsView : BusyCapableMvxFragment<GepsGibddFineDetailsViewModel>, IOnMapReadyCallback, View.IOnClickListener
    {
        /// <summary>
        /// Assigned by Cheeseknife.Bind in OnCreateView and null before that.
        /// </summary>
        [BindView(Resource.Id.fine_map_map)]
        private CustomMapView MapView;

        [BindView(Resource.Id.fine_show_in_map_image)]
        private ImageView FineShowInMapImage;

        [BindView(Resource.Id.fine_report_place_text)]
        private TextView ReportPlaceTextView;

        [BindView(Resource.Id.fine_adress_block)]
        private RelativeLayout FineAdressBlock;

        /// <summary>
        /// Location of the fine, initially zero; SetMap treats a value of exactly zero in either
        /// coordinate as "no location".
        /// </summary>
        private double _lat;
        private double _lng;
        private MapView _mapView;
        private View _view;
        private GoogleMap _googleMap;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // _view must be set before InitCoordinates runs, because SetMap does nothing while it
            // is null.
            _view = this.BindingInflate(Resource.Layout.view_fine_location, null);
            Cheeseknife.Bind(this, _view);
            // Applies whatever data the view model already has; later Coordinates updates arrive
            // through PropyPopy.
            InitCoordinates();
            HasOptionsMenu = true;
            _pageTitleCapitalizeFirst = false;
            return _view;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // The matching unsubscribe is in OnDestroy.
            this.ViewModel.PropertyChanged += PropyPopy;
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            this.ViewModel.PropertyChanged -= PropyPopy;
        }

        /// <summary>
        /// Only a Coordinates change reruns the lookup; changes to GibddDetailsContent alone do
        /// not.
        /// </summary>
        private void PropyPopy(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.Coordinates):
                    InitCoordinates();
                    break;
            }
        }

        /// <summary>
        /// If neither source gives a result, _lat/_lng keep their previous values (zero on first
        /// use), and SetMap still runs.
        /// </summary>
        private void InitCoordinates()
        {
            if (ViewModel.Coordinates != null && ViewModel.Coordinates.Count > 0)
            {
                _lat = ViewModel.Coordinates[0].Latitude;
                _lng = ViewModel.Coordinates[0].Longitude;
            }
            else if (ViewModel.GibddDetailsContent != null)
            {

                // The Geocoder lookup is synchronous and may throw when no geocoding service or
                // network is available; the error is only logged and the coordinates stay
                // unchanged.
                try
                {
                    Geocoder geocoder = new Geocoder(ParentActivity);
                    if (!string.IsNullOrEmpty(ViewModel.GibddDetailsContent.Offense))
                    {
                        // Asks for at most one match and uses its position.
                        var addresses = geocoder.GetFromLocationName(ViewModel.GibddDetailsContent.Offense, 1);
                        if (addresses.Count > 0)
                        {
                            _lat = addresses[0].Latitude;
                            _lng = addresses[0].Longitude;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Geocoder", ex.Message);
                }
            }

            SetMap();
        }

        private void SetMap()
        {
            // Widgets are not bound until OnCreateView has inflated the layout.
            if (_view != null)
            {

                // A known location makes the address red, shows the map icon and makes the block
                // clickable.
                if (_lat != 0 && _lng != 0)
                {
                    ReportPlaceTextView.SetTextColor(new Color(ContextCompat.GetColor(this.ParentActivity, Resource.Color.red)));
                    FineShowInMapImage.SetBooleanVisibility(true);
                    FineAdressBlock.Visibility = ViewStates.Visible;
                    FineAdressBlock.SetOnClickListener(this);
                }
                else
                {
                    // Without a location the map is hidden, and the address is shown in navy
                    // without a click handler; with no Offense text at all, the whole block is
                    // removed.
                    MapView.SetBooleanVisibility(false);
                    if (!string.IsNullOrEmpty(ViewModel.GibddDetailsContent?.Offense))
                    {
                        ReportPlaceTextView.SetTextColor(new Color(ContextCompat.GetColor(this.ParentActivity, Resource.Color.navyblue_text_color)));
                    }
                    else
                    {
                        FineAdressBlock.Visibility = ViewStates.Gone;
                    }
                }
            }
        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.fine_adress_block)
            {
                // Each tap flips the map's visibility and forwards these lifecycle calls to the
                // MapView by hand. GetMapAsync is called on every tap, so OnMapReady runs after
                // each one.
                MapView.SetBooleanVisibility(MapView.Visibility != ViewStates.Visible);
                MapView.OnCreate(null);
                MapView.OnStart();
                MapView.GetMapAsync(this);
                MapView.OnLowMemory();
                MapView.OnResume();
            }
        }

        /// <summary>
        /// Centres the camera on _lat/_lng at zoom 15 and titles the marker with the Offense text,
        /// so GibddDetailsContent must be non-null here.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            _googleMap = googleMap;
            var position = new LatLng(_lat, _lng);
            _googleMap.MoveCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(_lat, _lng), 15));
            _googleMap.AddMarker(new MarkerOptions().SetPosition(position).
                                            SetTitle(ViewModel.GibddDetailsContent.Offense).
                                            SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.placemark_ic)));
            _googleMap.UiSettings.ZoomControlsEnabled = true;
            _googleMap.UiSettings.CompassEnabled = false;
            _googleMap.UiSettings.RotateGesturesEnabled = false;
            _googleMap.UiSettings.IndoorLevelPickerEnabled = false;
        }
    }
}
