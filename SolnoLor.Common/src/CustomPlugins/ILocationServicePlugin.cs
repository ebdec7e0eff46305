/*
 * Reports whether location services are on globally and for the app, opens the matching settings
 * screens, and adds a separate CheckLocationService boolean check.
 */
namespace SolnoLor.Common.CustomPlugins
{
    public interface ILocationServicePlugin
    {
        bool IsGlobalLocationServicesEnabled { get; }
        
        bool IsAppLocationServicesEnabled { get; }

        void GoToGlobalLocationSettings();

        void GoToAppLocationSettings();

        bool CheckLocationService();
    }
}
