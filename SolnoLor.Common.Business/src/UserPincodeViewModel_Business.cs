/*
 * After a PIN is accepted, this view model checks that the host is reachable and loads the user's
 * personal data. It routes by profile kind: confirmed profiles go on to the organization list, and
 * the chosen organization gets a refreshed token before the root screen opens. Activated reads an
 * organization id from the saved push parameter into OrgId, which IsCurrentOrganization and
 * UserCurrentOrganization then prefer over the saved organization. Avatar, the blocked flag, the
 * chosen organization and counters live in the static Settings, so they outlast this instance.
 * Failures clear authorization data and return to login or to the first PIN input.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using SolnoLor.Common.Business.ViewModels.Tutorial.StartWork;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Security;
using SolnoLor.Entities.Tutorial.StartWork;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using Newtonsoft.Json;
using SolnoLor.Common.Business;
using Settings = SolnoLor.Common.Helpers.Settings;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.Common.Business.ViewModels
{
    public partial class UserPincodeViewModel_Business : UserPincodeViewModel
    {
        /// <summary>
        /// Kept here for platform checks and the personal-data request; the same instances are also
        /// passed to the base constructor.
        /// </summary>
        private readonly ITargetPlatform _targetPlatform;
        private readonly IProfileContentProvider _profileContentProvider;

        /// <summary>
        /// Organization named by a push message; it takes priority over the saved organization.
        /// </summary>
        private string OrgId { get; set; }

        /// <summary>
        /// Shows the saved organization's short name only when an avatar exists, a first name is
        /// stored and no push organization is pending; otherwise it is an empty string.
        /// </summary>
        public string UserCurrentOrganization
        {
            get
            {
                if (!string.IsNullOrEmpty(Avatar) && Settings.FirstName.HasValue() && !OrgId.HasValue())
                {

                    // Both branches yield ShortName; when no organization is saved, the fallback
                    // returns null rather than an empty string.
                    if ((Settings.UserOrganization != null) && Settings.UserOrganization.ShortName.HasValue())
                    {
                        return Settings.UserOrganization.ShortName;
                    }

                    return Settings.UserOrganization?.ShortName;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// The getter falls back to Settings.AvatarUrl when the field is empty. The setter writes
        /// through to Settings, so assigning null or empty also clears the stored URL.
        /// </summary>
        public override string Avatar
        {
            get
            {
                if (string.IsNullOrEmpty(_avatar))
                {
                    return Settings.AvatarUrl;
                }
                return _avatar;
            }
            set
            {
                _avatar = value;
                Settings.AvatarUrl = _avatar;
                RaisePropertyChanged(() => Avatar);
                RaisePropertyChanged(() => AvatarTextFormated);
                // AvatarTextFormated reads the avatar state, so it must be re-raised together with
                // Avatar.
                RaisePropertyChanged(() => IsEnabledAvatarLayout);
            }
        }

        /// <summary>
        /// No backing field: the value lives in Settings, so a new instance sees the flag set by an
        /// earlier one.
        /// </summary>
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

        public UserPincodeViewModel_Business(
            IAuthorizationVALNOZOContentProvider authenticationContentProvider,
            ITargetPlatform targetPlatform,
            IProfileContentProvider profileContentProvider,
            IPushDataService pushDataService,
            PushUseCase pushUseCase) : base(authenticationContentProvider, targetPlatform, profileContentProvider, pushDataService)
        {
            _targetPlatform = targetPlatform;
            _profileContentProvider = profileContentProvider;
        }

        /// <summary>
        /// Async void, so the banner check finishes after ViewCreated returns; AppBlocked takes the
        /// check's result only when banners are not already marked as shown.
        /// </summary>
        public override async void ViewCreated()
        {
            base.ViewCreated();
            if (!Settings.ShowBanners)
            {
                AppBlocked = await BannersContainer.CheckPopupBannersV2();
            }
        }

        /// <summary>
        /// Переход в существующую вьюмодель, вызывается каждый раз, когда идет показ этой вьюмодели
        /// </summary>
        public override void Activated()
        {
            // Re-raised on each activation because Settings may have changed while the view was
            // hidden.
            RaisePropertyChanged(() => AppBlocked);

            // Проверяем, были ли переданы во входные параметры полученной посредством PUSH-сообщения уведомления
            // требуемые данные - orgId. Если orgId найден, запоминаем организацию,
            // которая указана в сообщении.
            if (Settings.PushParameterToNavigate.HasValue())
            {
               // 'orgId=MF|orgId'
                var input = Settings.PushParameterToNavigate;
                // The id must be digits, with optional pipes around it: "a|orgId=123|b" yields
                // "123", while "orgId=MF" does not match. OrgId is only ever overwritten here,
                // never cleared, so an earlier push id stays in effect.
                var regex = new Regex(@"\|?orgId=(?<orgId>\d+)\|?");
                var match = regex.Match(input);
                
                if (match.Success)
                {
                    var orgId = match.Groups["orgId"].Value;
                    if (orgId.HasValue())
                    {
                        OrgId = orgId;
                        RaisePropertyChanged(() => UserCurrentOrganization);
                    }
                }
            }

            // Runs after OrgId is set, so the base logic and the later organization check see the
            // push organization.
            base.Activated();
        }

        /// <summary>
        /// Вызывается в случае успешного получения кода для пользователя. Вызывается метод CheckPerson
        /// </summary>
        /// <returns></returns>
        protected override async Task AfterSuccessfulAuth()
        {
            // The same method is handed over as the retry action; when the host is unreachable,
            // nothing below runs, including the timestamp.
            if (!CheckHostReachability(() => AfterSuccessfulAuth()))
            {
                SetNetworkUnavelableState();
                return;
            }

            Settings.LastPincodeEnterDate = DateTime.Now;

            // A refresh re-checks the person and then closes this view whatever CheckPerson
            // decided; a first entry counts the login and resets state instead.
            if (IsRefreshCall)
            {
                await CheckPerson();

                // Android uses the CloseView delegate when one is set; every other case closes
                // through the navigation Close.
                if (CloseView != null && _targetPlatform.IsAndroidPlatform())
                {
                    CloseView();
                }
                else
                {
                    Close(this);
                }
            }
            else
            {
                Settings.LoginCount++;

                // После успешного ввода PIN-кода происходит сброс информеров. Чтобы информеры не
                // показывались в залогиненном состоянии
                Mvx.Resolve<InformersContainer>().ClearInformersState();

                    // On iOS, only after the second PIN input, a 100 ms pause precedes the token
                    // reset.
                    if (_targetPlatform.IsIosPlatform() && State == InputStates.SecondInput)
                    {
                        await Task.Delay(100);
                    }

                    // The old access token is dropped before CheckPerson, which starts the
                    // requests that follow.
                    Settings.ClearOldAccessToken();

                    await CheckPerson();
            }
        }


        /// <summary>
        /// Показывает RootViewModel и выполняет запрос 
        /// получения токена указанной организации
        /// </summary>
        /// <returns>The root.</returns>
        /// <param name="organization">Organization.</param>
        private async Task ShowRoot(UserOrganization organization)
        {
            ShowIndicator();
            // Requests a token bound to this organization's Oid and BranchOid, using the device
            // identity and the stored entitlement token.
            var response = await Mvx.Resolve<IAuthorizationVALNOZOContentProvider>().RefreshToken(
                Settings.ValnozoOid,
                Session.Instance.AccessToken,
                Settings.DeviceAuthId,
                _targetPlatform.DeviceName,
                _targetPlatform.DeviceType,
                Settings.EntToken,
                organization.Oid,
                organization.BranchOid
            );

            HideIndicator();

            // Ошибку о том, что ентитлмент протух и нужно пробовать сделать полную авторизацию, 
            // можно обработать без отображения алерта об ошибке
            if (response.HasError && response.Error.Code == "401")
            {
                // On a 401, revoke takes over and the organization is not saved.
                DoRevoke();
                return;
            }

            // Saved before the response check, so a failed refresh still leaves this organization
            // stored.
            Settings.UserOrganization = organization;
            if (this.CheckServiceResponse(response, false))
            {
                // Push tokens are processed only after the root screen has been requested.
                ShowViewModel<RootViewModel>();
                
                ProcessPushServiceTokens();
            }
            else
            {
                ReportMetricaEvent(MetrikaEvents.AuthorizationFail, MetrikaEvents.Params.AuthValnozoError, "parameter");

                // Код ошибки 3, полученный при запросе list_org говорит о том, что для выполнения запроса необходим MobileDeviceId
                var errorCode = response.Data?.Error?.Code;
                // This code is read from the response data's error, not from response.Error, which
                // was checked for 401 above.
                if (errorCode == "3")
                {
                    _authorizeCheckState = CheckState.Failed;
                    // Clearing the device id makes the next login obtain a new one before list
                    // requests are made.
                    Settings.MobileDeviceIdBusiness = string.Empty;
                    ExitToLoginAndClearAuthData();
                }
                else
                {
                    // В остальных случаях переходим в начало авторизации, т.е. обратиться за смс-кодом
                    _authorizeCheckState = CheckState.Unknown;
                    // Resets the screen to its first PIN input, with every PIN field empty and
                    // skipping disabled.
                    State = InputStates.InitialInput;
                    CanSkip = false;
                    Pin = string.Empty;
                    Pin1 = string.Empty;
                    Pin2 = string.Empty;
                    IsShowBuysScreen = false;
                }


            }
        }
        protected override void SuccessfulAuth()
        {
            // Android marks the keychain migration as not done before subscribers of OnSuccessAuth
            // run.
            if (_targetPlatform.IsAndroidPlatform())
            {
                // данные не перемигрированы в связке бета и бизнес
                Settings.MigrationToSharedKeyChainCompleted = false;
            }
            OnSuccessAuth?.Invoke();
        }

        private async Task CheckPerson()
        {
            ShowIndicator();

            // On success the indicator is hidden here; on failure ErrorAuth hides it.
            var personalResponse = await _profileContentProvider.GetPersonalData(Settings.ValnozoOid);

            if (this.CheckServiceResponse(personalResponse, false))
            {
                var personalData = new PersonalDataDecor(personalResponse.Data);

                HideIndicator();

                // Order matters: a lite profile is tested first, and then any standard profile or
                // any non-"RUS" citizenship. A confirmed profile with citizenship "DEU" therefore
                // opens the ConfirmedContinue tutorial and never reaches the organization check.
                if (personalData.IsLiteProfile)
                {
                    ReportMetricaEvent(MetrikaEvents.RegistrationScreenOpen, MetrikaEvents.Params.SimplifiedAl10, MetrikaEvents.Params.UserType);
                    ShowViewModel<StartWorkTutorialTabsViewModel>(new { tutorialType = StartWorkTutorialType.UnconfirmedLite, showAvatarLoad = true });
                }
                else if (personalData.IsStandardProfile || (personalData.Citizenship.HasValue() && personalData.Citizenship != "RUS"))
                {
                    ReportMetricaEvent(MetrikaEvents.RegistrationScreenOpen, MetrikaEvents.Params.VerifiedAl15, MetrikaEvents.Params.UserType);
                    ShowViewModel<StartWorkTutorialTabsViewModel>(new { tutorialType = StartWorkTutorialType.ConfirmedContinue, showAvatarLoad = true });
                }
                else if (personalData.IsConfirmedProfile)
                {
                    await CheckCurrentOrganization();
                }
                else
                {
                    // A profile matching none of the kinds is handled like a failed request.
                    ErrorAuth();
                }
            }
            else
            {
                ErrorAuth();
            }
        }

        /// <summary>
        /// Opens the organization named by a push message or the saved one when the user still
        /// belongs to it, or the only one; with several the selection screen opens, with none the
        /// start-work tutorial.
        /// </summary>
        private async Task CheckCurrentOrganization()
        {
            ShowIndicator();
            // Uses a new provider instance rather than an injected one.
            var result = await new SolnoLor.ContentProviders.Orgs.OrganizationsContentProvider().GetUserOrgs(Settings.ValnozoOid);
            if (!this.CheckServiceResponse(result, false))
            {
                ErrorAuth();
                return;
            }

            var orgs = result.Data.Elements;
            // The count is saved before any branch, so later screens see it even when no
            // organization matches.
            Settings.UserOrganizationCount = orgs.Count;
            HideIndicator();
            CompletePinSetting = true;
            // A single organization is taken without matching. With several, the last one matching
            // IsCurrentOrganization is taken: for [A(1), B(2)] with OrgId "2" that is B, and with
            // no OrgId and a saved Oid "3" the result is null.
            var organization = orgs.Count == 1 ? orgs[0] : orgs.FindLast(IsCurrentOrganization);
            if (organization != null)
            {
                await ShowRoot(organization);
            }
            else if (orgs.Count > 1)
            {
                // The saved organization is cleared so the selection screen starts with no
                // default.
                Settings.UserOrganization = null;
                ShowViewModel<SelectOrganizationViewModel>(new SelectOrganizationViewModel.Parameter { LeftButtonIsLogout = true });
            }
            else
            {
                // An empty list leads to the organization tutorial instead of the root screen.
                ShowViewModel<StartWorkTutorialTabsViewModel>(new { startWorkTutorialType = StartWorkTutorialType.Organization, isReload = true });
            }
        }

        private void ErrorAuth()
        {
            HideIndicator();
            // Authorization data is cleared before the dialog opens, so closing the app at the
            // prompt still leaves the user logged out.
            Settings.ClearAuthorizationData();
            Mvx.Resolve<IUserDialogs>()
               .Confirm(new ConfirmConfig
               {
                   Message = StringResources_Business.Auth_NoOrgs,
                   Title = StringResources_Business.Auth_Restriced,
                   CancelText = StringResources.Close,
                   OkText = StringResources.GoTo,
                   OnAction = (obj) =>
                   {
                       if (obj)
                       {
                           Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(RequestUrls.BetaPortalUrl);
                       }
                       // Both buttons end on the login screen; OK opens the portal page first.
                       ShowViewModel<LoginViewModel>();
                   }
               });
        }

        public override string AvatarTextFormated
        {
            get
            {
                // Either the field or the stored URL counts as having an avatar, matching the
                // Avatar getter's fallback.
                if (!string.IsNullOrEmpty(_avatar) || !string.IsNullOrEmpty(Settings.AvatarUrl))
                {
                    return string.Format(StringResources.UserPincode_AvatarTextFormat, Settings.FirstName);
                }
                else
                {
                    if (_targetPlatform.Platform != Platform.Droid)
                    {
                        return StringResources.UserPincode_NoAvatarText;
                    }
                    else
                    {
                        return StringResources.UserPincode_NoAvatarText_Droid;
                    }
                }
            }
        }

        /// <summary>
        /// Reads only Settings, so an avatar set on the field but not yet stored would not count;
        /// the Avatar setter stores it at once.
        /// </summary>
        public bool IsShowOrganizationName => Settings.FirstName.HasValue() && Settings.AvatarUrl.HasValue();

        public bool IsEnabledAvatarLayout => Settings.IsUserAuthorizedOnDevice;

        /// <summary>
        /// Используется Linq запросом для получения нужной организации
        /// </summary>
        /// <returns><c>true</c>, if the organization is the current one, <c>false</c> otherwise.</returns>
        /// <param name="o">Org</param>
        private bool IsCurrentOrganization(UserOrganization o) => o.Oid == (OrgId.HasValue() ? OrgId : Settings.UserOrganization?.Oid);
        /// <summary>
        /// Отзыв токена и выход в логин
        /// </summary>
        private async void RevokeAndExitToLogin()
        {
            ShowIndicator();
            // The entitlement token is read before ClearAuthorizationData runs, so the revoke
            // request still carries it.
            await _authorizationVALNOZOContentProvider.RevokeRequest(Settings.EntToken);
            HideIndicator();
            Settings.ClearAuthorizationData();
            ShowViewModel<LoginViewModel>();
        }
    }

    /// <summary>
    /// Wraps an organization with a flag marking whether it is the one saved in Settings.
    /// </summary>
    public class UserOrganizationExtended
    {
        /// <summary>
        /// Computed from Settings on each read and left out of JSON, so serialized copies carry
        /// only Item.
        /// </summary>
        [JsonIgnore]
        public bool IsDefault => Settings.UserOrganization == null ? false : Settings.UserOrganization.Oid == Item.Oid;

        public UserOrganization Item { get; set; }

        public UserOrganizationExtended(UserOrganization item)
        {
            Item = item;
        }
    }
}
