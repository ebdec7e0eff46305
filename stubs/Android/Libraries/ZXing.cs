// Stand-in for ZXing.Net.Mobile (plain host stand-in): there is no camera, so a scan ends with no result.
using System.Threading.Tasks;
using Android.Content;
using Android.Views;

namespace ZXing
{
    public class Result
    {
        public Result(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}

namespace ZXing.Client.Result
{
    internal class ClientResultNamespace
    {
    }
}

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public static MobileBarcodeScanningOptions Default => new MobileBarcodeScanningOptions();

        public bool? AutoRotate { get; set; }
    }

    public class MobileBarcodeScanner
    {
        public bool UseCustomOverlay { get; set; }
        public View CustomOverlay { get; set; }
        public bool IsTorchOn { get; private set; }

        public Task<ZXing.Result> Scan(Context context, MobileBarcodeScanningOptions options)
        {
            return Task.FromResult<ZXing.Result>(null);
        }

        public void ToggleTorch()
        {
            IsTorchOn = !IsTorchOn;
        }

        public void PauseAnalysis()
        {
        }

        public void Cancel()
        {
        }
    }

    public class ZxingActivity : Android.App.Activity
    {
    }
}
