using Acr.UserDialogs.Fragments;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Business.Droid.Plugins
{
    public class CustomActionSheetDialog : ActionSheetDialogFragment
    {
        /// <summary>
        /// With the extended config, Dismiss runs CustomCancelAction instead of the base dismiss,
        /// so closing is left to that action.
        /// </summary>
        public override void Dismiss()
        {
            if (Config is ActionSheetConfigExtended)
            {
                ((Config as ActionSheetConfigExtended)).CustomCancelAction();
            }
            else
            {
                base.Dismiss();
            }
        }
    }
}
