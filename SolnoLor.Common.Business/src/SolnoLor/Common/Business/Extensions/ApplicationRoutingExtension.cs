/*
 * Extension methods on IApplicationRouting that pick a platform-specific client app identifier.
 * They either launch the app, falling back to its store page, or report whether it is installed.
 * Both methods resolve ITargetPlatform and ExternalApplication from the Mvx container. Their
 * platform switches must be kept in step by hand.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Common.Helpers;

namespace SolnoLor.Common.Business.Extensions
{
    public static class ApplicationRoutingExtension 
    {
        public static void DoOpenClientApplication(this IApplicationRouting routing)
        {
            var tp = Mvx.Resolve<ITargetPlatform>();
            var ea = Mvx.Resolve<ExternalApplication>();

            string appId = null;
            string alternativeAppId = null;

            switch (tp.Platform)
            {
                case SolnoLor.Utilities.TargetPlatform.Platform.Droid:
                case SolnoLor.Utilities.TargetPlatform.Platform.DroidTab:
                    appId = "ANDROID_APP_ID";
                    // On Android the store fallback uses the same identifier as the launch.
                    alternativeAppId = appId;
                    break;

                case SolnoLor.Utilities.TargetPlatform.Platform.iOS:
                case SolnoLor.Utilities.TargetPlatform.Platform.Ipad:
                    appId = "portalapp://app";
                    // On iOS and iPad the app is launched by one identifier, and the store is
                    // opened with a separate one.
                    alternativeAppId = "APP_STORE_ID";
                    break;
            }

            // Platforms outside the switch do nothing at all.
            if (appId == null)
                return;

            var nativeApplicationOpened = ea.OpenApp(appId);

            // The store opens only when launching the native app reports failure.
            if(!nativeApplicationOpened)
                ea.OpenStore(alternativeAppId);
        }

        public static bool IsAppInstalled(this IApplicationRouting routing)
        {
            var tp = Mvx.Resolve<ITargetPlatform>();
            var ea = Mvx.Resolve<ExternalApplication>();

            string appId = null;

            switch (tp.Platform)
            {
                case SolnoLor.Utilities.TargetPlatform.Platform.Droid:
                case SolnoLor.Utilities.TargetPlatform.Platform.DroidTab:
                    appId = "ANDROID_APP_ID";
                    break;

                case SolnoLor.Utilities.TargetPlatform.Platform.iOS:
                case SolnoLor.Utilities.TargetPlatform.Platform.Ipad:
                    appId = "portalapp://app";
                    break;
            }

            // Platforms outside the switch always report the app as not installed.
            if (appId == null)
                return false;

            return ea.AppInstalled(appId);
        }
    }
}
