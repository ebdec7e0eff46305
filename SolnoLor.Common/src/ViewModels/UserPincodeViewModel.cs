/*
 * Drives the PIN screen shown after login. A user with no stored PIN types a four-digit PIN twice,
 * and its salted hash is saved. A user with a stored PIN types it once, and it is checked against
 * that hash. Both paths meet in RefreshCheckState, which reads the PIN check state and the server
 * authorization state. It then either calls TryToAuthorize to ping, attach and refresh the access
 * token, or calls AfterSuccessfulAuth to register push tokens, rebuild informers and open the root
 * screen. Activated resets both states each time the screen is shown, unless an Android
 * authorization is still running.
 */
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Newtonsoft.Json;
using Plugin.Permissions.Abstractions;
using SolnoLor.Common.Clients;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Pushes;
using SolnoLor.Entities.Security;
using SolnoLor.SAL;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Utilities.TargetPlatform;
using System;
using System.Windows.Input;
using SolnoLor.Common.Services;
using System.Threading.Tasks;
using System.Linq;

namespace SolnoLor.Common.ViewModels
{
	public class UserPincodeViewModel : BusyCapableViewModel
	{
		/// <summary>
		/// Set at the start of TryToAuthorize and cleared by RefreshCheckState or the revoke and
		/// exception paths. On Android it stops Activated from resetting the states while a request
		/// is in flight.
		/// </summary>
		private bool _authInProcess;
		private const int MAX_ATTEMPTS = 3;
		protected readonly IAuthorizationVALNOZOContentProvider _authorizationVALNOZOContentProvider;
		private readonly ITargetPlatform _targetPlatform;

		private MvxCommand _abortEnterCommand;
		/// <summary>
		/// Server-side authorization progress; RefreshCheckState switches on it only after the PIN
		/// check has succeeded.
		/// </summary>
		protected CheckState _authorizeCheckState;
		private bool _completePinSetting;
		/// <summary>
		/// Wrong entries in check mode. The Pin setter compares it with 2, so the third wrong PIN
		/// clears auth data.
		/// </summary>
		private int _currentAttemp;
		/// <summary>
		/// PIN typed in the first setup entry, compared with the second entry.
		/// </summary>
		private string _firstEnteredPin;
		private InputStates _inputState;
		private bool _isEnteredCodeNotValid;
		private bool _isRefreshCall;
		private bool _isShowBuysScreen;
		private string _pin;
		/// <summary>
		/// Becomes Succes when a PIN is confirmed or matched; until then RefreshCheckState does
		/// nothing.
		/// </summary>
		private CheckState _pinCodeCheckState;

		private IPushDataService _pushService;
		private MvxCommand _resetPinCodeCommand;
        private IProfileContentProvider _profileContentProvider;
		protected string _avatar;
		private bool avatarBlockVisible = true;
        /// <summary>
        /// Longer values are ignored by the Pin setter, and reaching this length triggers
        /// evaluation for the current mode.
        /// </summary>
        public readonly int MaxPinLengt = 4;

        public event EventHandler<bool> OnLogoutConfirmed;
		public Action DroidFinishActivity { get; set; }

		/// <summary>
		/// True on Android until a subscription has set the Firebase flag, which forces a
		/// resubscribe even when pushes are already enabled.
		/// </summary>
		private bool NeedSendFirebaseToken =>
			_targetPlatform.IsAndroidPlatform()
			&& !Settings.IsFirebasePushEnabled;

		/// <summary>
		/// Same rule for sending the token to the VALNOZO endpoint.
		/// </summary>
		private bool NeedSendFirebaseTokenValnozo =>
			_targetPlatform.IsAndroidPlatform()
			&& !Settings.IsFirebaseVALNOZOPushTokenSent;

		public UserPincodeViewModel(IAuthorizationVALNOZOContentProvider authenticationContentProvider,
									ITargetPlatform targetPlatform,
									IProfileContentProvider profileContentProvider,
									IPushDataService pushDataService)
		{
			_targetPlatform = targetPlatform;
			_authorizationVALNOZOContentProvider = authenticationContentProvider;
            _profileContentProvider = profileContentProvider;
            _pushService = pushDataService;

            IsShowBuysScreen = false;
			_pinCodeCheckState = CheckState.Unknown;
			_authorizeCheckState = CheckState.Unknown;

            
            // The mode depends on whether a PIN hash is stored. With none, the user is setting up
            // a PIN, so authorization counts as done and RefreshCheckState goes straight to
            // AfterSuccessfulAuth. With one, the PIN must be checked and going back is blocked.
            if (string.IsNullOrEmpty(Settings.UserPincode))
            {
                CanSkip = true;
                _inputState = InputStates.InitialInput;
                _authorizeCheckState = CheckState.Succes;
            }
            else
            {
                CanSkip = false;
                _inputState = InputStates.CheckInput;
                CanGoBack = false;
            }

			_currentAttemp = 0;

			Initialize(_inputState);
            
			// Bindings set from the async paths below then raise their notifications on the UI
			// thread.
			ShouldAlwaysRaiseInpcOnUserInterfaceThread(true);
		}

