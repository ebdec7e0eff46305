/*
 * Dismisses the action sheet first, then runs the extended config's custom cancel action; plain
 * configs only dismiss.
 */
using Acr.UserDialogs.Fragments;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Client.Droid.Plugins
{
    public class CustomAppCompatActionSheetDialog : ActionSheetAppCompatDialogFragment
    {
        public override void Dismiss()
        {
            base.Dismiss();
            (Config as ActionSheetConfigExtended)?.CustomCancelAction();
        }
    }
}
