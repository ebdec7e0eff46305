/*
 * Lets a signed-in user pick one of their organizations and switches the session to it. Each
 * activation clears the session organization and loads the user's organizations by
 * Settings.ValnozoOid. It then either fills Organizations for binding or, on an empty list, clears
 * authorization and offers a portal link before returning to login. Choosing an inactive
 * organization shows an alert, and the default one just goes home; any other refreshes the token
 * for that organization and branch, drops cached per-organization objects and push registration,
 * stores the organization and opens the root view. _selectingInProgress keeps selections from
 * overlapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.SAL.Security;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Business.Extensions;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Orgs;
using SolnoLor.Entities.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.Business.ViewModels
{
    public class SelectOrganizationViewModel : BusyCapableViewModel, IApplicationRouting
    {
        #region Private fields

        private readonly IOrganizationsContentProvider _organizationProvider;
        private List<UserOrganizationExtended> _organizations;
        private MvxCommand<UserOrganizationExtended> _selectOrganizationCommand;
        private MvxCommand _openClientApplication;
        private MvxCommand _howWorkBranchCommand;
        private readonly IAuthorizationVALNOZOContentProvider _authorizationVALNOZOContentProvider;
        private readonly ITargetPlatform _targetPlatform;
        private readonly PushUseCase _pushUseCase;
        private readonly ICommonObjectsService _commonObjectsService;
        private int _selectedSection;
        private IPushDataService _pushService;

        /// <summary>
        /// Re-entry guard for DoSelectOrganization: set on entry, cleared on the inactive, default
        /// and failed-check exits, on exceptions and on every Activated.
        /// </summary>
        private bool _selectingInProgress;

        #endregion

        #region Public properties

        public ICommand SelectOrganizationCommand
        {
            get
            {
                // Created on first read and cached, so every binding gets the same command
                // instance.
                _selectOrganizationCommand = _selectOrganizationCommand ?? new MvxCommand<UserOrganizationExtended>(DoSelectOrganization);
                return _selectOrganizationCommand;
            }
        }
        public ICommand OpenClientApplicationCommand
        {
            get
            {
                _openClientApplication = _openClientApplication ?? new MvxCommand(OpenClientApplication);
                return _openClientApplication;
            }
        }
        public ICommand HowWorkBranchCommand
        {
            get
            {
                _howWorkBranchCommand = _howWorkBranchCommand ?? new MvxCommand(GoToHowWorkBranchCommand);
                return _howWorkBranchCommand;
            }
        }

        #endregion

        #region Constructor

        public SelectOrganizationViewModel(IOrganizationsContentProvider organizationsProvider, IAuthorizationVALNOZOContentProvider authProvider, 
            ICommonObjectsService commonObjectsService, ITargetPlatform targetPlatform, PushUseCase pushUseCase)
        {
            _organizationProvider = organizationsProvider;
            _authorizationVALNOZOContentProvider = authProvider;
            _targetPlatform = targetPlatform;
            _pushUseCase = pushUseCase;
            _commonObjectsService = commonObjectsService;
        }

        #endregion

        #region Navigation

        public class Parameter
        {
            public bool LeftButtonIsLogout { get; set; }
            public int SelectedSection { get; set; }
            /// <summary>
            /// Filled with the current tick count when a Parameter is constructed; Init does not
            /// read it.
            /// </summary>
            public long Time { get; set; } = DateTime.Now.Ticks;
        }

        /// <summary>
        /// Copied from the navigation parameter; when true and no organization is stored, GoToHome
        /// logs out instead of opening the root view.
        /// </summary>
        public bool LeftButtonIsLogout;
        public void Init(Parameter param)
        {
            LeftButtonIsLogout = param.LeftButtonIsLogout;
            _selectedSection = param.SelectedSection;
        }

        #endregion

        #region Public

        #region Properties
        public List<UserOrganizationExtended> Organizations
        {
            get { return _organizations; }
            set
            {
                _organizations = value;
                RaisePropertyChanged(() => Organizations);
            }
        }

        public override string PageTitle => StringResources_Business.SelectOrg_Title;

        #endregion

        #region Methods
        /// <summary>
        /// With LeftButtonIsLogout set and Settings.UserOrganization null, authorization and cached
        /// organization data are cleared and login opens; otherwise RootViewModel opens with the
        /// section received in Init.
        /// </summary>
        public void GoToHome()
        {
            if (LeftButtonIsLogout && Settings.UserOrganization == null)
            {
                Settings.ClearAuthorizationData();
                RemoveAppSpecificData();

                ShowViewModel<LoginViewModel>();
                return;
            }
            ShowViewModel<RootViewModel>(new { selectedSection = _selectedSection });
        }
        private void GoToHowWorkBranchCommand()
        {
            ShowViewModel<SupportQuestionDetailsViewModel>(new { filePath = HardFaqLinks.KakDobavitOrg, isBusiness = true });
        }
        protected override void DoGoBackCommand()
        {
            // Restores the session organization, which Activated cleared, from the stored one
            // before leaving.
            Session.Instance.OrgId = Settings.UserOrganization?.Oid;
            base.DoGoBackCommand();
        }

        public override async void Activated()
        {
            base.Activated();

            // The session organization stays empty while the list is shown; DoSelectOrganization
            // and DoGoBackCommand set it again from Settings.
            Session.Instance.OrgId = null;
            // Reset on each activation so a selection left unfinished earlier does not block taps
            // on return.
            _selectingInProgress = false;
            ShowIndicator();

            var orgsServiceResponse = await _organizationProvider.GetUserOrgs(Settings.ValnozoOid);

            HideIndicator();

            // Returns early when CheckServiceResponse rejects the response; Activated and the
            // error text are passed to it.
            if (!CheckServiceResponse(orgsServiceResponse, Activated, StringResources_Business.Auth_ServiceError))
                return;

            var userOrgs = orgsServiceResponse.Data.Elements;

            // An empty list clears stored authorization before the dialog; both dialog buttons end
            // at the login view, and OK also opens the beta portal in the browser.
            if (!userOrgs.Any())
            {
                Settings.ClearAuthorizationData();
                Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                {
                    Message = StringResources_Business.Auth_NoOrgs,
                    Title = StringResources_Business.Auth_Restriced,
                    CancelText = StringResources.Close,
                    OkText = StringResources.GoTo,
                    OnAction = delegate (bool c)
                    {
                        if (c)
                        {
                            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(RequestUrls.BetaPortalUrl);
                        }
                        ShowViewModel<LoginViewModel>();
                    }
                });
            }
            else
            {
                // Each returned row is wrapped in UserOrganizationExtended; the property setter
                // raises change notification for the bound list.
                Organizations = userOrgs.Select(row => new UserOrganizationExtended(row)).ToList();
            }
        }
        #endregion
        #endregion

        #region Private

        /// <summary>
        /// Declared async void, so failures cannot reach the caller; any exception is traced and
        /// releases the guard.
        /// </summary>
        private async void DoSelectOrganization(UserOrganizationExtended org)
        {
            if (_selectingInProgress)
                return;
            _selectingInProgress = true;

            try
            {
                Settings.NeedUpdateDashboardFeed = true;

                // Uses the currently stored organization, not the tapped one;
                // Settings.UserOrganization changes only after a successful token refresh below.
                Session.Instance.OrgId = Settings.UserOrganization?.Oid;

                ReportMetricaEvent(MetrikaEvents.SelectOrganization);

                // Inactive organizations stop here with an alert that includes the organization's
                // short name.
                if (!org.Item.Active)
                {
                    UserDialogs.Instance.Alert(new AlertConfig
                    {
                        Message = $"Доступ к организации «{org.Item.ShortName}» заблокирован. Обратитесь к администратору организации",
                        OkText = StringResources.Close
                    });
                    _selectingInProgress = false;
                    return;
                }

                // The default organization needs no token refresh; GoToHome chooses between the
                // root view and login.
                if (org.IsDefault)
                {
                    GoToHome();

                    _selectingInProgress = false;
                    return;
                }

                ShowIndicator();

                // Requests a token scoped to the chosen organization and branch, sending the
                // device identity and current tokens along.
                var loginServiceResponse = await _authorizationVALNOZOContentProvider.RefreshToken(
                    Settings.ValnozoOid,
                    Session.Instance.AccessToken,
                    Settings.DeviceAuthId,
                    _targetPlatform.DeviceName,
                    _targetPlatform.DeviceType,
                    Settings.EntToken,
                    org.Item.Oid,
                    org.Item.BranchOid);


                // An error code of "401" clears authorization and opens login with expiredToken
                // set.
                if (loginServiceResponse.HasError && loginServiceResponse.Error.Code == "401")
                {
                    Settings.ClearAuthorizationData();
                    HideIndicator();
                    ShowViewModel<LoginViewModel>(new { expiredToken = true});
                    return;
                }


                if (!CheckServiceResponse(loginServiceResponse))
                {
                    _selectingInProgress = false;
                    HideIndicator();
                    return;
                }

                // Cached per-organization data and the push registration are removed before the
                // new organization is stored, so nothing from the previous one carries over.
                await RemoveAppSpecificData();

                Settings.UserOrganization = org.Item;
                // Raised again so bindings reread the list after Settings.UserOrganization
                // changes.
                RaisePropertyChanged(() => Organizations);

                // Runs after RemoveAppSpecificData has cleared the push token and disabled push.
                _pushUseCase.ProcessPushToken();

                ShowViewModel<RootViewModel>();
                HideIndicator();
            }
            catch (Exception ex)
            {
                Mvx.Trace(ex.ToString());
                _selectingInProgress = false;
            }
        }

        /// <summary>
        /// Removes each of the three cached object types only when present, then resets push state.
        /// </summary>
        private async Task RemoveAppSpecificData()
        {
            if (_commonObjectsService.Contains<EmployeeGroups>())
            {
                _commonObjectsService.Remove<EmployeeGroups>();
            }

            if (_commonObjectsService.Contains<FullEmployeeAttributes>())
            {
                _commonObjectsService.Remove<FullEmployeeAttributes>();
            }

            if (_commonObjectsService.Contains<AccessRights>())
            {
                _commonObjectsService.Remove<AccessRights>();
            }

            // Для правильной инициализации push-сервиса
            Settings.PushToken = null;

            if (!string.IsNullOrEmpty(Settings.MobileDeviceIdBusiness))
            {
                // A stored business device id is converted to a long and the device is
                // reconfigured with both flags false; a non-numeric id makes Convert.ToInt64
                // throw.
                await Mvx.Resolve<IPushContentProvider>().ConfigureDevice(Convert.ToInt64(Settings.MobileDeviceIdBusiness), false, false);
            }

            // Cleared whether or not a device id was present.
            Settings.MobileDeviceIdBusiness = string.Empty;
            Settings.PushEnable = false;
        }

        private void OpenClientApplication()
        {
            // Delegates to the shared routing extension, passing this view model as the
            // IApplicationRouting.
            ApplicationRoutingExtension.DoOpenClientApplication(this);
        }

        #endregion
    }
}
