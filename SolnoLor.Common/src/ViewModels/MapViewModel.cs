/*
 * Backs a map screen that shows service centers around the user's position. Activation checks host
 * reachability and starts the location watcher. The first fix, or location error, stops the
 * watcher and sets MyCoordinates, and a center list cached in ICommonObjectsService may be shown
 * again. Each new LocationSpan from the view triggers LoadCentres. It queries the content provider
 * for that span's bounding box, cancels any earlier request, computes distances on a background
 * task and merges the results into ServiceCenters. The coordinates and the merged list are then
 * saved back to the common objects service for the next visit.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Location;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Map;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Entities;

// ReSharper disable once CheckNamespace
namespace SolnoLor.Common.ViewModels
{
	public class MapViewModel : BusyCapableViewModel, IServiceCentersViewModel, IReloadableOnEnterForeground
	{
		#region Fields

		private readonly IMvxLocationWatcher _locationWatcher;
		private readonly IMapContentProvider _mapContentProvider;
		private readonly ICommonObjectsService _commonObjectsService;
		/// <summary>
		/// Fallback returned by MyCoordinates until a real fix is assigned.
		/// </summary>
		private readonly MvxCoordinates _defaultCoordinates = new MvxCoordinates { Latitude = 55.757, Longitude = 37.6200 };
		private ServiceCenter _selectedCenter;
		private MvxCommand<ServiceCenter> _showCentreInfoCommand;
		private MvxCommand _showRouteCommand;
		private MvxCommand _settingsCommand;
		private MvxCommand _menuCommand;
		/// <summary>
		/// True while a provider request started by LoadCentres is awaiting its response.
		/// </summary>
		private bool _serviceCentersLoadingStarted;
		private LocationSpan _locationSpan;
		private PersonalDataDecor _personalData;

		#endregion Fields

		#region Properties

		private ObservableCollection<ServiceCenter> _serviceCenters = new ObservableCollection<ServiceCenter>();								// Коллекция ОУ
		/// <summary>
		/// A span is appended after each load whose response passes CheckServiceResponse; nothing
		/// in this class removes entries.
		/// </summary>
		private List<LocationSpan> _loadedLocationSpans = new List<LocationSpan>(); // загруженные области поиска
		/// <summary>
		/// Increasing counter stamped onto every received center as DynamicId, so FormServicesList
		/// can drop the oldest-received centers first.
		/// </summary>
		private int _dynamicId;

		#region Visibility parameters

		private bool _isCentreInfoVisible;

		private bool _isInfomatsVisibile;

		private bool _isRouteVisible;

		#endregion Visibility parameters


		#endregion Properties

		public MapViewModel(IMvxLocationWatcher locationWatcher, IMapContentProvider mapContentProvider, ICommonObjectsService commonObjectsService)
		{
			_mapContentProvider = mapContentProvider;
			_locationWatcher = locationWatcher;
			_commonObjectsService = commonObjectsService;

			// Personal data is read once from the common objects service and wrapped at
			// construction.
			_personalData = new PersonalDataDecor(_commonObjectsService.GetObject<PersonalData>());
		}

		public MvxCoordinates CertainServiceCenterCoords { get; private set; }

		public MvxCoordinates GeocodeTargetCoords { get; set; }

		public EventHandler LocationUnavailable { get; set; }

		public ICommand MenuCommand
		{
			get { return _menuCommand = _menuCommand ?? new MvxCommand(DoMenuCommand); }
		}

		public PersonalDataDecor PersonalData
		{
			get
			{
				return _personalData;
			}
			private set
			{
				_personalData = value;
				RaisePropertyChanged(() => PersonalData);
			}
		}

		public bool IsLogined
		{
			get { return Settings.IsUserAuthorizedOnDevice; }
		}

		private bool _isServiceCentresVisible = true;
		public bool IsServiceCentresVisible
		{
			get
			{
				return _isServiceCentresVisible;
			}
			set
			{
				_isServiceCentresVisible = value;
				RaisePropertyChanged(() => IsServiceCentresVisible);
			}
		}

		public bool IsInfomatsVisible
		{
			get
			{
				return _isInfomatsVisibile;
			}
			set
			{
				_isInfomatsVisibile = value;
				RaisePropertyChanged(() => IsInfomatsVisible);
			}
		}

		public ICommand ShowCentreInfoCommand
		{
			get { return _showCentreInfoCommand = _showCentreInfoCommand ?? new MvxCommand<ServiceCenter>(DoShowCentreInfoCommand); }
		}

		public bool IsCentreInfoVisible
		{
			get { return _isCentreInfoVisible; }
			set
			{
				_isCentreInfoVisible = value;
				RaisePropertyChanged(() => IsCentreInfoVisible);
			}
		}

		public ICommand ShowRouteCommand
		{
			get { return _showRouteCommand = _showRouteCommand ?? new MvxCommand(DoShowRouteCommand); }
		}

		public bool IsRouteVisible
		{
			get { return _isRouteVisible; }
			set
			{
				_isRouteVisible = value;
				RaisePropertyChanged(() => IsRouteVisible);
			}
		}

		public override string PageTitle
		{
			get { return StringResources.OnMap.ToUpper(); }
		}

		protected MvxCoordinates _myCoordinates;

		public MvxCoordinates MyCoordinates
		{
			// Before any fix, _myCoordinates is null and the getter returns the
			// _defaultCoordinates instance.
			get { return _myCoordinates ?? _defaultCoordinates; }
			set
			{
				_myCoordinates = value;
				RaisePropertyChanged(() => MyCoordinates);

				// Listeners run after the property change is raised, so they see the new value.
				if (CoordinatesChanged != null)
					CoordinatesChanged();
			}
		}

		public bool IsDefaultCoordinates
		{
			// True while no fix has been set, because the getter then returns the
			// _defaultCoordinates instance itself.
			get { return MyCoordinates == _defaultCoordinates; }
		}

		private readonly object _loadnigSetLock = new object();

		public bool ServiceCentersLoadingStarted
		{
			get
			{
				return _serviceCentersLoadingStarted;
			}
			set
			{
				lock (_loadnigSetLock)
				{
					_serviceCentersLoadingStarted = value;
				}
			}
		}

		public bool OpenSettings { get; set; }

		#region Actions

		public Action CoordinatesChanged;

		public Action ServiceCentresLoaded;

		#endregion Actions

		private CancellationTokenSource _loadCentersCTS;

		/// <summary>
		/// Returning to the foreground reruns the whole activation sequence, including the
		/// reachability check and location start.
		/// </summary>
		public void ReloadableOnEnterForeground()
		{
			Activated();
		}

		public ObservableCollection<ServiceCenter> ServiceCenters
		{
			get
			{
				return _serviceCenters;
			}
			set
			{
				_serviceCenters = value;
				RaisePropertyChanged(() => ServiceCenters);
			}
		}

		public ServiceCenter SelectedCenter
		{
			get
			{
				return _selectedCenter;
			}
			set
			{
				_selectedCenter = value;
				RaisePropertyChanged(() => SelectedCenter);
			}
		}

		public void Init(bool hasCoords, double lon, double lat, bool geocodeQuery)
		{
			// One lat/lon pair feeds both targets; each flag decides independently whether its
			// property is set, so both can hold the same point.
			CertainServiceCenterCoords = hasCoords ? new MvxCoordinates { Latitude = lat, Longitude = lon } : null;
			GeocodeTargetCoords = geocodeQuery ? new MvxCoordinates { Latitude = lat, Longitude = lon } : null;
		}

		private void DoMenuCommand()
		{
			ShowViewModel<RootViewModel>();
		}

		private void DoShowRouteCommand()
		{
			IsCentreInfoVisible = false;
			IsRouteVisible = true;
		}

		/// <summary>
		/// A null center is ignored; otherwise the route panel is hidden so only the info panel is
		/// visible.
		/// </summary>
		private void DoShowCentreInfoCommand(ServiceCenter serviceCenter)
		{

			if (serviceCenter != null)
			{
				SelectedCenter = serviceCenter;
				IsRouteVisible = false;
				IsCentreInfoVisible = true;
			}
		}

		#region Tracking

		/// <summary>
		/// Activated reports the map event itself, together with the authorization flag.
		/// </summary>
		protected override bool AutoReportToMetricaOnActivated
		{
			get { return false; }
		}

		public LocationSpan LocationSpan
		{
			get
			{
				return _locationSpan;
			}
			set
			{
				// Reassigning the same span does nothing; any other value starts LoadCentres
				// without awaiting it.
				if (_locationSpan == value)
				{
					return;
				}

				_locationSpan = value;
				LoadCentres(false);
			}
		}

		public override async void Activated()
		{
			ReportMetricaEvent(MetrikaEvents.Map, Settings.IsUserAuthorizedOnDevice);

			// Activated is passed as the callback to the reachability check; the base activation
			// and location start run only when the check returns true.
			if (CheckHostReachability(Activated))
			{
				base.Activated();

				try
				{
					// Any exception from starting the watcher is logged and surfaced through
					// LocationUnavailable.
					StartLocationWatcher();
				}
				catch (Exception e)
				{
					{
						MvxTrace.Error(e.Message);
						ShowOnLocationManagerError();
					}
				}
			}
		}

		#endregion Tracking

		#region LocationManager

		public void StartLocationWatcher()
		{
			// Coarse accuracy, a 20 m movement threshold and one-minute updates; the watcher is
			// stopped after the first callback anyway.
			var locationOptions = new MvxLocationOptions
			{
				Accuracy = MvxLocationAccuracy.Coarse,
				MovementThresholdInM = 20,
				TimeBetweenUpdates = TimeSpan.FromMinutes(1)
			};

			// An already running watcher is not restarted; its current location is fed straight
			// into the same handler.
			if (!_locationWatcher.Started)
			{
				_locationWatcher.Start(locationOptions, OnLocationManagerStart, OnLocationRetrieveError);
			}
			else
			{
				OnLocationManagerStart(_locationWatcher.CurrentLocation);
			}
		}

		private void ShowOnLocationManagerError()
		{
			if (LocationUnavailable != null)
				LocationUnavailable(this, null);
		}

		private void OnLocationRetrieveError(MvxLocationError e)
		{
			// A timeout produces an error message through OnError; every other error code raises
			// LocationUnavailable.
			switch (e.Code)
			{
				case MvxLocationErrorCode.Timeout:
					OnError("Не получается определить ваше текущее положение.", null, "", null);
					break;
				default:
					ShowOnLocationManagerError();
					break;
			}

			// Stopping after an error means no further fixes arrive until the watcher is started
			// again.
			if (_locationWatcher.Started)
			{
				_locationWatcher.Stop();
			}
		}

		private void OnErrorClose()
		{
			RaisePropertyChanged(() => OpenSettings);
		}

		#endregion LocationManager

		#region Loading

		protected override async void DoRefreshCommand()
		{
			await LoadCentres(true);
		}

		private void OnLocationManagerStart(MvxGeoLocation coordinates)
		{
			// A null location is reported as PositionUnavailable;
			// SetMyCoordinatesAndLoadCentersIfNeeded then returns at once for it.
			if (coordinates == null)
			{
				OnLocationRetrieveError(new MvxLocationError(MvxLocationErrorCode.PositionUnavailable));
			}

			if (_locationWatcher.Started)
			{
				_locationWatcher.Stop();
			}

			SetMyCoordinatesAndLoadCentersIfNeeded(coordinates);
		}

		private async void SetMyCoordinatesAndLoadCentersIfNeeded(MvxGeoLocation coords)
		{
			if (coords == null)
			{
				return;
			}

			bool loadCenters = false;

			// Coordinates and center list saved by a previous successful LoadCentres.
			var currentLocation = Mvx.Resolve<ICommonObjectsService>().GetObject<MvxCoordinates>();
			var centers = Mvx.Resolve<ICommonObjectsService>().GetObject<ObservableCollection<ServiceCenter>>();

			// если ранее были загружены центры, то проверить расстояние
			if ((centers == null) || (!centers.Any()))
				loadCenters = true;
			else if (currentLocation != null && currentLocation.Latitude >= double.Epsilon && currentLocation.Longitude >= double.Epsilon && coords.Coordinates.Latitude >= double.Epsilon &&
				coords.Coordinates.Longitude >= double.Epsilon && MapCoordinatesHelper.DistanceInMetres(currentLocation.Latitude, currentLocation.Longitude, coords.Coordinates.Latitude, coords.Coordinates.Longitude) > 3000)
				loadCenters = true;

			// If no centers were cached, loadCenters is true. It is also true when both the stored
			// point and the new fix have positive coordinates more than 3000 m apart, e.g. 3500 m.
			MyCoordinates = coords.Coordinates;

			// When loadCenters is true, only MyCoordinates changes and ServiceCenters keeps its
			// current contents.
			if (loadCenters)
			{
				return;
			}

			// иначе просто отобразить
			ServiceCenters = centers;
			if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.WP || Mvx.Resolve<ITargetPlatform>().Platform == Platform.WP)
			{
				if (ServiceCentresLoaded != null)
					ServiceCentresLoaded();
			}
		}

		private async Task LoadCentres(bool isRefresh)
		{
			try
			{
				// The indicator appears only when no centers are displayed, so reloads over
				// existing markers stay silent.
				if (_serviceCenters == null || _serviceCenters.Count == 0)
					ShowIndicator();

				// LoadCentres itself is the callback handed to the reachability check; nothing is
				// requested when the check returns false.
				if (CheckHostReachability(() => LoadCentres(isRefresh)))
				{
					// A request still in flight is cancelled. Its await then throws
					// OperationCanceledException, which the catch below handles by hiding the
					// indicator.
					if (_loadCentersCTS != null)
					{
						CancellationToken cancelToken = _loadCentersCTS.Token;

						if (cancelToken.CanBeCanceled)
						{
							_loadCentersCTS.Cancel();
							MvxTrace.Trace(MvxTraceLevel.Diagnostic, "Loading centers cancelled");
						}
					}

					_loadCentersCTS = new CancellationTokenSource();

					_serviceCentersLoadingStarted = true;

					// Sends the span's center, then its south-west and north-east corners as
					// floats. For Longitude 37.6 with LongitudeDelta 0.2, the west edge is 37.5
					// and the east edge 37.7.
					var centersListResponse = await _mapContentProvider.ListByLocationSpanAsync(
										Convert.ToSingle(_locationSpan.Longitude),
										Convert.ToSingle(_locationSpan.Latitude),
										Convert.ToSingle(_locationSpan.Longitude - (_locationSpan.LongitudeDelta / 2)),
										Convert.ToSingle(_locationSpan.Latitude - (_locationSpan.LatitudeDelta / 2)),
										Convert.ToSingle(_locationSpan.Longitude + (_locationSpan.LongitudeDelta / 2)),
										Convert.ToSingle(_locationSpan.Latitude + (_locationSpan.LatitudeDelta / 2)),
										ServiceCenterType.UserCentre,
										_loadCentersCTS.Token);
					
					_serviceCentersLoadingStarted = false;

					if (CheckServiceResponse(centersListResponse))
					{
						_loadedLocationSpans.Add(_locationSpan);

						//сохранённые координаты в моб. на фонле. сохраняются для возврата на карту, чтоб отображать актуальные
						var currentLongitude = MyCoordinates.Longitude;
						var currentLatitude = MyCoordinates.Latitude;
						// Stored so the next fix can be compared against this position in
						// SetMyCoordinatesAndLoadCentersIfNeeded.
						Mvx.Resolve<ICommonObjectsService>().SetObject(MyCoordinates);

						var centers = centersListResponse.Data.Elements;
						// Distances are measured from the position captured before the awaits,
						// even if MyCoordinates changes meanwhile.
						await FillDistanceBetweenCenters(centers, currentLatitude, currentLongitude);
 
						// On WP the list is rebuilt through the main-thread dispatcher; on other
						// platforms it is rebuilt directly on the current context.
						if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.WP)
						{
                            Dispatcher.RequestMainThreadAction(() => FormServicesList(centersListResponse.Data), true);
						}
						else
						{
							FormServicesList(centersListResponse.Data);
						}

						Mvx.Resolve<ICommonObjectsService>().SetObject(ServiceCenters);
					}

					_loadCentersCTS = null;
				}

				HideIndicator();
			}
			catch (OperationCanceledException)
			{
				HideIndicator();
			}
		}

		private async Task FillDistanceBetweenCenters(IList<ServiceCenter> serviceCenters, double centerLat, double centerLng, CancellationToken cancellationToken = default(CancellationToken))
		{
			// The loop runs as a separate task; each center gets its distance in metres from the
			// given point, using its address coordinates.
			await Task.Factory.StartNew(() =>
			{
				foreach (var center in serviceCenters)
				{
					center.DistanceToCurrentLocation = MapCoordinatesHelper.DistanceInMetres(centerLat, centerLng, center.Address.Lat, center.Address.Lng);
				}
			});
		}

		private void FormServicesList(ServiceCenterResponse serviceCenters)
		{
			try
			{
				// Example: with _dynamicId at 40, ten received centers get ids 41 to 50, so later
				// batches always carry higher ids.
				var newSCs = serviceCenters.Elements.ToList();
				foreach (var sc in newSCs)
				{
					sc.DynamicId = ++_dynamicId;
				}

				// Existing centers are merged in, and entries sharing an Oid are reduced to one.
				newSCs.AddRange(_serviceCenters);
				newSCs = LinqExt.DistinctBy(newSCs, center => center.Oid).ToList();

				// Above 150 entries, the 20 with the smallest DynamicId are dropped, e.g. 160
				// shrinks to 140.
				if (newSCs.Count > 150)
				{
					newSCs = newSCs.OrderBy(arg => arg.DynamicId).ToList();
					newSCs.RemoveRange(0, 20);
				}

				// The final list is ordered nearest first by DistanceToCurrentLocation.
				newSCs = newSCs.OrderBy(arg => arg.DistanceToCurrentLocation).ToList();

				ServiceCenters = newSCs.ToObservableCollection();

				if (ServiceCentresLoaded != null)
					ServiceCentresLoaded();
				RaisePropertyChanged(() => ServiceCenters);
			}
			catch (Exception e)
			{
				// On any exception the error is logged with its stack trace and ServiceCenters
				// keeps its previous contents.
				Mvx.Error("{0}\n{1}".F(e.Message, e.StackTrace));
			}
		}

		#endregion Loading

		public override void Deactivated()
		{
			base.Deactivated();

			// The watcher is stopped on deactivation only on Desktop; elsewhere it stops itself
			// after the first fix or error.
			if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.Desktop && _locationWatcher != null)
			{
				_locationWatcher.Stop();
			}
		}
	}
}
