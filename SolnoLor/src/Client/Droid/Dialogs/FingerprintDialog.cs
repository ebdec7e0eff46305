/*
 * Dialog fragment that runs a fingerprint prompt and hands the sensor work to FingerprintUiHelper.
 * OnCreateDialog binds the views, switches Settings.AndroidUseFingerPrint on, and builds the
 * helper with success and error callbacks. It then wraps the layout in an untitled, full-width
 * dialog. OnResume calls the helper's Decrypt, and OnPause and OnDestroy call StopListening. On
 * success the dialog shows a success state for 500 ms, dismisses itself and passes the helper's
 * string to OnSuccess.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Android.Content;
using Android.Support.V4.Content;
using SolnoLor.Client.Droid.Helpers;
using System.Collections.Generic;
using SolnoLor.Common.Helpers;
using System.Threading.Tasks;
using Android.Support.V4.Hardware.Fingerprint;
using MvvmCross.Core.ViewModels;
using Java.Interop;
using Android.Graphics;
using Android.Content.Res;
using System.Security;
using MvvmCross.Binding.Droid.BindingContext;
using System.Linq;
using MvvmCross.Binding.BindingContext;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Dialogs
{
	public class FingerprintDialog : Android.Support.V4.App.DialogFragment
	{
		private FingerprintManagerCompat.CryptoObject _cryptoObject;
		private FingerprintUiHelper _fingerprintUiHelper;
		/// <summary>
		/// Set in OnAttach. The fragment lifecycle runs OnAttach before OnCreateDialog, which uses
		/// this field for the system service, the dialog and the colours.
		/// </summary>
		private Activity _activity;

		[BindView(Resource.Id.ButtonFingerprintYes)]
		Button _yesFingerprint;

		[BindView(Resource.Id.ButtonFingerprintNo)]
		Button _noFingerprint;

		[BindView(Resource.Id.ButtonFingerprintCancel)]
		Button _cancelButton;

		[BindView(Resource.Id.image_fingerprint)]
		ImageView _fingerPrintIcon;

		[BindView(Resource.Id.textview_error)]
		TextView _fingerprintStatus;

		[BindView(Resource.Id.linearlayout_yesno)]
		LinearLayout _fingerQuestionLayout;

		public Action<string> OnSuccess { get; set; }

		/// <summary>
		/// Read only in OnCreateDialog, so it must be set before the dialog is created. True shows
		/// the yes/no layout and hides cancel; false does the reverse.
		/// </summary>
		public bool IsConfirmation { get; set; }

		/// <summary>
		/// Indicates if the DialogFragment has already been added to the FragmentManager
		/// </summary>
		public bool IsAddedAlready { get; private set; }
		public override Dialog OnCreateDialog(Bundle savedState)
		{
			var rootView = Activity.LayoutInflater.Inflate(Resource.Layout.finger_print_dialog, null);
			Cheeseknife.Bind(this, rootView);
			// Creating the dialog turns this setting on. Of the code here, only the cancel button
			// turns it off again.
			Settings.AndroidUseFingerPrint = true;

			_cancelButton.Click += delegate
			{
				Settings.AndroidUseFingerPrint = false;
				_fingerprintUiHelper.StopListening();
				Dismiss();
			};
			_fingerprintUiHelper = new FingerprintUiHelper(
					this.Context,
					(KeyguardManager)_activity.GetSystemService(Android.Content.Context.KeyguardService),
					OnSuccessDialog,
					OnError);
			// The helper is initialized here, but Decrypt is first called from OnResume.
			_fingerprintUiHelper.Initialize();

			var builder = new Dialog(_activity);
			builder.RequestWindowFeature((int)WindowFeatures.NoTitle);
			var window = builder.Window.Attributes;
			window.Width = WindowManagerLayoutParams.MatchParent;
			window.Gravity = GravityFlags.CenterHorizontal;
			builder.Window.Attributes = window;
			// Cancelable, so back or an outside touch can close it without going through the
			// cancel handler.
			builder.SetCancelable(true);
			builder.SetContentView(rootView);

			Utils.SetBooleanVisibility(_fingerQuestionLayout, IsConfirmation);
			Utils.SetBooleanVisibility(_cancelButton, !IsConfirmation);
			if (IsConfirmation)
			{
				_fingerprintStatus.SetTextColor(Color.Black);
				_fingerprintStatus.SetText(Resource.String.fingerprint_confirmation_title);
			}
			// Show's commit runs before OnCreateDialog, so this clears the flag Show just set.
			// Later Show calls then fall through to the FragmentManager check.
			IsAddedAlready = false;
			return builder;
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			_fingerprintUiHelper.StopListening();
		}

		private void OnError(string obj)
		{
			// The dialog is not dismissed on error, so the helper can keep reporting further
			// attempts.
			_fingerPrintIcon.SetImageResource(Resource.Drawable.ic_fingerprint_error);
			_fingerprintStatus.Text = obj;
			_fingerprintStatus.SetTextColor(new Color(ContextCompat.GetColor(_activity, Resource.Color.CheckBoxErrorColor)));
		}

		private async void OnSuccessDialog(string str)
		{
			_fingerPrintIcon.SetImageResource(Resource.Drawable.ic_fingerprint_success);
			_fingerprintStatus.SetText(Resource.String.fingerprint_description_success);
			_fingerprintStatus.SetTextColor(new Color(ContextCompat.GetColor(_activity, Resource.Color.text_field_success)));
			// The 500 ms pause keeps the success state visible. DismissAllowingStateLoss lets the
			// dismissal happen even if the activity has already saved its state.
			await Task.Delay(500);
			DismissAllowingStateLoss();
			// OnSuccess runs after the dismissal call, with the exact string the helper reported.
			OnSuccess?.Invoke(str);
		}

		public override void OnResume()
		{
			base.OnResume();
			// Decrypt runs on each resume and StopListening on each pause, so the two alternate
			// with the fragment's visibility.
			_fingerprintUiHelper.Decrypt();
		}

		public override void OnPause()
		{
			base.OnPause();
			_fingerprintUiHelper.StopListening();
		}

		public override void Show(Android.Support.V4.App.FragmentManager manager, string tag)
		{
			if (IsAddedAlready)
			{
				return;
			}
			// True when this fragment is absent from manager.Fragments, and null when Fragments is
			// null. In both of those cases the fragment is added.
			bool? isAlreadyAdded = !manager?.Fragments?.Contains(this);
			if (isAlreadyAdded.HasValue ? isAlreadyAdded.GetValueOrDefault() : true)
			{
				Android.Support.V4.App.FragmentTransaction ft = manager.BeginTransaction();
				ft.Add(this, tag);
				ft.Commit();
				IsAddedAlready = true;
			}
		}

		public override void OnAttach(Activity activity)
		{
			base.OnAttach(activity);
			_activity = activity;
		}
	}
}
