/*
 * Runs a ZXing camera scan over a custom overlay inflated from the current activity and returns
 * the decoded text. Each Scan call creates a new scanner and stores it in _scanner, so Close
 * pauses and cancels only the most recent one. The overlay's toolbar becomes the activity's
 * support action bar, and the overlay's flashlight image toggles the torch and swaps its icon. An
 * exception during setup or scanning is traced and gives an empty string.
 */
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Widget;
using CheeseBind;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using System;
using System.Threading.Tasks;
using ZXing;
using ZXing.Mobile;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using View = Android.Views.View;

namespace SolnoLor.Business.Droid.Plugins
{
    public class BarcodeScannerPlugin : IBarcodeScannerPlugin
    {
        private MobileBarcodeScanner _scanner;

        public void Close()
        {
            if (_scanner != null)
            {
                _scanner.PauseAnalysis();
                _scanner.Cancel();
            }
        }

        public void SwitchTorch()
        {

        }

        public async Task<string> Scan()
        {
            try
            {
                _scanner = new MobileBarcodeScanner();
                var options = MobileBarcodeScanningOptions.Default;

                // The overlay must be flagged as custom before it is assigned, so the scanner
                // shows it in place of its built-in view.
                _scanner.UseCustomOverlay = true;
                var customOverlay = AppCondition.Instance.CurrentActivity.LayoutInflater.Inflate(Resource.Layout.zxing_barcode_overlay, null);
                var toolbar = customOverlay.FindViewById<Toolbar>(Resource.Id.barcode_scanner_toolbar);
                ((AppCompatActivity)(AppCondition.Instance.CurrentActivity as MvxAppCompatActivity)).SetSupportActionBar(toolbar);
                options.AutoRotate = AppCondition.Instance.IsTablet;
                _scanner.CustomOverlay = customOverlay;

                // register views
                var buttonToggleFlash = customOverlay.FindViewById<ImageView>(Resource.Id.barcode_scanner_flashlight);
                buttonToggleFlash.Click += (sender, e) =>
                {
                    // The icon is chosen from IsTorchOn after the toggle, so it shows the torch's
                    // actual state.
                    _scanner.ToggleTorch();
                    if (_scanner.IsTorchOn)
                    {
                        buttonToggleFlash.SetImageResource(Resource.Drawable.bg_gu_flashlight_on);
                    }
                    else
                    {
                        buttonToggleFlash.SetImageResource(Resource.Drawable.bg_gu_flashlight_off);
                    }
                };

                // A null scan result gives null here, not the empty string returned on an
                // exception.
                return (await _scanner.Scan(AppCondition.Instance.CurrentActivity, options))?.Text;
            }
            catch (Exception e)
            {
                Mvx.Trace("Error while initializing barcode scanner " + e);
            }

            return string.Empty;
        }
    }
}
