using Acr.UserDialogs.Fragments;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Client.Droid.Plugins
{
    public class CustomActionSheetDialog : ActionSheetDialogFragment
    {
        /// <summary>
        /// With the extended config, the custom cancel action runs instead of base.Dismiss, so this
        /// override never closes the dialog itself.
        /// </summary>
        public override void Dismiss()
        {
            if (Config is ActionSheetConfigExtended configExtended)
            {
                configExtended.CustomCancelAction();
            }
            else
            {
                base.Dismiss();
            }
        }
    }
}
