/*
 * Reports on location access and requests it through the current activity. Global location is
 * treated as on when either the GPS or the network provider is enabled, while app access depends
 * only on the fine location permission. GoToGlobalLocationSettings opens the system location
 * settings for a result. GoToAppLocationSettings shows a snackbar with an allow action when
 * Android says a rationale is due, and otherwise asks for the fine location permission directly.
 * Navigation to settings is reported as allowed only on Android M and later, where runtime
 * permissions exist.
 */
using Android;
using Android.Content;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Util;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Business.Droid.Plugins
{
    public class LocationServicePlugin : ILocationServicePlugin
    {
        #region Consts

        /// <summary>
        /// Never assigned, so it keeps the default 0, and 0 is the request code the settings
        /// activity result comes back with.
        /// </summary>
        public static readonly int LOCATION_SETTINGS_RESULT;

        #endregion

        #region Private methods

        private void LocationStatusChanged(object sender, Availability status)
        {
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Only iOS asks this before a location request; on Android the request always goes ahead.
        /// </summary>
        public bool CheckLocationService()
        {
            return true;
        }

        public bool IsGlobalLocationServicesEnabled
        {
            get
            {
                // Depends on AppCondition.Instance.CurrentActivity being set; it is used as the
                // context for the system service.
                var systemService = (LocationManager)AppCondition.Instance.CurrentActivity.GetSystemService(Context.LocationService);
                var gpsEnabled = systemService.IsProviderEnabled(LocationManager.GpsProvider);
                var networkEnabled = systemService.IsProviderEnabled(LocationManager.NetworkProvider);

                if (gpsEnabled || networkEnabled)
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsAppLocationServicesEnabled
        {
            get
            {
                // Coarse location alone does not count; only a granted fine location permission
                // makes this true.
                return ContextCompat.CheckSelfPermission(AppCondition.Instance.CurrentActivity, Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted;
            }
        }

        public bool IsNavigationToSettingsAllowed
        {
            get
            {
                if (Build.VERSION.SdkInt < BuildVersionCodes.M)
                {
                    return false;
                }
                return true;
            }
        }

        #endregion

        public void GoToGlobalLocationSettings()
        {
            var intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
            AppCondition.Instance.CurrentActivity.StartActivityForResult(intent, LOCATION_SETTINGS_RESULT);
        }

        public void GoToAppLocationSettings()
        {
            var activity = AppCondition.Instance.CurrentActivity;
            // Android reports a rationale as due after the user has denied the permission once
            // without choosing not to be asked again.
            if (ActivityCompat.ShouldShowRequestPermissionRationale(activity, Manifest.Permission.AccessFineLocation))
            {
                var listener = new OpenAppSettingsClickListener();
                AppCondition.Instance.ShowSnack("Необходим доступ к геоданным", Color.White, 0, "РАЗРЕШИТЬ", listener);
            }
            else
            {
                // The outcome comes back in the activity's permission callback under
                // RequestCodes.PERMISSIONS_REQUEST_LOCATION.
                ActivityCompat.RequestPermissions(activity, new string[] { Manifest.Permission.AccessFineLocation }, RequestCodes.PERMISSIONS_REQUEST_LOCATION);
            }
        }
    }
}
