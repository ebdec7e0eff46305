/*
 * Receives Firebase token refreshes and passes the new token to whichever of IPushDataService and
 * PushUseCase are registered in the MvvmCross container. It sets the Token property on the first
 * and calls OnTokenChanged on the second, skipping either one when it is absent.
 */
using Android.App;
using Android.Util;
using Firebase.Iid;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;

namespace SolnoLor.Business.Droid.BroadcastReceivers
{
    [Service, IntentFilter(new[] {"com.google.firebase.INSTANCE_ID_EVENT"})]
    public class FirebaseIDService : FirebaseInstanceIdService
    {
        public override void OnTokenRefresh()
        {
            var refreshedToken = FirebaseInstanceId.Instance.Token;
            Log.Debug("RefreshFirebaseTokenLifecycle", "Refreshed token");
            // TryResolve tolerates a missing IPushDataService or
            // PushUseCase.
            Mvx.TryResolve<IPushDataService>(out var push);
            if (push != null)
                push.Token = refreshedToken;
            Mvx.TryResolve<PushUseCase>(out var _push);
            _push?.OnTokenChanged(refreshedToken);
        }
    }
}
