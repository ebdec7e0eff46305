/*
 * Drives a paged screen of risk details for one agency and builds the list of table sections that
 * the view binds to. On each activation it clears its state, fetches the organization-level risks
 * once, then fetches the first page of object-level risks, and finally adds a bottom appeal
 * button. LoadMore, reached through LoadMoreCommand, fetches further object pages while the
 * service reports more items than have been requested so far. Rows that carry a reason or date
 * open the reason screen with the risk serialized to JSON. The appeal button opens a
 * life-situation screen built from the first available risk. Init must run before Activated so
 * that the agency and the optional sup id are set for the requests.
 */
namespace SolnoLor.Common.Business.ViewModels.Kno.Risks
{
    using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Platform;
    using SolnoLor.Common.Business.ViewModels.Kno.Base;
    using SolnoLor.ContentProviders.Face;
    using SolnoLor.Entities.KNO;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using SolnoLor.Common.Business.ViewModels.Kno.Requirements;
    using SolnoLor.Common.Business.ViewModels.Catalog;
    using SolnoLor.Common.ViewModels.Base;
    using SolnoLor.Entities.Base;
    using SolnoLor.Common.Business.Services;

    /// <summary>
    /// Представляет вью-модель экрана деталей риска.
    /// </summary>
    public class KnoRiskDetailViewModel : BusyCapableViewModel, IKnoSectionListViewModel, IKnoSectionListViewModelMultipage
    {
        /// <summary>
        /// Source of both risk requests; it is injected once through the constructor.
        /// </summary>
        private readonly IKnoBusinessContentProvider _contentProvider;

        /// <summary>
        /// Backing list for Sections. Activated replaces it and the load methods append to it
        /// directly, so the view only sees changes when the Sections change is raised.
        /// </summary>
        private List<SectionItem> _sections;

        /// <summary>
        /// Number of object risks per request; it also decides whether more pages remain.
        /// </summary>
        private const int PageSize = 5;
        /// <summary>
        /// Page number to request next. It starts at 1 and advances only while more pages exist.
        /// </summary>
        private int _currentPage = 1;
        /// <summary>
        /// Set by LoadData from the service total; LoadMore does nothing while it is false.
        /// </summary>
        private bool _canLoadMore;

        private MvxCommand _loadMoreCommand;
        private int _total;

        private long _agencyId;
        private KnoRiskItem _orgItem;
        /// <summary>
        /// Shared header section for object risks. It stays null until the first non-empty object
        /// page, so the header is added only once per activation.
        /// </summary>
        private SectionItem _objSection;
        /// <summary>
        /// Null when Init receives 0, so a zero id is passed on to requests as null.
        /// </summary>
        private long? _supid;
        /// <summary>
        /// Organization-level response. Null means it still has to be fetched, and Activated resets
        /// it so each activation fetches it again.
        /// </summary>
        private BaseServiceResponse<KnoRisksListResponse> _orgResponseData;
        private ButtonRow _buttonRow;
        /// <summary>
        /// Last object page received; OnAppeal falls back to its first risk.
        /// </summary>
        private BaseServiceResponse<KnoRisksListResponse> _responseData;

        /// <summary>
        /// Количество элементов на одной странице.
        /// </summary>
        public int PageLength => PageSize;

        /// <summary>
        /// Заголовок страницы.
        /// </summary>
        public override string PageTitle => StringResources_Business.KNO_RiskDetail_Page_Title;

        /// <summary>
        /// Заголовок кнопки отправления жалобы.
        /// </summary>
        /// <value>The send appeal button title.</value>
        public string SendAppealButtonTitle => StringResources_Business.KNO_RiskDetail_SendAppeal_ButtonTitle;

        /// <summary>
        /// Команда для подгрузки следующих страниц.
        /// </summary>
        public ICommand LoadMoreCommand
        {
            get
            {
                // Created lazily and cached, so bindings always get the same command instance.
                _loadMoreCommand = _loadMoreCommand ?? new MvxCommand(LoadMore);
                return _loadMoreCommand;
            }
        }

