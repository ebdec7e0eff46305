/*
 * Holds the service-center points shown on the map for one selected layer: it loads the layer list
 * and per-layer filters from the map content provider, fetches points around the user's
 * coordinates and map bounds, and keeps them in two Oid-keyed dictionaries, one with everything
 * received and one with only the points passing the selected filter constants. PrepareLayersFilter
 * must run first, because most other members read _currentFilter without a null check. A
 * CurrentCode change on the layer list loads that layer's filters and then fetches points.
 * SetUserCoordinates and SetBounds also fetch, but only once a service URL, bounds and two
 * coordinates are all present. Newly accepted points are pushed out through ServiceCentersUploaded
 * and a ServiceCentersFiltered change notification.
 */
using System;
using SolnoLor.ContentProviders.Face;
using System.Collections.Concurrent;
using SolnoLor.Common.ViewModels.Entities.MapDecors;
using SolnoLor.Common.ViewModels.Entities;
using System.ComponentModel;
using SolnoLor.Entities.Map;
using SolnoLor.Entities.Extensions;
using System.Collections.Generic;
using SolnoLor.Entities.Base;
using System.Linq;
using MvvmCross.Core.ViewModels;
using System.Threading.Tasks;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;

namespace SolnoLor.Common.ViewModels.Map
{
    /// <summary>
    /// Bindable container; all change notifications go through the MvvmCross RaisePropertyChanged
    /// expression overload, so renamed properties stay in sync with their notifications.
    /// </summary>
    public class MapContainer : MvxNotifyPropertyChanged
    {
        #region Fields

        private object _lock = new object();
        /// <summary>
        /// Null until PrepareLayersFilter runs; SaveFilter may later replace it with a filter built
        /// elsewhere.
        /// </summary>
        private MapFilterState _currentFilter;
        /// <summary>
        /// Layer code used when PrepareLayersFilter receives no direct layer.
        /// </summary>
        private static string DefaultLayer = "co";
        private bool _serviceLoading;
        private bool _serviceUploading;
        /// <summary>
        /// Exactly two values once set; SetUserCoordinates rejects any other count.
        /// </summary>
        private List<double> _currentCoordinates;
        /// <summary>
        /// Two corner pairs of two values each, checked in SetBounds.
        /// </summary>
        private List<List<double>> _currentBounds;
        /// <summary>
        /// Every point received for the current layer, filtered or not; its keys are sent back to
        /// the provider as Oids to exclude, and a filter-only change re-filters from this cache
        /// without a new request.
        /// </summary>
        private ConcurrentDictionary<string, LayerPointDecor> _serviceCentersDictionary;
        /// <summary>
        /// Subset of the cache that passed the filter conditions; only grows between clears.
        /// </summary>
        private ConcurrentDictionary<string, LayerPointDecor> _serviceCentersFiltered;
        private readonly IMapContentProvider _mapContentProvider;

        /// <summary>
        /// Matched against lower-cased constant codes, so entries must be lower case to select
        /// anything.
        /// </summary>
        private List<string> _directFilters;

        #endregion

        #region Events

        /// <summary>
        /// Carries only the newly filtered portion, not the accumulated ServiceCentersFiltered.
        /// </summary>
        public event EventHandler<ConcurrentDictionary<string, LayerPointDecor>> ServiceCentersUploaded;

        /// <summary>
        /// Raised with true when the requested layer code is not in the loaded layer list.
        /// </summary>
        public event EventHandler<bool> LoadLayerError;

        public event EventHandler LayerChanged;

        #endregion

        public MapContainer()
        {
            // The provider comes from the MvvmCross IoC container, so it must be registered before
            // this container is built; the dictionaries are created right away so later
            // ContainsKey and Clear calls have something to act on.
            _mapContentProvider = Mvx.Resolve<IMapContentProvider>();
            ClearDictionaries();
        }

        #region Properties
        /// <summary>
        /// True for the whole initial fetch sequence in GetServiceCentersFromServiceUrl.
        /// </summary>
        public bool ServiceLoading
        {
            get
            {
                return _serviceLoading;
            }
            set
            {
                _serviceLoading = value;
                RaisePropertyChanged(() => ServiceLoading);
            }
        }

