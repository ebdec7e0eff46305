// Stand-in for ZXing.Net.Mobile (plain host stand-in): a scan returns what the host's `scan` command gives (none: cancelled).
using System.Threading.Tasks;
using Android.Content;
using Android.Views;

namespace ZXing
{
    /// <summary>
    /// Scan opens no camera and ignores its context, options and overlay, and a new Scan ends a
    /// waiting one with null; ToggleTorch only flips IsTorchOn, and Result holds only text, where
    /// ZXing's also carries the format and raw bytes.
    /// </summary>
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

        static readonly object Gate = new object();
        static bool hasNext;
        static string next;
        static TaskCompletionSource<ZXing.Result> waiting;

        /// <summary>Host reading: a scan is open and waits for the host's answer.</summary>
        public static bool Waiting
        {
            get
            {
                lock (Gate)
                    return waiting != null;
            }
        }

        /// <summary>
        /// Host input: the open scan, else the next one, reads this text (null: the user cancels it).
        /// </summary>
        public static void Answer(string text)
        {
            TaskCompletionSource<ZXing.Result> scan;
            lock (Gate)
            {
                scan = waiting;
                waiting = null;
                hasNext = scan == null;
                next = text;
            }
            scan?.SetResult(text == null ? null : new ZXing.Result(text));
        }

        public Task<ZXing.Result> Scan(Context context, MobileBarcodeScanningOptions options)
        {
            lock (Gate)
            {
                if (hasNext)
                {
                    hasNext = false;
                    return Task.FromResult(next == null ? null : new ZXing.Result(next));
                }
                waiting?.TrySetResult(null);
                waiting = new TaskCompletionSource<ZXing.Result>(TaskCreationOptions.RunContinuationsAsynchronously);
                return waiting.Task;
            }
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
            TaskCompletionSource<ZXing.Result> scan;
            lock (Gate)
            {
                scan = waiting;
                waiting = null;
            }
            scan?.TrySetResult(null);
        }
    }

    public class ZxingActivity : Android.App.Activity
    {
    }
}
