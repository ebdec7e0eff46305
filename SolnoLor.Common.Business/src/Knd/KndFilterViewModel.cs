/*
 * Builds the inspection filter screen. LoadData fetches the available dates and statuses, groups
 * the dates into year sections, and preselects the items that match the Month, Year and Status
 * given to Init. The user picks one month and one status, and the IsSelected flags are kept in
 * step with SelectedDateItem and SelectedStatusItem. Apply or back-after-reset saves the choice as
 * a KndFilterItem in the common objects service. OnLeaveScreen discards that stored item when
 * UserAction was never set. Init has to fill the initial values before Activated loads data, or
 * nothing is preselected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.Services;
using SolnoLor.Entities.KND;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    /// <summary>
    /// One month entry in a year section; IsSelected raises change notification so the view can
    /// redraw the highlight when SelectNewDateItem flips the flags.
    /// </summary>
    public class KndFilterDateItem : MvxViewModel
    {
        public int Year { get; set; }

        public int Month { get; set; }

        public string MonthName { get; set; }

        bool _isSelected;

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }
    }

    /// <summary>
    /// One status option; an entry with a null Value stands for the "any status" choice, and
    /// IsSelected here does not notify the view.
    /// </summary>
    public class KndFilterStatusItem
    {
        public KndInspStatus? Value { get; set; }

        public string Title { get; set; }

        public bool IsSelected { get; set; }

        public override string ToString()
        {
            return Title;
        }
    }

    public class KndFilterViewModel : BusyCapableViewModel
    {
        private readonly IKndContentProvider _contentProvider;
        private readonly ICommonObjectsService _commonObjectsService;
        private MvxCommand<KndFilterDateItem> _selectDateItemCommand;
        private MvxCommand<KndFilterStatusItem> _selectStatusItemCommand;
        private MvxCommand _applyFilterCommand;
        private MvxCommand _resetFilterCommand;

        private ObservableCollection<KndFilterSection> _sections;
        private ObservableCollection<KndFilterStatusItem> _filterStatuses;

        private KndFilterDateItem _selectedDateItem;
        private KndFilterStatusItem _selectedStatusItem;

        /// <summary>
        /// Copied from Parameter in Init and written into every KndFilterItem that StoreFilter
        /// builds.
        /// </summary>
        private bool _handleScreenRotate { get; set; }

        /// <summary>
        /// Reset to false on each activation and set true by any selection or by StoreFilter;
        /// OnLeaveScreen removes the stored filter while it is still false.
        /// </summary>
        public bool UserAction { get; set; }

        private readonly CultureInfo _cultureInfo = new CultureInfo("ru-RU");
        
        /// <summary>
        /// Initial filter from Init, read while parsing to preselect matching items; null means no
        /// initial value.
        /// </summary>
        public int? Month;
        public int? Year;
        public KndInspStatus? Status;
        /// <summary>
        /// Derived in Init from Month and Status only, so an initial Year alone leaves it true.
        /// </summary>
        private bool initialFilterEmpty = true;
        private string _searchQueryParam;

        public bool ResetButtonVisible
        {
            get
            {
                // A status that was auto-selected because it is the only one (skipStatus) does not
                // count as a user choice to reset.
                return (SelectedDateItem != null || (SelectedStatusItem != null && !skipStatus));
            }
        }

        public bool ApplyButtonVisible
        {
            // Apply stays visible when the screen opened with a filter, so that filter can be
            // replaced by an empty one.
            get { return !initialFilterEmpty || ResetButtonVisible; }
        } 

        public bool IsLoading { get; private set; }

        public KndFilterDateItem SelectedDateItem
        {
            get { return _selectedDateItem; }

            // Both button visibilities derive from this selection, so they are re-announced with
            // it.
            set
            {
                _selectedDateItem = value;
                RaisePropertyChanged(() => SelectedDateItem);
                RaisePropertyChanged(() => ApplyButtonVisible);
                RaisePropertyChanged(() => ResetButtonVisible);
            }
        }

        public KndFilterStatusItem SelectedStatusItem
        {
            get { return _selectedStatusItem; }

            set
            {
                _selectedStatusItem = value;
                RaisePropertyChanged(() => SelectedStatusItem);
                RaisePropertyChanged(() => ApplyButtonVisible);
                RaisePropertyChanged(() => ResetButtonVisible);
            }
        }

        public ObservableCollection<KndFilterStatusItem> FilterStatuses
        {
            get { return _filterStatuses; }

            set
            {
                _filterStatuses = value;
                RaisePropertyChanged(() => FilterStatuses);
            }
        }

        public ObservableCollection<KndFilterSection> Sections
        {
            get { return _sections; }

            set
            {
                _sections = value;
                RaisePropertyChanged(() => Sections);
            }
        }

        public override string PageTitle
        {
            get { return StringResources_Business.Knd_Filter_Screen_Title; }
        }

        public KndFilterViewModel(IKndContentProvider contentProvider, ICommonObjectsService commonObjectsService)
        {
            _contentProvider = contentProvider;
            _commonObjectsService = commonObjectsService;
            _sections = new ObservableCollection<KndFilterSection>();
            _filterStatuses = new ObservableCollection<KndFilterStatusItem>();
        }

        #region Commands
        public MvxCommand ResetFilterCommand
        {
            get
            {
                _resetFilterCommand = _resetFilterCommand ?? new MvxCommand(OnResetFilter);
                return _resetFilterCommand;
            }
        }

        public MvxCommand ApplyFilterCommand
        {
            get
            {
                _applyFilterCommand = _applyFilterCommand ?? new MvxCommand(OnApplyFilter);
                return _applyFilterCommand;
            }
        }

        public MvxCommand<KndFilterDateItem> SelectDateItemCommand
        {
            get
            {
                _selectDateItemCommand = _selectDateItemCommand ?? new MvxCommand<KndFilterDateItem>(OnDateItemSelected);
                return _selectDateItemCommand;
            }
        }

        public MvxCommand<KndFilterStatusItem> SelectStatusItemCommand
        {
            get
            {
                _selectStatusItemCommand = _selectStatusItemCommand ?? new MvxCommand<KndFilterStatusItem>(OnStatusItemSelected);
                return _selectStatusItemCommand;
            }
        }

        /// <summary>
        /// Activated is async void, so LoadData runs after the base call returns and the caller
        /// does not wait for it.
        /// </summary>
        public override async void Activated()
        {
            UserAction = false;
            base.Activated();
            await LoadData();
        }

        private void OnDateItemSelected(KndFilterDateItem obj)
        {
            // If nothing is selected, SelectedDateItem?.Month is null and never equals an int, so
            // any item is taken; tapping the already selected month does nothing and does not
            // unselect it.
            if (obj.Month != SelectedDateItem?.Month || obj.Year != SelectedDateItem?.Year)
            {
                SelectNewDateItem(obj);
                UserAction = true;
            }
        }

        /// <summary>
        /// Matches by Month and Year rather than by reference, so the item found in Sections
        /// becomes SelectedDateItem. All other items are cleared, and passing null clears every
        /// item.
        /// </summary>
        private void SelectNewDateItem(KndFilterDateItem newSelected)
        {
            foreach (var section in Sections)
            {
                foreach (KndFilterDateItem item in section.Items)
                {
                    if (newSelected != null && newSelected.Month == item.Month && newSelected.Year == item.Year)
                    {
                        item.IsSelected = true;
                        SelectedDateItem = item;
                    }
                    else
                        item.IsSelected = false;
                }
            }

            if (newSelected == null)
                SelectedDateItem = null;

            RaisePropertyChanged(() => Sections);
        }

        /// <summary>
        /// Every flag is cleared first so that at most one status is marked; the "any" entry (null
        /// Value) leaves no selection.
        /// </summary>
        private void OnStatusItemSelected(KndFilterStatusItem obj)
        {
            // Option "Any status" was chosen
            DeselectAllStatusItems();
            if (obj.Value == null)
            {
                SelectedStatusItem = null;
                                       
            }
            else
            {
                SelectedStatusItem = obj;
                SelectedStatusItem.IsSelected = true;
            }
            UserAction = true;
        }

        private void DeselectAllStatusItems()
        {
            foreach (var item in this.FilterStatuses)
                item.IsSelected = false;
        }

        /// <summary>
        /// Clears the date and any user-chosen status but keeps a forced single status.
        /// _isResetPressed makes a later back navigation store the cleared state.
        /// </summary>
        private void OnResetFilter()
        {
            SelectNewDateItem(null);

            DeselectAllStatusItems();
            if (!skipStatus)
                SelectedStatusItem = null;
            SelectedDateItem = null;
            _isResetPressed = true;
        }

        private void OnApplyFilter()
        {
            _isResetPressed = false;
            StoreFilter();
            Close(this);
        }

        /// <summary>
        /// When skipStatus is set, Status is saved as null, so a forced single status is never
        /// stored as a filter. An empty state removes any stored item instead of saving it.
        /// UserAction is then set so OnLeaveScreen keeps the result.
        /// </summary>
        private void StoreFilter()
        {
            KndFilterItem formState = new KndFilterItem
            {
                Year = SelectedDateItem?.Year,
                Month = SelectedDateItem?.Month,
                Status = skipStatus ? null : SelectedStatusItem?.Value,
                HandleScreenRotate = _handleScreenRotate
            };

            if (formState.isEmpty)
            {
                if (_commonObjectsService.Contains<KndFilterItem>())
                    _commonObjectsService.Remove<KndFilterItem>();
            }
            else
                _commonObjectsService.SetObject(formState);
            UserAction = true;
        }

        /// <summary>
        /// The two requests are awaited one after the other, and the indicator is hidden before the
        /// parsing, which does not depend on it.
        /// </summary>
        private async Task LoadData()
        {
            IsLoading = true;
            ShowIndicator(StringResources.Loading);

            var responseData = await _contentProvider.GetKndDates(null, _searchQueryParam);
            var statusData = await _contentProvider.GetStatuses();

            HideIndicator();
            IsLoading = false;

            ParseSections(responseData);
            ParseStatuses(statusData);
            DataLoaded();
        }

        /// <summary>
        /// True when the status list has exactly one entry; that entry is then selected
        /// automatically and ignored by reset, storage and ResetButtonVisible.
        /// </summary>
        private bool skipStatus;

        private void ParseStatuses(global::SolnoLor.Entities.Base.BaseServiceResponse<List<KNDStatusItemResponse>> statusData)
        {
            FilterStatuses.Clear();
            // On a failed response or null data the list stays empty and skipStatus keeps its
            // previous value.
            if (CheckServiceResponse(statusData)
                && statusData.Data != null)
            {
                // Statuses with a zero count are dropped, and the conversion also preselects any
                // entry equal to Status.
                var statuses = (from s in statusData.Data where s.Count > 0 select ConvertToKndFilterStatusItem(s)).ToList();
                // The "any" entry is added only for two or more statuses: three statuses give four
                // entries, one status gives a single entry that is forced below, and zero statuses
                // give an empty list that takes the else branch.
                if (statuses.Count > 1)
                    FilterStatuses.Add(new KndFilterStatusItem { Title = StringResources_Business.KndFiltersInspectionStatusAny, Value = null, IsSelected = false });

                FilterStatuses.AddRange(statuses);

                if(FilterStatuses.Count == 1)
                {
                    SelectedStatusItem = FilterStatuses.First();
                    skipStatus = true;
                }
                else 
                {
                    // When the initial Status is not among the loaded entries, FirstOrDefault
                    // yields null and no status is selected.
                    if (!Status.HasValue)
                        SelectedStatusItem = null;
                    else
                        SelectedStatusItem = FilterStatuses.FirstOrDefault(item => item.Value == Status);
                    skipStatus = false;
                }

                RaisePropertyChanged(() => ApplyButtonVisible);
                RaisePropertyChanged(() => ResetButtonVisible);
            }
        }

        private void ParseSections(global::SolnoLor.Entities.Base.BaseServiceResponse<List<KndDateItemResponse>> responseData)
        {
            // Sections are cleared only on success, so a failed request leaves the earlier
            // sections shown.
            if (CheckServiceResponse(responseData) && responseData.Data != null)
            {
                Sections.Clear();

                // Newest year first and months ascending within a year: items for 2023-5, 2024-1
                // and 2023-2 give section "2024" with [1] and then "2023" with [2, 5].
                foreach (var sectionGroup in responseData.Data.GroupBy(x => x.Year).OrderByDescending(x => x.Key))
                {
                    KndFilterSection section = new KndFilterSection
                    {
                        SectionName = sectionGroup.Key.ToString(),
                        Items = sectionGroup.OrderBy(x => x.Month).Select(ConvertToKndFilterDateItem).ToObservableCollection()
                    };

                    Sections.Add(section);
                }
                
                RaisePropertyChanged(() => Sections);
            }
        }

        private KndFilterDateItem ConvertToKndFilterDateItem(KndDateItemResponse x)
        {
            // Month must be 1 to 12 for a valid name. The ru-RU name is taken and its first letter
            // upper-cased.
            var monthName = _cultureInfo.DateTimeFormat.GetMonthName(x.Month);
            monthName = monthName[0].ToString().ToUpper() + monthName.Substring(1);
            // When Month or Year is null the comparison with an int is false, so nothing is
            // preselected without an initial filter.
            KndFilterDateItem result = new KndFilterDateItem { Year = x.Year, Month = x.Month, MonthName = monthName, IsSelected = x.Month == Month && x.Year == Year };

            // Setting the property here shows the preselected month at once and updates the button
            // visibilities.
            if (result.IsSelected)
                SelectedDateItem = result;

            return result;
        }

        private KndFilterStatusItem ConvertToKndFilterStatusItem(KNDStatusItemResponse x)
        {
            var result = new KndFilterStatusItem { Value = x.Status, Title = x.StatusName, IsSelected = x.Status == Status };

            if (result.IsSelected)
                SelectedStatusItem = result;

            return result;
        }

        #endregion

        /// <summary>
        /// Navigation parameter in which a zero Month, Year or Status means "not set"; Status holds
        /// the integer value of KndInspStatus.
        /// </summary>
        public class Parameter
        {
            public bool HandleScreenRotate { get; set; }
            public int Month { get; set; }
            public int Year { get; set; }
            public int Status { get; set; }
            public string SearchQuery { get; set; }
        }


        public void Init(Parameter parameter)
        {
            if (parameter != null)
            {
                Month = parameter.Month != 0 ? parameter.Month : (int?)null;
                Year = parameter.Year != 0 ? parameter.Year : (int?)null;
                // A nonzero Status is cast without a range check, so any integer becomes a
                // KndInspStatus value.
                Status = parameter.Status != 0 ? (KndInspStatus)parameter.Status : (KndInspStatus?)null;

                if (Status == null)
                    SelectedStatusItem = null;

                _handleScreenRotate = parameter.HandleScreenRotate;
                _searchQueryParam = parameter.SearchQuery;

                initialFilterEmpty = Month == null && Status == null;
            }

            RaisePropertyChanged(() => ApplyButtonVisible);
            RaisePropertyChanged(() => ResetButtonVisible);
        }

        /// <summary>
        /// Does nothing when no filter is stored; otherwise it reads the stored item, sets
        /// HandleScreenRotate and stores it back.
        /// </summary>
        public void OnAndroidScreenRotate()
        {
            if (!_commonObjectsService.Contains<KndFilterItem>())
                return;
            var formState = _commonObjectsService.GetObject<KndFilterItem>();
            formState.HandleScreenRotate = true;
            _commonObjectsService.SetObject(formState);
        }

        /// <summary>
        /// Leaving without any selection, apply or store drops the stored filter.
        /// </summary>
        public void OnLeaveScreen()
        {
            if (!UserAction && _commonObjectsService.Contains<KndFilterItem>())
                _commonObjectsService.Remove<KndFilterItem>();
        }

        /// <summary>
        /// After a reset with no apply, the cleared selections are stored before going back, so the
        /// previously stored filter is not left in place.
        /// </summary>
        protected override void DoGoBackCommand()
        {
            if (_isResetPressed)
                StoreFilter();
            base.DoGoBackCommand();
        }

        private bool _isResetPressed;
    }
}
