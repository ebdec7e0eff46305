/*
 * Wraps a profile birth-certificate document for editing forms. BirthCertDocument sorts a stored
 * document into Russia, USSR or Other, and the decor classes expose its fields as bindable
 * properties with validation attributes. Most properties read and write the wrapped Entity
 * directly and raise a change notification. The series is the exception: it is edited as a
 * Roman-numeral part and a Cyrillic part, and the two are joined into Entity.Series on every
 * change. The constructor splits a stored series back into those parts, PrepareSave normalises
 * case before saving, and ClearData and SpecifyFields reset fields through the setters so bound
 * views update.
 */
using System;
using SolnoLor.Common.ViewModels.Entities.EntitiesBehavior.ProfileEntitiesBehavior;
using SolnoLor.Common.Extensions.Attributes;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities.Helpers;


namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors
{
    /// <summary>
    /// Holds a document reference only in order to classify it, and raises no change notifications.
    /// </summary>
    public class BirthCertDocument
    {
        public SolnoLor.Entities.Profile.Document BirthCert
        {
            get;
            set;
        }

        /// <summary>
        /// True when no document is attached or the attached one has no Id, so a document that has
        /// not been saved counts as empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return BirthCert?.Id == null;
            }
        }

        public BirthCertificateType CertType
        {
            get
            {
                // Two document types map to Russia, and the default branch also returns Russia for
                // any other type and for a missing document.
                switch (BirthCert?.Type)
                {
                    case SolnoLor.Entities.Profile.DocumentType.BirthCertificate:
                    case SolnoLor.Entities.Profile.DocumentType.RussiaBirthCertificate19940209:
                        return BirthCertificateType.Russia;
                    case SolnoLor.Entities.Profile.DocumentType.SovietBirthCertificate:
                        return BirthCertificateType.USSR;
                    case SolnoLor.Entities.Profile.DocumentType.ForeignBirthCertificate:
                        return BirthCertificateType.Other;
                    default:
                        return BirthCertificateType.Russia;
                }
            }
        }

    }

    public class BaseBirthCertificateDecor : BaseDocumentDecor
    {
        /// <summary>
        /// Held only in the decor and not on Entity.
        /// </summary>
        private bool _trusted;

        public BaseBirthCertificateDecor(SolnoLor.Entities.Profile.Document entity)
            : base(entity)
        { }

        /// <summary>
        /// The three series members are plain storage here; BirthCertificateDecor overrides them so
        /// that the two parts compose Series.
        /// </summary>
        public virtual String SeriesLatin { get; set; }

        public virtual String SeriesCyrillic { get; set; }

        public virtual String Series { get; set; }

        public virtual String ActNumber { get; set; }

        [IsRequired(Title: "Номер", Message: "поле обязательно для заполнения")]
        public virtual String Number { get; set; }

        [IsRequired(Title: "Дата выдачи", Message: "поле обязательно для заполнения")]
        [TrackChanges]
        public DateTime? IssueDate
        {
            get { return Entity.IssueDate; }
            set
            {
                Entity.IssueDate = value;
                RaisePropertyChanged(() => IssueDate);
            }
        }

        /// <summary>
        /// Accepts 1 to 233 characters, none of which may be &lt;, &gt; or &amp;.
        /// </summary>
        [IsRequired(Title: "Кем выдано", Message: "поле обязательно для заполнения")]
        [TrackChanges]
        [Regex(Title: "Кем выдано", Message: "Символы <> & недопустимы", Pattern: @"^[^<>&]{1,233}$")]
        public String IssuedBy
        {
            get { return Entity.IssuedBy; }
            set
            {
                Entity.IssuedBy = value;
                RaisePropertyChanged(() => IssuedBy);
            }
        }

        public virtual String IssuedCountry { get; set; }

        public Boolean Trusted
        {
            get { return _trusted; }
            set
            {
                _trusted = value;
                RaisePropertyChanged(() => Trusted);
            }
        }

        /// <summary>
        /// Does nothing here; BirthCertificateDecor overrides it to normalise the series and act
        /// number before saving.
        /// </summary>
        public virtual void PrepareSave()
        {
        }

        /// <summary>
        /// Series = null comes last because the overridden part setters rebuild Series as they are
        /// cleared.
        /// </summary>
        public virtual void SpecifyFields()
        {
            SeriesCyrillic = null;
            SeriesLatin = null;
            Series = null;
        }
    }

    public class BirthCertificateDecor : BaseBirthCertificateDecor
    {
        public BirthCertificateDecor(SolnoLor.Entities.Profile.Document entity)
            : base(entity)
        {
            // A stored series such as "IV-АБ" is split back into the two parts the form edits.
            var parts = entity?.Series?.Split('-');
            // A series with no dash, or with more than one, leaves both parts null. The backing
            // fields are set directly so that no setter rewrites Entity.Series or raises
            // notifications during construction.
            if (parts?.Length == 2)
            {
                _seriesLatin = parts[0];
                _seriesCyrillic = parts[1];
            }
        }

        private string _seriesLatin;
        private string _seriesCyrillic;

        /// <summary>
        /// Each assignment goes through a part setter, so Series is rebuilt from the normalised
        /// parts; for example, a Latin part "iv" becomes "IV".
        /// </summary>
        public override void PrepareSave()
        {
            if (SeriesLatin.HasValue())
                SeriesLatin = SeriesLatin.ToUpper();
            if (SeriesCyrillic.HasValue())
                SeriesCyrillic = TextHelper.ReplaceLatinWithCyrillic(SeriesCyrillic.ToUpper());
            // A null or empty act number is stored as an empty string, not null.
            ActNumber = !String.IsNullOrEmpty(ActNumber) ? TextHelper.ReplaceLatinWithCyrillic(ActNumber.ToUpper()) : String.Empty;
        }

        public override void ClearData()
        {
            base.ClearData();
            SeriesCyrillic = null;
            SeriesLatin = null;
            // This line must follow the two part setters, because each of them recomposes Series
            // and would otherwise leave it as "-".
            Series = null;
            Number = null;
            ActNumber = null;
            IssueDate = null;
            IssuedBy = null;
            ActNumberIssueDate = null;
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Sets the type before the base clears the series, then also clears Number.
        /// </summary>
        public override void SpecifyFields()
        {
            Type = SolnoLor.Entities.Profile.DocumentType.BirthCertificate;
            base.SpecifyFields();
            Number = null;
        }

        /// <summary>
        /// Requires exactly two Russian letters; PrepareSave upper-cases them before saving.
        /// </summary>
        [IsRequired(Title: "Серия кириллические", Message: "поле обязательно для заполнения")]
        [TrackChanges]
        [Regex(Title: "Серия кириллические", Message: "Допустим ввод 2 символов русского алфавита", Pattern: @"^[А-Яа-яёЁйЙ]{2}$")]
        public override String SeriesCyrillic
        {
            get { return _seriesCyrillic; }
            set
            {
                _seriesCyrillic = value;
                // String.Format turns a null part into an empty string, so with only the Latin
                // part "IV" entered, Series reads "IV-".
                Series = String.Format("{0}-{1}", SeriesLatin, SeriesCyrillic);
                RaisePropertyChanged(() => SeriesCyrillic);
            }
        }

        /// <summary>
        /// Accepts one to six of the Roman numerals I, V, X, L and C, for example "XIV".
        /// </summary>
        [IsRequired(Title: "Серия латинские", Message: "поле обязательно для заполнения")]
        [TrackChanges]
        [Regex(Title: "Серия латинские", Message: "Допустим ввод от 1 до 6 римских символов", Pattern: @"^[IVXLC]{1,6}$")]
        public override String SeriesLatin
        {
            get { return _seriesLatin; }
            set
            {
                _seriesLatin = value;
                // Uses the same composition as SeriesCyrillic, always with the Latin part first.
                Series = String.Format("{0}-{1}", SeriesLatin, SeriesCyrillic);
                RaisePropertyChanged(() => SeriesLatin);
            }
        }

        /// <summary>
        /// Together the three patterns allow 1 to 50 non-space characters made of digits and the
        /// letter В. At most one В is allowed, plus at most one dash of four kinds, and only
        /// between two runs. For example, "123-45" passes and "-123" fails. The value is stored in
        /// Entity.ActNo.
        /// </summary>
        [TrackChanges]
        [Regex(Title: "Номер записи", Message: "Допустим ввод только одной буквы В", Pattern: @"^(([В]?[^В]*)|([^В]*[В]?)|([^В]*[В]?[^В]*))$")]
        [Regex(Title: "Номер записи", Message: "Длина поля не должна превышать 50 символов", Pattern: @"^[\S]{1,50}$")]
        [Regex(Title: "Номер записи", Message: "Допустим ввод цифр, буквы В и дефиса, который не может быть первым или последним символом", Pattern: @"^(([0-9В]+(—?|–?|−?|-?)[0-9В]+)|([0-9В]+))$")]
        public override String ActNumber
        {
            get { return Entity.ActNo; }
            set
            {
                Entity.ActNo = value;
                RaisePropertyChanged(() => ActNumber);
            }
        }

        /// <summary>
        /// Checks the composed value: 1 to 10 characters drawn from Cyrillic letters, a fixed set
        /// of Latin letters and the dash. For example, "XIV-АБ" has six characters.
        /// </summary>
        [IsRequired(Title: "Серия", Message: "поле обязательно для заполнения")]
        [Regex(Title: "Серия", Message: "Суммарная длина поля, с учетом тире, должна быть не более 10 символов", Pattern: @"^[А-Яа-яёЁйЙABEKMHOPCTXabekmhopctyxIVXLCDMivxlcdm\-]{1,10}$")]
        public override String Series
        {
            get { return Entity.Series; }
            set
            {
                Entity.Series = value;
                RaisePropertyChanged(() => Series);
            }
        }

        /// <summary>
        /// Accepts six or seven digits only, for example "123456".
        /// </summary>
        [Regex(Title: "Номер", Message: "Допустим ввод от 6 до 7 цифр", Pattern: @"^[0-9]{6,7}$")]
        [TrackChanges]
        public override String Number
        {
            get { return Entity.Number; }
            set
            {
                Entity.Number = value;
                RaisePropertyChanged(() => Number);
            }
        }

        [TrackChanges]
        public DateTime? ActNumberIssueDate
        {
            get { return Entity.ActNumberIssueDate; }
            set
            {
                Entity.ActNumberIssueDate = value;
                RaisePropertyChanged(() => ActNumberIssueDate);
            }
        }

        /// <summary>
        /// Always reports StringResources.Russia, whatever the wrapped document holds.
        /// </summary>
        public override String IssuedCountry
        {
            get { return StringResources.Russia; }
        }
    }
}
