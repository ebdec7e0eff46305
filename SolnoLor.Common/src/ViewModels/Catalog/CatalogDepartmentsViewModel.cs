/*
 * Drives a catalog screen with three tabs (categories, life situations and departments), each
 * filled from ICatalogContentProvider for the current region. Activated works out the region,
 * first trying location auto-detection, then loads only the lists that are still empty, in
 * parallel, and raises change notifications once they finish. Each list is kept twice: an
 * unfiltered _all* copy and a shown copy that the search text narrows. On WinRT, search toggles
 * IsVisible on wrapper objects; on other platforms it replaces the shown lists. Commands are
 * created lazily and open detail view models, passing the chosen item's keys and the region code.
 */
#region Using Directives

using SolnoLor.Common.ServiceLogicLayers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Common.ViewModels.Region;

#endregion Using Directives

namespace SolnoLor.Common.ViewModels.Catalog
{
    public sealed class CatalogDepartmentsViewModel : BusyCapableViewModel
    {
        private const string RUSSINA_GOVERNMENT_ID = "10000000234";
        private const string FEDERAL_SERVICES_ID_1 = "SPEC_1";
        private const string FEDERAL_SERVICES_ID_2 = "SPEC_2";

        /// <summary>
        /// Departments with these ids are left out of the flattened department list, but their
        /// children are still added and are flagged as top level.
        /// </summary>
        private readonly string[] HardcodeDepartmentsIds = new string[] { RUSSINA_GOVERNMENT_ID, FEDERAL_SERVICES_ID_1, FEDERAL_SERVICES_ID_2 };

        public const string TAB_CATEGORIES = "categories";

        public const string TAB_SITUATIONS = "situations";

        public const string TAB_DEPARTMENTS = "departments";

        private string _searchText = string.Empty;
        private string _openTab = TAB_CATEGORIES;

        /// <summary>
        /// Tab keys in display order; TabIndex maps each key to its position in this array.
        /// </summary>
        public readonly string[] TabList = new string[] { TAB_CATEGORIES, TAB_SITUATIONS, TAB_DEPARTMENTS };

        public readonly Dictionary<string, string> TabName = new Dictionary<string, string>
                                                                        {
                                                                            { TAB_CATEGORIES, StringResources.Categories },
                                                                            { TAB_SITUATIONS, StringResources.Situations },
                                                                            { TAB_DEPARTMENTS, StringResources.CatalogDepartments_Departments }
                                                                        };

        public readonly Dictionary<string, int> TabIndex = new Dictionary<string, int> { { TAB_CATEGORIES, 0 }, { TAB_SITUATIONS, 1 }, { TAB_DEPARTMENTS, 2 } };

        private readonly ICatalogContentProvider _catalogContentProvider;
        /// <summary>
        /// Unfiltered sources set by the loaders; search results are always built from these and
        /// never from the shown lists.
        /// </summary>
        private List<FederalDepartment> _allDepartments;
        private List<FederalDepartment> _departments;
        private List<CatalogCategory> _categories;
        private List<CatalogCategory> _allCategories;
        private List<LifeSituationEntry> _situations;
        private List<SituationsCategory> _allSituations;
        private string _regionId;
        private string _regionTitle;

        private bool _isRegionDefined;

        private IMetrica _metrica;

        private MvxCommand<FederalDepartment> _selectDepartmentCommand;
        private MvxCommand<CatalogCategory> _selectCategoryCommand;
        private MvxCommand<LifeSituationEntry> _selectSituationCommand;
        private MvxCommand _changeRegionCommandCommand;
        private MvxCommand _openRegionalDepartamentsCommand;
        private MvxCommand _openLocalDepartamentsCommand;
        private MvxCommand _supportCommand;

        /// <summary>
        /// Wrappers carry a per-item IsVisible flag and are used by the WinRT search path instead
        /// of swapping lists.
        /// </summary>
        private ObservableCollection<CatalogCategoryWrapper> _categoriesWrappers;
        private ObservableCollection<FederalDepartmentWrapper> _departmentsWrappers;
        private List<SituationsCategory> _situationsCategories;
        private MvxCommand _goToSupportCommmand;

