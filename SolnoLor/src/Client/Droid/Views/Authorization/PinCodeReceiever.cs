/*
 * Declares a manifest-registered broadcast receiver whose OnReceive leaves every received intent
 * unhandled.
 */
using Android.App;
using Android.Content;

namespace SolnoLor.Client.Droid.Views.Authorization
{
    [BroadcastReceiver]
    public class PinCodeReceiever : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
        }
    }
}
