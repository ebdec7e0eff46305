/*
 * Wraps a medical insurance document for editing forms, exposing its number and expiry date as
 * bindable properties stored on the wrapped Entity. The number is checked by two patterns, one for
 * allowed characters and one for length, shared by the validation attributes and ValidateFields. A
 * Trusted flag kept only in the decor drives the two visibility properties.
 */
using System;
using SolnoLor.Common.ViewModels.Entities.EntitiesBehavior.ProfileEntitiesBehavior;
using SolnoLor.Common.Extensions.Attributes;
using System.Text.RegularExpressions;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors
{
    public class MedicalInsuranceDecor : BaseDocumentDecor
    {
        /// <summary>
        /// Allows Cyrillic or Latin letters, digits, hyphen and dot, with at most one space and
        /// never at the start; "АБ 123" passes and "A B C" fails.
        /// </summary>
        private const string NumberValidPattern = @"^[А-Яа-яёЁA-Za-z0-9\-\.]{1,}\s?[А-Яа-яёЁA-Za-z0-9\-\.]*$";
        /// <summary>
        /// Allows at most 20 characters of any kind.
        /// </summary>
        private const string NumberRangeValidPattern = @"^.{0,20}$";
        private bool _trusted;

        public MedicalInsuranceDecor()
        { }

        public MedicalInsuranceDecor(SolnoLor.Entities.Profile.Document entity)
            : base(entity)
        { }

        public Boolean ValidateFields()
        {
            // Regex.IsMatch throws on a null Number, so ShouldValidate can be checked first.
            return Regex.IsMatch(Number, NumberValidPattern) && Regex.IsMatch(Number, NumberRangeValidPattern);
        }

        public override void ClearData()
        {
            base.ClearData();
            ExpiryDate = null;
            Number = null;
            RaiseAllPropertiesChanged();
        }

        [IsRequired(Title: "Номер", Message: "поле обязательно для заполнения")]
        [Regex(Title: "Номер", Message: "поле может содержать только буквы, цифры, дефис, точку и один пробел", Pattern: NumberValidPattern)]
        [Regex(Title: "Номер", Message: "Суммарная длина поля должна быть не более 20 символов", Pattern: NumberRangeValidPattern)]
        [TrackChanges]
        public String Number
        {
            get { return Entity.Number; }
            set
            {
                Entity.Number = value;
                RaisePropertyChanged(() => Number);
            }
        }

        [TrackChanges]
        public DateTime? ExpiryDate
        {
            get { return Entity.ExpiryDate; }
            set
            {
                Entity.ExpiryDate = value;
                RaisePropertyChanged(() => ExpiryDate);
            }
        }

        public Boolean ExpiryDateVisible
        {
            get
            {
                // Untrusted documents always show the expiry date; trusted ones show it only while
                // it is still empty.
                return Trusted ? !ExpiryDate.HasValue : true;
            }
        }

        public Boolean Trusted
        {
            get { return _trusted; }
            set
            {
                _trusted = value;
                RaisePropertyChanged(() => Trusted);
            }
        }

        public Boolean ShouldValidate
        {
            get { return Number.HasValue(); }
        }

        public Boolean Visible
        {
            // Untrusted documents are always visible; trusted ones become visible only once Id has
            // a value.
            get { return Trusted ? Trusted && Id.HasValue : true; }
        }
    }
}
