/*
 * Passes each refreshed Firebase instance-ID token to the IPushDataService resolved from
 * MvvmCross.
 */
using System;
using Android.App;
using Android.Util;
using Firebase.Iid;
using MvvmCross.Platform;
using SolnoLor.Common.Services;
namespace SolnoLor.Client.Droid.BroadcastReceivers
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class FirebaseIDService : FirebaseInstanceIdService
    {
        // Declared async void but awaits nothing, so it runs straight through on the calling
        // thread.
        public override async void OnTokenRefresh()
        {
            var refreshedToken = FirebaseInstanceId.Instance.Token;
            Log.Debug("RefreshFirebaseTokenLifecycle", "Refreshed token received");
            // If resolving the service throws, the exception goes to the console and this token is
            // not handed on.
            try
            {
                var pushDataService = Mvx.Resolve<IPushDataService>();
                if(pushDataService != null)
                {
                    pushDataService.Token = refreshedToken;
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
    }
}
