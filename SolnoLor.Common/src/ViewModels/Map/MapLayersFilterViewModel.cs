/*
 * Edits a working copy of the map's current filter state and hands it back to the shared
 * MapContainer on save. ViewLoaded clones the container's CurrentFilter twice, once as the
 * editable state and once as a baseline, and CanSave stays true while the two differ according to
 * MapFilterState.Equals. Filter decorations are reused from the state when present or else fetched
 * from the content provider for the layer's current code, and a later change of that code fetches
 * them again. Every filter constant's IsSelected change re-evaluates CanSave, and the save command
 * passes the edited state to the container and closes the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.MapDecors;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Extensions;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Entities.Map;

namespace SolnoLor.Common.ViewModels.Map
{
    public class MapLayersFilterViewModel : BusyCapableViewModel
    {
        private MapContainer _mapContainer;
        private IMapContentProvider _mapContentProvider;
        private bool _filtersLoading;
        private MapFilterState _currentFilter;
        private MapFilterState _initialFilter;
        private MvxCommand _saveFilterCommand;
        private List<ColumnOverload> _columnOverloads;
        private bool _canSave;

        public MapLayersFilterViewModel(IMapContentProvider mapContentProvider)
        {
            this._mapContentProvider = mapContentProvider;
            this._mapContainer = MvvmCross.Platform.Mvx.Resolve<MapContainer>();
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();

            // Two separate Clone calls give an editable state and a baseline to compare against;
            // the container only sees the edited state through SaveFilter.
            this._currentFilter = _mapContainer?.CurrentFilter?.Clone();
            this._initialFilter = _mapContainer?.CurrentFilter?.Clone();

            InvalidateCanSave();

            // Switching to another layer changes CurrentCode, which triggers a fresh filter load
            // for the new layer.
            this._currentFilter.LayerListDecor.PropertyChanged += LayerListDecorOnPropertyChanged;

            // Null Filters means no filters were loaded for this state yet; otherwise the existing
            // decorations are reused and their IsSelected events are hooked so that toggles update
            // CanSave.
            if (_currentFilter.Filters == null)
            {
                LoadFiltersForLayer();
            }
            else
            {
                foreach (var filter in _currentFilter.Filters)
                {
                    foreach (var filterConstantDecor in filter.FilterConstants)
                    {
                        filterConstantDecor.PropertyChanged += (sender, args) =>
                        {
                            if (args.PropertyName.Equals("IsSelected"))
                                InvalidateCanSave();
                        };
                    }
                }

                this.Filters = _currentFilter.Filters;
            }

            // Both are raised here because Filters may have been assigned without notification and
            // Layers is computed from the state just cloned.
            RaisePropertyChanged(() => Filters);
            RaisePropertyChanged(() => Layers);
        }

        public void Init()
        {

        }

        /// <summary>
        /// Read from the working state, so the list reflects edits not yet saved to the container.
        /// </summary>
        public List<MapLayerDecor> Layers => _currentFilter.LayerListDecor.Layers;

        public List<FilterDecor> Filters { get; set; }

        public override string PageTitle => StringResources.Filters;

        #region Filter commands implementation

        public bool FiltersLoading
        {
            get { return this._filtersLoading; }
            private set
            {
                this._filtersLoading = value;
                RaisePropertyChanged(() => FiltersLoading);
            }
        }

        public bool CanSave
        {
            get
            {
                return _canSave;
            }
            set
            {
                _canSave = value;
                RaisePropertyChanged(() => CanSave);
            }
        }

        public ICommand SaveFilterCommand
        {
            get
            {
                _saveFilterCommand = _saveFilterCommand ?? new MvxCommand(DoSaveFilterCommand);
                return _saveFilterCommand;
            }
        }

        /// <summary>
        /// What counts as a change is decided entirely by MapFilterState.Equals; for example, if
        /// selecting a constant makes the two states unequal, CanSave becomes true.
        /// </summary>
        private void InvalidateCanSave()
        {
            CanSave = (!_currentFilter.Equals(_initialFilter));
        }

        /// <summary>
        /// Being async void, this returns to the caller at the first await. Nothing happens unless
        /// CurrentCode has a value; FiltersLoading is true only during the request.
        /// </summary>
        private async void LoadFiltersForLayer()
        {
            if (_currentFilter?.LayerListDecor?.CurrentCode?.HasValue() == true)
            {
                this.FiltersLoading = true;
                var filters = await _mapContentProvider.GetLayerFilters(_currentFilter.LayerListDecor.CurrentCode);

                // On a null result, an error or missing data, Filters keep their previous value,
                // but the loading flag is still cleared and CanSave re-evaluated.
                if (filters != null && !filters.HasError && filters.Data != null)
                {
                    _currentFilter.ServiceUrl = filters.Data.ServiceUrl;
                    // Service URL and column overloads from the response are kept on the working
                    // state so that they are saved with it.
                    _currentFilter.ColumnOverloads = filters.Data.SysColumnOverload;

                    List<FilterDecor> filtersUI = new List<FilterDecor>();
                    // Both lists are needed; if either is missing, Filters becomes an empty list
                    // rather than null, so a later ViewLoaded on this state will not fetch again.
                    if (filters.Data.Filters != null && filters.Data.Constants != null)
                    {
                        _currentFilter.FilterConstants = filters.Data.Constants;
                        foreach (var filterData in filters.Data.Filters)
                        {
                            // Each FilterDecor is built from one filter's data together with the
                            // shared constants list.
                            var filterUI = new FilterDecor(filterData, filters.Data.Constants);
                            foreach (var filterConstantDecor in filterUI.FilterConstants)
                            {
                                filterConstantDecor.PropertyChanged += (object sender, PropertyChangedEventArgs args) =>
                                {
                                    if (args.PropertyName == "IsSelected")
                                        this.InvalidateCanSave();
                                };
                            }
                            filtersUI.Add(filterUI);
                        }                      
                    }
                    _currentFilter.Filters = filtersUI;
                    this.Filters = _currentFilter.Filters;

                    RaisePropertyChanged(() => Filters);
                }
                this.FiltersLoading = false;

                InvalidateCanSave();
            }
        }

        private void DoSaveFilterCommand()
        {
            _mapContainer.SaveFilter(_currentFilter);
            Close(this);
        }

        public override void ViewDestroy()
        {
            base.ViewDestroy();
            this.Filters = null;
        }
        #endregion

        /// <summary>
        /// Only CurrentCode changes reload the filters; other property changes on the layer list
        /// are ignored.
        /// </summary>
        private void LayerListDecorOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CurrentCode"))
            {
                LoadFiltersForLayer();
            }
        }
    }
}
