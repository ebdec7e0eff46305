/*
 * Runs a four-digit PIN entry screen. Digit buttons append to ViewModel.Pin and backspace trims
 * it, while a property-change handler caps the PIN at four characters and toggles backspace. When
 * stored fingerprint settings allow it, a fingerprint dialog opens on start, and a successful scan
 * writes the recovered PIN into the ViewModel. After a successful login, the PIN is encrypted for
 * later fingerprint use. The avatar loads once both the view exists and the ViewModel's data has
 * loaded, whichever comes last. Back presses are counted against a 1.2-second timer to tell a
 * single press from a double press.
 */
using System;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using CheeseBind;
using Com.Bumptech.Glide.Load.Resource.Drawable;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Dialogs;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.Extensions;
using MvvmCross.Platform;
using Java.Lang;
using System.ComponentModel;
using Android.Webkit;
using Settings = SolnoLor.Common.Helpers.Settings;
using GlideSignature = Com.Bumptech.Glide.Signature;

namespace SolnoLor.Client.Droid.Views
{
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, ViewModelType = typeof(UserPincodeViewModel), IsCacheableFragment = true)]
	public class UserPincodeView : BusyCapableMvxFragment<UserPincodeViewModel>
	{
		/// <summary>
		/// _savemeTime and _goBackClicks work together: a single back press followed by 1.2 s of
		/// quiet goes back, and two presses within that window close the app.
		/// </summary>
		Timer _savemeTime;
		int _goBackClicks;

		Vibrator _vibrator;
		WebView _wv;
		/// <summary>
		/// Starts as the default avatar drawable; the callback given to the Glide target overwrites
		/// it with the drawable it receives.
		/// </summary>
		Drawable _placeholder = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.avatar);

		[BindView(Resource.Id.fingerPrintBtn)]
		private ImageButton _fingerPrintButton;

		[BindView(Resource.Id.pin_text2)]
		private TextView _pinText2;

		[BindView(Resource.Id.pin_text1)]
		private TextView _pinText1;

		[BindView(Resource.Id.backSpace2)]
		private ImageButton _backSpace2;

		[BindView(Resource.Id.hint_avatar)]
		private TextView _hintAvatar;

		[BindView(Resource.Id.pincode_avatar)]
		private ImageView _pincodeAvatar;

		[BindView(Resource.Id.pincode_text_invalid_code)]
		private TextView _invalidCode;

		[BindView(Resource.Id.resetpincode_link)]
		private TextView _resetPincodeLink;

		private FingerprintDialog _fingerprintDialog;
		private const string FingerPrintDialog = "fingerprintDialog";
		/// <summary>
		/// Set true only in OnViewCreated, so ViewModel_OnDataLoaded skips the avatar load until
		/// the ImageView exists.
		/// </summary>
		private bool _viewCreated;

		public override bool ToolbarVisible => false;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			View return_view = this.BindingInflate(Resource.Layout.UserPincodeView, null);

			// Fills the BindView fields, so it must precede the font calls and InitControls, which
			// use them.
			Cheeseknife.Bind(this, return_view);

			_pinText1.ChangeStandartFont("fonts/Roboto-Regular.ttf", TypefaceStyle.Italic);
			_pinText2.ChangeStandartFont("fonts/Roboto-Regular.ttf");
			_invalidCode.ChangeStandartFont("fonts/Roboto-Regular.ttf");
			_resetPincodeLink.ChangeStandartFont("fonts/Roboto-Regular.ttf");
			_hintAvatar.ChangeStandartFont("fonts/Roboto-Regular.ttf");

			// The keyboard stays hidden because input comes from the on-screen digit buttons.
			ParentActivity?.Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);

			InitControls(return_view);
			// Reset here because a cached fragment can have its view recreated; OnViewCreated sets
			// the flag again.
			_viewCreated = false;

			return return_view;
		}

		private void LoadAvatarPic()
		{
			try
			{
				_placeholder = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.avatar);
				Glide.With(_pincodeAvatar.Context)
					 .Load(Android.Net.Uri.Parse(Settings.AvatarUrl))
					 .Placeholder(_placeholder)
					 .Signature(new GlideSignature.StringSignature(DateTime.Now.Millisecond.ToString()))
					 .Into(new GlideSavingPlaceholderTarget(_pincodeAvatar, draw =>
					 {
						 _placeholder = draw;
					 }));
			}
			catch (System.Exception ex)
			{
				// Failures are only traced, so the ImageView keeps whatever it showed before.
				Mvx.Trace("UserPincodeView LoadAvatarPic " + ex.Message);
			}
		}

		private void OnSuccessAuth()
		{
			// Runs only with a sensor present and a PIN of exactly four characters; a null Pin
			// makes the comparison false. Setting the migration flag satisfies one of the
			// conditions OnStart checks before showing the fingerprint button.
			if (FingerprintUiHelper.IsSensorAvialable(ParentActivity) && ViewModel.Pin?.Length == 4)
			{
				var fingerPrintHelper = new FingerprintUiHelper(ParentActivity, null, null, null);
				fingerPrintHelper.Initialize();
				fingerPrintHelper.Encrypt(ViewModel.Pin);
				Settings.MigrationToSharedKeyChainCompleted = true;
			}
		}

		public override void OnViewModelSet()
		{
			base.OnViewModelSet();
			// Each subscription here is removed in OnDestroy.
			ViewModel.PropertyChanged += ViewModel_PropertyChanged;
			ViewModel.CloseView += OnViewClosed;
			ViewModel.OnSuccessAuth += OnSuccessAuth;
			ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
			ViewModel.DroidFinishActivity += OnViewClosed;
			ViewModel.OnLogoutConfirmed += ViewModelOnOnLogoutConfirmed;
		}

		private void ViewModelOnOnLogoutConfirmed(object sender, bool e)
		{
			// Only a confirmed logout (e true) finishes the root activity and clears the stored
			// reference.
			if (e)
			{
				AppCondition.Instance.CurrentRootActivity?.Finish();
				AppCondition.Instance.CurrentRootActivity = null;
			}
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			_viewCreated = true;
			// If the data arrived before the view existed, the avatar loads here; otherwise
			// ViewModel_OnDataLoaded does it.
			if (ViewModel.IsDataLoaded)
			{
				LoadAvatarPic();
			}
			if (_wv != null)
			{
				_wv.Settings.JavaScriptEnabled = true;
				_wv.SetWebViewClient(new WebViewClient());
			}

		}

		private void ViewModel_OnDataLoaded(object sender, EventArgs e)
		{
			if (_viewCreated)
			{
				LoadAvatarPic();
			}
		}

		private void OnViewClosed()
		{
			// Only finishes the current activity when it is an UnauthorizedHostActivity.
			if (AppCondition.Instance.CurrentActivity is UnauthorizedHostActivity)
			{
				AppCondition.Instance.CurrentActivity.Finish();
			}
		}

		public override void OnResume()
		{
			base.OnResume();
		}

		public override void OnStart()
		{
			base.OnStart();
			// The button shows only when the migration flag is set, a sensor is present, a
			// fingerprint PIN and cipher settings are stored, and no old access token is present.
			var fingerPrintBtnIsVisible = Settings.MigrationToSharedKeyChainCompleted && FingerprintUiHelper.IsSensorAvialable(ParentActivity)
											  && Settings.UserPincodeFingerPrint.HasValue()
											  && Settings.CipherSettings.HasValue() && string.IsNullOrWhiteSpace(Settings.GetOldAccessToken());

			Utils.SetBooleanVisibility(_fingerPrintButton, fingerPrintBtnIsVisible);
			// Auto-opening also needs AndroidUseFingerPrint, which becomes true after the first
			// successful scan in OpenFingerprintDialog.
			if (fingerPrintBtnIsVisible && Settings.AndroidUseFingerPrint && Settings.UserPincodeFingerPrint.HasValue() && Settings.CipherSettings.HasValue()
				&& Settings.MigrationToSharedKeyChainCompleted)
			{
				OnFingerprintAuth(this, new EventArgs());
			}
		}

		void OnFingerprintAuth(object sender, EventArgs e)
		{
			// No dialog opens while the permission popup blocks the screen.
			if (ParentActivity != null && !ViewModel.IsPermissionBlockingPopupVisible)
			{
				OpenFingerprintDialog();
			}
		}

		public override void OnPause()
		{
			// Dropping the reference makes the next OpenFingerprintDialog build a fresh dialog
			// with its own OnSuccess handler.
			_fingerprintDialog?.OnPause();
			_fingerprintDialog?.Dismiss();
			_fingerprintDialog = null;
			base.OnPause();
		}

		public override void OnDestroy()
		{
			ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
			ViewModel.OnDataLoaded -= ViewModel_OnDataLoaded;
			if (ViewModel.CloseView != null)
				ViewModel.CloseView -= OnViewClosed;
			if (ViewModel.OnSuccessAuth != null)
				ViewModel.OnSuccessAuth -= OnSuccessAuth;
			if (ViewModel.DroidFinishActivity != null)
				ViewModel.DroidFinishActivity -= OnViewClosed;
			ViewModel.OnLogoutConfirmed -= ViewModelOnOnLogoutConfirmed;
			base.OnDestroy();
		}

		public override bool OnBackPressed()
		{
			// Back first closes the permission popup, if it is showing.
			if (ViewModel.IsPermissionBlockingPopupVisible && ViewModel.ComposedPermissionDecor != null)
			{
				ViewModel.HideRequirePermDialogCommand.Execute(null);
				return true;
			}

			// Trace: the first press makes the count 1 and restarts the timer. A second press
			// within 1200 ms makes it 2 and calls CloseApp, and the restarted timer then only
			// resets the count. Without a second press, the timer sees 1 and calls GoBack.
			if (ViewModel.CanSkip)
			{
				_goBackClicks++;
				if (_goBackClicks == 2)
				{
					_savemeTime.Stop();
					CloseApp();
				}
				_savemeTime.Stop();
				_savemeTime.Start();
			}
			else
			{
				// When skipping is not allowed, back sends the user to the home screen. Every
				// branch returns true.
				var homeIntent = new Intent(Intent.ActionMain);
				homeIntent.AddCategory(Intent.CategoryHome);
				homeIntent.SetFlags(ActivityFlags.NewTask);
				StartActivity(homeIntent);
			}
			return true;
		}

		private void InitControls(View view)
		{
			if (ParentActivity != null)
			{
				// The vibrator is obtained only when a parent activity exists; the digit and
				// backspace handlers use it.
				_vibrator = (Vibrator)ParentActivity.GetSystemService("vibrator");
			}
			if (_fingerPrintButton != null)
			{
				_fingerPrintButton.Click += OnFingerprintAuth;
			}
			SetButtons(view);
			// AutoReset false makes the timer fire once per Start.
			_savemeTime = new Timer { AutoReset = false, Interval = 1200.0 };
			// Elapsed is raised on a thread-pool thread, not the UI thread.
			_savemeTime.Elapsed += (sender, e) =>
		   {
			   if (_goBackClicks == 1)
			   {
				   GoBack();
			   }
			   _savemeTime.Stop();
			   _goBackClicks = 0;
		   };
		}

		private void OpenFingerprintDialog()
		{
			if (_fingerprintDialog == null)
			{
				_fingerprintDialog = new FingerprintDialog();
				_fingerprintDialog.OnSuccess += str =>
				{
					// A null result is ignored. Otherwise the scan enables fingerprint use and
					// fills the PIN.
					if (str != null)
					{
						Settings.AndroidUseFingerPrint = true;
						ViewModel.Pin = str;
					}
				};
			}

			try
			{
				// The IsVisible check keeps a second tap from showing the dialog twice; exceptions
				// from Show are only traced.
				if (!_fingerprintDialog.IsVisible)
				{
					_fingerprintDialog.Show(ParentActivity.SupportFragmentManager, FingerPrintDialog);
				}
			}
			catch (System.Exception ex)
			{
				Mvx.Trace(ex.Message + " " + ex.StackTrace);
			}
		}

		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Avatar":
					{
						LoadAvatarPic();
						break;
					}
				case "Pin1":
					{
						_backSpace2.Enabled = ViewModel.Pin.Length > 0;
						// Caps the PIN at four characters, for example "12345" becomes "1234".
						if (ViewModel.Pin.Length > 4)
						{
							ViewModel.Pin = ViewModel.Pin.Substring(0, 4);
						}
						break;
					}
				case "Pin2":
					{
						// Backspace is disabled whenever the PIN is empty.
						_backSpace2.Enabled = ViewModel.Pin.Length > 0;
						break;
					}
				case "IsBusy":
					{
						// Orientation is locked while the ViewModel is busy and returns to the
						// sensor afterwards.
						ParentActivity.RequestedOrientation = ViewModel.IsBusy ? ScreenOrientation.Locked : ScreenOrientation.Sensor;
						break;
					}
			}
		}

		void SetButtons(View view)
		{
			view.FindViewById<ImageButton>(Resource.Id.backSpace2).Click += BtnBckSpc_Click;
			var digit1 = view.FindViewById<Button>(Resource.Id.digit1);
			var digit2 = view.FindViewById<Button>(Resource.Id.digit2);
			var digit3 = view.FindViewById<Button>(Resource.Id.digit3);
			var digit4 = view.FindViewById<Button>(Resource.Id.digit4);
			var digit5 = view.FindViewById<Button>(Resource.Id.digit5);
			var digit6 = view.FindViewById<Button>(Resource.Id.digit6);
			var digit7 = view.FindViewById<Button>(Resource.Id.digit7);
			var digit8 = view.FindViewById<Button>(Resource.Id.digit8);
			var digit9 = view.FindViewById<Button>(Resource.Id.digit9);
			var digit0 = view.FindViewById<Button>(Resource.Id.digit0);

			InitButton(digit1, 1);
			InitButton(digit2, 2);
			InitButton(digit3, 3);
			InitButton(digit4, 4);
			InitButton(digit5, 5);
			InitButton(digit6, 6);
			InitButton(digit7, 7);
			InitButton(digit8, 8);
			InitButton(digit9, 9);
			InitButton(digit0, 0);
		}

		private void InitButton(Button btn, int digit)
		{
			// The Tag holds the digit, which Digit_Click appends as text.
			btn.Tag = digit;
			btn.Click += Digit_Click;
		}

		private void BtnBckSpc_Click(object sender, EventArgs e)
		{
			if (_vibrator.HasVibrator)
			{
				_vibrator.Vibrate(20);
			}
			// Removes the last character, for example "123" becomes "12".
			ViewModel.Pin = ViewModel.Pin.Substring(0, ViewModel.Pin.Length - 1);
		}

		private void Digit_Click(object sender, EventArgs e)
		{
			var template = ((Button)sender).Tag;
			if (_vibrator.HasVibrator)
			{
				_vibrator.Vibrate(20);
			}
			// Appending the Tag's text form, for example "12" plus tag 5, gives "125".
			ViewModel.Pin = ViewModel.Pin + template;
		}

		private void CloseApp()
		{
			var homeIntent = new Intent(Intent.ActionMain);
			homeIntent.AddCategory(Intent.CategoryHome);
			// Unlike the non-skip back path, the home intent here is started with no flags.
			homeIntent.SetFlags(0);
			StartActivity(homeIntent);
		}

		private void GoBack()
		{
			if (ViewModel != null && ViewModel.CanGoBack)
			{
				ViewModel.GoBackCommand.Execute();
			}
		}

		public override void SetTransitionAnimation(Android.Support.V4.App.FragmentTransaction ft)
		{
			// Sets enter, exit and pop-exit animations by raw resource id, with no pop-enter
			// animation (0).
			ft.SetCustomAnimations(2131034138, 2131034136, 0, 2131034143);
		}
	}
}
