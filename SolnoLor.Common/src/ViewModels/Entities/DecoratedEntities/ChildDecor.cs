/*
 * Wraps a child profile entity for editing, passing its personal fields straight through to the
 * entity and raising change notifications on each set. It keeps two copies of the birth
 * certificate and the medical insurance. One decor is built on the document loaded from the entity
 * and serves as the baseline for BcHasChanges and MiHasChanges. The working decor is built from
 * SerializeHelper.DeepCopy of the same document. Choosing a certificate kind rebuilds the matching
 * working decor from the loaded document. FillDocuments later writes the selected certificate and
 * the insurance back into the entity's document list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Extensions.Attributes;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Validation;
using SolnoLor.Common.Helpers;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{

    public class ChildDecor : BaseDecoratedEntity<Children>
    {
        /// <summary>
        /// Backing value for CertificateType; every write goes through the property setter so the
        /// working decor is rebuilt.
        /// </summary>
        private BirthCertificateType _certificateType;

        /// <summary>
        /// Holds the birth certificate document found in the entity; its CertType decides which
        /// baseline decor is built and which kind is selected at load.
        /// </summary>
        private BirthCertDocument _initialBirthCertificate;
        /// <summary>
        /// Baseline decor wrapping the loaded document itself, used by BcHasChanges to detect edits
        /// in the working decor.
        /// </summary>
        private BaseBirthCertificateDecor _compareBC;
        private BirthCertificateDecor _birthCertificate;
        private BirthCertificateDecorUSSR _birthCertificateSSSR;
        private BirthCertificateDecorOther _birthCertificateOther;
        private MedicalInsuranceDecor _medicalInsurance;

        /// <summary>
        /// Baseline for MiHasChanges; _medicalInsurance starts as SerializeHelper.DeepCopy of it.
        /// </summary>
        private MedicalInsuranceDecor _initialMedicalInsurance;

        // ReSharper disable once InconsistentNaming
        private readonly List<DocumentType> _bcDocTypes = new List<DocumentType>
        {
            DocumentType.BirthCertificate,
            DocumentType.RussiaBirthCertificate19940209,
            DocumentType.UkrainianBC,
            DocumentType.SovietBirthCertificate
        };

        /// <summary>
        /// Without an entity, the defaults are a birth certificate document of type
        /// RussiaBirthCertificate19940209 and an empty medical insurance document, so every decor
        /// used at load exists.
        /// </summary>
        public ChildDecor()
        {
            _initialBirthCertificate = new BirthCertDocument {BirthCert = new Document{Type = DocumentType.RussiaBirthCertificate19940209}};
            SetupInitialEntry();

            _initialMedicalInsurance =
                new MedicalInsuranceDecor(new Document {Type = DocumentType.MedicalInsurance});
            _medicalInsurance = SerializeHelper.DeepCopy(_initialMedicalInsurance);
        }

        /// <summary>
        /// The base constructor runs first, so Entity and the Trusted getter are usable when
        /// SetupInitialEntry assigns the decors.
        /// </summary>
        public ChildDecor(Children entity)
            : base(entity)
        {
            // With no documents, SetupInitialEntry is not called, so no certificate or insurance
            // decor is created, CurrentCertificate returns null and both change checks return
            // false.
            if (entity?.Documents != null)
            {
                // List.Find returns the first document whose type is in _bcDocTypes, or null, in
                // which case a Russian default document is used.
                _initialBirthCertificate = new BirthCertDocument
                {
                    BirthCert =
                        entity.Documents.Elements.Find(x => _bcDocTypes.Contains(x.Type)) ??
                        new Document {Type = DocumentType.RussiaBirthCertificate19940209}
                };
                SetupInitialEntry();

                // mi
                _initialMedicalInsurance = new MedicalInsuranceDecor(
                    Documents.Elements.Find(x => x.Type == DocumentType.MedicalInsurance) ?? new Document { Type = DocumentType.MedicalInsurance });
                // The insurance is assigned to the field, not the property, so the Trusted flag is
                // applied on the next line rather than by the setter.
                _medicalInsurance = SerializeHelper.DeepCopy(_initialMedicalInsurance);

                if (entity.Trusted != null)
                {
                    CurrentCertificate.Trusted = _medicalInsurance.Trusted = entity.Trusted.Value;
                }
            }
            else
            {
                _initialBirthCertificate = new BirthCertDocument();
            }
        }

        /// <summary>
        /// A different certificate kind from the one loaded counts as a change before any field
        /// comparison; a null CurrentCertificate makes the comparison null, which is not false, so
        /// the result is false.
        /// </summary>
        public bool BcHasChanges
        {
            get
            {
                if (_initialBirthCertificate.CertType != CertificateType)
                    return true;
                return CurrentCertificate?.CompareByTrackChangesAttribute(_compareBC) == false;
            }
        }

        public bool MiHasChanges
        {
            get { return MedicalInsurance?.CompareByTrackChangesAttribute(_initialMedicalInsurance) == false; }
        }

        /// <summary>
        /// Every set, even to the same kind, rebuilds that kind's working decor from the loaded
        /// document, so edits made to it are discarded.
        /// </summary>
        public BirthCertificateType CertificateType
        {
            get { return _certificateType; }
            set
            {
                _certificateType = value;
                SetupAllDecors();

                RaisePropertyChanged(() => CertificateType);
                RaisePropertyChanged(() => InfoFormatted);
            }
        }

        /// <summary>
        /// Decors for kinds not selected keep whatever they held before; only the selected one is
        /// replaced.
        /// </summary>
        private void SetupAllDecors()
        {
            // Only the Russian kind keeps the act number issue date. For the other kinds it is
            // removed from the copy, so the new decor never carries it.

            Document document = SerializeHelper.DeepCopy(_initialBirthCertificate.BirthCert);
            if (_certificateType != BirthCertificateType.Russia)
                document.ActNumberIssueDate = null;
            switch (_certificateType)
            {       
                case BirthCertificateType.Russia:
                    BirthCertificate = new BirthCertificateDecor(document);
                    break;
                case BirthCertificateType.USSR:
                    BirthCertificateUSSR = new BirthCertificateDecorUSSR(document);
                    break;
                case BirthCertificateType.Other:
                    BirthCertificateOther = new BirthCertificateDecorOther(document);
                    break;                
            }

            // SpecifyFields runs only when the user moved away from the loaded kind, so a decor
            // rebuilt for the loaded kind keeps its fields as loaded.
            if (_initialBirthCertificate.CertType != _certificateType)
                CurrentCertificate.SpecifyFields();
        }

        /// <summary>
        /// The baseline decor must be built before CertificateType is set, because the setter calls
        /// SetupAllDecors and raises notifications that may read the change state.
        /// </summary>
        private void SetupInitialEntry()
        {
            switch (_initialBirthCertificate.CertType)
            {
                case BirthCertificateType.Russia:
                    _compareBC = new BirthCertificateDecor(_initialBirthCertificate.BirthCert);
                    break;
                case BirthCertificateType.USSR:
                    _compareBC = new BirthCertificateDecorUSSR(_initialBirthCertificate.BirthCert);
                    break;
                case BirthCertificateType.Other:
                    _compareBC = new BirthCertificateDecorOther(_initialBirthCertificate.BirthCert);
                    break;                
            }

            CertificateType = _initialBirthCertificate.CertType;
        }

        public string ETag
        {
            get { return Entity.ETag; }
            set
            {
                Entity.ETag = value;
                RaisePropertyChanged(() => ETag);
            }
        }

        public int? Id
        {
            get { return Entity.Id; }
            set
            {
                Entity.Id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        /// <summary>
        /// Each Regex rule checks one part: 1 to 60 characters of any kind, then either only
        /// Cyrillic letters or only Latin letters with digits and punctuation, then at most a comma
        /// between two runs of allowed characters.
        /// </summary>
        [TrackChanges]
        [IsRequired("Имя", "поле обязательно для заполнения")]
        [Regex(@"^.{1,60}$", "Длина поля не должна превышать 60 символов", "Имя")]
        [Regex(@"^([А-Яа-яёЁ0-9,()\-\.\'\` ]+|[A-Za-z0-9,()\'\-\.\` ]+)$", "В поле недопустимо одновременно использовать русские и латинские буквы.", "Имя")]
        [Regex(@"^(([A-Za-z1-9А-Яа-яёЁ0-9\'\-\.\`\s]+,[A-Za-z1-9А-Яа-яёЁ0-9\'\-\.\`\s]+)|([A-Za-z1-9А-Яа-яёЁ0-9\'\-\.\`\s]+))$", "Поле может содержать только буквы от а-я и a-z (большие и маленькие), цифры от 0 до 9, дефис, пробел, апостроф, точку, запятую. Запятая допустима только в середине слова.", "Имя")]
        public string FirstName
        {
            get { return Entity.FirstName; }
            set
            {
                Entity.FirstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        [TrackChanges]
        [IsRequired("Фамилия", "поле обязательно для заполнения")]
        [Regex(@"^.{1,60}$", "Длина поля не должна превышать 60 символов", "Фамилия")]
        [Regex(@"^([А-Яа-яёЁ0-9()\'\-\.\`\s]+|[A-Za-z0-9()\'\-\.\`\s]+)$", "Поле может содержать только буквы от а-я и a-z (большие и маленькие), цифры от 0 до 9, символы дефис, апостроф, точка, круглые скобки и пробел. В поле недопустимо одновременно использовать русские и латинские буквы.", "Фамилия")]
        public string LastName
        {
            get { return Entity.LastName; }
            set
            {
                Entity.LastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        [TrackChanges]
        [Regex(@"^.{1,60}$", "Длина поля не должна превышать 60 символов", "Отчество")]
        [Regex(@"^([А-Яа-яёЁ0-9()\'\-\.\`\s]+|[A-Za-z0-9()\'\-\.\`\s]+)$", "Поле может содержать только буквы от а-я и a-z (большие и маленькие), цифры от 0 до 9, символы дефис, апостроф, точка, круглые скобки и пробел. В поле недопустимо одновременно использовать русские и латинские буквы.", "Отчество")]
        public string MiddleName
        {
            get { return Entity.MiddleName; }
            set
            {
                Entity.MiddleName = value;
                // A middle name longer than four characters that ends with either of the two
                // suffixes sets Gender to M; no other value changes Gender, so other endings leave
                // it as it was.
                if (value?.Length > 4 && (value.EndsWith("оглы", StringComparison.OrdinalIgnoreCase) ||
                                         value.EndsWith("вич", StringComparison.OrdinalIgnoreCase)))
                {
                    Gender = "M";
                }

                RaisePropertyChanged(() => MiddleName);
            }
        }

        /// <summary>
        /// A null middle name leaves two spaces between the first and last names.
        /// </summary>
        public string FullName => $"{Entity.FirstName} {Entity.MiddleName} {Entity.LastName}";

        public string InfoTitle => CurrentCertificate != null ? StringResources.Profile_BirthCertificate : StringResources.NotFilled;

        /// <summary>
        /// Yields series and number, adding the issue date as dd.MM.yyyy when the decor has one, or
        /// the not-filled text when no certificate exists.
        /// </summary>
        public string InfoFormatted
        {
            get
            {
                var decor = CurrentCertificate;
                if (decor == null)
                    return StringResources.NotFilled;
                return !decor.IssueDate.HasValue
                    ? $"{decor.Entity.Series} {decor.Entity.Number}"
                    : $"{decor.Entity.Series} {decor.Entity.Number}, {StringResources.Given_n} {decor.IssueDate.Value:dd.MM.yyyy}";
            }
        }

        /// <summary>
        /// Values outside the three known kinds fall back to the Russian decor.
        /// </summary>
        public BaseBirthCertificateDecor CurrentCertificate
        {
            get
            {
                switch (CertificateType)
                {
                    case BirthCertificateType.Russia: return BirthCertificate;
                    case BirthCertificateType.USSR: return BirthCertificateUSSR;
                    case BirthCertificateType.Other: return BirthCertificateOther;
                    default: return BirthCertificate;
                }
            }
        }

        /// <summary>
        /// Only this setter raises InfoFormatted; for the other two kinds the refresh comes from
        /// the CertificateType setter.
        /// </summary>
        public BirthCertificateDecor BirthCertificate
        {
            get { return _birthCertificate; }
            set
            {
                _birthCertificate = value;
                // Each decor setter copies the child's Trusted flag onto the new decor; when
                // Trusted is null the decor keeps its own value.
                if (Trusted != null)
                    _birthCertificate.Trusted = Trusted.Value;
                RaisePropertyChanged(() => BirthCertificate);
                RaisePropertyChanged(() => InfoFormatted);
            }
        }

        public BirthCertificateDecorUSSR BirthCertificateUSSR
        {
            get { return _birthCertificateSSSR; }
            set
            {
                _birthCertificateSSSR = value;
                if (Trusted != null)
                    _birthCertificateSSSR.Trusted = Trusted.Value;
                RaisePropertyChanged(() => BirthCertificateUSSR);
            }
        }
        public BirthCertificateDecorOther BirthCertificateOther
        {
            get { return _birthCertificateOther; }
            set
            {
                _birthCertificateOther = value;
                if (Trusted != null)
                    _birthCertificateOther.Trusted = Trusted.Value;
                RaisePropertyChanged(() => BirthCertificateOther);
            }
        }

        public MedicalInsuranceDecor MedicalInsurance
        {
            get { return _medicalInsurance; }
            set
            {
                _medicalInsurance = value;
                if (Trusted != null)
                    _medicalInsurance.Trusted = Trusted.Value;
                RaisePropertyChanged(() => MedicalInsurance);
            }
        }

        [IsRequired("Дата рождения", "поле обязательно для заполнения")]
        [TrackChanges]
        public DateTime? BirthDate
        {
            get { return Entity.BirthDate; }
            set
            {
                Entity.BirthDate = value;
                RaisePropertyChanged(() => BirthDate);
            }
        }

        [TrackChanges]
        public string Gender
        {
            get { return Entity.Gender; }
            set
            {
                Entity.Gender = value;
                RaisePropertyChanged(() => Gender);
                RaisePropertyChanged(() => MaleGender);
            }
        }

        public bool? Trusted
        {
            get { return Entity.Trusted; }
            set
            {
                Entity.Trusted = value;
                RaisePropertyChanged(() => Trusted);
            }
        }

        /// <summary>
        /// Accepts either the empty string or three groups of three digits, each optionally
        /// followed by a hyphen, then an optional whitespace character and two digits, so
        /// 12345678901 and 123-456-789 01 both pass.
        /// </summary>
        [TrackChanges]
        [Regex(@"(^\d{3}\-?\d{3}-?\d{3}\s?\d{2}$)|(^$)",
            "неверный формат поля", "СНИЛС")]
        public string Snils
        {
            get { return Entity.Snils; }
            set
            {
                Entity.Snils = value;
                RaisePropertyChanged(() => Snils);
            }
        }

        [OnlyDigits("ИНН", "поле должно содержать только цифры")]
        [TrackChanges]
        [Length(12, "ИНН", "")]
        public string Inn
        {
            get { return Entity.Inn; }
            set
            {
                Entity.Inn = value;
                RaisePropertyChanged(() => Inn);
            }
        }

        public string LinkCode
        {
            get { return Entity.LinkCode; }
            set
            {
                Entity.LinkCode = value;
                RaisePropertyChanged(() => LinkCode);
            }
        }

        public long? UpdatedOn
        {
            get { return Entity.UpdatedOn; }
            set
            {
                Entity.UpdatedOn = value;
                RaisePropertyChanged(() => UpdatedOn);
            }
        }

        /// <summary>
        /// Newtonsoft.Json skips this property, so documents are not written through it when the
        /// decor is serialized.
        /// </summary>
        [JsonIgnore]
        public Documents Documents
        {
            get { return Entity.Documents; }
            set
            {
                Entity.Documents = value;
                // The existing BirthCertDocument is reused and only its BirthCert replaced, then
                // SetupInitialEntry rebuilds the baseline and reselects the kind.
                _initialBirthCertificate.BirthCert =
                    Documents.Elements.Find(x => _bcDocTypes.Contains(x.Type)) ??
                    new Document {Type = DocumentType.RussiaBirthCertificate19940209};
                SetupInitialEntry();

                // Unlike the constructor, this goes through the MedicalInsurance setter, so the
                // Trusted flag is applied there.
                MedicalInsurance = new MedicalInsuranceDecor(
                    Documents.Elements.Find(x => x.Type == DocumentType.MedicalInsurance) ??
                    new Document {Type = DocumentType.MedicalInsurance});
                RaisePropertyChanged(() => Documents);
            }
        }

        /// <summary>
        /// When Trusted is true, the field is shown only if it has a value; when Trusted is false
        /// or null, it is always shown.
        /// </summary>
        public bool MiddleNameVisible
        {
            get { return Trusted ?? false ? MiddleName.HasValue() : true; }
        }

        public bool SnilsVisible
        {
            get { return Trusted ?? false ? Snils.HasValue() : true; }
        }

        public bool InnVisible
        {
            get { return Trusted ?? false ? Inn.HasValue() : true; }
        }

        /// <summary>
        /// Fields are reset through their setters so each raises its notification; CertificateType
        /// and the baseline decors are left unchanged, and the certificate decors are cleared in
        /// place rather than replaced.
        /// </summary>
        public virtual void ClearData()
        {
            ETag = null;
            Id = null;
            FirstName = null;
            LastName = null;
            MiddleName = null;
            BirthDate = null;
            Gender = null;
            Trusted = null;
            Snils = null;
            Inn = null;
            UpdatedOn = null;
            LinkCode = null;
            BirthCertificate?.ClearData();
            BirthCertificateUSSR?.ClearData();
            BirthCertificateOther?.ClearData();
            MedicalInsurance.ClearData();
        }

        public bool MaleGender
        {
            // ToUpper makes the check case-insensitive; a null Gender yields false.
            get { return string.Equals(Gender?.ToUpper(), "M"); }
            set
            {
                // The Gender setter already raises MaleGender, so the next line raises it a second
                // time.
                Gender = value ? "M" : "F";
                RaisePropertyChanged(() => MaleGender);
            }
        }

        /// <summary>
        /// The entity's document list is replaced with the selected certificate first and then the
        /// insurance, the latter only when ShouldValidate is true; decors for kinds not selected
        /// are left out.
        /// </summary>
        public void FillDocuments()
        {
            List<Document> documents = new List<Document>();
            BaseBirthCertificateDecor birthCert = CurrentCertificate;
            if (birthCert?.Entity != null)
            {
                documents.Add(birthCert.Entity);
            }

            if (MedicalInsurance?.Entity != null && MedicalInsurance.ShouldValidate)
            {
                documents.Add(MedicalInsurance.Entity);
            }

            if (Entity != null)
            {
                // Assigning Entity.Documents directly bypasses the Documents setter, so the
                // working decors and baselines are not rebuilt.
                Entity.Documents = new Documents {Elements = documents};
            }
        }

        /// <summary>
        /// Checks run only when the birth date, the selected certificate's issue date and the
        /// Russian decor's act date all exist; otherwise none is returned.
        /// </summary>
        public DateInputError ValidateBirthAndBcIssueDate()
        {
            BaseBirthCertificateDecor bc = CurrentCertificate;
            // The act date is always read from the Russian decor, even when another kind is
            // selected.
            BirthCertificateDecor russianCertificate = BirthCertificate;

            if (BirthDate != null)
                if (bc != null)
                    if (bc.IssueDate != null)
                        if (russianCertificate != null)
                            if (russianCertificate.ActNumberIssueDate != null)
                            {
                                // Tick-based TotalDays compares full date-times, so a difference
                                // in time of day alone can decide a check.
                                TimeSpan birthDateAsTimeSpan = new TimeSpan(BirthDate.Value.Ticks);
                                TimeSpan bcIssueDateAsTimeSpan = new TimeSpan(bc.IssueDate.Value.Ticks);
                                TimeSpan actDateAsTimeSpan = new TimeSpan(russianCertificate.ActNumberIssueDate.Value.Ticks);

                                // The first failing rule wins: an issue date one day before birth
                                // returns the issue error even if the act date is also wrong, and
                                // equal dates pass every check.
                                if (bcIssueDateAsTimeSpan.TotalDays < birthDateAsTimeSpan.TotalDays)
                                    return DateInputError.issueeDateIsLessThanBirthDate;
                                if (actDateAsTimeSpan.TotalDays < birthDateAsTimeSpan.TotalDays)
                                    return DateInputError.actDateIsLessThanBirthDate;
                                if (actDateAsTimeSpan.TotalDays > bcIssueDateAsTimeSpan.TotalDays)
                                    return DateInputError.actDateIsGreaterThanIssueDate;
                            }
            return DateInputError.none;
        }

        /// <summary>
        /// none is the last member, so default(DateInputError) is actDateIsGreaterThanIssueDate,
        /// not none.
        /// </summary>
        public enum DateInputError
        {
            actDateIsGreaterThanIssueDate,
            actDateIsLessThanBirthDate,
            issueeDateIsLessThanBirthDate,
            none
        }
    }
}
