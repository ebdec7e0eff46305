/*
 * Shows the first of the view model's coordinates as a marker on an embedded Google map.
 * OnCreateView creates the MapView only when there is at least one coordinate. The map is then
 * obtained asynchronously, and OnMapReady centres the camera and adds the marker. The fragment
 * forwards its resume, pause, destroy and low-memory callbacks to the MapView, as that view
 * requires. The null-conditional calls make these callbacks do nothing when no map was created.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using System;
using System.Collections.Generic;
using Acr.UserDialogs;
using MvvmCross.Binding.Droid.Views;
using SolnoLor.Client.Droid.Converters;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using System.Linq;
using MvvmCross.Plugins.Location;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame,
                 false, ViewModelType = typeof(MapPointsViewModel),
           AddToBackStack = true, IsCacheableFragment = true)]
    public class MapPointsView : BusyCapableMvxFragment<MapPointsViewModel>, IOnMapReadyCallback
    {
        private GoogleMap _googleMap;
        private MapView _mapView;
        /// <summary>
        /// Points taken from the view model; only the first one is shown.
        /// </summary>
        private List<MvxCoordinates> _coords;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.point_info_frame, null);

            // Initialises the maps library before map objects such as BitmapDescriptorFactory are
            // used.
            global::Android.Gms.Maps.MapsInitializer.Initialize(ParentActivity);

            _coords = ViewModel.Coordinates;

            // With an empty list no map is created and the frame stays empty; otherwise
            // FirstOrDefault in SetupMap and OnMapReady would return null.
            if (_coords.Count > 0)
            {
                SetupMap(savedInstanceState, view);
            }

            return view;
        }

        private void SetupMap(Bundle bundle, View view)
        {
            var latLng = new LatLng(_coords.FirstOrDefault().Latitude, _coords.FirstOrDefault().Longitude);
            GoogleMapOptions mapOptions = new GoogleMapOptions().InvokeCamera(CameraPosition.FromLatLngZoom(latLng, 14));

            _mapView = new MapView(ParentActivity);
            ((ViewGroup)view.FindViewById<FrameLayout>(Resource.Id.map_layout)).AddView(_mapView);

            // The MapView needs OnCreate with the saved state before GetMapAsync. This fragment
            // then receives OnMapReady.
            _mapView.OnCreate(bundle);
            _mapView.GetMapAsync(this);
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            _googleMap = googleMap;
            var location = new LatLng(_coords.FirstOrDefault().Latitude, _coords.FirstOrDefault().Longitude);
            // Centres on the first coordinate at zoom level 14.
            _googleMap.MoveCamera(CameraUpdateFactory.NewCameraPosition(CameraPosition.FromLatLngZoom(location, 14)));
            DrawMarker(location);
        }

        private void DrawMarker(LatLng ll)
        {
            var options = new MarkerOptions();
            options.SetPosition(ll);
            //Convert to bitmap descriptor
            var icon = BitmapDescriptorFactory.FromResource(Resource.Drawable.map_error_dialog_icon);
            //Set the icon
            options.SetIcon(icon);
            // Only one marker is added, for the point passed in.
            _googleMap.AddMarker(options);
        }

        public override void OnResume()
        {
            base.OnResume();
            _mapView?.OnResume();
        }

        public override void OnPause()
        {
            _mapView?.OnPause();
            base.OnPause();
        }

        public override void OnDestroy()
        {
            _mapView?.OnDestroy();
            base.OnDestroy();
        }

        public override void OnLowMemory()
        {
            _mapView?.OnLowMemory();
            base.OnLowMemory();
        }
    }
}
