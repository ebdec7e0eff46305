/*
 * Lists the device permissions that IPermissionPopupPlugin can show popups for.
 */
namespace SolnoLor.Common.Helpers
{
    public enum PermissionType
    {
        Notification,
        Location,
        Storage,
        Camera,
        GeoForFastWork,
        Biometrics,
        Contacts,
        Microphone,
        AccessWriteStorage
    }
}