		/// <summary>
		/// Digits of the first and second entry, exposed apart from Pin so each entry is its own
		/// bindable value.
		/// </summary>
		private string _pin1 = string.Empty;
		private string _pin2 = string.Empty;

		public CheckState PinCodeCheckState
		{
			get => _pinCodeCheckState;
			set
			{
				_pinCodeCheckState = value;
				RaisePropertyChanged(() => PinCodeCheckState);
			}
		}

		public bool IsRefreshCall => _isRefreshCall;

		public bool IsSecondInput => _inputState == InputStates.SecondInput;

		public bool IsInitialInput => _inputState == InputStates.InitialInput;

		public bool IsCheckInput => _inputState == InputStates.CheckInput;

		/// <summary>
		/// Reset is offered only in check mode and not while a wrong-PIN error is showing.
		/// </summary>
		public bool CanResetPinCode => !IsEnteredCodeNotValid && IsCheckInput;

		public bool IsInitialFromWrongSecond => _inputState == InputStates.InitialFromWrongSecond;

		public virtual string Avatar
		{
			// An empty field falls back to the avatar URL saved in settings, so a value stored
			// earlier still shows.
			get => string.IsNullOrEmpty(_avatar) ? Settings.AvatarUrl : _avatar;
			set
			{
				_avatar = value;
				Settings.AvatarUrl = _avatar;
				RaisePropertyChanged(() => Avatar);
				RaisePropertyChanged(() => AvatarTextFormated);
			}
		}

		public virtual string AvatarTextFormated
		{
			get
			{
				// The greeting with the first name is used whenever any avatar is known. Otherwise
				// the text depends on platform, and Android has its own string.
				if (!string.IsNullOrEmpty(Settings.AvatarUrl) || !string.IsNullOrEmpty(_avatar))
				{
					return string.Format(StringResources.UserPincode_AvatarTextFormat, Settings.FirstName);
				}
				if (_targetPlatform.Platform != SolnoLor.Utilities.TargetPlatform.Platform.Droid)
				{
					return StringResources.UserPincode_NoAvatarText;
				}
				return StringResources.UserPincode_NoAvatarText_Droid;
			}
		}

		public bool AvatarBlockVisible
		{
			get => avatarBlockVisible;
			set
			{
				avatarBlockVisible = value;
				RaisePropertyChanged(() => AvatarBlockVisible);
			}
		}

		public ICommand ResetPinCodeCommand
		{
			get
			{
				// Reset and abort both clear auth data and open login; each command is created
				// once on first read.
				_resetPinCodeCommand = _resetPinCodeCommand ?? new MvxCommand(ExitToLoginAndClearAuthData);
				return _resetPinCodeCommand;
			}
		}

		public ICommand AbortEnterCommand
		{
			get
			{
				_abortEnterCommand = _abortEnterCommand ?? new MvxCommand(ExitToLoginAndClearAuthData);
				return _abortEnterCommand;
			}
		}

		public string WrongPinErrorText
		{
			get
			{
				// During the second entry a separate resource is used; every other mode gets the
				// generic invalid-code text.
				if (State == InputStates.SecondInput)
				{
					return StringResources.UserPincode_WrongSecond;
				}
				return StringResources.NotValidCode;
			}
		}

