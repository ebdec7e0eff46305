/*
 * Holds push-notification registration data: device name, OS version, a settable token, platform,
 * uid and whether push is enabled. It exposes a TokenChanged event and handles launch push
 * parameters, known-parameter checks, permission requests and unregistering.
 */
using System;
using SolnoLor.Entities.Pushes;

namespace SolnoLor.Common.Services
{
    public interface IPushDataService
    {
        string Name { get; }

        string OsVersion { get; }

        string Token { get; set; }

        PushPlatformType PlatformType { get; }

        string Uid { get; }

        bool IsPushNotificationEnable { get; }

        event EventHandler<string> TokenChanged;

        void NavigateWithPushParameters();

        bool IsKnownParameter(string parameter, bool reportError = false);

        void ReportAppStartedWithPushParameters(string parameterString);

        void RequestNotificationPermission();

        void Unregister();
    }
}
