/*
 * Edits one profile address of a given type: the user types free text, the text is turned into
 * suggestions after a short pause, and a picked suggestion is normalized into structured fields.
 * Init stores the navigation parameters. Activated then builds the starting address, either from
 * serialized JSON on the Geps path or from the cached or fetched address list, and keeps a deep
 * copy as the baseline for CanSave. Typing into SearchText restarts a one-second timer whose tick
 * calls Search, while picking a suggestion runs DoSelectEntryCommand, which calls LoadInfo under a
 * semaphore to fill NewAddress. Saving either publishes the address back to the Geps caller, or
 * refetches the list for a fresh ETag and writes it through the profile provider.
 */
namespace SolnoLor.Common.ViewModels.Profile
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using System.Windows.Input;
	using Entities.DecoratedEntities;
	using SolnoLor.Entities.Extensions;
	using Extensions;
	using MvvmCross.Plugins.Messenger;
	using MvvmCross.Platform;
	using MvvmCross.Platform.Platform;
	using Helpers;
	using Newtonsoft.Json;
	using SolnoLor.Utilities;
	using MvvmCross.Core.ViewModels;
	using SolnoLor.ContentProviders;
	using SolnoLor.ContentProviders.Face;
	using SolnoLor.Common.Messages;
	using SolnoLor.Common.Services;
	using SolnoLor.Entities.Geps;
	using SolnoLor.Entities.Kladr;
	using SolnoLor.Entities.Profile;
	using SolnoLor.Utilities.TargetPlatform;
	using System.Threading;
	using Address = SolnoLor.Entities.Kladr.Address;

	public class AddressEditViewModel
		: BaseProfileDataViewModel
	{
		#region fields

		/// <summary>
		/// Threshold on the normalized WeltelinLevel: Search reports a complete normalization
		/// metric for any level at or above this value.
		/// </summary>
		private const int _HOUSE_WELTELIN_LEVEL = 8;
		private readonly IKladrContentProvider _kladrContentProvider;
		private readonly IMvxMessenger _messenger;
		private AddressType _addressType;
		private ICommand _selectEntryCommand;
		private ICommand _goToManualAddressCommand;
		/// <summary>
		/// WELTELIN levels used to build the address string, in display order.
		/// </summary>
		private readonly List<int> _addressStringComponentsLevels = new List<int>()
		{
			1, 3, 4, 5, 6, 65, 7, 9, 90, 91, 11, 14, 12, 13
		};
		private ICommand _cancelCommand;
		/// <summary>
		/// Holds the address list from the cache or from GetAddresses; after a successful save it
		/// is replaced by the refetched list with the saved element swapped in.
		/// </summary>
		private Addresses _tempAddresses;
		/// <summary>
		/// Holds the most recent suggestion tapped; DoSelectEntryCommand compares against it after
		/// waiting on the semaphore, so in a burst of taps only the latest one is processed.
		/// </summary>
		private Address _lastEntry;
		/// <summary>
		/// Baseline taken at activation; CanSave compares NewAddress against it, so an unchanged
		/// address cannot be saved.
		/// </summary>
		private DaDataAddressDecor _initialAddress;
		private DaDataAddressDecor _newAddress;
		/// <summary>
		/// Holds the last successful LoadInfo normalization, which HintUnfocused reads.
		/// </summary>
		private DaDataDetails _currentDaDataDetails;
		/// <summary>
		/// Holds the last suggestion response, which Items and HintFocused read; null means no
		/// suggestions are shown.
		/// </summary>
		private DaDataSuggestionsResponse _suggestionResponse;
		private MvxSubscriptionToken _updateAddressStringToken;
		/// <summary>
		/// Limits the body of DoSelectEntryCommand to one caller at a time.
		/// </summary>
		private SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
		private PersonalDataDecor _personalData;
		private Extensions.Timer _searchDelayTimer;
		private string _searchString;
		private bool _canGoToManualAddress;
		private bool _isAddresSearchFinished;
		private bool _isFromGeps;
		/// <summary>
		/// True when Init got no serialized address, so the Geps caller is told this is a new
		/// address rather than an edit.
		/// </summary>
		private bool _isNewGepsAddress;
		private string _parentETag;
		private string _serializedAddress;
		private string _tempGuid;
		/// <summary>
		/// Set when the text came from a picked suggestion. It suppresses the free-typing metrics
		/// in Search and enables the suggestion metric on save, and it is cleared when SearchText
		/// becomes blank.
		/// </summary>
		private bool _usedSuggestion;
		/// <summary>
		/// Holds the flat flag from the last update message; while it is set, Activated applies it
		/// over the loaded address.
		/// </summary>
		private bool? _forceNoFlat;

		#endregion

		#region properties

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

		/// <summary>
		/// Cancels the timer so it acts once despite its 1000 ms period, then searches the current
		/// text.
		/// </summary>
		private async void OnTimerTick(object obj)
		{
			if (_searchDelayTimer != null)
				_searchDelayTimer.Cancel();

			Search(_searchString);
		}

		public bool IsRegistrationAddress
		{
			get
			{
				return _addressType == AddressType.AddressOfRegistration;
			}
		}

		public ICommand CancelCommand
		{
			get
			{
				return _cancelCommand = _cancelCommand ?? new MvxCommand(DoCancelCommand);
			}
		}

		public bool CanSave
		{
			get
			{
				// Example: house found and search finished, but Flat is empty and HasNoFlat is
				// false, so the result is false until a flat is entered or "no flat" is chosen.
				return IsAddresSearchFinished && _newAddress != null && !NewAddress.CompareByTrackChangesAttribute(_initialAddress) &&
					(
						!string.IsNullOrEmpty(_newAddress.Flat) || _newAddress.HasNoFlat
					);
			}
		}

		public bool IsAddresSearchFinished
		{
			get
			{
				return _isAddresSearchFinished;
			}
			set
			{
				if (_isAddresSearchFinished == value)
					return;

				_isAddresSearchFinished = value;
				RaisePropertyChanged(() => IsAddresSearchFinished);
				RaisePropertyChanged(() => CanSave);
			}
		}

		public AddressType AddressType
		{
			get
			{
				return _addressType;
			}
		}

		public bool HasNoFlat
		{
			get
			{
				return _newAddress != null && _newAddress.HasNoFlat;
			}
			set
			{
				if (_newAddress != null)
					_newAddress.HasNoFlat = value;

				// CanSave depends on HasNoFlat, so bound save controls are refreshed too.
				RaisePropertyChanged(() => CanSave);
				RaisePropertyChanged(() => HasNoFlat);
			}
		}

		public string ZipCode
		{
			get
			{
				if (_newAddress == null)
					return string.Empty;

				return _newAddress.ZipCode;
			}
		}

		public bool ShowNoFlatSelector
		{
			get
			{
				return _newAddress != null && string.IsNullOrWhiteSpace(_newAddress.Flat);
			}
		}

		public string SearchText
		{
			get
			{
				return _searchString;
			}
			set
			{
				// Blank text resets the suggestion flag, so later typing counts as free input for
				// metrics.
				if (string.IsNullOrWhiteSpace(value))
					_usedSuggestion = false;

				if (_searchString != value)
				{
					_searchString = value ?? string.Empty;
					// Example: "ab" schedules nothing and cancels any pending timer, while "abc"
					// replaces any pending timer with a new 1000 ms delay, so only a pause after
					// the last keystroke triggers Search.
					if (_searchString.Length >= 3)
					{
						if (_searchDelayTimer != null)
							_searchDelayTimer.Cancel();

						_searchDelayTimer = new Extensions.Timer(OnTimerTick, null, 1000, 1000, false);
					}
					else
					{
						// Suggestions are cleared only once a timer has existed, that is, after at
						// least one search was scheduled.
						if (_searchDelayTimer != null)
						{
							_searchDelayTimer.Cancel();

							_suggestionResponse = null;
							RaisePropertyChanged(() => Items);
							RaisePropertyChanged(() => HintFocused);
						}
					}

					// The echo is skipped on iOS and iPad; the message handler in ViewLoaded
					// raises it explicitly for those platforms.
					if (Mvx.Resolve<ITargetPlatform>().Platform != Platform.iOS &&
						Mvx.Resolve<ITargetPlatform>().Platform != Platform.Ipad)
					{
						RaisePropertyChanged(() => SearchText);
					}

					// Any text change clears the finished state and so disables save, until
					// LoadInfo finds a house or Init sets it again.
					IsAddresSearchFinished = false;
				}
			}
		}

		public List<Address> Items
		{
			get
			{
				return _suggestionResponse?.Addresses?.Addresses;
			}
		}

		public string HintFocused
		{
			get
			{
				// Before any response arrives, the same hint as quality code 6 is shown.
				if (_suggestionResponse == null)
				{
					return StringResources.AddressEdit_Hint_6;
				}

				var suggestionDetails = _suggestionResponse.Norimalized;

				if (suggestionDetails != null && suggestionDetails.DadataQcComplete != null)
				{
					switch (_suggestionResponse.Norimalized.DadataQcComplete)
					{
						case 1:
							return StringResources.AddressEdit_Hint_1;
						case 2:
							return StringResources.AddressEdit_Hint_2;
						case 3:
							return StringResources.AddressEdit_Hint_3;
						case 4:
							return StringResources.AddressEdit_Hint_4;
						case 5:
							return StringResources.AddressEdit_Hint_5;
						case 6:
							return StringResources.AddressEdit_Hint_6;
						case 7:
							return StringResources.AddressEdit_Hint_7;
						default:
							return string.Empty;
					}
				}

				return string.Empty;
			}
		}

		public string HintUnfocused
		{
			get
			{
				// A hint appears only when normalized elements exist. Codes 1–7 map to fixed
				// messages, and any other code falls through to a zip code check, which reads
				// NewAddress.
				if (_currentDaDataDetails?.Address?.Elements != null)
				{
					switch (_currentDaDataDetails.DadataQcComplete)
					{
						case 1:
							return "Укажите регион";
						case 2:
							return "Проверьте правильность названия города или населенного пункта";
						case 3:
							return "Проверьте правильность названия улицы";
						case 4:
							return "Проверьте правильность дома";
						case 5:
							return "Укажите квартиру/помещение";
						case 6:
							return "Проверьте правильность адреса";
						case 7:
							return "Укажите адрес на территории РФ, использование ";
						default:
							if (!NewAddress.ZipCode.HasValue())
								return "Укажите индекс";
							break;
					}
				}
				return string.Empty;
			}
		}

		public ICommand SelectEntryCommand
		{
			get
			{
				return _selectEntryCommand = _selectEntryCommand ?? new MvxCommand<Address>(DoSelectEntryCommand);
			}
		}

		public ICommand GoToManualAddressCommand
		{
			get
			{
				return _goToManualAddressCommand = _goToManualAddressCommand ?? new MvxCommand(DoGoToManualAddressCommand);
			}
		}

		public bool CanGoToManualAddress
		{
			get { return _canGoToManualAddress; }
			set
			{
				_canGoToManualAddress = value;
				RaisePropertyChanged(() => CanGoToManualAddress);
			}
		}

		public DaDataAddressDecor NewAddress
		{
			get { return _newAddress; }
			set
			{
				_newAddress = value;
				RaisePropertyChanged(() => NewAddress);
			}
		}

		public override string PageTitle
		{
			get
			{
				switch (_addressType)
				{
					case AddressType.Additional:
						return StringResources.MailSettings_AdditionalAddresses;
					case AddressType.AddressOfRegistration:
						return StringResources.PrivateDataRegisterAddress;
					case AddressType.AddressOfLiving:
						return StringResources.PrivateDataResidenceAddress;
					default:
						return StringResources.PrivateDataRegisterAddress;
				}
			}
		}

		#endregion

		#region ctors

		public AddressEditViewModel(IKladrContentProvider kladrContentProvider, IProfileContentProvider profileContentProvider, ICommonObjectsService commonObjectsService, IMvxMessenger messenger)
			: base(profileContentProvider, commonObjectsService)
		{
			_kladrContentProvider = kladrContentProvider;
			_messenger = messenger;
			_personalData = new PersonalDataDecor(commonObjectsService.GetObject<SolnoLor.Entities.PersonalData>());
		}

		#endregion

		#region methods

		public void Init(bool trusted, AddressType addressType, string addressString, bool isFromGeps, string serializedAddress,
			string tempGuid)
		{
			_addressType = addressType;
			_searchString = addressString;
			// Non-empty starting text counts as a finished search, so an address that already
			// exists can be saved without searching again.
			_isAddresSearchFinished = !string.IsNullOrEmpty(addressString);

			_isFromGeps = isFromGeps;
			_isNewGepsAddress = !serializedAddress.HasValue();
			_serializedAddress = serializedAddress;
			_tempGuid = tempGuid;
		}

		public override async void Activated()
		{
			try
			{
				base.Activated();

				// The Geps path neither reads the profile address list nor sets _parentETag.
				if (_isFromGeps)
				{
					if (_isNewGepsAddress)
					{
						_initialAddress = new DaDataAddressDecor(new GosMailAddress());
					}
					else
					{
						var entity = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<SolnoLor.Entities.Profile.Address>(_serializedAddress);
						_initialAddress = new DaDataAddressDecor(entity);
					}

					// NewAddress is a separate deep copy, so edits do not touch the baseline that
					// CanSave compares against.
					NewAddress = _initialAddress.DeepCopy();
					RaisePropertyChanged(() => SearchText);
				}
				else
				{
					// The address list is fetched only on a cache miss. If the fetch fails,
					// the indicator is hidden and loading stops.
					if (!TryGetFromCache(out _tempAddresses))
					{
						ShowIndicator(StringResources.Loading);
						var serviceResult = await ProfileContentProvider.GetAddresses(UserOid);

						if (CheckServiceResponse(serviceResult, Activated, CommonStrings.ServiceNotAvailable_AddressEdit))
						{
							_tempAddresses = serviceResult.Data;
						}
						else
						{
							HideIndicator();
							return;
						}
					}

					_parentETag = _tempAddresses.ETag;
					// Only the first element of the requested type is used; if there is none, an
					// empty address of that type is created.
					var existingEntity = _tempAddresses.Elements.FirstOrDefault(x => x.Type == _addressType);

					var existingAddress = existingEntity != null ?
						new DaDataAddressDecor(existingEntity) :
						new DaDataAddressDecor(_addressType);

					if (_forceNoFlat.HasValue)
						existingAddress.HasNoFlat = _forceNoFlat.Value;

					NewAddress = existingAddress.DeepCopy();
					RaisePropertyChanged(() => SearchText);

					// A second independent copy keeps the baseline apart from NewAddress.
					_initialAddress = existingAddress.DeepCopy();
				}

				DataLoaded();
				HideIndicator();
			}
			catch (Exception e)
			{
				MvxTrace.Trace(e.StackTrace);
			}
		}

		public override void ViewLoaded()
		{
			base.ViewLoaded();

			// Messages overwrite the search text and the flat flag. Going through the SearchText
			// setter also clears the finished state and, for text of three or more characters,
			// schedules a search.
			_updateAddressStringToken = _messenger.Subscribe<UpdateAddressStringMessage>((item) =>
			{
				SearchText = item.AddressString;
				HasNoFlat = item.HasNoFlat;

				_forceNoFlat = item.HasNoFlat;

				if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.iOS ||
					Mvx.Resolve<ITargetPlatform>().Platform == Platform.Ipad)
				{
					RaisePropertyChanged(() => SearchText);
				}
			});
		}

		public override void ViewUnloaded()
		{
			base.ViewUnloaded();
			// Uses the token stored in ViewLoaded, so the handler stays active only while the view
			// is loaded.
			_messenger.Unsubscribe<UpdateAddressStringMessage>(_updateAddressStringToken);
		}

		protected override async void DoSaveCommand()
		{
			if (CanSave && CheckHostReachability(DoSaveCommand))
			{
				// AddressStr is set from the short form before either save path runs.
				NewAddress.AddressStr = NewAddress.AddressStringShort;
				// On the Geps path nothing is sent to the server: the address and its new-or-edit
				// flag are published and the screen closes.
				if (_isFromGeps)
				{
					if (NewAddress?.Entity != null)
					{
						NewAddress.Entity.TempGuid = _tempGuid;
					}

					Mvx.Resolve<IMvxMessenger>().Publish(new GepsAddressUpdatedMessage(this)
					{
						Address = NewAddress,
						IsNew = _isNewGepsAddress
					});
					Close(this);
					return;
				}

				ShowIndicator();

				if (_usedSuggestion)
					ReportMetricaEvent(MetrikaEvents.DaDataSuggestions, NewAddress.HasNoFlat ? MetrikaEvents.Params.DaDataNoBuilding
						: MetrikaEvents.Params.DaDataManualBuildingInput, "parameter");

				// The list is refetched right before writing, so the update uses a current ETag
				// rather than the one saved in Activated.
				var parentServiceResponse = await ProfileContentProvider.GetAddresses(UserOid);

				if (CheckServiceResponse(parentServiceResponse, true, CommonStrings.ServiceNotAvailable_AddressEdit))
				{
					var eTag = parentServiceResponse.Data.ETag;
					var result = await ProfileContentProvider.CreateOrUpdateAddress(NewAddress.Entity, UserOid, eTag);

					if (CheckServiceResponse(result, true, CommonStrings.ServiceNotAvailable_AddressEdit))
					{
						// The local list takes the fresh data, and the first element of the saved
						// type is replaced by the server's returned entity.
						_tempAddresses = parentServiceResponse.Data;
						var existingEntity = _tempAddresses.Elements.FirstOrDefault(arg => arg.Type == _newAddress.Type);
						if (existingEntity != null)
							_tempAddresses.Elements.Remove(existingEntity);

						_tempAddresses.Elements.Add(result.Data);

						Close(this);
					}
				}

				// The indicator is hidden whether or not the calls succeeded; the screen closes
				// only after both calls succeed.
				HideIndicator();
			}
		}

		protected void DoCancelCommand()
		{
			Close(this);
		}

		private void DoGoToManualAddressCommand()
		{
			// Passes the current draft and text; _parentETag is null on the Geps path because only
			// Activated's list branch sets it.
			ShowViewModel<ManualAddressEditViewModel>(new
			{
				address = _newAddress.SerializeToJson(),
				parentETag = _parentETag,
				searchText = SearchText,
				isFromGeps = _isFromGeps,
				isNewGepsAddress = _isNewGepsAddress,
				tempGuid = _tempGuid
			});
		}

		private async void DoSelectEntryCommand(Address entry)
		{
			// Example: A is tapped and is running LoadInfo while B and then C are tapped and wait.
			// B then finds _lastEntry equal to C and skips, and C does the work.
			_lastEntry = entry;

			await _semaphore.WaitAsync();

			if (_lastEntry == entry)
			{
				_usedSuggestion = true;
				// The trailing ", " makes the text long enough to schedule a follow-up suggestion
				// search; LoadInfo trims it off once a house is found.
				SearchText = _lastEntry.AddressString + ", ";
				_lastEntry = null;

				RaisePropertyChanged(() => SearchText);

				await LoadInfo(_searchString);
			}

			_semaphore.Release();
		}

		/// <summary>
		/// Normalizes the text into NewAddress; on an error or a missing address nothing changes. A
		/// found flat clears HasNoFlat, and a found house marks the search finished, e.g. "X, 5, "
		/// becomes "X, 5".
		/// </summary>
		private async Task LoadInfo(string addressString)
		{
			var result =
				await _kladrContentProvider.DaDataNormalize(addressString);

			if (!result.HasError && result.Data?.Address != null)
			{
				_currentDaDataDetails = result.Data;

				NewAddress.PopulateFieldsFromDadataEntity(_currentDaDataDetails.Address);

				RaisePropertyChanged(() => ShowNoFlatSelector);
				RaisePropertyChanged(() => HintUnfocused);
				RaisePropertyChanged(() => ZipCode);

				if (!string.IsNullOrEmpty(NewAddress.Flat))
					HasNoFlat = false;

				if (!string.IsNullOrEmpty(NewAddress.House))
				{
					IsAddresSearchFinished = true;
					// Writing the field rather than SearchText avoids clearing the finished state
					// again and scheduling another search.
					_searchString = _searchString.TrimEnd(',', ' ');
					RaisePropertyChanged(() => SearchText);
				}
			}
		}

		public async void Search(string searchString)
		{
			// Suggestions are restricted by the region code from Settings.
			var result = await _kladrContentProvider.DaDataSuggestionByQuery(searchString, Settings.RegionEntry.Code);

			// On failure the previous suggestions and hints stay as they were.
			if (result.HasError || result.Data == null)
				return;

			_suggestionResponse = result.Data;

			if (!_usedSuggestion)
			{
				// Metrics are reported only for free typing, not for text produced by a chosen
				// suggestion. A negative WeltelinLevel counts as a normalization error, and any level
				// from _HOUSE_WELTELIN_LEVEL (8) upward counts as complete.
				if (result.Data.Norimalized.WeltelinLevel < 0)
					ReportMetricaEvent(MetrikaEvents.DaDataAddressString, MetrikaEvents.Params.DaDataNormalizedError, "parameter");
				else if (result.Data.Norimalized.WeltelinLevel >= _HOUSE_WELTELIN_LEVEL)
					ReportMetricaEvent(MetrikaEvents.DaDataAddressString, MetrikaEvents.Params.DaDataNormalizedComplete, "parameter");
			}

			// Manual entry becomes available once any search text exists.
			CanGoToManualAddress = searchString.HasValue();
			RaisePropertyChanged(() => Items);
			RaisePropertyChanged(() => HintFocused);

			// When the query has exactly one suggestion that matches the typed text, it is
			// normalized at once. The typed text is lowercased, dots are removed and each double
			// space becomes one space, e.g. "Main St.  5" becomes "main st 5", which must equal
			// the lowercased suggestion.
			if (result.Data.Norimalized.DadataQcHouse == 2 &&
				result.Data.Norimalized.DadataQcComplete == 0 &&
				result.Data.Addresses.Addresses.Count == 1 &&
				!string.IsNullOrEmpty(searchString) &&
				!string.IsNullOrEmpty(result.Data.Addresses.Addresses[0].AddressString) &&
				searchString.ToLower().Replace(".", "").Replace("  ", " ") == result.Data.Addresses.Addresses[0].AddressString.ToLower())
			{
				await LoadInfo(result.Data.Addresses.Addresses[0].AddressString);
			}
		}

		#endregion
	}
}
