/*
 * Wraps a foreign passport document for editing forms. Holder names, series, number, dates and
 * issuing authority are bindable properties that write through to the wrapped Entity and raise
 * change notifications. The combined series-and-number text lives in its own field, which is
 * filled from Entity.Series and Entity.Number when the decor is built from an entity. Setting the
 * issue date also fills the expiry date, and ClearData resets every field through its setter
 * before raising one notification for all properties.
 */
using System;
using SolnoLor.Common.ViewModels.Entities.EntitiesBehavior.ProfileEntitiesBehavior;
using SolnoLor.Common.Extensions.Attributes;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors
{
    public class ForeignPassportDecor : BaseDocumentDecor
    {
        /// <summary>
        /// Kept apart from Entity: setting NumberSeries changes neither Entity.Series nor
        /// Entity.Number.
        /// </summary>
        private string _numberSeries;

        /// <summary>
        /// Passes no entity to the base; only the entity constructor fills _numberSeries.
        /// </summary>
        public ForeignPassportDecor()
        { }

        public ForeignPassportDecor(SolnoLor.Entities.Profile.Document entity)
            : base(entity)
        {
            // Series "12" and number "3456789" give "12 3456789", which matches the two-digits,
            // space, seven-digits pattern. If both are null, the result is a single space.
            _numberSeries = String.Format("{0} {1}", entity.Series, entity.Number);
        }

        /// <summary>
        /// ExpiryDate is cleared before IssueDate, and a null issue date does not recompute it, so
        /// both end up null.
        /// </summary>
        public override void ClearData()
        {
            base.ClearData();
            FirstName = null;
            LastName = null;
            Series = null;
            Number = null;
            NumberSeries = null;
            ExpiryDate = null;
            IssueDate = null;
            IssuedBy = null;
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Accepts 1 to 255 characters: Latin letters, the digits 1 to 9, comma, apostrophe,
        /// hyphen, dot and whitespace.
        /// </summary>
        [IsRequired(Title: "Имя", Message: "поле обязательно для заполнения")]
        [Regex(Title: "Имя", Message: "поле может содержать только буквы латинского алфавита, цифры, дефис, пробел, апостроф, точку.", Pattern: @"^[A-Za-z1-9,\'\-\.\s]{1,255}$")]
        [TrackChanges]
        public String FirstName
        {
            get { return Entity.FirstName; }
            set
            {
                Entity.FirstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        [IsRequired(Title: "Фамилия", Message: "поле обязательно для заполнения")]
        [Regex(Title: "Фамилия", Message: "поле может содержать только буквы латинского алфавита, цифры, дефис, пробел, апостроф, точку.", Pattern: @"^[A-Za-z1-9,\'\-\.\s]{1,255}$")]
        [TrackChanges]
        public String LastName
        {
            get { return Entity.LastName; }
            set
            {
                Entity.LastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        [IsRequired(Title: "Серия и номер заграничного паспорта", Message: "поле обязательно для заполнения")]
        [Regex(Title: "Серия и номер заграничного паспорта", Message: "неверный формат поля", Pattern: @"^[0-9]{2}\s[0-9]{7}$")]
        [TrackChanges]
        public String NumberSeries
        {
            get { return _numberSeries; }
            set
            {
                _numberSeries = value;
                RaisePropertyChanged(() => NumberSeries);
            }
        }

        [TrackChanges]
        public String Series
        {
            get { return Entity.Series; }
            set
            {
                Entity.Series = value;
                RaisePropertyChanged(() => Series);
                // Also raises NumberSeries so that bindings on the combined field read it again.
                RaisePropertyChanged(() => NumberSeries);
            }
        }

        [TrackChanges]
        public String Number
        {
            get { return Entity.Number; }
            set
            {
                Entity.Number = value;
                RaisePropertyChanged(() => Number);
                // Raises NumberSeries for the same reason as the Series setter.
                RaisePropertyChanged(() => NumberSeries);
            }
        }

        [IsRequired(Title: "Действителен до", Message: "поле обязательно для заполнения")]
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

        [IsRequired(Title: "Дата выдачи", Message: "поле обязательно для заполнения")]
        [TrackChanges]
        public DateTime? IssueDate
        {
            get { return Entity.IssueDate; }
            set
            {
                Entity.IssueDate = value;
                RaisePropertyChanged(() => IssueDate);
                // A non-null issue date overwrites any entered expiry date with the date ten years
                // later. DateTime.AddYears moves 29 February to 28 February when the target year
                // has no such day. Clearing the issue date leaves the expiry date unchanged.
                if (IssueDate.HasValue)
                {
                    ExpiryDate = IssueDate.Value.AddYears(10);
                    RaisePropertyChanged(() => ExpiryDate);
                }
            }
        }

        /// <summary>
        /// Allows Cyrillic letters, digits, whitespace and a set of punctuation, quote and dash
        /// characters; because of the * quantifier, the pattern also matches an empty string.
        /// </summary>
        [IsRequired(Title: "Орган, выдавший документ", Message: "поле обязательно для заполнения")]
        [Regex(Title: "Орган, выдавший документ", Message: "Допустимы цифры, строчные и прописные буквы от А до Я, длинное и короткое тире, минус, дефис", Pattern: @"^[А-Яа-яёЁ0-9\.;,\""()˝№/\−„“\—“”\–‘’\-„”«»\s]*$")]
        [TrackChanges]
        public String IssuedBy
        {
            get { return Entity.IssuedBy; }
            set
            {
                Entity.IssuedBy = value;
                RaisePropertyChanged(() => IssuedBy);
            }
        }
    }
}
