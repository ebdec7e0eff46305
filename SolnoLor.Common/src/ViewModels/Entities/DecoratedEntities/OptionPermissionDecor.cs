/*
 * Extends the permission decorator with an on/off state for a settings-style list row.
 * UpdatePermissionStatus asks PermissionsCheckHelper for the current grant, and setting IsGranted
 * refreshes the name and description texts that depend on it. HasChanges records that the state
 * moved since construction. The click command sends the user to the app's system settings, where
 * the permission itself is changed.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Plugin.Permissions;
using SolnoLor.Common.Helpers;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class OptionPermissionDecor : ComposedPermissionDecor
    {
        private MvxCommand _permissionClickCommand;
        /// <summary>
        /// Starts false, so the first check that finds the permission granted already counts as a
        /// change.
        /// </summary>
        private bool _isGranted;

        public OptionPermissionDecor(ComposedPermission permission) : base(permission)
        {
        }

        public OptionPermissionDecor(PermissionType permissionType) : base(permissionType)
        {
        }

        public bool IsGranted
        {
            get { return _isGranted; }
            set
            {
                // Only a real change sets HasChanges, and nothing here sets it back to false, so
                // it stays true once any change has happened.
                if (_isGranted != value)
                {
                    HasChanges = true;
                }

                _isGranted = value;
                // Notifications are raised on every assignment, even when the value is unchanged,
                // and include the two texts computed from IsGranted.
                RaisePropertyChanged(() => IsGranted);
                RaisePropertyChanged(() => OptionDescription);
                RaisePropertyChanged(() => OptionName);
            }
        }

        public bool HasChanges { get; set; }

        public string OptionName
        {
            get
            {
                switch (ComposedPermissionType)
                {
                    case PermissionType.Storage:
                        return IsGranted ? StringResources.PermissionsOn_Storage : StringResources.PermissionsOff_Storage;
                    case PermissionType.Notification:
                        return IsGranted ? StringResources.PermissionsOn_Notification : StringResources.PermissionsOff_Notification;
                    case PermissionType.Location:
                        // Location is the only type whose text depends on platform: iOS gets its
                        // own pair, every other platform gets the Droid pair.
                        if (Mvx.Resolve<ITargetPlatform>().IsIosPlatform())
                        {
                            return IsGranted ? StringResources.PermissionsOn_LocationIos : StringResources.PermissionsOff_LocationIos;
                        }

                        return IsGranted ? StringResources.PermissionsOn_LocationDroid : StringResources.PermissionsOff_LocationDroid;
                    case PermissionType.Camera:
                        return IsGranted ? StringResources.PermissionsOn_Camera : StringResources.PermissionsOff_Camera;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Covers storage, notification, location and camera; any other type gives an empty string.
        /// </summary>
        public string OptionDescription
        {
            get
            {
                switch (ComposedPermissionType)
                {
                    case PermissionType.Storage:
                        return IsGranted
                            ? StringResources.PermissionsOptions_StorageDescriptionActive
                            : StringResources.PermissionsOptions_StorageDescriptionInactive;
                    case PermissionType.Notification:
                        return IsGranted
                            ? StringResources.PermissionsOptions_NotificationDescriptionActive
                            : StringResources.PermissionsOptions_NotificationDescriptionInactive;
                    case PermissionType.Location:
                        return IsGranted
                            ? StringResources.PermissionsOptions_LocationDescriptionActive
                            : StringResources.PermissionsOptions_LocationDescriptionInactive;
                    case PermissionType.Camera:
                        return IsGranted
                            ? StringResources.PermissionsOptions_CameraDescriptionActive
                            : StringResources.PermissionsOptions_CameraDescriptionInactive;
                    default:
                        return string.Empty;
                }
            }
        }

        public MvxCommand PermissionClickCommand
        {
            get
            {
                return _permissionClickCommand = _permissionClickCommand
                                                 ?? new MvxCommand(DoPermissionClickCommand);
            }
        }

        private void DoPermissionClickCommand()
        {
            // Opening settings only leaves the app; IsGranted is not re-read here, so the new
            // state shows only after UpdatePermissionStatus runs again.
            CrossPermissions.Current.OpenAppSettings();
        }

        /// <summary>
        /// Declared async void, so callers cannot await it and IsGranted changes later through
        /// property notifications. Any exception from the check is caught and reported as not
        /// granted, with a trace line.
        /// </summary>
        public async void UpdatePermissionStatus()
        {
            try
            {
                IsGranted = await PermissionsCheckHelper.GetInstance().CheckComposedPermission(Entity);
            }
            catch (System.Exception)
            {
                IsGranted = false;
                Mvx.Trace("OptionPermissionDecor UpdatePermissionStatus error");
            }
        }
    }
}