        /// <summary>
        /// Кнопка отправления жалобы.
        /// </summary>
        /// <value>The bottom appeal button.</value>
        public ButtonRow BottomAppealButton
        {
            get
            {
                return _buttonRow;
            }

            set
            {
                _buttonRow = value;
                RaisePropertyChanged(() => BottomAppealButton);
            }
        }

        /// <summary>
        /// Можно ли загружать следующие страницы.
        /// </summary>
        public bool CanLoadMore
        {
            get
            {
                return _canLoadMore;
            }

            set
            {
                _canLoadMore = value;
                RaisePropertyChanged(() => CanLoadMore);
            }
        }

        /// <summary>
        /// Список "секций" (в смысле iOS и UITableView) при текущем критерии поиска.
        /// </summary>
        public List<SectionItem> Sections
        {
            get
            {
                return _sections;
            }

            set
            {
                _sections = value;
                RaisePropertyChanged(() => Sections);
            }
        }

        /// <summary>
        /// Количество доступных для загрузки элементов.
        /// </summary>
        public int Total
        {
            get
            {
                return _total;
            }

            set
            {
                _total = value;
                RaisePropertyChanged(() => Total);
            }
        }

        /// <summary>
        /// Возвращает текущую страницу загруженных в данный момент данных.
        /// </summary>
        /// <value>The current page.</value>
        public int CurrentPage
        {
            get
            {
                return _currentPage;
            }

            set
            {
                // Unlike the other setters this does not raise a change; LoadData raises
                // CurrentPage itself.
                _currentPage = value;
            }
        }

        /// <summary>
        /// Пустой ли список
        /// </summary>
        public bool IsEmptyList => (Sections == null || Sections.Count == 0) && IsDataLoaded;

        /// <summary>
        /// Creates a new instance of the <see cref="KnoRiskDetailViewModel"/> class.
        /// </summary>
        public KnoRiskDetailViewModel(IKnoBusinessContentProvider contentProvider)
        {
            _contentProvider = contentProvider;
        }

        /// <summary>
        /// Метод, вызываемый при всплытии экрана в текущий стек навигации (Activity в Android или ViewController в iOS, или просто представления в Windows и WindowsPhone).
        /// </summary>
        public override async void Activated()
        {
            base.Activated();
            // Fields are reset directly rather than through their properties; LoadData raises
            // Sections once the new data is in place.
            _sections = new List<SectionItem>();
            _objSection = null;
            _currentPage = 1;
            _buttonRow = null;
            _orgResponseData = null;
            // The button is added only after loading, so it comes after the sections. Because the
            // method is async void, callers of Activated do not wait for this.
            await LoadData();
            AddButton();
        }

        /// <summary>
        /// Инициализация вью-модели.
        /// </summary>
        /// <param name="agencyId">ID organization.</param>
        public void Init(long agencyId, long supId)
        {
            _agencyId = agencyId;
            // Zero maps to null. For example, Init(7, 0) requests risks with no sup id, while
            // Init(7, 3) passes 3.
            _supid = supId == 0 ? null : (long?)supId;
        }

        /// <summary>
        /// Подгрузка следующих страниц.
        /// </summary>
        public async void LoadMore()
        {
            // Stops extra loads once the last page has been fetched, for example when the view
            // fires the command again at the end of the list.
            if (!_canLoadMore)
            {
                return;
            }

            await LoadData();
        }

        //обработчик нажатия кнопки жалобы
        private void OnAppeal()
        {
            // Prefers the organization risk and falls back to the first object risk. It expects
            // LoadData to have already assigned both responses.
            KnoRiskItem item = _orgResponseData.Data?.Risks?.FirstOrDefault() ??
                _responseData.Data?.Risks?.FirstOrDefault();
            // The code is added as an extra query parameter only when present: code 123 yields
            // &frguCode=123, and otherwise the path ends at type=risks.
            string frguCode = !string.IsNullOrEmpty(item?.FrguCode) ?
                $"&frguCode={item.FrguCode}" : "";
            var variables = new Dictionary<string, string>
            {
                {"situationPath", $"form/170827/2?type=risks{frguCode}"},
                {"situationTitle", StringResources_Business.LifeSituationDetailTitle}
            };
            // The dictionary entries become the navigation parameters of the target view model.
            ShowViewModel<LifeSituationDetailViewModel>(variables);
        }

