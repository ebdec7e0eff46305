/*
 * Collects the data needed to look up a person's INN (birth date, passport series and number,
 * passport issue date), pre-filling it from the user's profile, and submits the lookup. ViewLoaded
 * shows a busy indicator while LoadPersonalData takes the profile from the shared object cache or,
 * if it is not there, from the profile provider; SetPersonalData then copies it into the bound
 * properties. DoGetInnCommand sends the lookup and, depending on the flag passed to Init, either
 * shows the result screen or writes the INN into the profile and closes. The profile kept in
 * _personalData links loading and submission, and its ETag is used when the INN is saved back.
 */
using System;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using System.Threading.Tasks;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices.Inn;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Validation;

namespace SolnoLor.Common.ViewModels.CustomServices
{
    public class TaxDebtInnRequestViewModel : BusyCapableViewModel
    {
        private readonly ICustomServiceContentProvider _customServiceProvider;
        private DateTime? _birthDate;
        private readonly ICommonObjectsService _commonObjectsService;
        private MvxCommand _getInnCommand;
        private DateTime? _passportIssueDate;
        private string _passportSeriesNumber;
        private PersonalData _personalData;
        private readonly IProfileContentProvider _profileContentProvider;
        /// <summary>
        /// Set by Init from the navigation parameter; it chooses between opening the result screen
        /// and storing the INN and closing.
        /// </summary>
        private bool _showInnResult;

        public TaxDebtInnRequestViewModel(
            ICustomServiceContentProvider customServiceProvider,
            IProfileContentProvider profileContentProvider,
            ICommonObjectsService commonObjectsService
        )
        {
            _profileContentProvider = profileContentProvider;
            _commonObjectsService = commonObjectsService;
            _customServiceProvider = customServiceProvider;
        }

        public string FirstName { get; private set; }

        public string LastName { get; private set; }

        public string Patronymic { get; private set; }

        public string FIO
        {
            get
            {
                // Empty name parts become empty strings while the separating spaces stay, and
                // FirstName carries its own trailing space when present.
                return $"{(string.IsNullOrEmpty(LastName) ? "" : LastName)} {(string.IsNullOrEmpty(FirstName) ? "" : FirstName + " ")} {(string.IsNullOrEmpty(Patronymic) ? "" : Patronymic)}";
            }
        }

        public bool CanSubmit
        {
            get
            {
                // Submission needs both dates and a non-empty passport value; the passport format
                // is not checked here.
                return BirthDate.HasValue && PassportSeriesNumber.HasValue() && PassportIssueDate.HasValue;
            }
        }

        /// <summary>
        ///     Дата рождения, обязательная для заполнения
        /// </summary>
        [IsRequired("Дата рождения", "поле обязательно для заполнения")]
        public DateTime? BirthDate
        {
            get { return _birthDate; }
            set
            {
                // A lifted comparison with null is false, so clearing the field or entering a
                // future date keeps the previous value; notifications are still raised so the view
                // shows the value actually kept.
                if (value <= DateTime.Now)
                {
                    _birthDate = value;
                }
                RaisePropertyChanged(() => CanSubmit);
                RaisePropertyChanged(() => BirthDate);
            }
        }

        /// <summary>
        ///     Серия и номер паспорта, обязательная для заполнения
        /// </summary>
        [IsRequired("Серия и номер паспорта", "поле обязательно для заполнения")]
        [Regex(@"^\d{2}\s?\d{2}\s?\d{6}$", "неверный формат поля", "Серия и номер паспорта", false)]
        public string PassportSeriesNumber
        {
            get { return _passportSeriesNumber; }
            set
            {
                // Per the Regex attribute, two digits, two digits and six digits with optional
                // single whitespace between groups are accepted, for example 1234 567890 or 12 34
                // 567890.
                _passportSeriesNumber = value;
                RaisePropertyChanged(() => CanSubmit);
                RaisePropertyChanged(() => PassportSeriesNumber);
            }
        }

