using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Common.Services;
using MvvmCross.Platform;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Pushes;
using System;
using MvvmCross.Platform.Platform;

namespace SolnoLor.Common.Helpers
{
    /// <summary>
    /// Keeps the device push registration and the VALNOZO push token in step with the current token.
    /// </summary>
    public class PushUseCase
    {
        private readonly ITargetPlatform _targetPlatform;
        private readonly IPushDataService _pushService;
        
        public PushUseCase(ITargetPlatform targetPlatform, IPushDataService pushService)
        {
            _targetPlatform = targetPlatform;
            _pushService = pushService;
        }
        public void OnTokenChanged(string token)
        {
            // The token is always stored, even when no user is signed in, so later sign-in
            // processing can reuse it.
            var tokenChanged = Settings.PushToken != token;
            Settings.PushToken = token;

            if (!Settings.IsUserAuthorizedOnDevice)
                return;
            
            // Registration runs while pushes are not yet enabled, and the VALNOZO send runs until it
            // once succeeds; both run again when the token has changed.
            if (!Settings.PushEnable || tokenChanged)
                SubscribeUserPushes(token);

            if (!Settings.ValnozoPushTokenSentBusiness || tokenChanged)
                UpdateValnozoPushToken(token);
        }
    
        public void ProcessPushToken()
        {
            // Reads the token from the push service. Nothing is sent when it is empty.
            Settings.PushToken = _pushService.Token;

            if (Settings.PushToken.HasValue())
            {
                if (!Settings.PushEnable)
                    SubscribeUserPushes(Settings.PushToken);

                if (!Settings.ValnozoPushTokenSentBusiness)
                    UpdateValnozoPushToken(Settings.PushToken);
            }
        }

        /// <summary>
        /// async void: failures are not seen by callers, and both calls may run at the same time as
        /// the VALNOZO send.
        /// </summary>
        private async void SubscribeUserPushes(string token)
        {
            if (!token.HasValue())
                return;

            var requestObject = new PushRegistrationDeviceData()
            {
                Name = _pushService.Name,
                Token = token,
                OsVersion = _pushService.OsVersion,
                Type = _pushService.PlatformType,
                Uid = _pushService.Uid,
                TokenVersion = _targetPlatform.Platform == Platform.Droid ? 3 : 1
            };

            var response = await Mvx.Resolve<IPushContentProvider>().RegisterDevice(requestObject);
            if (response.HasError == false)
            {
                Settings.MobileDeviceIdBusiness = response.Data.MobileId.ToString() ?? string.Empty;
                // Uses the stored id, so it must parse as a long. PushEnable is set only after
                // configuration succeeds.
                var configResponse = await Mvx.Resolve<IPushContentProvider>().ConfigureDevice(Convert.ToInt64(Settings.MobileDeviceIdBusiness), true, true);
                if (configResponse?.HasError == false)
                    Settings.PushEnable = true;
            }
        }

        private async void UpdateValnozoPushToken(string token)
        {
            // Sends the stored token, not the parameter. A null or failed result leaves the flag
            // false so the next call retries.
            var result = await Mvx.Resolve<IAuthorizationVALNOZOContentProvider>().SendPushRequest(Settings.EntToken, Settings.PushToken);
            Mvx.Trace(MvxTraceLevel.Diagnostic, $"Valnozo push token sending result: {result?.Data?.Message ?? "Failed"}");
            Settings.ValnozoPushTokenSentBusiness = result?.HasError == false;
        }
    }
}
