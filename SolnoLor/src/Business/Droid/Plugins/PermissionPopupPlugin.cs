using Android.App;
using Android.Content;
using Android.Provider;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Plugin.Permissions;
using SolnoLor.Business.Droid.Dialogs;
using SolnoLor.Common;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using System;

namespace SolnoLor.Business.Droid.Plugins
{
    /// <summary>
    /// Shows one permission explanation popup at a time; each call replaces the stored dialog and
    /// decor.
    /// </summary>
    public class PermissionPopupPlugin : IPermissionPopupPlugin
    {
        private PermissionType _permission;
        private PopupPermissionDecor _popupPermissionDecor;
        private Android.App.Dialog _dialog;

        [BindView(Resource.Id.tv_popupPermission_header)]
        protected TextView HeaderTextView
        {
            get; set;
        }

        [BindView(Resource.Id.tv_popupPermission_description)]
        protected TextView DescriptionTextView
        {
            get; set;
        }

        [BindView(Resource.Id.tv_popupPermission_stepthree)]
        protected TextView StepThreeTextView
        {
            get; set;
        }

        [BindView(Resource.Id.tv_popupPermission_stepone)]
        protected TextView StepOneTextView
        {
            get; set;
        }

        [BindView(Resource.Id.tv_popupPermission_steptwo)]
        protected TextView StepTwoTextView
        {
            get; set;
        }

        public void ShowPopup(PermissionType permission)
        {
            ShowPopup(permission, null, null);
        }

        /// <summary>
        /// onClose and hideBlockingView are accepted but not read here; the Cancel button runs the
        /// decor entity's callback instead.
        /// </summary>
        public void ShowPopup(PermissionType permission, Action onClose, Action hideBlockingView)
        {
            _permission = permission;
            _popupPermissionDecor = new PopupPermissionDecor(_permission);
            _dialog =  CreateDialog();
            var winParams = _dialog.Window.Attributes;
            winParams.Flags = WindowManagerFlags.ForceNotFullscreen | WindowManagerFlags.KeepScreenOn;
            // -2 is WRAP_CONTENT, so the popup sizes to its layout and stays centred.
            winParams.Width = -2;
            winParams.Height = -2;
            winParams.Gravity = GravityFlags.Center;
            _dialog.Window.Attributes = winParams;

            if (!_dialog.IsShowing)
            {
                // SetLayout is repeated with wrap-content sizes before showing so the window keeps
                // the size set above.
                _dialog.Window.SetLayout(-2, -2);
                _dialog.Show();
            }
        }

        public void GoToAppSettings(string destinationTip)
        {
            
        }

        /// <summary>
        /// Assumes ShowPopup has run; _dialog is null before the first call.
        /// </summary>
        public void ClosePopup(bool close = true)
        {
            _dialog.Dismiss();
        }

        private Android.App.Dialog CreateDialog()
        {
            // Inflated with a null parent, so the layout's root layout params are not applied; the
            // window sizing in ShowPopup takes their place.
            var view = (LayoutInflater.FromContext(Android.App.Application.Context)).Inflate(Resource.Layout.popup_permission, null);

            // Binding must happen before the text views below are read, otherwise they are still
            // null.
            Cheeseknife.Bind(this, view);
            HeaderTextView.Text = _popupPermissionDecor.Header;
            DescriptionTextView.Text = _popupPermissionDecor.Description;
            StepOneTextView.Text = StringResources.PermissionsPopup_1step;
            StepTwoTextView.Text = StringResources.PermissionsPopup_2step;
            StepThreeTextView.Text = _popupPermissionDecor.ThirdStepMessage;

            // The builder needs the current activity rather than the application context, because
            // a dialog window requires an activity token.
            AlertDialog.Builder builder = new AlertDialog.Builder(AppCondition.Instance.CurrentActivity, Resource.Style.AlertDialogTheme);
            builder.SetView(view);

            builder.SetPositiveButton(StringResources.Options.ToUpper(), (sender, e) =>
            {
                CrossPermissions.Current.OpenAppSettings();
            });

            builder.SetNegativeButton(StringResources.Cancel, (sender, e) =>
            {
                ClosePopup();
                _popupPermissionDecor.Entity.CallBack?.Invoke();
            });

            builder.SetCancelable(true);
            return builder.Create();
        }
    }
}