        /// <summary>
        ///     Дата выдачи документа, обязательная для заполнения
        /// </summary>
        [IsRequired("Дата выдачи паспорта", "поле обязательно для заполнения")]
        public DateTime? PassportIssueDate
        {
            get { return _passportIssueDate; }
            set
            {
                // Same guard as BirthDate: null and future dates leave the stored issue date
                // unchanged.
                if (value <= DateTime.Now)
                {
                    _passportIssueDate = value;
                }
                RaisePropertyChanged(() => CanSubmit);
                RaisePropertyChanged(() => PassportIssueDate);
            }
        }

        public ICommand GetInnCommand => _getInnCommand ?? (_getInnCommand = new MvxCommand(DoGetInnCommand));

        public override string PageTitle => StringResources.PrivateDataInn;

        /// <summary>
        /// Builds the not-found alert with initials: a first name b and a patronymic c after the
        /// last name give Lastname B.C., followed by the birth date as dd.MM.yyyy and the passport
        /// value as typed.
        /// </summary>
        private string NotFoundAlert =>
            $"{StringResources.TaxDebtInnResponse_ForThatData}\r\n{LastName} {(FirstName.HasValue() ? FirstName.ToUpper()[0].ToString() : string.Empty)}.{(Patronymic.HasValue() ? Patronymic.ToUpper()[0].ToString() : string.Empty)}., {_birthDate.Value.ToString("dd.MM.yyyy")} {StringResources.BirthYearShort}, {StringResources.Passport.ToLower()} {PassportSeriesNumber} {StringResources.InnNotFound}.\r\n{StringResources.TaxDebtInnResponse_TryEditData}";

        public override async void ViewLoaded()
        {
            base.ViewLoaded();
            // The indicator covers the whole profile load, which can take two network calls.
            ShowIndicator(StringResources.Loading);
            await LoadPersonalData();
            HideIndicator();
        }

        /// <summary>
        /// MvvmCross calls this with the navigation parameter before the view loads.
        /// </summary>
        public void Init(bool showInnResult)
        {
            _showInnResult = showInnResult;
        }

        private async Task LoadPersonalData()
        {
            // A profile already held by the shared service is reused without any network call.
            var commonPersonalData = _commonObjectsService.GetObject<PersonalData>();
            if (commonPersonalData == null)
            {
                var response = await _profileContentProvider.GetPersonalData(Settings.ValnozoOid);
                // If the profile response fails the check, nothing is copied and the form stays
                // empty.
                if (CheckServiceResponse(response))
                {
                    commonPersonalData = response.Data;

                    var docResponse = await _profileContentProvider.GetDocuments(Settings.ValnozoOid);
                    // Documents are optional: a failed document request still lets the profile be
                    // used without them.
                    if (docResponse != null && !docResponse.HasError)
                    {
                        commonPersonalData.Documents = docResponse.Data;
                    }

                    // The freshly loaded profile is used only by this view model; it is not
                    // written to the shared cache here.
                    SetPersonalData(commonPersonalData);
                }
            }
            else
            {
                SetPersonalData(commonPersonalData);
            }
        }

        private void SetPersonalData(PersonalData personalData)
        {
            // Without passport data the passport fields keep whatever they already held.
            if (personalData.Passport != null)
            {
                // Series and number are joined with a space, a form the passport pattern accepts
                // and DoGetInnCommand strips again.
                PassportSeriesNumber = $"{personalData.Passport.Series} {personalData.Passport.Number}";
                PassportIssueDate = personalData.Passport.IssueDate;
            }

            // These properties have private setters that raise nothing, so FIO is raised once at
            // the end.
            FirstName = personalData.FirstName;
            LastName = personalData.LastName;
            Patronymic = personalData.MiddleName;
            BirthDate = personalData.BirthDate;

            // Kept for DoGetInnCommand, which needs its Inn, its ETag and its profile type.
            _personalData = personalData;

            RaisePropertyChanged(() => FIO);
        }

