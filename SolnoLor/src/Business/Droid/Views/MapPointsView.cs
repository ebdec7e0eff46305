/*
 * Fragment that shows the first of the view model's coordinates on a map with a single marker. The
 * MapView is created in code only when there is at least one coordinate. It is added to a
 * container in the layout and is fed the fragment's lifecycle calls by hand; with no coordinates,
 * null checks skip those forwards. The map object arrives asynchronously in OnMapReady, which
 * centres the camera and draws the marker.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Plugins.Location;

namespace SolnoLor.Business.Droid.Views
{
    [MvvmCross.Droid.Shared.Attributes.MvxFragmentAttribute(typeof (RootViewModel),
        Resource.Id.content_frame,
        false,
        ViewModelType = typeof (MapPointsViewModel),
        AddToBackStack =true,
        IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.MapPointsView")]
    public class MapPointsView : BusyCapableMvxFragment<MapPointsViewModel>, IOnMapReadyCallback
    {
        GoogleMap _googleMap;
        MapView _mapView;
        /// <summary>
        /// Taken from ViewModel.Coordinates in OnCreateView and read again when the map is ready;
        /// only its first entry is used.
        /// </summary>
        List<MvxCoordinates> _coords;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.addressMapPoint_view, null);

            // MapsInitializer runs before any map object is built, so the camera and bitmap
            // descriptor factories are usable later.
            MapsInitializer.Initialize(ParentActivity);
            _coords = ViewModel.Coordinates;
            // SetupMap and OnMapReady both read the first coordinate, so the map is built only
            // when one exists.
            if (_coords.Count > 0)
            {
                SetupMap(savedInstanceState, view);
            }

            return view;
        }

        private void SetupMap(Bundle bundle, View view)
        {
            var ll = new LatLng(_coords.FirstOrDefault().Latitude, _coords.FirstOrDefault().Longitude);
            var options = new GoogleMapOptions().InvokeCamera(new CameraPosition(ll, 14, 0, 0));
            _mapView = new MapView(ParentActivity);
            var parent = view.FindViewById<FrameLayout>(Resource.Id.pointMapContainer);
            parent.AddView(_mapView);
            // MapView needs OnCreate with the saved state before GetMapAsync, and then the resume,
            // pause, destroy and low-memory calls forwarded below. GetMapAsync calls OnMapReady on
            // this fragment.
            _mapView.OnCreate(bundle);
            _mapView.GetMapAsync(this);
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            _googleMap = googleMap;
            var ll = new LatLng(_coords.FirstOrDefault().Latitude, _coords.FirstOrDefault().Longitude);
            // The camera is moved here to zoom 14 with zero tilt and bearing on the first
            // coordinate, because the MapView constructor was given no options.
            _googleMap.MoveCamera(CameraUpdateFactory.NewCameraPosition(new CameraPosition(ll, 14, 0, 0)));
            DrawMarker(ll);
        }

        private void DrawMarker(LatLng ll)
        {
            var options = new MarkerOptions();
            options.SetPosition(ll);
            // The marker uses a drawable from the app's resources in place of the default pin.
            var icon = BitmapDescriptorFactory.FromResource(Resource.Drawable.ic_list_center_location_selected);
            options.InvokeIcon(icon);
            _googleMap.AddMarker(options);
        }

        public override void OnResume()
        {
            base.OnResume();
            // The null-conditional calls cover the case where no map was built because the list
            // was empty.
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