        /// <summary>
        /// True only while UploadNewPortionByDistance fetches one extra portion.
        /// </summary>
        public bool ServiceUploading
        {
            get
            {
                return _serviceUploading;
            }

            set
            {
                _serviceUploading = value;
                RaisePropertyChanged(() => ServiceUploading);
            }
        }

        public MapFilterState CurrentFilter => _currentFilter;

        /// <summary>
        /// FilterAndRaiseNewPortion changes this dictionary in place and raises the notification
        /// itself, since the setter is not used then.
        /// </summary>
        public ConcurrentDictionary<string, LayerPointDecor> ServiceCentersFiltered
        {
            get
            {
                return _serviceCentersFiltered;
            }
            set
            {
                _serviceCentersFiltered = value;
                RaisePropertyChanged(() => ServiceCentersFiltered);
            }
        }

        /// <summary>
        /// ClearDictionaries writes the backing field directly, so clearing the cache raises no
        /// notification for this property.
        /// </summary>
        private ConcurrentDictionary<string, LayerPointDecor> ServiceCentersDictionary
        {
            get
            {
                return _serviceCentersDictionary;
            }

            set
            {
                _serviceCentersDictionary = value;
                RaisePropertyChanged(() => ServiceCentersDictionary);
            }
        }
        #endregion


        /// <summary>
        /// Any value other than a two-element list is ignored silently; each accepted call starts a
        /// new fetch.
        /// </summary>
        public void SetUserCoordinates(List<double> coordinates)
        {
            if (coordinates != null && coordinates.Count == 2)
            {
                _currentCoordinates = coordinates;
                GetServiceCentersFromServiceUrl();
            }
        }

        /// <summary>
        /// Expects [[a, b], [c, d]]; a wrong shape is ignored, a correct one starts a new fetch.
        /// </summary>
        public void SetBounds(List<List<double>> bounds)
        {
            if (bounds != null && bounds.Count == 2 && bounds[0].Count == 2 && bounds[1].Count == 2)
            {
                _currentBounds = bounds;
                GetServiceCentersFromServiceUrl();
            }
        }

        /// <summary>
        /// Both dictionaries are replaced rather than cleared; only the filtered one goes through
        /// its setter and notifies.
        /// </summary>
        public void ClearDictionaries()
        {
            _serviceCentersDictionary = new ConcurrentDictionary<string, LayerPointDecor>();
            ServiceCentersFiltered = new ConcurrentDictionary<string, LayerPointDecor>();
        }

        /// <summary>
        /// Runs as async void, so callers cannot await it or observe its exceptions. A failed or
        /// empty layer response leaves the new filter without a layer list and raises nothing.
        /// </summary>
        public async void PrepareLayersFilter(string directLayer, List<string> directFilters)
        {
            _directFilters = directFilters;
            _currentFilter = new MapFilterState();
            var layersResponse = await _mapContentProvider.GetLayersList();
            if (layersResponse != null && !layersResponse.HasError && layersResponse.Data != null)
            {
                _currentFilter.LayerListDecor = new LayerListDecor(layersResponse.Data);
                var layerCode = directLayer.HasValue() ? directLayer : DefaultLayer;
                var selectedLayer = _currentFilter.LayerListDecor.Layers.FirstOrDefault(x => x.Code == layerCode);
                if (selectedLayer != null)
                {
                    // The handler is attached before the layer is marked selected, so a
                    // CurrentCode change caused by that selection reaches
                    // LayerListDecorOnPropertyChanged.
                    _currentFilter.LayerListDecor.PropertyChanged += LayerListDecorOnPropertyChanged;
                    selectedLayer.IsSelected = true;
                }
                else
                {
                    LoadLayerError?.Invoke(this, true);
                }
            }
        }

        /// <summary>
        /// A layer change wins over a filter change: it clears both dictionaries and refetches from
        /// the service, while a filter-only change re-filters the cached points with no request.
        /// Both flags are reset either way so the same change is not applied twice.
        /// </summary>
        public void CheckFiltersChangedAndUpdate()
        {
            if (_currentFilter != null)
            {
                if (_currentFilter.LayerChanged)
                {
                    RaisePropertyChanged(() => ScreenTitle);
                    ClearDictionaries();
                    GetServiceCentersFromServiceUrl();
                    _currentFilter.FilterChanged = false;
                    _currentFilter.LayerChanged = false;
                }
                else if (_currentFilter.FilterChanged)
                {
                    _serviceCentersFiltered.Clear();
                    FilterAndRaiseNewPortion(_serviceCentersDictionary);
                    _currentFilter.FilterChanged = false;
                    _currentFilter.LayerChanged = false;
                }
            }
        }

