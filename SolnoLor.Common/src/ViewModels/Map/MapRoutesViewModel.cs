/*
 * Tracks the user's current position for drawing a route to a destination passed in as latitude
 * and longitude strings. On activation it checks location permissions through a helper and passes
 * StartLocationWatcher as the callback; the watcher runs with coarse accuracy and is stopped after
 * the first fix or error. The MyCoordinates setter holds back a changed position for 2 seconds and
 * publishes it only then, so a newer value arriving in between replaces the pending one.
 * Deactivation always stops the watcher.
 */
using System;
using MvvmCross.Plugins.Location;
using SolnoLor.Common.ViewModels.Base;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Entities.Base;

namespace SolnoLor.Common.ViewModels.Map
{
    public class MapRoutesViewModel : BusyCapableViewModel
    {
        private IMvxLocationWatcher _locationWatcher;
        private MvxCoordinates _myCoordinates;
        private Timer _mapLocationChangedDelayTimer;
        private MvxCoordinates _destinationCoords;
        private double _lastZoom;
        private bool _isDriving = true;

        public MapRoutesViewModel(IMvxLocationWatcher locationWatcher)
        {
            _locationWatcher = locationWatcher;
        }

        /// <summary>
        /// Both strings go through Double.Parse, so a value it cannot parse throws here.
        /// </summary>
        public void Init(string lat, string lng)
        {
            _destinationCoords = new MvxCoordinates()
            {
                Latitude = Double.Parse(lat),
                Longitude = Double.Parse(lng)
            };
        }

        public override async void Activated()
        {
            base.Activated();

            try
            {
                // Any exception from the permission check is logged and swallowed, since an async
                // void method has no caller to observe it.
                await PermissionsCheckHelper.GetInstance().CheckLocationPermissions(this, StartLocationWatcher, true);
            }
            catch (Exception ex)
            {
                MvxTrace.Error(ex.Message);
            }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            DataLoaded();
        }

        public override void Deactivated()
        {
            _locationWatcher.Stop();

            base.Deactivated();
        }

        public bool IsDriving
        {
            get
            {
                return _isDriving;
            }
            set
            {
                _isDriving = value;
                RaisePropertyChanged(() => IsDriving);
            }
        }

        public MvxCoordinates DestinationCoords => _destinationCoords;

        public MvxCoordinates MyCoordinates
        {
            get
            {
                return _myCoordinates;
            }
            set
            {
                // Values are compared with the last published position, not the pending one.
                // Example: A set at 0 s and B at 1 s cancels A's timer, and B is published at
                // about 3 s.
                if (!CheckMvxCoordsEquals(_myCoordinates, value))
                {
                    _mapLocationChangedDelayTimer?.Cancel();
                    _mapLocationChangedDelayTimer = new Timer(async obj =>
                    {
                        // The callback cancels and clears its own timer before publishing, so each
                        // timer publishes at most once.
                        _mapLocationChangedDelayTimer?.Cancel();
                        _mapLocationChangedDelayTimer = null;

                        _myCoordinates = value;
                        RaisePropertyChanged(() => MyCoordinates);
                    }, null, 2000, 2000, false);
                }
            }
        }

        /// <summary>
        /// Null-conditional access makes two null coordinates equal, while a null against a
        /// non-null one compares as unequal, so the first real fix always counts as a change.
        /// </summary>
        private bool CheckMvxCoordsEquals(MvxCoordinates coords, MvxCoordinates other)
        {
            if (coords?.Latitude == other?.Latitude && coords?.Longitude == other?.Longitude)
            {
                return true;
            }
            return false;
        }

        public void StartLocationWatcher()
        {
            var option = new MvxLocationOptions
            {
                Accuracy = MvxLocationAccuracy.Coarse,
                MovementThresholdInM = 20,
                TimeBetweenUpdates = TimeSpan.FromMinutes(1)
            };

            // If the watcher is already running, its current location is used at once instead of
            // starting it again.
            if (!_locationWatcher.Started)
            {
                _locationWatcher.Start(
                    option,
                    OnLocationManagerStart,
                    OnLocationRetrieveError);
            }
            else
            {
                OnLocationManagerStart(_locationWatcher.CurrentLocation);
            }
        }

        private void OnLocationManagerStart(MvxGeoLocation coordinates)
        {
            // A missing location is treated as the PositionUnavailable error.
            if (coordinates == null)
            {
                OnLocationRetrieveError(new MvxLocationError(MvxLocationErrorCode.PositionUnavailable));
                return;
            }

            // Stopping after one fix means the position is taken once per activation, not followed
            // continuously.
            if (_locationWatcher.Started)
            {
                _locationWatcher.Stop();
            }

            MyCoordinates = coordinates.Coordinates;
        }

        private void OnLocationRetrieveError(MvxLocationError e)
        {
            // Only a timeout is shown to the user; other error codes are silent, but every error
            // stops the watcher.
            switch (e.Code)
            {
                case MvxLocationErrorCode.Timeout:
                    OnError("Не получается определить ваше текущее положение.");
                    break;
            }

            if (_locationWatcher.Started)
            {
                _locationWatcher.Stop();
            }
        }
    }
}