		public string Pin
		{
			get { return _pin; }

			set
			{
				// The same value again, or a value over four characters, is dropped without
				// raising a change.
				if (value == _pin)
					return;

				if (value.Length > MaxPinLengt)
					return;

				_pin = value;

				// The value is mirrored into Pin2 during the second entry and into Pin1 otherwise.
				if (_inputState == InputStates.SecondInput)
				{
					Pin2 = value;
				}
				else
				{
					Pin1 = value;
				}

				IsEnteredCodeNotValid = false;

                // Only a full four-character value is evaluated; shorter values just update the
                // mirrors.
                if (_pin.Length >= MaxPinLengt)
				{
					Settings.Pincode = _pin;
					switch (_inputState)
					{
						// InitialFromWrongSecond has no case of its own and lands here through
						// default, so setup starts over. Example: "1234" then "1235" mismatch; the
						// next "5678" becomes the new first entry and the mode moves to
						// SecondInput.
						case InputStates.InitialInput:
						default:
							{
								_firstEnteredPin = _pin;
								ReportMetricaEvent(MetrikaEvents.PinOne);
								_pin = string.Empty;
								Initialize(InputStates.SecondInput);
							}
							break;

						case InputStates.SecondInput:
							{
								// On a match the salted hash is stored and the temporary login
								// token is promoted to the access token. The entry time is
								// recorded under "pincode_entered" and RefreshCheckState runs.
								// Authorization was marked Succes when no PIN was stored, so that
								// call leads to AfterSuccessfulAuth.
								if (value == _firstEnteredPin)
								{
									ReportMetricaEvent(MetrikaEvents.PinTwo);
									Settings.UserPincode = GetPinHash(value);
									CompletePinSetting = true;
									PinCodeCheckState = CheckState.Succes;
                                    Settings.AccessToken = Settings.TempAccessToken;
                                    Settings.TempAccessToken = null;
									Mvx.Resolve<ICommonObjectsService>().SetObjectWithKey("pincode_entered", DateTime.Now);

									RefreshCheckState();
									SuccessfulAuth();
								}
								else
								{
									// On a mismatch both entries are wiped and the error flag is
									// set before setup restarts.
									_pin = string.Empty;
									Pin1 = string.Empty;
									Pin2 = string.Empty;
									IsEnteredCodeNotValid = true;
									Initialize(InputStates.InitialFromWrongSecond);
								}
							}
							break;
						case InputStates.CheckInput:
							{
								// On Android the check needs a reachable host. Without one the
								// field is cleared through this setter and the entry is not
								// evaluated.
								if (_targetPlatform.IsAndroidPlatform() && !CheckHostReachability(false, null, "http://ya.ru/", false, "Отсутствует подключение к интернету"))
								{
									Pin = string.Empty;
									return;
								}

								// A stored value equal to the typed PIN is treated as unhashed and
								// is replaced by its salted hash before the comparison below.
								if (value == Settings.UserPincode)
								{
									Settings.UserPincode = GetPinHash(value);
								}

								// A hash with the current salt or with the device vendor id as
								// salt is accepted. Either way the stored value is rewritten with
								// the current salt, so later checks match the first form.
								if (GetPinHash(value) == Settings.UserPincode || GetPinHashOld(value) == Settings.UserPincode)
								{
									// RefreshCheckState then finds authorization Unknown, as set
									// in check mode, and calls TryToAuthorize.
									OnSuccessAuth?.Invoke();
									Settings.UserPincode = GetPinHash(value);
									CompletePinSetting = true;
									PinCodeCheckState = CheckState.Succes;
									RefreshCheckState();
								}
								else
								{
									// The counter starts at 0. The first wrong PIN makes it 1 and
									// the second makes it 2. The third wrong PIN finds 2, takes
									// the else branch and logs out.
									if (_currentAttemp < 2)
									{
										_currentAttemp++;
										IsEnteredCodeNotValid = true;
										_pin = string.Empty;
										Pin1 = string.Empty;
										Initialize(InputStates.CheckInput);
									}
									else
									{
										ExitToLoginAndClearAuthData();
									}
								}
							}
							break;
					}
				}

			    // Raised even when _pin was cleared above, so the view resets its field.
			    RaisePropertyChanged(() => Pin);
			}
		}

		protected virtual void SuccessfulAuth()
		{
			// On Android a migration flag is reset before OnSuccessAuth fires.
			if (_targetPlatform.IsAndroidPlatform())
			{
				Settings.MigrationToSharedKeyChainCompleted_Business = false;
			}
			OnSuccessAuth?.Invoke();
		}

		public string Pin1
		{
			get { return _pin1; }
			set
			{
				_pin1 = value;
				RaisePropertyChanged(() => Pin1);
			}
		}

		public string Pin2
		{
			get { return _pin2; }
			set
			{
				_pin2 = value;
				RaisePropertyChanged(() => Pin2);
			}
		}

		public InputStates State
		{
			get { return _inputState; }

			set
			{
				// Changing the mode raises every property derived from it, so titles and mode
				// flags stay in step.
				_inputState = value;
				RaisePropertyChanged(() => State);
				RaisePropertyChanged(() => PageTitle);
				RaisePropertyChanged(() => EnterPincodeTitle);
				RaisePropertyChanged(() => EnterPincodeTitleWp);
				RaisePropertyChanged(() => IsInitialInput);
				RaisePropertyChanged(() => IsSecondInput);
				RaisePropertyChanged(() => IsCheckInput);
				RaisePropertyChanged(() => CanResetPinCode);
				RaisePropertyChanged(() => IsInitialFromWrongSecond);
				RaisePropertyChanged(() => EnterPincodeTitleAndroid);
			}
		}

