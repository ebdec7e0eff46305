/*
 * Listens for connectivity-change broadcasts and reads the active network from the system
 * connectivity service. It stores whether that network is connected in AppCondition.IsConnected,
 * then passes the detailed state to the ConnectionStateChanged handler on AppCondition.Instance.
 * NetworkStateToString turns a detailed state into a log line, and because it is public and static
 * it can be used without a receiver instance.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Util;
using System;

namespace SolnoLor.Client.Droid
{
    /// <summary>
    /// The attributes register the receiver for the connectivity action, so Android calls OnReceive
    /// on each network change.
    /// </summary>
    [BroadcastReceiver]
    [IntentFilter(new[] { ConnectivityManager.ConnectivityAction })]
    public class NetworkStateReceiver : BroadcastReceiver
    {
        const string TAG = "NetworkStateReceiver";
        public override void OnReceive(Context context, Intent intent)
        {

            NetworkInfo networkInfo = ((ConnectivityManager)context.GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo;
            // Stays null when there is no active network; the null is passed on to handlers and
            // logs as "Unknown".
            NetworkInfo.DetailedState detailedState = null;
            if (networkInfo != null) detailedState = networkInfo.GetDetailedState();

            // Set before the event is raised so handlers reading AppCondition.IsConnected see the
            // new value; a network that exists but is not yet connected counts as not connected.
            AppCondition.IsConnected = networkInfo != null && networkInfo.IsConnected;
            UpdateStatusEvent(detailedState);
        }

        private void UpdateStatusEvent(NetworkInfo.DetailedState detailedState)
        {
            // With no handler attached, nothing is logged or raised.
            if (AppCondition.Instance.ConnectionStateChanged != null)
            {
                // A failure while logging is written at debug level and does not stop the handler
                // being called.
                try
                {
                    Log.Info(TAG, NetworkStateToString(detailedState));
                }
                catch (Exception ex)
                {
                    Log.Debug(TAG, ex.Message);
                }
                // Calls the handler synchronously on the thread that delivered the broadcast, with
                // the receiver as sender.
                AppCondition.Instance.ConnectionStateChanged(this, detailedState);
            }
        }

        // Maps each detailed state to a bracketed name and a description; any state not listed,
        // including null, falls through to "Unknown".
        public static string NetworkStateToString(NetworkInfo.DetailedState detailedState)
        {
            if (detailedState == NetworkInfo.DetailedState.Authenticating)
            {
                return "[Authenticating] Network link established, performing authentication.";
            }
            else if (detailedState == NetworkInfo.DetailedState.Blocked)
            {
                return "[Blocked] Access to this network is blocked.";
            }
            else if (detailedState == NetworkInfo.DetailedState.CaptivePortalCheck)
            {
                return "[CaptivePortalCheck] Checking if network is a captive portal";
            }
            else if (detailedState == NetworkInfo.DetailedState.Connected)
            {
                return "[Connected] IP traffic should be available.";
            }
            else if (detailedState == NetworkInfo.DetailedState.Connecting)
            {
                return "[Connecting] Currently setting up data connection.";
            }
            else if (detailedState == NetworkInfo.DetailedState.Disconnected)
            {
                return "[Disconnected] IP traffic not available.";
            }
            else if (detailedState == NetworkInfo.DetailedState.Disconnecting)
            {
                return "[Disconnecting] Currently tearing down data connection.";
            }
            else if (detailedState == NetworkInfo.DetailedState.Failed)
            {
                return "[Failed] Attempt to connect failed.";
            }
            else if (detailedState == NetworkInfo.DetailedState.Idle)
            {
                return "[Idle] Ready to start data connection setup.";
            }
            else if (detailedState == NetworkInfo.DetailedState.ObtainingIpaddr)
            {
                return "[ObtainingIpaddr] Awaiting response from DHCP server in order to assign IP address information.";
            }
            else if (detailedState == NetworkInfo.DetailedState.Scanning)
            {
                return "[Scanning] Searching for an available access point.";
            }
            else if (detailedState == NetworkInfo.DetailedState.Suspended)
            {
                return "[Suspended] IP traffic is suspended";
            }
            else if (detailedState == NetworkInfo.DetailedState.VerifyingPoorLink)
            {
                return "[VerifyingPoorLink] Link has poor connectivity.";
            }
            else
            {
                return "Unknown";
            }
        }
    }
}
