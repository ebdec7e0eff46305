/*
 * A confirm dialog fragment that builds its own non-cancelable AlertDialog with an inflated title
 * view when given a CustomConfirmConfig. It leaves any other config to the base fragment.
 */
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
		protected override Dialog CreateDialog(ConfirmConfig config)
		{
			if (config is CustomConfirmConfig customConfig)
			{
				var customTitle = AppCompatActivity.LayoutInflater.Inflate(Resource.Layout.layout_dialog_title, null, false);
				customTitle.FindViewById<TextView>(Resource.Id.tv_dialog_title).SetText(config.Title, TextView.BufferType.Normal);

				// A null AndroidStyleId becomes 0, which lets the builder use the default theme.
				// The OK button reports true through OnAction and the cancel button reports false.
				return new Android.Support.V7.App.AlertDialog.Builder(AppCompatActivity, customConfig.AndroidStyleId ?? 0)
					.SetCancelable(false)
					.SetMessage(customConfig.Message)
					.SetCustomTitle(customTitle)
					.SetPositiveButton(customConfig.OkText, (s, a) => config.OnAction(true))
					.SetNegativeButton(customConfig.CancelText, (s, a) => config.OnAction(false))
					.Create();
			}

			return base.CreateDialog(config);
		}
	}
}
