using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders;
using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SolnoLor.Entities.Profile;
using PersonalContact = SolnoLor.Entities.Profile.PersonalContact;
using PersonalDataContactsResult = SolnoLor.Entities.Profile.PersonalDataContactsResult;

namespace SolnoLor.Common.ViewModels.Verification
{

    /// <summary>
    /// Представляет модель отображения для состояния авто-верификации паспортных данных
    /// </summary>
    public class AutoVerificationViewModel : BusyCapableViewModel
    {
        #region Fields

        private readonly IMvxMessenger _messenger;

        private readonly IProfileContentProvider _profileContentProvider;
        private MvxCommand _editDataCommand;
        private MvxCommand _collateDataCommand;
        private MvxCommand _verificationCorrection;
        private PersonalDataVerificationCheckResult _verificationState;
        private bool _statusPolling;
        private PersonalDataDecor _personalData;
        private string _mobileNumber;
        private string _fio;
        private string _passportData;
        private string _snils;

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор
        /// </summary>
        public AutoVerificationViewModel(IProfileContentProvider profileContentProvider, IMvxMessenger messenger)
        {
            //коннекты
            _profileContentProvider = profileContentProvider;
            //обнуляем переменные состояния процесса верификации
            _verificationState = null;

            _messenger = messenger;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets заголовок формы авто верификации.
        /// </summary>
        public override string PageTitle
        {
            get { return StringResources.AdditionalPersonalData_AvowTitle; }
        }

        /// <summary>
        /// Состояние верификации СНИЛС
        /// </summary>
        public VerificationStatus SnilsState
        {
            get
            {
                if (_verificationState != null)
                {
                    var detail = _verificationState.FlowDetails.FirstOrDefault(x => x.Name == VerificationDocument.Snils);
                    // A missing SNILS entry reads as InProgress, not as a failure.
                    return detail?.Status ?? VerificationStatus.InProgress;
                }
                else
                {
                    return VerificationStatus.InProgress;
                }
            }
        }

        /// <summary>
        /// Состояние верификации паспорта
        /// </summary>
        public VerificationStatus PassportState
        {
            get
            {
                if (_verificationState != null)
                {
                    var detail = _verificationState.FlowDetails.FirstOrDefault(x => x.Name == VerificationDocument.Passport);
                    return detail?.Status ?? VerificationStatus.InProgress;
                }
                else
                {
                    return VerificationStatus.InProgress;
                }
            }
        }

        /// <summary>
        /// Признак завершения проверки СНИЛС и паспорта
        /// </summary>
        public bool IsVerificationCompleted
        {
            get
            {
                // A document with no matching entry in FlowDetails is treated as InProgress, so
                // the check counts as completed only when both documents have a final status.
                bool snilsCompleted = (SnilsState == VerificationStatus.Failure
                    || SnilsState == VerificationStatus.Error
                    || SnilsState == VerificationStatus.Success);
                bool passportCompleted = (PassportState == VerificationStatus.Failure
                    || PassportState == VerificationStatus.Error
                    || PassportState == VerificationStatus.Success);
                return (snilsCompleted && passportCompleted);
            }
        }

        /// <summary>
        /// Признак успешной проверки СНИЛС и паспорта
        /// </summary>
        public bool IsVerificationSuccess
        {
            get { return (SnilsState == VerificationStatus.Success && PassportState == VerificationStatus.Success); }
        }

        /// <summary>
        /// Признак завершения проверки с ошибкой
        /// </summary>
        public bool IsVerificationError
        {
            // This is false while the check is running, even if one document has already failed.
            get { return IsVerificationCompleted && IsVerificationSuccess == false; }
        }

        /// <summary>
        /// Текст состояния проверки СНИЛС
        /// </summary>
        public string SnilsText
        {
            get
            {
                if (_verificationState != null)
                {
                    var detail = _verificationState.FlowDetails.FirstOrDefault(x => x.Name == VerificationDocument.Snils);
                    if (detail != null)
                    {
                        var status = detail.Status;
                        //сообщение с текстом ошибки верификации по снилс
                        if (status == VerificationStatus.Failure || status == VerificationStatus.Error)
                            return StringResources.AutoVerification_SnilsCheckError;
                        else
                        {
                            return StringResources.AutoVerification_SnilsCheck;
                        }
                    }
                }
                return StringResources.AutoVerification_SnilsCheck;
            }
        }

        /// <summary>
        /// Текст состояния проверки паспорта
        /// </summary>
        public string PassportText
        {
            get
            {
                if (_verificationState != null)
                {
                    var detail = _verificationState.FlowDetails.FirstOrDefault(x => x.Name == VerificationDocument.Passport);
                    if (detail != null)
                    {
                        var status = detail.Status;
                        //сообщение с текстом ошибки верификации по паспорту
                        if (status == VerificationStatus.Failure || status == VerificationStatus.Error)
                            return StringResources.AutoVerification_PassportCheckError;
                        else
                        {
                            return StringResources.AutoVerification_PassportCheck;
                        }
                    }
                }
                return StringResources.AutoVerification_PassportCheck;
            }
        }

        /// <summary>
        /// Текст пояснения под состояниями проверки СНИЛС и паспорта
        /// </summary>
        public string InfoUnderSnislAndPassport
        {
            get
            {
                if (IsVerificationSuccess)
                {
                    return StringResources.AutoVerification_EverithingIsOk;
                }

                if (IsVerificationError)
                {
                    //СНИЛС проверен, проблема в паспорте
                    if (SnilsFailed == false)
                    {
                        return StringResources.AutoVerification_PassportCheckErrorInfo;
                    }
                    //проблемы в СНИЛС
                    else
                    {
                        return StringResources.AutoVerification_SnilsCheckErrorInfo;
                    }
                }
                else
                {
                    return StringResources.AutoVerification_InProgressInfoFormat;
                }
            }
        }

        /// <summary>
        /// Получает текст инструкций, выводимых внизу.
        /// </summary>
        /// <value>
        /// Текст инструкций.
        /// </value>
        public string InfoBottom
        {
            get
            {
                //сообщение с текстом инструкции о том, как исправить ошибки верификации
                if (SnilsFailed == false)
                {
                    return StringResources.AutoVerification_PassportErrorInfoBottom;
                }
                else
                {
                    return StringResources.AutoVerification_SnilsErrorInfoBottom;
                }
            }
        }

        /// <summary>
        /// Gets Персональные данные.
        /// </summary>
        public PersonalDataDecor PersonalData
        {
            get { return _personalData; }
        }

        /// <summary>
        /// Gets ФИО.
        /// </summary>
        public string Fio
        {
            get { return _fio; }
        }

        /// <summary>
        /// Gets документ который отработал не верно.
        /// </summary>
        public string FailedDocument
        {
            get
            {
                //паспорт + инфо док паспорта
                if (SnilsFailed == false)
                {
                    return _passportData;
                }
                //СНИЛС
                else
                {
                    return _snils;
                }
            }
        }

        /// <summary>
        /// Заголовок не прошедшего верификацию документа.
        /// </summary>
        public string FailedDocumentHeader
        {
            get
            {
                if (SnilsFailed == false)
                {
                    return StringResources.Passport;
                }
                else
                {
                    return StringResources.Snils;
                }
            }
        }

        public bool SnilsFailed
        {
            // Both Failure and Error count as a SNILS fault, so the texts below then point to SNILS.
            get { return SnilsState == VerificationStatus.Failure || SnilsState == VerificationStatus.Error; }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Команда сопоставления данных, вызначается только при наличии ошибок верификации
        /// </summary>
        public ICommand CollateDataCommand
        {
            get { return _collateDataCommand = _collateDataCommand ?? new MvxCommand(DoCollateDataCommand); }
        }

        /// <summary>
        /// Команда перехода к редактированию паспортных данных
        /// </summary>
        public ICommand EditDataCommand
        {
            get { return _editDataCommand = _editDataCommand ?? new MvxCommand(DoEditDataCommand); }
        }
        /// <summary>
        /// Команда вызывает методы контент провайдера для корректировки ошибок верификации персональных данных
        /// </summary>
        public ICommand VerificationCorrectCommand
        {
            get { return _verificationCorrection = _verificationCorrection ?? new MvxCommand(DoVerificationCorrection); }
        }

        /// <summary>
        /// Переход к редактированию паспортных данных
        /// </summary>
        private void DoEditDataCommand()
        {
            //очищаем тикет верификации
            if (IsVerificationCompleted)
            {
                Settings.VerificationRequestId = null;
            }

            ShowViewModel<VerificationPassportViewModel>();
        }

        /// <summary>
        /// Сопоставление данных
        /// </summary>
        private void DoCollateDataCommand()
        {
        }

        /// <summary>
        /// Команда вызывает методы контент провайдера для корректировки ошибок верификации персональных данных
        /// </summary>
        private async void DoVerificationCorrection()
        {
            ShowIndicator();
            // The indicator is hidden only after the await completes. An exception from the
            // provider leaves it shown, because this async void method has no catch block.
            var response = await _profileContentProvider.VerificationCorrection(Settings.ValnozoOid, Settings.VerificationRequestId);
            HideIndicator();

            // The verification screens close only on an accepted response; otherwise the user
            // stays on this screen.
            if (CheckServiceResponse(response))
            {
                //закрываем страницу верификации
                DoCloseCommand();
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// обработчик события старта представления
        /// </summary>
        public override async void Activated()
        {
            base.Activated();
            try
            {
                //обнуляем переменные состояния процесса верификации
                _verificationState = null;

                if (Settings.VerificationPersonalData != null)
                {
                    _fio = Settings.VerificationPersonalData.FullName;
                    RaisePropertyChanged(() => Fio);
                }

                // The mobile number comes from the cached contacts object. When there is no cache
                // or no mobile contact, the field keeps its previous value.
                if (Mvx.Resolve<ICommonObjectsService>().GetObject<PersonalDataContactsResult>()?.Elements?.FirstOrDefault(x => x.ContactType == PersonalContactType.Mobile) is PersonalContact mp)
                    _mobileNumber = mp.Value;

                if (Settings.VerificationPersonalData != null)
                {
                    _personalData = new PersonalDataDecor(Settings.VerificationPersonalData);
                }

                if (_personalData != null)
                {
                    _snils = _personalData.Snils;

                    if (_personalData.Passport != null)
                    {
                        //SNILS может и не быть. Но тогда причиной появления AutoVerificationViewModel может быть только ошибка проверки паспорта
                        _passportData = StringResources.AutoVerification_DocumentInfoFormat.F(
                            "\n",
                            _personalData.Passport.Series,
                            _personalData.Passport.Number,
                            _personalData.Passport.IssueId,
                            _personalData.Passport.IssueDate?.ToString("dd.MM.yyyy", new System.Globalization.CultureInfo("ru-RU")));
                    }
                }

                // Data is marked loaded before polling starts, so the screen shows the initial
                // InProgress texts while the first request is pending.
                DataLoaded();
                //запрашиваем из процесса верификации
                await CheckVerificationState();
            }
            catch (Exception ex)
            {
                // Because Activated is async void, an exception here is only traced and polling is
                // not restarted.
                Mvx.Trace(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Загружает данные по текущему состоянию верификации.
        /// </summary>
        private async Task CheckVerificationState()
        {
            // The flag is set before the id check, and only Deactivated or ViewUnloaded clear it.
            // If Activated runs again while an earlier loop is still waiting, both loops continue,
            // because nothing else stops the older one.
            _statusPolling = true;
            //запрашиваем из процесса верификации
            string requestid = Settings.VerificationRequestId;

            // Without a request id there is nothing to poll, so the screen closes itself. This
            // also skips the cache reset and the message below.
            if (string.IsNullOrEmpty(requestid))
            {
                //вернуться назад
                Close(this);
                return;
            }

            // Polling runs until both documents reach Failure, Error or Success, or until
            // Deactivated, ViewUnloaded or a new call clears the flag. A missing detail for either
            // document counts as InProgress, so a response without one of them keeps the loop
            // going.
            while (IsVerificationCompleted == false && _statusPolling)
            {
                //загружаем состояние верификации
                var verificationDataResponse = await _profileContentProvider.GetVerificationProcessStatus(requestid);
                if (verificationDataResponse != null && verificationDataResponse.HasError == false)
                {
                    InvokeOnMainThread(() =>
                        {
                            // The state is replaced and the notifications are raised on the main
                            // thread. Every property below is computed from _verificationState, so
                            // each one must be raised again here or its bound view keeps the old
                            // value.
                            _verificationState = verificationDataResponse.Data;
                            //обновляем экран
                            RaisePropertyChanged(() => SnilsState);
                            RaisePropertyChanged(() => PassportState);
                            RaisePropertyChanged(() => SnilsText);
                            RaisePropertyChanged(() => PassportText);
                            RaisePropertyChanged(() => IsVerificationSuccess);
                            RaisePropertyChanged(() => IsVerificationError);
                            RaisePropertyChanged(() => IsVerificationCompleted);
                            RaisePropertyChanged(() => InfoUnderSnislAndPassport);
                            RaisePropertyChanged(() => FailedDocument);
                            RaisePropertyChanged(() => FailedDocumentHeader);
                            RaisePropertyChanged(() => InfoBottom);

                            //если верификация проверки закончена, то сбрасываем тикет верификации
                            if (IsVerificationCompleted)
                            {
                                // The request id is cleared as soon as a final state arrives, so a
                                // later activation finds no id and closes the screen instead of
                                // polling a finished check.
                                Settings.VerificationRequestId = null;
                            }

                        });
                }

                // The wait runs after every pass, including failed or null responses, so an
                // unreachable service is retried every 5 seconds rather than ending the loop. The
                // loop condition is rechecked only after the delay, so one more request can be
                // sent up to 5 seconds after the screen is left.
                await Task.Delay(5000);
            }

            // This repeats the reset for the case where the callback above has not run yet when
            // the loop ends.
            if (IsVerificationCompleted)
            {
                //если верификация проверки закончена, то сбрасываем тикет верификации
                Settings.VerificationRequestId = null;
            }

            //очищаем кэш - пусть в следующий раз новые данные загрузяться
            Mvx.Resolve<ICommonObjectsService>()?.Remove<PersonalData>();
            _messenger?.Publish(new VerificationUpdatePersonalDataMessage(this));
        }

        /// <summary>
        /// обработчик события закрытия представления
        /// </summary>
        public override void Deactivated()
        {
            base.Deactivated();
            _statusPolling = false;
        }

        /// <summary>
        /// обработчик события закрытия представления
        /// </summary>
        public override void ViewUnloaded()
        {
            base.ViewUnloaded();
            _statusPolling = false;
        }

        protected override void DoGoBackCommand()
        {
            // The base navigation runs first, then the id is cleared only for a finished check. A
            // check still in progress keeps its id, so it can be resumed.
            base.DoGoBackCommand();

            //если верификация проверки закончена, то сбрасываем тикет верификации
            if (IsVerificationCompleted)
            {
                Settings.VerificationRequestId = null;
            }
        }

        /// <summary>
        /// Закрывает окна верификации
        /// </summary>
        private void DoCloseCommand()
        {
            //закрываем все окна верификации и возвращаемся к запуску верификации
            ChangePresentation(new BackNavigationHint() { ViewModelTypes = new List<Type> { typeof(RootViewModel), typeof(Profile.ProfileViewModel), typeof(ServicesViewModel) } });
        }
        #endregion
    }
}
