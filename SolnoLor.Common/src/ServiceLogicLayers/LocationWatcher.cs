/*
 * Wraps the map component registered in the MvvmCross container so callers can check location
 * access, read or auto-define the region in settings, and stop location tracking through static
 * calls, with no component reference of their own.
 */
using System.Threading.Tasks;
using MvvmCross.Platform;
using SolnoLor.Common.Component;

namespace SolnoLor.Common.ServiceLogicLayers
{
    /// <summary>
    /// Region detection by location, through the registered map component.
    /// </summary>
    public static class LocationWatcher
    {
        /// <summary>
        /// Resolved again on every access, so the class keeps no state and each call reaches
        /// whatever implementation is registered at that moment.
        /// </summary>
        private static IMapComponent MapComponent => Mvx.Resolve<IMapComponent>();

        public static bool IsRegionDefined => MapComponent.IsRegionDefined;

        public static bool CheckLocationAvailability(bool withPopup)
        {
            return MapComponent.CheckLocationAvailability(withPopup);
        }

        public static Task<bool> TryAutodefineRegionInSettings(bool isAuthorized)
        {
            return MapComponent.TryAutodefineRegionInSettings(isAuthorized);
        }

        public static void ShutDownLocationWatch()
        {
            MapComponent.ShutDownLocationWatch();
        }
    }
}
