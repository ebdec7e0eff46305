/*
 * Scans a barcode with ZXing's MobileBarcodeScanner and returns the decoded text. Scan inflates a
 * custom overlay, installs its toolbar as the current activity's support action bar and wires a
 * torch button, then awaits the scan. Close stops a running scan. A single scanner instance is
 * shared by these calls, so Close acts on the scan that Scan started.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using ZXing.Mobile;
using MvvmCross.Droid.Support.V7.AppCompat;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using CheeseBind;
using Android.Widget;

namespace SolnoLor.Client.Droid.Plugins
{
    public class BarcodeScannerPlugin : IBarcodeScannerPlugin
    {
        /// <summary>
        /// Created on first use through Scanner and kept for the plugin's lifetime, so later scans
        /// reuse the same scanner.
        /// </summary>
        private MobileBarcodeScanner _scanner;

        private MobileBarcodeScanner Scanner => _scanner ?? (_scanner = new MobileBarcodeScanner());

        /// <summary>
        /// Pauses frame analysis before cancelling, so no result is decoded while the scan view is
        /// being torn down.
        /// </summary>
        public void Close()
        {
            Scanner.PauseAnalysis();
            Scanner.Cancel();
        }

        public void SwitchTorch()
        {
            
        }

        /// <summary>
        /// Returns null when the user cancels the scan, and an empty string when setting up or
        /// running the scanner throws.
        /// </summary>
        public async Task<string> Scan()
        {
            try
            {
                var options = MobileBarcodeScanningOptions.Default;
                // UseCustomOverlay and CustomOverlay must both be set before Scan is called, or
                // ZXing shows its default overlay instead.
                Scanner.UseCustomOverlay = true;

                var customOverlay = AppCondition.Instance.CurrentActivity.LayoutInflater.Inflate(Resource.Layout.view_scanner_custom_overlay, null);
                //инициализировать Toolbar
                var toolbar = customOverlay.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar_scanner);
                (AppCondition.Instance.CurrentActivity as MvxAppCompatActivity).SetSupportActionBar(toolbar);

                // Only tablets let the scanner follow device rotation.
                options.AutoRotate = AppCondition.Instance.IsTablet;
                Scanner.CustomOverlay = customOverlay;
                //кнопка фонарика
                var buttonToggleFlash = customOverlay.FindViewById<ImageView>(Resource.Id.torchbutton);
                // The icon shows the action the next tap will take: while the torch is on it shows
                // ic_offbtn, and while it is off it shows ic_onbtn.
                buttonToggleFlash.Click += (sender, e) =>
                {
                    Scanner.ToggleTorch();
                    if (Scanner.IsTorchOn)
                    {
                        buttonToggleFlash.SetImageResource(Resource.Drawable.ic_offbtn);
                    }
                    else
                    {
                        buttonToggleFlash.SetImageResource(Resource.Drawable.ic_onbtn);
                    }
                };

                var result = await Scanner.Scan(AppCondition.Instance.CurrentActivity, options);
                //если прервали сканирование, результат будет null
                return result?.Text; //вернуть содержимое qr кода
            }
            catch (Exception ex)
            {
                // The exception is only traced; execution falls through to the empty-string
                // return.
                Mvx.Trace("Error while initializing barcode scanner " + ex);
            }
            return string.Empty;
        }
    }
}
