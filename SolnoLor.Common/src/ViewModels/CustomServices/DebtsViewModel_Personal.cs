/*
 * Personal-profile version of the debts screen. On activation it loads the payment history and
 * sets PaymentsState, then raises change notifications so the inherited BannerState,
 * IsBannerVisible and BannerText are read again. BannerText turns BannerState, CurrentFilter and
 * the per-service informer statuses into a banner message. DoBannerActionCommand reads the same
 * BannerState to choose where a tap on the banner goes, and DoCloseBannerCommand turns off two of
 * the banners through Settings. The two verification flags are shared state:
 * CheckVerificationIfRequired sets or clears them, and the action command reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Threading.Tasks;

using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Plugins.PhoneCall;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

using SolnoLor.Common.CustomPlugins;

using SolnoLor.Entities;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Payment;
using SolnoLor.Entities.Base;

using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.Common.Services;

namespace SolnoLor.Common.ViewModels.CustomServices
{
    /// <summary>
    /// Relies on the informers container passed to the constructor being an
    /// InformersContainer_Personal, because InformersContainerPersonal casts it on every access.
    /// </summary>
    public class DebtsViewModel_Personal : DebtsViewModel
    {
        #region Fields
        /// <summary>
        /// Set from the profile provider's verification status in CheckVerificationIfRequired and
        /// cleared there only when Settings reports no verification in progress;
        /// DoBannerActionCommand reads both flags for the NoDrivingLicense state.
        /// </summary>
        private bool _verifFailed;
        private bool _verifInProg;
        private PaymentsState _paymentsState;
        /// <summary>
        /// Filled from a successful GetPayments response; stays null if the response has no nested
        /// payment list.
        /// </summary>
        private List<PaymentOld> _allPayments;
        private double _paymentsTotal;
        private List<PaymentOld> _payments;
        private readonly IProfileContentProvider _profileContentProvider;
        private IPaymentContentProvider _paymentContentProvider;
        private MvxCommand _payByUINCommand;

        private MvxCommand _closeJudicialBannerCommand;
        private MvxCommand _bannerActionCommand;

        public const string TAB_PAYMENTS = "payments";
        #endregion

        #region Public members
        /// <summary>
        /// The providers are kept in fields because GetPayments and CheckVerificationIfRequired
        /// call them after construction.
        /// </summary>
        public DebtsViewModel_Personal(
            IMvxMessenger messenger,
            IProfileContentProvider profileContentProvider,
            InformersContainer informersContainer,
            IPaymentContentProvider paymentContentProvider,
            ICommonObjectsService commonObjectsService)
            : base(messenger, profileContentProvider, informersContainer, paymentContentProvider, commonObjectsService)
        {
            _profileContentProvider = profileContentProvider;
            _informersContainer = informersContainer; // for preventing passing it through all ctors stack
            _paymentContentProvider = paymentContentProvider;
        }

        /// <summary>
        /// This is async void, so no caller can await it or see its exceptions; the try/catch here
        /// is the only place a failure of GetPayments is handled. base.Activated runs before the
        /// payments request starts.
        /// </summary>
        public async override void Activated()
        {
            base.Activated();

            try
            {
                // On a normal return, GetPayments has already set Loading and then None or Error,
                // and has raised the banner notifications itself.
                await GetPayments();
            }
            catch (Exception ex)
            {
                // Only the stack trace is traced, not the message. The banner is recomputed from
                // the Error state.
                MvxTrace.Trace(ex.StackTrace);
                HideIndicator();
                // Without this, an exception after ShowIndicator would leave the state at Loading
                // and the banner would not switch to its error text.
                PaymentsState = PaymentsState.Error;
                RaiseWarningsPropertyChanged();
            }


        }

        /// <summary>
        /// Throws InvalidCastException on access if the container is any other type; BannerText and
        /// DoBannerActionCommand both read through it.
        /// </summary>
        private InformersContainer_Personal InformersContainerPersonal
        {
            get { return (InformersContainer_Personal)_informersContainer; }
        }

        #region Command properties
        public ICommand CloseJudicialBannerCommand
        {
            get
            {
                // Created on first read and then reused, so every binding gets the same command
                // instance.
                _closeJudicialBannerCommand = _closeJudicialBannerCommand ?? new MvxCommand(DoCloseBannerCommand);
                return _closeJudicialBannerCommand;
            }
        }

        public ICommand BannerActionCommand
        {
            get
            {
                _bannerActionCommand = _bannerActionCommand ?? new MvxCommand(DoBannerActionCommand);
                return _bannerActionCommand;
            }
        }
        #endregion

        /// <summary>
        /// Reads BannerState once and returns markup that uses &lt;br&gt; for line breaks and
        /// &lt;u&gt; for the underlined span. The underlined wording must match what
        /// DoBannerActionCommand opens for the same state.
        /// </summary>
        public string BannerText
        {
            get
            {
                var bannerState = BannerState;
                switch (bannerState)
                {
                    case DebtsBannerState.PaymentsEmpty:
                        return
                            "Вы еще не оплачивали задолженности на Госуслугах. <u>Проверяйте и оплачивайте задолженности</u> любым электронным способом или с помощью банковской квитанции";
                    case DebtsBannerState.Error:
                        return "Мы не смогли получить данные.<br>Попробуйте позже";
                    case DebtsBannerState.NoDebts:
                        {
                            // A null or unlisted filter falls to the shared StringResources text.
                            switch (CurrentFilter)
                            {
                                case DebtType.Gibdd:
                                    return "У вас отсутствуют штрафы ГИБДД";
                                case DebtType.Zendatra:
                                    return "У вас отсутствует налоговая задолженность";
                                case DebtType.Fssp:
                                    return "У вас отсутствует судебная задолженность";
                                default:
                                    return StringResources.Debts_NoDebts;
                            }
                        }
                    case DebtsBannerState.NoInn:
                        return
                            "По введенным данным задолженности не найдено.<br><u>Введите данные ИНН для проверки налоговой задолженности</u>";
                    case DebtsBannerState.VerificateProfile:
                        {
                            // The result starts empty. Zendatra, Fssp and default append to it, the
                            // null filter overwrites it, and Gibdd returns directly without
                            // touching it.
                            var res = string.Empty;

                            switch (CurrentFilter)
                            {
                                case DebtType.Zendatra:
                                    res += "Чтобы проверить задолженность по налогам, необходимо<br><u>внести ваши личные данные</u>";
                                    break;
                                case DebtType.Fssp:
                                    res += "Чтобы проверить судебную задолженность, необходимо<br><u>внести ваши личные данные</u>";
                                    break;

                                case DebtType.Gibdd:
                                    // With the Gibdd filter, the no-vehicles-but-has-licence case
                                    // gets a longer message; every other Gibdd combination gets
                                    // the shorter one.
                                    if (InformersContainerPersonal.Gibdd.NoCars && !InformersContainerPersonal.Gibdd.NoDrivingLicense)
                                        return "По ТС задолженности не найдено. Хотите проверить штрафы по ВУ? Тогда <u>пройдите автоматическую идентификацию по паспорту и СНИЛС</u>";
                                    else
                                        return "Хотите проверить штрафы по ВУ? Тогда <u>пройдите автоматическую идентификацию по паспорту и СНИЛС</u>";
                                case null:
                                    // With no filter, when all three informers are NotActive the
                                    // message lists every kind of personal data needed.
                                    if (InformersContainerPersonal.Gibdd.Status == ServiceInformerStatus.NotActive && InformersContainerPersonal.Tax.Status == ServiceInformerStatus.NotActive && InformersContainerPersonal.Judicial.Status == ServiceInformerStatus.NotActive)
                                    {
                                        res = "Чтобы проверить задолженность, необходимо заполнить личные данные: ФИО, дата рождения, СНИЛС, паспорт, ИНН, ВУ, ТС";
                                        break;
                                    }
                                    // Example: Gibdd NotActive, Tax Ok, Judicial Absence leads to
                                    // the driving-licence prompt. Gibdd NotActive with Tax
                                    // NotActive fails the inner check and falls through to the
                                    // general prompt below.
                                    if (InformersContainerPersonal.Gibdd.Status == ServiceInformerStatus.NotActive)
                                    {
                                        if ((InformersContainerPersonal.Tax.Status == ServiceInformerStatus.Absence || InformersContainerPersonal.Tax.Status == ServiceInformerStatus.Ok) && (InformersContainerPersonal.Judicial.Status == ServiceInformerStatus.Absence || InformersContainerPersonal.Judicial.Status == ServiceInformerStatus.Ok))
                                        {
                                            res = "По введенным данным задолженности не найдено.<br><u>Введите данные водительского удостоверения для проверки штрафов ГИБДД</u>";
                                            break;
                                        }
                                    }
                                    // Reached when Gibdd is not NotActive, or when Tax or Judicial
                                    // is something other than Absence or Ok.
                                    res = "По введенным данным задолженности не найдено.<br><u>Введите личные данные для проверки других видов задолженности</u>";
                                    break;
                                default:
                                    res += "Чтобы проверить задолженность, необходимо<br><u>внести ваши личные данные</u>";
                                    break;
                            }

                            return res;
                        }
                    case DebtsBannerState.EditProfile:
                        return
                            "Чтобы проверить судебную задолженность, необходимо<br><u>внести ваши личные данные: Фамилию, Имя, Отчество и дату рождения</u>";
                    case DebtsBannerState.NoCarsNoDrivingLicens:
                        {
                            switch (CurrentFilter)
                            {
                                case DebtType.Gibdd:
                                    return
                                        "Чтобы проверить задолженность по штрафам ГИБДД, необходимо<br><u>внести данные вашего водительского удостоверения и транспортного средства</u>";
                                default:
                                    return
                                        "По введенным данным задолженности не найдено.<br><u>Введите данные водительского удостоверения для проверки штрафов ГИБДД</u>";
                            }
                        }
                    // The Tax informer's IsLiteProfile flag picks between the identification
                    // prompt and the licence-entry prompt; DoBannerActionCommand makes the same
                    // split for this state.
                    case DebtsBannerState.NoDrivingLicense:
                        if (InformersContainerPersonal.Tax.IsLiteProfile)
                            return
                                "По ТС задолженности не найдено. Хотите проверить штрафы по ВУ? Тогда <u>пройдите автоматическую идентификацию по паспорту и СНИЛС</u>";
                        else
                            return
                                "По введенным данным задолженности не найдено.<br><u>Введите данные водительского удостоверения для проверки штрафов ГИБДД</u>";
                    case DebtsBannerState.NoCars:
                        return
                            "По введенным данным задолженности не найдено.<br><u>Введите данные транспортного средства для проверки штрафов ГИБДД</u>";
                    case DebtsBannerState.VerificationInProgress:
                        {
                            switch (CurrentFilter)
                            {
                                case DebtType.Zendatra:
                                    return
                                        "Данные вашего паспорта и СНИЛС находятся на автоматической проверке. Когда она закончится, мы сможем узнать вашу налоговую задолженность";
                                case DebtType.Fssp:
                                    return
                                        "Данные вашего паспорта и СНИЛС находятся на автоматической проверке. Когда она закончится, мы сможем узнать вашу судебную задолженность";
                                default:
                                    return
                                        "Данные вашего паспорта и СНИЛС находятся на автоматической проверке. Когда она закончится, мы сможем узнать вашу задолженность";
                            }
                        }
                    case DebtsBannerState.VerificationFailed:
                        return "Автоматическая проверка вашего<br>паспорта и СНИЛС<br><u>завершилась с ошибкой</u>";
                    // For any other state the getter raises change notifications for the title and
                    // subtitle texts as a side effect, so reading BannerText can trigger further
                    // binding updates.
                    default:
                        RaisePropertyChanged(() => BannerSubTitleText);
                        RaisePropertyChanged(() => BannerTitleText);
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Queries the profile provider only while Settings marks a verification as running. If
        /// CheckServiceResponse rejects the response, the flags and the bindings are left as they
        /// were.
        /// </summary>
        protected override async Task CheckVerificationIfRequired()
        {
            if (Settings.VerifiсationInProgress)
            {
                var response =
                    await _profileContentProvider.GetVerificationProcessStatus(Settings.VerificationRequestId);
                if (CheckServiceResponse(response))
                {
                    // Example: VerificationIsOver false sets _verifInProg. Over and not succeeded
                    // sets _verifFailed. Over and succeeded sets neither flag in this branch.
                    if (!response.Data.VerificationIsOver)
                        _verifInProg = true;
                    else if (!response.Data.VerificationSucceed)
                        _verifFailed = true;
                    RaisePropertyChanged(() => BannerState);
                    RaisePropertyChanged(() => BannerText);
                }
            }
            else
            {
                // Both flags are cleared only on this path.
                _verifInProg = false;
                _verifFailed = false;
            }
        }

        // Переопределяю методом шоу банера, который наследует задолежность по завершении операции
        protected override void RaiseWarningsPropertyChanged()
        {
            // The base notifications go first, so the banner properties are read after whatever
            // the base raises.
            base.RaiseWarningsPropertyChanged();

            RaisePropertyChanged(() => BannerState);
            RaisePropertyChanged(() => IsBannerVisible);
            RaisePropertyChanged(() => BannerText);
        }

        private void DoBannerActionCommand()
        {
            // Each banner state leads to one destination screen; states not listed do nothing.
            switch (BannerState)
            {
                case DebtsBannerState.PaymentsEmpty:
                    // For PaymentsEmpty, the Gibdd filter combined with AllRegionalDebts opens the
                    // regional tab; otherwise it opens the first key in TabsList.
                    if (CurrentFilter == DebtType.Gibdd && AllRegionalDebts)
                    {
                        OpenTab = TAB_REGIONAL;
                    }
                    else
                    {
                        OpenTab = TabsList.FirstOrDefault().Key;
                    }
                    break;
                case DebtsBannerState.NoCarsNoDrivingLicens:
                case DebtsBannerState.NoDrivingLicenseBanner:
                    ShowViewModel<DocumentsViewModel>();
                    break;
                case DebtsBannerState.NoCarsBanner:
                    ShowViewModel<VehiclesViewModel>();
                    break;
                case DebtsBannerState.NoCars:
                    ShowViewModel<VehiclesViewModel>();
                    break;
                case DebtsBannerState.NoDrivingLicense:
                    // A pending or failed verification takes precedence over the lite-profile
                    // check. This state therefore leads to the auto-verification screen, the
                    // passport verification screen, or the documents screen.
                    if (_verifInProg || _verifFailed)
                        ShowViewModel<AutoVerificationViewModel>();
                    else if (InformersContainerPersonal.Tax.IsLiteProfile)
                        ShowViewModel<VerificationPassportViewModel>();
                    else
                        ShowViewModel<DocumentsViewModel>();
                    break;
                case DebtsBannerState.NoInn:
                    ShowViewModel<InnEditViewModel>();
                    break;
                case DebtsBannerState.EditProfile:
                    ShowViewModel<PersonalDataViewModel>();
                    break;
                    case DebtsBannerState.VerificateProfile:
                case DebtsBannerState.VerificateProfileBanner:
                    ShowViewModel<VerificationPassportViewModel>();
                    break;
                case DebtsBannerState.VerificationFailed:
                    ShowViewModel<AutoVerificationViewModel>();
                    break;
                case DebtsBannerState.TaxDebtPaymentWarning:
                    // Opens an HTML page. The WP and WinRT platforms get a separate resource file,
                    // and every other platform gets DebtsTaxPaymentWarningInfo.
                    ShowViewModel<HtmlDisplayViewModel>((new
                    {
                        FileName =
                           Mvx.Resolve<Utilities.TargetPlatform.ITargetPlatform>().Platform == Utilities.TargetPlatform.Platform.WP
                               || Mvx.Resolve<Utilities.TargetPlatform.ITargetPlatform>().Platform == Utilities.TargetPlatform.Platform.WinRT
                               || Mvx.Resolve<Utilities.TargetPlatform.ITargetPlatform>().Platform == Utilities.TargetPlatform.Platform.WinRT
                                   ? StringResources.DebtsTaxPaymentWarningInfoWinPhone : StringResources.DebtsTaxPaymentWarningInfo
                        ,
                        Header = StringResources.Detailed
                    }));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the JudicialDebtPersonalData and TaxDebtPaymentWarning states store a hidden flag
        /// in Settings. In every case the three banner properties are raised again so bindings pick
        /// up the new state.
        /// </summary>
        private void DoCloseBannerCommand()
        {
            if (BannerState == DebtsBannerState.JudicialDebtPersonalData)
            {
                Settings.JudicialDebtPersonalDataBannerVisible = false;
            }
            else if (BannerState == DebtsBannerState.TaxDebtPaymentWarning)
            {
                Settings.TaxDebtPaymentWarningBannerVisible = false;
            }
            RaisePropertyChanged(() => BannerState);
            RaisePropertyChanged(() => BannerText);
            RaisePropertyChanged(() => IsBannerVisible);
        }

        #region Private Members
        /// <summary>
        /// Sets Loading and shows the indicator, then requests history for the three categories in
        /// one comma-separated argument. The indicator is hidden before the response is checked, so
        /// it is hidden on both the success and the error path.
        /// </summary>
        private async Task GetPayments()
        {
            PaymentsState = PaymentsState.Loading;
            ShowIndicator();
            var response = await _paymentContentProvider.GetPaymentHistory("GIBDD,ZENDATRA,FSSP");
            HideIndicator();
            // Only a null response, null Data or HasError counts as an error; a successful
            // response with no payments still ends in None.
            if (response != null && response.Data != null && !response.HasError)
            {
                _allPayments = response?.Data?.Payments?.Payments;
                PaymentsState = PaymentsState.None;
            }
            // ошибка только в том случае, если есть реальная ошибка. У пользователя можеть не быть платежей - это ок
            else
            {
                PaymentsState = PaymentsState.Error;

            }

            // Runs on success and on error, so the banner reflects the new PaymentsState either
            // way.
            RaiseWarningsPropertyChanged();
        }
        #endregion

        /// <summary>
        /// Reports the metrics event before navigating to the UIN payment screen.
        /// </summary>
        private void DoPayByUINCommand()
        {
            ReportMetricaEvent(MetrikaEvents.DebtsPayByUINButton);
            ShowViewModel<UINPaymentViewModel>();
        }
        #endregion
    }

    /// <summary>
    /// Pairs a boolean Result with a Ticket file.
    /// </summary>
    public class TicketInteraction
    {
        public bool Result { get; set; }
        public File Ticket { get; set; }
    }
}
