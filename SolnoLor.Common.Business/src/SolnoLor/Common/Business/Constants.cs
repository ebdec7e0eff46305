/*
 * Shared string constants: the metrics key, event and parameter names, access-right masks, and
 * regular expressions with companion allowed-character classes for phone, name, vehicle, email,
 * registration-number and vehicle-certificate input.
 */
namespace SolnoLor.Common.Business
{
    public static class Constants
    {
        /// <summary>
        /// BusinessApp.StartMetric passes this to IMetrica.Start, but only when a metrics service
        /// can be resolved.
        /// </summary>
        public const string YandexMetrikaApiKey = "YOUR_YANDEX_METRIKA_API_KEY";

        public static class MetrikaEvents
        {
            public static string CatalogScreenOpen = "CatalogServices_screen_open";
            public static string ServiceScreenOpen = "from_AllServices_To_Service";
            public static string SituationScreenOpen = "GroupOfSituation_activated";
            public static string MobileParamName = "mobile";
            public static string PortalParamName = "portal";
            public static string SituationParamName = "SituationName";


            public static string Profile_Save = "Profile_Save";
            public static string Profile_Delete = "Profile_Delete";
            public static string Delete_PowerOfAttorne = "Delete_PowerOfAttorne";
            public static string Blocking_Employee = "Blocking_Employee";
            public static string Unlocking_Employee = "Unlocking_Employee";
        }

        public static class Params
        {
            public static string EmployeesList = "information_employee"; // Информация о работниках
            public static string VehicleList = "information_transport"; //Информация о ТС
        }

        public static class AccessRightsConsts
        {
            //Вхождение в такую строку, как правило, означает, что пользователь -- администратор
            public const string AdminMask = "ORG_ADMIN";
            public const string EmployeeWithDraftRightsMask = "PGU.ORG_CAB.ACCESS";
        }

        public static class ValidationConsts
        {
            /// <summary>
            /// The number starts with +7 or 8, then an optional space and optional parentheses
            /// around three digits, then 3-2-2 digits with optional hyphens, then an optional
            /// extension of * or ✱ and 3 to 6 digits. Traced on "+7 (900) 123-45-67*1234": "+7", "
            /// ", "(900)", " ", "123-45-67", "*1234" all match.
            /// </summary>
            public const string CorporatePhonePattern = "^(\\+7|8)\\s?\\(?[\\d]{3}\\)?[\\s]?\\d{3}-?\\d{2}-?\\d{2}((\\*|✱)\\d{3,6})?$";
            /// <summary>
            /// The value must be wholly Cyrillic or wholly Latin, because each alternative is
            /// anchored at both ends. Spaces, hyphens, apostrophes, dots, parentheses and digits
            /// may join either script. ё and Ё are listed separately because they fall outside the
            /// А-я range. Both alternatives use *, so an empty string also matches.
            /// </summary>
            public const string SomeNamePattern = @"^([- '\.()А-яёЁ\d]*)$|^([- '\.()A-Za-z\d]*)$";
            public const string SomeNamePatternWithComma = @"^([- '\,.()А-яёЁ\d]*)$|^([- '\,.()A-Za-z\d]*)$";
            /// <summary>
            /// Identical to SomeNamePattern.
            /// </summary>
            public const string MiddleNamePatternRusOrEng = @"^([- '\.()А-яёЁ\d]*)$|^([- '\.()A-Za-z\d]*)$";
            /// <summary>
            /// This pattern has a single alternative, so Cyrillic and Latin letters may mix, and it
            /// also admits commas.
            /// </summary>
            public const string VehicleNamePattern = @"^([- '\.,A-Za-zА-яёЁ\d]*)$";
            public const string VehicleNameAllowed = "[- '\\.,А-яёЁA-Za-z0-9]*";
            public const string EmailPatternAlt = @"[A-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[A-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?";
            /// <summary>
            /// Only lowercase letters are listed, so matching mixed-case input depends on the
            /// options used. A domain label holds at most 63 characters (1 + 61 + 1). The final
            /// label must be one of the listed names or any two letters.
            /// </summary>
            public const string EmailPattern =
                @"^[-a-z0-9!#$%&'*+/=?^_`{|}~]+(?:\.[-a-z0-9!#$%&'*+/=?^_`{|}~]+)*" + @"@(?:[a-z0-9]([-a-z0-9]{0,61}[a-z0-9])?\.)*" + @"(?:aero|arpa|asia|biz|cat|com|coop|edu|gov|info|int|jobs|mil|mobi|museum|name|net|org|pro|tel|travel|[a-z][a-z])$";

            /// <summary>
            /// Each alternative carries its own anchors, so the whole value must fit one format.
            /// The letter classes hold both Cyrillic letters and their Latin look-alikes. Traced on
            /// the first format with "А123ВС45": letter А, digits 123, letters ВС, then a region of
            /// 2 or 3 digits, 45.
            /// </summary>
            public const string TsRegNumPattеrn = @"(^[АABВEЕKКMМHНOОPРCСTТYУХX]\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX]{2}[0-9]{2,3}$)|" +
                "(^[АABВEЕKКMМHНOОPРCСTТYУХX]{2}\\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX]\\d{2,3}$)|" +
                @"(^[АABВEЕKКMМHНOОPРCСTТYУХX]{2}\d{2}[АABВEЕKКMМHНOОPРCСTТYУХX]{2}\d{2,3}$)|" +
                @"(^[АABВEЕKКMМHНOОPРCСTТYУХX]{3}\d{5,6}$)|" +
                @"(^\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX]\d{5,6}$)|" +
                @"(^\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX]{2}\d{3}$)|" +
                @"(^\d{9}$)|" +
                @"(^\d{3}[D]{2}\d{3,4}$)|" + //дилер
                @"(^\d{3}[D]\d{5,6}$)|" +
                @"(^[АABВEЕKКMМHНOОPРCСTТYУХX]{2}\d{5,7}$)|" + //такси
                @"(^\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX]\d{2,3}$)|" +
                @"(^\d{4}[АABВEЕKКMМHНOОPРCСTТYУХX]\d{2,3}$)|" +
                @"(^\d{4}[АABВEЕKКMМHНOОPРCСTТYУХX]{2}\d{2,3}$)|" +
                @"(^\d{4}[А-Я]{3}$)|" +
                @"(^[А-Я]\d{4}[А-Я]{2}$)|" +
                @"(^[А-Я]{3}\d{4}$)|" +
                @"(^\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX][D]\d{3}$)|" +
                @"(^[АABВEЕKКMМHНOОPРCСTТYУХX]\d{5,8}$)|" +
                @"(^[АABВEЕKКMМHНOОPРCСTТYУХX]\d{3}[АABВEЕKКMМHНOОPРCСTТYУХX]{2}$)|"+ //гос номер трактора
                 @"(^\d{4}[А-Я]{2}$)";


            public const string TsRegNumAllowed = "[А-Яа-яABEKMHOPCTYX0-9]*";

            //Паттерн СТС пишем для Рос. и Белорусских СТС, т.к. буквы для регионов и Белоруссии
            //отличаются, потому формируем алфавит из всех возможных букв
            public const string StsPattern = "^\\d{2}([АABВEЕKКMМHНOОPРCСTТYУХX0-9]{2})\\s\\d{6}";
            /// <summary>
            /// This uses the same letters as the certificate pattern plus digits and a space. The
            /// space is needed because the pattern requires whitespace before the six-digit number.
            /// </summary>
            public const string StsAllowed = "[АABВEЕKКMМHНOОPРCСTТYУХX0-9 ]*";
        }
    }
}
