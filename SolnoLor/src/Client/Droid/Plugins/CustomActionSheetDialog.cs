using Acr.UserDialogs.Fragments;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Client.Droid.Plugins
{
    public class CustomActionSheetDialog : ActionSheetDialogFragment
    {
        /// <summary>
        /// With the extended config, the custom cancel action runs before base.Dismiss closes
        /// the dialog.
        /// </summary>
        public override void Dismiss()
        {
            if (Config is ActionSheetConfigExtended configExtended)
            {
                configExtended.CustomCancelAction();
                base.Dismiss();
            }
            else
            {
                base.Dismiss();
            }
        }
    }
}
