/*
 * Reports Android device and OS details through ITargetPlatform. The OS version, device name and
 * device model are read from Android.OS.Build, while the platform, OS name and device type are
 * fixed values.
 */
using Android.Provider;
using Android.Util;
using SolnoLor.Utilities.TargetPlatform;
using System;

namespace SolnoLor.Business.Droid.TargetPlatform
{
    public class DroidTargetPlatform : ITargetPlatform
    {
        public Platform Platform => Platform.Droid;

        public string OsVersion => Android.OS.Build.VERSION.Release;

        public string OsName => "android";

        public string DeviceName => Android.OS.Build.Model;

        public string DeviceModel => Android.OS.Build.Device;

        public string DeviceType => "Android";

        /// <summary>
        /// Reads the ANDROID_ID secure setting through the application context. Any exception is
        /// logged at debug level with its stack trace and returns an empty string instead of
        /// propagating, so callers must handle an empty identifier.
        /// </summary>
        public string DeviceUid
        {
            get
            {
                try
                {
                    return Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Settings.Secure.AndroidId);
                }
                catch (Exception ex)
                {
                    Log.Debug("TargetPlatform", ex.StackTrace);
                    return string.Empty;
                }
            }
        }
    }
}
