/*
 * Declares the region and location contract that MapComponent implements. It covers flags for the
 * stored region, automatic and manual region setup, geocoding an address into coordinates, a
 * location-availability check that can show a popup, and stopping location updates. The boolean
 * task results report whether the step succeeded.
 */
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Entities;
using SolnoLor.Entities.Map;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Plugins.Location;
using SolnoLor.Common.ViewModels.Map;
using MvxLocation = MvvmCross.Plugins.Location.MvxGeoLocation;

namespace SolnoLor.Common.Component
{
    public interface IMapComponent
    {
        bool IsRegionDefined { get; }
        bool IsRegionAutodetected { get; }
        Task<bool> TryAutodefineRegionInSettings(bool isAuthorized);
        Task<bool> TrySetLastSeenLocationInSettings();
        Task<List<MvxCoordinates>> GetCoordinatesFromAddressString(string addressString);
        Task<bool> SetUserRegionManually(RegionEntry region, bool isAuthorized);
        /// <summary>
        /// With withPopup false this only reports the state. With true it also offers to open the
        /// relevant settings screen.
        /// </summary>
        bool CheckLocationAvailability(bool withPopup);
        /// <summary>
        /// Отключение сервиса геопозиции
        /// </summary>
        void ShutDownLocationWatch();
        Task<bool> AutoDetectRegion();
    }
}