		public bool IsEnteredCodeNotValid
		{
			get { return _isEnteredCodeNotValid; }
			set
			{
				// The error text, reset availability and Android title all depend on this flag and
				// are raised with it.
				_isEnteredCodeNotValid = value;
				RaisePropertyChanged(() => IsEnteredCodeNotValid);
				RaisePropertyChanged(() => WrongPinErrorText);
				RaisePropertyChanged(() => CanResetPinCode);
				RaisePropertyChanged(() => EnterPincodeTitleAndroid);
			}
		}

		public bool IsShowBuysScreen
		{
			get { return _isShowBuysScreen; }
			set
			{
				_isShowBuysScreen = value;
				RaisePropertyChanged(() => IsShowBuysScreen);
			}
		}

		public bool CompletePinSetting
		{
			get { return _completePinSetting; }
			set
			{
				_completePinSetting = value;
				RaisePropertyChanged(() => CompletePinSetting);
			}
		}

		public override string PageTitle => StringResources.EnterUserPincode2;

		public string EnterPincodeTitle
		{
			get
			{
				// Only InitialFromWrongSecond gets a distinct title here.
				switch (_inputState)
				{
					case InputStates.InitialInput:
						return StringResources.PleaseEnterUserPincode;

					case InputStates.SecondInput:
						return StringResources.PleaseEnterUserPincode;

					case InputStates.CheckInput:
						return StringResources.PleaseEnterUserPincode;

					case InputStates.InitialFromWrongSecond:
						return StringResources.PleaseEnterUserPincodeWrong;

					default:
						return StringResources.PleaseEnterUserPincode;
				}
			}
		}

		public string EnterPincodeTitleAndroid
		{
			get
			{
				// On Android the error takes priority over the mode, and check mode has its own
				// text.
				if (IsEnteredCodeNotValid)
				{
					return StringResources.PleaseEnterUserPincodeWrong;
				}
				if (_inputState == InputStates.CheckInput)
				{
					return StringResources.PleaseEnterUserPincode3;
				}
				return StringResources.PleaseEnterUserPincode;
			}
		}

		public string EnterPincodeTitleWp
		{
			get
			{
				switch (_inputState)
				{
					case InputStates.InitialInput:
					case InputStates.SecondInput:
					case InputStates.InitialFromWrongSecond:
						return StringResources.PleaseEnterUserPincode;

					case InputStates.CheckInput:
						return StringResources.PleaseEnterUserPincode3;

					default:
						return StringResources.PleaseEnterUserPincode3;
				}
			}
		}

		public void FingerprintComplete()
		{
			// The field is set directly, bypassing the Pin setter, so no hash comparison or
			// attempt counting runs. The PIN check is marked succeeded before RefreshCheckState.
			_pin = "0000";
			RaisePropertyChanged(() => Pin);
			CompletePinSetting = true;
			PinCodeCheckState = CheckState.Succes;
			RefreshCheckState();
		}

		private void ClearAuthData()
		{
			// Clears stored auth data, notifies logout listeners with true, and zeroes the badge
			// only if a badge plugin is registered.
			Settings.ClearAuthorizationData();
			OnLogoutConfirmed?.Invoke(this, true);
			IBadgePlugin badgePlugin;
			if (Mvx.TryResolve(out badgePlugin))
				badgePlugin.Badge = 0;
        }

		protected void DoRevoke()
		{
			ClearAuthData();
			// Unlike ExitToLoginAndClearAuthData, this passes ForceLogoutArguments(true) to the
			// login screen.
			ShowViewModel<LoginViewModel>(new ForceLogoutArguments(true));
		}

		protected void ExitToLoginAndClearAuthData()
		{
			ClearAuthData();
			ShowViewModel<LoginViewModel>();
		}

		private void ExitToAuthAndClearAuthData()
		{
			ClearAuthData();
			// Used after the VALNOZO token is rejected, sending the user to web auth instead of
			// login.
			ShowViewModel<WebAuthViewModel>();
		}

		public bool AppBlocked
		{
			get
			{
				return Settings.AppBlocked;
			}
			set
			{
				Settings.AppBlocked = value;
				RaisePropertyChanged(() => AppBlocked);
			}
		}

