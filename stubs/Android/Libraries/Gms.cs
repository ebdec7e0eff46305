// Stand-in for Google Play services (plain host stand-in): maps draw nothing but keep markers, polylines, camera and settings, and take the host's marker taps and location; the ad id answers nothing; reCAPTCHA answers with a fresh token.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Util;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public static class MapsInitializer
    {
        public static int Initialize(Context context)
        {
            return 0;
        }
    }

    public class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(LatLng target, float? zoom)
        {
            Target = target;
            Zoom = zoom;
        }

        internal LatLng Target { get; }
        internal float? Zoom { get; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLng(LatLng latLng)
        {
            return new CameraUpdate(latLng, null);
        }

        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom)
        {
            return new CameraUpdate(latLng, zoom);
        }

        public static CameraUpdate NewCameraPosition(CameraPosition position)
        {
            return new CameraUpdate(position.Target, position.Zoom);
        }

        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding)
        {
            return new CameraUpdate(bounds.Center, null);
        }

        public static CameraUpdate ZoomTo(float zoom)
        {
            return new CameraUpdate(null, zoom);
        }
    }

    public class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; }
        public bool RotateGesturesEnabled { get; set; }
        public bool CompassEnabled { get; set; }
        public bool IndoorLevelPickerEnabled { get; set; }
        public bool ZoomGesturesEnabled { get; set; }
        public bool ScrollGesturesEnabled { get; set; }

        public void SetAllGesturesEnabled(bool enabled)
        {
            RotateGesturesEnabled = ZoomGesturesEnabled = ScrollGesturesEnabled = enabled;
        }
    }

    public class Projection : Java.Lang.Object
    {
        readonly GoogleMap map;

        internal Projection(GoogleMap map)
        {
            this.map = map;
        }

        public VisibleRegion VisibleRegion
        {
            get
            {
                // A phone screen of 360 x 640 dp at the camera's zoom (256 dp span 360 degrees of longitude at zoom 0).
                var target = map.CameraPosition.Target;
                var lonHalf = 360.0 / (256 * System.Math.Pow(2, map.CameraPosition.Zoom)) * 360 / 2;
                var latHalf = lonHalf * 640 / 360 * System.Math.Cos(target.Latitude * System.Math.PI / 180);
                return new VisibleRegion(new LatLngBounds(new LatLng(target.Latitude - latHalf, target.Longitude - lonHalf),
                    new LatLng(target.Latitude + latHalf, target.Longitude + lonHalf)));
            }
        }

        public Android.Graphics.Point ToScreenLocation(LatLng location)
        {
            return new Android.Graphics.Point(0, 0);
        }

        public LatLng FromScreenLocation(Android.Graphics.Point point)
        {
            return map.CameraPosition.Target;
        }
    }

    public class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNormal = 1;

        readonly List<Marker> markers = new List<Marker>();
        readonly List<Polyline> polylines = new List<Polyline>();

        public GoogleMap()
        {
            UiSettings = new UiSettings();
            CameraPosition = new CameraPosition(new LatLng(0, 0), 0, 0, 0);
        }

        public UiSettings UiSettings { get; }
        public CameraPosition CameraPosition { get; private set; }
        public Projection Projection => new Projection(this);
        public bool MyLocationEnabled { get; set; }
        public bool TrafficEnabled { get; set; }
        public int MapType { get; set; } = MapTypeNormal;
        public IReadOnlyList<Marker> Markers => markers;
        public IReadOnlyList<Polyline> Polylines => polylines;

        public event EventHandler<CameraChangeEventArgs> CameraChange;
        public event EventHandler<MyLocationChangeEventArgs> MyLocationChange;

        IOnMarkerClickListener markerClickListener;
        IOnMyLocationButtonClickListener myLocationButtonClickListener;
        IOnMapLoadedCallback mapLoadedCallback;
        IOnInfoWindowClickListener infoWindowClickListener;
        IOnCameraChangeListener cameraChangeListener;

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, options);
            markers.Add(marker);
            return marker;
        }

        internal void RemoveMarker(Marker marker)
        {
            markers.Remove(marker);
        }

        public Polyline AddPolyline(PolylineOptions options)
        {
            var polyline = new Polyline(options) { Map = this };
            polylines.Add(polyline);
            return polyline;
        }

        internal void RemovePolyline(Polyline polyline)
        {
            polylines.Remove(polyline);
        }

        /// <summary>
        /// Host input: a tap on the marker with this title. A marker whose info window shows takes the tap on its info window;
        /// else the click listener runs, and unless it consumes the tap the camera centres on the marker and its info window shows.
        /// False when no visible marker has the title.
        /// </summary>
        public bool TapMarker(string title)
        {
            var marker = markers.Find(m => m.Visible && m.Title == title);
            if (marker == null)
                return false;
            if (marker.IsInfoWindowShown)
            {
                infoWindowClickListener?.OnInfoWindowClick(marker);
                return true;
            }
            if (markerClickListener != null && markerClickListener.OnMarkerClick(marker))
                return true;
            foreach (var other in markers)
                other.HideInfoWindow();
            Apply(CameraUpdateFactory.NewLatLng(marker.Position));
            if (!string.IsNullOrEmpty(marker.Title))
                marker.ShowInfoWindow();
            return true;
        }

        /// <summary>Host input: the device's position, shown as the my-location dot while MyLocationEnabled.</summary>
        public void ReportLocation(Android.Locations.Location location)
        {
            if (MyLocationEnabled)
                MyLocationChange?.Invoke(this, new MyLocationChangeEventArgs(location));
        }

        public void Clear()
        {
            markers.Clear();
            polylines.Clear();
        }

        public void MoveCamera(CameraUpdate update)
        {
            Apply(update);
        }

        public void AnimateCamera(CameraUpdate update)
        {
            Apply(update);
        }

        public void AnimateCamera(CameraUpdate update, ICancelableCallback callback)
        {
            Apply(update);
            callback?.OnFinish();
        }

        public void AnimateCamera(CameraUpdate update, int durationMs, ICancelableCallback callback)
        {
            AnimateCamera(update, callback);
        }

        void Apply(CameraUpdate update)
        {
            CameraPosition = new CameraPosition(update.Target ?? CameraPosition.Target, update.Zoom ?? CameraPosition.Zoom, CameraPosition.Tilt, CameraPosition.Bearing);
            CameraChange?.Invoke(this, new CameraChangeEventArgs(CameraPosition));
            cameraChangeListener?.OnCameraChange(CameraPosition);
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        public void SetOnMarkerClickListener(IOnMarkerClickListener listener)
        {
            markerClickListener = listener;
        }

        public void SetOnMyLocationButtonClickListener(IOnMyLocationButtonClickListener listener)
        {
            myLocationButtonClickListener = listener;
        }

        public void SetOnMapLoadedCallback(IOnMapLoadedCallback callback)
        {
            mapLoadedCallback = callback;
            // The map has rendered once the UI thread comes round again.
            Android.App.Application.UiQueue.Post(() => { if (mapLoadedCallback == callback) callback?.OnMapLoaded(); }, 0, this);
        }

        public void SetOnInfoWindowClickListener(IOnInfoWindowClickListener listener)
        {
            infoWindowClickListener = listener;
        }

        public void SetOnCameraChangeListener(IOnCameraChangeListener listener)
        {
            cameraChangeListener = listener;
        }

        public interface IOnMarkerClickListener
        {
            bool OnMarkerClick(Marker marker);
        }

        public interface IOnMyLocationButtonClickListener
        {
            bool OnMyLocationButtonClick();
        }

        public interface IOnMapLoadedCallback
        {
            void OnMapLoaded();
        }

        public interface IOnInfoWindowClickListener
        {
            void OnInfoWindowClick(Marker marker);
        }

        public interface IOnCameraChangeListener
        {
            void OnCameraChange(CameraPosition position);
        }

        public interface ICancelableCallback
        {
            void OnCancel();
            void OnFinish();
        }

        public class CameraChangeEventArgs : EventArgs
        {
            public CameraChangeEventArgs(CameraPosition position)
            {
                Position = position;
            }

            public CameraPosition Position { get; }
        }

        public class MyLocationChangeEventArgs : EventArgs
        {
            public MyLocationChangeEventArgs(Android.Locations.Location location)
            {
                Location = location;
            }

            public Android.Locations.Location Location { get; }
        }
    }

    public class GoogleMapOptions : Java.Lang.Object
    {
        public CameraPosition Camera { get; private set; }

        public GoogleMapOptions InvokeCamera(CameraPosition camera)
        {
            Camera = camera;
            return this;
        }
    }

    public class MapView : Android.Widget.FrameLayout
    {
        GoogleMap map;

        public MapView(Context context) : base(context)
        {
        }

        public MapView(Context context, GoogleMapOptions options) : base(context)
        {
            Options = options;
        }

        public MapView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MapView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public MapView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public GoogleMapOptions Options { get; }

        /// <summary>The map once GetMapAsync made it (host reading).</summary>
        public GoogleMap Map => map;

        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            if (map == null)
            {
                map = new GoogleMap();
                if (Options?.Camera != null)
                {
                    map.MoveCamera(CameraUpdateFactory.NewCameraPosition(Options.Camera));
                }
            }
            Post(() => callback.OnMapReady(map));
        }

        public void OnCreate(Android.OS.Bundle savedInstanceState)
        {
        }

        public void OnStart()
        {
        }

        public void OnResume()
        {
        }

        public void OnPause()
        {
        }

        public void OnStop()
        {
        }

        public void OnDestroy()
        {
        }

        public void OnLowMemory()
        {
        }

        public void OnSaveInstanceState(Android.OS.Bundle outState)
        {
        }
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds(LatLng southwest, LatLng northeast)
        {
            Southwest = southwest;
            Northeast = northeast;
        }

        public LatLng Southwest { get; }
        public LatLng Northeast { get; }
        public LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);

        public bool Contains(LatLng point)
        {
            return point.Latitude >= Southwest.Latitude && point.Latitude <= Northeast.Latitude
                && point.Longitude >= Southwest.Longitude && point.Longitude <= Northeast.Longitude;
        }

        public class Builder : Java.Lang.Object
        {
            double minLat = double.MaxValue, minLng = double.MaxValue, maxLat = double.MinValue, maxLng = double.MinValue;

            public Builder Include(LatLng point)
            {
                minLat = Math.Min(minLat, point.Latitude);
                minLng = Math.Min(minLng, point.Longitude);
                maxLat = Math.Max(maxLat, point.Latitude);
                maxLng = Math.Max(maxLng, point.Longitude);
                return this;
            }

            public LatLngBounds Build()
            {
                return new LatLngBounds(new LatLng(minLat, minLng), new LatLng(maxLat, maxLng));
            }
        }
    }

    public class VisibleRegion : Java.Lang.Object
    {
        public VisibleRegion(LatLngBounds bounds)
        {
            LatLngBounds = bounds;
        }

        public LatLngBounds LatLngBounds { get; }
    }

    public class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom, float tilt, float bearing)
        {
            Target = target;
            Zoom = zoom;
            Tilt = tilt;
            Bearing = bearing;
        }

        public LatLng Target { get; }
        public float Zoom { get; }
        public float Tilt { get; }
        public float Bearing { get; }

        public static CameraPosition FromLatLngZoom(LatLng target, float zoom)
        {
            return new CameraPosition(target, zoom, 0, 0);
        }
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(int resourceId)
        {
            ResourceId = resourceId;
        }

        internal int ResourceId { get; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId)
        {
            return new BitmapDescriptor(resourceId);
        }
    }

    public class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public string Snippet { get; private set; }
        public BitmapDescriptor Icon { get; private set; }

        public MarkerOptions SetPosition(LatLng position)
        {
            Position = position;
            return this;
        }

        public MarkerOptions SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public MarkerOptions SetSnippet(string snippet)
        {
            Snippet = snippet;
            return this;
        }

        public MarkerOptions SetIcon(BitmapDescriptor icon)
        {
            Icon = icon;
            return this;
        }

        public MarkerOptions InvokeIcon(BitmapDescriptor icon)
        {
            return SetIcon(icon);
        }

        public float Alpha { get; private set; } = 1f;

        public MarkerOptions InvokeAlpha(float alpha)
        {
            Alpha = alpha;
            return this;
        }

        public MarkerOptions Draggable(bool draggable)
        {
            return this;
        }

        public MarkerOptions Flat(bool flat)
        {
            return this;
        }
    }

    public class Marker : Java.Lang.Object
    {
        readonly GoogleMap map;

        internal Marker(GoogleMap map, MarkerOptions options)
        {
            this.map = map;
            Position = options.Position;
            Title = options.Title;
            Snippet = options.Snippet;
            Icon = options.Icon;
            Alpha = options.Alpha;
        }

        public float Alpha { get; set; }

        public string Id => GetHashCode().ToString();
        public LatLng Position { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
        public BitmapDescriptor Icon { get; private set; }
        public Java.Lang.Object Tag { get; set; }
        public bool Visible { get; set; } = true;

        public void SetIcon(BitmapDescriptor icon)
        {
            Icon = icon;
        }

        public bool IsInfoWindowShown { get; private set; }

        public void ShowInfoWindow()
        {
            IsInfoWindowShown = true;
        }

        public void HideInfoWindow()
        {
            IsInfoWindowShown = false;
        }

        public void Remove()
        {
            IsInfoWindowShown = false;
            map.RemoveMarker(this);
        }
    }

    public class PolylineOptions : Java.Lang.Object
    {
        public List<LatLng> Points { get; } = new List<LatLng>();
        public float Width { get; private set; }
        public int Color { get; private set; }

        public PolylineOptions Add(params LatLng[] points)
        {
            Points.AddRange(points);
            return this;
        }

        public PolylineOptions InvokeWidth(float width)
        {
            Width = width;
            return this;
        }

        public PolylineOptions InvokeColor(int color)
        {
            Color = color;
            return this;
        }

        public PolylineOptions Geodesic(bool geodesic)
        {
            return this;
        }
    }

    public class Polyline : Java.Lang.Object
    {
        internal Polyline(PolylineOptions options)
        {
            Points = new List<LatLng>(options.Points);
        }

        public IList<LatLng> Points { get; set; }

        public void Remove()
        {
            Map?.RemovePolyline(this);
        }

        internal GoogleMap Map { get; set; }
    }
}

