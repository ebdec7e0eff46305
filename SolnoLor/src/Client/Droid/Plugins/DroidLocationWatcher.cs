using System;
using Android.App;
using Android.Content;
using Android.Locations;
using MvvmCross.Plugins.Location;

namespace SolnoLor.Client.Droid.Plugins
{
    /// <summary>
    /// Location watcher over the device's location manager. StatusChanged tells whether a
    /// provider (GPS or network) is enabled when watching starts.
    /// </summary>
    public class DroidLocationWatcher : Java.Lang.Object, IMvxLocationWatcher, ILocationListener
    {
        private Action<MvxGeoLocation> _success;

        public event EventHandler<Availability> StatusChanged;

        public bool Started { get; private set; }

        public MvxGeoLocation CurrentLocation { get; private set; }

        public MvxGeoLocation LastSeenLocation { get; private set; }

        /// <summary>
        /// With no enabled provider the error callback gets PositionUnavailable and watching does
        /// not start.
        /// </summary>
        public void Start(MvxLocationOptions options, Action<MvxGeoLocation> success, Action<MvxLocationError> error)
        {
            var manager = Application.Context.GetSystemService(Context.LocationService) as LocationManager;
            var available = manager != null && (manager.IsProviderEnabled(LocationManager.GpsProvider) || manager.IsProviderEnabled(LocationManager.NetworkProvider));
            Started = available;
            _success = available ? success : null;
            StatusChanged?.Invoke(this, available ? Availability.Available : Availability.OutOfService);
            if (!available)
            {
                error?.Invoke(new MvxLocationError(MvxLocationErrorCode.PositionUnavailable));
                return;
            }
            manager.RequestLocationUpdates(LocationManager.GpsProvider, 0, 0, this);
            var last = manager.GetLastKnownLocation(LocationManager.GpsProvider);
            if (last != null)
            {
                OnLocationChanged(last);
            }
        }

        public void Stop()
        {
            (Application.Context.GetSystemService(Context.LocationService) as LocationManager)?.RemoveUpdates(this);
            Started = false;
            _success = null;
            // The last fix stays readable through LastSeenLocation.
            CurrentLocation = null;
        }

        /// <summary>
        /// A new fix from the location manager: it becomes the current and last seen location.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            var geoLocation = new MvxGeoLocation
            {
                Coordinates = new MvxCoordinates { Latitude = location.Latitude, Longitude = location.Longitude }
            };
            CurrentLocation = geoLocation;
            LastSeenLocation = geoLocation;
            _success?.Invoke(geoLocation);
        }

        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, Availability status, Android.OS.Bundle extras)
        {
        }
    }
}