		public override async void Activated()
		{
			base.Activated();
			RaisePropertyChanged(() => AppBlocked);
            // This applies on return to the setup screen while the permission popup is shown and
            // both checks have passed. A granted permission opens the root screen; a refused one
            // reshows the popup and leaves all state untouched.
            if (_inputState == InputStates.SecondInput)
            {
                if (IsPermissionBlockingPopupVisible && ComposedPermissionDecor != null && _pinCodeCheckState == CheckState.Succes && _authorizeCheckState == CheckState.Succes)
                {
                    if (await PermissionsCheckHelper.GetInstance().CheckComposedPermission(ComposedPermissionDecor.Entity))
					{
                        ShowViewModel<RootViewModel>();
					}
					else
					{
                        ShowPermissionBlockingPopup();
                        return;
					}
				}
				
			}
			
			IsShowBuysScreen = false;
			Mvx.Resolve<SolnoLor.Common.Services.ICommonObjectsService>().Clear();
			// The reset below is skipped only on Android while TryToAuthorize runs, so returning
			// to the screen mid-request keeps its result.
			if (!_targetPlatform.IsAndroidPlatform() || !_authInProcess)
			{
				_pinCodeCheckState = CheckState.Unknown;
				_authorizeCheckState = CheckState.Unknown;

				// This parses as (no encrypted, no temporary and no old token) or no oid, and
				// either case clears auth data and opens login.
				if (!Settings.AccessTokenEncrypted.HasValue()
				    && !Settings.TempAccessToken.HasValue()
				    && !Settings.GetOldAccessToken().HasValue()
				    || !Settings.ValnozoOid.HasValue())
				{
					ExitToLoginAndClearAuthData();
				}
				LoadAvatar();

				// Same mode choice as the constructor, repeated so each activation starts with a
				// zero counter and fresh states.
				if (string.IsNullOrEmpty(Settings.UserPincode))
				{
					CanSkip = true;
					_inputState = InputStates.InitialInput;
					_authorizeCheckState = CheckState.Succes;
				}
				else
				{
					CanSkip = false;
					_inputState = InputStates.CheckInput;
					CanGoBack = false;
				}
				_currentAttemp = 0;
				Initialize(_inputState);

				CheckHostReachability(Activated);

				// Clearing through the setters raises change notifications for all three fields.
				Pin = string.Empty;
				Pin1 = string.Empty;
				Pin2 = string.Empty;
			}
		}

		private async void LoadAvatar()
		{
			bool setDefaultAvatar = true;
			AvatarBlockVisible = false;
			// The profile is fetched only during setup, when no PIN is stored, and only when an
			// oid is known.
			if (Settings.ValnozoOid.HasValue() && string.IsNullOrEmpty(Settings.UserPincode))
			{
				var token = string.Empty;
				if (Settings.TempAccessToken.HasValue())
				{
					token = Settings.TempAccessToken;
				}

				// AccessToken is checked second, so it wins over the temporary token when both are
				// set.
				if (Settings.AccessToken.HasValue())
				{
					token = Settings.AccessToken;
				}

				if (!string.IsNullOrEmpty(token))
				{
					// The chosen token is put on the session before the profile request.
					Session.Instance.AccessToken = token;
					var personalData = await _profileContentProvider.GetPersonalData(Settings.ValnozoOid);
					if (personalData?.Data != null)
					{
						var personalDataDecor = new PersonalDataDecor(personalData.Data);
						Settings.FirstName = personalDataDecor.FirstName;
						Avatar = personalDataDecor?.Avatar;
						setDefaultAvatar = false;
					}
					else
					{
						// A missing profile clears the name and avatar; through the Avatar setter
						// this also blanks the saved avatar URL.
						Settings.FirstName = string.Empty;
						Avatar = string.Empty;
					}
				}
			}

			// When no profile was applied, Avatar is raised anyway so the view reads the settings
			// fallback. The block stays hidden for the whole load.
			if (setDefaultAvatar) RaisePropertyChanged(() => Avatar);
			AvatarBlockVisible = true;
		}

	    public override async void ViewLoaded()
        {
            base.ViewLoaded();

            HideIndicator();
        }

        public override async void ViewCreated()
        {
            base.ViewCreated();
            
            if (!Settings.ShowBanners)
            {
                // Popup banners are checked only when the ShowBanners setting is off, and their
                // result sets the blocked flag in settings.
                AppBlocked = await BannersContainer.CheckPopupBannersV2();
            }
        }

