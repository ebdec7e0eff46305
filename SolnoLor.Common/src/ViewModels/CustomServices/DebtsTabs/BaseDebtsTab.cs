/*
 * Abstract base for one tab of the debts screen. A subclass supplies the rows (Source) and a
 * BannerState; from that state the base derives hint and banner visibility, banner texts and where
 * a banner tap leads. Every tab takes its informers container from the owning DebtsViewModel and
 * hears all of that view model's property changes through HandleVmPropChanged. The banner values
 * are computed, so nothing notifies by itself: after data or settings change, a subclass must call
 * RaiseWarningsPropertyChanged or RaiseSourceAndWarningsPropertyChanged for bindings to re-read
 * them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Payments;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Common.ViewModels.CustomServices.DebtsTabs
{
    /// <summary>
    /// One tab of the debts screen (debts or payment history) for one filter of DebtsViewModel.
    /// </summary>
    public abstract class BaseDebtsTab : MvxNavigatingObject
    {
        /// <summary>
        /// Shared with the owning view model, so all tabs read the same informers; the banner
        /// action checks its Tax entry.
        /// </summary>
        protected readonly InformersContainer _informersContainer;
        protected readonly IPaymentContentProvider _paymentContentProvider;
        /// <summary>
        /// Null means the tab is not tied to one debt type; the NoDebts text then falls back to the
        /// general message.
        /// </summary>
        protected readonly DebtType? _currentFilter;
        protected List<PaymentOld> _allPayments;
        /// <summary>
        /// Backing value of Total; after setting it a subclass raises
        /// RaiseSourceAndWarningsPropertyChanged, which notifies Total.
        /// </summary>
        protected string _total;

        private bool _dataLoaded;
        private MvxCommand<IDebt> _selectDebtCommand;
        private MvxCommand<IBaseDebtGroup> _selectGroupCommand;
        private MvxCommand<IDebt> _debtDetailsCommand;
        private MvxCommand<PaymentOld> _selectPaymentCommand;
        private MvxCommand _multipayCommand;
        private MvxCommand _bannerActionCommand;
        private MvxCommand _closeJudicialBannerCommand;
        private MvxCommand _goToCarsCommand;

        protected BaseDebtsTab(DebtsViewModel debtsViewModel, string tab, string title, DebtType? currentFilter)
        {
            DebtsVM = debtsViewModel;
            Tab = tab;
            Title = title;
            _currentFilter = currentFilter;
            _informersContainer = debtsViewModel._informersContainer;
            _paymentContentProvider = Mvx.Resolve<IPaymentContentProvider>();
            // Every property change of the owning view model reaches HandleVmPropChanged; the base
            // override does nothing, so a tab that depends on DebtsViewModel state must override
            // it.
            debtsViewModel.PropertyChanged += (sender, e) => HandleVmPropChanged(e);
        }

        public DebtsViewModel DebtsVM { get; }

        public string Tab { get; }

        public string Title { get; }

        public DebtType? CurrentFilter => _currentFilter;

        public bool DataLoaded
        {
            get { return _dataLoaded; }
            set
            {
                _dataLoaded = value;
                // Notifies on every set, even when the value is unchanged.
                RaisePropertyChanged(() => DataLoaded);
            }
        }

        public abstract IEnumerable<object> Source { get; }

        public abstract DebtsBannerState BannerState { get; }

        public virtual string Total => _total;

        public virtual string TotalSelected => string.Empty;

        public virtual string LastUpdated => StringResources.TotalString;

        public virtual bool IsGrouped => false;

        public virtual bool UinButtonVisible => false;

        public virtual bool AnyDebtSelected => false;

        public virtual bool CanSelect => false;

        /// <summary>
        /// The setter ignores its value and the getter always returns false; only a tab that
        /// supports selection gives this meaning.
        /// </summary>
        public virtual bool AllSelected
        {
            get { return false; }
            set { }
        }

        public virtual bool IsFineGroupsVisible => false;

        public bool NoSearchParams => DebtsVM.NoSearchParams;

        /// <summary>
        /// Worked cases: None shows the hint only, NoDebts shows hint and banner, Loading shows
        /// neither, any other state shows the banner only.
        /// </summary>
        public bool IsHintVisible => BannerState == DebtsBannerState.None || BannerState == DebtsBannerState.NoDebts;

        public bool IsBannerVisible => BannerState != DebtsBannerState.None && BannerState != DebtsBannerState.Loading;

        /// <summary>
        /// Only an Error banner has a title; every other state returns null.
        /// </summary>
        public string BannerTitleText => BannerState == DebtsBannerState.Error ? StringResources.Error : null;

        /// <summary>
        /// Text of the banner; the underlined part is the tappable action.
        /// </summary>
        public string BannerSubTitleText
        {
            get
            {
                // Texts use <br> for line breaks and <u> for the part acted on, so the view must
                // render them as markup. States that share a text are grouped. Any unlisted state,
                // including None, Loading and the two warning states, returns an empty string.
                switch (BannerState)
                {
                    case DebtsBannerState.PaymentsEmpty:
                        return "Вы еще не оплачивали задолженности на Госуслугах. <u>Проверяйте и оплачивайте задолженности</u> любым электронным способом или с помощью банковской квитанции";
                    case DebtsBannerState.Error:
                        return "Мы не смогли получить данные.<br>Попробуйте позже";
                    case DebtsBannerState.NoDebts:
                        // A null filter, or a type not listed, falls to the general no-debts text.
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
                    case DebtsBannerState.NoInn:
                        return "По введенным данным задолженности не найдено.<br><u>Введите данные ИНН для проверки налоговой задолженности</u>";
                    case DebtsBannerState.VerificateProfile:
                    case DebtsBannerState.VerificateProfileBanner:
                        return "Чтобы проверить задолженность, необходимо<br><u>внести ваши личные данные</u>";
                    case DebtsBannerState.EditProfile:
                        return "Чтобы проверить судебную задолженность, необходимо<br><u>внести ваши личные данные: Фамилию, Имя, Отчество и дату рождения</u>";
                    case DebtsBannerState.NoCarsNoDrivingLicens:
                        return "Чтобы проверить задолженность по штрафам ГИБДД, необходимо<br><u>внести данные вашего водительского удостоверения и транспортного средства</u>";
                    case DebtsBannerState.NoDrivingLicense:
                    case DebtsBannerState.NoDrivingLicenseBanner:
                        return "По введенным данным задолженности не найдено.<br><u>Введите данные водительского удостоверения для проверки штрафов ГИБДД</u>";
                    case DebtsBannerState.NoCars:
                    case DebtsBannerState.NoCarsBanner:
                        return "По введенным данным задолженности не найдено.<br><u>Введите данные транспортного средства для проверки штрафов ГИБДД</u>";
                    case DebtsBannerState.VerificationInProgress:
                        return "Данные вашего паспорта и СНИЛС находятся на автоматической проверке. Когда она закончится, мы сможем узнать вашу задолженность";
                    case DebtsBannerState.VerificationFailed:
                        return "Автоматическая проверка вашего<br>паспорта и СНИЛС<br><u>завершилась с ошибкой</u>";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Each command is built on first read and then cached, so bindings always get the same
        /// instance.
        /// </summary>
        public ICommand SelectDebtCommand => _selectDebtCommand ?? (_selectDebtCommand = new MvxCommand<IDebt>(DoSelectDebtCommand));

        public ICommand SelectGroupCommand => _selectGroupCommand ?? (_selectGroupCommand = new MvxCommand<IBaseDebtGroup>(DoSelectGroupCommand));

        public ICommand DebtDetailsCommand => _debtDetailsCommand ?? (_debtDetailsCommand = new MvxCommand<IDebt>(DoDebtDetailsCommand));

        public ICommand SelectPaymentCommand => _selectPaymentCommand ?? (_selectPaymentCommand = new MvxCommand<PaymentOld>(DoSelectPaymentCommand));

        public ICommand MultipayCommand => _multipayCommand ?? (_multipayCommand = new MvxCommand(DoMultipayCommand));

        public ICommand BannerActionCommand => _bannerActionCommand ?? (_bannerActionCommand = new MvxCommand(DoBannerActionCommand));

        public ICommand CloseJudicialBannerCommand => _closeJudicialBannerCommand ?? (_closeJudicialBannerCommand = new MvxCommand(DoCloseBannerCommand));

        /// <summary>
        /// Opens the vehicles screen whatever the banner state.
        /// </summary>
        public ICommand GoToCarsCommand => _goToCarsCommand ?? (_goToCarsCommand = new MvxCommand(() => ShowViewModel<VehiclesViewModel>()));

        protected virtual void HandleVmPropChanged(PropertyChangedEventArgs e)
        {
        }

        protected virtual void DoSelectDebtCommand(IDebt debt)
        {
        }

        protected virtual void DoSelectGroupCommand(IBaseDebtGroup group)
        {
        }

        protected virtual void DoDebtDetailsCommand(IDebt debt)
        {
        }

        protected virtual void DoMultipayCommand()
        {
        }

        protected virtual void DoSelectPaymentCommand(PaymentOld payment)
        {
            // A null payment, such as a tap on an empty row, does nothing.
            if (payment == null)
            {
                return;
            }

            // The payment travels as one JSON string, because MvvmCross passes navigation
            // parameters as simple values; PaymentDetailsViewModel reads it as paymentJson.
            var json = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(payment);
            ShowViewModel<PaymentDetailsViewModel>(new { paymentJson = json });
        }

        private void DoBannerActionCommand()
        {
            // States with no case here (Error, NoDebts, PaymentsEmpty, VerificationInProgress and
            // the warnings) make the tap do nothing.
            switch (BannerState)
            {
                case DebtsBannerState.NoCarsNoDrivingLicens:
                case DebtsBannerState.NoDrivingLicenseBanner:
                case DebtsBannerState.NoDrivingLicense:
                    // The order matters: a verification in progress or failed wins first, a lite
                    // tax profile comes next, and Documents is the fallback. A null Tax informer
                    // compares unequal to true, so it goes to Documents.
                    if (DebtsVM.VerIfInProgress || DebtsVM.VerIfFailed)
                        ShowViewModel<AutoVerificationViewModel>();
                    else if (_informersContainer.Tax?.IsLiteProfile == true)
                        ShowViewModel<VerificationPassportViewModel>();
                    else
                        ShowViewModel<DocumentsViewModel>();
                    break;
                case DebtsBannerState.NoCars:
                case DebtsBannerState.NoCarsBanner:
                    ShowViewModel<VehiclesViewModel>();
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
            }
        }

        private void DoCloseBannerCommand()
        {
            // Only these two states keep a hidden flag in Settings; for any other state the
            // command just re-raises the banner properties.
            if (BannerState == DebtsBannerState.JudicialDebtPersonalData)
            {
                Settings.JudicialDebtPersonalDataBannerVisible = false;
            }
            else if (BannerState == DebtsBannerState.TaxDebtPaymentWarning)
            {
                Settings.TaxDebtPaymentWarningBannerVisible = false;
            }

            // BannerState is recomputed on the next read, so the closed warning no longer shows
            // once bindings refresh.
            RaiseWarningsPropertyChanged();
        }

        /// <summary>
        /// Lists every banner-derived property a binding may hold; a new banner-derived property
        /// must be added here or it will go stale.
        /// </summary>
        public void RaiseWarningsPropertyChanged()
        {
            RaisePropertyChanged(() => BannerState);
            RaisePropertyChanged(() => IsBannerVisible);
            RaisePropertyChanged(() => BannerTitleText);
            RaisePropertyChanged(() => BannerSubTitleText);
            RaisePropertyChanged(() => UinButtonVisible);
        }

        /// <summary>
        /// Used after the rows change, so the list and the total refresh together with the banner.
        /// </summary>
        public void RaiseSourceAndWarningsPropertyChanged()
        {
            RaisePropertyChanged(() => Source);
            RaisePropertyChanged(() => Total);
            RaiseWarningsPropertyChanged();
        }
    }
}
