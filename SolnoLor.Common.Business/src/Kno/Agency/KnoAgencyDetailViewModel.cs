/*
 * Builds the section list for one agency's detail screen. Init decodes the passed item, and
 * Activated runs ReloadData, which cancels any earlier load and starts LoadData with a fresh
 * token. LoadData fetches supervisors and profiling, refreshes Item, and appends rows to
 * _sections: risks, then a mandatory-order row or a request row, then, for a released order,
 * assessment and declaring status blocks. Row select handlers navigate onward, some reading the
 * responses that LoadData cached in fields. Item must be set by Init before activation, since
 * loading and the page title read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Business.ViewModels.Catalog;
using SolnoLor.Common.Business.ViewModels.Kno.AgencyDetail;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.Business.ViewModels.Kno.Helpers;
using SolnoLor.Common.Business.ViewModels.Kno.Requirements;
using SolnoLor.Common.Business.ViewModels.Kno.Risks;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.KNO;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Business.ViewModels.Kno.Agency
{
    /// <summary>
    /// Detail view model that exposes Sections for a section-list view and a message screen with
    /// its own texts and commands.
    /// </summary>
    public class KnoAgencyDetailViewModel : BusyCapableViewModel, IKnoSectionListViewModel
    {
        private readonly IKnoBusinessContentProvider _contentProvider;

        /// <summary>
        /// Owned by the current load and replaced by each ReloadData; Deactivated cancels it so a
        /// pending load stops adding rows.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// Token of the newest load, handed to LoadData, which checks it before each row is added.
        /// </summary>
        private CancellationToken _cancelToken;

        /// <summary>
        /// Set by LoadData only when the supervisors response passes the check; otherwise it keeps
        /// its previous value, false at first. Read when the risk row is tapped.
        /// </summary>
        private bool AgencyHasFunctions { get; set; }
        /// <summary>
        /// Requirement responses kept after loading so row handlers and GetResponse can reuse them
        /// without fetching again.
        /// </summary>
        private BaseServiceResponse<KnoReqListResponse> _mandatoryResponse;
        private BaseServiceResponse<KnoReqListResponse> _assessmentResponse;
        private BaseServiceResponse<KnoReqListResponse> _declaringResponse;
        private BaseServiceResponse<List<KnoSupervisorItemResponse>> _supervisorsResponse;

        private bool _showMessageScreen;
        private MvxCommand _moreDetailCommand;
        private MvxCommand _requestAgainCommand;

        /// <summary>
        /// Reads Item, so it depends on Init having supplied a deserialized item.
        /// </summary>
        public override string PageTitle => Item.AgencyName;

        private KnoProfilingItem Item { get; set; }

        /// <summary>
        /// LoadData writes the backing field directly and raises the change once at the end, so the
        /// view sees only a finished list.
        /// </summary>
        public List<SectionItem> Sections
        {
            get { return _sections; }
            set
            {
                _sections = value;
                RaisePropertyChanged(() => Sections);
            }
        }

        public string MessageScreenText => StringResources_Business.KNO_AgencyDetail_AgencyRefusedProvideRequirements;

        public string MessageLinkText => StringResources_Business.KNO_Detailed;

        public string ButtonMessageScreenText => StringResources_Business.KNO_RequestAgain;

        /// <summary>
        /// Cleared at the start of every uncancelled load and set true by AddMandatorySection when
        /// the order status is finished.
        /// </summary>
        public bool ShowMessageScreen
        {
            get { return _showMessageScreen; }
            set
            {
                _showMessageScreen = value;
                RaisePropertyChanged(() => ShowMessageScreen);
            }
        }

        /// <summary>
        /// Created lazily and cached, so every binding gets the same command instance.
        /// </summary>
        public MvxCommand ModeDetailCommand
        {
            get
            {
                _moreDetailCommand = _moreDetailCommand ?? new MvxCommand(ShowMoreDetail);
                return _moreDetailCommand;
            }
        }

        public MvxCommand RequestAgainCommand
        {
            get
            {
                _requestAgainCommand = _requestAgainCommand ?? new MvxCommand(RequestAgain);
                return _requestAgainCommand;
            }
        }

        private void RequestAgain()
        {
            // The form path depends on which server is current: the test server uses one form and
            // any other server the other. It is passed on as situationPath.
            var path = RequestUrls.CurrentServer == GuServer.Test ? "form/170748/1" : "form/10008/1";
            var parameters = new Dictionary<string, string>
            {
                ["situationPath"] = path,
                ["situationTitle"] = StringResources_Business.KNO_SituationTitle_Inspector,
            };

            ShowViewModel<LifeSituationDetailViewModel>(parameters);
        }

        /// <summary>
        /// Navigation values go in as an anonymous object whose FeedIdParam property carries the
        /// item's feed id.
        /// </summary>
        private void ShowMoreDetail() => ShowViewModel<OrderDetailsViewModel>(new { FeedIdParam = Item.FeedId});

        #region [ Sections ]

        /// <summary>
        /// Starts as an empty list, so a view that binds before the first load finishes sees no
        /// sections rather than null.
        /// </summary>
        private List<SectionItem> _sections = new List<SectionItem>();

        #endregion

        #region [ Construct ]

        public KnoAgencyDetailViewModel(IKnoBusinessContentProvider contentProvider)
        {
            _contentProvider = contentProvider;
        }

        /// <summary>
        /// Navigation parameter carrying the profiling item as a JSON string, which Init turns back
        /// into Item.
        /// </summary>
        public class Parameter
        {
            #region [ Construct ]

            public string SerializedItem { get; set; }

            #endregion
        }

        public void Init(Parameter param)
        {
            // When param or its string is null, Item is left as it was.
            if (param?.SerializedItem != null)
                Item = Mvx.Resolve<MvvmCross.Platform.Platform.IMvxJsonConverter>()
                    .DeserializeObject<KnoProfilingItem>(param.SerializedItem);
        }

        #endregion

        #region [ ViewModel methods ]

        /// <summary>
        /// Async void, so the load runs after this returns; cancellation is swallowed inside
        /// ReloadData.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();

            await ReloadData();
        }

        public override void Deactivated()
        {
            base.Deactivated();

            // Cancelling a source that has been disposed throws ObjectDisposedException, which is
            // ignored here.
            try
            {
                HideIndicator();
                _cts?.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Cancels the previous load before starting a new one. Example: if the screen is activated
        /// again while the first load awaits the server, the first token is cancelled, so that load
        /// adds no further rows and never raises Sections.
        /// </summary>
        private async Task ReloadData()
        {
            try
            {
                HideIndicator();
                _cts?.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }

            _cts = new CancellationTokenSource();
            _cancelToken = _cts.Token;

            try
            {
                // Only TaskCanceledException is caught here; any other exception propagates to the
                // async void caller.
                await LoadData(_cancelToken);
            }
            catch (TaskCanceledException)
            {
            }
        }

        private async Task LoadData(CancellationToken cancelToken)
        {
            // Replaces the list instead of clearing it, so a view still holding the old list keeps
            // it until Sections is raised.
            _sections = new List<SectionItem>();

            ShowIndicator(StringResources.Loading);

            // Fetched first and stored, because the risk row's handler later serializes this data.
            _supervisorsResponse = await _contentProvider.GetSupervisors(Item.AgencyId);

            #region [ Profiling and item  ]

            // If profiling fails, has no data, or has no entry with the same AgencyId (Find
            // returns null), the item passed in through Init is kept.
            var profiling = await _contentProvider.GetProfiling();
            if (!profiling.HasError && profiling.Data != null)
                Item = profiling.Data.ProfilingResults.Find(item => item.AgencyId == Item.AgencyId) ?? Item;

            #endregion

            // AgencyHasFunctions becomes true only when there is at least one supervisor; an empty
            // list sets it false.
            if (CheckServiceResponse(_supervisorsResponse) && _supervisorsResponse.Data != null)
            {
                AgencyHasFunctions = _supervisorsResponse.Data.Count > 0;
            }

            #region [ Risks ]

            // A null count counts as no risk. Example: RiskCount null and OrgRiskCount 2 still add
            // the risk section, because either positive count is enough.
            if ((Item.RiskCount != null && Item.RiskCount > 0) ||
                (Item.OrgRiskCount != null && Item.OrgRiskCount > 0))
            {
                if (!cancelToken.IsCancellationRequested)
                    AddRiskSection();

            }

            #endregion

            #region [ Mandatory ]

            // The message screen is cleared here and shown again only for a finished order.
            if (!cancelToken.IsCancellationRequested)
                ShowMessageScreen = false;

            // Any non-null status other than these four gets the mandatory row; a null or listed
            // status gets the request-requirements row instead.
            if (Item.OrderStatus != null && 
                Item.OrderStatus != KnoMandatoryStatus.StatusEnteredAr &&
                Item.OrderStatus != KnoMandatoryStatus.StatusRestored &&
                Item.OrderStatus != KnoMandatoryStatus.StatusClosed &&
                Item.OrderStatus != KnoMandatoryStatus.StatusRejected)
            {
                if (!cancelToken.IsCancellationRequested)
                    AddMandatorySection();
            }
            else
            {
                if (!cancelToken.IsCancellationRequested)
                    AddRequestRequirements();
            }

            #endregion

            #region [ Requirements and Situations ]

            // Only a released order loads requirements, and the three requests run one after
            // another. The mandatory response is cached for GoToRequirements but adds no section
            // here.
            if (Item.OrderStatus != null && Item.OrderStatus == KnoMandatoryStatus.StatusReleased)
            {
                const KnoReqType type = KnoReqType.Mandatory;
                _mandatoryResponse = await _contentProvider.GetRequirements(Item.AgencyId, type);

                const KnoReqType assessmentType = KnoReqType.Assessment;
                _assessmentResponse = await _contentProvider.GetRequirements(Item.AgencyId, assessmentType);
                // A status block is added only when the response has a status list and the load is
                // still current.
                if (_assessmentResponse.Data != null && _assessmentResponse.Data.ReqStatuses != null &&
                    !cancelToken.IsCancellationRequested)
                {
                    AddStatusSection(
                        StringResources_Business.KNO_Detail_AssessmentBlock_Title.ToUpper(),
                        StringResources_Business.KNO_Detail_AssessmentBlock_Button_Title.ToUpper(), assessmentType,
                        _assessmentResponse.Data);
                }

                const KnoReqType declaringType = KnoReqType.Declaring;
                _declaringResponse = await _contentProvider.GetRequirements(Item.AgencyId, declaringType);
                if (_declaringResponse.Data != null && _declaringResponse.Data.ReqStatuses != null &&
                    !cancelToken.IsCancellationRequested)
                {
                    AddStatusSection(
                        StringResources_Business.KNO_Detail_DeclaringBlock_Title.ToUpper(),
                        StringResources_Business.KNO_Detail_DeclaringBlock_Button_Title.ToUpper(), declaringType, _declaringResponse.Data);
                }
            }

            #endregion
            // Hidden whether or not the load was cancelled, so the indicator never stays on.
            HideIndicator();

            // Only the newest, uncancelled load publishes its sections and signals DataLoaded.
            if (!cancelToken.IsCancellationRequested)
            {
                RaisePropertyChanged(() => Sections);
                DataLoaded();
            }
        }

        /// <summary>
        /// Row that reuses RequestAgain, the same action as the message screen's button.
        /// </summary>
        private void AddRequestRequirements()
        {
            var requestRequirementsRow = new TextBlockRow
            {
                Title = StringResources_Business.KNO_Detail_MandatoryBlock_RequestRequirementsText,
                LeftImage = ImageType.RequirementsRequest,
                ShowDisclosure = true
            };
            requestRequirementsRow.OnSelectItemHandler += (sender, args) => RequestAgain();
            var block = new SectionItem {Rows = {requestRequirementsRow}};
            _sections.Add(block);
        }

        /// <summary>
        /// Shows at most three statuses followed by a view-all row. If the status list is empty, no
        /// section is added at all.
        /// </summary>
        private void AddStatusSection(string title, string buttonTitle, KnoReqType type,
            KnoReqListResponse response)
        {
            var block = new SectionItem {Title = title};

            // Example: five statuses yield three status rows plus the view-all row, four rows in
            // all.
            var data =
                response.ReqStatuses.Take(3).Select(x => ConvertToStatusItem(x, response, type)).ToList();
            if (data.Count == 0)
                return;

            block.Rows.AddRange(data);

            var viewAllRow = new TextBlockRow
            {
                ShowDisclosure = true,
                TextAligment = ItemTextAligment.Right,
                Title = buttonTitle
            };
            viewAllRow.OnSelectItemHandler += (sender, args) => GoToRequirements(type);

            block.Rows.Add(viewAllRow);

            _sections.Add(block);
        }

        /// <summary>
        /// Returns null when that response was never loaded; any type other than these three
        /// throws.
        /// </summary>
        private KnoReqListResponse GetResponse(KnoReqType type)
        {
            switch (type)
            {
                case KnoReqType.Mandatory:
                    return _mandatoryResponse?.Data;

                case KnoReqType.Assessment:
                    return _assessmentResponse?.Data;

                case KnoReqType.Declaring:
                    return _declaringResponse?.Data;

                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        private void GoToRequirements(KnoReqType type)
        {
            var response = GetResponse(type);
            // With no cached response, Serialized is null, and the list view model gets only the
            // type and AgencyId to work with.
            var serialized = response != null ? Mvx.Resolve<MvvmCross.Platform.Platform.IMvxJsonConverter>().SerializeObject(response) : null;
            ShowViewModel<KnoRequirementsListViewModel>(new KnoRequirementsListViewModel.Parameter
            {
                Serialized = serialized,
                Type = type,
                AgencyId = Item.AgencyId
            });
        }

        /// <summary>
        /// Reads _assessmentResponse.Data, which was non-null when this row was built, because
        /// assessment rows exist only in that case.
        /// </summary>
        private void GoToSelfTest(ReqStatus arg)
        {
            var p = new KnoBaseRequirementViewModel.Parameter
            {
                AgencyId = Item.AgencyId,
                ReqInListId = arg.ReqInListExtId,
                ReqListId = _assessmentResponse.Data.ReqListId.ToString(),
                Type = KnoReqType.Assessment,
                KnoName = Item.AgencyName,
                StatusCode = arg.StatusCode,
                StatusName = arg.StatusName,
                IsNavigatedFromAgencyDetail = true
            };
            ShowViewModel<KnoSelftestRequirementViewModel>(p);
        }

        /// <summary>
        /// Same parameters as the self-test, except that it takes its list id from the declaring
        /// response and passes no agency name.
        /// </summary>
        private void GoToDeclaration(ReqStatus arg)
        {
            var p = new KnoBaseRequirementViewModel.Parameter
            {
                AgencyId = Item.AgencyId,
                ReqInListId = arg.ReqInListExtId,
                ReqListId = _declaringResponse.Data.ReqListId.ToString(),
                Type = KnoReqType.Declaring,
                StatusCode = arg.StatusCode,
                StatusName = arg.StatusName,
                IsNavigatedFromAgencyDetail = true
            };
            ShowViewModel<KnoDeclarationRequirementViewModel>(p);
        }

        /// <summary>
        /// The handlers read the status back from the sender's Data rather than capturing arg.
        /// Every type other than Assessment opens the declaration screen.
        /// </summary>
        private StatusRow ConvertToStatusItem(ReqStatus arg, KnoReqListResponse response,
            KnoReqType type)
        {
            var row = new StatusRow
            {
                Data = arg,
                Title = arg.StatusName,
                IsNew = arg.StatusNew,
                ReqName = arg.GetReqName(response),
                StatusColor = arg.StatusCode.GetStatusColor()
            };

            if (type == KnoReqType.Assessment)
            {
                row.OnSelectItemHandler += (sender, args) =>
                    GoToSelfTest((ReqStatus) ((RowItem) sender).Data);
            }
            else
            {
                row.OnSelectItemHandler += (sender, args) =>
                    GoToDeclaration((ReqStatus) ((RowItem) sender).Data);

            }
            return row;
        }

        /// <summary>
        /// A released order gets a button row to the mandatory requirements. Any other status gets
        /// a RequirementsRow whose image, link or status text depends on the status; unlisted
        /// statuses show only the title.
        /// </summary>
        private void AddMandatorySection()
        {
            RowItem row;
            var isButton = Item.OrderStatus == KnoMandatoryStatus.StatusReleased;
            if (isButton)
            {
                row = new TextBlockRow
                {
                    Title = StringResources_Business.KNO_Detail_MandatoryBlock_GetRequirementsText,
                    LeftImage = ImageType.Requirements,
                    ShowDisclosure = true
                };
                row.OnSelectItemHandler += (sender, args) => GoToRequirements(KnoReqType.Mandatory);
            }
            else
            {
                var r = new RequirementsRow
                {
                    Title = StringResources_Business.KNO_Detail_MandatoryBlock_RequirementsText
                };
                row = r;
                if (Item.OrderStatus != null)
                {
                    switch (Item.OrderStatus)
                    {
                        // For an expired order, the link opens a server-dependent form path with
                        // the order id appended.
                        case KnoMandatoryStatus.StatusExpired:
                            r.LeftImage = ImageType.RedAlert;
                            r.LinkText = StringResources_Business.KNO_Detail_MandatoryBlock_NeedAnswerText;
                            r.OnSelectItemHandler += (sender, args) =>
                            {
                                var path = RequestUrls.CurrentServer == GuServer.Test
                                    ? $"form/170749/1/order/{Item.OrderId}"
                                    : $"form/10009/1/order/{Item.OrderId}";
                                var parameters = new Dictionary<string, string>
                                {
                                    ["situationPath"] = path
                                };
                                ShowViewModel<LifeSituationDetailViewModel>(parameters);
                            };
                            break;
                        case KnoMandatoryStatus.StatusPendingAccept:
                            r.StatusText = StringResources_Business.KNO_Detail_MandatoryBlock_WaitText;
                            r.LeftImage = ImageType.YellowClock;
                            break;
                        // A finished order only turns on the message screen; the plain row is
                        // still added below.
                        case KnoMandatoryStatus.StatusFinished:
                            ShowMessageScreen = true;
                            break;
                    }
                }
            }
            var block = new SectionItem {Rows = {row}};
            _sections.Add(block);
        }

        /// <summary>
        /// Single-row section whose target is chosen when the row is tapped, not when it is built.
        /// </summary>
        private void AddRiskSection()
        {
            var riskRow = new TextBlockRow
            {
                Title = StringResources_Business.KNO_Detail_RiskBlock_Text,
                ShowDisclosure = true
            };
            riskRow.OnSelectItemHandler += (sender, args) =>
            {
                // Supervisors exist, so the list opens with the cached supervisor data serialized.
                // Otherwise the risk detail opens with agencyId as a string.
                if (AgencyHasFunctions)
                {
                    var p = new KnoSupervisorsListViewModel.Parameter
                    {
                        AgencyId = Item.AgencyId,
                        AgencyName = Item.AgencyName,
                        Serialized = Mvx.Resolve<MvvmCross.Platform.Platform.IMvxJsonConverter>().SerializeObject(_supervisorsResponse.Data)
                    };

                    ShowViewModel<KnoSupervisorsListViewModel>(p);
                    return;

                }
                var parameters = new Dictionary<string, string>
                {
                    ["agencyId"] = Item.AgencyId.ToString()
                };
                ShowViewModel<KnoRiskDetailViewModel>(parameters);
            };
            var block = new SectionItem
            {
                Rows = new List<RowItem> {riskRow}
            };
            _sections.Add(block);
        }

        #endregion
    }
}
