/*
 * Wraps a profile Address so bound views can edit its parts, with each tracked setter writing
 * straight into the wrapped entity and raising change notifications. An instance is built from a
 * bare address type, an existing Address, or a GosMailAddress converted to an Address, and the
 * GosMailAddress original is kept for the full-text properties. PopulateFieldsFromDadataEntity
 * fills the parts from a DaDataAddress through the same setters. The no-house and no-flat flags,
 * and the commands that toggle them, blank the matching field. ClearFields resets the entity, and
 * ToGosMailAddress turns the result back into a text-only GosMailAddress.
 */
using System;
using System.Text;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Extensions.Attributes;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Geps;
using SolnoLor.Entities.Kladr;
using SolnoLor.Entities.Profile;
using Address = SolnoLor.Entities.Profile.Address;
using SolnoLor.Common.ViewModels.Entities.Base;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class DaDataAddressDecor : BaseDecoratedEntity<Address>
    {
        private MvxCommand _changeNoHouseCommand;
        private MvxCommand _changeNoFlatCommand;

        /// <summary>
        /// Starts false, so decorators built from an existing Address or GosMailAddress count as
        /// not new unless set later.
        /// </summary>
        private bool _isNewAddress;
        private bool _hasNoFlat;
        private bool _noHouseNumber;
        /// <summary>
        /// Set only by the GosMailAddress constructor; while it is non-null, AddressStringFull and
        /// AddressAsString read from it instead of Entity.
        /// </summary>
        private GosMailAddress _originalGosMail;
        /// <summary>
        /// Held on the decorator, not in Entity, so ClearFields leaves it unchanged and only
        /// AddressStringShort reads it.
        /// </summary>
        private string _cooperative;

        [Obsolete("Не использовать этот конструктор! Он нужен только для сериализации.")]
        public DaDataAddressDecor()
        {
            IsNewAddress = true;
        }

        public DaDataAddressDecor(AddressType type)
        {
            Type = type;
            IsNewAddress = true;
        }

        public DaDataAddressDecor(Address e) : base(e)
        {
            // A null or empty Flat sets HasNoFlat, whose setter then writes "" to Flat, so a null
            // flat ends up as an empty string.
            HasNoFlat = string.IsNullOrEmpty(e.Flat);

            // Gives the entity a temporary identifier when it has none; an existing one is kept.
            if (!e.TempGuid.HasValue())
            {
                e.TempGuid = Guid.NewGuid().ToString();
            }
        }

        public DaDataAddressDecor(GosMailAddress e)
        {
            _originalGosMail = e;
            Entity = e.ToProfileAddress();
            HasNoFlat = string.IsNullOrEmpty(Entity.Flat);

            // The new identifier goes on the source GosMailAddress first, then is copied to the
            // converted entity only if the conversion left that entity without one.
            if (!e.TempGuid.HasValue())
            {
                e.TempGuid = Guid.NewGuid().ToString();
            }

            if (!Entity.TempGuid.HasValue())
            {
                Entity.TempGuid = e.TempGuid;
            }
        }

        /// <summary>
        /// Район города
        /// </summary>
        [TrackChanges]
        public string District
        {
            get { return Entity.District; }
            set
            {
                Entity.District = value;
                RaiseTrackedPropertyChanged(() => District);
            }
        }
        
        /// <summary>
        /// Город
        /// </summary>
        [TrackChanges]
        public string City
        {
            get { return Entity.City; }
            set
            {
                Entity.City = value;
                RaiseTrackedPropertyChanged(() => City);
            }
        }

        /// <summary>
        /// Область
        /// </summary>
        [TrackChanges]
        public string Region
        {
            get { return Entity.Region; }
            set
            {
                Entity.Region = value;
                RaiseTrackedPropertyChanged(() => Region);
            }
        }

        /// <summary>
        /// Строение
        /// </summary>
        [TrackChanges]
        public string Frame
        {
            get { return Entity.Frame; }
            set
            {
                Entity.Frame = value;
                RaiseTrackedPropertyChanged(() => Frame);
            }
        }

        /// <summary>
        /// Корпус
        /// </summary>
        [TrackChanges]
        public string Building
        {
            get { return Entity.Building; }
            set
            {
                Entity.Building = value;
                RaiseTrackedPropertyChanged(() => Building);
            }
        }

        /// <summary>
        /// Почтовый индекс
        /// </summary>
        [TrackChanges]
        public string ZipCode
        {
            get { return Entity.ZipCode; }
            set
            {
                Entity.ZipCode = value;
                RaiseTrackedPropertyChanged(() => ZipCode);
            }
        }

        /// <summary>
        /// Улица
        /// </summary>
        [TrackChanges]
        public string Street
        {
            get { return Entity.Street; }
            set
            {
                Entity.Street = value;
                RaiseTrackedPropertyChanged(() => Street);
            }
        }

        /// <summary>
        /// Номер дома
        /// </summary>
        [TrackChanges]
        public string House
        {
            get { return Entity.House; }
            set
            {
                Entity.House = value;
                RaiseTrackedPropertyChanged(() => House);
            }
        }

        /// <summary>
        /// Квартира
        /// </summary>
        [TrackChanges]
        public string Flat
        {
            get { return Entity.Flat; }
            set
            {
                Entity.Flat = value;
                RaiseTrackedPropertyChanged(() => Flat);
            }
        }

        /// <summary>
        /// Населеный пункт
        /// </summary>
        [TrackChanges]
        public string Settlement
        {
            get { return Entity.Settlement; }
            set
            {
                Entity.Settlement = value;
                RaiseTrackedPropertyChanged(() => Settlement);
            }
        }

        /// <summary>
        /// Район
        /// </summary>
        [TrackChanges]
        public string Area
        {
            get { return Entity.Area; }
            set
            {
                Entity.Area = value;
                RaiseTrackedPropertyChanged(() => Area);
            }
        }

        [TrackChanges]
        public string AdditionArea
        {
            get { return Entity.AdditionArea; }
            set
            {
                Entity.AdditionArea = value;
                RaiseTrackedPropertyChanged(() => AdditionArea);
            }
        }

        [TrackChanges]
        public string AdditionAreaStreet
        {
            get { return Entity.AdditionAreaStreet; }
            set
            {
                Entity.AdditionAreaStreet = value;
                RaiseTrackedPropertyChanged(() => AdditionAreaStreet);
            }
        }

        [TrackChanges]        
        public bool HasNoHouseNumber
        {
            get { return _noHouseNumber; }
            set
            {
                _noHouseNumber = value;

                // Only turning the flag on clears House; turning it off leaves House as it is,
                // empty.
                if (_noHouseNumber)
                {
                    House = "";
                }

                RaiseTrackedPropertyChanged(() => HasNoHouseNumber);
            }
        }

        [TrackChanges]
        public bool HasNoFlat
        {
            get { return _hasNoFlat; }
            set
            {
                _hasNoFlat = value;

                // As with HasNoHouseNumber, only turning the flag on clears Flat, through the Flat
                // setter, which raises its own notifications.
                if (_hasNoFlat)
                {
                    Flat = "";
                }

                RaiseTrackedPropertyChanged(() => HasNoFlat);
            }
        }

        public string Cooperative
        {
            get { return _cooperative; }
            set
            {
                _cooperative = value;
                RaiseTrackedPropertyChanged(() => Cooperative);
            }
        }

        public string AddressStringFull => _originalGosMail != null ? _originalGosMail.AddressStringFull : Entity.AddressStringFull;

        public string AddressStringShort
        {
            get
            {
                var sb = new StringBuilder();

                // Parts go in a fixed order from Region down to AdditionAreaStreet; House,
                // Building, Frame, Flat and ZipCode are left out.
                sb.SafeAppend(Region)
                  .SafeAppend(Area)
                  .SafeAppend(City)
                  .SafeAppend(Settlement)
                  .SafeAppend(Cooperative)
                  .SafeAppend(District)
                  .SafeAppend(Street)
                  .SafeAppend(AdditionArea)
                  .SafeAppend(AdditionAreaStreet);

                return sb.ToString();
            }
        }

        public bool IsNewAddress
        {
            get { return _isNewAddress; }
            set
            {
                _isNewAddress = value;
                // Not a tracked property, so it does not raise HasAnythingToSaveManually.
                RaisePropertyChanged(() => IsNewAddress);
            }
        }

        /// <summary>
        /// ETag, Id and Type pass straight through to Entity and raise no notifications.
        /// </summary>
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
        
        public string AddressStr
        {
            get { return Entity.AddressStr; }
            set
            {
                Entity.AddressStr = value;
                RaisePropertyChanged(() => AddressStr);
                // HasAnythingToSave and IsEmpty are computed from Entity and have no setters, so
                // they are raised here for bindings to re-read them after the raw string changes.
                RaisePropertyChanged(() => HasAnythingToSave);
                RaisePropertyChanged(() => IsEmpty);
            }
        }

        public string AddressAsString => _originalGosMail != null ? _originalGosMail.AsString : Entity.AsString;

        public bool HasAnythingToSave => Entity.NotEmpty;
        public bool HasAnythingToSaveManually
        {
            get
            {
                // True only when the base check finds the tracked properties not empty and at
                // least one of House, Building or Frame has a value; a street with no house number
                // does not count.
                return !IsEmptyTrackingProperties() && (
                    House.HasValue() || Building.HasValue() || Frame.HasValue()
                );
            }
        }

        public bool IsEmpty => !HasAnythingToSave;

        public System.Windows.Input.ICommand ChangeNoHouseCommand
        {
            get
            {
                // Created on first access and reused, so every binding gets the same command
                // instance.
                _changeNoHouseCommand = _changeNoHouseCommand ?? new MvxCommand(() =>
                {
                    HasNoHouseNumber = !HasNoHouseNumber;
                });
                return _changeNoHouseCommand;
            }
        }

        public System.Windows.Input.ICommand ChangeNoFlatCommand
        {
            get
            {
                _changeNoFlatCommand = _changeNoFlatCommand ?? new MvxCommand(() =>
                {
                    HasNoFlat = !HasNoFlat;
                });
                return _changeNoFlatCommand;
            }
        }

        /// <summary>
        /// Each tracked setter calls this, so HasAnythingToSaveManually is re-raised whenever any
        /// part it depends on changes.
        /// </summary>
        private void RaiseTrackedPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> p)
        {
            RaisePropertyChanged(p);
            RaisePropertyChanged(() => HasAnythingToSaveManually);
        }
        
        public void ClearFields()
        {
            var currentType = Type;

            // A fresh Address replaces the entity and keeps only Type, so Id, ETag and TempGuid
            // are dropped, while _originalGosMail, _cooperative and both flags are kept.
            Entity = new Address { Type = currentType };

            IsNewAddress = true;

            // Every binding re-reads after the entity swap, since the individual setters were not
            // used.
            RaiseAllPropertiesChanged();
        }

        public void PopulateFieldsFromDadataEntity(DaDataAddress daDataAddress)
        {
            // Each composite part is built from one entry: with Data "X" and ShortType "y",
            // Region, Area, District and AdditionArea become "X y", while City, Settlement,
            // Street, AdditionAreaStreet and Cooperative become "y X". A null entry or null Data
            // gives null.
            Region      = daDataAddress[ 1]?.Data != null ? $"{daDataAddress[ 1]?.Data} {daDataAddress[ 1]?.ShortType}" : null;
            Area        = daDataAddress[ 3]?.Data != null ? $"{daDataAddress[ 3]?.Data} {daDataAddress[ 3]?.ShortType}" : null;
            City        = daDataAddress[ 4]?.Data != null ? $"{daDataAddress[ 4]?.ShortType} {daDataAddress[ 4]?.Data}" : null;
            District    = daDataAddress[ 5]?.Data != null ? $"{daDataAddress[ 5]?.Data} {daDataAddress[ 5]?.ShortType}" : null;
            Settlement  = daDataAddress[ 6]?.Data != null ? $"{daDataAddress[ 6]?.ShortType} {daDataAddress[ 6]?.Data}" : null;
            Street      = daDataAddress[ 7]?.Data != null ? $"{daDataAddress[ 7]?.ShortType} {daDataAddress[ 7]?.Data}" : null;

            AdditionArea = daDataAddress[90]?.Data != null ? $"{daDataAddress[90]?.Data} {daDataAddress[90]?.ShortType}" : null;
            AdditionAreaStreet = daDataAddress[91]?.Data != null ? $"{daDataAddress[91]?.ShortType} {daDataAddress[91]?.Data}" : null;

            Cooperative = daDataAddress[65]?.Data != null ? $"{daDataAddress[65]?.ShortType} {daDataAddress[65]?.Data}" : null;

            // House, Frame, Building and Flat take the entry's Data alone, without its type.
            // Setting Flat here does not update HasNoFlat.
            House    = daDataAddress[11]?.Data;
            Frame    = daDataAddress[12]?.Data;
            Building = daDataAddress[13]?.Data;
            Flat     = daDataAddress[14]?.Data;

            ZipCode     = daDataAddress.PostIndex;
            // Going through the AddressStr setter raises HasAnythingToSave and IsEmpty for the
            // newly filled entity.
            AddressStr  = daDataAddress.FullAddress;
            // WeltelinCode is written straight to Entity, so it raises no change notification and does
            // not update HasAnythingToSaveManually.
            Entity.WeltelinCode = daDataAddress.WeltelinCode;
        }

        public GosMailAddress ToGosMailAddress()
        {
            // Only AsString is filled: AddressStringFull when it is non-empty, otherwise
            // AddressAsString; the separate parts are not carried over.
            return new GosMailAddress
            {
                AsString = !string.IsNullOrEmpty(AddressStringFull) ? AddressStringFull : AddressAsString
            };
        }
    }
}
