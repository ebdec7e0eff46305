/*
 * Supplies the shared platform description for Android devices: fixed platform, OS name and type
 * labels, the OS release and model and device strings from Build, and the Android ID as device
 * identifier.
 */
using System;
using Android.App;
using Android.OS;
using Android.Provider;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Client.Droid.TargetPlatform
{
    /// <summary>
    /// Предоставляет информацию об устройстве
    /// </summary>
    public class DroidTargetPlatform : ITargetPlatform
    {
        #region ITargetPlatform реализация

        public global::SolnoLor.Utilities.TargetPlatform.Platform Platform => global::SolnoLor.Utilities.TargetPlatform.Platform.Droid;
        public string OsVersion => Build.VERSION.Release;
        public string OsName => "android";
        public string DeviceName => Build.Model;
        public string DeviceModel => Build.Device;
        public string DeviceType => "Android";
        public string DeviceUid
        {
            get
            {
                // Reads Settings.Secure.AndroidId through the application content resolver; any
                // exception is logged at debug level with its stack trace, and the identifier
                // becomes an empty string.
                try
                {
                    return Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Debug("TargetPlatform", ex.StackTrace);
                    return String.Empty;
                }
            }
        }

        #endregion
    }
}