        private async void LayerListDecorOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Filters are loaded before fetching so ServiceUrl, constants and column overloads
            // belong to the new layer when points arrive.
            if (e.PropertyName.Equals("CurrentCode"))
            {
                await LoadFiltersForLayer();
                RaisePropertyChanged(() => ScreenTitle);
                GetServiceCentersFromServiceUrl();
            }
        }

        /// <summary>
        /// Does nothing without a current layer code. When the response lacks Filters or Constants,
        /// an empty filter list is still stored, which lets every point pass
        /// CheckServiceCenterFilterCondition.
        /// </summary>
        private async Task LoadFiltersForLayer()
        {
            if (_currentFilter?.LayerListDecor?.CurrentCode != null && _currentFilter.LayerListDecor.CurrentCode.HasValue())
            {
                var filterResponse = await _mapContentProvider.GetLayerFilters(_currentFilter.LayerListDecor.CurrentCode);
                if (filterResponse != null && !filterResponse.HasError && filterResponse.Data != null)
                {
                    _currentFilter.ServiceUrl = filterResponse.Data.ServiceUrl;
                    _currentFilter.ColumnOverloads = filterResponse.Data.SysColumnOverload;

                    List<FilterDecor> filterGroups = new List<FilterDecor>();
                    if (filterResponse.Data.Filters != null && filterResponse.Data.Constants != null)
                    {
                        _currentFilter.FilterConstants = filterResponse.Data.Constants;
                        foreach (var f in filterResponse.Data.Filters)
                        {
                            filterGroups.Add(new FilterDecor(f, filterResponse.Data.Constants));
                        }
                    }
                    SetUpDirectFilterConstants(filterGroups, _directFilters);
                    _currentFilter.Filters = filterGroups;
                }
            }
        }

        /// <summary>
        /// Marks direct-filter constants as selected; the constant code is lower-cased but the
        /// given list is not, so "atm" in the list selects a constant coded "ATM".
        /// </summary>
        private void SetUpDirectFilterConstants(List<FilterDecor> filterGroups, List<string> constants)
        {
            if (filterGroups != null && constants != null)
            {
                foreach (var f in filterGroups.SelectMany(x => x.FilterConstants).Where(x => constants.Contains(x.Code.ToLower()))) f.IsSelected = true;
            }
        }

        /// <summary>
        /// Tries a fetch restricted to the bounds first; if that returns false, fetches by distance
        /// instead. If fewer than 10 filtered points are then held, one more distance fetch
        /// follows. A true result counts even when every point in it was filtered out.
        /// </summary>
        private async void GetServiceCentersFromServiceUrl()
        {
            if (
                        _currentFilter.ServiceUrl.HasValue()
                        && _currentBounds != null
                        && _currentCoordinates != null && _currentCoordinates.Count == 2
                    )
            {
                ServiceLoading = true;
                if (!await UploadAndHandleNewPortion(true))
                    await UploadAndHandleNewPortion();
                if (_serviceCentersFiltered == null || _serviceCentersFiltered.Count < 10)
                    await UploadAndHandleNewPortion();
                ServiceLoading = false;
            }
        }

        /// <summary>
        /// Fetches one more portion by distance; known Oids are passed to the provider to be
        /// excluded, so repeated calls ask for points not yet held.
        /// </summary>
        public async void UploadNewPortionByDistance()
        {
            if (_currentFilter.ServiceUrl.HasValue() && _currentBounds != null && _currentCoordinates != null && _currentCoordinates.Count == 2)
            {
                ServiceUploading = true;
                await UploadAndHandleNewPortion();
                ServiceUploading = false;
            }
        }

