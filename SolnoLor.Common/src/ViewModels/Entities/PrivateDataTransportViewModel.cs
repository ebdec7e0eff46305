/*
 * Wraps a Vehicle entity as an editable, validated form item and tracks whether the user changed
 * it. Each editable property writes straight through to Entity and raises both its own change and
 * ValuesModified. Change tracking compares a snapshot string, InitialValues, with the same string
 * built from the current entity. ConcatDisplayedData builds both from name, plate, and certificate
 * series plus number. ResetInitialValues retakes the snapshot, so calling it after a save makes
 * ValuesModified false again.
 */
using System;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Validation;

namespace SolnoLor.Common.ViewModels.Entities
{
    public class PrivateDataTransportViewModel : BaseDecoratedEntity<Vehicle>
    {
        private bool _selectedForEdit;
        /// <summary>
        /// With an empty snapshot, ValuesModified becomes true as soon as the name, plate or
        /// certificate holds any text.
        /// </summary>
        public PrivateDataTransportViewModel()
        {
            InitialValues = string.Empty;
        }

        public PrivateDataTransportViewModel(Vehicle serverEntity) : base(serverEntity)
        {
            InitialValues = ConcatDisplayedData(serverEntity);
        }

        /// <summary>
        /// Set by both constructors and by ResetInitialValues, so it is never null when
        /// ValuesModified reads it.
        /// </summary>
        private string InitialValues { get; set; }

        public string ETag
        {
            get { return Entity.ETag;  }
            set { Entity.ETag = value; }
        }

        public bool IsNew
        {
            get { return Entity.Id == 0; }
        }

        public long Id
        {
            get { return Entity.Id; }
            set { Entity.Id = (int)value; }
        }

        public bool ValuesModified
        {
            // The comparison is case-insensitive under the current culture, so changing only
            // letter case, e.g. plate "a123bc" to "A123BC", does not count as a modification.
            get { return !InitialValues.Equals(ConcatDisplayedData(Entity), StringComparison.CurrentCultureIgnoreCase); }
        }

        [IsRequired("Название ТС", "поле обязательно для заполнения")]
        [Regex(@"(^[a-zA-Z\d\sА-Яа-яёЁ\-\'\.\,]{1,64}$)", "Название должно быть не более 64 символов и может содержать только русские и английские буквы, цифры, пробелы и символы: «-», «’», «.» и «,».",
            "Название ТС")]
        public string Name
        {
            get { return Entity.Name; }
            set
            {
                Entity.Name = value;
                RaisePropertyChanged(() => Name);
                RaisePropertyChanged(() => ValuesModified);
            }
        }


        [IsRequired("Государственный регистрационный знак", "поле обязательно для заполнения")]
        [Regex(@"(^[0-9]{9}$)|(^[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх][0-9]{3}[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх]{2}$)|(^[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх][0-9]{3}[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх]{2}[0-9]{2,3}$)|(^[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх]{2}[0-9]{5,7}$)|(^[0-9]{4}[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх]{2}[0-9]{2,3}$)|(^[0-9]{3}[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх]{2}[0-9]{3}$)|(^[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх]{2}[0-9]{2}[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх]{2}[0-9]{2,3}$)|(^[0-9]{3}[сСcC][dD][0-9]{3,4}$)|(^[0-9]{3}[dD][0-9]{5,6}$)|(^[0-9]{3}[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх][0-9]{5,6}$)|(^[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх][0-9]{6,8}$)|(^[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх]{2}[0-9]{3}[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх][0-9]{2,3}$)|(^[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх]{3}[0-9]{5,6}$)|(^[0-9]{3,4}[AaBbEeKkMmHhOoPpCcTtYyXxАаВвЕеКкМмНнОоРрСсТтУуХх][0-9]{2,3}$)|(^[0-9]{4}[А-ЯЁа-яё]{3}$)|(^[А-ЯЁа-яё]?[0-9]{4}[А-ЯЁа-яё]{2}$)|(^[А-ЯЁа-яё]{3}[0-9]{4}$)",
            "неверный формат поля", "Госномер")]
        public string RegistrationNumber
        {
            get { return Entity.NumberPlate;  }
            set
            {
                Entity.NumberPlate = value;
                RaisePropertyChanged(() => RegistrationNumber);
                RaisePropertyChanged(() => ValuesModified);
            }
        }

        [IsRequired("Серия и номер свидетельства о регистрации", "поле обязательно для заполнения")]
        [Regex(@"^\d{2}([А-Яа-яA-Za-z]{2}|\d{2})\d{6}", "неверный формат поля", "СТС")]
        public string Sts
        {
            // Shown as series followed by number with no separator; an absent certificate reads as
            // empty.
            get { return Entity.RegCertificate != null ? Entity.RegCertificate.Series + Entity.RegCertificate.Number : string.Empty; }
            set
            {
                // Created on first write so the split below always has a target.
                if (Entity.RegCertificate == null)
                    Entity.RegCertificate = new RegCertificate();

                // The first four characters become the series and the rest the number:
                // "77AB123456" gives series "77AB" and number "123456". Shorter input goes wholly
                // into the series with an empty number, e.g. "77A" gives "77A" and "".
                if (value.Length >= 4)
                {
                    Entity.RegCertificate.Series = value.Substring(0, 4);
                    Entity.RegCertificate.Number = value.Substring(4, value.Length - 4);
                }
                else
                {
                    Entity.RegCertificate.Series = value.Substring(0, value.Length);
                    Entity.RegCertificate.Number = string.Empty;
                }

                RaisePropertyChanged(() => Sts);
                RaisePropertyChanged(() => ValuesModified);
            }
        }

        public bool SelectedForEdit
        {
            get { return _selectedForEdit; }
            // SetProperty notifies only when the value actually changes, unlike the other setters,
            // which notify on every write.
            set { SetProperty(ref _selectedForEdit, value); }
        }

        /// <summary>
        /// Fields are joined without separators, so only the combined text takes part in the
        /// comparison.
        /// </summary>
        private string ConcatDisplayedData(Vehicle serverEntity)
        {
            return serverEntity.Name + serverEntity.NumberPlate +
                   (serverEntity.RegCertificate != null
                       ? serverEntity.RegCertificate.Series + serverEntity.RegCertificate.Number
                       : string.Empty);
        }

        public void ResetInitialValues()
        {
            InitialValues = ConcatDisplayedData(Entity);
        }
    }
}
