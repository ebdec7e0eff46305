/*
 * Shows the catalog of life situations for the user's region and organization type, and filters it
 * by search text. Activated resolves the region and organization details, then loads the
 * categories into a master list, _allSituations. Search and reset never change that list: they
 * rebuild SituationsCategories from it, and the setter flattens the result into Situations.
 * Selecting an entry reports analytics and opens its detail screen.
 */
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Entities.Catalog;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.Business.ViewModels.Catalog
{
	public class LifeSituationsCatalogViewModel : BusyCapableViewModel
	{
		readonly ICatalogContentProvider_Business _catalogContentProvider;
	    readonly IOrganizationsContentProvider _organizationsContentProvider;
		readonly ICommonObjectsService _commonObjectsService;
		readonly IMetrica _metrica;

        bool _isRegionDefined;
        string _regionId;

        bool _isSearchActive;

	    /// <summary>
	    /// The displayed categories, which may be a filtered view of _allSituations.
	    /// </summary>
	    List<SituationsCategory> _situationsCategories;
	    List<LifeSituationEntry> _situations;
		/// <summary>
		/// The master list from the last successful load, and the only source for search and reset.
		/// It stays null until Activated loads data.
		/// </summary>
		List<SituationsCategory> _allSituations;

		MvxCommand<LifeSituationEntry> _selectSituationCommand;
		MvxCommand _resetSearchCommand;
		MvxCommand _openSearchCommand;
		MvxCommand _closeSearchCommand;

	    /// <summary>
	    /// Starts empty so that DoSearch shows the full list until the user types.
	    /// </summary>
	    string _searchText = "";

		public LifeSituationsCatalogViewModel(ICatalogContentProvider catalogContentProvider, IOrganizationsContentProvider organizationsContentProvider,
	        ICommonObjectsService commonObjectsService, IMetrica metrica)
		{
			// The explicit cast requires the injected provider to also implement
			// ICatalogContentProvider_Business, otherwise it throws InvalidCastException.
			_catalogContentProvider = (ICatalogContentProvider_Business)catalogContentProvider;
		    _organizationsContentProvider = organizationsContentProvider;
			_commonObjectsService = commonObjectsService;
			_metrica = metrica;
		}

		#region Properties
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
				if (_situationsCategories != null && _situationsCategories.Any())
				{
					// Flattens all categories into one list, e.g. two categories with 2 and 3
					// entries give 5 situations.
					Situations = _situationsCategories.SelectMany(x => x.Situations).ToList();
				}
				RaisePropertyChanged(() => SituationsCategories);
				// IsResultEmpty is computed from the categories, so it is re-notified on every
				// assignment.
				RaisePropertyChanged(() => IsResultEmpty);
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

		public ICommand ResetSearchCommand
		{
			get
			{
				_resetSearchCommand = _resetSearchCommand ?? new MvxCommand(DoResetSearch);
				return _resetSearchCommand;
			}
		}

		public ICommand OpenSearchCommand
		{
			get
			{
				_openSearchCommand = _openSearchCommand ?? new MvxCommand(DoOpenSearch);
				return _openSearchCommand;
			}
		}

		public ICommand CloseSearchCommand
		{
			get
			{
				_closeSearchCommand = _closeSearchCommand ?? new MvxCommand(DoCloseSearch);
				return _closeSearchCommand;
			}
		}

	    public bool IsRegionDefined
	    {
	        get { return _isRegionDefined; }
	        set
	        {
	            _isRegionDefined = value;
	            RaisePropertyChanged(() => IsRegionDefined);
	        }
	    }

	    public string SearchText
		{
			get { return _searchText; }
			set
			{
				// Returns early when the trimmed, lower-cased input equals the stored text, so the
				// search is not rerun.
				if (value.Trim().ToLower().Equals(_searchText)) return;

				_searchText = value;
				RaisePropertyChanged(() => SearchText);
				// Each accepted change refilters at once.
				DoSearch();

			}
		}

	    public bool IsResultEmpty
	    {
	        // Also requires IsDataLoaded, so the empty state is not reported while loading is
	        // still in progress.
	        get { return (SituationsCategories == null || SituationsCategories.Count == 0) && IsDataLoaded; }
	    }

	    public bool IsSearchActive
	    {
	        get { return _isSearchActive; }
	        private set
	        {
	            _isSearchActive = value;
	            RaisePropertyChanged(() => IsSearchActive);
	        }
	    }
		#endregion Properties

	    public async override void Activated()
	    {
	        base.Activated();

	        // When no region is set and location is available, tries to set one automatically
	        // before loading.
	        if(!frv.IsRegionDefined && frv.CheckLocationAvailability(false))
	            await frv.TryAutodefineRegionInSettings(!IsUnauthorized);

	        IsRegionDefined = frv.IsRegionDefined;
            // Falls back to the default region when none could be defined.
            _regionId = IsRegionDefined ? Settings.RegionEntry.Code : CommonConsts.DefaultRegion;


			global::SolnoLor.Entities.Orgs.OrgDetails orgDetails; 
			// Reuses cached organization details and skips the network request and loading
			// indicator.
			if (_commonObjectsService.Contains<global::SolnoLor.Entities.Orgs.OrgDetails>())
				orgDetails = _commonObjectsService.GetObject<global::SolnoLor.Entities.Orgs.OrgDetails>();
			else
			{
                ShowIndicator(StringResources.Loading);
				var response = await _organizationsContentProvider.GetOrgInfo(Settings.UserOrganization.Oid, Settings.UserOrganization.BranchOid);

				// This path returns before DataLoaded is called, so no catalog is loaded.
				if (response.HasError)
				{
					HideIndicator();
					return;
				}

				orgDetails = response.Data;
			}

			if (orgDetails != null)
			{
				var response = await _catalogContentProvider.LifeSituations(_regionId, orgDetails.Type);

				if (response?.Data != null && response.Data.Any() && CheckServiceResponse(response))
				{
					// Drops categories with null or empty Situations, so DoSearch can enumerate
					// each category's entries.
					SituationsCategories = response.Data.Where(x => x.Situations != null && x.Situations.Any()).ToList();
					// A separate list, so later filtered assignments don't replace the master. The
					// category objects themselves are shared.
					_allSituations = new List<SituationsCategory>(SituationsCategories);
				}
			}

			// Reapplies a search that was opened before the data arrived.
			if (_isSearchActive)
			    DoSearch();

            HideIndicator();
            DataLoaded();
		}

	    public override void Deactivated()
	    {
	        frv.ShutDownLocationWatch();
	        base.Deactivated();
	    }

	    void DoSelectSituationCommand(LifeSituationEntry situation)
	    {
	        // Reported even for a null entry, with a null title.
	        var parameters = new MetricaParameter{
				Parameters = { { "SituationName", situation?.Title } }
			};
			_metrica.ReportEvent(MetrikaEvents.LifeSituationOpen, parameters);

			// Only entries with a Url open the detail screen. Others produce just the first event.
			if (situation?.Url != null)
			{
				var param = new Dictionary<string, string>
				{
					{ "situationPath", situation.Url },
					{ "situationTitle", situation.Title }
				};

				var eventParameters = new MetricaParameter();
				eventParameters.Parameters.Add(MetrikaEvents.SituationParamName, situation.Title);
				_metrica.ReportEvent(MetrikaEvents.SituationScreenOpen, eventParameters);

				ShowViewModel<LifeSituationDetailViewModel>(param);
			}
	    }

	    void DoResetSearch()
		{
			SearchText = "";
			// Assigning SearchText "" runs DoSearch unless the text was already empty. The
			// categories are then rebuilt explicitly from a copy in either case.
			SituationsCategories = _allSituations != null ? new List<SituationsCategory>(_allSituations) : null;
		}

		void DoOpenSearch()
		{
			IsSearchActive = true;
		}

		void DoCloseSearch()
		{
			DoResetSearch();
			// Resets first, so the full list is visible when the search UI closes.
			IsSearchActive = false;

		}

		void DoSearch()
		{
			if (string.IsNullOrEmpty(_searchText))
			{
				// _allSituations is null until Activated has loaded data.
				SituationsCategories = _allSituations?.ToList();
				// Null while nothing is loaded. Otherwise it is a new list, so the master is never
				// the displayed instance.
				return;
			}

			var categories = new List<SituationsCategory>();

			foreach (var cat in _allSituations ?? new List<SituationsCategory>())
			{
				// Case-insensitive match on title or description. For example, "tax" matches an
				// entry titled "Tax refund", and a category with 3 entries of which 1 matches is
				// kept with only that entry.
				var situations = cat.Situations.Where(x =>
									(null != x.Title && x.Title.Contains(_searchText, StringComparison.OrdinalIgnoreCase)) ||
									(null != x.Description && x.Description.Contains(_searchText, StringComparison.OrdinalIgnoreCase))).ToList();
				if (situations.Count > 0)
				{
					// Deep-copies the category so that replacing Situations doesn't alter the
					// master entry in _allSituations.
					var categorie = SerializeHelper.DeepCopy(cat);
					categorie.Situations = situations;
					categories.Add(categorie);
				}
			}

			SituationsCategories = categories;
		}
	}
}
