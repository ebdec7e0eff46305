/*
 * Russian-language field labels and validation messages, kept as string constants. The labels name
 * fields such as name parts, birth date, tax and insurance numbers, passport data, vehicle data
 * and contacts. The Error strings describe what is wrong with a value, and some of them are
 * composite format strings with {0} and {1} placeholders for length limits. Because these are
 * const, their values are copied into the assemblies that use them, so a changed text takes effect
 * only after those assemblies are recompiled.
 */
namespace SolnoLor.Entities.Validation
{
    public static class ValidationConsts
    {
        /// <summary>
        /// Alias constants are display names of fields. This one is the full name, and the three
        /// that follow are its parts.
        /// </summary>
        public const string FioAlias = "ФИО";
        public const string FirstNameAlias = "Имя";
        public const string LastNameAlias = "Фамилия";
        public const string PatronymicAlias = "Отчество";
        public const string BirthDateAlias = "Дата рождения";
        public const string SnilsAlias = "СНИЛС";
        public const string InnAlias = "ИНН";
        /// <summary>
        /// This label and the next few have no Alias suffix but are still field labels.
        /// </summary>
        public const string PayerCode = "Код плательщика";
        public const string DrivingLicenseAlias = "Номер вод. удостоверения";
        public const string CarNumber = "Госномер";
        public const string Summ = "Сумма";
        public const string CarRegNumber = "СТС";
        /// <summary>
        /// A lower-case message fragment saying that the field may contain only digits.
        /// </summary>
        public const string DigitsError = "поле должно содержать только цифры";


            /// <summary>
            /// Passport labels: series, number, both together, foreign passport series and number,
            /// issue date, and subdivision code.
            /// </summary>
            public const string PassportSeries = "Серия паспорта";
            public const string PassportNumber = "Номер паспорта";
            public const string PassportSeriesNumberAlias = "Серия и номер паспорта";
            public const string ForeignPassportSeriesNumberAlias = "Серия и номер заграничного паспорта"; 
            public const string PassportIssueDateAlias = "Дата выдачи паспорта";
            /// <summary>
            /// This holds the same text as SimpleIssueDate below.
            /// </summary>
            public const string SimpleIssueDateAlias = "Дата выдачи";
            public const string PassportIssueId = "Код подразделения";

        /// <summary>
        /// A format string with the minimum length in {0} and the maximum in {1}. For example,
        /// string.Format(RangeError, 2, 50) reads "length must be at least 2 and at most 50
        /// characters".
        /// </summary>
        public const string RangeError = "длина поля должна быть не менее {0} и не более {1} символов";
        /// <summary>
        /// Takes only the maximum length in {0}.
        /// </summary>
        public const string RangeMaxLenError = "длина поля должна быть не более {0} символов";
        /// <summary>
        /// Takes the exact required length in {0}. For example, 10 gives "field length must be 10
        /// characters".
        /// </summary>
        public const string LenghtError = "длина поля должна быть {0} символов";
        public const string IsRequiredError = "поле обязательно для заполнения";
        public const string FormatError = "неверный формат поля";
        /// <summary>
        /// Describes an accepted number as 12 or 14 digits, where a 12-digit number may have Y as
        /// its third or fourth character. The escaped quotes print Y inside quotes.
        /// </summary>
        public const string ErpIdFormatError = "Номер проверки может состоять из 12 или 14 цифр. У 12-значных номеров третий или четвертый символ может быть \"Y\"";
        /// <summary>
        /// States that a comma is allowed only in the middle of a word.
        /// </summary>
        public const string CommaNotInCenterFormatError = "Запятая допустима только в середине слова";
        /// <summary>
        /// Asks the user to type letters from one alphabet only, Russian or English.
        /// </summary>
        public const string OnlyRusOrEngCharsFormatError = "Используйте буквы только русского или только английского алфавита";
        public const string EmailFormatError = "Проверьте правильность введенного адреса";
        public const string PhoneFormatError = "Некорректный формат телефона";
        /// <summary>
        /// Full-name rule: Russian or Latin letters, digits, hyphen, space, apostrophe and dot are
        /// allowed, but the two alphabets may not be mixed. ForeignFioError below allows Latin
        /// letters only.
        /// </summary>
        public const string FioError = "поле может содержать только буквы русского или латинского алфавитов, цифры, дефис, пробел, апостроф, точку. В поле недопустимо одновременно использовать русские и латинские буквы.";
        public const string ForeignFioError = "поле может содержать только буквы латинского алфавита, цифры, дефис, пробел, апостроф, точку.";

        // Сообщения обращения в ОГ
        public const string MessageText = "Текст сообщения";
        /// <summary>
        /// Label for the payment or charge type of a message. MessageSubject is the label for the
        /// message topic.
        /// </summary>
        public const string MessageSubjectType = "Тип оплаты/начисления";
        public const string MessageSubject = "Тема сообщения";

        // Телефон
        public const string MobilePhone = "Мобильный телефон";
        /// <summary>
        /// Generic phone label, used alongside MobilePhone above.
        /// </summary>
        public const string Phone = "Телефон";

        public const string Email = "Адрес электронной почты";
        /// <summary>
        /// Alert texts. The first asks for an e-mail address so that a letter can be sent, and the
        /// second asks the user to accept the forwarding terms.
        /// </summary>
        public const string EmailAlert = "Пожалуйста, введите e-mail адрес, чтобы мы могли отправить письмо.";
        public const string MailResultAgreeAlert = "Чтобы мы могли отослать письмо, вам необходимо согласиться с условиями пересылки";

        /// <summary>
        /// Label for a meter reading.
        /// </summary>
        public const string MeterReading = "Показания счетчика";

        // Адресат обращения
        public const string Addressee = "Кому";
        /// <summary>
        /// Addressee is labelled "To", and Appeal is the label for the appeal itself.
        /// </summary>
        public const string Appeal = "Обращение";

        // ТС
        public const string VehicleName = "Название ТС";
        /// <summary>
        /// Vehicle labels: name, state registration plate, and the series and number of the
        /// registration certificate.
        /// </summary>
        public const string VehicleNumber = "Государственный регистрационный знак";
        public const string VehicleSts = "Серия и номер свидетельства о регистрации";

        /// <summary>
        /// Begins with a comma and ends with a colon, so it reads as a continuation of preceding
        /// text and is followed by the list of fields.
        /// </summary>
        public const string ErrorInFields = ", неверно заполнены поля:";
        /// <summary>
        /// Lower-case message for an invalid date.
        /// </summary>
        public const string InvalidDate = "неверная дата";
        public const string ExpiryDate = "Действителен до";
        /// <summary>
        /// Generic document labels: issuing authority, number, series and issue date.
        /// MilitaryIssuedBy names a military commissariat as the issuer, and ActNumber is the civil
        /// record entry number.
        /// </summary>
        public const string IssuedBy = "Орган, выдавший документ";
        public const string SimpleNumber = "Номер";
        public const string SimpleSeries = "Серия";
        public const string SimpleIssueDate = "Дата выдачи";
        public const string MilitaryIssuedBy = "Выдан военным комиссариатом";
        public const string ActNumber = "Номер актовой записи";

        /// <summary>
        /// Labels for the Cyrillic and Latin parts of a series. BirthDate repeats the text of
        /// BirthDateAlias.
        /// </summary>
        public const string SeriesCyrillic = "Серия кириллические";
        public const string SeriesLatin = "Серия латинские";
        public const string BirthDate = "Дата рождения";

        //Свидетельство о рождении
        public const string BirthCertificateSeriesError = "Суммарная длина поля, с учетом тире, должна быть не более 10 символов";
    }
}
