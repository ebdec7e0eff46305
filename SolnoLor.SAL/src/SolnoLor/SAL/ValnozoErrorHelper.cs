/*
 * Translates server error codes into Russian user-facing messages through a static dictionary that
 * the static constructor fills once. IsKnownError tests whether a code is listed, and
 * GetErrorByCode returns its message, or an empty string when the code is null, empty or not
 * listed. Lookups use the default ordinal, case-sensitive string comparison, so a code must match
 * the key exactly.
 */
using System.Collections.Generic;

namespace SolnoLor.SAL
{
  public static class ValnozoErrorHelper
  {
    #region Private Fields,Consts

    /// <summary>
    /// Process-wide table shared by all callers; keys are codes exactly as received, and a value
    /// may be empty.
    /// </summary>
    private static Dictionary<string, string> _errorsDictionary;

    #endregion

    /// <summary>
    /// Runs once before the class is first used, so the table is complete before either public
    /// method reads it. Its last entry maps to an empty string, which GetErrorByCode returns
    /// exactly as it does for an unlisted code.
    /// </summary>
    static ValnozoErrorHelper()
    {
      // Keys mix "VALNOZO-nnnnnn" codes, a bare numeric code and dotted service keys, so callers must
      // pass the code exactly as the server sends it.
      _errorsDictionary = new Dictionary<string, string>
                            {
                              { "6", "Вы не авторизованы" },
                              { "VALNOZO-000001", "При обращении к серверу возникла ошибка" },
                              { "VALNOZO-020006", "Указано более одного идентификационного документа" },
                              { "VALNOZO-020007", "Не удается обновить данные." },
                              { "VALNOZO-020010", "К сожалению, в данный момент нельзя изменять данные учетной записи, прошедшей процедуру проверки." },
                              { "VALNOZO-030002", "Некоторые обязательные поля не заполнены" },
                              { "VALNOZO-032002", "Не удается подтвердить номер. Возможно он уже подтвержден, либо истек срок действия кода." },
                              { "VALNOZO-032004", "Указан некорректный код подтверждения контакта" },
                              { "VALNOZO-032010", "У вас уже задан этот тип контакта" },
                              { "VALNOZO-032101", "Указан некорректный адрес электронной почты" },
                              { "VALNOZO-032201", "Номер мобильного телефона содержит недопустимые символы" },
                              { "VALNOZO-032202", "Номер мобильного телефона указан в неверном формате" },
                              { "VALNOZO-032302", "Номер телефона указан в неверном формате" },
                              { "VALNOZO-033005", "Укажите дату выдачи документа" },
                              { "VALNOZO-033006", "Некорректная дата выдачи документа" },
                              { "VALNOZO-033007", "Укажите дату окончания срока действия документа" },
                              { "VALNOZO-033008", "Некорректная дата окончания срока действия документа" },
                              { "VALNOZO-033104", "Введите код подразделения в паспорте" },
                              { "VALNOZO-033301", "Серия документа может содержать только цифры и буквы русского алфавита." },
                              { "VALNOZO-034001", "Индекс должен содержать 6 цифр" },
                              { "VALNOZO-034003", "Необходимо указать индекс" },
                              { "VALNOZO-034004", "Необходимо указать город и улицу" },
                              { "VALNOZO-034005", "Хотя бы одно из этих полей должно быть заполнено: дом, корпус или строение." },
                              { "VALNOZO-034501", "Недопустимые символы в государственном регистрационном знаке. Используйте цифры от 0 до 9 и заглавные русские буквы (А, В, Е, К, М, Н, О, Р, С, Т, У, Х). Для некоторых типов номеров можно использовать заглавные латинские буквы (C, D, H, M)." },
                              { "VALNOZO-035102", "Поле может содержать только буквы русского или латинского алфавитов, цифры, дефис, пробел, апостроф, точку. В поле недопустимо одновременно использовать русские и латинские буквы." },
                              { "VALNOZO-036102", "Введенный СНИЛС не существует" },
                              { "VALNOZO-036103", "Подтвержденная учетная запись с таким СНИЛС уже существует." },
                              { "VALNOZO-036201", "ИНН должен состоять из 12 цифр" },
                              { "VALNOZO-036203", "Введенный ИНН не существует" },
                              { "VALNOZO-036209", "ИНН не может быть указан в упрощенной учетной записи" },
                              { "VALNOZO-039802", "Неверный код подтверждения" },
                              { "VALNOZO-039803", "Адрес электронной почты уже используется в другой учетной записи. Если вы уже регистрировались, попробуйте войти в свою учетную запись, либо укажите другой адрес электронной почты." },
                              { "VALNOZO-039804", "Номер мобильного телефона уже используется в другой учетной записи. Если вы уже регистрировались, попробуйте войти в свою учетную запись, либо укажите другой номер мобильного телефона." },
                              { "VALNOZO-039805", "Учетная запись уже активирована" },
                              { "service.error.passport.is.empty", "Не удалось  подключить госпочту: в профиле не заполнен паспорт" },
                              { "error.service.internal", "Госпочта уже подключена" },
                              { "VALNOZO-020013", "Пользователь не подтвержден" },
                              { "VALNOZO-039812", string.Empty }
                            };
    }

    #region Public Properties, Indexers

    /// <summary>
    /// Private accessor that both public methods read through; assigning it replaces the whole
    /// table for both.
    /// </summary>
    private static Dictionary<string, string> ErrorsDictionary
    {
      get { return _errorsDictionary; }
      set { _errorsDictionary = value; }
    }

    #endregion
    
    #region Public Methods

    /// <summary>
    /// Returns true for a listed code whose message is empty, such as "VALNOZO-039812", so use this
    /// rather than an empty result from GetErrorByCode to tell listed codes from unlisted ones. A
    /// null code makes Dictionary.ContainsKey throw ArgumentNullException, unlike GetErrorByCode.
    /// </summary>
    public static bool IsKnownError(string valnozoErrorCode)
    {
      return ErrorsDictionary.ContainsKey(valnozoErrorCode);
    }

    /// <summary>
    /// Checks for null or empty before the lookup because the dictionary rejects null keys.
    /// "VALNOZO-000001" returns its entry, while "valnozo-000001" returns an empty string because
    /// matching is case-sensitive.
    /// </summary>
    public static string GetErrorByCode(string valnozoErrorCode)
    {
      if (string.IsNullOrEmpty(valnozoErrorCode) || !ErrorsDictionary.ContainsKey(valnozoErrorCode))
      {
        return string.Empty;
      }
      return ErrorsDictionary[valnozoErrorCode];
    }

    #endregion
  }
}
