// Stand-in for Plugin.Permissions (plain host stand-in): device permissions; each one answers Granted unless set otherwise.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    /// <summary>
    /// Only these four members exist in this stub, while the plugin's enum also lists other
    /// permissions, such as Contacts and Microphone.
    /// </summary>
    public enum Permission
    {
        Unknown,
        Camera,
        Location,
        Storage
    }

    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Granted
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);

        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);

        Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission);

        void OpenAppSettings();
    }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static IPermissions Current { get; set; } = new PermissionsStandIn();
    }

    /// <summary>
    /// No system dialog: a request answers the status each permission has here.
    /// </summary>
    public class PermissionsStandIn : IPermissions
    {
        /// <summary>
        /// Statuses set otherwise than Granted.
        /// </summary>
        public Dictionary<Permission, PermissionStatus> Statuses { get; } = new Dictionary<Permission, PermissionStatus>();

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            return Task.FromResult(StatusOf(permission));
        }

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            var result = new Dictionary<Permission, PermissionStatus>();
            foreach (var permission in permissions)
            {
                result[permission] = StatusOf(permission);
            }
            return Task.FromResult(result);
        }

        public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission)
        {
            return Task.FromResult(StatusOf(permission) == PermissionStatus.Denied);
        }

        /// <summary>
        /// Does nothing in this stub, while the plugin opens the app's page in the system settings.
        /// </summary>
        public void OpenAppSettings()
        {
        }

        private PermissionStatus StatusOf(Permission permission)
        {
            PermissionStatus status;
            return Statuses.TryGetValue(permission, out status) ? status : PermissionStatus.Granted;
        }
    }
}
