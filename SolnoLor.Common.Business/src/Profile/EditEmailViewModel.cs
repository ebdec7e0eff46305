/*
 * Drives a screen where the user views and edits the organization's email contact. On activation
 * it loads the organization info for the org and branch in the settings and picks the first email
 * contact. It then fills the editable address and a saved copy of it, and raises change
 * notifications for every derived property. Saving, or resending a confirmation, builds a new
 * email contact and sends it through the provider. A successful response triggers a fresh load, so
 * after each successful send the screen shows the server's state rather than the local edit. The
 * derived properties turn the contact's state and in-progress flag into hints and visibility
 * flags.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using Acr.UserDialogs;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Entities.Orgs;
using SolnoLor.Entities.Extensions;
using SolnoLor.Common.Helpers;
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Common.Business.ViewModels.Profile
{
    public class EditEmailViewModel : BusyCapableViewModel
    {
        #region fields

        private readonly IOrganizationsContentProvider _organizationsContentProvider;
        private string _eTag;
        private OrgContact _orgEmail;
        private IMvxCommand _reconfirmationCommand;
        private IMvxCommand _changeEmailCommand;
        private string _organizationEmail;
        /// <summary>
        /// Address as last loaded from the server, set to an empty string rather than null after
        /// each successful load. EnableSaveAction compares the edited value against it.
        /// </summary>
        private string _organizationEmailTemp;
        private readonly Regex _emailPattern = new Regex(@"^[-a-z0-9!#$%&'*+/=?^_`{|}~]+(?:\.[-a-z0-9!#$%&'*+/=?^_`{|}~]+)*@(?:[a-z0-9]([-a-z0-9]{0,61}[a-z0-9])?\.)*(?:aero|arpa|asia|biz|cat|com|coop|edu|gov|info|int|jobs|mil|mobi|museum|name|net|org|pro|tel|travel|[a-z][a-z])$", RegexOptions.IgnoreCase);


        #endregion

        #region ctor

        public EditEmailViewModel(IOrganizationsContentProvider organizationsContentProvider)
        {
            _organizationsContentProvider = organizationsContentProvider;
        }

        #endregion

        #region properties

        /// <summary>
        /// True only when the edited text is non-empty and differs from the loaded address; for
        /// example, typing the loaded value back in disables saving again.
        /// </summary>
        public bool EnableSaveAction => OrganizationEmail != _organizationEmailTemp
                                               && !string.IsNullOrEmpty(OrganizationEmail);

        /// <summary>
        /// Combines the contact's state and its VerifyingInProcess flag into one display state.
        /// Verified or NotVerified with a verification under way both report Verifying, and
        /// Verifying stays Verifying. A missing contact or any other state gives Undefined.
        /// </summary>
        public ContactState OrganizationEmailState => _orgEmail?.State == ContactState.Verified ? (_orgEmail.VerifyingInProcess == false ? ContactState.Verified : ContactState.Verifying) : 
                                                          _orgEmail?.State == ContactState.NotVerified ? (_orgEmail.VerifyingInProcess == false ? ContactState.NotVerified : ContactState.Verifying) : 
                                                          _orgEmail?.State == ContactState.Verifying ? ContactState.Verifying : ContactState.Undefined;
        /// <summary>
        /// HasEmail is checked first, so _orgEmail is non-null when its State is read.
        /// </summary>
        public bool IsEmailConfirmed => HasEmail && _orgEmail.State == ContactState.Verified;
        public bool HasEmail => !string.IsNullOrEmpty(_orgEmail?.Value);

        public string OrganizationEmail
        {
            get
            {
                return _organizationEmail;
            }
            // Also notifies EnableSaveAction, which depends on this value, so typing in the field
            // alone enables or disables saving.
            set
            {
                _organizationEmail = value;
                RaisePropertyChanged(() => OrganizationEmail);
                RaisePropertyChanged(() => EnableSaveAction);
            }
        }

        /// <summary>
        /// Shows the pending address if one is recorded, otherwise the current value, inside the
        /// resource template.
        /// </summary>
        public string EmailInTheProcessOfChanging => string.Format(StringResources_Business.EmailInTheProcessOfChanging, _orgEmail.VerifyingProcessState ?? _orgEmail.Value);

        public bool IsEmailInTheProcessOfChanging
        {
            get
            {
                // NotVerified counts only when an address exists and a verification is running,
                // and Verifying counts only when a pending address is recorded. A Verified contact
                // with a verification running already maps to Verifying through
                // OrganizationEmailState.
                switch (OrganizationEmailState)
                {
                    case ContactState.NotVerified:
                        if (_orgEmail.Value.HasValue() &&
                            _orgEmail.VerifyingInProcess)
                        {
                            return true;
                        }
                        break;
                    case ContactState.Verifying:
                        if (_orgEmail.VerifyingProcessState.HasValue())
                        {
                            return true;
                        }
                        break;
                }

                return false;
            }
        }

        public string EmailHint
        {
            get
            {
                // A missing contact or an empty value gets the add-address hint before any state
                // is checked, and a confirmed address gets an empty hint.
                if (!HasEmail)
                {
                    return StringResources_Business.Email_Hint_Add;
                }
                switch (OrganizationEmailState)
                {
                    case ContactState.NotVerified:
                        return StringResources_Business.Email_Hint_Unconfirmed;
                    case ContactState.Verifying:
                        return StringResources_Business.Email_Hint_Verifying;
                    default:
                        return "";
                }
            }
        }

        public override string PageTitle => StringResources_Business.Email_Edit_Title;
        public string SaveMenuText => StringResources.Save;

        #endregion

        #region commands

        public ICommand ReconfirmationCommand
        {
            get { return _reconfirmationCommand = _reconfirmationCommand ?? new MvxCommand(ExecuteReconfirmationCommand); }
        }

        public ICommand ChangeEmailCommand
        {
            get { return _changeEmailCommand = _changeEmailCommand ?? new MvxCommand(ExecuteChangeEmailCommand); }
        }

        /// <summary>
        /// Reports the click metric before sending, so it is recorded even if the send fails.
        /// </summary>
        private async void ExecuteReconfirmationCommand()
        {
            ReportMetricaEvent(MetrikaEvents.SendReconfirmationEmailClick);
            await ConfirmEmail();
        }

        private async void ExecuteChangeEmailCommand()
        {
            // Ignores the command while saving is disabled, for example when the address is
            // unchanged or empty.
            if (!EnableSaveAction)
                return;

            await UpdateEmail();
        }

        private void ShowIncorrectEmailDialog()
        {
            ShowErrorDialog(StringResources_Business.Email_Error_Dlg_Content);
        }

        private void ShowAlreadyUsedEmailDialog()
        {
            ShowErrorDialog(StringResources_Business.Email_Already_Reg_Dlg_Content);
        }

        private void ShowErrorDialog(string message)
        {
            Mvx.Resolve<IUserDialogs>().Alert(new AlertConfig
            {
                Title = StringResources_Business.Error_Dlg_Title,
                Message = message,
                OkText = StringResources.Close
            });
        }

        #endregion

        #region base overrides

        /// <summary>
        /// Base activation runs first. DataLoaded runs only after the load returns, whether it
        /// succeeded or fell back to the retry dialog.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();

            await UpdateOrgIndoData();

            DataLoaded();
        }

        #endregion

        #region methods

        /// <summary>
        /// Notifies every derived property at once, because they all read _orgEmail, which changes
        /// without going through a setter.
        /// </summary>
        public void UpdateProperties()
        {
            RaisePropertyChanged(() => EnableSaveAction);
            RaisePropertyChanged(() => OrganizationEmailState);
            RaisePropertyChanged(() => IsEmailConfirmed);
            RaisePropertyChanged(() => HasEmail);
            RaisePropertyChanged(() => OrganizationEmail);
            RaisePropertyChanged(() => EmailInTheProcessOfChanging);
            RaisePropertyChanged(() => EmailHint);
            RaisePropertyChanged(() => IsEmailInTheProcessOfChanging);
        }

        public async System.Threading.Tasks.Task UpdateOrgIndoData()
        {
            var oid = Settings.UserOrganization.Oid;
            ShowIndicator();
            // The indicator is hidden right after the call and before the result is checked, so it
            // does not stay up on failure.
            var orgInfo = await _organizationsContentProvider.GetOrgInfo(oid, Settings.UserOrganization.BranchOid);
            HideIndicator();
            if (!orgInfo.HasError)
            {
                _orgEmail = orgInfo.Data.Contacts.Elements.FirstOrDefault(x => x.ContactType == OrgContactType.Email);

                // For NotVerified, the field is filled only when a verification is running or
                // VerifyingState is empty, and Value wins over the pending address; otherwise
                // OrganizationEmail keeps its previous value. Verified takes Value as it is, and a
                // missing contact or any other state falls back to an empty string.
                switch (_orgEmail?.State)
                {
                    case ContactState.NotVerified:
                    {
                        if (_orgEmail.VerifyingInProcess || !_orgEmail.VerifyingState.HasValue())
                        {
                            OrganizationEmail = _orgEmail.Value ?? _orgEmail.VerifyingProcessState;
                        }
                        break;
                    }
                    case ContactState.Verified:
                        OrganizationEmail = _orgEmail?.Value;
                        break;
                    default:
                        OrganizationEmail = _orgEmail?.Value ?? string.Empty;
                        break;
                }

                // Snapshot of the loaded address; null becomes an empty string so EnableSaveAction
                // always compares against a string.
                _organizationEmailTemp = OrganizationEmail ?? "";

                UpdateProperties();

            }
            else
            {
                // On failure, asks whether to retry. Confirming reloads by calling this method
                // again, and declining closes the screen.
                Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                {
                    Message = "Не удалось получить информацию об Email. Отправить запрос повторно?",
                    OkText = StringResources.OK,
                    CancelText = StringResources.Close,
                    OnAction = async c =>
                    {
                        if (c)
                        {
                            await UpdateOrgIndoData();
                        }
                        else
                        {
                            Close(this);
                        }
                    }
                });
            }
        }

        private async System.Threading.Tasks.Task ConfirmEmail()
        {
            // While a verification is pending, the pending address is sent again; otherwise the
            // address currently in the field is sent.
            var contact = new OrgContact
            {
                ContactType = OrgContactType.Email,
                Value = _orgEmail.VerifyingInProcess ? _orgEmail.VerifyingProcessState : _organizationEmail
            };

            await UpdateContact(contact);
        }

        private async System.Threading.Tasks.Task UpdateEmail()
        {
            var contact = new OrgContact
            {
                ContactType = OrgContactType.Email,
                Value = _organizationEmail
            };

            // The ETag is attached only when one is held; otherwise the contact is sent without
            // it.
            if (!string.IsNullOrEmpty(_eTag))
                contact.ETag = _eTag;

            await UpdateContact(contact);
        }

        private async System.Threading.Tasks.Task UpdateContact(OrgContact contact)
        {
            ShowIndicator();
            var response = await _organizationsContentProvider
                .ChangeEmail(Settings.UserOrganization.Oid, Settings.UserOrganization.BranchOid, contact);
            HideIndicator();

            // Success requires a response, no error code and HasError false. The data is then
            // reloaded, so the state, the hints and the saved copy refresh.
            if (response != null && string.IsNullOrEmpty(response.Error?.Code) && !response.HasError)
            {
                await UpdateOrgIndoData();
            }

            else
            {
                // Only code "400" with a non-empty field shows the invalid-address alert; other
                // failures show nothing here.
                if (response.Error.Code == "400" && OrganizationEmail.HasValue())
                    ShowAlert("Указан некорректный адрес электронной почты", null, null, StringResources.Error);
            }
        }

        #endregion
    }
}
