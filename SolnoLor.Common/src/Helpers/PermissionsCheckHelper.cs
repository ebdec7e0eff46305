/*
 * Checks and requests runtime permissions through Plugin.Permissions and the services resolved
 * from Mvx. Notification permission is read from IPushDataService rather than the plugin. A denied
 * check either shows a view model's blocking popup or, in CheckPermissions, triggers a system
 * request or the IPermissionPopupPlugin popup. The persisted discarded flags on ComposedPermission
 * suppress the notification and location checks.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Platform;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Common.Services;
using System;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using ComposedPermission = SolnoLor.Common.Helpers.ComposedPermission;

namespace SolnoLor.Common.Helpers
{
	public class PermissionsCheckHelper
	{

		private static PermissionsCheckHelper _permissionsCheckHelper;

		/// <summary>
		/// Creates the instance on first call and returns the same one afterwards.
		/// </summary>
		public static PermissionsCheckHelper GetInstance()
		{
			return _permissionsCheckHelper ?? (_permissionsCheckHelper = new PermissionsCheckHelper());
		}

		/// <summary>
		/// async void, so callers cannot await it or observe its exceptions. When notifications
		/// were discarded the check is skipped and no popup appears.
		/// </summary>
		public async void CheckNotificationPermissions(LoginViewModel viewModel)
		{
			var requiredPermission = new ComposedPermission(PermissionType.Notification);

			bool result = ComposedPermission.NotificationPermissionDiscarded || await CheckComposedPermission(requiredPermission);

			if (!result)
			{
				if (!ComposedPermission.NotificationPermissionDiscarded)
					viewModel?.ShowPermissionBlockingPopup(requiredPermission);
			}
		}

		/// <summary>
		/// ignoreDiscarded forces the check; otherwise a discarded location popup skips the check
		/// and the callback runs directly. On denial the popup receives the permission carrying the
		/// callback, which is not invoked here.
		/// </summary>
		public async Task CheckLocationPermissions(BusyCapableViewModel viewModel, Action callback, bool ignoreDiscarded = false)
		{
			var requiredPermission = new ComposedPermission(PermissionType.Location, callback);
			var doCheck = ignoreDiscarded || (!ignoreDiscarded && !ComposedPermission.LocationPermissionDiscarded);

			if (doCheck)
			{
				var result = await CheckComposedPermission(requiredPermission);

				if (!result)
				{
					viewModel?.ShowPermissionBlockingPopup(requiredPermission);
					return;
				}
			}
			callback?.Invoke();
		}

		/// <summary>
		/// A true result makes CheckPermissions send a system request, and false makes it show the
		/// plugin popup instead. On Android it negates the plugin's rationale answer; elsewhere it
		/// is true unless the status is Denied.
		/// </summary>
		public async Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission)
		{
            if (Mvx.Resolve<ITargetPlatform>().IsAndroidPlatform())
				return !await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(permission);
			else
				return await CrossPermissions.Current.CheckPermissionStatusAsync(permission) != PermissionStatus.Denied;
		}

		public async Task<bool> CheckPermissions(PermissionType requiredPermissionType, Action okCallback = null)
		{
			var requiredPermission = new ComposedPermission(requiredPermissionType);

			var checkResult = await CheckComposedPermission(requiredPermission);

			if (checkResult)
			{
				okCallback?.Invoke();
				return true;
			}
			else
			{
				if (await ShouldShowRequestPermissionRationaleAsync(requiredPermission.NativePermission))
				{
					try
					{
						var status = await request(requiredPermission.NativePermission);

						// The request result may lack the key, e.g. the empty dictionary from
						// request on iOS with location services off, and then the method falls
						// through to false.
						if (status.ContainsKey(requiredPermission.NativePermission))
						{
							if (status[requiredPermission.NativePermission] == PermissionStatus.Granted)
							{
								okCallback?.Invoke();
								return true;
							}
						}
					}
					catch (Exception ex)
					{
						Mvx.Trace("PermissionsCheckHelper CheckPermissions" + ex.Message);
						return false;
					}
				}
				else
				{
					Mvx.Resolve<IPermissionPopupPlugin>().ShowPopup(requiredPermission.Type);
				}
			}
			return false;
		}

		public async Task<Dictionary<Permission, PermissionStatus>> request(Permission type)
		{
			// On iOS, a location request is not sent while location services are off; an empty
			// dictionary comes back instead.
			if (Mvx.Resolve<ITargetPlatform>().IsIosPlatform() && type == Permission.Location &&
			    !Mvx.Resolve<ILocationServicePlugin>().CheckLocationService())
			{
				return new Dictionary<Permission, PermissionStatus>();
			}
			return await CrossPermissions.Current.RequestPermissionsAsync(type);
		}

		public async Task<bool> CheckComposedPermission(ComposedPermission requiredPermission)
		{
			// Notifications bypass the plugin because their NativePermission is Unknown. Any
			// exception during the status check counts as not granted.
			if (requiredPermission.Type == PermissionType.Notification) return Mvx.Resolve<IPushDataService>().IsPushNotificationEnable;

			try
			{
				var status = await CrossPermissions.Current.CheckPermissionStatusAsync(requiredPermission.NativePermission);
				return status == PermissionStatus.Granted;
			}
			catch (Exception)
			{
				Mvx.Trace("PermissionsCheckHelper CheckComposedPermission error");
				return false;
			}
		}
	}
}
