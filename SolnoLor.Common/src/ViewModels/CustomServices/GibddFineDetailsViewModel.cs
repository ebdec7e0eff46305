/*
 * Shows the details of one traffic-police fine and lets the user pay it, appeal it, see it on a
 * map, view its photos or open a linked judicial debt. Navigation calls Init with the fine as
 * JSON, and each later Activated starts the work. The first activation fetches extra details,
 * which then trigger address geocoding and photo loading, and it listens for informer reloads that
 * may change the linked judicial debt. Every activation checks whether rating is available. Most
 * bound properties are computed from Fine, GibddDetails and the shared photo container, so
 * property-change notifications are raised wherever these inputs change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Location;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Payments;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Informers;
using SolnoLor.Entities.Payment;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Entities.Base;
using SolnoLor.Data.Payment;

namespace SolnoLor.Common.ViewModels.CustomServices
{
  public class GibddFineDetailsViewModel : BaseDebtDetailsViewModel
  {
    private IInformersContentProvider _informersContentProvider;
    private readonly IQuizContentProvider _quizContentProvider;
    private readonly IYandexContentProvider _yandexContentProvider;

    private MvxCommand _appealFineGibddCommand;
    private MvxCommand _billCommand;
    private MvxCommand _goToMapCommand;
    private MvxCommand _goToViolationReasonCommand;
    private MvxCommand _showFaqCommand;
    private MvxCommand _showJudicialDebtsCommand;
    private MvxCommand _showOffenseDivisionCommand;
    private MvxCommand _openFineSourcePhoneCommand;
    private MvxCommand _openFineSourceUrlCommand;
    private MvxCommand _showOrHideFineDetailsCommand;

    private InformersContainer _informersContainer;

    private JudicialDebtDecor _linkedJudicalDebt;
    private GibddFineDecor _fine;

    private PhotoContainer _photoContainer;
    private string _offenseDivisionName;
    private string _fio;

    private bool _addressGeocoded;
    private bool _isRateAvailable;

    /// <summary>
    /// Set on the first activation that has a fine, so details loading and the DataLoaded
    /// subscription happen once per instance.
    /// </summary>
    private bool _fineInitialized;
    private MvxCommand _goToAllFinesCommand;
    private MvxCommand _goToGibddCommand;
    private MvxCommand _goToGoToPaymentCommand;
    private MvxCommand _faqCarInspectionCommand;
    private GibddDetailsContent _gibddDetails;
    private ObservableCollection<MvxCoordinates> _coordinates;
    /// <summary>
    /// The same id is sent to the quiz check in Activated and returned to the base class by
    /// GetServiceBetaId.
    /// </summary>
    private readonly string _serviceBetaId = "10001/1";
    private ICommonObjectsService _commonObjectsService;
    private bool _fromFssp;

    /// <summary>
    /// Attachments are reset to null before subscribing, so the page starts with no photos until
    /// LoadDetails asks the container to load them.
    /// </summary>
    public GibddFineDetailsViewModel(IInformersContentProvider informersContentProvider,
      IGepsContentProvider gepsContentProvider, InformersContainer informersContainer, IQuizContentProvider quizContentProvider,
      PhotoContainer photoContainer, IYandexContentProvider yandexContentProvider)
    {
      _yandexContentProvider = yandexContentProvider;
      _informersContainer = informersContainer;
      _informersContentProvider = informersContentProvider;
      _quizContentProvider = quizContentProvider;
      Coordinates = new ObservableCollection<MvxCoordinates>();
      _photoContainer = photoContainer;
      _photoContainer.Attachments = null;
      _photoContainer.PropertyChanged += PhotoContainerOnPropertyChanged;
    }

    /// <summary>
    /// Resolves the informers provider from the Mvx container and forwards the other arguments, in
    /// a different order, to the public constructor.
    /// </summary>
    protected GibddFineDetailsViewModel(IYandexContentProvider yandexContentProvider, IGepsContentProvider gepsContentProvider,
      InformersContainer informersContainer, IQuizContentProvider quizContentProvider, PhotoContainer photoContainer)
      : this(Mvx.Resolve<IInformersContentProvider>(), gepsContentProvider, informersContainer, quizContentProvider, photoContainer, yandexContentProvider)
    {
    }

    /// <summary>
    /// Any exception is only logged, so a bad JSON payload leaves Fine null and the page shows no
    /// fine data. _commonObjectsService is resolved here, so TryGetFromCache works only after Init
    /// has run.
    /// </summary>
    public void Init(string serializedFine, string fio, string serializedCoords, bool fromFssp = false)
    {
      try
      {
        if (serializedFine.HasValue())
          Fine = new GibddFineDecor(Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<GibddFine>(serializedFine));

        Fio = fio;

        // Runs even when Fine stays null; the linked debt is looked up again whenever an Fssp or
        // All informer load finishes.
        LinkedJudicalDebt = _informersContainer.GetJudicialDebtByFine(Fine);

        if (Fine != null && !Fine.FkNumber.HasValue())
          ReportMetricaEvent(MetrikaEvents.DebtDetailsNoFkNumberFine);

        _commonObjectsService = Mvx.Resolve<ICommonObjectsService>();

        _fromFssp = fromFssp;
      }
      catch (Exception e)
      {
        Mvx.Trace(MvxTraceLevel.Error, $"Error on {nameof(GibddFineDetailsViewModel)}.{nameof(Init)}() : {e.Message}");
      }
    }

    /// <summary>
    /// Returns true when the common objects service holds an object of type T; data is whatever the
    /// service returned, possibly null.
    /// </summary>
    private bool TryGetFromCache<T>(out T data) where T : BaseResponse
    {
      data = _commonObjectsService.GetObject<T>();
      return data != null;
    }

    /// <summary>
    /// Async void, so callers do not wait for it. The loading indicator shown on first activation
    /// stays up until the quiz check returns, and DataLoaded and HideIndicator then run on every
    /// activation, including when Fine is null.
    /// </summary>
    public async override void Activated()
    {
      base.Activated();

      if (Fine != null)
      {
        if (!_fineInitialized)
        {
          // LoadDetails is async void and is not awaited; its result arrives later through the
          // GibddDetails setter.
          LoadDetails();
          _informersContainer.DataLoaded += OnInformersLoaded;
          ShowIndicator(StringResources.Loading);
          _fineInitialized = true;
        }

        // Repeated on every activation, so rating availability follows the latest quiz state.
        var quizResult = await _quizContentProvider.CheckQuiz(_serviceBetaId);
        IsRateAvailable = quizResult != null && !quizResult.HasError;
      }

      DataLoaded();
      HideIndicator();
    }

    public override void Deactivated()
    {
      base.Deactivated();
      _informersContainer.DataLoaded -= OnInformersLoaded;

      if (_photoContainer != null)
        _photoContainer.PropertyChanged -= PhotoContainerOnPropertyChanged;
    }

    /// <summary>
    /// Rating is never offered for fines opened from GEPS, whatever the quiz says.
    /// </summary>
    public bool IsRateVisible => !IsFromGeps && IsRateAvailable;
    public override string PageTitle => _fromFssp ? StringResources.PaymentDetails_ViolationInfo : StringResources.GibddFineTitle;
    public bool FromFssp => _fromFssp;

    public ObservableCollection<MvxCoordinates> Coordinates
    {
      get { return _coordinates; }
      set
      {
        _coordinates = value;
        RaisePropertyChanged(() => Coordinates);
      }
    }

    public GibddFineDecor Fine
    {
      get { return _fine; }
      set
      {
        _fine = value;
        RaiseProperties();
      }
    }

    /// <summary>
    /// Setting details starts geocoding of the offense address first, then refreshes the properties
    /// that read GibddDetails.
    /// </summary>
    public GibddDetailsContent GibddDetails
    {
      get { return _gibddDetails; }
      set
      {
        _gibddDetails = value;
        TryGetLocation();
        RaisePropertyChanged(() => PhotoVisible);
        RaisePropertyChanged(() => GibddDetails);
        RaisePropertyChanged(() => ViolationDateVisible);
        RaisePropertyChanged(() => CarModel);
      }
    }

    /// <summary>
    /// Lists the bound properties computed from Fine; a new Fine-based property must be added here
    /// or its bindings will not refresh when Fine changes.
    /// </summary>
    void RaiseProperties()
    {
      RaisePropertyChanged(() => Fine);
      RaisePropertyChanged(() => IsImpossibleToPay);
      RaisePropertyChanged(() => IsRequisitesIsNotCorrect);
      RaisePropertyChanged(() => IsImpossibleToPayServiceUnavailable);
      RaisePropertyChanged(() => IsPayable);
      RaisePropertyChanged(() => IsFkNumberAlertVisible);
      RaisePropertyChanged(() => ViolationDateVisible);
      RaisePropertyChanged(() => SelectedByWhiteList);
      RaisePropertyChanged(() => PhotoVisible);
      RaisePropertyChanged(() => CarModel);
    }

    public bool IsImpossibleToPay => Fine?.BillError == BillErrors.CantCreateBill;
    public bool IsImpossibleToPayServiceUnavailable => Fine.BillError == BillErrors.BillServiceDown;
    public bool IsRequisitesIsNotCorrect => Fine.BillError == BillErrors.BillRequisiteIsNotCorrect;
    public bool IsPayable => _fine.IsPayable;
    /// <summary>
    /// All conditions must hold: the photo setting is on (false when the container or its settings
    /// are missing), the fine is a traffic-police fine, the details allow photo loading, and the
    /// photo container exists without a loading error. It is re-evaluated when the container
    /// reports LoadingError or IsLoading.
    /// </summary>
    public bool PhotoVisible =>
      (_informersContainer?.InformerSettings?.GibddPhotoEnabled ?? false) && Fine.IsGibdd &&
      (GibddDetails?.CanLoadPhoto ?? false) && _photoContainer != null &&
       !_photoContainer.LoadingError;

    public string Fio
    {
      get { return _fio; }
      set
      {
        _fio = value;
        RaisePropertyChanged(() => Fio);
      }
    }

    public bool ViolationDateVisible => Fine.IsGibdd && GibddDetails != null;

    public JudicialDebtDecor LinkedJudicalDebt
    {
      get { return _linkedJudicalDebt; }
      set
      {
        _linkedJudicalDebt = value;
        RaisePropertyChanged(() => LinkedJudicalDebt);
        RaisePropertyChanged(() => GibddFineBannerState);
      }
    }

    public bool IsFromGeps { get; set; }

    /// <summary>
    /// For example, a fine with a linked judicial debt opened from the debts list gives
    /// HasDebtPayment, while the same fine opened with fromFssp true gives NoDebt.
    /// </summary>
    public GibddFineBannerState GibddFineBannerState => LinkedJudicalDebt == null || FromFssp ? GibddFineBannerState.NoDebt : GibddFineBannerState.HasDebtPayment;

    public bool SelectedByWhiteList => Fine.SelectedByWhiteList;
    public bool IsFkNumberAlertVisible => Fine == null || !Fine.FkNumber.HasValue();
    public bool IsFinePaymentRejected => Fine != null && Fine.Payment != null && Fine.Payment.CommonStatusType == PaymentCommonStatus.Error;

    public bool AddressGeocoded
    {
      get { return _addressGeocoded; }
      set
      {
        _addressGeocoded = value;
        RaisePropertyChanged(() => AddressGeocoded);
      }
    }

    public bool IsGibddAppealVisible => false;

    /// <summary>
    /// Prefers the model from the loaded details. If that is empty it falls back to the fine's car
    /// name, then to an empty string, so the result is never null.
    /// </summary>
    public string CarModel => string.IsNullOrEmpty(GibddDetails?.CarModel) ? Fine.CarName ?? string.Empty : GibddDetails.CarModel;

    /// <summary>
    /// Because CarModel never returns null, this text depends on IsFromGeps: the resource text, car
    /// model and car number joined by single spaces, or empty otherwise.
    /// </summary>
    public string ReportFineGeps => (!(IsFromGeps & CarModel != null) ? string.Empty : StringResources.ReportFineGeps + " " + CarModel + " " + Fine.CarNumber);

    public string OffenseDivisionName
    {
      get { return _offenseDivisionName; }
      set
      {
        _offenseDivisionName = value;
        RaisePropertyChanged(() => OffenseDivisionName);
      }
    }

    public PhotoContainer PhotoContainer => _photoContainer;
    public Action<Entities.DecoratedEntities.GibddPhotoDecor> PhotoClicked { get; set; }

    public bool IsRateAvailable
    {
      get { return _isRateAvailable; }
      set
      {
        _isRateAvailable = value;
        RaisePropertyChanged(() => IsRateAvailable);
        RaisePropertyChanged(() => IsRateVisible);
      }
    }

    /// <summary>
    /// Only fines selected by the white list show their source name; all others, and a null fine,
    /// give an empty string.
    /// </summary>
    public string SourceRegionalFines => (Fine?.SelectedByWhiteList ?? false) ? Fine.SourceFullName : string.Empty;

    #region Commands
    /// <summary>
    /// Every command below is created on first read and cached in its field, so bindings always get
    /// the same instance.
    /// </summary>
    public ICommand GoToMapCommand
    {
      get
      {
        _goToMapCommand = _goToMapCommand ?? new MvxCommand(DoGoToMapCommand);
        return _goToMapCommand;
      }
    }

    public ICommand BillCommand
    {
      get
      {
        _billCommand = _billCommand ?? new MvxCommand(DoBillCommand);
        return _billCommand;
      }
    }

    public ICommand ShowJudicialDebtsCommand
    {
      get
      {
        _showJudicialDebtsCommand = _showJudicialDebtsCommand ?? new MvxCommand(DoShowJudicialDebtsCommand);
        return _showJudicialDebtsCommand;
      }
    }

    public ICommand ShowFaqCommand
    {
      get
      {
        _showFaqCommand = _showFaqCommand ?? new MvxCommand(DoShowFaqCommand);
        return _showFaqCommand;
      }
    }


    public ICommand ShowOrHideFineDetailsCommand
    {
      get
      {
        _showOrHideFineDetailsCommand = _showOrHideFineDetailsCommand ?? new MvxCommand(DoShowOrHideFineDetailsCommand);
        return _showOrHideFineDetailsCommand;
      }
    }

    public ICommand ShowOffenseDivisionCommand
    {
      get
      {
        _showOffenseDivisionCommand = _showOffenseDivisionCommand ?? new MvxCommand(DoShowOffenseDivisionCommand);
        return _showOffenseDivisionCommand;
      }
    }

    public ICommand AppealFineGibddCommand
    {
      get
      {
        _appealFineGibddCommand = _appealFineGibddCommand ?? new MvxCommand(DoAppealFineGibddCommand);
        return _appealFineGibddCommand;
      }
    }

    public ICommand FaqCarInspectionCommand
    {
      get
      {
        _faqCarInspectionCommand = _faqCarInspectionCommand ?? new MvxCommand(DoGoFaqCarInspectionCommand);
        return _faqCarInspectionCommand;
      }
    }

    public ICommand GoToViolationReasonCommand
    {
      get
      {
        _goToViolationReasonCommand = _goToViolationReasonCommand ?? new MvxCommand(DoGoToViolationReasonCommand);
        return _goToViolationReasonCommand;
      }
    }

    public ICommand GoToAllFinesCommand
    {
      get
      {
        _goToAllFinesCommand = _goToAllFinesCommand ?? new MvxCommand(DoGoToAllFinesCommand);
        return _goToAllFinesCommand;
      }
    }

    public ICommand GoToGibddCommand
    {
      get
      {
        _goToGibddCommand = _goToGibddCommand ?? new MvxCommand(DoGoToGibddCommand);
        return _goToGibddCommand;
      }
    }

    public ICommand GoToPaymentCommand
    {
      get
      {
        _goToGoToPaymentCommand = _goToGoToPaymentCommand ?? new MvxCommand(DoGoToPaymentCommand);
        return _goToGoToPaymentCommand;
      }
    }

    public ICommand OpenFineSourcePhoneCommand
    {
      get
      {
        _openFineSourcePhoneCommand = _openFineSourcePhoneCommand ?? new MvxCommand(DoOpenFineSourcePhoneCommand);
        return _openFineSourcePhoneCommand;
      }
    }

    public ICommand OpenFineSourceUrlCommand
    {
      get
      {
        _openFineSourceUrlCommand = _openFineSourceUrlCommand ?? new MvxCommand(DoOpenFineSourceUrlCommand);
        return _openFineSourceUrlCommand;
      }
    }

    /// <summary>
    /// The id starts at -1, so a fine without a payment record, or with a non-positive PaymentId,
    /// opens nothing.
    /// </summary>
    private void DoGoToPaymentCommand()
    {
      if (Fine == null) return;

      var id = -1;

      if (Fine?.Payment != null)
        id = Fine.Payment.PaymentId;

      if (id > 0)
        ShowViewModel<PaymentDetailsViewModel>(new { id });
    }

    private void DoGoToGibddCommand()
    {
      ReportMetricaEvent(MetrikaEvents.GoToGibdd);
      Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage("http://www.gibdd.ru/letter/");
    }

    private void DoGoToAllFinesCommand()
    {
      ShowViewModel<DebtsViewModel>(new { debtType = "Gibdd" });
    }

    /// <summary>
    /// Passes the fine's violation reason and article text as navigation parameters.
    /// </summary>
    private void DoGoToViolationReasonCommand()
    {
      ShowViewModel<GibddFineViolationReasonViewModel>(new { violationReason = Fine.ViolationReason, violationText = Fine.ArticleText });
    }

    /// <summary>
    /// A fine carrying a source application deep link is appealed there; any other fine opens the
    /// FAQ article on appealing.
    /// </summary>
    private void DoAppealFineGibddCommand()
    {
      ReportMetricaEvent(MetrikaEvents.NavigatedByFaqApprealGibdd);


      if (_fine.SourceApplication.HasValue())
        Mvx.Resolve<IDeeplinkNavigationService>().Navigate(_fine.SourceApplication, false, true);
      else
        ShowViewModel<SupportQuestionDetailsViewModel>(new { code = HardFaqLinks.HowAppealFineOrViolation });
    }

    private void DoGoFaqCarInspectionCommand()
    {
      ShowViewModel<SupportQuestionDetailsViewModel>(new { code = HardFaqLinks.CarTakenOffTheRegister });
    }

    private void DoShowFaqCommand()
    {
      ReportMetricaEvent(MetrikaEvents.NavigatedByFaqGibdd);
      ReportMetricaEvent(MetrikaEvents.FromGibddScreenTo, MetrikaEvents.Params.ToSupport);

      ShowViewModel<SupportQuestionDetailsViewModel>(new { code = HardFaqLinks.JudicialGibddDebt });
    }

    /// <summary>
    /// OffenseDivision is opened as a web page; the == true comparison also covers details that are
    /// not loaded yet.
    /// </summary>
    private void DoShowOffenseDivisionCommand()
    {
      if (GibddDetails?.OffenseDivision.HasValue() == true)
        Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(GibddDetails.OffenseDivision);
    }

    /// <summary>
    /// Toggles the description flag kept by the base class.
    /// </summary>
    private void DoShowOrHideFineDetailsCommand()
    {
      IsDescriptionVisible = !IsDescriptionVisible;
    }

    /// <summary>
    /// Does nothing when the fine has no source phone; otherwise the base CallCommand dials it.
    /// </summary>
    private void DoOpenFineSourcePhoneCommand()
    {
      if (Fine.SourcePhone.HasValue())
        CallCommand.Execute(Fine.SourcePhone);
    }

    /// <summary>
    /// Does nothing when the fine has no source URL; otherwise the base OpenUrlCommand opens it.
    /// </summary>
    private void DoOpenFineSourceUrlCommand()
    {
      if (Fine.SourceUrl.HasValue())
        OpenUrlCommand.Execute(Fine.SourceUrl);
    }

    #endregion Commands

    #region Overrides of ViewModelBase

    /// <summary>
    /// Three cases. A GEPS fine with BillParams opens the bill by its existing BillId or, if there
    /// is none, by its parameters. A fine with an FkNumber opens the bill by FkNumber, with BillId
    /// as the inner id. Any other fine gets an error message.
    /// </summary>
    protected override void DoBillCommand()
    {
      if (IsFromGeps && (BillParams != null))
      {
        // При оплате на fine не тратим время на запросы во внешнюю систему
        // (создаем начисление во внешней, проверяем статус, создаем начисление ГИБДД)
        // Ведь у нас уже есть что разместить на форме оплаты. И эта информация как я понимаю
        // никак не будет обновляться. Для этого в приложении есть кнопка обновить информацию.
        if (!string.IsNullOrEmpty(Fine?.BillId))
        {
          ShowViewModel<BillViewModel>(new { name = StringResources.Gibdd, billId = Fine.BillId });
        }
        else
        {
          // Joins the entries in dictionary order, so {a:1, b:2} becomes "a=1&b=2".
          var keyValues = string.Join("&", BillParams.Select(x => $"{x.Key}={x.Value}"));
          ShowViewModel<BillViewModel>(new { parameters = keyValues, applicationId = _fine.FkNumber, type = StringResources.Gibdd });
        }
      }
      else if ((Fine != null) && Fine.FkNumber.HasValue())
      {
        ReportMetricaEvent(MetrikaEvents.PayButtonFine);
        ShowViewModel<BillViewModel>(new { billId = _fine.FkNumber, type = StringResources.Gibdd, innerBillId = _fine.BillId });
      }
      else
        OnError("Оплата начисления невозможна, отсутствует информация в федеральном казначействе");
    }

    /// <summary>
    /// Set from outside; it is read only for fines opened from GEPS.
    /// </summary>
    public Dictionary<string, string> BillParams { get; set; }

    /// <summary>
    /// Only the first geocoded point is serialized, as a one-element JSON list, and only after
    /// geocoding has found at least one point.
    /// </summary>
    private void DoGoToMapCommand()
    {
      if (Coordinates.Any() && AddressGeocoded)
      {
        var serializedCoords = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(new List<MvxCoordinates> { Coordinates.FirstOrDefault() });
        ShowViewModel<MapPointsViewModel>(new { coordinates = serializedCoords });
      }
    }

    /// <summary>
    /// Async void, called from the GibddDetails setter. Geocodes the offense address once it is
    /// known and not yet geocoded. If conversion gives null, the previous coordinates are kept, and
    /// AddressGeocoded stays false when nothing was found, so the next details update tries again.
    /// </summary>
    private async void TryGetLocation()
    {
      if (GibddDetails != null && GibddDetails.Offense.HasValue() && !AddressGeocoded)
      {
        ShowIndicator(StringResources.Loading);

        var response = await _yandexContentProvider.GeocodeAddressString(GibddDetails.Offense);

        var coordinates = MapCoordinatesHelper.ConvertYandexGeocodeResponse(response);
        if (coordinates != null)
          Coordinates = coordinates.ToObservableCollection();

        HideIndicator();
        RaisePropertyChanged(() => Coordinates);
        AddressGeocoded = Coordinates.Any();
      }
    }

    /// <summary>
    /// Serializes the underlying judicial debt entity, not the decorator, because the details page
    /// takes JSON as its navigation parameter.
    /// </summary>
    private void DoShowJudicialDebtsCommand()
    {
      if (LinkedJudicalDebt == null) return;
      var serializedJudicalDebt = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(LinkedJudicalDebt.Entity);

      ReportMetricaEvent(MetrikaEvents.FromGibddScreenTo, MetrikaEvents.Params.ToJudicalDetails);

      ShowViewModel<JudicialDebtDetailsViewModel>(new { serializedDebt = serializedJudicalDebt });
    }

    #endregion

    /// <summary>
    /// Only Fssp or All loads can change judicial debts, so loads of other debt types are ignored.
    /// </summary>
    private void OnInformersLoaded(object sender, DebtType e)
    {
      if ((e == DebtType.Fssp) || (e == DebtType.All))
      {
        LinkedJudicalDebt = _informersContainer.GetJudicialDebtByFine(Fine);
      }
    }

    /// <summary>
    /// Ignores the incoming parameter and always sends the fine's FkNumber in the support query
    /// string.
    /// </summary>
    protected override void DoWriteToSupportCommand(string parameter)
    {
      base.DoWriteToSupportCommand($"GibddFineDetails?fkNumber={Fine.FkNumber}");
    }

    protected override string GetSupportTextInternal()
    {
      // The base class builds the support text from the current fine.
      return GetSupportText(Fine);
    }

    protected override string GetFaqCategoryCode()
    {
      return HardCategories.GibddFines;
    }

    protected override string GetServiceBetaId()
    {
      return _serviceBetaId;
    }

    /// <summary>
    /// Re-raises PhotoVisible, since its value depends on the container's loading error.
    /// </summary>
    private void PhotoContainerOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(PhotoContainer.LoadingError) ||
          e.PropertyName == nameof(PhotoContainer.IsLoading))
      {
        RaisePropertyChanged(() => PhotoVisible);
      }
    }

    /// <summary>
    /// Runs only while no details are loaded and the fine is a traffic-police fine with an
    /// FkNumber. A failed request sets nothing, so ViolationDateVisible and PhotoVisible stay
    /// false. On success, setting GibddDetails starts geocoding, and photos are requested only when
    /// the details allow them.
    /// </summary>
    private async void LoadDetails()
    {
      if (GibddDetails == null && Fine.FkNumber.HasValue() && Fine.IsGibdd)
      {
        var result = await _informersContentProvider.GetGibddDetails(Fine.FkNumber, Fine.IsGibdd, Fine.Signature);

        if (!result.HasError)
        {
          GibddDetails = result.Data?.Content;

          if (GibddDetails?.CanLoadPhoto ?? false)
            _photoContainer.LoadAttachments(GibddDetails.Signature, GibddDetails.Uin, GibddDetails.CarNumber,
              GibddDetails.DeptCode);
        }
      }
    }

    /// <summary>
    /// Navigation parameters; property names are the Init parameter names.
    /// </summary>
    public class Input
    {
      /// <summary>
      /// Carries only the fine JSON and the FSSP flag.
      /// </summary>
      public Input(string serializedFine, bool fromFssp)
      {
        this.serializedFine = serializedFine;
        this.fromFssp = fromFssp;
      }

      public string serializedFine { get; }

      public bool fromFssp { get; }
    }
  }
}