        private async Task LoadData()
        {
            ShowIndicator(StringResources.Loading);
            // Snapshot of the page to request; _currentPage is advanced only after a successful
            // response.
            int lastPage = _currentPage;

            // The organization block is fetched once per activation, before the object rows, so it
            // stays first in the section list.
            if (_orgResponseData == null)
            {
                // Requests page 1 with up to 20 common risks, although only the first one is
                // shown.
                _orgResponseData = await _contentProvider.GetRisks(_agencyId, KnoRiskType.Common, _supid, 1,
                    20);

                if (CheckServiceResponse(_orgResponseData) && _orgResponseData.Data != null)
                {
                    AddOrgRow();
                }
            }

            // Object-level risks for the current page, filtered by the same agency and sup id.
            _responseData = await _contentProvider.GetRisks(_agencyId, KnoRiskType.Object, _supid, lastPage, PageSize);
            HideIndicator();

            if (CheckServiceResponse(_responseData) && _responseData.Data != null)
            {
                Total = _responseData.Data.Total;
                // More pages exist while the pages fetched so far cover fewer than Total items.
                // With Total 12 and PageSize 5, page 1 gives 5<12 and page 2 gives 10<12, so
                // _currentPage moves to 2 and then 3. Page 3 gives 15<12, which is false, so
                // loading stops.
                _canLoadMore = (lastPage * PageSize < Total);

                // The property returns the field just set. When it is true, the next request uses
                // the advanced page.
                if (CanLoadMore)
                {
                    lastPage++;
                    _currentPage = lastPage;
                }

                // New rows are appended after what is already in _sections, so pages accumulate
                // rather than replace each other.
                AddObjRows(_responseData);
            }

            // Raised even when a response fails, so the view still refreshes. IsEmptyList reports
            // true only once IsDataLoaded is set.
            RaisePropertyChanged(() => Sections);
            RaisePropertyChanged(() => CurrentPage);
            RaisePropertyChanged(() => IsEmptyList);
            DataLoaded();
        }

        //добавление кнопки отправления жалобы
        private void AddButton()
        {
            // The button is created at most once per activation, since Activated resets the field
            // before loading and calls this afterwards.
            if (_buttonRow != null)
            {
                return;
            }

            // Enabled from the start; tapping it forwards to OnAppeal.
            _buttonRow = new ButtonRow
            {
                Title = SendAppealButtonTitle,
                ButtonEnabled = true
            };

            _buttonRow.OnSelectItemHandler += (sender, args) =>
            {
                OnAppeal();
            };

            // The field was set directly, so the change is raised here for the bound view.
            RaisePropertyChanged(() => BottomAppealButton);
        }

        //добовление блока описывающего оганизацию
        private void AddOrgRow()
        {
            // Only the first organization risk is shown; an empty list adds no organization block.
            _orgItem = _orgResponseData.Data.Risks.FirstOrDefault();

            if (_orgItem != null)
            {
                SectionItem section = new SectionItem
                {
                    Title = StringResources_Business.KNO_RiskDetail_OrgBlockTitle.ToUpper()
                };

                RiskRow riskRow = new RiskRow(_orgItem);
                section.Rows.Add(riskRow);

                // The link to reasons appears only when there is something to show there: a
                // non-empty reason or a date.
                if (!string.IsNullOrEmpty(_orgItem.RiskReason) || _orgItem.RiskDate.HasValue)
                {
                    // Data carries the risk so that GoToReasonDetail can read it back from the
                    // tapped row.
                    LinkRow linkRow = new LinkRow
                    {
                        Title = StringResources_Business.KNO_RiskDetail_GoToReasons_Button_Title,
                        Data = _orgItem
                    };

                    linkRow.OnSelectItemHandler += (sender, args) =>
                    {
                        GoToReasonDetail(sender);
                    };

                    section.Rows.Add(linkRow);
                }

                _sections.Add(section);
            }
        }

