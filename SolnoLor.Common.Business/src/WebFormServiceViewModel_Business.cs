/*
 * Runs a service web form for business users and decides whether to open it or to show a hint.
 * CheckDataAsync loads access rights and then runs the base check. CheckValnozoLevel compares the
 * current organization's type, the service's recipient codes, the user's organizations and the
 * employee's rights, then picks a FormHintType and a go/no-go result. HintType drives HintText,
 * ButtonText, IsHintVisible and the action that DoHintActionCommand performs. ParseUrl sends
 * certain navigations to the external browser.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Component;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.TargetPlatform;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Entities.Orgs;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Business.ViewModels
{
    public class WebFormServiceViewModel_Business : global::SolnoLor.Common.ViewModels.WebFormServiceViewModel
    {
        /// <summary>
        /// Created on first use of HintActionCommand and reused after that.
        /// </summary>
        private ICommand _hintCommand;
        private readonly ICommonObjectsService _commonObjectsService;
        private readonly IProfileContentProvider _profileContentProvider;
        private IAppConfiguration _appConfiguration;
        private readonly IOrganizationsContentProvider _organizationsContentProvider;
        private FormHintType _hintType;
        /// <summary>
        /// Re-read from the common objects service on every CheckValnozoLevel call.
        /// </summary>
        private UserOrgsListResponse _orgList;
        private AccessRightsLoader _accessRightsLoader;


        public WebFormServiceViewModel_Business(ICommonObjectsService commonObjectsService, IProfileContentProvider profileContentProvider, IAppConfiguration appConfiguration,
            IOrganizationsContentProvider organizationsContentProvider)
            : base(commonObjectsService, profileContentProvider)
        {
            _commonObjectsService = commonObjectsService;
            _profileContentProvider = profileContentProvider;
            _appConfiguration = appConfiguration;
            _organizationsContentProvider = organizationsContentProvider;

            // Taken from the MvvmCross container instead of the constructor, so AccessRightsLoader
            // must be registered before this view model is built.
            _accessRightsLoader = Mvx.Resolve<AccessRightsLoader>();
        }

        /// <summary>
        /// Every hint type except Default is shown, including Undefined.
        /// </summary>
        public override bool IsHintVisible => (HintType != FormHintType.Default);

        public FormHintType HintType
        {
            get
            {
                return _hintType;
            }
            set
            {
                // There is no equality check, so every assignment notifies. The three derived
                // properties are computed from HintType, so their notifications are raised here to
                // keep bindings from showing stale text.
                _hintType = value;
                RaisePropertyChanged(() => HintType);
                RaisePropertyChanged(() => HintText);
                RaisePropertyChanged(() => IsHintVisible);
                RaisePropertyChanged(() => ButtonText);
            }
        }
		public override string HintText
        {
            get
            {
                // Undefined has its own text, but ButtonText has no case for it, so that hint
                // appears with an empty button label. Default falls through to an empty string.
                switch (HintType)
                {
                    case FormHintType.ChangeOrganizationBusiness:
                        return StringResources_Business.WebFormServiceVM_LoginHowSoleProprietor;
                    case FormHintType.ChangeOrganizationLegal:
                        return StringResources_Business.WebFormServiceVM_ServiceUnavalible;
                    case FormHintType.EditRights:
                        return StringResources_Business.WebFormServiceVM_EditRights;
                    case FormHintType.HowCreateAcount:
                        return StringResources_Business.WebFormServiceVM_HowCreateAcount;
                    case FormHintType.GoToPortal:
                        return StringResources_Business.WebFormServiceVM_ServiceAvalibleForPerson;
                    case FormHintType.GoToPortalPlanet:
                        return StringResources_Business.WebFormServiceVM_ServiceAvalibleForForinger;
                    case FormHintType.CreateSoleProprietorAccount:
                        return StringResources_Business.WebFormServiceVM_CreateSoleProprietorAccount_Legal;
                    case FormHintType.Undefined:
                        return StringResources_Business.WebFormServiceVM_Undefined;
                    default:
                        return String.Empty;
                }

            }
        }

        public string ButtonText
        {
            get
            {
                // Both organization-change hints share one label, and both portal hints share
                // another.
                switch (HintType)
                {
                    case FormHintType.ChangeOrganizationLegal:
                        return StringResources_Business.ChangeOrganization;
                    case FormHintType.ChangeOrganizationBusiness:
                        return StringResources_Business.ChangeOrganization;
                    case FormHintType.EditRights:
                        return StringResources_Business.EditRights;
                    case FormHintType.HowCreateAcount:
                        return StringResources_Business.HowCreateAcount;
                    case FormHintType.GoToPortal:
                    case FormHintType.GoToPortalPlanet:
                        return StringResources_Business.GoToPortal;
                    case FormHintType.CreateSoleProprietorAccount:
                        return StringResources_Business.CreateSoleProprietorAccount;
                    default:
                        return String.Empty;
                }

            }
        }
        public override ICommand HintActionCommand
        {
            get
            {
                return _hintCommand ?? (_hintCommand = new MvxCommand(DoHintActionCommand));
            }
        }

        public override void DoHintActionCommand()
        {
            // Default and Undefined have no case here, so the command does nothing for them.
            switch (HintType)
            {
                case FormHintType.ChangeOrganizationBusiness:
                    ShowViewModel<SelectOrganizationViewModel>(new SelectOrganizationViewModel.Parameter() { LeftButtonIsLogout = false });
                    break;
                case FormHintType.ChangeOrganizationLegal:
                    ShowViewModel<SelectOrganizationViewModel>(new SelectOrganizationViewModel.Parameter() { LeftButtonIsLogout = false });
                    break;
                case FormHintType.EditRights:
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(RequestUrls.Valnozo.EditRights);
                    break;
                case FormHintType.HowCreateAcount:
                    ShowViewModel<SupportQuestionDetailsViewModel>(new { url = HardFaqLinks.KakSozdatUzUl });
                    break;
                case FormHintType.GoToPortal:
                case FormHintType.GoToPortalPlanet:
                    // The portal address is the beta portal base URL followed by the current
                    // service's EpguId. It is passed through Settings.GetAuthStringParams before
                    // the external browser opens it.
                    var authStringParams = Settings.GetAuthStringParams($"{RequestUrls.BetaPortalUrl}{CurrentService.Passport.EpguId}");
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(authStringParams);
                    break;
                case FormHintType.CreateSoleProprietorAccount:
                    ShowViewModel<SupportQuestionDetailsViewModel>(new { url = HardFaqLinks.KakSozdatUzIp });
                    break;
            }
        }


        /// <summary>
        /// Access rights must be loaded before the base check runs, because CheckValnozoLevel reads
        /// AccessRights from the common objects service.
        /// </summary>
        protected async override Task CheckDataAsync()
        {
            // The indicator is hidden explicitly only on the success path below.
            ShowIndicator();
            try
            {
                await _accessRightsLoader.LoadAccessRights();

                // Rights count as loaded only if the service now holds an AccessRights object. A
                // load that finishes without storing one falls through to the error.
                if (_commonObjectsService.Contains<AccessRights>())
                {
                    await base.CheckDataAsync();
                    HideIndicator();
                    return;
                }
            }
            catch (AccessRightsLoadException e)
            {
                // After the service response from the exception is handled, execution still
                // reaches the generic error below. Exceptions of any other type propagate out of
                // this method.
                CheckServiceResponse(e.ServiceResponse);
            }

            // Reached when rights are missing or loading failed. The dialog's callback closes this
            // screen.
            OnError("На данный момент услуга недоступна попробуйте повторить позже", () => Close(this));

        }

        public async override Task<bool> CheckValnozoLevel()
        {
            // Resets the hint first so a hint from an earlier check does not linger when a branch
            // returns without assigning one.
            HintType = FormHintType.Default;

            var curentOrgOid = Settings.UserOrganization.Oid;
            var org = await _organizationsContentProvider.GetOrgInfo(curentOrgOid, Settings.UserOrganization.BranchOid);
            // Reads rights and the organization list that must already be in the common objects
            // service, as ensured by CheckDataAsync.
            var rights = _commonObjectsService.GetObject<AccessRights>().Rights;
            _orgList = _commonObjectsService.GetObject<UserOrgsListResponse>();
            // Only the NaturalPerson and SoleProprietor organization types are examined. Any other
            // type skips straight to returning true with the Default hint.
            if (org.Data.Type == global::SolnoLor.Entities.Orgs.Type.NaturalPerson)
            {
                // The service is for sole proprietors but not legal entities, and the user has at
                // least one NaturalPerson organization, so rights decide. FULL and EDIT proceed,
                // VIEW gets the EditRights hint, and WithoutAccess gets Undefined. Any other
                // rights value leaves the switch and continues to the checks below.
                if (!CurrentService.ServiceRecipients.Contains("LEGAL") &&
                    CurrentService.ServiceRecipients.Contains("SOLE_PROPRIETOR") &&
                    _orgList.Elements.Any(x => x.Type == global::SolnoLor.Entities.Orgs.Type.NaturalPerson))
                {
                    switch (rights)
                    {
                        case EmployeeAccessRights.FULL:
                        case EmployeeAccessRights.EDIT:
                            HintType = FormHintType.Default;
                            return true;
                        // show hint and return false;
                        case EmployeeAccessRights.VIEW:
                            HintType = FormHintType.EditRights;
                            return false;
                        case EmployeeAccessRights.WithoutAccess:
                            HintType = FormHintType.Undefined;
                            return false;
                    }
                }

                // Any remaining service that lists SOLE_PROPRIETOR proceeds, so the branches below
                // only see services without it.
                if (CurrentService.ServiceRecipients.Contains("SOLE_PROPRIETOR"))
                {
                    HintType = FormHintType.Default;
                    return true;
                }


                // Legal-entity-only service. If the user has a SoleProprietor organization, they
                // are asked to change organization and false is returned. If not, the
                // HowCreateAcount hint is set and execution falls through to return true. For
                // example, recipients {"LEGAL"} with organizations [NaturalPerson] gives All(...)
                // = true, then HowCreateAcount, then true with the hint visible.
                if (!CurrentService.ServiceRecipients.Contains("SOLE_PROPRIETOR") && CurrentService.ServiceRecipients.Contains("LEGAL"))
                {
                    if (_orgList.Elements.All(x => x.Type != global::SolnoLor.Entities.Orgs.Type.SoleProprietor))
                    {
                        HintType = FormHintType.HowCreateAcount;
                    }
                    else
                    {
                        HintType = FormHintType.ChangeOrganizationLegal;
                        return false;
                    }
                }

                else if (!CurrentService.ServiceRecipients.Contains("SOLE_PROPRIETOR") && !CurrentService.ServiceRecipients.Contains("LEGAL") &&
                    (CurrentService.ServiceRecipients.Contains("PERSON") || CurrentService.ServiceRecipients.Contains("PERSON_CONFIRMED") || CurrentService.ServiceRecipients.Contains("PERSON_LIGHT")))
                {
                    HintType = FormHintType.GoToPortal;
                    return false;
                }

                else if (CurrentService.ServiceRecipients.Contains("FOREIGNER") && !CurrentService.ServiceRecipients.Contains("SOLE_PROPRIETOR") && !CurrentService.ServiceRecipients.Contains("LEGAL") &&
                    !CurrentService.ServiceRecipients.Contains("PERSON") && !CurrentService.ServiceRecipients.Contains("PERSON_CONFIRMED") && !CurrentService.ServiceRecipients.Contains("PERSON_LIGHT")
                    && _orgList.Elements.Any(x => x.Type == global::SolnoLor.Entities.Orgs.Type.Foreigner)
                    )
                {
                    HintType = FormHintType.GoToPortalPlanet;
                    return false;
                }
            }
            else if (org.Data.Type == global::SolnoLor.Entities.Orgs.Type.SoleProprietor)
            {
                // This mirrors the natural-person case for legal-entity services. Here VIEW rights
                // are also enough to proceed, and only WithoutAccess is refused.
                if (CurrentService.ServiceRecipients.Contains("LEGAL") &&
                    !CurrentService.ServiceRecipients.Contains("SOLE_PROPRIETOR") &&
                    _orgList.Elements.Any(x => x.Type == global::SolnoLor.Entities.Orgs.Type.SoleProprietor)
                    )
                {
                    switch (rights)
                    {
                        case EmployeeAccessRights.FULL:
                        case EmployeeAccessRights.EDIT:
                        case EmployeeAccessRights.VIEW:
                            HintType = FormHintType.Default;
                            return true;
                        // show hint and return false;

                        case EmployeeAccessRights.WithoutAccess:
                            HintType = FormHintType.Undefined;
                            return false;
                    }
                }

                else if (CurrentService.ServiceRecipients.Contains("LEGAL"))
                {
                    HintType = FormHintType.Default;
                    return true;
                }

                else if (!CurrentService.ServiceRecipients.Contains("LEGAL") && CurrentService.ServiceRecipients.Contains("SOLE_PROPRIETOR"))
                {
                    if (_orgList.Elements.All(x => x.Type != global::SolnoLor.Entities.Orgs.Type.NaturalPerson))
                    {
                        HintType = FormHintType.CreateSoleProprietorAccount;
                    }
                    else
                    {
                        HintType = FormHintType.ChangeOrganizationBusiness;
                        return false;
                    }
                }



                else if (!CurrentService.ServiceRecipients.Contains("SOLE_PROPRIETOR") && !CurrentService.ServiceRecipients.Contains("LEGAL") &&
                   (CurrentService.ServiceRecipients.Contains("PERSON") || CurrentService.ServiceRecipients.Contains("PERSON_CONFIRMED") || CurrentService.ServiceRecipients.Contains("PERSON_LIGHT")))
                {
                    HintType = FormHintType.GoToPortal;
                    return false;
                }

                else if (CurrentService.ServiceRecipients.Contains("FOREIGNER") && !CurrentService.ServiceRecipients.Contains("SOLE_PROPRIETOR") && !CurrentService.ServiceRecipients.Contains("LEGAL") &&
                    !CurrentService.ServiceRecipients.Contains("PERSON") && !CurrentService.ServiceRecipients.Contains("PERSON_CONFIRMED") && !CurrentService.ServiceRecipients.Contains("PERSON_LIGHT")
                    && _orgList.Elements.Any(x => x.Type == global::SolnoLor.Entities.Orgs.Type.Foreigner)
                    )
                {
                    HintType = FormHintType.GoToPortalPlanet;
                    return false;
                }
            }

            // Reached when no branch returned. HintType is then Default, HowCreateAcount or
            // CreateSoleProprietorAccount.
            return true;
        }

        /// <summary>
        /// Matching URLs are opened in the external browser and false is returned for them. All
        /// other URLs are decided by the base implementation.
        /// </summary>
        public override bool ParseUrl(string url)
        {
            Mvx.Trace("Service web form navigating : {0}", url);

            // Trailing slashes are trimmed before the ordinal EndsWith checks. For example, an
            // address ending "profile/user/" becomes "profile/user" and matches. The Contains
            // checks here and below are case-sensitive.
            if (url.TrimEnd('/').EndsWith("profile/user/personal", StringComparison.Ordinal)
                || url.TrimEnd('/').EndsWith("profile/user", StringComparison.Ordinal)
                || url.TrimEnd('/').Contains("appeals/new/?org=")
                )
            {
                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(url);
                return false;
            }
            // A fixed site path fragment is matched anywhere in the URL.
            if (url.Contains("www.consultant.ru/document/cons_doc_LAW_"))
            {
                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(url);
                return false;
            }
            // Any URL containing the domain suffix in this check goes to the external browser.
            if (url.Contains(".gov.ru"))
            {
                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(url);
                return false;
            }
            return base.ParseUrl(url);
        }
    }
}
