using Acr.UserDialogs;
using Acr.UserDialogs.Fragments;
using Android.App;
using Android.Support.V7.App;
using Android.Widget;
using SolnoLor.Common.Business.Extensions;

namespace SolnoLor.Business.Droid.Plugins
{
	public class CustomConfirmAppCompatDialogFragment : ConfirmAppCompatDialogFragment
	{
		/// <summary>
		/// Only CustomConfirmConfig gets the inflated title layout; any other config takes the
		/// library dialog.
		/// </summary>
		protected override Dialog CreateDialog(ConfirmConfig config)
		{
			if (config is CustomConfirmConfig c2)
			{
				var customTitle = AppCompatActivity.LayoutInflater.Inflate(Resource.Layout.layout_dialog_title, null, false);
				customTitle.FindViewById<TextView>(Resource.Id.tv_dialog_title).SetText(config.Title, TextView.BufferType.Normal);

				// A null style id becomes 0, which keeps the dialog theme of the activity.
				return new Android.Support.V7.App.AlertDialog.Builder(AppCompatActivity, c2.AndroidStyleId ?? 0)
					.SetCancelable(false)
					.SetMessage(c2.Message)
					.SetCustomTitle(customTitle)
					.SetPositiveButton(c2.OkText, (s, a) => config.OnAction(true))
					.SetNegativeButton(c2.CancelText, (s, a) => config.OnAction(false))
					.Create();
			}

			return base.CreateDialog(config);
		}
	}
}
