/*
 * Exposes device identifiers and a clipboard helper. The constructor starts a background task that
 * stores the advertising ID in _result. VendorId and AdvertisingId return that ID, or an empty
 * string until the task has set it. AdId reads the Android secure ID, logging the error and
 * returning an empty string if the read throws.
 */
using Android.App;
using Android.Content;
using Android.Gms.Ads.Identifier;
using Android.Provider;
using Android.Util;
using SolnoLor.Common.Services;
using Settings = Android.Provider.Settings;

namespace SolnoLor.Business.Droid.Plugins
{
    public class DeviceService : IDeviceService
    {
        /// <summary>
        /// Written only by the background task started in the constructor; null until that task
        /// finishes.
        /// </summary>
        private string _result;

        public DeviceService()
        {
            SomeActionAsync();
        }

        public string AdvertisingId => VendorId;

        public string AdId
        {
            get
            {
                try
                {
                    return Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
                }
                catch (System.Exception e)
                {
                    Log.Debug("Android Id", e.StackTrace);
                    return string.Empty;
                }
            }
        }

        public string VendorId
        {
            get
            {
                if (_result != null) 
                    return _result;
                else
                    return string.Empty;
            }
        }

        public void CopyToClipboard(string value)
        {
            ClipboardManager clipboard = (ClipboardManager)Application.Context.GetSystemService(Context.ClipboardService);
            // The value serves as both the clip's label and its text.
            ClipData clip = ClipData.NewPlainText(value, value);
            clipboard.PrimaryClip = clip;
        }

        public void SomeActionAsync()
        {
            // The task is not awaited, so callers cannot tell when the ID arrives, and any
            // exception it throws is not observed here.
            System.Threading.Tasks.Task.Run(() =>
            {
                 var adInfo = AdvertisingIdClient.GetAdvertisingIdInfo(Application.Context);
                _result =  adInfo.Id;
            });
        }
    }
}
