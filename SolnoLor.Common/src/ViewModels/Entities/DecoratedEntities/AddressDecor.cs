/*
 * Wraps a profile Address entity for binding and fills it from KLADR lookups. Typing into
 * SearchText starts a delay timer whose tick calls Search, which replaces Items with matches for
 * the text and the region code from Settings. Picking an item through SelectItemCommand runs
 * DoSelectEntryCommand, which waits behind a one-slot semaphore and calls LoadInfo with the item's
 * code. LoadInfo copies region, street, house, frame, building, flat, zip and a joined address
 * string into Entity. If no house, frame or building came back, it extends the search text, raises
 * NotFullAddressSelected and searches again; otherwise it raises InfoLoaded, and ToGosMailAddress
 * and ValidateError later read the fields back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Extensions.Attributes;
using SolnoLor.Common.Helpers;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Geps;
using SolnoLor.Entities.Kladr;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Common.ViewModels.Entities.Base;
using Address = SolnoLor.Entities.Profile.Address;
using KladrAddress = SolnoLor.Entities.Kladr.Address;
using Timer = SolnoLor.Common.Extensions.Timer;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    /// <summary>
    /// Деоратор для адреса, работает с контент-провайдером и вьюмоделями KLADR
    /// </summary>
    [Obsolete("Use DaDataAdressDecor instead")]
    public class AddressDecor : BaseDecoratedEntity<Address>
    {
        #region Constructors

        /// <summary>
        /// Starts with an empty entity and marks it new, while the other constructors seed
        /// SearchText from the existing address string.
        /// </summary>
        public AddressDecor()
        {
            _targetPlatform = Mvx.Resolve<ITargetPlatform>();
            _kladrContentProvider = Mvx.Resolve<IKladrContentProvider>();
            IsNewAddress = true;
        }

        public AddressDecor(Address e) : base(e)
        {
            _kladrContentProvider = Mvx.Resolve<IKladrContentProvider>();
            _targetPlatform = Mvx.Resolve<ITargetPlatform>();
            // The setter gets a value equal to AddressStr, so it starts no search timer and
            // opening an existing address fires no lookup.
            SearchText = AddressStr;
        }

        public AddressDecor(GosMailAddress e)
        {
            _targetPlatform = Mvx.Resolve<ITargetPlatform>();
            // Keeping the source object lets ToGosMailAddress write edited fields back into it;
            // LoadInfo drops it once a fresh lookup replaces the data.
            _originalGosMail = e;
            Entity = e.ToProfileAddress();
            _kladrContentProvider = Mvx.Resolve<IKladrContentProvider>();
            SearchText = AddressStr;
        }

        public void ClearFields()
        {
            // Type is read first so the new entity keeps the same address type while every other
            // field is reset.
            var type = Type;
            Entity = new Address { Type = type };
            IsNewAddress = true;//иначе начинает бесконечно подгружаться инфа адреса
            SearchText = string.Empty;
            // Entity was replaced as a whole, so every bound property is refreshed at once.
            RaiseAllPropertiesChanged();
        }
        #endregion

        #region Events

        /// <summary>
        /// InfoLoaded is raised by LoadInfo when the looked-up address has a house, frame or
        /// building; NotFullAddressSelected is raised otherwise, just before a follow-up search.
        /// </summary>
        public event EventHandler<AddressDecor> InfoLoaded;
        public event EventHandler<AddressDecor> NotFullAddressSelected;

        #endregion

        #region Method

        /// <summary>
        /// Загружает инфу по ФИАС-кодам элементов.
        /// </summary>
        private async Task LoadInfo(string code)
        {
            // An error or a missing address leaves all fields as they were and raises no event.
            var response = await _kladrContentProvider.WeltelinInfoByStringCode(code);
            if (response.HasError || response.Data == null || response.Data.Address == null)
            {
                return;
            }

            // _data must be set before the GetValue calls below, since GetValue searches its
            // elements.
            _data = response.Data.Address;
            Region = GetValue(1);
            Street = GetValue(7);
            House = GetValue(11);
            Frame = GetValue(12);
            Building = GetValue(13);
            Flat = GetValue(14);
            // Joins the non-empty values for the listed levels in list order with ", "; e.g.
            // values "A" and "B" give "A, B", and levels absent from the lookup return null and
            // are dropped.
            var addressString = string.Join(ENDING, _addressStringComponentsLevels.Select(GetValue).Where(x => x.HasValue()).ToList());
            ZipCode = response.Data.Address.PostIndex;
            AddressStr = addressString;
            // Writing the field rather than SearchText keeps the setter from starting another
            // search timer for text that came from the lookup itself.
            _searchString = addressString;
            Entity.WeltelinCode = response.Data.Address.NumericWeltelinCode;
            // After a lookup the old GosMail source no longer matches, so ToGosMailAddress will
            // build a new object from the string fields.
            _originalGosMail = null;

            // для вызова метода DownDropShow в PickAddressActivity
            RaisePropertyChanged(() => SearchText);
            if (House.HasValue() ||
                Frame.HasValue() ||
                Building.HasValue())
            {
                InfoLoaded?.Invoke(this, this);
            }
            else
            {
                if (_searchString.HasValue())
                {
                    // Adds a trailing separator so "A, B" becomes "A, B, ", and the next search
                    // runs with that prefix.
                    _searchString = string.Concat(_searchString, ENDING);
                }

                RaisePropertyChanged(() => SearchText);
                NotFullAddressSelected?.Invoke(this, this);

                // Runs at once instead of through the timer, so the list refreshes with deeper
                // matches right after an incomplete pick.
                Search(SearchText);
            }
        }
    

        #endregion

        #region Properties

        /// <summary>
        /// DoSelectEntryCommand sets this false after every selection; the parameterless
        /// constructor and ClearFields set it true.
        /// </summary>
        public bool IsNewAddress
        {
            get
            {
                return _isNewAddress;
            }
            set
            {
                _isNewAddress = value;
                RaisePropertyChanged(() => IsNewAddress);
            }
        }

        public string ETag
        {
            get { return Entity.ETag; }
            set { Entity.ETag = value; }
        }

        public int Id
        {
            get { return Entity.Id; }
            set { Entity.Id = value; }
        }

        public AddressType Type
        {
            get { return Entity.Type; }
            set { Entity.Type = value; }
        }

        [TrackChanges]
        public string District
        {
            get { return Entity.District; }
            set { Entity.District = value; }
        }

        [TrackChanges]
        public string SearchText
        {
            get
            {
                return _searchString;
            }
            set
            {
                // Equal text is ignored, so rebinding the same value neither restarts the timer
                // nor raises notifications.
                if (_searchString != value)
                {
                    // Null is stored as empty so the length check below cannot throw.
                    _searchString = value ?? string.Empty;
                    // Only text of at least three characters that differs from the saved address
                    // string schedules a search; e.g. "Mo" updates the text but starts no timer.
                    if (_searchString.Length >= 3 && _searchString != AddressStr)
                    {
                        Mvx.Trace("Edit  " + _searchString);

                        // не сбрасывается скрытие/показ дроп дауна, когда сразу выбираешь из списка
                        _searchDelayTimer?.Cancel();
                        // Each qualifying edit cancels the pending timer from the previous edit
                        // and creates a new one with 1000 for both timing arguments; OnTimerTick
                        // cancels the current one before searching.
                        _searchDelayTimer = new Timer(OnTimerTick, null, 1000, 1000, false);
                    }

                    RaisePropertyChanged(() => SearchText);

                    // On platforms other than iOS and Android the Items binding is also refreshed
                    // after each edit.
                    if (_targetPlatform.Platform != Platform.iOS && _targetPlatform.Platform != Platform.Droid)
                    {
                        RaisePropertyChanged(() => Items);
                    }
                }
            }
        }

        [TrackChanges]
        public string Frame
        {
            get { return Entity.Frame; }
            set
            {
                Entity.Frame = value;
                RaisePropertyChanged(() => Frame);
            }
        }

        [TrackChanges]
        public string Building
        {
            get { return Entity.Building; }
            set
            {
                Entity.Building = value;
                RaisePropertyChanged(() => Building);
            }
        }

        [TrackChanges]
        public string ZipCode
        {
            get { return Entity.ZipCode; }
            set
            {
                Entity.ZipCode = value;
                RaisePropertyChanged(() => ZipCode);
            }
        }

        [TrackChanges]
        public string Region
        {
            get { return Entity.Region; }
            set
            {
                Entity.Region = value;
                RaisePropertyChanged(() => Region);
            }
        }

        [TrackChanges]
        public string City
        {
            get { return Entity.City; }
            set { Entity.City = value; }
        }

        [TrackChanges]
        public string Street
        {
            get { return Entity.Street; }
            set
            {
                Entity.Street = value;
            }
        }

        [TrackChanges]
        public string House
        {
            get { return Entity.House; }
            set
            {
                Entity.House = value;
                RaisePropertyChanged(() => House);
            }
        }

        [TrackChanges]
        public bool HasNoFlat
        {
            get { return _hasNoFlat; }
            set
            {
                _hasNoFlat = value;
                // Ticking "no flat" clears the flat through its setter, so Flat raises its own
                // notification; unticking leaves the flat empty.
                if (_hasNoFlat)
                {
                    Flat = "";
                }

                RaisePropertyChanged(() => HasNoFlat);
            }
        }

        [TrackChanges]
        public string Flat
        {
            get { return Entity.Flat; }
            set
            {
                Entity.Flat = value;
                RaisePropertyChanged(() => Flat);
            }
        }

        [TrackChanges]
        public string AddressStr
        {
            get { return Entity.AddressStr; }
            set
            {
                Entity.AddressStr = value;
                // HasAnythingToSave and IsEmpty both depend on the entity's content, so they are
                // raised along with the address string.
                RaisePropertyChanged(() => AddressStr);
                RaisePropertyChanged(() => HasAnythingToSave);
                RaisePropertyChanged(() => IsEmpty);
            }
        }

        public bool HasAnythingToSave
        {
            get
            {
                // Reads Entity.NotEmpty; IsEmpty is simply its negation.
                return Entity.NotEmpty;
            }
        }

        public bool IsEmpty => !HasAnythingToSave;

        public ICommand SelectItemCommand
        {
            get
            {
                // Created on first access and then reused, so every binding gets the same command
                // instance.
                _selectEntryCommand = _selectEntryCommand ?? new MvxCommand<KladrAddress>(DoSelectEntryCommand);
                return _selectEntryCommand;
            }
        }

        public ObservableCollection<KladrAddress> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
                // FirstItem is derived from Items, so it is raised with it.
                RaisePropertyChanged(() => FirstItem);
            }
        }

        public bool SelectedForEdit
        {
            get { return _selectedForEdit; }
            set
            {
                SetProperty(ref _selectedForEdit, value);
                RaisePropertyChanged(() => SelectedForEdit);
                // Entering or leaving edit mode refreshes every bound property, not only this one.
                RaiseAllPropertiesChanged();
            }
        }

        public GosMailAddress ToGosMailAddress()
        {
            // An address built from a GosMail source is updated in place with the edited fields
            // and returned, keeping its other data.
            if (_originalGosMail != null)
            {
                _originalGosMail.Housing = Frame;
                _originalGosMail.Building = Building;
                _originalGosMail.House = House;
                _originalGosMail.Apartment = Flat;
                _originalGosMail.PostalCode = ZipCode;
                _originalGosMail.AsString = AddressStringFull;
                return _originalGosMail;
            }

            var addressStr = AddressStr ?? string.Empty;
            // The zip code leads the result only when it is set and not already inside the address
            // string, so it is not repeated.
            var stringForChecking = ZipCode == null || addressStr.Contains(ZipCode) ? string.Empty : ZipCode;

            var builder = new StringBuilder(stringForChecking);
            if (AddressStr.HasValue())
            {
                // The separator is added only when the zip code was written first.
                builder.Append((builder.ToString().HasValue() ? ENDING : string.Empty) + AddressStr);
            }

            // Each part is appended only when set and when its marker is not already in the
            // address string; e.g. zip "123456", address "A, B", Frame "2" and House "5" give
            // "123456, A, B, корпус 2, д. 5".
            if (Frame.HasValue() && !addressStr.Contains(" корпус "))
            {
                builder.Append(", корпус " + Frame);
            }

            if (Building.HasValue() && !addressStr.Contains(" строение "))
            {
                builder.Append(", строение " + Building);
            }

            if (House.HasValue() && !addressStr.Contains(" д. "))
            {
                builder.Append(", д. " + House);
            }

            // Either the "кв" or the "кв." form in the address string counts as the flat already
            // present.
            if (Flat.HasValue() && !addressStr.Contains(" кв ") && !addressStr.Contains(" кв. "))
            {
                builder.Append(", кв. " + Flat);
            }

            return new GosMailAddress
            {
                AsString = builder.ToString()
            };
        }

        public string AddressStringFull => Entity.AddressStringFull;

        /// <summary>
        /// Проверяет есть ли ошибка в поля, т.е. если есть какие-то поля с данными
        /// то считаем, что если городу и улицы нет или не заполнен индекс и нет дома - ошибка
        /// </summary>
        public bool ValidateError()
        {
            // Stays false when every checked field is empty, so a blank address is not reported as
            // an error.
            var onetimeOrOutdatedError = false;
            if (Street.HasValue() || Region.HasValue() || ZipCode.HasValue() ||
                House.HasValue() || Building.HasValue() || Frame.HasValue())
            {
                // An error when neither street nor region is set, when the zip is missing, or when
                // none of house, building and frame is set.
                onetimeOrOutdatedError = !((Street.HasValue() || Region.HasValue()) && ZipCode.HasValue()) ||
                                         (!House.HasValue() && !Building.HasValue() && !Frame.HasValue());
                if (ZipCode.HasValue() && !onetimeOrOutdatedError)
                {
                    // A zip shorter than six characters is an error; e.g. Street "B", House "5",
                    // ZipCode "1234" pass the first test, and the length 4 here makes the result
                    // true.
                    onetimeOrOutdatedError = (ZipCode.Length < 6 && ZipCode.Length != 0);
                }
            }

            return onetimeOrOutdatedError;
        }

        #endregion

        #region Ctrl methods

        private const string ENDING = ", ";
        private readonly IKladrContentProvider _kladrContentProvider;
        private Timer _searchDelayTimer;
        private string _searchString;
        private MvxCommand<KladrAddress> _selectEntryCommand;
        private AddressInfo _data;
        /// <summary>
        /// The order of this list is the order of components in the address string LoadInfo joins.
        /// </summary>
        private readonly List<int> _addressStringComponentsLevels = new List<int>
                                                                    {
                                                                        1,
                                                                        3,
                                                                        4,
                                                                        5,
                                                                        6,
                                                                        65,
                                                                        7,
                                                                        9,
                                                                        90,
                                                                        91
                                                                    };

        private ObservableCollection<KladrAddress> _items = new ObservableCollection<KladrAddress>();

        // semaphore для ожидания в очереди на выполнения задач
        private SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
        private bool _isNewAddress;
        private bool _selectedForEdit;
        private GosMailAddress _originalGosMail;
        private bool _hasNoFlat;
        private ITargetPlatform _targetPlatform;

        private KladrAddress selectedAddress;
        /// <summary>
        /// Holds the most recent pick while DoSelectEntryCommand waits on the semaphore.
        /// </summary>
        private KladrAddress _lastEntry;

      

        private async void DoSelectEntryCommand(KladrAddress entry)
        {
            // Stored before waiting, so picks made while another is loading overwrite each other
            // and only the latest is processed; a queued caller that finds it already cleared does
            // nothing.
            _lastEntry = entry;

            // The one-slot semaphore runs selections one at a time, so two LoadInfo calls never
            // fill the fields at the same time.
            await _semaphore.WaitAsync();

            if (_lastEntry != null && selectedAddress != entry)
            {
                var building = _lastEntry.Code;
                _searchString = _lastEntry.AddressString;
                // Clearing it marks this pick as consumed for any queued caller.
                _lastEntry = null;
                selectedAddress = null;
                RaisePropertyChanged(() => SearchText);
                await LoadInfo(building);
            }

            _semaphore.Release();

            // скрытие дроп дауна ВСЕГДА в конце.
            IsNewAddress = false;
        }

        private string GetValue(int level)
        {
            // Takes the first element at the requested level, or null when the lookup has none.
            var element = _data.Elements.FirstOrDefault(e => e.Level == level);
            if (element != null)
            {
                switch (level)
                {
                    // For the levels read into House, Frame, Building and Flat only the bare data
                    // is returned, without the type word.
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                        return element.Data;
                }

                // Other levels append the lower-cased type after the data; e.g. Data "Lenina" and
                // Type "Street" give "Lenina street".
                return !String.IsNullOrEmpty(element.Type)
                           ? $"{element.Data} {element.Type.ToLower()}"
                           : element.Data;
            }

            return null;
        }

       

        /// <summary>
        /// The null-conditional yields null instead of throwing when Items is null.
        /// </summary>
        public KladrAddress FirstItem => Items?.FirstOrDefault();

        #endregion

        private async void OnTimerTick(object obj)
        {
            // Cancelling on the first tick makes the timer act as a one-shot delay; the search
            // uses the field, so it sees the latest typed text.
            _searchDelayTimer?.Cancel();
            Search(_searchString);
        }

        public async void Search(string searchString)
        {
            Mvx.Trace("Search  " + searchString);
            // Matches are limited to the region code from Settings; an error or null data leaves
            // the current Items unchanged.
            var response = await _kladrContentProvider.WeltelinGetByQueryString(searchString, Settings.RegionEntry.Code);

            if (!response.HasError && response.Data != null)
            {
                Items = response.Data.Addresses.ToObservableCollection();
            }
        }
    }
}
