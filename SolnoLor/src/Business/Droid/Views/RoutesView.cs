/*
 * Displays a route on a Google map between the device's location and a target point, both passed
 * in the starting intent, with a toolbar spinner for the travel mode. Picking a mode records it as
 * the activity result and then requests directions; OnMapReady also requests them once the map is
 * available. BuildRoute fetches the Directions API JSON on a background task and hands the encoded
 * polyline and a distance/duration label to the UI thread. There, DrawRoute replaces the previous
 * line and fits the camera. route_type is the shared state that decides which response is still
 * current.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Gms.Maps;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using System;
using System.Net;
using System.IO;
using Android.Gms.Maps.Model;
using SolnoLor.Common.Business;
using SolnoLor.Business.Droid.Extensions;
using Android.Util;
using Android.Support.V7.App;
using SolnoLor.Common;
using SolnoLor.Common.Extensions;
using MvvmCross.Platform;
using Android.Content;
using Android.App;
using Org.Json;
using MvvmCross.Platform.Droid.Platform;
using SolnoLor.Common.ViewModels.Common;
using Android.Support.V4.Content;
using Android.Content.PM;
using Android.Graphics;
using SolnoLor.Entities.Map;
using System.Linq;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// Uses the NoActionBar theme because OnCreate installs its own toolbar as the support action
    /// bar.
    /// </summary>
    [Activity(Theme = "@style/AppTheme.NoActionBar")]
    public class RoutesView : AppCompatActivity, IOnMapReadyCallback, GoogleMap.IOnMarkerClickListener
    {
        private List<LatLng> _points;
        LatLngBounds _bounds;
        private int _distance = 0;
        private int _duration = 0;
        private bool _showTraffic = false;
        Polyline _polyline = null;
        GoogleMap _map;
        LatLng _myLocation;
        LatLng _target;

        /// <summary>
        /// Keys are the mode values sent to the Directions API and stored in route_type; values are
        /// the spinner labels. The enumeration order gives the spinner positions.
        /// </summary>
        private Dictionary<string, string> _vehicleTypes = new Dictionary<string, string>() {
            {"drive", "На автомобиле"},
            {"walking", "Пешком"}
        };
        private Spinner _spinnerView;

        /// <summary>
        /// Sets _target only on the new object; OnCreate later overwrites _target from the intent
        /// extras.
        /// </summary>
        public static RoutesView NewInstance(LatLng target)
        {
            RoutesView newFragment = new RoutesView();
            newFragment._target = target;
            return newFragment;
        }
        private float _lastZoom = 0;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The intent must carry lat, lng, my_lat and my_lng as doubles. If route_type is
            // absent, no spinner position is preselected below.
            route_type = this.Intent.GetStringExtra("route_type");

            double lat = Intent.Extras.GetDouble("lat");
            double lon = Intent.Extras.GetDouble("lng");
            double myLat = Intent.Extras.GetDouble("my_lat");
            double myLon = Intent.Extras.GetDouble("my_lng");
            _myLocation = new LatLng(myLat, myLon);
            _target = new LatLng(lat, lon);
            _lastZoom = Intent.Extras.GetFloat("last_zoom");
            SetContentView(Resource.Layout.MapRouteFragment);
            _mapView = FindViewById<MapView>(Resource.Id.routeMap);
            // MapView needs the activity lifecycle forwarded to it, starting with OnCreate.
            // OnResume, OnPause, OnDestroy and OnLowMemory below do the same.
            _mapView.OnCreate(bundle);

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);

            var guestWarning = toolbar.FindViewById<View>(Resource.Id.guestWarningWrappper);
            // The toolbar layout may contain a guest warning; when present, it is hidden here.
            if (guestWarning != null)
                Utils.SetBooleanVisibility(guestWarning, false);

            // The spinner is inflated into the toolbar itself, wrapping its width and filling the
            // toolbar's height.
            _spinnerView = (Spinner)LayoutInflater.Inflate(Resource.Layout.VehicleSpinnerItem, toolbar, false);
            FrameLayout.LayoutParams lparams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
            toolbar.AddView(_spinnerView, lparams);
            _spinnerAdapter = new RouteTypeAdapter(this, _vehicleTypes.ToList());
            _spinnerView.Prompt = "Выбрать тип";
            _spinnerView.Adapter = _spinnerAdapter;
            // The adapter list came from the same dictionary enumeration, so the loop index i is
            // that key's spinner position. SetSelection runs before ItemSelected is subscribed.
            int i = 0;
            foreach (var item in _vehicleTypes)
            {
                if (item.Key.Equals(route_type))
                {
                    _spinnerView.SetSelection(i);
                    break;
                }
                i++;
            }
            _spinnerView.ItemSelected += _spinnerView_ItemSelected;
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(false);
        }

        RouteTypeAdapter _spinnerAdapter;
        string route_type;
        private void _spinnerView_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Without a connection, the mode stays unchanged and the error screen opens instead.
            if (AppCondition.IsConnected)
            {
                // Order matters: route_type is updated before the request, so the UI-thread check
                // in BuildRoute discards replies for the previous mode.
                route_type = _spinnerAdapter.GetItemKey((int)e.Position);
                SetCurrentResult();
                BuildRoute(_target, route_type);
            }
            else
                ShowErrorView();
        }

        private void ShowErrorView()
        {
            try
            {
                // The flag is set before ErrorView launches; any failure to start it is only
                // logged.
                AppCondition.IsErrorShow = true;
                string title = "Отсутствует Интернет подключение";
                string subtext = "Отсутствует подключение к Интернет. Проверьте подключение и попробуйте еще раз.";

                // ErrorView receives title, message and show_support=false as extras.
                Intent i = new Intent(Application.Context, typeof(ErrorView));
                i.PutExtra("show_support", false);
                i.PutExtra("title", title);
                i.PutExtra("message", subtext);

                StartActivity(i);
            }
            catch (Exception ex)
            {
                Log.Debug("ErrorMessageView", ex.Message);
            }
        }

        public bool OnMarkerClick(Marker marker)
        {
            // Returning true consumes marker taps, so the map's default reaction (info window and
            // camera move) does not happen.
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar's up arrow acts like the back button.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                this.OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
        protected override void OnStart()
        {
            base.OnStart();
            // OnStart and OnResume both request the map, so OnMapReady, and with it BuildRoute,
            // can run more than once per visit.
            _mapView.GetMapAsync(this);
        }

        protected override void OnResume()
        {
            base.OnResume();
            _mapView.OnResume();
            _mapView.GetMapAsync(this);
        }

        private void SetCurrentResult()
        {
            // The chosen mode goes back to the caller under route_type with Result.Ok each time a
            // mode is picked while online.
            Intent intent = new Intent();
            intent.PutExtra("route_type", route_type);
            SetResult(Android.App.Result.Ok, intent);
        }

        protected override void OnPause()
        {
            _mapView.OnPause();
            base.OnPause();
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            _mapView.OnDestroy();
            base.OnDestroy();
        }

        public override void OnLowMemory()
        {
            _mapView.OnLowMemory();
            base.OnLowMemory();
        }

        MapView _mapView;

        /// <summary>
        /// Always returns true, because the route arrives asynchronously. For "transit", the
        /// current UTC Unix time is added as departure_time. Coordinates use the invariant culture,
        /// so decimals have a dot whatever the device locale.
        /// </summary>
        private bool BuildRoute(LatLng target, string vehicle = "drive")
        {
            var additionalUrls = vehicle == "transit" ? ($"&departure_time={System.DateTime.UtcNow.ToUnixTime()}") : "";
            WebRequest request = WebRequest.Create(new System.Uri($"http://maps.googleapis.com/maps/api/directions/json?origin={_myLocation.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture)},{_myLocation.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture)}&destination={target.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture)},{target.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture)}&sensor=true&units=metric&mode={vehicle}" + additionalUrls));

            System.Threading.Tasks.Task.Run(() =>
            {
            try
            {
                // Only the first route and its first leg are used. A status other than OK, or an
                // empty routes array, leaves the map unchanged.
                using (var reader = new StreamReader(request.GetResponse().GetResponseStream()))
                {
                    var json = new JSONObject(reader.ReadToEnd());
                    var status = json.GetString("status");
                    if (status == "OK")
                    {
                        var routes = json.GetJSONArray("routes");
                        if (routes.Length() > 0)
                        {
                            var route = routes.OptJSONObject(0);
                            var polyline = route.GetJSONObject("overview_polyline").GetString("points");

                            var bound_northeast_lat = route.GetJSONObject("bounds").GetJSONObject("northeast").GetDouble("lat");
                            var bound_northeast_lng = route.GetJSONObject("bounds").GetJSONObject("northeast").GetDouble("lng");
                            var bound_southwest_lat = route.GetJSONObject("bounds").GetJSONObject("southwest").GetDouble("lat");
                            var bound_southwest_lng = route.GetJSONObject("bounds").GetJSONObject("southwest").GetDouble("lng");

                            var legs = route.GetJSONArray("legs");
                            // The Directions API gives leg distance in meters and duration in
                            // seconds. For example, 4200 and 900 produce "~ " +
                            // MeterDistanceToText(4200) + " (" + SecondsDurationToText(900) + ")".
                            _distance = Convert.ToInt32(legs.OptJSONObject(0).GetJSONObject("distance").GetInt("value"));
                            _duration = Convert.ToInt32(legs.OptJSONObject(0).GetJSONObject("duration").GetInt("value"));
                            var routeText = "~ " + Utils.MeterDistanceToText(_distance) + " (" + Utils.SecondsDurationToText(_duration) + ")";

                            var bounds = new LatLngBounds(new LatLng(bound_southwest_lat, bound_southwest_lng), new LatLng(bound_northeast_lat, bound_northeast_lng));
                            RunOnUiThread(() =>
                            {
                                // Replies that arrive after the user picked another mode are
                                // dropped, because vehicle no longer equals route_type.
                                if (vehicle != route_type)
                                    return;
                                FindViewById<RobotoTextView>(Resource.Id.routeTimeDistance).Text = routeText;
                                DrawRoute(polyline);
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Network failures open the error screen on the UI thread; other exceptions, such
                // as JSON parsing errors, are swallowed silently.
                if (ex is WebException)
                {
                    RunOnUiThread(ShowErrorView);
                }
            }
            });
            return true;
        }

        private void DrawRoute(string polyline)
        {
            // Before OnMapReady the map is null and nothing is drawn; the route requested from
            // OnMapReady draws it later.
            if (_map != null)
            {
                List<LatLng> decodedPolyline = Utils.decodePoly(polyline);
                _map.SetPadding(20, 20, 20, 20);

                // A target marker is added on each draw.
                MarkerOptions markerOptions = new MarkerOptions();
                markerOptions.SetPosition(new LatLng(_target.Latitude, _target.Longitude));
                markerOptions.Draggable(false);
                markerOptions.Flat(false);
                markerOptions.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.baseline_place_black_36));
                _map.AddMarker(markerOptions);

                var lineoption = new PolylineOptions()
                    .InvokeWidth(12)
                    .InvokeColor((int)ColorShemeHelper.Colors[2])
                    .Geodesic(true);

                // The bounds cover both end points and every decoded point, so the camera shows
                // the whole route.
                var bounds_builder = new LatLngBounds.Builder();
                bounds_builder.Include(_myLocation);
                bounds_builder.Include(_target);
                foreach (var t in decodedPolyline)
                {
                    lineoption.Add(t);
                    bounds_builder.Include(t);
                }
                var boundsFull = bounds_builder.Build();
                // The previous polyline is removed before the new one is added, so only one route
                // line stays on the map.
                if (_polyline != null)
                    _polyline.Remove();
                _polyline = _map.AddPolyline(lineoption);
                // NewLatLngBounds without a size throws if the map has not been laid out yet. The
                // failure is only logged, and the camera stays where it was.
                try
                {
                    var pad = 52;
                    _map.MoveCamera(CameraUpdateFactory.NewLatLngBounds(boundsFull, pad));
                }
                catch (Exception ex)
                {
                    Log.Debug("MVF", ex.StackTrace);
                }

            }
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            // The my-location layer is switched on; rotation is disabled, while zoom controls and
            // zoom gestures stay on.
            _map = googleMap;
            _map.MyLocationEnabled = true;
            _map.UiSettings.CompassEnabled = false;
            _map.UiSettings.RotateGesturesEnabled = false;
            _map.UiSettings.ZoomControlsEnabled = true;
            _map.UiSettings.ZoomGesturesEnabled = true;
            _map.SetOnMarkerClickListener(this);

            // Requests the route for the current route_type once the map is available.
            BuildRoute(_target, route_type);
        }
    }
}
