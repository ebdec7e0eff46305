using Android.App;
using Android.Content;
using Android.Net;

namespace SolnoLor.Business.Droid
{
    /// <summary>
    /// Registered through the manifest attribute, so Android delivers every connectivity change
    /// broadcast here.
    /// </summary>
    [BroadcastReceiver]
    [IntentFilter(new[] { ConnectivityManager.ConnectivityAction })]
    public class NetworkStateReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // ActiveNetworkInfo is null when no network is active.
            NetworkInfo networkInfo = ((ConnectivityManager)context.GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo;

            // The flag is set to false when there is no active network, and updated before
            // subscribers are notified, so handlers read the new value.
            AppCondition.IsConnected = networkInfo != null && networkInfo.IsConnected;
            AppCondition.Instance.ConnectionStateChanged?.Invoke(this, networkInfo?.GetDetailedState());
        }
    }
}
