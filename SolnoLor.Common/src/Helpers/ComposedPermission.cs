/*
 * Pairs an app-level PermissionType with an optional callback, maps it to the Plugin.Permissions
 * value through a static table, and reads and writes the persisted "popup discarded" flags in
 * Settings. Instances carry no state besides Type and CallBack, so the discarded flags are shared
 * by every instance of the same type.
 */
using System.Collections.Generic;
using Plugin.Permissions.Abstractions;
using System;

namespace SolnoLor.Common.Helpers
{
	public class ComposedPermission
	{
		public PermissionType Type { get; }

		public Action CallBack { get; private set; }

		public bool IsNotification => Type == PermissionType.Notification;

		public Permission NativePermission
		{
			get
			{
				Permission permission;
				// TryGetValue leaves permission at default(Permission) when Type has no entry, so
				// an unmapped type yields the enum's default value rather than throwing.
				PermissionMap.TryGetValue(Type, out permission);
				return permission;
			}
		}

		public static bool NotificationPermissionDiscarded
		{
			get { return Settings.NotificationPermissionDiscarded; }
			set { Settings.NotificationPermissionDiscarded = value; }
		}

		public static bool LocationPermissionDiscarded
		{
			get { return Settings.LocationPermissionDiscarded; }
			set { Settings.LocationPermissionDiscarded = value; }
		}

		/// <summary>
		/// Notification maps to Permission.Unknown, so a notification permission has no native
		/// equivalent to query through the plugin.
		/// </summary>
		private static readonly Dictionary<PermissionType, Permission> PermissionMap = new Dictionary<PermissionType, Permission>
		{
			{PermissionType.Storage, Permission.Storage},
			{PermissionType.Notification, Permission.Unknown},
			{PermissionType.Location, Permission.Location},
			{PermissionType.Camera, Permission.Camera},
		};

		public ComposedPermission(PermissionType type, Action callback = null)
		{
			Type = type;
			CallBack = callback;
		}

		/// <summary>
		/// Leaves Type at its enum default and CallBack null.
		/// </summary>
		public ComposedPermission()
		{
		}		

		/// <summary>
		/// Only Notification and Location have persisted flags; for any other type this call does
		/// nothing.
		/// </summary>
		public void SetPopupDiscarded()
		{
			if (Type == PermissionType.Notification)
			{
				Settings.NotificationPermissionDiscarded = true;
			}
			else if (Type == PermissionType.Location)
			{
				Settings.LocationPermissionDiscarded = true;
			}
		}
	}
}
