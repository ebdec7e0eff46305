/*
 * Supplies the platform-specific header, description and third-step texts for a popup that asks
 * the user to grant a permission. The platform is read once at construction. For location on iOS,
 * the header also depends on IsLocationServiceEnabled, which the caller sets. Storage,
 * notification, location and camera have texts, and any other type yields empty strings.
 */
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class PopupPermissionDecor : BaseDecoratedEntity<ComposedPermission>
    {
        /// <summary>
        /// Resolved once in each constructor, so every text reflects the platform at construction
        /// time.
        /// </summary>
        private readonly bool _isDroid;
        /// <summary>
        /// A plain field with no change notification; it must be set before Header is read for a
        /// bound view to show the matching iOS text.
        /// </summary>
        public bool IsLocationServiceEnabled;

        /// <summary>
        /// Both constructors assign Entity, and there is no parameterless one as in
        /// ComposedPermissionDecor.
        /// </summary>
        public PopupPermissionDecor(ComposedPermission permission)
        {
            _isDroid = Mvx.Resolve<ITargetPlatform>().IsAndroidPlatform();
            Entity = permission;
        }

        public PopupPermissionDecor(PermissionType permissionType)
        {
            _isDroid = Mvx.Resolve<ITargetPlatform>().IsAndroidPlatform();
            // Wraps a new ComposedPermission with a null second argument when only the type is
            // known.
            Entity = new ComposedPermission(permissionType, null);
        }

        public string Header
        {
            get
            {
                switch (Entity.Type)
                {
                    case PermissionType.Storage:
                        return _isDroid
                            ? StringResources.PermissionsPopup_StorageHeaderDrd
                            : StringResources.PermissionsPopup_StorageHeaderIos;
                    case PermissionType.Notification:
                        return _isDroid
                            ? StringResources.PermissionsPopup_NotificationsHeaderDrd
                            : StringResources.PermissionsPopup_NotificationsHeaderIos;
                    case PermissionType.Location:
                        // Android has one location header; on iOS the service flag chooses between
                        // the location header and the Geostation header.
                        return _isDroid
                            ? StringResources.PermissionsPopup_LocationHeaderDrd
                            : IsLocationServiceEnabled
                                ? StringResources.PermissionsPopup_LocationHeaderIos
                                : StringResources.PermissionsPopup_GeostationHeaderIos;
                    case PermissionType.Camera:
                        return _isDroid
                            ? StringResources.PermissionsPopup_CameraHeaderDrd
                            : StringResources.PermissionsPopup_CameraHeaderIos;
                    default:
                        return string.Empty;
                }
            }
        }

        public string Description
        {
            get
            {
                // Same four types as Header, each split only by platform; location here ignores
                // IsLocationServiceEnabled.
                switch (Entity.Type)
                {
                    case PermissionType.Storage:
                        return _isDroid
                            ? StringResources.PermissionsPopup_StorageDescriptionDrd
                            : StringResources.PermissionsPopup_StorageDescriptionIos;
                    case PermissionType.Notification:
                        return _isDroid
                            ? StringResources.PermissionsPopup_NotificationsDescriptionDrd
                            : StringResources.PermissionsPopup_NotificationsDescriptionIos;
                    case PermissionType.Location:
                        return _isDroid
                            ? StringResources.PermissionsPopup_LocationDescriptionDrd
                            : StringResources.PermissionsPopup_LocationDescriptionIos;
                    case PermissionType.Camera:
                        return _isDroid
                            ? StringResources.PermissionsPopup_CameraDescriptionDrd
                            : StringResources.PermissionsPopup_CameraDescriptionIos;
                    default:
                        return string.Empty;
                }
            }
        }

        public string ThirdStepMessage
        {
            get
            {
                // Notification has no third-step text and, like unknown types, gets an empty
                // string; the other three use one text on both platforms.
                switch (Entity.Type)
                {
                    case PermissionType.Storage:
                        return StringResources.PermissionsPopup_3stepStorage;
                    case PermissionType.Camera:
                        return StringResources.PermissionsPopup_3stepCamera;
                    case PermissionType.Location:
                        return StringResources.PermissionsPopup_3stepLocation;
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
