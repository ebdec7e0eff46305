/*
 * Support message form for users who are not signed in. It adds name, phone and email fields, each
 * validated by a regex attribute, to the base message-with-attachments view model. When the view
 * first loads without a subject, an action sheet asks for one. The choice is stored as a key/value
 * pair: the key goes to the service and the value is shown in Subject. Sending checks
 * reachability, validates the message and the form, and posts through the support provider. On
 * success it shows an alert that closes the screen when dismissed.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Platform;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Validation;
using SolnoLor.Utilities;
using Acr.UserDialogs;

namespace SolnoLor.Common.ViewModels.Support
{
    public class UnauthorizedSupportMessageViewModel : BaseSupportMessageViewModel
    {
        private readonly ISupportContentProvider _supportProvider;

        private KeyValuePair<string, string> _subjId;

        #region Fields
        /// <summary>
        /// The phone field starts with this prefix; at send time a value that is only this prefix
        /// counts as no phone.
        /// </summary>
        const string MASK_BEGINING = "+7";

        private string _fio;
        private string _email;
        private string _phoneNubmer;
        #endregion

        public UnauthorizedSupportMessageViewModel(ISupportContentProvider supportProvider)
        {
            _supportProvider = supportProvider;
            _phoneNubmer = MASK_BEGINING;

        }

        #region Props

       /// <summary>
       /// Adds the Email requirement to the base conditions; the Email setter raises this property,
       /// and the base raises it on message changes.
       /// </summary>
       public override bool IsRequiredFieldsNotEmpty => Email.HasValue() && base.IsRequiredFieldsNotEmpty;

        public KeyValuePair<string,string> SubjId
        {
            get { return _subjId; }
            set
            {
                _subjId = value; 
                RaisePropertyChanged(() => SubjId);
                RaisePropertyChanged(() => Subject);
                // DataLoaded runs after every subject change, including the first choice made from
                // the action sheet.
                DataLoaded();
            }
        }

        /// <summary>
        /// Before any subject is chosen Value is null, so only the prefix text is shown.
        /// </summary>
        public string Subject => StringResources.Support_Subject + SubjId.Value;

        /// <summary>
        /// Accepts one to four words of Cyrillic or Latin letters and hyphens separated by
        /// whitespace, with at least one word present.
        /// </summary>
        [RegexAttribute("^\\s*[А-Яа-яA-Za-z-]*\\s*[А-Яа-яA-Za-z-]+\\s*[А-Яа-яA-Za-z-]*\\s*[А-Яа-яA-Za-z-]*\\s*$", "неверный формат поля", "ФИО", false)]
        public string Fio
        {
            get { return _fio; }
            set
            {
                _fio = value;
                RaisePropertyChanged(() => Fio);
            }
        }
        /// <summary>
        /// Accepts forms such as "+7(123)456-78-90" or "+7 (123) 456-78-90".
        /// </summary>
        [RegexAttribute("^\\+7\\s?\\(\\d{3}\\)\\s?\\d{3}-\\d{2}-\\d{2}$", "неверный формат поля", "Мобильный телефон", false)]
        public string PhoneNubmer {
            get { return _phoneNubmer; }
            set
            {
                _phoneNubmer = value;
                RaisePropertyChanged(() => PhoneNubmer);
                RaisePropertyChanged(() => IsRequiredFieldsNotEmpty);
            }
        }
     
        /// <summary>
        /// Email must pass both the pattern check and the required-field check during Validate.
        /// </summary>
        [RegexAttribute("^[a-zA-Z0-9_.+-]+@[a-zA-Z0-9-]+\\.[a-zA-Z0-9-.]+$", "неверный формат поля",
            "Адрес электронной почты", false)]
        [IsRequired("Адрес электронной почты", "поле обязательно для заполнения")]
        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
                RaisePropertyChanged(() => Email);
                RaisePropertyChanged(() => IsRequiredFieldsNotEmpty);
            }
        }


        #endregion
        #region Commands
        protected override async void DoSendCommand()
        {
            // This method is handed to the reachability check as its callback, and the send body
            // runs only when the check returns true.
            if (CheckHostReachability(DoSendCommand))
            {
                // Saves the typed value so the field shown to the user is restored at the end,
                // whichever branch runs.
                var phone = PhoneNubmer;

                // Example: "+7 (" becomes "+7(" once spaces are removed and counts as empty, so
                // the service gets an empty phone instead of the mask.
                if (PhoneNubmer.Replace(" ", "") == MASK_BEGINING || PhoneNubmer.Replace(" ", "") == "+7(")  
                {
                    PhoneNubmer = string.Empty;
                }
                // At least one contact, email or phone, must be present.
                if (!Email.HasValue() && !PhoneNubmer.HasValue())
                {
                    OnError(StringResources.UnauthorizedSupportMessage_AlertEmptyData);
                }
                else if (Validate(UserMessage) && Validate())
                {
                    ShowIndicator();
                    var response = await _supportProvider.CreateMessageUnauthorized(SubjId.Key, UserMessage.Message,
                        PhoneNubmer, Email, Fio);
                    HideIndicator();
                    if (CheckServiceResponse(response, DoSendCommand, CommonStrings.ServiceNotAvailable_SupportMessage))
                    {
                        // The screen closes only after the user dismisses the sent alert.
                        Mvx.Resolve<IUserDialogs>().Alert(new AlertConfig
                        {
                            Message = StringResources.SupportNewMessage_SentAlert,
                            OkText = StringResources.OK,
                            OnAction = () => Close(this),
                        });
                    }
                }
                // Restoring the saved value raises PhoneNubmer again, so the mask reappears after
                // a blanked send.
                PhoneNubmer = phone;
            }
        }
        #endregion


        #region Lifecycle
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The subject line shows the chosen subject; the message is sent under its key.
            if (SubjId.Key == null)
            {
                ChooseSubject();
            }
        }

        /// <summary>
        /// Two options share the SUBJECT_REG key and differ only in their displayed text.
        /// Dismissing the sheet without a choice leaves the key null, so the next ViewLoaded asks
        /// again.
        /// </summary>
        private void ChooseSubject()
        {
            Mvx.Resolve<IUserDialogs>().ActionSheet(new ActionSheetConfig
            {
                Title = StringResources.Support_ChoiceSubject,
                Options = new[]
                {
                    new ActionSheetOption(StringResources.Support_Payments, () => SubjId = new KeyValuePair<string, string>(SupportMessageDetailsViewModel.SUBJECT_PAYMENT, StringResources.Support_Payments)),
                    new ActionSheetOption(StringResources.PersonalData, () => SubjId = new KeyValuePair<string, string>(SupportMessageDetailsViewModel.SUBJECT_REG, StringResources.PersonalData)),
                    new ActionSheetOption(StringResources.ProfileView_Verification, () => SubjId = new KeyValuePair<string, string>(SupportMessageDetailsViewModel.SUBJECT_REG, StringResources.ProfileView_Verification)),
                    new ActionSheetOption(StringResources.Support_Service, () => SubjId = new KeyValuePair<string, string>(SupportMessageDetailsViewModel.SUBJECT_USAGE, StringResources.Support_Service)),
                    new ActionSheetOption(StringResources.Other, () => SubjId = new KeyValuePair<string, string>(SupportMessageDetailsViewModel.SUBJECT_MOBILE, StringResources.Other))
                }
            });
        }

        public override void Activated()
        {
            base.Activated();
            // Every activation shows the unauthorized notice and then navigates back.
            ShowAlert(StringResources.OmniChat_IsUnauthorized);
            DoGoBackCommand();
        }
        #endregion

      
    }
}
