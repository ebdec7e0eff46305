/*
 * Resolves and stores the user's region, and reads a single device location on demand.
 * GetCoordinatesOnce turns the callback-based location watcher into one awaited result. The region
 * methods pass those coordinates, or a stored region code, to the map or profile providers. They
 * then write the outcome into Settings (RegionEntry, IsRegionAutodetected, LastSeenLocation),
 * which IsRegionDefined and IsRegionAutodetected read back. Once a read starts the watcher, it
 * keeps running until ShutDownLocationWatch stops it. Every successful region change is reported
 * to metrics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Map;
using SolnoLor.Utilities.Interfaces;
using Newtonsoft.Json;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.ContentProviders;
using MvvmCross.Plugins.Location;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Utilities;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Common.Component
{
    public class MapComponent : IMapComponent
    {
        private readonly IMvxLocationWatcher _locationWatcher;
        private readonly IMapContentProvider _mapContentProvider;
        private readonly IProfileContentProvider _profileContentProvider;
        private readonly IMetrica _metrica;
        private readonly RegionEntry _defaultRegion = new RegionEntry
        {
            Code = CommonConsts.DefaultRegion,
            Name = StringResources.RusFed
        };
        /// <summary>
        /// These services are resolved from the Mvx container on first use, not in the constructor,
        /// so they only need to be registered by the time a method touches them.
        /// </summary>
        private readonly Lazy<IYandexContentProvider> _yandexContentProvider;
        private readonly Lazy<ILocationServicePlugin> _locationServicePlugin;
        private readonly Lazy<IUserDialogs> _userDialogService;

        public MapComponent(IMvxLocationWatcher locationWatcher, IMapContentProvider mapContentProvider, IProfileContentProvider profileContentProvider)
        {
            _locationWatcher = locationWatcher;
            _mapContentProvider = mapContentProvider;
            _profileContentProvider = profileContentProvider;
            _yandexContentProvider = new Lazy<IYandexContentProvider>(() => Mvx.Resolve<IYandexContentProvider>());
            _locationServicePlugin = new Lazy<ILocationServicePlugin>(() => Mvx.Resolve<ILocationServicePlugin>());
            _userDialogService = new Lazy<IUserDialogs>(() => Mvx.Resolve<IUserDialogs>());
            // Unlike the lazy services, this one is resolved eagerly, so IMetrica must already be
            // registered when MapComponent is constructed.
            _metrica = Mvx.Resolve<IMetrica>();
        }

        /// <summary>
        /// True only for a stored region whose code differs from CommonConsts.DefaultRegion. A null
        /// setting and the default code both count as undefined.
        /// </summary>
        public bool IsRegionDefined => Settings.RegionEntry != null && Settings.RegionEntry.Code != CommonConsts.DefaultRegion;

        public bool IsRegionAutodetected
        {
            get
            {
                return Settings.IsRegionAutodetected;
            }
        }

        public async Task<List<MvxCoordinates>> GetCoordinatesFromAddressString(string addressString)
        {
            // If converting the geocoder response yields null, an empty list is returned instead,
            // so callers can enumerate the result without a null check.
            return (await _yandexContentProvider.Value.GeocodeAddressString(addressString)).ConvertYandexGeocodeResponse() ?? new List<MvxCoordinates>();
        }

        /// <summary>
        /// Settings are written before the server call. When an authorized save fails, the local
        /// region has already changed and stays changed while false is returned, and the metrics
        /// report is skipped. Unauthorized calls always return true. The region must be non-null,
        /// because its Code is read here and its Codes and Path are read for metrics.
        /// </summary>
        public async Task<bool> SetUserRegionManually(RegionEntry region, bool isAuthorized = false)
        {
            Settings.RegionEntry = region;
            Settings.IsRegionAutodetected = false;
            if (isAuthorized)
            {
                var updateRegionResult = await _profileContentProvider.SaveUserRegion(region.Code);
                if (updateRegionResult.HasError)
                {
                    return false;
                }
            }
            
            ReportMetricaRegion(region);
            return true;
        }

        /// <summary>
        /// The result of SetUserRegionManually is not consulted, so true here means a region was
        /// found for the current position and stored locally.
        /// </summary>
        public async Task<bool> TryAutodefineRegionInSettings(bool isAuthorized = false)
        {
            var result = await GetCoordinatesOnce();

            if (!result.WasError)
            {
                var regionResult = await _mapContentProvider.GetRegionByGeoposition(result.Latitude, result.Longitude, false);
                if (!regionResult.HasError && regionResult.Data != null)
                {
                    ReportMetrica(MetrikaEvents.RegiobGetUserMethod, MetrikaEvents.Params.MethodParam, "geo");
                    await SetUserRegionManually(regionResult.Data, isAuthorized);

                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The location itself is stored by SetCoordinates inside GetCoordinatesOnce. This method
        /// only reports whether that read succeeded.
        /// </summary>
        public async Task<bool> TrySetLastSeenLocationInSettings()
        {
            var result = await GetCoordinatesOnce();

            if (!result.WasError)
                return true;

            return false;
        }

        /// <summary>
        /// Device-wide location is checked before the app permission, so the popup targets
        /// whichever is off first. If both are off, it opens the global settings.
        /// </summary>
        public bool CheckLocationAvailability(bool withPopup)
        {
            if (!_locationServicePlugin.Value.IsGlobalLocationServicesEnabled)
            {
                if(withPopup)
                    ShowLocationUnavailabilityPopup(true);
                return false;
            }
            
            if (!_locationServicePlugin.Value.IsAppLocationServicesEnabled)
            {
                if (withPopup)
                    ShowLocationUnavailabilityPopup(false);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Captions are upper-cased on Android and used as they are on other platforms. Confirming
        /// opens the global or the app location settings according to globalUnavilability;
        /// cancelling does nothing. The message text is the same in both cases.
        /// </summary>
        private void ShowLocationUnavailabilityPopup(bool globalUnavilability)
        {
            var platform = Mvx.Resolve<ITargetPlatform>();
            var config = new ConfirmConfig
            {
                CancelText = platform.Platform == Platform.Droid ? StringResources.Close.ToUpper() : StringResources.Close,
                OkText = platform.Platform == Platform.Droid ? StringResources.GoToOptions.ToUpper() : StringResources.GoToOptions,
                Message = StringResources.ApplicationLocationDeniedMessage,
                OnAction = (c) =>
                {
                    if (c)
                    {
                        if(globalUnavilability)
                            _locationServicePlugin.Value.GoToGlobalLocationSettings();
                        else
                            _locationServicePlugin.Value.GoToAppLocationSettings();
                    }
                }
            };
            _userDialogService.Value.Confirm(config);
        }

        /// <summary>
        /// If the watcher is not running, it is started and the first location or error callback
        /// completes the task. TrySetResult makes later callbacks unable to complete it again. If
        /// the watcher is already running, CurrentLocation is used at once, and a null value there
        /// becomes an error. An exception from Start is caught and reported as WasError, so callers
        /// check the flag instead of catching.
        /// </summary>
        private Task<GetCoordinatesResult> GetCoordinatesOnce()
        {
            var tcs = new TaskCompletionSource<GetCoordinatesResult>();
            var result = new GetCoordinatesResult();
            try
            {
                if (!_locationWatcher.Started)
                {
                    // These options also govern every update after the first, because the watcher
                    // stays started. Each later update still runs SetCoordinates and refreshes
                    // Settings.LastSeenLocation.
                    _locationWatcher.Start(new MvxLocationOptions
                    {
                        Accuracy = MvxLocationAccuracy.Coarse,
                        MovementThresholdInM = 20,
                        TimeBetweenUpdates = TimeSpan.FromMinutes(1),
                    }, (coordinates) =>
                    {
                        SetCoordinates(coordinates, result);
                        tcs.TrySetResult(result);
                    }, (locationError) =>
                    {
                        SetError(result);
                        tcs.TrySetResult(result);
                    });
                }
                else
                {
                    SetCoordinates(_locationWatcher.CurrentLocation, result);
                    tcs.TrySetResult(result);
                }
            }
            catch
            {
                SetError(result);
                tcs.TrySetResult(result);
            }

            return tcs.Task;
        }

        /// <summary>
        /// A null location or null Coordinates marks the result as an error and leaves
        /// LastSeenLocation untouched. Otherwise the tuple is stored in (latitude, longitude)
        /// order.
        /// </summary>
        private void SetCoordinates(MvxGeoLocation coordinates, GetCoordinatesResult result)
        {
            if (coordinates == null || coordinates.Coordinates == null)
            {
                SetError(result);
                return;
            }
            Settings.LastSeenLocation = new Tuple<double, double>(coordinates.Coordinates.Latitude, coordinates.Coordinates.Longitude);
            result.Latitude = coordinates.Coordinates.Latitude;
            result.Longitude = coordinates.Coordinates.Longitude;
        }

        private void SetError(GetCoordinatesResult r)
        {
            r.WasError = true;
        }

        /// <summary>
        /// Guarded by Started, so calling this twice, or before any read, does nothing.
        /// </summary>
        public void ShutDownLocationWatch()
        {
            if(_locationWatcher.Started)
                _locationWatcher.Stop();
        }

        /// <summary>
        /// Picks one of three server queries. With a non-default stored region it sends that code.
        /// Otherwise it sends coordinates when a location read was made and succeeded, or calls
        /// DetectRegion with no arguments.
        /// </summary>
        public async Task<bool> AutoDetectRegion()
        {
            BaseServiceResponse<DetectRegionResult> response;
            if (Settings.RegionEntry != null && Settings.RegionEntry.Code != CommonConsts.DefaultRegion)
            {
                response = await _profileContentProvider.DetectRegion(Settings.RegionEntry.Code);
            }
            else
            {
                GetCoordinatesResult coordinates = null;
                // The location read is skipped when the user discarded the permission or
                // Settings.UserDbRegion already has a value, and either case leads to the
                // no-argument query.
                if (!Settings.LocationPermissionDiscarded && !Settings.UserDbRegion.HasValue())
                    coordinates = await GetCoordinatesOnce();

                if (coordinates == null || coordinates.WasError)
                {
                    response = await _profileContentProvider.DetectRegion();
                }
                else
                {
                    response = await _profileContentProvider.DetectRegion(latitude: coordinates.Latitude, longitude: coordinates.Longitude);
                }
            }

            // NeedToDetectRegion is cleared before the server save. It therefore stays cleared
            // even when that save fails and false is returned, while RegionEntry and
            // IsRegionAutodetected keep their old values.
            if (!response.HasError && response.Data != null)
            {
                ReportMetrica(MetrikaEvents.RegiobGetUserMethod, MetrikaEvents.Params.MethodParam, response.Data.DetectedBy);
                Settings.NeedToDetectRegion = false;
                
                // Only a region whose DetectedBy is not "db" is saved back to the profile. Local
                // settings change only after that save succeeds.
                if (response.Data.DetectedBy != "db")
                {
                    var updateRegionResult = await _profileContentProvider.SaveUserRegion(response.Data.Code);
                    if(updateRegionResult.HasError)
                    {
                        return false;
                    }
                }

                Settings.RegionEntry = response.Data;
                Settings.IsRegionAutodetected = true;

                ReportMetricaRegion(response.Data);

                return true;
            }
            // Error code "204" clears the stored region, which makes IsRegionDefined false and
            // sends the next call down the location path. Other errors leave the stored region as
            // it was.
            if (response.Error.Code == "204")
                Settings.RegionEntry = null;
            return false;
        }

        /// <summary>
        /// The parameter name is the last entry of Codes plus the first segment of Path split on
        /// either slash. For example, Codes ending in "A1" with Path "P/Q" give "A1 P". Codes must
        /// be non-empty, because Last throws otherwise, and Path must be non-null.
        /// </summary>
        private void ReportMetricaRegion(RegionEntry region)
        {
            ReportMetrica(MetrikaEvents.RegionUserSetting, $"{region.Codes.Last()} {region.Path.Split('/','\\')[0]}", $"{region.Code} {region.Name}");
        }

        /// <summary>
        /// Sends one event carrying a single key/value parameter.
        /// </summary>
        private void ReportMetrica(string eventName, string param, string value)
        {
            _metrica.ReportEvent(
                eventName,
                new MetricaParameter()
                {
                    Parameters =
                    {
                        {param, value}
                    }
                });
        }
    }
}
