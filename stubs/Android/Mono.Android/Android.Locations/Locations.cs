// Stand-in for Mono.Android (plain host stand-in): Android.Locations (the host has no location providers and no geocoder results).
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

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        LocationManager()
        {
        }

        public bool IsProviderEnabled(string provider)
        {
            return false;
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
