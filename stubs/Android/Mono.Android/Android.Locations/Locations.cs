// Stand-in for Mono.Android (plain host stand-in): Android.Locations (location is on unless the host's `location off`; the fix is what the host's `location` command gives; no geocoder results).
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Locations
{
    public enum Availability
    {
        OutOfService = 0,
        TemporarilyUnavailable = 1,
        Available = 2,
    }

    public class Location : Java.Lang.Object
    {
        public Location(string provider)
        {
            Provider = provider;
        }

        public string Provider { get; private set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface ILocationListener : Android.Runtime.IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Android.OS.Bundle extras);
    }

    /// <summary>Location is on (GPS and network); there is no fix until the host reports one, which goes to every listener.</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        static readonly List<ILocationListener> listeners = new List<ILocationListener>();
        static Location last;

        LocationManager()
        {
        }

        /// <summary>Host input (`location off|on`): the device's location setting.</summary>
        public static bool Enabled { get; set; } = true;

        public bool IsProviderEnabled(string provider)
        {
            return Enabled && (provider == GpsProvider || provider == NetworkProvider);
        }

        public Location GetLastKnownLocation(string provider)
        {
            lock (listeners)
                return last;
        }

        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            lock (listeners)
            {
                if (!listeners.Contains(listener))
                    listeners.Add(listener);
            }
        }

        public void RemoveUpdates(ILocationListener listener)
        {
            lock (listeners)
                listeners.Remove(listener);
        }

        /// <summary>Host input: the device's position now; each listener hears it.</summary>
        public static void Report(double latitude, double longitude)
        {
            List<ILocationListener> current;
            var location = new Location(GpsProvider) { Latitude = latitude, Longitude = longitude };
            lock (listeners)
            {
                last = location;
                current = new List<ILocationListener>(listeners);
            }
            foreach (var listener in current)
                listener.OnLocationChanged(location);
        }

        /// <summary>Host reading: the last position reported, or null.</summary>
        public static Location Fix
        {
            get
            {
                lock (listeners)
                    return last;
            }
        }
    }

    public class Address : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public sealed class Geocoder : Java.Lang.Object
    {
        public Geocoder(Context context)
        {
        }

        public IList<Address> GetFromLocationName(string locationName, int maxResults)
        {
            return new List<Address>();
        }
    }
}
