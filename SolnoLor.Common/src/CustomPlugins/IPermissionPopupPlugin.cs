/*
 * Shows and closes permission popups for a PermissionType and opens the app settings, optionally
 * with a destination tip. One ShowPopup overload also takes an onClose callback and a callback
 * that hides a blocking view.
 */
using SolnoLor.Common.Helpers;
using System;

namespace SolnoLor.Common.CustomPlugins
{
    public interface IPermissionPopupPlugin
    {
        void ShowPopup(PermissionType permission);

        void ShowPopup(PermissionType permission, Action onClose, Action hideBlockingView);

        void GoToAppSettings(string destinationTip = null);

        void ClosePopup(bool close = true);
    }
}