		protected override void DoGoBackCommand()
		{
            // Back first dismisses a visible permission dialog; otherwise it logs out to login.
            if (IsPermissionBlockingPopupVisible && ComposedPermissionDecor != null)
            {
                HideRequirePermDialogCommand.Execute(null);
                return;
            }
            else
            {
                ExitToLoginAndClearAuthData();
            }
		}

		protected override void DoSkipCommand()
		{
            
        }

		public void Init(bool isRefreshCall)
		{
			// A refresh call makes AfterSuccessfulAuth close this view instead of opening the root
			// screen.
			_isRefreshCall = isRefreshCall;
		}

		private void Initialize(InputStates state)
		{
			State = state;
		}

		private string GetPinHash(string pin)
		{
			try
			{
				// The salt comes from settings, and any exception yields an empty string instead
				// of propagating.
				return CryptoHelper.GetSaltedHash(pin, Settings.PincodeAddition);
			}
			catch
			{
				return string.Empty;
			}
		}

		private string GetPinHashOld(string pin)
		{
			try
			{
				// The older scheme salts with the device vendor id; it serves only as a fallback
				// in check mode.
				var deviceService = Mvx.Resolve<IDeviceService>();
				return CryptoHelper.GetSaltedHash(pin, deviceService.VendorId);
			}
			catch
			{
				return string.Empty;
			}
		}

		private async Task TryToAuthorize()
		{

			_authInProcess = true;
			try
			{
				if (CheckHostReachability(false, null, "http://ya.ru/", false, "Отсутствует подключение к интернету"))
				{
					ShowIndicator(StringResources.Loading);
					Mvx.Resolve<ICommonObjectsService>().SetObjectWithKey("pincode_entered", DateTime.Now);
					Session.Instance.AccessToken = Settings.AccessToken;

					// Errors with these codes move to the next step instead of being shown as
					// failures.
					var processingErrors = new[] {"404", "403"};

					// A null result or any other error shows an alert. A 403 or 404 leads to an
					// attach request, and an attach also failing with 403 or 404 revokes and
					// forces logout. Success of either step continues to the token refresh.
					var pingResult = await _authorizationVALNOZOContentProvider.PingRequest(Settings.EntToken);
					var showError = false;

					if (pingResult == null || pingResult.HasError && !processingErrors.Contains(pingResult.Error.Code))
					{
						showError = true;
					}
					else if (pingResult.HasError)
					{
						var attachResult =
							await _authorizationVALNOZOContentProvider.AttachEntRequest(Settings.EntToken);

						if (attachResult == null || attachResult.HasError && !processingErrors.Contains(attachResult.Error.Code))
							showError = true;
						else if (attachResult.HasError)
						{
							DoRevoke();

							_authInProcess = false;
							HideIndicator();
							return;
						}

					}

					if (showError)
					{
						HideIndicator();

						ShowAlert(StringResources.ApiError, StringResources.Close, async () =>
						{
							// Closing the alert marks RefreshTokenError and reruns
							// RefreshCheckState. That clears Pin and returns the state to Unknown,
							// so the user can type again.
							_authorizeCheckState = CheckState.RefreshTokenError;
							await RefreshCheckState();
						}, StringResources.SomethingWentWrong);
						return;
					}


					var authSessionResult =
						await _authorizationVALNOZOContentProvider.RefreshToken(Settings.ValnozoOid,
							Session.Instance.AccessToken,
							Settings.DeviceAuthId, _targetPlatform.DeviceName, _targetPlatform.DeviceType, Settings.EntToken);
					HideIndicator();
					// A 401 from the refresh revokes the session and forces logout.
					if (authSessionResult.HasError && authSessionResult.Error.Code == "401")
					{
						DoRevoke();

						_authInProcess = false;
						HideIndicator();
						return;
					}
					// This data error code gets an alert; closing it clears the mobile device id
					// and goes to web auth.
					if (authSessionResult.Data != null && authSessionResult.Data.Error != null &&
						authSessionResult.Data.Error.Code == "VALNOZO-005013")
					{
						ShowAlert(StringResources.Pin_ValnozoTokenInvalid, StringResources.OK, () =>
						{
							_authorizeCheckState = CheckState.RefreshTokenError;
							Settings.MobileDeviceId = string.Empty;

							ExitToAuthAndClearAuthData();
						}, string.Empty);
						return;
					}

					// On a valid response the new token is stored, authorization becomes Succes
					// and the Authmd request is sent. The RefreshCheckState call at the end then
					// runs AfterSuccessfulAuth.
					if (CheckServiceResponse(authSessionResult))
					{
						Settings.AccessToken = authSessionResult.Data.AccessToken;
						_authorizeCheckState = CheckState.Succes;

						await _authorizationVALNOZOContentProvider.AuthmdRequest(Settings.EntToken);
					}
					else if (authSessionResult != null && authSessionResult.Data != null && authSessionResult.Data.Error != null)
					{
						var errorCode = authSessionResult.Data.Error.Code;
						// Data error code "3" also clears the device id but goes to login; other
						// data error codes leave the state as it was.
						if (errorCode == "3")
						{
							_authorizeCheckState = CheckState.RefreshTokenError;

							Settings.MobileDeviceId = string.Empty;

							ExitToLoginAndClearAuthData();
						}
					}
					else
					{
						// Any other failure clears the PIN for re-entry, and the next
						// RefreshCheckState turns RefreshTokenError back into Unknown.
						_authorizeCheckState = CheckState.RefreshTokenError;

						Pin = string.Empty;
						IsShowBuysScreen = false;
					}

					RefreshCheckState();
				}
				else
				{
					// An unreachable host sets NetworkUnavailable, so the next RefreshCheckState
					// retries authorization.
					SetNetworkUnavelableState();
				}
			}
			catch (Exception ex)
			{
				// Exceptions are traced with their stack and end in the same alert as a failed
				// ping.
				var message = $"{ex.Message} {ex.StackTrace}";
				Mvx.Trace(message);

				_authInProcess = false;
				HideIndicator();
				IsShowBuysScreen = false;
				ShowAlert(StringResources.ApiError, StringResources.Close, async () =>
				{
					_authorizeCheckState = CheckState.RefreshTokenError;
					await RefreshCheckState();
				}, StringResources.SomethingWentWrong);
			}
		}

