/*
 * Wraps a ComposedPermission and turns its type into the header, description and confirm-button
 * text shown when asking for a permission. Only notification and location have header and
 * description texts, and any other type yields empty strings. The button text depends on both the
 * permission type and the running platform.
 */
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class ComposedPermissionDecor : BaseDecoratedEntity<ComposedPermission>
    {
        /// <summary>
        /// Leaves Entity unassigned, so a derived class must set it before any property is read,
        /// since each one reads Entity.Type.
        /// </summary>
        protected ComposedPermissionDecor()
        {
        }

        /// <summary>
        /// Builds a permission of the given type with a null second argument, for callers that only
        /// know the type.
        /// </summary>
        public ComposedPermissionDecor(PermissionType permissionType)
        {
            Entity = new ComposedPermission(permissionType, null);
        }

        public ComposedPermissionDecor(ComposedPermission permission)
        {
            Entity = permission;
        }

        public PermissionType ComposedPermissionType
        {
            get { return Entity.Type; }
        }

        public string Header
        {
            get
            {
                switch (ComposedPermissionType)
                {
                    case PermissionType.Notification:
                        return StringResources.PermissionsChecker_NotificationHeader;
                    case PermissionType.Location:
                        return StringResources.PermissionsChecker_LocationHeader;
                    default:
                        return string.Empty;
                }
            }
        }

        public string Description
        {
            get
            {
                switch (ComposedPermissionType)
                {
                    case PermissionType.Notification:
                        return StringResources.PermissionsChecker_NotificationDescription;
                    case PermissionType.Location:
                        return StringResources.PermissionsChecker_LocationDescription;
                    default:
                        return string.Empty;
                }
            }
        }

        public string OkButtonText
        {
            get
            {
                // The platform service is resolved on every read. Android notifications get the
                // Options text, and every other combination gets OK.
                return Mvx.Resolve<ITargetPlatform>().IsAndroidPlatform() &&
                       Entity.Type == PermissionType.Notification
                    ? StringResources.Options
                    : StringResources.OK;
            }
        }
    }
}
