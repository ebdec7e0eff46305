/*
 * Opens the dialer prefilled with a number without placing the call. Shows an alert instead when
 * the number is blank or no installed app handles dialing.
 */
namespace SolnoLor.Business.Droid.Plugins
{
	using System;
	using Acr.UserDialogs;
	using Acr.UserDialogs.Builders;
	using Acr.UserDialogs.Fragments;
	using Android.App;
	using Android.Content;
	using Android.Net;
	using Android.Util;
	using MvvmCross.Platform;
	using SolnoLor.Common;

	public class CallPhone : MvvmCross.Plugins.PhoneCall.IMvxPhoneCallTask
	{
		public void MakePhoneCall(string name, string phoneNumber)
		{
			var packageManager = Application.Context.PackageManager;
			var uri = Android.Net.Uri.Parse($"tel:{phoneNumber}");
			var intent = new Intent(Intent.ActionDial, uri);
			// The activity is started from the application context rather than an activity, which
			// needs NewTask.
			intent.AddFlags(ActivityFlags.NewTask);

			// ResolveActivity returns null when no app can take the intent.
			var isCallSupport = intent.ResolveActivity(packageManager) != null;
			if (!string.IsNullOrWhiteSpace(phoneNumber) && isCallSupport)
			{
				Application.Context.StartActivity(intent);
			}
			else
			{
				Mvx.Resolve<IUserDialogs>().Alert("С этого мобильного устройства звонки недоступны", null, StringResources.OK);
			}
		}
	}
}