        private async Task<bool> UploadAndHandleNewPortion(bool insideBounds = false)
        {
            try
            {
                // GetCurrentOids is read at call time, so the exclusion list includes every point
                // added by earlier portions.
                var response = await _mapContentProvider.GetPointsByServiceUrl(_currentFilter.ServiceUrl, _currentCoordinates, 10, _currentBounds, GetCurrentOids(), insideBounds);
                if (response != null && !response.HasError &&
                    response.Data?.Services?.Count != 0)
                {
                    HandleNewPortionFromResponse(response);
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                // Failures are only traced and reported as false, which makes
                // GetServiceCentersFromServiceUrl fall through to its next fetch.
                Mvx.Trace(ex.Message);
                return false;
            }
        }

        private List<string> GetCurrentOids()
        {
            // Null only when the cache field is null; otherwise a snapshot of the keys at this
            // moment.
            List<string> oids = null;
            if (_serviceCentersDictionary != null)
            {
                oids = _serviceCentersDictionary.Keys.ToList();
            }
            return oids;
        }

        private void HandleNewPortionFromResponse(BaseServiceResponse<ServiceCenters> response)
        {
            // Collects only Oids not already cached, so a duplicate in a later response, or within
            // the same response, is added once and not re-filtered.
            ConcurrentDictionary<string, LayerPointDecor> dictionary = new ConcurrentDictionary<string, LayerPointDecor>();
            foreach (var service in response.Data.Services)
            {
                if (!_serviceCentersDictionary.ContainsKey(service.Oid))
                {
                    // Two separate decor objects are created, one kept in the cache and one handed
                    // on for filtering.
                    _serviceCentersDictionary.TryAdd(service.Oid, new LayerPointDecor(service));
                    dictionary.TryAdd(service.Oid, new LayerPointDecor(service));
                }
            }
            FilterAndRaiseNewPortion(dictionary);
        }

        /// <summary>
        /// Applies the filter to a portion, merges it into ServiceCentersFiltered without
        /// overwriting keys, then notifies. Example: portion {A, B} with A already held adds only
        /// B, yet the event still carries both A and B.
        /// </summary>
        private void FilterAndRaiseNewPortion(ConcurrentDictionary<string, LayerPointDecor> newPortion)
        {
            var filteredPortion = FilterServiceCentersByLayerConstants(newPortion);
            // The result is never null here, so this only skips notifying when nothing passed.
            if (filteredPortion?.Count != 0)
            {
                foreach (var c in filteredPortion)
                {
                    if (!_serviceCentersFiltered.ContainsKey(c.Key))
                    {
                        _serviceCentersFiltered.TryAdd(c.Key, c.Value);
                    }
                }
                ServiceCentersUploaded?.Invoke(this, filteredPortion);
                RaisePropertyChanged(() => ServiceCentersFiltered);
            }
        }

        /// <summary>
        /// Returns an empty dictionary when no layer list or filter list is present, so no point is
        /// shown then. Passing points get a fresh decor with its provided services filled from the
        /// layer constants, and column overloads are applied to the result before returning.
        /// </summary>
        private ConcurrentDictionary<string, LayerPointDecor> FilterServiceCentersByLayerConstants(ConcurrentDictionary<string, LayerPointDecor> servicesPortion)
        {
            ConcurrentDictionary<string, LayerPointDecor> filtered = new ConcurrentDictionary<string, LayerPointDecor>();
            if (_currentFilter?.LayerListDecor != null && _currentFilter.Filters != null)
            {
                foreach (var serviceCenter in servicesPortion)
                {
                    bool serviceCenterNotSupported = !CheckServiceCenterFilterCondition(serviceCenter.Value.Entity);
                    if (!serviceCenterNotSupported && !filtered.ContainsKey(serviceCenter.Key))
                    {
                        LayerPointDecor supportedServiceCenter = new LayerPointDecor(serviceCenter.Value.Entity);
                        supportedServiceCenter.FillProvidedServices(_currentFilter.FilterConstants);
                        filtered.TryAdd(serviceCenter.Key, supportedServiceCenter);
                    }
                }
            }
            MapServiceCenters(filtered, CurrentFilter.ColumnOverloads);
            return filtered;
        }

        /// <summary>
        /// Groups combine with AND: a center fails as soon as one group fails. A group with nothing
        /// selected, or whose field the center lacks or has empty, is skipped and so passes.
        /// </summary>
        private bool CheckServiceCenterFilterCondition(ServiceCenterEntry serviceCenterEntry)
        {
            foreach (var f in _currentFilter.Filters)
            {
                var selectedCnstCodes = f.FilterConstants.Where(cnst => cnst.IsSelected)?.Select(y => y.Code)?.ToList();
                List<string> tmp;
                if (
                    selectedCnstCodes != null && selectedCnstCodes.Count != 0
                    && serviceCenterEntry.FilterGroupsDictionary.TryGetValue(f.Field, out tmp)
                    && tmp != null && tmp.Count != 0
                    )
                {
                    // Both sides are lower-cased, so code matching ignores case.
                    if (!CheckFilterCondition(selectedCnstCodes.Select(x => x.ToLower()).ToList(), tmp.Select(x => x.ToLower()).ToList()))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Within one group every selected code must be present: selected [a, b] against center
        /// values [a] fails, against [a, b, c] passes. Null on either side passes.
        /// </summary>
        private bool CheckFilterCondition(List<string> filter, List<string> csModes)
        {
            if (filter != null && csModes != null)
            {
                foreach (var f in filter)
                {
                    if (!csModes.Contains(f))
                        return false;
                }
            }
            return true;
        }

        public void SaveFilter(MapFilterState newFilter)
        {
            // Relies on MapFilterState's own Equals. The handler is moved to the new layer list so
            // only the current one drives reloads; the change flags are left for
            // CheckFiltersChangedAndUpdate to read from the new filter.
            if (!_currentFilter.Equals(newFilter))
            {
                _currentFilter.LayerListDecor.PropertyChanged -= LayerListDecorOnPropertyChanged;
                _currentFilter = newFilter;
                _currentFilter.LayerListDecor.PropertyChanged += LayerListDecorOnPropertyChanged;
            }
        }

        #region Helpers

        public string ScreenTitle
        {
            get
            {
                // First throws when no layer carries CurrentCode; without a layer list the fixed
                // string resource is used.
                if (_currentFilter?.LayerListDecor != null)
                    return _currentFilter.LayerListDecor.Layers.First(x => x.Code == _currentFilter.LayerListDecor.CurrentCode).Title;
                else
                    return StringResources.MapPririvan;
            }
        }

        /// <summary>
        /// Fills entity fields from the layer's column overloads. Each overload copies a value into
        /// StringValues under its Code, never overwriting an existing key. A dotted Field reads
        /// from CommonValues: "address.city" takes CommonValues["address"] and looks up "city"
        /// inside it. A plain Field copies an existing StringValues entry under the new Code.
        /// </summary>
        private void MapServiceCenters(ConcurrentDictionary<string, LayerPointDecor> serviceCenters, List<ColumnOverload> columnOverloads)
        {
            if (serviceCenters != null && columnOverloads != null)
            {
                foreach (var serviceCenter in serviceCenters.Values)
                {
                    try
                    {
                        if (serviceCenter.Entity.StringValues != null)
                        {
                            foreach (var colOverload in columnOverloads)
                            {
                                if (colOverload.Field.HasValue() && colOverload.Field.Contains("."))
                                {
                                    var fieldParams = colOverload.Field.Split('.');
                                    JToken valToken;
                                    if (serviceCenter.Entity.CommonValues.TryGetValue(fieldParams[0], out valToken))
                                    {
                                        // The remainder after the first segment plus its dot is
                                        // passed on: "a.b.c" becomes "b.c".
                                        string strField = GetStrValueFromJtoken(valToken, colOverload.Field.Remove(0, fieldParams[0].Length + 1));
                                        if (strField.HasValue() && !serviceCenter.Entity.StringValues.ContainsKey(colOverload.Code))
                                        {
                                            serviceCenter.Entity.StringValues.Add(colOverload.Code, strField);
                                        }
                                    }
                                }
                                else
                                {
                                    if (serviceCenter.Entity.StringValues.ContainsKey(colOverload.Field) && !serviceCenter.Entity.StringValues.ContainsKey(colOverload.Code))
                                    {
                                        serviceCenter.Entity.StringValues.Add(colOverload.Code, serviceCenter.Entity.StringValues[colOverload.Field]);
                                    }
                                }
                            }
                        }
                        if (serviceCenter.Entity.Location == null)
                        {
                            // "Location".ToLower() is "location", so any overload whose code
                            // starts with it counts.
                            var locationOverloads = columnOverloads.Where(x => x.Code.StartsWith("Location".ToLower())).ToList();
                            if (locationOverloads.Count != 0)
                            {
                                // A point location is created as soon as any location overload
                                // exists; if none of them ends in "coordinates", it stays without
                                // coordinates.
                                serviceCenter.Entity.Location = new Location { Type = "point" };
                                var crdsOverLoad = locationOverloads.FirstOrDefault(x => x.Code.EndsWith("Coordinates".ToLower()));
                                if (crdsOverLoad != null)
                                {
                                    JToken crdsVal;
                                    if (serviceCenter.Entity.CommonValues.TryGetValue(crdsOverLoad.Field, out crdsVal) && crdsVal.Type == JTokenType.Array)
                                    {
                                        JTokenType type = crdsVal[0].Type;
                                        List<float> crdsFloat = new List<float>();
                                        List<double> crdsDouble = new List<double>();
                                        foreach (var crd in crdsVal.Values())
                                        {
                                            var tmpStr = crd.ToString();
                                            // Appending zeros to a decimal string leaves its value
                                            // unchanged: "53.9" becomes "53.9000". The parses use
                                            // the current culture, so the separator must match it
                                            // or the exception is caught below.
                                            if (tmpStr.Contains(",") || tmpStr.Contains("."))
                                            {
                                                tmpStr += "000";
                                            }
                                            crdsFloat.Add(float.Parse(tmpStr));
                                            crdsDouble.Add(double.Parse(tmpStr));
                                        }
                                        serviceCenter.Entity.Location.Coordinates = crdsDouble;
                                    }
                                    else
                                    {
                                        // Without the mapped coordinates the office gets no location.
                                        serviceCenter.Entity.Location = null;
                                    }
                                }

                            }
                        }
                        // Filled only when the entity has no contacts yet. A "simple" field type
                        // adds the whole value as one string; otherwise a non-empty array whose
                        // first element is a string is added as a list.
                        if (serviceCenter.Entity.Contacts == null || serviceCenter.Entity.Contacts.Count == 0)
                        {
                            var contactsOverload = columnOverloads.FirstOrDefault(x => x.Code == "Contacts".ToLower());
                            if (contactsOverload != null)
                            {
                                serviceCenter.Entity.Contacts = new List<string>();
                                JToken valToken;
                                if (serviceCenter.Entity.CommonValues.TryGetValue(contactsOverload.Field, out valToken))
                                {
                                    if (contactsOverload.FieldType.HasValue() && contactsOverload.FieldType == "simple" && valToken.ToString().HasValue())
                                    {
                                        serviceCenter.Entity.Contacts.Add(valToken.ToObject<string>());
                                    }
                                    else if (valToken.Type == JTokenType.Array && valToken.HasValues && valToken[0].Type == JTokenType.String)
                                    {
                                        serviceCenter.Entity.Contacts.AddRange(valToken.ToObject<List<string>>());
                                    }
                                }
                            }
                        }
                        // Called after Location has been settled by the steps above.
                        serviceCenter.InitGroupingCoordinates();
                    }
                    catch (Exception ex)
                    {
                        // An exception skips the rest of this center's mapping only; the loop
                        // continues with the next center.
                        Mvx.Trace(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Walks a dotted path through a token: each level picks the first child value whose Path
        /// equals the first segment and recurses on the rest; the last segment takes the first
        /// child whose Path ends with it. Any miss returns an empty string, which callers skip
        /// through HasValue.
        /// </summary>
        private string GetStrValueFromJtoken(JToken token, string path)
        {
            if (path.Contains("."))
            {
                string[] parts = path.Split('.');
                if (token.HasValues && parts.Length != 0)
                {
                    var subToken = token.Values().FirstOrDefault(x => x.Path == parts[0]);
                    if (subToken != null)
                    {
                        return GetStrValueFromJtoken(subToken, path.Remove(0, parts[0].Length + 1));
                    }
                }
            }
            else
            {
                foreach (var child in token.Children())
                {
                    if (child.Path.EndsWith(path))
                    {
                        return child.ToObject<string>();
                    }
                }
            }
            return string.Empty;
        }

        #endregion
    }
}