        //переход к старнице с описанием причины из ячейки
        private void GoToReasonDetail(object sender)
        {
            // Ignores senders that are not rows, and rows that hold no risk.
            if (sender is RowItem)
            {
                RowItem item = (RowItem) sender;

                if (item.Data is KnoRiskItem)
                {
                    var riskItem = item.Data as KnoRiskItem;
                    // The risk travels as a JSON string in Parameter, which KnoRiskReasonViewModel
                    // deserializes in Init.
                    var param = new KnoRiskReasonViewModel.Parameter()
                    {
                        Serialized = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(riskItem)
                    };
                    ShowViewModel<KnoRiskReasonViewModel>(param);
                }
            }
        }

        //добавлдение ячеек с информацией полученных объектов
        private void AddObjRows(BaseServiceResponse<KnoRisksListResponse> responseData)
        {
            // An empty page adds nothing, not even the header section.
            if (responseData.Data.Risks.Count > 0)
            {
                // The title-only header section is created on the first non-empty page and reused
                // for later pages, so it enters the list once.
                var havingSection = _objSection != null;

                _objSection = _objSection ?? (new SectionItem
                {
                    Title = StringResources_Business.KNO_RiskDetail_ObjBlockTitle.ToUpper()
                });

                if (!havingSection)
                {
                    _sections.Add(_objSection);
                }

                for (int i = 0; i < responseData.Data.Risks.Count; i++)
                {
                    KnoRiskItem item = responseData.Data.Risks[i];
                    // Each risk gets its own untitled section with a divider below it, holding
                    // rows only for its non-empty fields.
                    var section = new SectionItem
                    {
                        IsBottomDividerVisible = true
                    };

                    if (!string.IsNullOrEmpty(item.ObjAddress))
                    {
                        section.Rows.Add(
                          new KeyValueRow
                          {
                              Title = StringResources_Business.KNO_RiskDetail_ObjAddress_Title,
                              Subtitle = item.ObjAddress
                          }
                      );
                    }

                    // Type and view form one key-value pair, so this row needs both.
                    if (!string.IsNullOrEmpty(item.RiskObjType) && !string.IsNullOrEmpty(item.RiskObjView))
                    {
                        section.Rows.Add(
                            new KeyValueRow
                            {
                                Title = item.RiskObjType,
                                Subtitle = item.RiskObjView
                            }
                        );
                    }

                    if (!string.IsNullOrEmpty(item.RiskName))
                    {
                        section.Rows.Add(
                            new KeyValueRow
                            {
                                Title = StringResources_Business.KNO_RiskDetail_ObjRiskNames_Title,
                                Subtitle = item.RiskName
                            }
                        );
                    }

                    if (!string.IsNullOrEmpty(item.RiskClass))
                    {
                        section.Rows.Add(
                            new KeyValueRow
                            {
                                Title = StringResources_Business.KNO_RiskDetail_ObjRiskClass_Title,
                                Subtitle = item.RiskClass
                            }
                        );
                    }

                    // Same rule as the organization block: a reason link needs a reason or a date.
                    if (!string.IsNullOrEmpty(item.RiskReason) || item.RiskDate != null)
                    {
                        LinkRow linkRow = new LinkRow
                        {
                            Title = StringResources_Business.KNO_RiskDetail_GoToReasons_Button_Title,
                            Data = item
                        };

                        linkRow.OnSelectItemHandler += (sender, args) =>
                        {
                            GoToReasonDetail(sender);
                        };

                        section.Rows.Add(linkRow);
                    }

                    _sections.Add(section);
                }
            }
        }

        //обработчик нажатия кнопки "Жалоба"
        private void OnAppealButtonClick(object sender, EventArgs args)
        {
            // Runs the same action as the appeal button's handler.
            OnAppeal();
        }
    }
}
