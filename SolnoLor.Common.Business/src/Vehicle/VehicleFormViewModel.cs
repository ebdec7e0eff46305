/*
 * Wraps a Vehicle entity for an edit form, exposing its name, number plate and registration
 * certificate as validated, bindable properties that write straight through to the entity. A
 * snapshot string of those fields, taken at construction or by ResetInitialValues, is compared
 * with the current values to report ValuesModified. Each setter raises change notification for its
 * own property and for ValuesModified.
 */
using System;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Validation;

namespace SolnoLor.Common.Business.ViewModels.Vehicle
{
    class VehicleFormViewModel : BaseDecoratedEntity<global::SolnoLor.Entities.Profile.Vehicle>
    {
        public VehicleFormViewModel()
        {
            // An empty snapshot means ValuesModified stays false while the joined fields are empty
            // and turns true once any of them holds text.
            InitialValues = string.Empty;
        }

        public VehicleFormViewModel(global::SolnoLor.Entities.Profile.Vehicle serverEntity) : base(serverEntity)
        {
            InitialValues = ConcatDisplayedData(serverEntity);
        }

        /// <summary>
        /// Name, plate, series and number joined with no separator: "Car" + "A123BC77" + "77AB" +
        /// "123456" gives "CarA123BC7777AB123456". Only the joined text counts, so moving
        /// characters between adjacent fields is not seen as a change.
        /// </summary>
        string InitialValues { get; set; }

        public int Id
        {
            get { return Entity.Id; }
            set { Entity.Id = value; }
        }

        public bool ValuesModified
        {
            // Compared ignoring case under the current culture, so changing only letter case does
            // not count as a modification.
            get { return !InitialValues.Equals(ConcatDisplayedData(Entity), StringComparison.CurrentCultureIgnoreCase); }
        }


        /// <summary>
        /// Allows Cyrillic and Latin letters, digits, space, hyphen, apostrophe, dot and comma.
        /// </summary>
        [IsRequired("", "поле обязательно для заполнения", 0)]
        [AllowedCharacters("[- '\\.,А-яёЁA-Za-z0-9]*", "Символ <@> недопустим", "Символы <@> недопустимы", 1)]
        [Regex("^([- '\\.,A-Za-zА-яёЁ\\d]*)$", "неверный формат поля", "", false, 2)]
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


        /// <summary>
        /// Allows upper and lower Cyrillic letters, the Latin letters A, B, E, K, M, H, O, P, C, T,
        /// Y, X and D, and digits. The regex accepts several letter and digit layouts; for example
        /// A123BC77 matches the first: one letter, three digits, two letters, then two or three
        /// digits.
        /// </summary>
        [IsRequired("", "поле обязательно для заполнения", 0)]
        [AllowedCharacters("[А-Яа-яABEKMHOPCTYXD0-9]*", "Символ <@> недопустим", "Символы <@> недопустимы", 1)]
        [Regex("(^[АABВEЕKКMМHНOОPРCСTТYУХX]\\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX]{2}[0-9]{2,3}$)|(^[АABВEЕKКMМHНOОPРCСTТYУХX]{2}\\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX]\\d{2,3}$)|(^[АABВEЕKКMМHНOОPРCСTТYУХX]{2}\\d{2}[АABВEЕKКMМHНOОPРCСTТYУХX]{2}\\d{2,3}$)|(^[АABВEЕKКMМHНOОPРCСTТYУХX]{3}\\d{5,6}$)|(^\\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX]\\d{5,6}$)|(^\\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX]{2}\\d{3}$)|(^\\d{9}$)|(^\\d{3}[D]{2}\\d{3,4}$)|(^\\d{3}[D]\\d{5,6}$)|(^[АABВEЕKКMМHНOОPРCСTТYУХX]{2}\\d{5,7}$)|(^\\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX]\\d{2,3}$)|(^\\d{4}[АABВEЕKКMМHНOОPРCСTТYУХX]\\d{2,3}$)|(^\\d{4}[АABВEЕKКMМHНOОPРCСTТYУХX]{2}\\d{2,3}$)|(^\\d{4}[А-Я]{3}$)|(^[А-Я]\\d{4}[А-Я]{2}$)|(^[А-Я]{3}\\d{4}$)|(^\\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX][D]\\d{3}$)|(^[АABВEЕKКMМHНOОPРCСTТYУХX]\\d{5,8}$)|(^[АABВEЕKКMМHНOОPРCСTТYУХX]\\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX]{2}$)|(^\\d{4}[А-Я]{2}$)", "Некорректный формат номера", "", false, 2)]
        public string RegistrationNumber
        {
            get { return Entity.NumberPlate; }
            set
            {
                Entity.NumberPlate = value;
                RaisePropertyChanged(() => RegistrationNumber);
                RaisePropertyChanged(() => ValuesModified);
            }
        }

        /// <summary>
        /// Expects two digits, two letters or digits, whitespace and six digits, e.g. "77AB
        /// 123456"; the getter re-inserts the space that the setter strips.
        /// </summary>
        [Regex("^\\d{2}([АABВEЕKКMМHНOОPРCСTТYУХX0-9]{2})\\s\\d{6}", "Некорректный формат номера свидетельства", "", false, 2)]
        [IsRequired("", "поле обязательно для заполнения", 0)]
        [AllowedCharacters("[A-ZА-Я0-9 ]*", "Символ <@> недопустим", "Символы <@> недопустимы", 1)]
        public string Sts
        {
            get
            {
                // Shows "Series Number" when Number is non-empty or Series is longer than four
                // characters; otherwise only Series, so a partial entry such as "77A" comes back
                // without a trailing space.
                if (!String.IsNullOrEmpty(Entity.RegCertificate.Number) || !String.IsNullOrEmpty(Entity.RegCertificate.Series) && Entity.RegCertificate.Series.Length > 4)
                {
                    return Entity.RegCertificate.Series + " " + Entity.RegCertificate.Number;
                }

                return Entity.RegCertificate.Series;
            }
            set
            {
                // After the spaces are removed, the first four characters become Series and the
                // rest Number: "77AB 123456" gives Series "77AB" and Number "123456". Shorter
                // input goes entirely into Series and Number is cleared.
                value = value.Replace(" ", "");

                if (value.Length >= 4)
                {
                    Entity.RegCertificate.Series = value.Substring(0, 4);
                    Entity.RegCertificate.Number = value.Substring(4, value.Length - 4);
                }
                else
                {
                    Entity.RegCertificate.Number = string.Empty;
                    Entity.RegCertificate.Series = value.Substring(0, value.Length);
                }

                RaisePropertyChanged(() => Sts);
                RaisePropertyChanged(() => ValuesModified);
            }
        }

        string ConcatDisplayedData(global::SolnoLor.Entities.Profile.Vehicle serverEntity)
        {
            // A null RegCertificate contributes an empty string, and a null Name or NumberPlate
            // also adds nothing because string concatenation treats null as empty.
            return serverEntity.Name + serverEntity.NumberPlate + (serverEntity.RegCertificate != null ? serverEntity.RegCertificate.Series + serverEntity.RegCertificate.Number : string.Empty);
        }

        public void ResetInitialValues()
        {
            // Takes a fresh snapshot so ValuesModified reads false until the next edit; this call
            // raises no change notification itself.
            InitialValues = ConcatDisplayedData(Entity);
        }
    }
}