        public CatalogDepartmentsViewModel(ICatalogContentProvider catalogContentProvider, IMetrica metrica)
        {
            _catalogContentProvider = catalogContentProvider;
            _metrica = metrica;
            ShouldAlwaysRaiseInpcOnUserInterfaceThread(true);
        }

        /// <summary>
        /// A null or empty tab argument keeps the default TAB_CATEGORIES.
        /// </summary>
        public void Init(string openTab)
        {
            if (openTab.HasValue())
            {
                _openTab = openTab;
            }
        }

        protected override bool AutoReportToMetricaOnActivated => false;

        public bool IsRegionDefined
        {
            get => _isRegionDefined;
            set
            {
                _isRegionDefined = value;
                RaisePropertyChanged(() => IsRegionDefined);
            }
        }

        /// <summary>
        /// True only when departments have loaded, the filtered list is empty and a search is
        /// active, so an empty result before loading or with no query shows no message.
        /// </summary>
        public bool IsEmptyStringVisible => Departments != null && Departments.Count == 0 && SearchText.HasValue();

        public string RegionTitle
        {
            get { return _regionTitle; }
            set
            {
                _regionTitle = value;
                RaisePropertyChanged(() => RegionTitle);
            }
        }

        public string RegionID => _regionId;

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                // Assigning the same text again does nothing, so no search runs.
                if (_searchText != value)
                {
                    _searchText = value;
                    RaisePropertyChanged(() => SearchText);
                    RaisePropertyChanged(() => IsEmptyStringVisible);

                    // WinRT flips wrapper visibility on a background task; other platforms filter
                    // asynchronously and then replace the Departments, Categories and
                    // SituationsCategories lists.
                    if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.WinRT)
                    {
                        Task.Run(() => ApplySearchTextWin());
                    }
                    else
                    {
                        ApplySearchText();
                    }
                }
            }
        }

        public string OpenTab
        {
            get { return _openTab; }
            set
            {
                if (_openTab != value)
                {
                    _openTab = value;
                    RaisePropertyChanged(() => OpenTab);
                }
            }
        }

        public bool CategorySearchEmpty
        {
            // A null or empty wrapper collection counts as an empty search result; otherwise this
            // is true only when every wrapper is hidden.
            get { return _categoriesWrappers != null && _categoriesWrappers.Any() ? _categoriesWrappers.All(x => !x.IsVisible) : true; }
        }

        public bool DepartmentsSearchEmpty
        {
            get { return _departmentsWrappers != null && _departmentsWrappers.Any() ? _departmentsWrappers.All(x => !x.IsVisible) : true; }
        }

        public override string PageTitle => StringResources.OnlineServicesCatalog_AllServices;

        public ObservableCollection<CatalogCategoryWrapper> CategoriesWrappers
        {
            get { return _categoriesWrappers; }
            set
            {
                _categoriesWrappers = value;
                RaisePropertyChanged(() => CategoriesWrappers);
            }
        }

        public ObservableCollection<FederalDepartmentWrapper> DepartmentsWrappers
        {
            get { return _departmentsWrappers; }
            set
            {
                _departmentsWrappers = value;
                RaisePropertyChanged(() => DepartmentsWrappers);
            }
        }

        public List<CatalogCategory> Categories
        {
            get { return _categories; }
            set
            {
                _categories = value;
                RaisePropertyChanged(() => Categories);
            }
        }

        public List<FederalDepartment> Departments
        {
            get { return _departments; }
            set
            {
                _departments = value;
                RaisePropertyChanged(() => Departments);
                RaisePropertyChanged(() => IsEmptyStringVisible);
            }
        }

        public List<LifeSituationEntry> Situations
        {
            get { return _situations; }
            set
            {
                _situations = value;
                RaisePropertyChanged(() => Situations);
            }
        }

        public List<SituationsCategory> SituationsCategories
        {
            get { return _situationsCategories; }
            set
            {
                _situationsCategories = value;
                // Situations is rebuilt as the flat union of every category's entries only when
                // the new list has items; on null or empty it keeps its previous value.
                if (_situationsCategories != null && _situationsCategories.Any())
                {
                    Situations = _situationsCategories.SelectMany(x => x.Situations).ToList();
                }
                RaisePropertyChanged(() => SituationsCategories);
            }
        }

        public ICommand ChangeRegionCommand
        {
            get
            {
                // Each command is created on first access and then reused, so bindings always
                // receive the same instance.
                _changeRegionCommandCommand = _changeRegionCommandCommand ?? new MvxCommand(DoChangeRegionCommand);
                return _changeRegionCommandCommand;
            }
        }

        public ICommand SelectDepartmentCommand
        {
            get
            {
                _selectDepartmentCommand = _selectDepartmentCommand ?? new MvxCommand<FederalDepartment>(DoSelectDepartmentCommand);
                return _selectDepartmentCommand;
            }
        }

        public ICommand SelectCategoryCommand
        {
            get
            {
                _selectCategoryCommand = _selectCategoryCommand ?? new MvxCommand<CatalogCategory>(DoSelectCategoryCommand);
                return _selectCategoryCommand;
            }
        }

        public ICommand SupportCommand
        {
            get
            {
                _supportCommand = _supportCommand ?? new MvxCommand(DoSupportCommand);
                return _supportCommand;
            }
        }

        public ICommand SelectSituationCommand
        {
            get
            {
                _selectSituationCommand = _selectSituationCommand ?? new MvxCommand<LifeSituationEntry>(DoSelectSituationCommand);
                return _selectSituationCommand;
            }
        }

        public ICommand OpenRegionalDepartamentsCommand
        {
            get
            {
                _openRegionalDepartamentsCommand = _openRegionalDepartamentsCommand ?? new MvxCommand(DoOpenRegionalDepartamentsCommand);
                return _openRegionalDepartamentsCommand;
            }
        }

        public ICommand OpenLocalDepartamentsCommand
        {
            get
            {
                _openLocalDepartamentsCommand = _openLocalDepartamentsCommand ?? new MvxCommand(DoOpenLocalDepartamentsCommand);
                return _openLocalDepartamentsCommand;
            }
        }

        private void DoSelectSituationCommand(LifeSituationEntry obj)
        {
            // The open event is reported before the Url check, so it is logged even when no
            // navigation follows.
            var meterParams = new MetricaParameter()
                              {
                                  Parameters = { { "SituationName", obj.Title } }
                              };
            _metrica.ReportEvent(MetrikaEvents.LifeSituationOpen, meterParams);
            if (obj.Url != null)
            {
                ShowViewModel<SituationViewModel>(new { situationPath = obj.Url });
            }
        }

        private void DoOpenLocalDepartamentsCommand()
        {
            ShowViewModel<RegionalDepartamentDetailsViewModel>(new { admLevel = CatalogConstants.ADM_LEVEL_LOCAL });
        }

        private void DoOpenRegionalDepartamentsCommand()
        {
            ShowViewModel<RegionalDepartamentDetailsViewModel>(new { admLevel = CatalogConstants.ADM_LEVEL_REGIONAL });
        }

        private void DoSelectCategoryCommand(CatalogCategory category)
        {
            if (category == null)
            {
                return;
            }
            // The category code is sent with the current region id, which holds
            // CommonConsts.DefaultRegion when no region is defined.
            ShowViewModel<CatalogCategoryServicesViewModel>(new { categoryCode = category.Code, regionId = _regionId });
        }

        private void DoSupportCommand()
        {
            var parameters = new MetricaParameter()
                             {
                                 Parameters = { { MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.Null }
                                 }
                             };

            ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, parameters);
            ShowViewModel<SupportViewModel>();
        }

        protected override void DoHeadsetCommand(string parameter)
        {
            string tab = string.Empty;
            // Maps the current tab to its support-form value; any other tab value leaves tab empty
            // and sends "tab=" with nothing after it.
            switch (OpenTab)
            {
                case TAB_CATEGORIES:
                    tab = MetrikaEvents.SupportFormsParams.AllServCat;
                    break;

                case TAB_SITUATIONS:
                    tab = MetrikaEvents.SupportFormsParams.AllServSit;
                    break;

                case TAB_DEPARTMENTS:
                    tab = MetrikaEvents.SupportFormsParams.AllServDep;
                    break;
            }

            base.DoHeadsetCommand($"CatalogDepartments?&tab={tab}");
        }

        private void DoSelectDepartmentCommand(FederalDepartment department)
        {
            if (department == null)
            {
                return;
            }

            // viewAllServices is always true from this screen.
            ShowViewModel<CatalogDepartmentServicesViewModel>(new { departmentId = department.Id, deptName = department.Title, regionId = _regionId, iconPath = department.FullIconPath, viewAllServices = true });
        }

        private void DoChangeRegionCommand()
        {
            ShowViewModel<RegionDetailsViewModel>(new { openedFrom = GetType().Name });
        }

        public override async void Activated()
        {
            base.Activated();

            ReportMetricaEvent(MetrikaEvents.CatalogFrgu, Settings.IsUserAuthorizedOnDevice);

            // Nothing below runs unless CheckHostReachability returns true; Activated itself is
            // handed to it as the argument.
            if (CheckHostReachability(Activated))
            {
                // Auto-detection is tried only when no region is stored yet, location permission
                // is granted and location is available; if any check fails, the region stays
                // undefined.
                if (!LocationWatcher.IsRegionDefined)
                {
                    var hasPermission = await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Location);

                    if (hasPermission)
                    {
                        var isLocationWatchAvailable = LocationWatcher.CheckLocationAvailability(false);

                        if (isLocationWatchAvailable)
                        {
                            await LocationWatcher.TryAutodefineRegionInSettings(!IsUnauthorized);
                        }
                    }
                }

                IsRegionDefined = LocationWatcher.IsRegionDefined;

                // The catalog container is asked to load on every activation, whatever the loaders
                // below decide.
                Mvx.Resolve<CatalogServicesContainer>().LoadCatalog();

                // _regionId must be set before the loaders start, because they all request data
                // for that region.
                if (IsRegionDefined)
                {
                    _regionId = Settings.RegionEntry.Code;
                    RegionTitle = Settings.RegionEntry.Title;
                }
                else
                {
                    _regionId = CommonConsts.DefaultRegion;
                    RegionTitle = StringResources.NotDefined_male;
                }

                // Only lists that are null or empty are reloaded, so returning to the screen keeps
                // what was already loaded; the requests run concurrently and the indicator appears
                // only while at least one is pending.
                var tasks = new List<Task>(2);
                if (Departments == null || !Departments.Any())
                {
                    tasks.Add(LoadDepartments());
                }

                if (Situations == null || !Situations.Any())
                {
                    tasks.Add(LoadSituations());
                }

                if (Categories == null || !Categories.Any())
                {
                    tasks.Add(LoadCategories());
                }

                if (tasks.Any())
                {
                    ShowIndicator();

                    await Task.WhenAll(tasks);

                    HideIndicator();
                }

                // LoadDepartments and LoadCategories write the backing fields directly without
                // notifying, so these raises, and the wrapper raises below, publish their results.
                RaisePropertyChanged(() => Departments);
                RaisePropertyChanged(() => Situations);
                RaisePropertyChanged(() => Categories);

                // A query typed before loading finished is applied again to the freshly loaded
                // lists; this always uses the list-replacing path, even on WinRT.
                if (!string.IsNullOrEmpty(SearchText))
                {
                    ApplySearchText();
                }

                RaisePropertyChanged(() => DepartmentsWrappers);
                RaisePropertyChanged(() => CategoriesWrappers);

                DataLoaded();
            }
        }

        public override void Deactivated()
        {
            // The location watch started during auto-detection is shut down before the base
            // deactivation runs.
            LocationWatcher.ShutDownLocationWatch();
            base.Deactivated();
        }

        private void ApplySearchTextWin()
        {
            // Runs on a background task; only the property-change raises and the reset to all
            // visible are sent through the main-thread dispatcher.
            string searchText;
            if (string.IsNullOrEmpty(_searchText))
            {
                // An empty query makes every department and category wrapper visible again;
                // situations are not filtered on this path.
                Dispatcher.RequestMainThreadAction(() =>
                {
                    foreach (var department in DepartmentsWrappers)
                    {
                        department.IsVisible = true;
                    }

                    foreach (var category in CategoriesWrappers)
                    {
                        category.IsVisible = true;
                    }
                });

                Dispatcher.RequestMainThreadAction(() =>
                {
                    RaisePropertyChanged(() => CategorySearchEmpty);
                    RaisePropertyChanged(() => DepartmentsSearchEmpty);
                });

                return;
            }

            var filteredDepartments = new List<FederalDepartment>();
            var filteredCategories = new List<CatalogCategory>();
            // Matching is a case-insensitive substring test on the trimmed query, e.g. "  Tax "
            // becomes "tax" and matches a title containing "Tax Office".
            searchText = _searchText.ToLower().Trim();

            if (_allCategories != null)
            {
                // A category matches on its title or its description; a department matches only on
                // its title.
                filteredCategories = _allCategories.Where(x => (x.Title.HasValue() && x.Title.ToLower().Contains(searchText)) ||
                                                                    (x.Description.HasValue() && x.Description.ToLower().Contains(searchText))).ToList();
            }

            if (_allDepartments != null)
            {
                filteredDepartments = _allDepartments.Where(x => x.Title.HasValue() && x.Title.ToLower().Contains(searchText)).ToList();
            }

            // Each wrapper stays visible only if its entity is in the filtered list; Contains uses
            // the entity type's equality.
            foreach (var wrapper in DepartmentsWrappers)
            {
                if (filteredDepartments != null && filteredDepartments.Contains(wrapper.Entity))
                {
                    wrapper.IsVisible = true;
                }
                else
                {
                    wrapper.IsVisible = false;
                }
            }

            foreach (var wrapper in CategoriesWrappers)
            {
                if (filteredCategories != null && filteredCategories.Contains(wrapper.Entity))
                {
                    wrapper.IsVisible = true;
                }
                else
                {
                    wrapper.IsVisible = false;
                }
            }

            Dispatcher.RequestMainThreadAction(() =>
            {
                RaisePropertyChanged(() => CategorySearchEmpty);
                RaisePropertyChanged(() => DepartmentsSearchEmpty);
            });
        }

        private async void ApplySearchText()
        {
            // An empty query restores all three shown lists to the unfiltered copies.
            if (string.IsNullOrEmpty(_searchText))
            {
                Departments = _allDepartments;
                Categories = _allCategories;
                SituationsCategories = _allSituations;

                return;
            }

            var filteredDepartments = new List<FederalDepartment>();
            var filteredCategories = new List<CatalogCategory>();
            var filteredSituation = new List<SituationsCategory>();
            var searchText = _searchText.ToLower().Trim();

            // Filtering runs off the UI thread; the results are assigned to the bound properties
            // only after it completes.
            await Task.Run(() =>
            {
                if (_allCategories != null)
                {
                    filteredCategories = _allCategories.Where(x => (x.Title.HasValue() && x.Title.ToLower().Contains(searchText)) ||
                                                                    (x.Description.HasValue() && x.Description.ToLower().Contains(searchText))).ToList();
                }

                if (_allDepartments != null)
                {
                    filteredDepartments = _allDepartments.Where(x => x.Title.HasValue() && x.Title.ToLower().Contains(searchText)).ToList();
                }

                if (_allSituations != null)
                {
                    // Each situation category with at least one matching entry is copied into a
                    // new SituationsCategory holding just those entries, so the unfiltered
                    // _allSituations objects are never changed; categories with no match are left
                    // out.
                    foreach (var sc in _allSituations)
                    {
                        if (sc.Situations != null)
                        {
                            if (sc.Situations.Any(x => x.Title.HasValue() && x.Title.ToLower().Contains(searchText)))
                            {
                                var situation = new SituationsCategory
                                                  {
                                                      Title = sc.Title,
                                                      Mnemonic = sc.Mnemonic,
                                                  };

                                situation.Situations = new List<LifeSituationEntry>(sc.Situations.Where(x => x.Title.HasValue() && x.Title.ToLower().Contains(searchText)));

                                filteredSituation.Add(situation);
                            }
                        }
                    }
                }
            });

            Departments = filteredDepartments;
            Categories = filteredCategories;
            // Assigning SituationsCategories also rebuilds Situations, but only when at least one
            // category matched; otherwise Situations keeps its earlier value.
            SituationsCategories = filteredSituation;
        }

        private async Task LoadCategories()
        {
            var categoriesList = await _catalogContentProvider.GetCatalogCategories(_regionId);

            // On a failed response, or when Data is null, the fields stay as they were, and
            // Activated will request categories again next time.
            if (CheckServiceResponse(categoriesList))
            {
                // The shown list and the unfiltered source start as the same list instance;
                // filtering later assigns a new list to the shown one.
                _categories = _allCategories = categoriesList.Data;
                if (_categories != null)
                {
                    _categoriesWrappers = _categories.Select(x => new CatalogCategoryWrapper(x)).ToObservableCollection();
                }
            }
        }

        private async Task LoadDepartments()
        {
            var data = await _catalogContentProvider.GetFederalDepartments();

            // Only the first root entry is used: its children are flattened into the department
            // list. When HasError is false, Data is expected to be non-null.
            if (!data.HasError && data.Data.FederalDepartments.Any())
            {
                var federalDeparments = data.Data.FederalDepartments.First().Children;
                var departments = ToPlainListDepartments(federalDeparments, true);

                if (departments != null)
                {
                    _departments = _allDepartments = departments;
                    _departmentsWrappers = _departments.Select(x => new FederalDepartmentWrapper(x)).ToObservableCollection();
                }
            }
        }

        private async Task LoadSituations()
        {
            var detailsResult = await _catalogContentProvider.LifeSituations(RegionID);

            // The first response only decides whether to request again; the situation lists are
            // taken from the second response.
            if (detailsResult != null && detailsResult.Data != null && detailsResult.Data.Any())
            {
                var pfResult = await _catalogContentProvider.LifeSituations(_regionId);

                if (CheckServiceResponse(pfResult))
                {
                    // Categories without any situations are dropped from both the shown and the
                    // unfiltered lists.
                    SituationsCategories = pfResult.Data.Where(x => x.Situations != null && x.Situations.Any()).ToList();
                    _allSituations = pfResult.Data.Where(x => x.Situations != null && x.Situations.Any()).ToList();
                }
            }
        }

        /// <summary>
        /// Depth-first flattening: each department is added before its descendants. The isTopLevel
        /// flag passed to children is true only when their parent is one of the excluded ids, so
        /// children of an excluded root count as top level while all other nested departments do
        /// not.
        /// </summary>
        private List<FederalDepartment> ToPlainListDepartments(IList<FederalDepartment> depts, bool isTopLevel)
        {
            var flatDepts = new List<FederalDepartment>();
            foreach (var department in depts)
            {
                department.IsTopLevel = isTopLevel;

                if (!HardcodeDepartmentsIds.Contains(department.Id))
                {
                    flatDepts.Add(department);
                }

                if (department.Children != null && department.Children.Any())
                {
                    flatDepts.AddRangeList(ToPlainListDepartments(department.Children, HardcodeDepartmentsIds.Contains(department.Id)));
                    // Children is cleared on each entity once it has been flattened, so the
                    // returned list holds no nested trees, and a second flattening of the same
                    // objects would only return the current level.
                    department.Children = null;
                }
            }

            return flatDepts;
        }
    }
}
