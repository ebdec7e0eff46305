using Acr.UserDialogs.Fragments;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Business.Droid.Plugins
{
    public class CustomActionSheetDialog : ActionSheetDialogFragment
    {
        /// <summary>
        /// With the extended config, Dismiss runs CustomCancelAction before the base dismiss
        /// closes the dialog.
        /// </summary>
        public override void Dismiss()
        {
            if (Config is ActionSheetConfigExtended)
            {
                ((Config as ActionSheetConfigExtended)).CustomCancelAction();
                base.Dismiss();
            }
            else
            {
                base.Dismiss();
            }
        }
    }
}