namespace Android.Gms.Ads.Identifier
{
    public static class AdvertisingIdClient
    {
        public static Info GetAdvertisingIdInfo(Context context)
        {
            return new Info();
        }

        public class Info : Java.Lang.Object
        {
            public string Id => null;
        }
    }
}

namespace Android.Gms.SafetyNet
{
    public static class SafetyNetClass
    {
        public static SafetyNetClient GetClient(Context context)
        {
            return new SafetyNetClient();
        }
    }

    public class SafetyNetClient : Java.Lang.Object
    {
        /// <summary>The user passes the check at once: the answer carries a fresh token for the site key.</summary>
        public Task<SafetyNetApiRecaptchaTokenResponse> VerifyWithRecaptchaAsync(string siteKey)
        {
            var bytes = new byte[24];
            System.Security.Cryptography.RandomNumberGenerator.Fill(bytes);
            return Task.FromResult(new SafetyNetApiRecaptchaTokenResponse(System.Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_').TrimEnd('=')));
        }
    }

    public class SafetyNetApiRecaptchaTokenResponse : Java.Lang.Object
    {
        internal SafetyNetApiRecaptchaTokenResponse(string token)
        {
            TokenResult = token;
        }

        public string TokenResult { get; private set; }
    }
}

namespace Android.Gms.Common
{
    internal class CommonNamespace
    {
    }
}
