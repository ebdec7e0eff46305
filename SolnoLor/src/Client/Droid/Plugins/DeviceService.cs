/*
 * Exposes device identifiers and clipboard access. The constructor starts a background fetch of
 * the advertising ID into _result. VendorId and AdvertisingId read that field and stay empty until
 * the fetch completes. AdId reads the Android ID from secure settings.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Ads.Identifier;
using Android.Provider;
using Android.Util;
using SolnoLor.Common.Services;

namespace SolnoLor.Client.Droid.Plugins
{
    public class DeviceService : IDeviceService
    {
        /// <summary>
        /// Written from a worker thread by SomeActionAsync and read by VendorId.
        /// </summary>
        private string _result;

        public DeviceService()
        {
            // Fire-and-forget: the constructor returns before the ID is known.
            SomeActionAsync();
        }

        /// <summary>
        /// Returns the same value as VendorId.
        /// </summary>
        public string AdvertisingId => VendorId;

        public string AdId
        {
            get
            {
                try
                {
                    // If reading the setting throws, the stack trace is logged and an empty string
                    // is returned.
                    return Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
                }
                catch (Exception e)
                {
                    Log.Debug("Android Id", e.StackTrace);
                    return string.Empty;
                }
            }
        }

        public string VendorId => _result ?? string.Empty;

        public void CopyToClipboard(string value)
        {
            ClipboardManager clipboard = (ClipboardManager)Application.Context.GetSystemService(Context.ClipboardService);
            // The same string is used both as the clip label and as its text.
            ClipData clip = ClipData.NewPlainText(value, value);
            clipboard.PrimaryClip = clip;
        }

        /// <summary>
        /// Runs on a thread-pool thread because GetAdvertisingIdInfo is a blocking call that must
        /// not run on the main thread.
        /// </summary>
        public void SomeActionAsync()
        {
            Task.Run(() =>
            {
                var info = AdvertisingIdClient.GetAdvertisingIdInfo(Application.Context);
                _result = info.Id;
            });
        }
    }
}
