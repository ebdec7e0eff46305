/*
 * Wraps a Document entity as a bindable view model for entering an identity document. Most
 * properties read and write the entity directly and raise change notifications. The combined
 * series-and-number text is the exception: it is kept in its own field, built once from the entity
 * in the constructor, and split back into Series and Number only when NumberSerialDivision is
 * called. Validation runs through attributes on the properties and through ValidateNumberSeries
 * and ValidateDriverLicenceFields. The latter reads the separate Series and Number, so the split
 * has to happen before it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using SolnoLor.Common.Extensions.Attributes;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Validation;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class DocumentDecor : BaseDocumentDecor
    {
        #region Constants

        /// <summary>
        /// Accepts two letters or digits, optional whitespace, two more, optional whitespace, then
        /// six digits, so both "12 34 567890" and "1234567890" match.
        /// </summary>
        private const string NUMBER_SERIES_VALID_PATTERN = @"^[А-Яа-яёЁA-Za-z0-9]{2}\s?[А-Яа-яёЁA-Za-z0-9]{2}\s?\d{6}$";

        #endregion

        #region Private Members

        /// <summary>
        /// поле "Серия Номер"
        /// </summary>
        private string _numberSeries;
        #endregion

        #region Ctor

        public DocumentDecor() { }

        /// <summary>
        /// Builds the combined display string from the entity: a series "1234" with number "567890"
        /// gives "12 34 567890". A series of three characters is split as "12 3".
        /// </summary>
        public DocumentDecor(Document entity)
            : base(entity)
        {
            var sb = new StringBuilder();
            if (entity.Series.HasValue())
            {
                // Only the first four characters of a longer series are kept, split two and two,
                // so "123456" becomes "12 34".
                if (entity.Series.Length > 2)
                {
                    sb.Append(entity.Series.Substring(0, 2));
                    sb.Append(" ");
                    sb.Append(entity.Series.Substring(2, Math.Min(2, entity.Series.Length - 2)));
                }
                else
                {
                    sb.Append(entity.Series);
                }

                // The separator is added even when there is no number, so a series "1234" on its
                // own yields "12 34 " with a trailing space.
                sb.Append(" ");
            }

            if (entity.Number.HasValue())
            {
                sb.Append(entity.Number);
            }

            _numberSeries = sb.ToString();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Strips spaces and, when at least ten characters remain, copies the first four into
        /// Series and the next six into Number: "12 34 567890" gives Series "1234" and Number
        /// "567890". Shorter input leaves both untouched, and characters after the tenth are
        /// dropped. NumberSeries must not be null, since Replace is called on it directly.
        /// </summary>
        public static void NumberSerialDivision(DocumentDecor doc)
        {
            var numberSeries = doc.NumberSeries.Replace(" ", string.Empty);
            if (numberSeries.Length >= 10)
            {
                doc.Series = numberSeries.Substring(0, 4);
                doc.Number = numberSeries.Substring(4, 6);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// True when the separate fields or the combined field are filled, and the issue date and
        /// issue id are present as well.
        /// </summary>
        public bool HasDataToProceed
        {
            get
            {
                return ((Series.HasValue() && Number.HasValue()) || NumberSeries.HasValue()) && IssueDate.HasValue
                    && IssueId.HasValue();
            }
        }

        public IList<string> StateFacts
        {
            get { return Entity.StateFacts; }
            set
            {
                Entity.StateFacts = value;
                RaisePropertyChanged(() => StateFacts);
            }
        }

        public string VrfStu
        {
            get { return Entity.VrfStu; }
            set
            {
                Entity.VrfStu = value;
                RaisePropertyChanged(() => VrfStu);
            }
        }

        public string Series
        {
            get { return Entity.Series; }
            set
            {
                Entity.Series = value;
                RaisePropertyChanged(() => Series);
                // Series and Number also announce NumberSeries so bindings re-read it, though the
                // text stored in _numberSeries is not rebuilt from them.
                RaisePropertyChanged(() => NumberSeries);
            }
        }

        public string Number
        {
            get { return Entity.Number; }
            set
            {
                Entity.Number = value;
                RaisePropertyChanged(() => Number);
                RaisePropertyChanged(() => NumberSeries);
            }
        }

        public string LastName
        {
            get { return Entity.LastName; }
            set
            {
                Entity.LastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        public string FirstName
        {
            get { return Entity.FirstName; }
            set
            {
                Entity.FirstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        [IsRequired("", "поле обязательно для заполнения")]

        [Regex(NUMBER_SERIES_VALID_PATTERN, "неверный формат поля", "Номер паспорта", false)]
        [TrackChanges] 
        public string NumberSeries
        {
            get { return _numberSeries; }
            set
            {
                _numberSeries = value;
                RaisePropertyChanged(() => NumberSeries);
            }
        }

        /// <summary>
        /// Accepts a six-digit code written plain, or as three digits, a dash and three digits.
        /// </summary>
        [Regex(@"^\d{6}$|^\d{3}-\d{3}$", "неверный формат поля", "Код подразделения", false)]
        [TrackChanges]
        public string IssueId
        {
            get { return Entity.IssueId; }
            set
            {
                Entity.IssueId = value;
                RaisePropertyChanged(() => IssueId);
            }
        }

        [TrackChanges]
        [Regex(@"^[А-Яа-яёЁ0-9\.;,\""()˝№/\−„“\—“”\–‘’\-„”«» ]*$", "Допустимы цифры, строчные и прописные буквы от А до Я, длинное и короткое тире, минус, дефис", "Кем выдан", false)]
        [IsRequired("", "поле обязательно для заполнения")]
        [Regex(@"^[0-9А-Яа-яёЁ\s\.\,\;\-\\\""\(\)\№\/]+$", "неверный формат поля", "Кем выдан", false)]
        public string IssuedBy
        {
            get { return Entity.IssuedBy; }
            set
            {
                Entity.IssuedBy = value;
                RaisePropertyChanged(() => IssuedBy);
            }
        }

        [PastDateTime("Дата выдачи паспорта", "неверная дата")]
        [TrackChanges]
        public DateTime? IssueDate
        {
            get { return Entity.IssueDate; }
            set
            {
                Entity.IssueDate = value;
                // For passports, setting an issue date also sets the expiry to exactly ten years
                // later and announces it. Clearing the date, or any other document type, leaves
                // ExpiryDate as it was.
                if (Entity.IssueDate.HasValue && Entity.Type == DocumentType.Passport)
                {
                    Entity.ExpiryDate = (Entity.IssueDate.Value).AddYears(10);
                    RaisePropertyChanged(() => ExpiryDate);
                }

                RaisePropertyChanged(() => IssueDate);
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

        public DateTimeOffset MaxIssueDate
        {
            // Today's local date at midnight, recomputed on each read.
            get { return new DateTimeOffset(DateTime.Now.Date); }
        }

        #endregion

        public override void ClearData()
        {
            // Each field is cleared through its setter, so individual notifications fire, and a
            // null IssueDate skips the passport expiry rule. RaiseAllPropertiesChanged then
            // refreshes every binding at once.
            base.ClearData();
            ExpiryDate = null;
            IssuedBy = null;
            IssueId = null;
            ETag = null;
            Id = null;
            IssueDate = null;
            Number = null;
            Series = null;
            VrfStu = null;
            NumberSeries = null;
            RaiseAllPropertiesChanged();
        }

        public bool ValidateNumberSeries()
        {
            return NumberSeries.HasValue() && Regex.IsMatch(NumberSeries, NUMBER_SERIES_VALID_PATTERN);
        }

        /// <summary>
        /// Checks the combined field first, then the separate Series (two plus two characters,
        /// optional whitespace) and Number (exactly six digits). If either separate field is
        /// missing, the all-fields message is used, so NumberSerialDivision should have filled them
        /// beforehand.
        /// </summary>
        public bool ValidateDriverLicenceFields(out string errorMessage)
        {
            var result = true;
            errorMessage = null;

            if (!ValidateNumberSeries())
            {
                result = false;
                errorMessage = StringResources.PersonalData_NumberSeriesError;
            }
            else if (Series.HasValue() && Number.HasValue())
            {
                if (!Regex.IsMatch(Series, @"^[a-zA-Zа-яА-ЯёЁ0-9]{2}\s?[a-zA-Zа-яА-ЯёЁ0-9]{2}$"))
                {
                    result = false;
                    errorMessage = StringResources.DocumentDecor_DlWrongSeries;
                }
                else if (!Regex.IsMatch(Number, @"^\d{6}$"))
                {
                    result = false;
                    errorMessage = StringResources.DocumentDecor_DlWrongNumber;
                }
            }
            else
            {
                result = false;
                errorMessage = StringResources.DocumentDecor_AllFieldsReqired;
            }

            // The date checks run whatever the outcome above and overwrite errorMessage, so a date
            // problem wins: a bad series plus a missing issue date reports the all-fields message.
            // Equal issue and expiry dates pass.
            if (!IssueDate.HasValue || !ExpiryDate.HasValue)
            {
                result = false;
                errorMessage = StringResources.DocumentDecor_AllFieldsReqired;
            }
            else if (IssueDate > ExpiryDate)
            {
                result = false;
                errorMessage = StringResources.DocumentDecor_DatesMisfit;
            }

            return result;
        }
    }
}