		private async Task RefreshCheckState()
		{
			_authInProcess = false;

			// Nothing happens until the PIN check succeeds. Unknown authorizes, Succes finishes,
			// and Failed warns then logs out. RefreshTokenError clears the PIN and resets to
			// Unknown, and NetworkUnavailable retries at once.
			if (_pinCodeCheckState == CheckState.Succes)
			{
				switch (_authorizeCheckState)
				{
					case CheckState.Unknown:
						IsShowBuysScreen = true;
						await TryToAuthorize();
						break;
					case CheckState.Succes:
						await AfterSuccessfulAuth();
						break;
					case CheckState.Failed:
						OnWarning(StringResources.SessionExpired, ExitToLoginAndClearAuthData);
						break;
					case CheckState.RefreshTokenError:
						Pin = string.Empty;
						_authorizeCheckState = CheckState.Unknown;
						break;
					case CheckState.NetworkUnavailable:
						IsShowBuysScreen = true;
						_authorizeCheckState = CheckState.Unknown;
						await TryToAuthorize();
						break;
				}
			}
		}

		public Action CloseView { get; set; }

		public Action OnSuccessAuth { get; set; }

		protected virtual async Task AfterSuccessfulAuth()
		{

			// The method passes itself to the reachability check; an unreachable host sets the
			// network-unavailable state instead.
			if (CheckHostReachability(() => AfterSuccessfulAuth()))
			{
				Settings.LastPincodeEnterDate = DateTime.Now;

				if (_isRefreshCall)
				{
					// On a refresh call, Android with a CloseView action uses it; every other case
					// calls Close.
					if (CloseView != null && _targetPlatform.IsAndroidPlatform())
					{
						CloseView.Invoke();
					}
					else
					{
						Close(this);
					}
				}
				else
				{
					// The first-entry path resets the main screen counter, increments the login
					// count, registers push tokens and rebuilds informers.
					Settings.MainScreenOpenCount = 0;
					Settings.LoginCount++;
					
				    ProcessPushServiceTokens();

				    var informerContainer = Mvx.Resolve<InformersContainer>();
                    informerContainer.ClearInformersState();
				    informerContainer.CreateInformers();

					// iOS waits 100 ms after setup before navigating.
					if (_targetPlatform.IsIosPlatform() && _inputState == InputStates.SecondInput)
					{
						await Task.Delay(100);
					}
					Settings.ClearOldAccessToken();
					// The region is checked only after setup. A missing region or an error routes
					// through the location permission check, with ShowRootViewModel as the
					// continuation.
					if (_inputState == InputStates.SecondInput &&
						await ChechRegionNotDefined())
					{
						await PermissionsCheckHelper.GetInstance().CheckLocationPermissions(this, ShowRootViewModel, false);
					}
					else
						ShowRootViewModel();
				}
			}
			else
				SetNetworkUnavelableState();

		}

		private void ShowRootViewModel()
		{
			ShowViewModel<RootViewModel>();
		}

