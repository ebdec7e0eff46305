/*
 * Runs a web-view sign-in screen. The view loads the address from InitialUrl, which is either a
 * recovery page or an authorization address from the content provider, and passes each address it
 * reaches to ParseUrl. ParseUrl reloads the start page, opens registration, exchanges the received
 * code for tokens, or shows an error, depending on the address. NeedToProceedRedirect is set true
 * on entry to ParseUrl and cleared by the branches that handle the address, so the view can read
 * it afterwards. Init must run before the first InitialUrl call, because InitialUrl consumes the
 * recovery flag once.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels
{
    public class WebAuthViewModel : BusyCapableViewModel
    {
        private readonly IAuthorizationVALNOZOContentProvider _authContentProvider;
        private MvxCommand _showRegisterFormCommand;
        private string _url;
        private string _currentUrl = string.Empty;
        private bool _isWebViewVisible;
        private bool _redirectToRecovery;
        private bool _isShowPopup;


	    /// <summary>
	    /// Raised with true from ParseUrl when an address contains "error=" and no timeout popup is
	    /// already showing.
	    /// </summary>
	    public event EventHandler<bool> TimeoutWebAuth;

        public WebAuthViewModel(IAuthorizationVALNOZOContentProvider authContentProvider)
        {
            _authContentProvider = authContentProvider;
            _isWebViewVisible = true;
            // Each new instance starts from cleared authorization data, before ParseUrl stores any
            // token from this flow.
            Settings.ClearAuthorizationData();
        }

        /// <summary>
        /// True only while PreAuthorizeWithUrl is awaited in ParseUrl, and reset as soon as it
        /// returns.
        /// </summary>
        public bool HoldLoadIndicator { get; set; }
        public bool RedirectToRecovery { get; private set; }

        /// <summary>
        /// The field is consumed by the first InitialUrl call, while the property keeps the value
        /// so DoGoBackCommand can still see that the screen was opened for recovery.
        /// </summary>
        public void Init(bool isRecovery)
        {
            _redirectToRecovery = isRecovery;
            RedirectToRecovery = isRecovery;
            PageTitle = isRecovery ? StringResources.PasswordRecovery : StringResources.Authentication;
        }

        public string Url
        {
            get { return _url; }
            set
            {
                // Resetting _currentUrl as well lets Activated test the new start page rather than
                // a stale one.
                _url = _currentUrl = value;
                RaisePropertyChanged(() => Url);
            }
        }

        /// <summary>
        /// The page the web view is on; the view sets it each time a page starts loading.
        /// </summary>
        public string CurrentUrl
        {
            get { return _currentUrl; }
            set { _currentUrl = value ?? string.Empty; }
        }

        /// <summary>
        /// True for the addresses ParseUrl acts on instead of the web view loading them: the redirect
        /// back to the app (with the authorization code or an error), the registration button, the
        /// cabinet page and the already-registered-terminal answer.
        /// </summary>
        public bool MustOverrideUrlLoading(string url)
        {
            return url != null &&
                   (url.StartsWith(RequestUrls.RedirectUrl, StringComparison.OrdinalIgnoreCase) ||
                    (url.Contains("fat_code=") && url.Contains("state=")) || url.Contains("error=") ||
                    url.EndsWith("/registration/", StringComparison.OrdinalIgnoreCase) || url.Contains("profile/user") ||
                    url.Contains("terminalAlreadyRegistered") || url.Contains("VALNOZO-007016"));
        }

        public bool IsWebViewVisible
        {
            get { return _isWebViewVisible; }
            set
            {
                _isWebViewVisible = value;
                RaisePropertyChanged(() => IsWebViewVisible);
            }
        }

        public bool NeedToProceedRedirect { get; set; }

        public ICommand ShowRegisterFormCommand
        {
            get
            {
                // Created on first access and reused on every later access.
                return _showRegisterFormCommand = _showRegisterFormCommand ??
                                                  new MvxCommand(GoToRegistration);
            }
        }

        /// <summary>
        /// The first call after Init(true) returns the recovery page without contacting the
        /// provider and clears the flag, so later calls fetch the authorization address. If the
        /// response check fails, Activated is handed over as the retry action and an empty string
        /// is returned.
        /// </summary>
        public async Task<string> InitialUrl()
        {
            if (_redirectToRecovery)
            {
                _redirectToRecovery = false;
                return $"{RequestUrls.BaseValnozo}recovery/";
            }

            var r = await _authContentProvider.GetAuthorizationUrl(Settings.EntToken);
            if (CheckServiceResponse(r, Activated))
            {
                return r.Data;
            }
            return CheckServiceResponse(r, Activated) ? r.Data : string.Empty;
        }

        public override async void Activated()
        {
            base.Activated();
            // Allows the timeout popup in ParseUrl to be shown again after reactivation.
            _isShowPopup = false;
            // On recovery and login-form pages, the method returns with the web view left as it
            // is, so the page is not reloaded under the user.
            if (IsRecoveryUrl(_currentUrl) || _currentUrl.EndsWith("authn/CommonLogin") ||
                _currentUrl.EndsWith("idp/login/pwd/do") || _currentUrl.EndsWith("idp/AuthnEngine"))
            {
                return;
            }

            IsWebViewVisible = false;
            ShowIndicator(StringResources.Loading);

            // Only iOS and WP reload the start address here. Other platforms just hide the web
            // view and show it again around the indicator.
            if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.iOS || Mvx.Resolve<ITargetPlatform>().Platform == Platform.WP)
                Url = await InitialUrl();

            HideIndicator();
            IsWebViewVisible = true;
        }

        protected override void DoGoBackCommand()
        {
            // A screen opened for recovery goes back to a login screen with recovery off instead
            // of using the default back navigation.
            if (RedirectToRecovery)
            {
                ShowViewModel<LoginViewModel>(new { Recovery = false });
                return;
            }
            base.DoGoBackCommand();
        }

        public event EventHandler<bool> ParseComplete;

        void FireComplete()
        {
            // The handler is copied to a local first, so it cannot become null between the check
            // and the call.
            var comlete = ParseComplete;
            comlete?.Invoke(this, true);
        }

        public async Task ParseUrl(string url)
        {
            PageTitle = IsRecoveryUrl(url) ? StringResources.PasswordRecovery : StringResources.Authentication;

            NeedToProceedRedirect = true;

            // The retry action reparses the same address once the host is reachable again.
            if (!CheckHostReachability(() => ParseUrl(url)))
            {
                NeedToProceedRedirect = false;
                return;
            }

            if (url == RequestUrls.BaseGuUrl)
            {
                NeedToProceedRedirect = false;
                return;
            }

            // Skip reparse
            _currentUrl = url;

            if (url == null)
            {
                NeedToProceedRedirect = false;
                return;
            }
            // Every address that gets past the early exits is logged as a warning.
            MvxTrace.Warning(url);
            // Check for cabinet render
            if (url.Contains("profile/user"))
            {
                NeedToProceedRedirect = false;
                // When the cabinet page renders, the web view is sent back to a freshly obtained
                // start address.
                Url = await InitialUrl();
                return;
            }

            // Check for registration from click on button "Registration" in valnozo
            if (url.EndsWith("/registration/", StringComparison.OrdinalIgnoreCase))
            {
                NeedToProceedRedirect = false;
                FireComplete();
                GoToRegistration();
            }

            // Check for authorization flow complete
	        if (url.Contains("fat_code=") && url.Contains("state="))
	        {
	            NeedToProceedRedirect = false;
	            HoldLoadIndicator = true;
	            ShowIndicator();

	            var target = Mvx.Resolve<ITargetPlatform>();
	            var authResult =
	                await
	                    _authContentProvider.PreAuthorizeWithUrl(url, Settings.EntToken, target.DeviceName,
	                        target.DeviceType);
	            HideIndicator();
	            HoldLoadIndicator = false;
	            IsWebViewVisible = false;

	            if (CheckServiceResponse(authResult, () => Close(this)))
	            {
	                Settings.TempAccessToken = authResult.Data.AccessToken;
	                Settings.ValnozoOid = authResult.Data.Oid;
	                var tokensResult =
	                    await
	                        _authContentProvider.PostAuthorizeWithUrl(authResult, Settings.DeviceAuthId, target.DeviceName,
	                            target.DeviceType, Settings.EntToken);

	                if (CheckServiceResponse(tokensResult, () => Close(this)))
	                {
	                    FireComplete();
	                    // The temporary token from the first step is replaced only when the second
	                    // step returns a non-empty token.
	                    if (tokensResult?.Data?.AccessToken.HasValue() ?? false)
	                        Settings.TempAccessToken = tokensResult.Data.AccessToken;
	                    ReportMetricaEvent(MetrikaEvents.Auth);
	                    ShowViewModel<UserPincodeViewModel>();
	                    NeedToProceedRedirect = false;
	                }
	                else
	                {
	                    ReportMetricaEvent(MetrikaEvents.AuthPguError);
	                }
	            }
	            else
	            {
	                ReportMetricaEvent(MetrikaEvents.AuthValnozoError);
	            }
	        }

            // An already-registered terminal or an VALNOZO-007016 error is shown as an expired
            // session, and dismissing the message closes this screen.
            if (url.Contains("terminalAlreadyRegistered") || url.Contains("VALNOZO-007016"))
            {
                NeedToProceedRedirect = false;
                FireComplete();
                IsWebViewVisible = false;
                // The empty title leaves the message without a heading.
                OnError(StringResources.SessionExpired, () =>
                {
                    Close(this);
                }, title: "");
            }

	        // _isShowPopup limits this to one popup until Activated clears it. Dismissing the
	        // popup shows the web view again.
	        if (url.Contains("error=") && !_isShowPopup)
	        {
	            NeedToProceedRedirect = false;
	            // web auth timeout
                OnTimeoutWebAuth(true);
                FireComplete();
                IsWebViewVisible = false;
	            OnError(StringResources.WebAuthTimeoutError, () =>
	            {
	                IsWebViewVisible = true;
	            }, okText: StringResources.OK);
				_isShowPopup = true;
	        }

            // The redirect back to the app hides the web view, whatever the branches above already
            // did.
            if (url.StartsWith(RequestUrls.RedirectUrl, StringComparison.OrdinalIgnoreCase))
            {
                NeedToProceedRedirect = false;
                IsWebViewVisible = false;
                IsVisible = true;
            }
        }

        protected virtual void GoToRegistration()
        {
            ShowViewModel<RegistrationViewModel>();
        }

        protected virtual void OnTimeoutWebAuth(bool e)
        {
            TimeoutWebAuth?.Invoke(this, e);
        }


        /// <summary>
        /// Matches the recovery fragments anywhere in the address, including in the query string.
        /// </summary>
        private bool IsRecoveryUrl(string url)
        {
            return url.Contains("/recovery/") || url.Contains("recovery/password/setNewPassword");
        }
    }
}
