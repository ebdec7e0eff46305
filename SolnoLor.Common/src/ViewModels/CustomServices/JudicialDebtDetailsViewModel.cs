/*
 * Drives the details screen for a court-enforced debt. Init deserializes the debt from JSON and
 * wraps it in a decor; assigning JudicalDebt then takes LinkedGibddFine from the first entry of
 * the debt's Links, which feeds the GIBDD link, banner and subbanner bindings. Commands open
 * payment, the payments feed, the linked fine, bill-source contact pages, the FSSP web-form
 * service and the debt's source application, and most of them report an analytics event first.
 * GetChargePdf fetches the receipt for the debt's bill id, and the base class's support, FAQ and
 * survey hooks are filled with this debt's data and _serviceBetaId.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.PhoneCall;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities.TargetPlatform;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Common.ViewModels.CustomServices
{
    public class JudicialDebtDetailsViewModel : BaseDebtDetailsViewModel
    {
        #region fields

        /// <summary>
        /// Backing fields that command properties such as GoToBillSourceContactCommand fill on
        /// first access and then return, so bindings keep seeing one command instance.
        /// </summary>
        private MvxCommand<GIBDDBillSource> _goToBillSourceContactCommand;
        private MvxCommand<string> _callCommand;
        private MvxCommand _openFsspServiceCommand;
        private MvxCommand<string> _fsspAppealCommand;
        private MvxCommand _showGibddFineCommand;
        private MvxCommand _showPaymentsCommand;
        private MvxCommand _showFaqCommand;
        private MvxCommand _billCommand;
        private MvxCommand _quizCommand;

        /// <summary>
        /// Changes only through the JudicialDebtBannerState setter; together with LinkedGibddFine
        /// it decides IsSubbannerVisible.
        /// </summary>
        private JudicialDebtBannerState _bannerState;
        private InformersContainer _informersContainer;
        private JudicialDebtDecor _judicalDebt;
        private GibddFineDecor _linkedGibddFine;

        private readonly ITargetPlatform _platform;
        private readonly IMvxPhoneCallTask _mvxPhoneCallTask;
        private readonly IQuizContentProvider _quizContentProvider;
        private string _fioPayer;
        /// <summary>
        /// The same identifier goes to the quiz check on activation, to SurveyViewModel and to
        /// GetServiceBetaId, so the survey and support hooks refer to one service.
        /// </summary>
        private string _serviceBetaId = "10003/1";
        private bool _isRateAvailable;

        #endregion

        #region constructor

        /// <summary>
        /// The phone-call task is resolved from the Mvx container, while the other dependencies
        /// arrive through the constructor.
        /// </summary>
        public JudicialDebtDetailsViewModel(InformersContainer informersContainer, IQuizContentProvider quizContentProvider, ITargetPlatform platform)
        {
            _mvxPhoneCallTask = Mvx.Resolve<IMvxPhoneCallTask>();
            _informersContainer = informersContainer;
            _quizContentProvider = quizContentProvider;

            _platform = platform;
        }

        /// <summary>
        /// Receives the navigation parameters. When serializedDebt has no value, JudicalDebt stays
        /// unset, and FioPayer is assigned in either case.
        /// </summary>
        public void Init(string serializedDebt, string fio)
        {
            if (serializedDebt.HasValue())
            {
                JudicalDebt = new JudicialDebtDecor(Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<JudicalDebt>(serializedDebt));
            }
            FioPayer = fio;
            // A loaded debt without an FK number is reported as an analytics event each time Init
            // runs; the same condition makes IsJudicalDebtFkNumberAlertVisible true.
            if (JudicalDebt != null && !JudicalDebt.FkNumber.HasValue())
            {
                ReportMetricaEvent(MetrikaEvents.DebtDetailsNoFkNumberLaw);
            }
        }

        /// <summary>
        /// Runs the base activation first, then asks the quiz provider to check the survey for
        /// _serviceBetaId; because the method is async void, the caller does not wait for that
        /// check to finish.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();
            await _quizContentProvider.CheckQuiz(_serviceBetaId);

        }

        #endregion

        #region public

        #region Bindings

        /// <summary>
        /// The format with the linked fine's FK number is used only when the linked fine has a bill
        /// id; when no fine is linked, or it has no bill id, the generic description is shown.
        /// </summary>
        public string GibddFineDescriptionText =>
            LinkedGibddFine != null && LinkedGibddFine.BillId.HasValue()
                ? string.Format(StringResources.JudicialDebt_GibddFineDescriptionFormat, LinkedGibddFine.FkNumber)
                : StringResources.JudicialDebt_GibddFineDescription;

        public string FioPayer
        {
            get { return _fioPayer; }
            set
            {
                _fioPayer = value;
                RaisePropertyChanged(() => FioPayer);
            }
        }

        public JudicialDebtDecor JudicalDebt
        {
            get { return _judicalDebt; }
            set
            {
                // IsPayable and IsJudicalDebtFkNumberAlertVisible are raised together with
                // JudicalDebt because both are computed from it.
                _judicalDebt = value;
                RaisePropertyChanged(() => IsPayable);
                RaisePropertyChanged(() => JudicalDebt);
                RaisePropertyChanged(() => IsJudicalDebtFkNumberAlertVisible);
                // Only the first link is used, and LinkedGibddFine is replaced only when the new
                // debt has at least one link, so a debt without links keeps any fine linked
                // before.
                if (_judicalDebt.Links != null && _judicalDebt.Links.Count > 0)
                {
                    LinkedGibddFine = new GibddFineDecor(_judicalDebt.Links[0]);
                }
            }
        }

        /// <summary>
        /// True both when no debt is loaded and when the loaded debt has no FK number.
        /// </summary>
        public bool IsJudicalDebtFkNumberAlertVisible => 
            JudicalDebt == null || 
            !JudicalDebt.FkNumber.HasValue();

        public bool IsGibddLinkVisible => LinkedGibddFine != null;

        /// <summary>
        /// Phone of the bailiff in charge of the debt; null while no debt is loaded.
        /// </summary>
        public string JudicalDebtPhone => JudicalDebt?.Entity?.SpiTelephone;

        public override string PageTitle => StringResources.LawDebts;

        public bool IsPayable => _judicalDebt.IsPayable;

        public GibddFineDecor LinkedGibddFine
        {
            get { return _linkedGibddFine; }
            set
            {
                // JudicialDebtBannerState, IsSubbannerVisible and IsGibddLinkVisible are raised
                // along with the fine because the last two are computed from whether a fine is
                // linked.
                _linkedGibddFine = value;
                RaisePropertyChanged(() => LinkedGibddFine);
                RaisePropertyChanged(() => JudicialDebtBannerState);
                RaisePropertyChanged(() => IsSubbannerVisible);
                RaisePropertyChanged(() => IsGibddLinkVisible);
            }
        }

        public JudicialDebtBannerState JudicialDebtBannerState
        {
            get
            {
                return _bannerState;
            }
            set
            {
                _bannerState = value;
                RaisePropertyChanged(() => JudicialDebtBannerState);
                RaisePropertyChanged(() => IsSubbannerVisible);
            }
        }


        /// <summary>
        /// Opens the survey screen for the same _serviceBetaId that Activated checks.
        /// </summary>
        public ICommand QuizCommand =>
            _quizCommand ??
                new MvxCommand(() =>
                    {
                        ShowViewModel<SurveyViewModel>(new SurveyViewModel.Input(_serviceBetaId));
                    });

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
        /// Example: with the banner state NoFkData and a linked fine the subbanner shows; with any
        /// other state, or with no linked fine, it stays hidden.
        /// </summary>
        public bool IsSubbannerVisible => JudicialDebtBannerState == JudicialDebtBannerState.NoFkData && IsGibddLinkVisible;
        #endregion

        #endregion

        #region Commands

        protected override string PhoneCallName => string.Empty;

        #region GoToBillSourceContactCommand

        public ICommand GoToBillSourceContactCommand => _goToBillSourceContactCommand
                ?? (_goToBillSourceContactCommand = new MvxCommand<GIBDDBillSource>(DoGoToBillSourceContactCommand));

        #endregion

        #region DoShowGibddFineCommand

        public ICommand ShowGibddFineCommand => _showGibddFineCommand
                ?? (_showGibddFineCommand = new MvxCommand(DoShowGibddFineCommand));

        #endregion

        #region DoShowPaymentsCommand

        public ICommand ShowPaymentsCommand => _showPaymentsCommand
                ?? (_showPaymentsCommand = new MvxCommand(DoShowPaymentsCommand));

        #endregion                

        #region DoFsspAppealCommand        

        public ICommand FsspAppealCommand => _fsspAppealCommand
                ?? (_fsspAppealCommand = new MvxCommand<string>(DoFsspAppealCommand));

        #endregion

        #region OpenFsspServiceCommand        

        public ICommand OpenFsspServiceCommand => _openFsspServiceCommand
                ?? (_openFsspServiceCommand = new MvxCommand(DoOpenFsspServiceCommand));

        #endregion


        #region DoGoToBillSourceContactCommand 

        /// <summary>
        /// Maps each of the three known bill sources to a fixed contact page. Any other source
        /// leaves url empty, and the method returns without opening anything.
        /// </summary>
        private void DoGoToBillSourceContactCommand(GIBDDBillSource source)
        {
            var url = string.Empty;
            switch (source)
            {
                case GIBDDBillSource.FKU:
                    url = "http://parking.mos.ru";
                    break;
                case GIBDDBillSource.GIBDD:
                    url = "http://www.gibdd.ru/contacts";
                    break;
                case GIBDDBillSource.MADI:
                    url = "http://madi.mos.ru/contacts/info";
                    break;
            }

            if (string.IsNullOrEmpty(url)) return;

            OpenUrlCommand.Execute(url);
        }

        #endregion

        #region DoShowGibddFineCommand

        /// <summary>
        /// Does nothing when no fine is linked. Otherwise the fine's entity is serialized to JSON
        /// for the details screen's input, and the transition is reported before navigating.
        /// </summary>
        private void DoShowGibddFineCommand()
        {
            if (LinkedGibddFine == null) return;

            var serializedDebt = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(LinkedGibddFine.Entity);
            ReportMetricaEvent(MetrikaEvents.FromJudicalScreenTo, MetrikaEvents.Params.ToGibddDetails, "parameter");
            ShowViewModel<GibddFineDetailsViewModel>(new GibddFineDetailsViewModel.Input(serializedDebt, true));
        }

        #endregion

        #region DoBillCommand

        /// <summary>
        /// Opens the bill screen only for a loaded, payable debt, passing its FK number, the FSSP
        /// label and its bill id; otherwise it reports a fixed error message through OnError.
        /// </summary>
        protected override void DoBillCommand()
        {
            if (_judicalDebt != null && _judicalDebt.IsPayable)
            {
                ReportMetricaEvent(MetrikaEvents.PayButtonLaw);
                ShowViewModel<BillViewModel>(new BillViewModel.Input(_judicalDebt.FkNumber, StringResources.Fssp, _judicalDebt.BillId));
            }
            else
            {
                OnError("Оплата начисления невозможна, отсутствует информация в федеральном казначействе");
            }
        }

        #endregion

        #region DoShowPaymentsCommand

        /// <summary>
        /// Reports the transition, then opens the feed screen with fixed input values.
        /// </summary>
        private void DoShowPaymentsCommand()
        {
            ReportMetricaEvent(MetrikaEvents.FromJudicalScreenTo, MetrikaEvents.Params.ToFeed, "parameter");
            ShowViewModel<FeedViewModel>(new FeedViewModel.Input(2, "Payment"));
        }

        #endregion
        /// <summary>
        /// Loads the service catalog first so that the lookup by the FSSP beta id sees current
        /// data. If no passport is found, a confirmation dialog on the main thread offers to open
        /// the FSSP website instead, and the method stops there.
        /// </summary>
        private async void DoOpenFsspServiceCommand()
        {
            var container = Mvx.Resolve<CatalogServicesContainer>();
            await container.LoadCatalog();
            if (container.GetPassportsByEpguId(StringResources.JudicialDebt_FsspService_betaId, null) == null)
            {
                InvokeOnMainThread(() => Mvx.Resolve<Acr.UserDialogs.IUserDialogs>().Confirm(new Acr.UserDialogs.ConfirmConfig {CancelText = StringResources.Cancel, Message = StringResources.JudicialDebt_FSSPServiceError, OkText = StringResources.GoTo, OnAction=(c) => { if(c) { OpenUrlCommand.Execute("http://fssprus.ru"); } } }));
                return;
            }

            // The web form is prefilled from a JSON object holding the debt's Number, IdNum and
            // IdDate under the keys deloNum, idNum and idDate; both banner-state branches build
            // these same entries.
            Dictionary <string, string> details = new Dictionary<string, string>();

            if (JudicialDebtBannerState == JudicialDebtBannerState.HasDebtPayment)
            {
                details = new Dictionary<string, string>{
                    { "deloNum", JudicalDebt.Number },
                    { "idNum", JudicalDebt.IdNum },
                    { "idDate", JudicalDebt.IdDate }
                };
                    }
            else
                {
                details = new Dictionary<string, string>{
                    { "deloNum", JudicalDebt.Number },
                    { "idNum", JudicalDebt.IdNum },
                    { "idDate", JudicalDebt.IdDate }
                };
                }

            var converter = Mvx.Resolve<IMvxJsonConverter>();
            ReportMetricaEvent(MetrikaEvents.FromJudicalScreenTo, MetrikaEvents.Params.ToFsspService, "parameter");
            ShowViewModel<WebFormServiceViewModel>(new WebFormServiceViewModel.Input(StringResources.JudicialDebt_FsspService_betaId, converter.SerializeObject(details), true));
        }

        /// <summary>
        /// Opens the debt's SourceApplication through OpenUrlCommand only when it is non-empty, so
        /// a missing debt or an empty value leaves the command without effect.
        /// </summary>
        private void DoFsspAppealCommand(string Url)
        {
            if (!String.IsNullOrEmpty(JudicalDebt?.SourceApplication))
            {
                OpenUrlCommand.Execute(JudicalDebt?.SourceApplication); 
            }
        }

        /// <summary>
        /// The debt's charge receipt as a PDF file named after the bill; null when the debt has no
        /// numeric bill id, the host is unreachable or the service answers with an error.
        /// </summary>
        public async Task<File> GetChargePdf()
        {
            // BillId is a string: a value like "12345" parses to 12345 and the method goes on,
            // while a null, empty or non-numeric id returns null before the host check or any
            // request.
            long billId;
            if (!long.TryParse(JudicalDebt?.BillId, out billId) || !CheckHostReachability())
            {
                return null;
            }

            // The indicator covers only the request itself and is hidden before the response is
            // checked.
            ShowIndicator();
            var response = await Mvx.Resolve<IPaymentContentProvider>().GetChargePdf(billId);
            HideIndicator();
            if (!CheckServiceResponse(response, false))
            {
                return null;
            }

            // The service returns the PDF as base64 text, which is decoded into the file body; the
            // name reuses the raw BillId, so bill 12345 becomes 12345.pdf.
            return new File
            {
                Body = Convert.FromBase64String(response.Data.Data.DataBase64),
                Mnemonic = "application/pdf",
                Name = JudicalDebt.BillId + ".pdf"
            };
        }

        #region DoWriteToSupportCommand

        /// <summary>
        /// Ignores the incoming parameter and sends a fixed support topic with the debt's FK number
        /// as its query value; for example, FK number ABC gives JudicialDebtDetails?fkNumber=ABC.
        /// </summary>
        protected override void DoWriteToSupportCommand(string parameter)
        {
            base.DoWriteToSupportCommand($"JudicialDebtDetails?fkNumber={JudicalDebt.FkNumber}");
        }

        protected override string GetFaqCategoryCode() => HardCategories.Zendatra;

        protected override string GetServiceBetaId()
        {
            return _serviceBetaId;
        }

        #endregion

        /// <summary>
        /// Builds the support text from the currently loaded debt through the base class's
        /// GetSupportText.
        /// </summary>
        protected override string GetSupportTextInternal()
        {
            return GetSupportText(JudicalDebt);
        }

        #endregion
    }
}
