/*
 * Birth certificate decorator for Soviet-era certificates. Series accepts capital Cyrillic letters
 * and Roman numeral letters joined by inner dashes, the act record number accepts digits with at
 * most one letter В and one inner dash, and Number must be six or seven digits. PrepareSave
 * normalises Series and the act number to upper case before saving, and SpecifyFields sets the
 * Soviet type and clears Number.
 */
using SolnoLor.Common.Extensions.Attributes;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Validation;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors
{
    public class BirthCertificateDecorUSSR : BaseBirthCertificateDecor
    {
        public BirthCertificateDecorUSSR(SolnoLor.Entities.Profile.Document entity)
            : base(entity)
        { }

        public override void PrepareSave()
        {
            // A series with no value is stored as null; otherwise it is upper-cased, so lower-case
            // input can match the capital-only pattern.
            Series = Series.HasValue() ? Series.ToUpper() : null;
            // The act number is upper-cased and then passed to the Latin-to-Cyrillic replacement
            // helper; an empty value becomes "" rather than null, unlike Series.
            ActNumber = !string.IsNullOrEmpty(ActNumber) ? (TextHelper.ReplaceLatinWithCyrillic(ActNumber.ToUpper())) : "";
        }

        public override void ClearData()
        {
            base.ClearData();
            Series = null;
            Number = null;
            ActNumber = null;
            IssueDate = null;
            IssuedBy = null;
            RaiseAllPropertiesChanged();
        }

        public override void SpecifyFields()
        {
            Type = DocumentType.SovietBirthCertificate;
            base.SpecifyFields();
            // Number is cleared after the base step, even though its pattern below requires six or
            // seven digits.
            Number = null;
        }

        #region Series

        /// <summary>
        /// Each group must start and end with a letter, so "IV-АБ" passes while "-IV" fails; the
        /// accepted dashes are em dash, en dash, minus sign and hyphen.
        /// </summary>
        [Regex("^[\\S]{0,9}$", "Длина поля не должна превышать 9 симолов", "Серия", false)]
        [TrackChanges]
        [Regex("^(([А-ЯйЙёЁIVXLC]+[А-ЯйЙёЁIVXLC—–−-]*[А-ЯйЙёЁIVXLC])|([А-ЯйЙёЁIVXLC]*))+$", "Допустимы для ввода латинские, кириллические символы и дефис, который не может быть первым или последним символом", "Серия", false)]
        public override string Series
        {
            get { return Entity.Series; }
            set
            {
                Entity.Series = value;
                RaisePropertyChanged(() => Series);
            }
        }

        #endregion

        #region ActNumber

        /// <summary>
        /// All three patterns must match: "123-45В" passes, "В12В" fails the single-В rule, and
        /// "12--3" fails because only one dash may sit between the digit runs.
        /// </summary>
        [Regex("^(([0-9В]+(—?|–?|−?|-?)[0-9В]+)|([0-9В]+))$", "Допустим ввод цифр, буквы В и дефиса, который не может быть первым или последним символом", "Номер записи", false)]
        [TrackChanges]
        [Regex("^[\\S]{1,50}$", "Длина поля не должна превышать 50 символов", "Номер записи", false)]
        [Regex("^(([В]?[^В]*)|([^В]*[В]?)|([^В]*[В]?[^В]*))$", "Допустим ввод только одной буквы В", "Номер записи", false)]
        public override string ActNumber
        {
            get { return Entity.ActNo; }
            set
            {
                Entity.ActNo = value;
                RaisePropertyChanged(() => ActNumber);
            }
        }

        #endregion

        #region Number

        /// <summary>
        /// "123456" passes, while "12345" or any value containing a letter fails.
        /// </summary>
        [TrackChanges]
        [Regex("^[0-9]{6,7}$", "Допустим ввод от 6 до 7 цифр", "Номер", false)]
        public override string Number
        {
            get { return Entity.Number; }
            set
            {
                Entity.Number = value;
                RaisePropertyChanged(() => Number);
            }
        }

        #endregion

        #region Issued Country

        public override string IssuedCountry => StringResources.USSR;

        #endregion
    }
}
