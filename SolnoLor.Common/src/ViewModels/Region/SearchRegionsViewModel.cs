/*
 * Lets the user search regions by typed text and pick one. Each change to Query restarts a delay
 * timer, and when it ticks LoadRegions asks the catalog provider for matches. It flags the entry
 * whose code equals the region stored in Settings and publishes the list through Regions. The
 * setters of Regions and RegionSearching re-raise the placeholder and visibility flags that are
 * computed from them. Picking an entry moves the IsSelected flag to it and submits it, and
 * submitting saves the region and closes the page; _selectedRegion is shared by selection, submit
 * and loading.
 */
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Map;
using SolnoLor.Common.Helpers;
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;

namespace SolnoLor.Common.ViewModels.Region
{
    public class SearchRegionsViewModel : BusyCapableViewModel
    {
        private readonly ICatalogContentProvider _catalogContentProvider;

        private MvxCommand<RegionEntry> _selectRegionCommand;
        private MvxCommand<RegionEntry> _submitCommand;
        private MvxCommand _cancelCommand;

        private List<RegionEntry> _regions;
        /// <summary>
        /// Tracks the entry currently flagged IsSelected, so that a new pick can clear the old
        /// flag; LoadRegions first resets it to the region stored in Settings.
        /// </summary>
        private RegionEntry _selectedRegion;
        private Timer _searchDelayTimer;
        private string _query;
        private bool _regionSearching;

        public override string PageTitle
        {
            get
            {
                return StringResources.RegionSelection;
            }
        }

        /// <summary>
        /// Before any search Regions is null, so the prompt to enter a region is shown. After a
        /// search with results the placeholder is an empty string, and after a search that returned
        /// an empty list it reports no data.
        /// </summary>
        public string PlaceHolder
        {
            get
            {
                if (_regions == null)
                    return StringResources.EnterRegion;
                if (_regions.Count > 0)
                    return string.Empty;
                return StringResources.SearchNoData;
            }
        }

        public bool RegionSearching
        {
            get { return _regionSearching; }
            set
            {
                _regionSearching = value;
                RaisePropertyChanged(() => RegionSearching);
                RaisePropertyChanged(() => PlaceholderVisible);
                RaisePropertyChanged(() => RegionsVisible);
            }
        }

        public bool PlaceholderVisible
        {
            get
            {
                return !RegionSearching && PlaceHolder.HasValue();
            }
        }

        public bool RegionsVisible
        {
            get
            {
                return Regions != null && !RegionSearching;
            }
        }

        public List<RegionEntry> Regions
        {
            get { return _regions; }
            // PlaceHolder and both visibility flags are computed from the list, so bindings are
            // told to re-read all of them whenever it is replaced.
            set
            {
                _regions = value;
                RaisePropertyChanged(() => Regions);
                RaisePropertyChanged(() => PlaceHolder);
                RaisePropertyChanged(() => PlaceholderVisible);
                RaisePropertyChanged(() => RegionsVisible);
            }
        }

        public string Query
        {
            get { return _query; }
            set
            {
                // The search restarts only when the text actually changes, so setting the same
                // value again does not cancel a pending search.
                if (value != _query)
                {
                    _query = value;
                    DoRegionQuery();
                    RaisePropertyChanged(() => Query);
                }
            }
        }

        public ICommand SubmitCommand
        {
            get
            {
                _submitCommand = _submitCommand ?? new MvxCommand<RegionEntry>(DoSubmitCommand);
                return _submitCommand;
            }
        }

        public ICommand SelectRegionCommand
        {
            get
            {
                _selectRegionCommand = _selectRegionCommand ?? new MvxCommand<RegionEntry>(DoSelectRegionCommand);
                return _selectRegionCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                _cancelCommand = _cancelCommand ?? new MvxCommand(DoCancelCommand);
                return _cancelCommand;
            }
        }

        public SearchRegionsViewModel(ICatalogContentProvider catalogContentProvider)
        {
            _catalogContentProvider = catalogContentProvider;
        }

        public void Init()
        {
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
        }

        public override void ViewUnloaded()
        {
            base.ViewUnloaded();
        }

        private void DoCancelCommand()
        {
            Close(this);
        }

        private async void DoSelectRegionCommand(RegionEntry region)
        {
            // Entries with a missing or blank code are ignored entirely, since selection and
            // matching work by code.
            if (region != null && !string.IsNullOrWhiteSpace(region.Code))
            {
                if (_selectedRegion == null || region.Code != _selectedRegion.Code)
                {
                    if (_selectedRegion != null)
                        _selectedRegion.IsSelected = false;
                    // The flag is set on the entry in the loaded list that has the same code, not
                    // on the passed object, so this relies on _regions having been filled by a
                    // search.
                    foreach (var regionEntry in _regions)
                    {
                        if (regionEntry.Code == region.Code)
                        {
                            regionEntry.IsSelected = true;
                            _selectedRegion = regionEntry;
                            break;
                        }
                    }
                    // The list instance is unchanged, so Regions is raised explicitly to make
                    // bindings refresh the changed IsSelected flags.
                    RaisePropertyChanged(() => Regions);
                }
                    // Submission runs whether or not the selection changed, so tapping the region
                    // that is already selected still saves it and closes the page.
                    DoSubmitCommand (region);
            }
        }

        private async void DoSubmitCommand(RegionEntry region)
        {
            // With no usable argument, the region tracked by the last selection or load is
            // submitted instead; if there is none either, nothing happens.
            if (region == null || string.IsNullOrWhiteSpace(region.Code))
                region = _selectedRegion;
            if (region != null)
            {
                ShowIndicator(StringResources.Saving);
                await frv.SetUserRegionManually(region, !IsUnauthorized);
                HideIndicator();
                Close(this);
            }
        }

        private void DoRegionQuery()
        {
            // Any pending search is cancelled first, so even a query that is now too short stops
            // an earlier search, while the shown list stays as it was.
            if (_searchDelayTimer != null)
                _searchDelayTimer.Cancel();
            // Example: "Mo" starts nothing, while "Mos" starts a new timer; each further keystroke
            // replaces that timer, so a search runs only once typing pauses.
            if (string.IsNullOrWhiteSpace(_query) || _query.Length < 3)
                return;
            _searchDelayTimer = new Timer(OnTimerTick, null, 1000, 1000, false);
        }

        private async void OnTimerTick(object obj)
        {
            // The timer is cancelled on its first tick so the same query is not loaded again on
            // later ticks.
            if (_searchDelayTimer != null)
                _searchDelayTimer.Cancel();
            await LoadRegions(_query);
        }

        private async Task LoadRegions(string query)
        {
            _selectedRegion = Settings.RegionEntry;
            RegionSearching = true;
            var response = await _catalogContentProvider.QueryRegions(query);
            // A failed response or null data leaves the previous list in place, but the searching
            // flag is still cleared and DataLoaded is still called.
            if (CheckServiceResponse(response) && response.Data != null)
            {
                foreach (var region in response.Data)
                {
                    // Only the first entry with the stored region's code is flagged, and it
                    // becomes the tracked selection so that a later pick can unflag it.
                    if (_selectedRegion != null && region.Code == _selectedRegion.Code)
                    {
                        region.IsSelected = true;
                        _selectedRegion = region;
                        break;
                    }
                }
                Regions = response.Data;
            }
            RegionSearching = false;
            DataLoaded();
        }
    }
}