        private async void DoGetInnCommand()
        {
            if (Validate())
            {
                // The provider receives the passport without spaces, so 12 34 567890 becomes
                // 1234567890, while the result screen still gets the value as typed.
                string passport = PassportSeriesNumber.Replace(" ", string.Empty);
                PersonalDataDecor persDataDecor = new PersonalDataDecor(_personalData);
                ShowIndicator();
                var response =
                    await
                        _customServiceProvider.GetInn(LastName, FirstName, Patronymic, BirthDate.Value,
                            PassportIssueDate.Value, passport);
                if (CheckServiceResponse(response))
                {
                    try
                    {
                        string inn;
                        string resultCode;
                        // A missing link anywhere in the Form, Content and InnResult chain, or an
                        // empty INN, counts as not found with code -1; otherwise the code is 1.
                        if (response.Data.Form == null || response.Data.Form.Content == null || response.Data.Form.Content.InnResult == null || !response.Data.Form.Content.InnResult.Inn.HasValue())
                        {
                            resultCode = "-1";
                            inn = null;
                        }
                        else
                        {
                            inn = response.Data.Form.Content.InnResult.Inn;
                            resultCode = "1";
                        }

                        if (resultCode == "1")
                        {
                            if (_showInnResult)
                            {
                                //изменение инн в профайле юзера
                                if (!persDataDecor.IsLiteProfile && inn != _personalData.Inn)
                                {
                                    var profileResult =
                                        await
                                            _profileContentProvider.SetInn(inn, _personalData.ETag,
                                                Settings.ValnozoOid);
                                    // On success the cached profile object, if there is one,
                                    // receives the new INN so other screens see it; _personalData
                                    // now refers to that cached object.
                                    if ((profileResult != null) && (profileResult.Data != null) && (!profileResult.HasError))
                                    {
                                        HideIndicator();
                                        //в список персональных данных
                                        _personalData = _commonObjectsService.GetObject<PersonalData>();
                                        if (_personalData != null)
                                            _personalData.Inn = inn;
                                    }
                                    else
                                    {
                                        // On failure the profile is read again and its ETag is
                                        // copied into _personalData, so a later attempt sends the
                                        // current ETag.
                                        var personalDataResponse =
                                            await
                                                _profileContentProvider.GetPersonalData(Settings.ValnozoOid);
                                        HideIndicator();
                                        if ((personalDataResponse != null) && (!personalDataResponse.HasError))
                                        {
                                            //запоминаем ETag для дальнейшего изменения инн
                                            _personalData.ETag = personalDataResponse.Data.ETag;
                                        }
                                    }

                                }

                                HideIndicator();
                                // MvvmCross matches these member names to the parameters of
                                // TaxDebtInnResponseViewModel.Init; on this path the code passed
                                // is always 1.
                                ShowViewModel<TaxDebtInnResponseViewModel>(new
                                {
                                    inn,
                                    resultCode,
                                    lastName = LastName,
                                    firstName = FirstName,
                                    patronymic = Patronymic,
                                    birthDate = BirthDate.Value,
                                    passportSeriesNumber = PassportSeriesNumber
                                });

                                return;
                            }
                            // Without the result screen, the INN goes into the profile, which is
                            // stored in the shared cache before the view closes.
                            _personalData.Inn = inn;

                            _commonObjectsService.SetObject(_personalData);
                            HideIndicator();
                            Close(this);

                            return;
                        }
                        // Reached only when the lookup found no INN.
                        Mvx.Resolve<IUserDialogs>().Alert(NotFoundAlert);
                    }
                    catch (Exception)
                    {
                        // Any exception while handling the lookup or updating the profile becomes
                        // a generic service error.
                        OnError(StringResources.ServiceError);
                    }
                }
                // Hides the indicator after the not-found alert, a caught error or a rejected
                // response; the successful paths have already returned.
                HideIndicator();
            }
        }
    }
}
