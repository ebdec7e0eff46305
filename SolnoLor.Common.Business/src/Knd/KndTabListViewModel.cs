/*
 * Drives a three-tab KND list (past, current, upcoming), where each tab is a KndListViewModel
 * created in _MakeModels and keyed by its KndType. Init decides whether a KndFilterItem cached in
 * ICommonObjectsService survives (only after a screen rotation), builds the child models and, when
 * given a Parameter, seeds the tab counters and subscribes to the audit informer. Activated pushes
 * the cached filter, or null, to every child each time the screen is shown. Children report back
 * through PropertyChanged: "Total" feeds UpdateCounters, which waits until every tab has reported
 * before hiding the busy indicator and possibly auto-selecting a tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using SolnoLor.Common.Business.ViewModels.Entities.Informers;
using SolnoLor.Common.Business.ViewModels.Informers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.KND;
using SolnoLor.Utilities.TargetPlatform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
	public class KndTabListViewModel : BusyCapableViewModel
	{
		private readonly ITargetPlatform _targetPlatform;
		private readonly ICommonObjectsService _commonObjectsService;
		/// <summary>
		/// Assigned only when Init receives a non-null parameter, which is why ViewDestroy checks
		/// it for null before unsubscribing.
		/// </summary>
		private AuditInformerViewModel _auditInformerViewModel;
		private int _past;
		private int _current;
		private int _upcoming;
		/// <summary>
		/// Copied from the incoming Parameter and handed on to the filter screen in ShowFilter.
		/// </summary>
		private bool _handleScreenRotate;
		private MvxCommand _showKndSanctionedVerifyCheck;
		private MvxCommand<string> _showFilter;
		/// <summary>
		/// True while the filter screen is open, so DoGoBackCommand keeps the cached filter;
		/// Activated resets it when this screen returns.
		/// </summary>
		private bool _onFilterScreen;

		public string KndSanctionedVerifyCheck { get { return StringResources_Business.KndSanctionedVerifyCheck; } }
		public string KndCheck { get { return StringResources_Business.KndCheck; } }

		KndType _selectedTab = KndType.Current;

		protected int? Month;
		protected int? Year;
		protected KndInspStatus? Status;

		public readonly IDictionary<KndType, KndListViewModel> ViewModels;

		/// <summary>
		/// Holds the tab types that have reported a total since the last complete round; only the
		/// key count matters, and the stored value is just a marker.
		/// </summary>
		private IDictionary<KndType, int> _loadedModels = new Dictionary<KndType, int>();

		private string _searchQuery = "";

		public string SearchQuery
		{
			get { return _searchQuery; }
			set
			{
				if (_searchQuery == value) return;
				_searchQuery = value;
				RaisePropertyChanged(() => SearchQuery);
			}
		}

		public int TotalLast
		{
			get { return _past; }
			set
			{
				_past = value;
				RaisePropertyChanged(() => TotalLast);
			}
		}

		public int TotalCurrent
		{
			get { return _current; }
			set
			{
				_current = value;
				RaisePropertyChanged(() => TotalCurrent);
			}
		}

		public int TotalUpcoming
		{
			get { return _upcoming; }
			set
			{
				_upcoming = value;
				RaisePropertyChanged(() => TotalUpcoming);
			}
		}

		public ICommand ShowFilterCommand
		{
			get
			{
				_showFilter = _showFilter ?? new MvxCommand<string>(ShowFilter);
				return _showFilter;
			}
		}

		public ICommand KndSanctionedVerifyCheckCommand
		{
			get
			{
				_showKndSanctionedVerifyCheck = _showKndSanctionedVerifyCheck ?? new MvxCommand(ShowKndSanctionedVerifyCheck);
				return _showKndSanctionedVerifyCheck;
			}
		}

		/// <summary>
		/// While false, the next complete round of counts in UpdateCounters picks a tab through
		/// DefineCurrentTab; setting IsFiltered to true sets it to false.
		/// </summary>
		private bool _currentTabAutoSelectedOnce = true;

		public KndType SelectedTab
		{
			get { return _selectedTab; }
			set
			{
				_selectedTab = value;
				RaisePropertyChanged(() => SelectedTab);
			}
		}

		#region Конструктор

		public KndTabListViewModel(ITargetPlatform targetPlatform, ICommonObjectsService commonObjectsService)
		{
			_targetPlatform = targetPlatform;
			_commonObjectsService = commonObjectsService;
			ViewModels = new Dictionary<KndType, KndListViewModel>();
		}

		public void Init(Parameter param)
		{
			// A cached filter outlives only one Init that follows OnAndroidScreenRotate: the
			// rotation flag is cleared and the item stored back, otherwise the item is removed so
			// a fresh screen starts unfiltered.
			if (_commonObjectsService.Contains<KndFilterItem>())
			{
				var filter = _commonObjectsService.GetObject<KndFilterItem>();
				if (filter.HandleScreenRotate)
				{
					filter.HandleScreenRotate = false;
					_commonObjectsService.SetObject(filter);
				}
				else
				{
					_commonObjectsService.Remove<KndFilterItem>();
				}
			}

			// Runs before the null check so ViewModels is always filled; a second Init call would
			// make Dictionary.Add throw on the duplicate key.
			_MakeModels();

			if (param == null) return;

			// If the resolved container is not an InformersContainer_Business, the "as" cast
			// yields null and reading Audit throws.
			_auditInformerViewModel = (Mvx.Resolve<SolnoLor.Common.ViewModels.Informers.InformersContainer>() as InformersContainer_Business).Audit;
			_auditInformerViewModel.InformerUpdated += OnAuditInformerUpdated;

			SelectedTab = param.SelectedType;
			TotalLast = param.TotalLast;
			TotalCurrent = param.TotalCurrent;
			TotalUpcoming = param.TotalUpcoming;
			_handleScreenRotate = param.HandleScreenRotate;
		}

		private void OnAuditInformerUpdated()
		{
			TotalLast = _auditInformerViewModel.TotalLast;
			TotalCurrent = _auditInformerViewModel.TotalCurrent;
			TotalUpcoming = _auditInformerViewModel.TotalUpcoming;

			// The rebuilt tab list is announced only while the screen is visible.
			if (IsVisible)
			{
				RaisePropertyChanged(() => Tabs);
			}
		}

		public override void ViewDestroy()
		{
			if (_auditInformerViewModel != null)
				_auditInformerViewModel.InformerUpdated -= OnAuditInformerUpdated;
			base.ViewDestroy();
		}

		public override void Activated()
		{
			base.Activated();
			_onFilterScreen = false;
			// Reapplies the cached filter, or clears all filtering with null, on every activation,
			// including the return from the filter screen.
			OnFilterSelected(_commonObjectsService.Contains<KndFilterItem>() ? _commonObjectsService.GetObject<KndFilterItem>() : null);
		}

		#endregion

		#region Название

		public override string PageTitle
		{
			get { return StringResources_Business.Knd_Title; }
		}

		#endregion

		#region Табы

		public class Parameter
		{

			public string Id { get; set; }

			public KndType SelectedType { get; set; }

			public int TotalLast { get; set; }

			public int TotalCurrent { get; set; }

			public int TotalUpcoming { get; set; }

			public long Date { get; set; }

			public bool HandleScreenRotate { get; set; }
		}

		/// <summary>
		/// Builds a new list on each read, so the tab counts are a snapshot; a bound view sees new
		/// counts only when Tabs is raised explicitly.
		/// </summary>
		public List<FilterTabItem> Tabs
		{
			get
			{
				return new List<FilterTabItem>()
				{
					new FilterTabItem()
					{
						CountRecords = TotalLast,
						Name = StringResources_Business.Knd_Past,
						KndType = KndType.Last
					},
					new FilterTabItem()
					{
						CountRecords = TotalCurrent,
						Name = StringResources_Business.Knd_Current,
						KndType = KndType.Current
					},
					new FilterTabItem()
					{
						CountRecords = TotalUpcoming,
						Name = StringResources_Business.Knd_Upcoming,
						KndType = KndType.Upcoming
					}
				};
			}
		}

		private void _MakeModels()
		{
			var contentProvider = Mvx.Resolve<IKndContentProvider>();
			var messenger = Mvx.Resolve<IMvxMessenger>();
			var cache = Mvx.Resolve<ICommonObjectsService>();

			// Only the KndType of each tab is used here, giving one child per type in the order
			// Last, Current, Upcoming.
			foreach (var tab in Tabs)
			{
				var vm = new KndListViewModel(contentProvider, messenger, cache) { Type = tab.KndType };
				vm.PropertyChanged += OnViewModelPropertyChanged;
				ViewModels.Add(tab.KndType, vm);
			}
		}

		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var vm = sender as KndListViewModel;
			if (vm != null)
			{
				switch (e.PropertyName)
				{
					// These strings must match the child's property names exactly; any other
					// property change is ignored.
					case "Total":
						{
							UpdateCounters(vm.Type, vm.Total, vm.CurrentPage);
							break;
						}
					case "ShowIndicatorTrigger":
						{
							ShowIndicator();
							break;
						}
				}
			}
		}

		#endregion

		#region Фильтр

		private void ShowFilter(string searchQueryFromUi)
		{
			if (FilterIconState == FilterIconState.Blocked)
				return;

			// A null query from the UI falls back to the stored SearchQuery.
			searchQueryFromUi = searchQueryFromUi ?? SearchQuery;

			_onFilterScreen = true;
			var parameter = new KndFilterViewModel.Parameter { HandleScreenRotate = _handleScreenRotate };
			// Filter fields that are not set are passed to the filter screen as 0.
			parameter.Year = Year ?? 0;
			parameter.Month = Month ?? 0;
			parameter.Status = Status != null ? (int)Status.Value : 0;
			// When every counter is zero, the filter screen gets no search text.
			parameter.SearchQuery = IsAllListsEmpty ? null : searchQueryFromUi;
			ShowViewModel<KndFilterViewModel>(parameter);
		}

		private void ShowKndSanctionedVerifyCheck()
		{
			ShowViewModel<KndSanctionedValidationViewModel>();
		}



		public FilterIconState FilterIconState
		{
			get
			{
				// A filtered state always shows Active even if every list is empty; Blocked, which
				// also makes ShowFilter return early, applies only when unfiltered with zero
				// counts.
				if (IsFiltered)
					return FilterIconState.Active;

				if (!IsFiltered && IsAllListsEmpty)
					return FilterIconState.Blocked;

				return FilterIconState.Normal;
			}
		}

		private bool _isFiltered = false;

		private bool IsFiltered
		{
			get { return _isFiltered; }
			set
			{
				_isFiltered = value;
				// Turning a filter on arms a tab auto-selection for the next complete round of
				// counts; turning it off marks the auto-selection as already done.
				_currentTabAutoSelectedOnce = !_isFiltered;
				RaisePropertyChanged(() => FilterIconState);
			}
		}

		private bool IsAllListsEmpty
		{
			get { return TotalCurrent == 0 && TotalLast == 0 && TotalUpcoming == 0; }
		}

		#endregion

		#region События

		private KndFilterItem _currentFilter;
		private void OnFilterSelected(KndFilterItem obj)
		{
			// Kept so AfterSearchViewCreated can reapply the same filter later.
			_currentFilter = obj;
			if (obj != null)
			{
				IsFiltered = true;
				Year = obj.Year;
				Month = obj.Month;
				Status = obj.Status;
			}
			else
			{
				IsFiltered = false;
				Year = null;
				Month = null;
				Status = null;
			}

			foreach (var item in ViewModels)
			{
				item.Value.OnFilterSelected(obj);
			}
		}

		#endregion

		#region Загрузка

		private void UpdateCounters(KndType type, int total, int vmCurrentPage)
		{
			// Records this type as reported; the same type reporting twice still counts once.
			_loadedModels[type] = 1;

			switch (type)
			{
				case KndType.Last:
					TotalLast = total;
					break;
				case KndType.Current:
					TotalCurrent = total;
					break;
				case KndType.Upcoming:
					TotalUpcoming = total;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			// A child loading its second or later page hides the indicator at once, without
			// waiting for the other tabs.
			if(vmCurrentPage >= 2)
				HideIndicator();

			// Example: after a filter is applied, Last reports 0, Current 4 and Upcoming 2; the
			// third report makes the count 3, equal to ViewModels.Count, so the round is cleared
			// and DefineCurrentTab selects Upcoming.
			if (_loadedModels.Count == ViewModels.Count)
			{
				HideIndicator();
				_loadedModels.Clear();
				if (!_currentTabAutoSelectedOnce)
				{
					_currentTabAutoSelectedOnce = true;
					DefineCurrentTab();
				}

				RaisePropertyChanged(() => FilterIconState);
				RaisePropertyChanged(() => Tabs);
			}
		}

		private void DefineCurrentTab()
		{
			// Priority is Upcoming, then Current, then Last; if all counts are zero, the current
			// selection is kept.
			var currentTab = _selectedTab;

			if (TotalUpcoming > 0)
				currentTab = KndType.Upcoming;
			else if (TotalCurrent > 0)
				currentTab = KndType.Current;
			else if (TotalLast > 0)
				currentTab = KndType.Last;

			if (_selectedTab != currentTab)
				SelectedTab = currentTab;
		}

		#endregion

		public KndListViewModel ViewModelForList(KndType type)
		{
			// Throws KeyNotFoundException for a type that _MakeModels did not create.
			return ViewModels[type];
		}

		protected override void DoGoBackCommand()
		{
			// Leaving for anywhere other than the filter screen discards the cached filter.
			if (!_onFilterScreen && _commonObjectsService.Contains<KndFilterItem>())
				_commonObjectsService.Remove<KndFilterItem>();

			// On Droid and DroidTab, back navigation opens ServicesViewModel with Id "1" instead
			// of using the base back behaviour.
			if (_targetPlatform.Platform == SolnoLor.Utilities.TargetPlatform.Platform.Droid || _targetPlatform.Platform == SolnoLor.Utilities.TargetPlatform.Platform.DroidTab)
			{
				var parameters = new Dictionary<string, string>
				{
					{"Id", "1"}
				};

				ShowViewModel<SolnoLor.Common.ViewModels.ServicesViewModel>(parameters);
			}
			else
			{
				base.DoGoBackCommand();
			}
		}

		public void OnAndroidScreenRotate()
		{
			// Flags the cached filter so the next Init keeps it instead of removing it.
			if (!_commonObjectsService.Contains<KndFilterItem>()) return;

			var filter = _commonObjectsService.GetObject<KndFilterItem>();
			filter.HandleScreenRotate = true;
			_commonObjectsService.SetObject(filter);
		}

		public void OnLeaveScreen()
		{
		}

		public void AfterSearchViewCreated()
		{
			// Re-raises a non-empty query so a newly created search view shows it, then reapplies
			// the last filter to every child.
			if (!string.IsNullOrEmpty(_searchQuery)) RaisePropertyChanged(() => SearchQuery);
			OnFilterSelected(_currentFilter);
		}
	}
}
