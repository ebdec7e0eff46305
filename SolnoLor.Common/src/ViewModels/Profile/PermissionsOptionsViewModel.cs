/*
 * Shows the app's permissions as a list that the user taps to grant or change them. The list is
 * built once per instance, with Storage added only on Android. Each activation refreshes every
 * item's status and, when anything changed, reorders the list so ungranted permissions come first.
 * On iOS a tap may first trigger the system request for location, notifications or camera; any
 * other tap, and every tap on other platforms, opens the app's settings page.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Plugin.Permissions;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Services;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Profile
{
    public class PermissionsOptionsViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// Starts true so the first status refresh always sorts the list and raises Permissions,
        /// even if no item reports changes.
        /// </summary>
        private bool _needToReset = true;
        private List<OptionPermissionDecor> _permissions;
        private MvxCommand<OptionPermissionDecor> _permissionClickCommand;
        private ITargetPlatform _platform;

        public PermissionsOptionsViewModel()
        {
            _platform = Mvx.Resolve<ITargetPlatform>();
        }

        public List<OptionPermissionDecor> Permissions
        {
            get
            {
                // Built on first read and then reused, so the status updates below modify these
                // same item objects.
                return _permissions ?? (_permissions =
                    _platform.IsAndroidPlatform() ?
                        new List<OptionPermissionDecor>()
                        {
                            new OptionPermissionDecor(PermissionType.Storage),
                            new OptionPermissionDecor(PermissionType.Notification),
                            new OptionPermissionDecor(PermissionType.Location),
                            new OptionPermissionDecor(PermissionType.Camera)
                        } :
                    new List<OptionPermissionDecor>()
                    {
                        new OptionPermissionDecor(PermissionType.Notification),
                        new OptionPermissionDecor(PermissionType.Location),
                        new OptionPermissionDecor(PermissionType.Camera)
                    });
            }
        }

        public override string PageTitle
        {
            get { return StringResources.PermissionsOptions; }
        }

        public MvxCommand<OptionPermissionDecor> PermissionClickCommand
        {
            get
            {
                // The command is created once and cached, so every read returns the same instance.
                var result = _permissionClickCommand ??
                             new MvxCommand<OptionPermissionDecor>(DoPermissionClickCommand);

                return _permissionClickCommand = result;
            }
        }

        private async void DoPermissionClickCommand(OptionPermissionDecor permissionDecor)
        {
            // On iOS the first tap on a permission asks the system directly; only when that path
            // does not return does the code fall through to opening settings.
            if (_platform.IsIosPlatform())
            {
                switch (permissionDecor.Entity.Type)
                {
                    case PermissionType.Location:
                        // With global location services off, the RequestLocationService callback
                        // runs only once, tracked by Settings.LocationServiceRequested, and later
                        // taps open settings. With them on, a status of Unknown triggers the
                        // in-app request instead.
                        if (!Mvx.Resolve<ILocationServicePlugin>().IsGlobalLocationServicesEnabled)
                        {
                            if (!Settings.LocationServiceRequested)
                            {
                                RequestLocationService?.Invoke();
                                Settings.LocationServiceRequested = true;
                                return;
                            }
                        }
                        else if (await CrossPermissions.Current.CheckPermissionStatusAsync(permissionDecor.Entity.NativePermission) == Plugin.Permissions.Abstractions.PermissionStatus.Unknown)
                        {
                            await CrossPermissions.Current.RequestPermissionsAsync(permissionDecor.Entity.NativePermission);
                            return;
                        }

                        break;
                    case PermissionType.Notification:
                        // Notification permission is requested through the push service only once,
                        // because the flag is set right after the call whatever the user answers.
                        if (!Settings.NotificationsPermissionRequested)
                        {
                            Mvx.Resolve<IPushDataService>().RequestNotificationPermission();
                            Settings.NotificationsPermissionRequested = true;
                            return;
                        }

                        break;
                    case PermissionType.Camera:
                        if (await CrossPermissions.Current.CheckPermissionStatusAsync(permissionDecor.Entity.NativePermission) == Plugin.Permissions.Abstractions.PermissionStatus.Unknown)
                        {
                            await CrossPermissions.Current.RequestPermissionsAsync(permissionDecor.Entity.NativePermission);
                            return;
                        }

                        break;
                }
            }

            // Reached for Storage, for permissions whose status is no longer Unknown, for repeat
            // requests, and for every tap off iOS.
            CrossPermissions.Current.OpenAppSettings();
        }

        public override void Activated()
        {
            base.Activated();

            UpdatePermissionsStatus();
            DataLoaded();
        }

        public Action AnimateIcons { get; set; }

        public Action RequestLocationService;

        public void UpdatePermissionsStatus()
        {
            foreach (var permission in _permissions)
            {
                permission.UpdatePermissionStatus();

                // HasChanges is cleared after being read, so one change causes one reorder rather
                // than a reorder on every activation.
                if (permission.HasChanges)
                {
                    _needToReset = true;
                    permission.HasChanges = false;
                }
            }

            if (_needToReset)
            {
                // Not-granted items sort before granted ones, so [Camera granted, Location denied]
                // becomes [Location, Camera]. List.Sort is unstable, so items with equal status
                // may swap places.
                _permissions.Sort((x, y) => x.IsGranted == y.IsGranted ? 0 : (x.IsGranted ? 1 : -1));
                // The copy gives Permissions a new list instance before the change is raised.
                _permissions = new List<OptionPermissionDecor>(_permissions);

                RaisePropertyChanged(() => Permissions);
                AnimateIcons?.Invoke();

                _needToReset = false;
            }
        }
    }
}
