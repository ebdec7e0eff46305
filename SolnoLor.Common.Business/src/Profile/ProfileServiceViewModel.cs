/*
 * Drives the profile page of one employee within one organisation. Init takes the user and
 * organisation ids, closes the page when either is empty, and records whether the user is the
 * signed-in one. Each activation reloads the employee's attributes, access groups and contacts in
 * that order. For the signed-in user, each piece is taken from the shared object store when
 * present; otherwise it is requested from the content providers. A failed request hides the
 * indicator and ends loading, leaving the remaining properties unchanged. The chief flag and the
 * group names set the access rights behind the role text and admin flag.
 */
using System;using System.Linq;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Orgs;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Business.ViewModels.Profile
{
    public class ProfileServiceViewModel : BusyCapableViewModel
    {
        private readonly IProfileContentProvider _profileContentProvider;

        private readonly IOrganizationsContentProvider _organizationsContentProvider;

        private readonly ICommonObjectsService _commonObjectsService;

        private string _userOid;

        private string _orgOid;

        private bool _selfUser;

        private MvxCommand _employeeEditCommand;

        private string _employeeRank;

        private string _employeePhone;

        private string _employeeEmail;

        /// <summary>
        /// Set to OrganisationChief by the employee's chief flag; otherwise rebuilt from group
        /// names in UpdateAccessGroups. It is not reset between activations.
        /// </summary>
        private EmployeeAccessRights _accessRights;

        public ProfileServiceViewModel(
            IOrganizationsContentProvider organizationsContentProvider, 
            IProfileContentProvider profileContentProvider,
            ICommonObjectsService commonObjectsService)
        {
            _organizationsContentProvider = organizationsContentProvider;
            _commonObjectsService = commonObjectsService;
            _profileContentProvider = profileContentProvider;
        }

        public override string PageTitle
        {
            get { return StringResources_Business.Profile_Service_View_Title; }
        }

        public System.Windows.Input.ICommand EmployeeEditCommand
        {
            get
            {
                // Created on first read; later reads return the same command instance.
                _employeeEditCommand = _employeeEditCommand ?? new MvxCommand(GoToEmployeeEditCommand);
                return _employeeEditCommand;
            }
        }

        public string EmployeeRank
        {
            // A null or empty rank is shown as a placeholder resource string instead of blank
            // text.
            get { return string.IsNullOrEmpty(_employeeRank) ? StringResources_Business.Org_Email_Empty : _employeeRank; }
            set { _employeeRank = value; RaisePropertyChanged(() => EmployeeRank); }
        }

        public string EmployeePhone
        {
            get { return string.IsNullOrEmpty(_employeePhone) ? StringResources_Business.Org_Phone_Empty : _employeePhone; }
            set { _employeePhone = value; RaisePropertyChanged(() => EmployeePhone); }
        }

        public string EmployeeEmail
        {
            get { return string.IsNullOrEmpty(_employeeEmail) ? StringResources_Business.Org_Email_Empty : _employeeEmail; }
            set { _employeeEmail = value; RaisePropertyChanged(() => EmployeeEmail); }
        }

        public string EmployeeRoleString
        {
            get
            {
                // Both admin values give the same admin text. Any value not listed, including
                // WithoutAccess, falls to the full-employee text.
                switch (_accessRights)
                {
                    case EmployeeAccessRights.ProfileAdmin:
                    case EmployeeAccessRights.ProfileAdminWithDraftsAccess:
                        return StringResources_Business.Profile_Admin;
                    case EmployeeAccessRights.OrganisationChief:
                        return StringResources_Business.Profile_Chief;
                    case EmployeeAccessRights.EmployeeWithDraftsAccess:
                        return StringResources_Business.Profile_Draft_Employee;
                    default:
                        return StringResources_Business.Profile_Employee_Full;
                }
            }
        }

        public string AdminRoleTitle
        {
            get { return StringResources_Business.Profile_Admin; }
        }

        public bool IsAdminRights
        {
            // True for a chief or either admin value. IsAdminGroup always returns false, so it
            // never changes the result.
            get { return _accessRights == EmployeeAccessRights.OrganisationChief || _accessRights == EmployeeAccessRights.ProfileAdmin || _accessRights == EmployeeAccessRights.ProfileAdminWithDraftsAccess || IsAdminGroup; }
        }

        public bool IsAdminGroup
        {
            get { return false; }
        }

        public void Init(string userOid, string orgOid)
        {
            if (string.IsNullOrEmpty(userOid) || string.IsNullOrEmpty(orgOid))
            {
                Close(this);
                return;
            }

            _userOid = userOid;
            _orgOid = orgOid;

            // Decides whether LoadScreenData may use objects cached in the shared store, which it
            // does only for the signed-in user.
            _selfUser = Settings.ValnozoOid == userOid;
        }

        public override async void Activated()
        {
            base.Activated();
            await LoadScreenData();
        }

        private async System.Threading.Tasks.Task LoadScreenData()
        {
            // Shown once for the whole sequence of up to three requests. Each exit path below
            // hides it again.
            ShowIndicator(StringResources.Loading);

            FullEmployeeAttributes empl;

            // Cached attributes are used only when viewing one's own profile. Any other user is
            // always fetched by user and organisation id.
            if (_selfUser && _commonObjectsService.Contains<FullEmployeeAttributes>())
            {
                empl = _commonObjectsService.GetObject<FullEmployeeAttributes>();
            }
            else
            {
                var employee = await _organizationsContentProvider.GetEmployeeInfo(_userOid, _orgOid);
                if (employee.HasError)
                {
                    HideIndicator();
                    return;
                }
                empl = employee.Data;
            }

            EmployeeRank = empl.Position;
            EmployeeEmail = empl.CorporateContact;

            // Must run before UpdateAccessGroups: a chief keeps OrganisationChief there and their
            // groups are not scanned. A non-chief's rights are not touched here.
            if (empl.Chief)
                _accessRights = EmployeeAccessRights.OrganisationChief;

            EmployeeGroups employeeGroups;

            if (_selfUser && _commonObjectsService.Contains<EmployeeGroups>())
            {
                employeeGroups = _commonObjectsService.GetObject<EmployeeGroups>();
            }
            else
            {
                var groups = await _organizationsContentProvider.GetEmployeeGroups(_userOid, _orgOid);
                if (groups.HasError)
                {
                    HideIndicator();
                    return;
                }
                employeeGroups = groups.Data;
            }
            // Groups are applied before contacts are loaded, so the role text updates even if the
            // contacts request then fails.
            UpdateAccessGroups(employeeGroups.Elements);

            PersonalDataContactsResult contactResult;

            if (_selfUser && _commonObjectsService.Contains<PersonalDataContactsResult>())
            {
                contactResult = _commonObjectsService.GetObject<PersonalDataContactsResult>();
            }
            else
            {
                var contactData = await _profileContentProvider.GetContactsData(_userOid);
                if (contactData.HasError)
                {
                    HideIndicator();
                    return;
                }
                contactResult = contactData.Data;
            }

            // Without contact elements the phone is set to an empty string. The EmployeePhone
            // getter then returns the phone placeholder, and loading still completes.
            if (contactResult?.Elements == null)
            {
                EmployeePhone = "";
                DataLoaded();
                HideIndicator();
                return;
            }

            // Picks the first state-phone contact with a non-empty value. For example, if the
            // first state phone is empty and the second is filled, the second one is shown.
            var phone = contactResult.Elements.FirstOrDefault(
                c => c.ContactType == PersonalContactType.StatePhone && !string.IsNullOrEmpty(c.Value));
            EmployeePhone = phone != null ? phone.Value : "";

            DataLoaded();

            HideIndicator();
        }

        private void UpdateAccessGroups(IEnumerable<string> groups)
        {
            // Rights are cleared to WithoutAccess and rebuilt with bitwise OR. Matching is a
            // case-sensitive substring test, so a group named "X.ORG_ADMIN.Y" also grants
            // ProfileAdmin. One group containing both texts sets both flags.
            if (_accessRights != EmployeeAccessRights.OrganisationChief)
            {
                _accessRights = EmployeeAccessRights.WithoutAccess;

                foreach (var group in groups)
                {
                    if (group.Contains("ORG_ADMIN"))
                    {
                        _accessRights |= EmployeeAccessRights.ProfileAdmin;
                    }
                    if (group.Contains("PGU.ORG_CAB.ACCESS"))
                    {
                        _accessRights |= EmployeeAccessRights.EmployeeWithDraftsAccess;
                    }
                }
            }

            // The rights field has no notifying setter, so every dependent property is raised here
            // after each recalculation, chief or not.
            RaisePropertyChanged(() => EmployeeRoleString);
            RaisePropertyChanged(() => IsAdminRights);
            RaisePropertyChanged(() => AdminRoleTitle);
            RaisePropertyChanged(() => IsAdminGroup);

        }

        private void GoToEmployeeEditCommand()
        {
            // Fills the external edit-profile URL template with the organisation id first and the
            // user id second, then opens it in the browser.
            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(String.Format(RequestUrls.ExternalProfile.EditMyProfile, _orgOid, _userOid));
        }
    }
}
