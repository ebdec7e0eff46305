/*
 * Shows the PIN entry screen. An on-screen ten-digit keypad and a backspace button build
 * ViewModel.Pin, while view model events decide what happens after login, close and logout.
 * OnViewModelSet subscribes to five view model events, and OnDestroy removes them. On start,
 * fingerprint login is offered only when a PIN is stored and every fingerprint setting is present.
 * A successful scan writes its result into Pin, the same property the keypad fills. Back presses
 * are counted against a one-shot 1.2-second timer to tell a single press (go back) from a double
 * press (go to the home screen).
 */
using System;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware.Fingerprints;
using Android.OS;
using Android.Renderscripts;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Hardware.Fingerprint;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Dialogs;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using static SolnoLor.Common.MetrikaEvents;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using ModernHttpClient;
using MvvmCross.Platform;

namespace SolnoLor.Business.Droid.Views.Authorization
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(UserPincodeViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.authorization.UserPincodeView")]
    public class UserPincodeView : BusyCapableMvxFragment<UserPincodeViewModel>
    {        
        public override bool ToolbarVisible => false;

        /// <summary>
        /// Created in InitControls as a one-shot 1200 ms timer that closes the window for counting
        /// back presses. _goBackClicks counts the presses in that window and is reset to 0 when the
        /// timer elapses.
        /// </summary>
        private System.Timers.Timer _savemeTime;
        private int _goBackClicks;
        private Vibrator _vibrator;
        private WebView _wv;
        /// <summary>
        /// Starts as the circular border drawable. The callback given to
        /// GlideSavingPlaceholderTarget stores whatever drawable it receives here, and each later
        /// LoadAvatarPic call uses the current value as its placeholder.
        /// </summary>
        private Drawable placeholder = ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.user_photo_circle_border);

        /// <summary>
        /// These fields are filled from the inflated layout by Cheeseknife.Bind in OnCreateView, so
        /// they cannot be used before that call.
        /// </summary>
        [BindView(Resource.Id.fingerprint_button)]
        private ImageButton _fingerPrintButton;
        [BindView(Resource.Id.pin_text_2)]
        private TextView _pinText2;
        [BindView(Resource.Id.pin_text_1)]
        private TextView _pinText1;
        [BindView(Resource.Id.back_space_pin_2)]
        private ImageButton _backSpace2;
        [BindView(Resource.Id.iv_user_photo_pincode)]
        private ImageView _userPhotoProfile;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // The base view is discarded and replaced by the bound PIN layout. Bind must run on
            // this new view before the fonts are set, because the pin text fields come from it.
            view = this.BindingInflate(Resource.Layout.view_pincode, null);
            Cheeseknife.Bind(this, view);
            
            var keyboardTextView = view.FindViewById<TextView>(Resource.Id.keyboard_text);
            var keyboardWarningTextView = view.FindViewById<TextView>(Resource.Id.keyboard_warning_text);

            _pinText1.ChangeStandartFont("fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);
            _pinText2.ChangeStandartFont("fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);
            keyboardTextView.ChangeStandartFont("fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);
            keyboardWarningTextView.ChangeStandartFont("fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);

            // Keeps the system keyboard hidden, since digits come from the on-screen keypad.
            ParentActivity?.Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);

            // Wires the keypad and the fingerprint button and creates the back-press timer.
            // OnBackPressed needs this timer to exist.
            InitControls(view);

            LoadAvatarPic();

            return view;
        }

        /// <summary>
        /// Runs on the view model's OnSuccessAuth event. The PIN is encrypted and the migration
        /// flag is set only when a sensor is available and Pin has exactly 4 characters. OnStart
        /// requires that flag before it offers fingerprint login, so a 3-character PIN or a device
        /// without a sensor leaves fingerprint login off.
        /// </summary>
        private void OnSuccessAuth()
        {
            if (FingerprintUiHelper.IsSensorAvialable(ParentActivity))
            {
                if (ViewModel.Pin?.Length == 4)
                {
                    var fingerprintUiHelper = new FingerprintUiHelper(ParentActivity);
                    // Initialize runs before Encrypt, so the helper is set up before it stores the
                    // encrypted PIN.
                    fingerprintUiHelper.Initialize();

                    fingerprintUiHelper.Encrypt(ViewModel.Pin);

                    Settings.MigrationToSharedKeyChainCompleted_Business = true;
                }
            }
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            ViewModel.CloseView += OnViewClosed;
            ViewModel.OnSuccessAuth += OnSuccessAuth;
            ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
            ViewModel.OnLogoutConfirmed += ViewModelOnOnLogoutConfirmed;
        }

        /// <summary>
        /// Finishes the current root activity and clears the shared reference, so nothing later
        /// finishes or reuses that activity again.
        /// </summary>
        private void ViewModelOnOnLogoutConfirmed(object sender, bool e)
        {
            AppCondition.Instance.CurrentRootActivity?.Finish();
            AppCondition.Instance.CurrentRootActivity = null;
        }

        /// <summary>
        /// Acts only when the unauthorized host is the current activity. It finishes that host and
        /// starts RootView with the BroughtToFront flag.
        /// </summary>
        private void OnViewClosed()
        {
            if (AppCondition.Instance.CurrentActivity is UnauthorizedHostActivity)
            {
                AppCondition.Instance.CurrentActivity.Finish();
                var intent = new Intent(ParentActivity, typeof(RootView));
                intent.SetFlags(ActivityFlags.BroughtToFront);
                ParentActivity.StartActivity(intent);
            }
        }

        public void ViewModel_OnDataLoaded(object sender, EventArgs e)
        {
            LoadAvatarPic();
        }

        /// <summary>
        /// Returns early when no PIN is stored, leaving the fingerprint button as the layout set
        /// it. Otherwise the button is shown or hidden. For example, if every setting is present
        /// but an old access token exists, the button is hidden and no dialog opens.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            if (Settings.UserPincode.IsNullOrEmpty())
                return;

            var fingerprintAuthAvailable = Settings.MigrationToSharedKeyChainCompleted_Business &&
                                            FingerprintUiHelper.IsSensorAvialable(ParentActivity) &&
                                            Settings.UserPincodeFingerPrint.HasValue() &&
                                            Settings.CipherSettings.HasValue() &&
                                            string.IsNullOrWhiteSpace(Settings.GetOldAccessToken());

            _fingerPrintButton.SetBooleanVisibility(fingerprintAuthAvailable);

            // Beyond fingerprintAuthAvailable, the only new condition here is
            // AndroidUseFingerPrint. OpenFingerprintDialog sets it true after a successful scan,
            // so the dialog opens automatically only once fingerprint login has succeeded.
            if (fingerprintAuthAvailable && Settings.AndroidUseFingerPrint && Settings.UserPincodeFingerPrint.HasValue() && Settings.CipherSettings.HasValue() && Settings.MigrationToSharedKeyChainCompleted_Business)
            {
                OnFingerprintAuth(this, new EventArgs());
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (_wv != null)
            {
                _wv.Settings.JavaScriptEnabled = true;
                _wv.SetWebViewClient(new WebViewClient());
                _wv.LoadUrl($"{RequestUrls.BetaPortalUrl}?_embedded_form_=&extId=10000569524&mnemonic=10000012465");
            }
        }

        /// <summary>
        /// Serves both the fingerprint button click and the automatic call from OnStart. It does
        /// nothing without a parent activity or when the storage permission is refused.
        /// </summary>
        private async void OnFingerprintAuth(object sender, EventArgs e)
        {
            if (ParentActivity == null)
                return;

            var res = await ParentActivity.RequestPermissionsAsync(11, new string[] { Android.Manifest.Permission.ReadExternalStorage }, "Необходимо доступ к хранилищу");

            if (!res.Success) return;

            OpenFingerprintDialog();
        }

        /// <summary>
        /// Removes the handlers added in OnViewModelSet so the view model stops calling into this
        /// destroyed fragment.
        /// </summary>
        public override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            ViewModel.OnDataLoaded -= ViewModel_OnDataLoaded;
            if (ViewModel.CloseView != null)
                ViewModel.CloseView -= OnViewClosed;
            if (ViewModel.OnSuccessAuth != null)
                ViewModel.OnSuccessAuth -= OnSuccessAuth;
            ViewModel.OnLogoutConfirmed -= ViewModelOnOnLogoutConfirmed;
            base.OnDestroy();
        }

        /// <summary>
        /// When CanSkip is true, the first press starts the timer, and if the timer elapses with
        /// the count at 1, GoBack runs. A second press within 1.2 s calls CloseApp, then restarts
        /// the timer; when it elapses with the count at 2, only the count is reset. When CanSkip is
        /// false, every press goes to the home screen. Returning true marks the press as handled.
        /// </summary>
        public override bool OnBackPressed()
        {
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
                var startMain = new Intent(Intent.ActionMain);
                startMain.AddCategory(Intent.CategoryHome);
                startMain.SetFlags(ActivityFlags.NewTask);
                StartActivity(startMain);
            }
            return true;
        }

        private void InitControls(View view)
        {
            // Supplies 20 ms vibration feedback on every digit and backspace press.
            _vibrator = (Vibrator)ParentActivity?.GetSystemService(Context.VibratorService);

            if (_fingerPrintButton != null)
                _fingerPrintButton.Click += OnFingerprintAuth;
            
            SetButtons(view);
            // AutoReset false makes the timer fire once per Start, and OnBackPressed restarts it
            // on each press.
            _savemeTime = new System.Timers.Timer
            {
                AutoReset = false,
                Interval = 1200d,
            };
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

        /// <summary>
        /// Tag under which the fingerprint dialog is added to the fragment manager.
        /// </summary>
        public const string FingerPrintDialog = "fingerprintDialog";

        /// <summary>
        /// A null result from the dialog is ignored. A non-null result reports a metrics event,
        /// turns on automatic fingerprint login, and assigns the string to Pin.
        /// </summary>
        private void OpenFingerprintDialog()
        {
            var fingerPrintDialog = new FingerprintDialog();
            fingerPrintDialog.OnSuccess += str =>
            {
                if (str != null)
                {
                    // Builds a one-pair JSON object from two Params constants, and the doubled
                    // braces in the interpolated string produce the literal { and }.
                    var args = $"{{\"{Params.AnotherAuth}\":\"{Params.FingerprintSucceedAuth}\"}}";
                    Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.Authorization, args);
                    Settings.AndroidUseFingerPrint = true;
                    ViewModel.Pin = str;
                }
            };
            fingerPrintDialog.Show(ParentActivity.SupportFragmentManager, FingerPrintDialog);
        }
        
        /// <summary>
        /// When IsBusy changes, orientation is locked while busy and returns to sensor rotation
        /// afterwards. Changes to Pin1 or Pin2 enable backspace only when Pin is not empty. On a
        /// Pin1 change, a Pin longer than 4 characters is cut to its first four, so "12345" becomes
        /// "1234".
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.IsBusy):
                    ParentActivity.RequestedOrientation = ViewModel.IsBusy ? ScreenOrientation.Locked : ScreenOrientation.Sensor;
                    break;
                case nameof(ViewModel.Pin1):
                    _backSpace2.Enabled = ViewModel.Pin.Length > 0;

                    if (ViewModel.Pin.Length > 4)
                    {
                        ViewModel.Pin = ViewModel.Pin.Substring(0, 4);
                    }
                    break;
                case nameof(ViewModel.Pin2):
                    _backSpace2.Enabled = ViewModel.Pin.Length > 0;
                    break;
            }
        }

        /// <summary>
        /// The signature is built from the current millisecond (0–999), so Glide usually sees a new
        /// cache key and refetches the avatar instead of serving it from cache.
        /// </summary>
        private void LoadAvatarPic()
        {
            Com.Bumptech.Glide.Glide.With(_userPhotoProfile.Context).Load(Android.Net.Uri.Parse(Settings.AvatarUrl)).Placeholder(placeholder).Signature(new Com.Bumptech.Glide.Signature.StringSignature(DateTime.Now.Millisecond.ToString())).Into(
                new GlideSavingPlaceholderTarget(_userPhotoProfile,
                (draw) => placeholder = draw)
                );
        }

        /// <summary>
        /// Wires the backspace button and all ten digit buttons. Each digit button's Tag carries
        /// its digit for Digit_Click.
        /// </summary>
        private void SetButtons(View view)
        {
            view.FindViewById<ImageButton>(Resource.Id.back_space_pin_2).Click += BtnBckSpc_Click;
            var _btn1 = view.FindViewById<Button>(Resource.Id.digit_1);
            var _btn2 = view.FindViewById<Button>(Resource.Id.digit_2);
            var _btn3 = view.FindViewById<Button>(Resource.Id.digit_3);
            var _btn4 = view.FindViewById<Button>(Resource.Id.digit_4);
            var _btn5 = view.FindViewById<Button>(Resource.Id.digit_5);
            var _btn6 = view.FindViewById<Button>(Resource.Id.digit_6);
            var _btn7 = view.FindViewById<Button>(Resource.Id.digit_7);
            var _btn8 = view.FindViewById<Button>(Resource.Id.digit_8);
            var _btn9 = view.FindViewById<Button>(Resource.Id.digit_9);
            var _btn0 = view.FindViewById<Button>(Resource.Id.digit_0);

            InitButton(_btn1, 1);
            InitButton(_btn2, 2);
            InitButton(_btn3, 3);
            InitButton(_btn4, 4);
            InitButton(_btn5, 5);
            InitButton(_btn6, 6);
            InitButton(_btn7, 7);
            InitButton(_btn8, 8);
            InitButton(_btn9, 9);
            InitButton(_btn0, 0);
        }

        private void InitButton(Button btn, int digit)
        {
            btn.Tag = digit;
            btn.Click += Digit_Click;
        }

        /// <summary>
        /// Vibrates even when Pin is empty, then drops the last character, so "123" becomes "12".
        /// An empty Pin is left unchanged.
        /// </summary>
        private void BtnBckSpc_Click(object sender, EventArgs e)
        {
            if (_vibrator.HasVibrator)
                _vibrator.Vibrate(20);

            if (string.IsNullOrEmpty(ViewModel.Pin))
                return;

            ViewModel.Pin = ViewModel.Pin.Substring(0, ViewModel.Pin.Length - 1);
        }

        /// <summary>
        /// Requests both storage permissions before every digit, and a refusal drops the tapped
        /// digit. When granted, the Tag's digit is appended, so Pin "12" plus a tap on 7 gives
        /// "127". Feedback vibration happens only after permission is granted.
        /// </summary>
        private async void Digit_Click(object sender, EventArgs e)
        {
            var res = await ParentActivity.RequestPermissionsAsync(11,
                new string[]
                {
                    Android.Manifest.Permission.ReadExternalStorage,
                    Android.Manifest.Permission.WriteExternalStorage
                }, "Необходим доступ к хранилищу");

            if (!res.Success) return;

            var txt = (sender as Button).Tag;

            if (_vibrator.HasVibrator)
                _vibrator.Vibrate(20);

            ViewModel.Pin += txt.ToString();
        }

        /// <summary>
        /// Starts the home-screen intent with all flags cleared. This activity is not finished.
        /// </summary>
        private void CloseApp()
        {
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            intent.SetFlags(0);
            StartActivity(intent);
        }

        /// <summary>
        /// Does nothing when there is no view model or CanGoBack is false.
        /// </summary>
        private void GoBack()
        {
            if (ViewModel != null && ViewModel.CanGoBack)
            {
                ViewModel.GoBackCommand.Execute(null);
            }
        }

        /// <summary>
        /// Fades the fragment in and out. The 0 in the pop-enter slot means no animation when it
        /// returns from the back stack.
        /// </summary>
        public override void SetTransitionAnimation(FragmentTransaction ft) => ft.SetCustomAnimations(Resource.Animation.pincode_fadein, Resource.Animation.pincode_fadeout, 0, Resource.Animation.pincode_fadeout);
    }
}