		protected void SetNetworkUnavelableState()
		{
			// Clears Pin and hides the busy screen; RefreshCheckState retries authorization from
			// this state.
			_authorizeCheckState = CheckState.NetworkUnavailable;
			Pin = string.Empty;
			IsShowBuysScreen = false;
		}

		private async Task<bool> ChechRegionNotDefined()
		{
			var userRegionResponse = await _profileContentProvider.GetUserRegion();
			// An error response or an empty region counts as not defined; otherwise the region is
			// cached in settings.
			if (userRegionResponse.HasError || string.IsNullOrEmpty(userRegionResponse.Data.Region))
			{
				return true;
			}
			Settings.UserDbRegion = userRegionResponse.Data.Region;
			return false;
		}

		protected void ProcessPushServiceTokens()
		{
			// The current token is copied to settings first. Each endpoint gets it only when not
			// yet recorded as sent, or when Android needs a resend. Subscribing to TokenChanged
			// lets later tokens go through the same checks.
			Settings.PushToken = _pushService.Token;
			Mvx.Trace($"RefreshFirebaseTokenLifecycle ProcessPushToken : {_pushService.Token}");
			if (Settings.PushToken.HasValue())
			{
				if (!Settings.ValnozoPushTokenSent || NeedSendFirebaseTokenValnozo)
				{
					UpdateValnozoPushToken(Settings.PushToken);
				}

				if (!Settings.PushEnable || NeedSendFirebaseToken)
				{
					SubscribeUserPushes(Settings.PushToken);
				}
			}

			_pushService.TokenChanged += OnTokenChanged;
		}

		private void OnTokenChanged(object sender, string token)
		{
			// Ignored while unauthorized or when equal to the stored token; the stored token is
			// updated after both sends.
			if (!IsUnauthorized && Settings.PushToken != token)
			{
				Mvx.Trace($"RefreshFirebaseTokenLifecycle TokenChanged : {token}");
				if (!Settings.ValnozoPushTokenSent || NeedSendFirebaseTokenValnozo)
				{
					UpdateValnozoPushToken(token);
				}

				if (!Settings.PushEnable || NeedSendFirebaseToken)
				{
					SubscribeUserPushes(token);
				}

				Settings.PushToken = token;
			}
		}

		private async void SubscribeUserPushes(string token)
		{
			if (!token.HasValue())
				return;

			// With pushes enabled but the Android Firebase flag unset, the existing device is
			// configured with false, false before registering again.
			if (Settings.PushEnable && NeedSendFirebaseToken && Settings.MobileDeviceId.HasValue())
			{
				await Mvx.Resolve<IPushContentProvider>().ConfigureDevice(Convert.ToInt64(Settings.MobileDeviceId), false, false);
			}

			var deviceData = new PushRegistrationDeviceData
			{
				Name = _pushService.Name,
				Token = token,
				OsVersion = _pushService.OsVersion,
				Type = _pushService.PlatformType,
				Uid = _pushService.Uid,
				TokenVersion = _targetPlatform.Platform == SolnoLor.Utilities.TargetPlatform.Platform.Droid ? 3 : 1
			};


			var response = await Mvx.Resolve<IPushContentProvider>().RegisterDevice(deviceData);
			if (!response.HasError)
			{
				// On success the mobile id is stored and configured with true, true, and pushes
				// are marked enabled. On Android the Firebase flag is set, so
				// NeedSendFirebaseToken becomes false.
				Settings.MobileDeviceId = response.Data.MobileId.ToString() ?? string.Empty;

				if (!string.IsNullOrEmpty(Settings.MobileDeviceId))
				{
					await Mvx.Resolve<IPushContentProvider>().ConfigureDevice(Convert.ToInt64(Settings.MobileDeviceId), true, true);
				}

				Settings.PushEnable = true;

				if (_targetPlatform.IsAndroidPlatform())
				{
					Settings.IsFirebasePushEnabled = true;
				}
			}
		}

		private async void UpdateValnozoPushToken(string token)
		{
			var result = await Mvx.Resolve<IAuthorizationVALNOZOContentProvider>().SendPushRequest(
				Settings.EntToken, token);

			Mvx.Trace(MvxTraceLevel.Diagnostic, $"Valnozo push token sending result: {(result?.Data?.Message ?? "Failed")}, \n\rPushToken: {token}");
			// Both flags become true only when a result arrived without error; a null result sets
			// them false, so the next token check sends again.
			Settings.ValnozoPushTokenSent = result?.HasError == false;
			Settings.IsFirebaseVALNOZOPushTokenSent = result?.HasError == false;
		}
	}
}
