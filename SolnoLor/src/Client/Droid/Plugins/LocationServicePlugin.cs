/*
 * Answers location questions for the current activity: whether GPS or network location is switched
 * on, whether fine-location permission is granted, and whether the OS version allows sending the
 * user to settings. It also opens the system location settings, or asks for the permission. A
 * snack bar is shown first when Android says a rationale is due. Every member works through
 * AppCondition.Instance.CurrentActivity.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using System;

namespace SolnoLor.Client.Droid.Plugins
{
    public class LocationServicePlugin : ILocationServicePlugin
    {
        /// <summary>
        /// Never assigned, so it holds the default 0. That value is the request code passed with
        /// the location-settings intent.
        /// </summary>
        public static readonly int LOCATION_SETTINGS_RESULT;

        public LocationServicePlugin()
        {
        }

        private void LocationStatusChanged(object sender, Availability status)
        {
        }

        public bool CheckLocationService()
        {
            return true;
        }

        /// <summary>
        /// True when at least one of the GPS and network providers is enabled, and false only when
        /// both are off.
        /// </summary>
        public bool IsGlobalLocationServicesEnabled
        {
            get
            {
                var activity = AppCondition.Instance.CurrentActivity;
                LocationManager lm = (LocationManager)activity.GetSystemService(Context.LocationService);

                bool gps_enabled = lm.IsProviderEnabled(LocationManager.GpsProvider);
                bool network_enabled = lm.IsProviderEnabled(LocationManager.NetworkProvider);

                if (gps_enabled || network_enabled)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Checks only ACCESS_FINE_LOCATION; coarse-only permission counts as not enabled.
        /// </summary>
        public bool IsAppLocationServicesEnabled
        {
            get
            {
                var activity = AppCondition.Instance.CurrentActivity;
                return ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted;
            }
        }

        /// <summary>
        /// True from API 23, the level where runtime permissions were introduced.
        /// </summary>
        public bool IsNavigationToSettingsAllowed
        {
            get
            {
                if ((int)Build.VERSION.SdkInt < 23)
                {
                    return false;
                }
                return true;
            }
        }

        public void GoToGlobalLocationSettings()
        {
            var intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
            // Started for a result, so the activity is called back with request code
            // LOCATION_SETTINGS_RESULT when the user returns.
            AppCondition.Instance.CurrentActivity.StartActivityForResult(intent, LOCATION_SETTINGS_RESULT);
        }

        public void GoToAppLocationSettings()
        {
            var activity = AppCondition.Instance.CurrentActivity;
            // A rationale is due once the user has denied the permission before. In that case a
            // snack bar whose action uses OpenAppSettingsClickListener is shown instead of the
            // system prompt.
            if (ActivityCompat.ShouldShowRequestPermissionRationale(activity, Android.Manifest.Permission.AccessFineLocation))
            {
                OpenAppSettingsClickListener listener = new OpenAppSettingsClickListener();
                AppCondition.Instance.ShowSnack("Необходим доступ к геоданным", Color.White, 0, "РАЗРЕШИТЬ", listener);
            }
            else
            {
                // The answer arrives in the activity's OnRequestPermissionsResult with
                // RequestCodes.PERMISSIONS_REQUEST_LOCATION.
                ActivityCompat.RequestPermissions(activity, new String[] { Android.Manifest.Permission.AccessFineLocation }, RequestCodes.PERMISSIONS_REQUEST_LOCATION);
            }
        }
    }
}
