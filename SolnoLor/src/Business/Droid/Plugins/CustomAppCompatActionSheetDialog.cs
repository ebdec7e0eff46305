/*
 * An action-sheet dialog that runs the config's custom cancel action after the normal dismissal,
 * when the config is an ActionSheetConfigExtended.
 */
using Acr.UserDialogs.Fragments;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Business.Droid.Plugins
{
	public class CustomAppCompatActionSheetDialog : ActionSheetAppCompatDialogFragment
	{
		public override void Dismiss()
		{
			base.Dismiss();

			var config = Config as ActionSheetConfigExtended;
			config?.CustomCancelAction();
		}
	}
}
