/*
 * Shows the details of one tax debt and offers actions on it: paying it, answering a survey,
 * opening an appeal web page and writing to support. Init receives the debt as a JSON string plus
 * the payer's name, wraps the deserialized debt in a TaxDebtDecor, and reports a metric when the
 * debt has no FK number. ViewLoaded then checks whether a survey is open and signals DataLoaded.
 * Both Init and ViewLoaded await LoadPayments only for debts that are not surcharges. The id in
 * _serviceBetaId is shared by the quiz check, the survey screen and GetServiceBetaId.
 */
using System;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Common.ViewModels.CustomServices
{
    public class TaxDebtDetailsViewModel : BaseDebtDetailsViewModel
    {
        private TaxDebtDecor _taxDebt;
        private MvxCommand _billCommand;
        private MvxCommand _quizCommand;
        private MvxCommand _zendatraAppealCommand;
        private string _fioPayer;
        private readonly IPaymentContentProvider _paymentContentProvider;
        private readonly IQuizContentProvider _quizContentProvider;
        private bool _isBannerVisible;
        private string _bannerText;
        /// <summary>
        /// Fixed address of the appeal page that DoZendatraAppealCommand opens.
        /// </summary>
        private const string _zendatraAppealUrl = "https://www.nalog.ru/rn77/service/obr_fts/fl/";
        /// <summary>
        /// The browser task is resolved from the MvvmCross container on first access, so it is not
        /// looked up unless the appeal command runs.
        /// </summary>
        private readonly Lazy<IMvxWebBrowserTask> _webBrowserTask;
        private bool _isRateAvailable;
        /// <summary>
        /// One id serves the quiz check in ViewLoaded, the survey navigation parameter and
        /// GetServiceBetaId, so these three stay in step.
        /// </summary>
        private string _serviceBetaId = "10002/1";

        public TaxDebtDetailsViewModel(
            IPaymentContentProvider paymentContentProvider,
            IQuizContentProvider quizContentProvider)
        {
            _paymentContentProvider = paymentContentProvider;
            _quizContentProvider = quizContentProvider;
            _webBrowserTask = new Lazy<IMvxWebBrowserTask>(() => Mvx.Resolve<IMvxWebBrowserTask>());
        }

        public override async void ViewLoaded()
        {
            var quizResponse = await _quizContentProvider.CheckQuiz(_serviceBetaId);
            // Rating is offered only when the quiz check returned a response without an error; a
            // null response hides it.
            IsRateAvailable = quizResponse != null && !quizResponse.HasError;

            if (TaxDebt != null && !TaxDebt.IsSurcharge)
            {
                await LoadPayments();
            }
            // DataLoaded runs after the optional payment load, and also when TaxDebt is null.
            DataLoaded();
        }

        public async Task Init(string serializedTax, string fio)
        {
            // When serializedTax is null or empty, TaxDebt stays null, and the later checks then
            // skip both the metric and the payment load.
            if (serializedTax.HasValue())
            {
                // The JSON converter is resolved from the container on each call rather than
                // injected.
                var tax = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<TaxDebt>(serializedTax);
                TaxDebt = new TaxDebtDecor(tax);
            }
            FioPayer = fio;

            if (TaxDebt != null && !TaxDebt.FkNumber.HasValue())
            {
                ReportMetricaEvent(MetrikaEvents.DebtDetailsNoFkNumberTax);
            }

            if (TaxDebt != null && !TaxDebt.IsSurcharge)
            {
                await LoadPayments();
            }
        }

        public override string PageTitle => StringResources.TaxDebts;

        public string FioPayer
        {
            get { return _fioPayer; }
            set
            {
                _fioPayer = value;
                RaisePropertyChanged(() => FioPayer);
            }
        }

        public TaxDebtDecor TaxDebt
        {
            get { return _taxDebt; }
            set
            {
                _taxDebt = value;
                // IsPayable is read from the same debt, so its change is raised together with
                // TaxDebt for bound views.
                RaisePropertyChanged(() => IsPayable);
                RaisePropertyChanged(() => TaxDebt);
            }
        }

        public bool IsPayable
        {
            get { return _taxDebt.IsPayable; }
        }

        public bool IsBannerVisible
        {
            get { return _isBannerVisible; }
            set
            {
                _isBannerVisible = value;
                RaisePropertyChanged(() => IsBannerVisible);
            }
        }

        public string BannerText
        {
            get { return _bannerText; }
            set
            {
                _bannerText = value;
                RaisePropertyChanged(() => BannerText);
            }
        }

        /// <summary>
        /// True when there is no debt at all or its FK number is empty, the same condition that
        /// sends the metric event in Init.
        /// </summary>
        public bool IsTaxDebtFkNumberAlertVisible => TaxDebt == null || !TaxDebt.FkNumber.HasValue();

        public bool IsRateAvailable
        {
            get { return _isRateAvailable; }
            set
            {
                _isRateAvailable = value;
                RaisePropertyChanged(() => IsRateAvailable);
            }
        }

        /// <summary>
        /// The survey screen receives the shared beta id as its serviceBetaId navigation parameter;
        /// the command is created once and cached.
        /// </summary>
        public ICommand QuizCommand => _quizCommand =
            _quizCommand ?? new MvxCommand(() => ShowViewModel<SurveyViewModel>(new { serviceBetaId = _serviceBetaId }));

        public ICommand ZendatraAppealCommand => _zendatraAppealCommand ?? (_zendatraAppealCommand = new MvxCommand(DoZendatraAppealCommand));

        public ICommand BillCommand => _billCommand ?? (_billCommand = new MvxCommand(DoBillCommand));

        protected override void DoBillCommand()
        {
            // Payment is allowed only for a loaded debt that reports IsPayable; otherwise the user
            // sees an error instead of navigating.
            if (_taxDebt != null && _taxDebt.IsPayable)
            {
                ReportMetricaEvent(MetrikaEvents.PayButtonTax);
                // MvvmCross maps these anonymous members by name to BillViewModel's Init
                // parameters, so renaming one breaks the handoff.
                ShowViewModel<BillViewModel>(new { fkNumber = _taxDebt.FkNumber, nameCode = StringResources.Zendatra, billId = _taxDebt.BillId });
            }
            else
            {
                OnError("Оплата начисления невозможна, отсутствует информация в федеральном казначействе");
            }
        }

        private void DoZendatraAppealCommand()
        {
            _webBrowserTask.Value.ShowWebPage(_zendatraAppealUrl);
        }

        protected override void DoWriteToSupportCommand(string parameter)
        {
            // The support text is built by the base class from the current TaxDebt.
            var message = GetSupportTextInternal();

            // The parameter from the view becomes the attachments token, and the subject id is
            // fixed for payment questions.
            ShowViewModel<SupportMessageDetailsViewModel>(new
            {
                message,
                attachmentsToken = parameter,
                subjectId = "subj-payment"
            });
        }

        protected override string GetFaqCategoryCode()
        {
            // FAQ entries come from the fixed category for this service.
            return HardCategories.Zendatra;
        }

        protected override string GetServiceBetaId()
        {
            return _serviceBetaId;
        }

        protected override string GetSupportTextInternal()
        {
            return GetSupportText(TaxDebt);
        }

        private async Task LoadPayments()
        {
        }
    }
}
