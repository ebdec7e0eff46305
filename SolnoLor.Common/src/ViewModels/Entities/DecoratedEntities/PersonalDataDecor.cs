/*
 * Wraps a PersonalData entity for binding in the UI. Most properties read and write straight
 * through to the wrapped entity and raise a change notification for themselves, and attributes on
 * the name, date and tax-number fields declare their validation rules. A few properties are
 * derived rather than stored: the profile-level flags and the visibility flags come from
 * LevelProfile, and Passport is rebuilt on every read. Replacing Documents is the only setter that
 * refreshes derived properties, raising Passport and the profile-level group through
 * UpdateProfileLevelBindings.
 */
using SolnoLor.Entities;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Validation;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Common.Extensions.Attributes;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class PersonalDataDecor : BaseDecoratedEntity<PersonalData>
    {
        public PersonalDataDecor()
            : base()
        {
        }

        public PersonalDataDecor(PersonalData data)
            : base(data)
        {
        }

        /// <summary>
        /// Each flag compares LevelProfile, so a missing level, which is mapped to Undefined, makes
        /// all four false.
        /// </summary>
        public bool IsLiteProfile => LevelProfile == LevelProfileType.LiteProfile;
        public bool IsInProgressProfile => LevelProfile == LevelProfileType.InProgressProfile;
        public bool IsStandardProfile => LevelProfile == LevelProfileType.StandardProfile;
        public bool IsConfirmedProfile => LevelProfile == LevelProfileType.ConfirmedProfile;

        /// <summary>
        /// The pattern has two anchored alternatives, one for Cyrillic and one for Latin letters,
        /// and each also allows digits, comma, parentheses, apostrophe, hyphen, dot, backtick and
        /// whitespace. A value must fit one alternative entirely, so "Анна-Мария" passes while
        /// "Anna Мария" fails. Both alternatives use *, so an empty value matches and emptiness is
        /// left to IsRequired.
        /// </summary>
        [IsRequired("Имя", "поле обязательно для заполнения")]
        [Regex(
            @"(^([А-Яа-яёЁ0-9,()\'\-\.\`\s]*$)|^([A-Za-z0-9,()\'\-\.\`\s]*)$)",
            "поле может содержать только буквы русского или латинского алфавитов, цифры, дефис, пробел, апостроф, точку. В поле недопустимо одновременно использовать русские и латинские буквы.",
            "Имя",
            false)]
        [TrackChanges]
        public string FirstName
        {
            get
            {
                return Entity.FirstName;
            }

            set
            {
                Entity.FirstName = value;
                RaisePropertyChanged(() => this.FirstName);
            }
        }

        /// <summary>
        /// Unlike FirstName, the Cyrillic alternative here also accepts the capital Latin letters
        /// I, V and X, so "Иванов II" passes. Neither alternative accepts a comma.
        /// </summary>
        [IsRequired("Фамилия", "поле обязательно для заполнения")]
        [Regex(
            @"(^([А-Яа-яёЁIVX0-9\(\)\'\-\.\`\s]*$)|^([A-Za-z0-9\(\)\'\-\.\`\s]*)$)",
            "Поле может содержать только буквы русского или латинского алфавитов, цифры, дефис, пробел, апостроф, точку, круглые скобки, римские цифры I, V, X. В поле недопустимо одновременно использовать русские и латинские буквы",
            "Фамилия",
            false)]
        [TrackChanges]
        public string LastName
        {
            get
            {
                return Entity.LastName;
            }

            set
            {
                Entity.LastName = value;
                RaisePropertyChanged(() => this.LastName);
            }
        }

        /// <summary>
        /// Uses the same pattern as FirstName but has no IsRequired, so an empty middle name is
        /// accepted.
        /// </summary>
        [TrackChanges]
        [Regex(
        @"(^([А-Яа-яёЁ0-9,()\'\-\.\`\s]*$)|^([A-Za-z0-9,()\'\-\.\`\s]*)$)",
            "поле может содержать только буквы русского или латинского алфавитов, цифры, дефис, пробел, апостроф, точку. В поле недопустимо одновременно использовать русские и латинские буквы.",
            "Отчество",
            false)]
        public string MiddleName
        {
            get
            {
                return Entity.MiddleName;
            }

            set
            {
                Entity.MiddleName = value;
                RaisePropertyChanged(() => this.MiddleName);
            }
        }

        [TrackChanges]
        public string Gender
        {
            get
            {
                return Entity.Gender;
            }

            set
            {
                Entity.Gender = value;
                RaisePropertyChanged(() => this.Gender);
            }
        }

        [TrackChanges]
        public string Citizenship
        {
            get
            {
                return Entity.Citizenship;
            }

            set
            {
                Entity.Citizenship = value;
                RaisePropertyChanged(() => this.Citizenship);
            }
        }

        public string Avatar
        {
            get
            {
                return Entity.Avatar;
            }

            set
            {
                Entity.Avatar = value;
                RaisePropertyChanged(() => this.Avatar);
            }
        }

        public string AvatarUuid
        {
            get
            {
                return Entity.AvatarUuid;
            }

            set
            {
                Entity.AvatarUuid = value;
                this.RaisePropertyChanged(() => this.AvatarUuid);
            }
        }

        public string Snils
        {
            get
            {
                return Entity.Snils;
            }

            set
            {
                Entity.Snils = value;
                RaisePropertyChanged(() => this.Snils);
            }
        }

        /// <summary>
        /// Validated as digits with a declared length of 12; there is no IsRequired, so emptiness
        /// is handled only by these two attributes.
        /// </summary>
        [OnlyDigits("ИНН", "поле должно содержать только цифры")]
        [Length(12, "ИНН", "")]
        public string Inn
        {
            get
            {
                return Entity.Inn;
            }

            set
            {
                Entity.Inn = value;
                RaisePropertyChanged(() => this.Inn);
            }
        }

        public bool Trusted            
        {
            get
            {
                // Falls back to false when no entity is wrapped.
                return Entity != null && Entity.Trusted;
            }

            set
            {
                Entity.Trusted = value;
                RaisePropertyChanged(() => Trusted);
            }
        }

        public string Status
        {
            get
            {
                return Entity.Status;
            }

            set
            {
                Entity.Status = value;
                RaisePropertyChanged(() => this.Status);
            }
        }

        [PastDateTime("Дата рождения", "неверная дата")]
        [TrackChanges]
        public System.DateTime? BirthDate
        {
            get
            {
                return Entity.BirthDate;
            }

            set
            {
                Entity.BirthDate = value;
                RaisePropertyChanged(() => this.BirthDate);
            }
        }

        [TrackChanges]
        public string BirthPlace
        {
            get
            {
                return Entity.BirthPlace;
            }

            set
            {
                Entity.BirthPlace = value;
                RaisePropertyChanged(() => this.BirthPlace);
            }
        }

        public string ETag
        {
            get
            {
                return Entity.ETag;
            }

            set
            {
                Entity.ETag = value;
                RaisePropertyChanged(() => this.ETag);
            }
        }

        /// <summary>
        /// Read-only and taken from the entity's own FullName; editing FirstName, LastName or
        /// MiddleName raises no notification for it.
        /// </summary>
        public string FullName
        {
            get
            {
                return Entity.FullName;
            }
        }

        /// <summary>
        /// Builds a new DocumentDecor on every read, so two reads give different wrapper objects
        /// over the same passport. Returns null when there is no entity or no passport.
        /// </summary>
        public DocumentDecor Passport
        {
            get
            {
                if (Entity != null && Entity.Passport != null)
                {
                    return new DocumentDecor(Entity.Passport);
                }

                return null;
            }
        }

        /// <summary>
        /// Null-conditional access makes this false when no entity is wrapped. Only the
        /// ConfirmedProfile level shows it, the same rule ConsentsVisible uses.
        /// </summary>
        public bool BiomethricVisible
        {
            get
            {
                return Entity?.LevelProfile == LevelProfileType.ConfirmedProfile;
            }
        }

        public bool ConsentsVisible
        {
            get
            {
                return Entity?.LevelProfile == LevelProfileType.ConfirmedProfile;
            }
        }

        /// <summary>
        /// False both when no entity is wrapped and when BiomStu is null.
        /// </summary>
        public bool BiomethricVerified
        {
            get
            {
                return Entity?.BiomStu ?? false;
            }
        }

        public Documents Documents
        {
            get
            {
                return Entity.Documents;
            }

            set
            {
                Entity.Documents = value;
                RaisePropertyChanged(() => this.Documents);
                // Passport is raised as well so that bindings re-read it after the documents
                // change; the profile-level properties are then re-raised so their bindings
                // re-read LevelProfile.
                RaisePropertyChanged(() => this.Passport);
                UpdateProfileLevelBindings();
            }
        }

        public LevelProfileType LevelProfile
        {
            get
            {
                // A null level maps to Undefined, which matches none of the Is...Profile flags.
                return Entity.LevelProfile ?? LevelProfileType.Undefined;
            }
        }

        /// <summary>
        /// Raises LevelProfile and the Lite, Standard and Confirmed flags. It is called only from
        /// the Documents setter.
        /// </summary>
        private void UpdateProfileLevelBindings()
        {
            RaisePropertyChanged(() => this.LevelProfile);
            RaisePropertyChanged(() => this.IsLiteProfile);
            RaisePropertyChanged(() => this.IsStandardProfile);
            RaisePropertyChanged(() => this.IsConfirmedProfile);
        }
    }
}
