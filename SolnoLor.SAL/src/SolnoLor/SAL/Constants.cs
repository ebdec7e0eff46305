/*
 * Holds shared string constants for the service layer: Russian user-facing error texts keyed by
 * status code, HTML and cookie names for authentication handling, and composite format strings for
 * request logging. Everything is a compile-time constant except HttpErrors, a dictionary built
 * once by its static field initializer before the nested class is first used.
 */
using System.Collections.Generic;
using SolnoLor.Entities;

namespace SolnoLor.SAL.Security
{
  internal static class Constants
  {
    public static class RequestErrors
    {
      /// <summary>
      /// Reused as the Title of the "504" entry below, so changing this text changes that entry
      /// too.
      /// </summary>
      public const string Timeout = "Истекло время ожидания ответа от сервера.";
      public const string NullHandler = "Некорректный ответ сервера.";

      /// <summary>
      /// Keyed by the status code as a decimal string, so a lookup must pass "404", not the number
      /// 404 or an enum name such as "NotFound"; each Error repeats its key in Code. Most entries
      /// share one generic title and message; only 401, 412, 504 and 1001 differ from it.
      /// </summary>
      public static Dictionary<string, Error> HttpErrors = new Dictionary<string, Error>
                                                                      {
                                                                        { "400", new Error{Code = "400", Title = "Что-то пошло не так.", Message = "Сервис временно недоступен"} },
                                                                        { "401", new Error{Code = "401", Title = "Вы не авторизованы", Message = "Для дальнейшей работы приложения необходимо авторизоваться."} },
                                                                        { "403", new Error{Code = "403", Title = "Что-то пошло не так.", Message = "Сервис временно недоступен"} },
                                                                        { "404", new Error{Code = "404", Title = "Что-то пошло не так.", Message = "Сервис временно недоступен"} },
                                                                        { "412", new Error{Code = "412", Title = "Что-то пошло не так.", Message = "Не удается сохранить данные. Попробуйте позже."} },
                                                                        { "409", new Error{Code = "409", Title = "Что-то пошло не так.", Message = "Сервис временно недоступен"} },
                                                                        { "500", new Error{Code = "500", Title = "Что-то пошло не так.", Message = "Сервис временно недоступен"} },
                                                                        { "501", new Error{Code = "501", Title = "Что-то пошло не так.", Message = "Сервис временно недоступен"} },
                                                                        { "502", new Error{Code = "502", Title = "Что-то пошло не так.", Message = "Сервис временно недоступен"} },
                                                                        { "503", new Error{Code = "503", Title = "Что-то пошло не так.", Message = "Сервис временно недоступен"} },
                                                                        { "504", new Error{Code = "504", Title = Timeout, Message = "Сервис временно недоступен"} },
                                                                        { "1001", new Error{Code = "1001", Title = "Нет соединения.", Message = "Проверьте подключение к интернету и попробуйте еще раз"} }
                                                                      };
    }

    public static class Authentication
    {
      public const string FormsMediaTypeHeaderValue = "application/x-www-form-urlencoded";

      /// <summary>
      /// HTML element and attribute names to match while reading markup; in HTML a meta element
      /// whose http-equiv is "refresh" carries its delay and target in the content attribute.
      /// </summary>
      public const string MetaNodeName = "meta";
      public const string MetaContentAttributeName = "content";

      public const string InputNodeName = "input";
      public const string NameAttributeName = "name";
      public const string ValueAttributeName = "value";

      public const string HttpEquivAttributeName = "http-equiv";
      public const string HttpEquivAttributeRefreshValue = "refresh";

      public const string SPSessionCookieName = "sp_session";
      public const string JSessionCookieName = "JSESSIONID";
      /// <summary>
      /// Captures one cookie pair into named groups: for "NSC_abc=xyz; path=/" the nscname group is
      /// "NSC_abc" and nscvalue is "xyz", because the value group stops at the first semicolon.
      /// </summary>
      public const string NscCookieRegex = @"(?<nscname>NSC_\w+)=(?<nscvalue>([^;])*)";
      public const string BearerAuthName = "Bearer";
    }

    public static class RequestLog
    {
      public const string RequestLogTag = "GuRequestLog";
      /// <summary>
      /// Composite format strings for string.Format: Response expects three arguments in the order
      /// Uri, Content-Type, Status-Code, and each of the others expects one.
      /// </summary>
      public const string RequestError = "\n\rRequestError: {0}\n\r";
      public const string Response = "\n\rResponse: \n\rUri={0}\n\rContent-Type={1}\n\rStatus-Code={2}\n\r";
      public const string ResponseBody = "ResponseBody: {0}\n\r";
      public const string BaseRequestUri = "\n\rBaseRequestUri: {0}\n\r";
      public const string RequestContent = "RequestContent: {0}\n\r";
      public const string RequestBody = "RequestBody: {0}\n\r";
    }
  }
}
