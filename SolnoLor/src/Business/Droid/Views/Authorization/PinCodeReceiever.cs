/*
 * Declares an Android broadcast receiver whose OnReceive handler takes no action on any intent.
 */
using System.Timers;
using Android.Content;
using Android.Widget;

namespace SolnoLor.Business.Droid.Views.Authorization
{
	[BroadcastReceiver]
	public class PinCodeReceiever : BroadcastReceiver
	{
        public override void OnReceive(Context context, Intent intent)
        {
            
        }
	}
}
