/*
 * Turns a push-notification parameter string into a target view model type and its navigation
 * argument, and reports the outcome to a metrics service. Every entry point strips an optional
 * "et=" prefix, URL-unescapes the rest, splits it on '|' and treats the first piece as the push
 * mnemonic. IsKnownParameter only checks that mnemonic against a fixed list, while
 * ProcessParameter maps each mnemonic to a screen. Some mappings have side effects: they set a
 * Settings flag, publish a debts filter message or mark the session for revocation.
 * NavigateWithPushParameters takes the parameter stored in Settings.PushParameterToNavigate,
 * clears it and shows the resolved screen; ReportAppStartedWithPushParameters runs the same
 * mapping only to send an analytics event.
 */
using System;
using System.Linq;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Navigation;
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Feed;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Orders;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Services
{

    /// <summary>
    /// Base class for parsing of push-notification parameters and navigation
    /// You must register this object as IoC overriden with type BasePushDataService
    /// </summary>
    public abstract class BasePushDataService : MvxNavigatingObject
    {
        /// <summary>
        /// Only these mnemonics pass IsKnownParameter.
        /// </summary>
        private static readonly string[] KnownParameters = new string[]
        {
            FEEDBACK_KEY,
            ORDER_STATUS,
            ORDER_PAYMENT,
            EQUEUE_NOTIF_REMINDER,
            EQUEUE_NOTIF,            
            GEPS_MESSAGE_STATUS,
            ORDER_DETAILS,
            ORDER_DETAILS_DUTY,
            GIBDD_DETAILS,
            ZENDATRA_DETAILS,
            FSSP_DETAILS,
            INTEGRATION_MODULE,
            GEPS_TRG,
            DISCLAIMER_NOTIF,
            PUSH_NAVIGATION,
            TRM_DISC
        };

        /// <summary>
        /// Значение для передачи в метрику, если не удается распарсить параметр из push
        /// </summary>
        private const string _EMPTY_PARAMETER = "EMPTY";

        /// <summary>
        /// Feedback
        /// </summary>
        public const string FEEDBACK_KEY = "FEEDBACK";

        /// <summary>
        /// Order status
        /// </summary>
        public const string ORDER_STATUS = "ORDER_STATUS";

        /// <summary>
        /// Order payment
        /// </summary>
        public const string ORDER_PAYMENT = "ORDER_PAYMENT";

        /// <summary>
        /// Equeue notif reminder
        /// </summary>
        public const string EQUEUE_NOTIF_REMINDER = "EQUEUE_NOTIF_REMINDER";

        /// <summary>
        /// Equeue notif
        /// </summary>
        public const string EQUEUE_NOTIF = "EQUEUE_NOTIF";

        /// <summary>
        /// Geps order message
        /// </summary>
        public const string GEPS_MESSAGE_STATUS = "GEPS_MESSAGE_STATUS";

        /// <summary>
        /// Order details
        /// </summary>
        public const string ORDER_DETAILS = "ORDER_DETAILS";

        /// <summary>
        /// Order details with duty
        /// </summary>
        public const string ORDER_DETAILS_DUTY = "ORDER_DETAILS_DUTY";

        /// <summary>
        /// Mnemonic "IM"; ProcessParameter handles it exactly like ORDER_DETAILS and
        /// ORDER_DETAILS_DUTY.
        /// </summary>
        public const string INTEGRATION_MODULE = "IM";

        /// <summary>
        /// GEPS_TRG initiator
        /// </summary>
        public const string GEPS_TRG = "GEPS_TRG";

        /// <summary>
        /// PUSH_NAVIGATIOn
        /// </summary>
        public const string PUSH_NAVIGATION = "PUSH_NAVIGATION";

        /// <summary>
        /// ГИБДД
        /// </summary>
        public const string GIBDD_DETAILS = "GIBDD_DETAILS";

        /// <summary>
        /// ФНС
        /// </summary>
        public const string ZENDATRA_DETAILS = "ZENDATRA_DETAILS";

        /// <summary>
        /// ФССП
        /// </summary>
        public const string FSSP_DETAILS = "FSSP_DETAILS";

        /// <summary>
        /// Дисклеймер (ссылка на GEPS сервис)
        /// </summary>
        public const string DISCLAIMER_NOTIF = "DISCLAIMER_NOTIF";

        /// <summary>
        /// Event для "принудительного выхода из учетки"
        /// </summary>
        public const string TRM_DISC = "TRM_DISC";

        /// <summary>
        /// Ключ для параметра с данными о пгу (full_name, code и т.п.)
        /// </summary>
        public const string PGU_PARAMS_KEY = "data.pguParams";

        /// <summary>
        /// Ключ для параметра с payload (data.payload)
        /// </summary>
        public const string PAYLOAD_PARAM_KEY = "data.payload";

        /// <summary>
        /// Returns true when the decoded mnemonic is in KnownParameters, e.g.
        /// "et=ORDER_DETAILS%7C141" becomes "ORDER_DETAILS|141", whose first piece "ORDER_DETAILS"
        /// matches; failures are sent to metrics only when reportError is set.
        /// </summary>
        public bool IsKnownParameter(string parameter, bool reportError = false)
        {
            try
            {
                // A null parameter makes StartsWith throw, which the catch below turns into false
                // without a report.
                var parameterString = parameter;
                if (parameterString.StartsWith("et=", StringComparison.Ordinal))
                {
                    parameterString = parameterString.Substring(3);
                }

                // Percent-escapes are decoded before splitting, so an encoded separator such as
                // %7C becomes '|'.
                var decodedString = Uri.UnescapeDataString(parameterString);

                var parsedArray = decodedString.Split('|');
                // The first piece is compared exactly as split, with no Trim, whereas
                // ProcessParameter trims before its switch, so " FEEDBACK" is unknown here but
                // would still be routed there.
                if (parsedArray != null && parsedArray.Any() &&
                    KnownParameters.Contains(parsedArray[0]))
                {
                    return true;
                }

                // сюда попадем, если чтото пошло не так
                if (reportError && !string.IsNullOrEmpty(parameter))
                {
                    // The raw, undecoded input is what gets reported, including any "et=" prefix.
                    ReportParsingFailed(parameter);
                }
                return false;
            }
            catch (Exception)
            {
                // Any exception from the steps above lands here; null or empty input is never
                // reported, even with reportError set.
                if (reportError && !string.IsNullOrEmpty(parameter))
                {
                    ReportParsingFailed(parameter);
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the view model type to show, or null, and fills parameterAsObj with its
        /// navigation argument; a null type means the input was empty, unrecognised or malformed,
        /// and every case except empty input is reported via ReportParsingFailed.
        /// </summary>
        private Type ProcessParameter(string parameterAsQuery, out object parameterAsObj, out string pushMnemonic)
        {
            parameterAsObj = null;
            pushMnemonic = null;
            try
            {
                // Empty input returns null quietly, without a metrics report.
                if (string.IsNullOrEmpty(parameterAsQuery))
                {
                    return null;
                }

                var parameterString = parameterAsQuery;
                if (parameterString.StartsWith("et=", StringComparison.Ordinal))
                {
                    parameterString = parameterString.Substring(3);
                }

                // формат после раскодирования т.е. EncodeType.Simple будет
                //      FEEDBACK|141
                //
                //                  type    |        behind the push
                // -------------------------|------------------------------
                // 1. FEEDBACK              | FEEDBACK|{ID}
                // 2. ORDER_STATUS          | ORDER_STATUS
                // 3. ORDER_PAYMENT         | ORDER_PAYMENT
                // 4. EQUEUE_NOTIF          | EQUEUE_NOTIF
                // 5. EQUEUE_NOTIF_REMINDER | EQUEUE_NOTIF_REMINDER
                // 6. GEPS_MESSAGE_STATUS   | GEPS_MESSAGE_STATUS 
                // 7. ORDER                 | ORDER_DETAILS|{ID}
                // 8. ORDER с задолженностью| ORDER_DETAILS_DUTY|{ID}|{[depCode]OrderId,OrderId}

                var decodedString = Uri.UnescapeDataString(parameterString);

                var parsedArray = decodedString.Split('|');
                if (parsedArray != null && parsedArray.Any())
                {
                    // The mnemonic is set from the untrimmed first piece before the switch, so it
                    // is filled in even when the method ends up returning null.
                    pushMnemonic = parsedArray[0];

                    switch (parsedArray[0].Trim())
                    {
                        // FEEDBACK
                        case FEEDBACK_KEY:
                            int feedbackMessageId;
                            // "FEEDBACK|141" opens message 141; "FEEDBACK|0" opens the chat screen
                            // with no argument; "FEEDBACK" or "FEEDBACK|abc" falls through to the
                            // support messages list.
                            if (parsedArray.Length >= 2 && int.TryParse(parsedArray[1], out feedbackMessageId))
                            {
                                if (feedbackMessageId == 0)
                                {
                                    return typeof(OmniChatWebViewModel);
                                }

                                parameterAsObj = new SupportMessageDetailsParam(feedbackMessageId);
                                return typeof(SupportMessageDetailsViewModel);
                            }

                            // Fallback when no numeric message id follows the mnemonic.
                            parameterAsObj = new SupportParam("messages", ((int)SupportScreenType.Messages).ToString());
                            return typeof(SupportViewModel);

                        // ORDER_STATUS
                        case ORDER_STATUS:
                            // The four feed mnemonics share this shape and differ only in the
                            // FeedType they pass.
                            parameterAsObj = new FeedParam("2", FeedType.Orders);
                            return typeof(FeedViewModel);

                        // ORDER_PAYMENT
                        case ORDER_PAYMENT:
                            parameterAsObj = new FeedParam("2", FeedType.Payments);
                            return typeof(FeedViewModel);

                        // EQUEUE_NOTIF
                        case EQUEUE_NOTIF:
                            parameterAsObj = new FeedParam("2", FeedType.QueueNotif);
                            return typeof(FeedViewModel);

                        // EQUEUE_NOTIF_REMINDER
                        case EQUEUE_NOTIF_REMINDER:
                            parameterAsObj = new FeedParam("2", FeedType.QueueRemind);
                            return typeof(FeedViewModel);

                        // GEPS_MESSAGE_STATUS
                        case GEPS_MESSAGE_STATUS:
                            int messageId;
                            // "GEPS_MESSAGE_STATUS|57" opens message 57; a missing or non-numeric
                            // id opens the GEPS message feed instead.
                            if (parsedArray.Length >= 2 && int.TryParse(parsedArray[1], out messageId))
                            {
                                parameterAsObj = new GepsMessageDetailsParam(messageId);
                                return typeof(GepsMessageDetailsViewModel);
                            }

                            parameterAsObj = new FeedParam("2", FeedType.GepsMessage);
                            return typeof(FeedViewModel);

                        // ORDER_DETAILS|{orderID}
                        // ORDER_DETAILS_DUTY|{orderID}|{dutyCode}        
                        case INTEGRATION_MODULE:
                        case ORDER_DETAILS:
                        case ORDER_DETAILS_DUTY:
                            // Set for all three mnemonics before any branch, so it takes effect
                            // even when the feed fallback below is used.
                            Settings.NeedUpdateDashboardOrderPayments = true;

                            // по записи хотим открыть информацию о задолженности
                            if (parsedArray.Length == 3) {
                                // Exactly three pieces means the bill case: the third piece loses
                                // its first four characters and is split on commas. For example,
                                // "ABCD123,456" gives BillParam("123"); a third piece shorter than
                                // four characters throws and is caught below.
                                var parameter = parsedArray[2].Substring(4).Split(',');
                                parameterAsObj = new BillParam(parameter[0]);
                                return typeof(BillViewModel);
							}

                            // парсим ID заявки
                            int orderID;
                            // With two pieces, or four or more, a numeric second piece opens that
                            // order, e.g. "ORDER_DETAILS|141" gives OrderDetailsParam(141).
                            if (parsedArray.Length >= 2 &&
                                int.TryParse(parsedArray[1], out orderID))
                            {
                                parameterAsObj = new OrderDetailsParam(orderID);
                                return typeof(OrderDetailsViewModel);
                            }

                            // если это дефолт, то покажем ленту заявок
                            parameterAsObj = new FeedParam("2", FeedType.Orders);
                            // Reached when there is no usable order id.
                            return typeof(FeedViewModel);

                        case GIBDD_DETAILS:
                            // Publishing happens before the screen is returned, so subscribers get
                            // the filter change even when this runs only for analytics; the FSSP
                            // and ZENDATRA cases below follow the same pattern.
                            Mvx.Resolve<IMvxMessenger>()
                                .Publish(new UpdateDebtsFilterMessage(DebtType.Gibdd, this));
                            parameterAsObj = new DebtsParam(DebtType.Gibdd);
                            return typeof(DebtsViewModel);

                        case FSSP_DETAILS:
                            Mvx.Resolve<IMvxMessenger>()
                                .Publish(new UpdateDebtsFilterMessage(DebtType.Fssp, this));
                            parameterAsObj = new DebtsParam(DebtType.Fssp);
                            return typeof(DebtsViewModel);

                        case ZENDATRA_DETAILS:
                            Mvx.Resolve<IMvxMessenger>()
                                .Publish(new UpdateDebtsFilterMessage(DebtType.Zendatra, this));
                            parameterAsObj = new DebtsParam(DebtType.Zendatra);
                            return typeof(DebtsViewModel);

                        case GEPS_TRG:
                            // пуш прилетел, а мы не доработали и не начали разбирать то, что за ним
                            if (parsedArray.Length >= 2)
                            {
                                // "GEPS_TRG|service|X" opens web form service X; any other shape
                                // with at least two pieces is reported but still falls back to the
                                // GEPS list.
                                if (parsedArray[1] == "service" && parsedArray.Length >= 3)
                                {
                                    parameterAsObj = new WebFormServiceParam(parsedArray[2]);
                                    return typeof(WebFormServiceViewModel);
                                }
                                else
                                {
                                    ReportParsingFailed(parameterAsQuery);
                                }
                            }

                            // Bare "GEPS_TRG" reaches this fallback without a report.
                            parameterAsObj = new GepsListParam("2", 1);
                            return typeof(GepsListViewModel);

                        // DISCLAIMER_NOTIF|SMU_SERVICE_XXXXXX 
                        case DISCLAIMER_NOTIF:
                            // "DISCLAIMER_NOTIF|SMU_SERVICE_12345" is split on '_' and the last
                            // part "12345" is used as the service id.
                            if (parsedArray.Length >= 2 && parsedArray[1].StartsWith("SMU_SERVICE", StringComparison.Ordinal))
                            {
                                var id = parsedArray[1]?.Split(new []{"_"}, StringSplitOptions.RemoveEmptyEntries)?.Last();
                                parameterAsObj = new WebFormServiceParam(id);
                                return typeof(WebFormServiceViewModel);
                            }

                            // Any other shape opens the services list.
                            parameterAsObj = new ServicesParam("1");
                            return typeof(ServicesViewModel);

                        case PUSH_NAVIGATION:
                        {
                            if (parsedArray.Length >= 2)
                            {
                                // The second piece is read as a query string, e.g.
                                // "screen=Faq&id=5" leads to a lookup of "FaqViewModel", and the
                                // remaining pairs become the navigation argument.
                                var parameters = HttpUtility.ParseQueryString(parsedArray[1]);
                                if (parameters.ContainsKey("screen"))
                                {
                                    Type viewModelType = null;
                                    if (Mvx.Resolve<IMvxViewModelByNameLookup>()
                                        .TryLookupByName($"{parameters["screen"]}ViewModel", out viewModelType))
                                    {
                                        // The Services screen also receives NavigationKeys.ID set
                                        // to the Service list type, which the pushed query does
                                        // not carry.
                                        if (parameters["screen"] == "Services")
                                        {
                                            parameters.Add(NavigationKeys.ID, ((int)GepsListType.Service).ToString());
                                        }

                                        // "screen" is removed so only the target's own parameters
                                        // are passed as the argument.
                                        parameters.Remove("screen");
                                        parameterAsObj = parameters;
                                        return viewModelType;
                                    }
                                }
                            }
                        }
                            // Reached when the second piece is missing, has no "screen" key or
                            // names no known view model; control then goes on to the failure
                            // report and a null result.
                            break;

                        case TRM_DISC:
                            // Revocation is flagged only when there is no session id; the login
                            // screen is returned in both cases.
                            if(Session.Instance.SessionId == null)
                                // Требуется принудительный выход из учетки
                                Session.Instance.IsRevoke = true;

                            parameterAsObj = new LoginParam(true);
                            return typeof(LoginViewModel);
                    }
                }

                //если у нас формат отличный от ожидаемого
                ReportParsingFailed(parameterAsQuery);
                // Reached for unrecognised mnemonics and for PUSH_NAVIGATION inputs that could not
                // be resolved.
                return null;
            }
            catch (Exception)
            {
                // Exceptions such as the Substring on a short bill piece are reported and produce
                // null, leaving any outputs assigned before the throw in place.
                ReportParsingFailed(parameterAsQuery);
                return null;
            }
        }

        /// <summary>
        /// Returns the push type (mnemonic) from the parameter
        /// </summary>
        /// <param name="parameterAsQuery"></param>
        /// <returns></returns>
        public static string GetPushType(string parameterAsQuery)
        {
            // Returns the untrimmed first piece without checking it against KnownParameters, e.g.
            // "et=GEPS_TRG%7Cservice%7C7" gives "GEPS_TRG"; null, empty input or any exception
            // gives "EMPTY".
            try
            {
                if (string.IsNullOrEmpty(parameterAsQuery))
                {
                    return _EMPTY_PARAMETER;
                }

                var parameterString = parameterAsQuery;
                if (parameterString.StartsWith("et=", StringComparison.Ordinal))
                {
                    parameterString = parameterString.Substring(3);
                }

                var decodedString = Uri.UnescapeDataString(parameterString);

                var parsedArray = decodedString.Split('|');
                if (parsedArray != null && parsedArray.Any())
                {
                    return parsedArray[0];
                }

                return _EMPTY_PARAMETER;
            }
            catch (Exception)
            {
                return _EMPTY_PARAMETER;
            }
        }

        /// <summary>
        /// Отправка события в метрику о неразобранном параметре push
        /// </summary>
        private static void ReportParsingFailed(string inputedString)
        {
            // Builds a one-property JSON object keyed by MetrikaEvents.PushParameterNotParsedParam
            // whose value is the raw input, or "EMPTY" for null or empty input, and sends it as a
            // PushParameterNotParsed event.
            var parameterToSend = inputedString;

            if (string.IsNullOrEmpty(inputedString))
            {
                parameterToSend = _EMPTY_PARAMETER;
            }

            var json = "{\"" + MetrikaEvents.PushParameterNotParsedParam + "\":\"" +
                       parameterToSend + "\"}";

            //передаем все в метрику
            Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.PushParameterNotParsed, json);
        }

        /// <summary>
        /// Method for analytics: which push started the application
        /// </summary>
        /// <param name="parameterString"></param>
        public void ReportAppStartedWithPushParameters(string parameterString)
        {
            object processedParam;
            string pushMnemonic;

            // The full mapping runs here, so its side effects and failure reports happen even
            // though no screen is shown.
            var typeofViewModelToNavigate = ProcessParameter(parameterString, out processedParam, out pushMnemonic);
            if (typeofViewModelToNavigate != null)
            {
                var metricaReportAsString = this.MakeMetricaJson(typeofViewModelToNavigate, pushMnemonic);
                Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.AppStartedWithPush, metricaReportAsString);
            }
            else
            {
                // Unresolved parameters are still counted as an app start, just without screen and
                // push attributes.
                Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.AppStartedWithPush);
            }
        }

        /// <summary>
        /// Method for navigation to concrete view model
        /// </summary>
        public void NavigateWithPushParameters()
        {
            // The stored parameter is read and cleared before processing, so each one is used at
            // most once, even when it cannot be resolved.
            var pushParameter = Settings.PushParameterToNavigate;
            
            Settings.PushParameterToNavigate = null;

            object processedParam;
            string pushMnemonic;
            var typeofViewModelToNavigate = ProcessParameter(pushParameter, out processedParam, out pushMnemonic);

            if (typeofViewModelToNavigate != null)
            {
                var metricaReportAsString = MakeMetricaJson(typeofViewModelToNavigate, pushMnemonic);

                Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.NavigatedByPush, metricaReportAsString);
                // The argument may be null (e.g. "FEEDBACK|0") and is passed on as is; nothing is
                // shown when the type is null.
                ShowViewModel(typeofViewModelToNavigate, processedParam);
            }
        }

		/// <summary>
		/// Вспомогательный метод формировани строки JSON для метрики
		/// </summary>
		/// <param name="vmType">Тип вьюмодели</param>
		/// <param name="mnemonic">Ключ push-уведомления</param>
		/// <returns></returns>
		private string MakeMetricaJson(Type vmType, string mnemonic)
		{
			// "OrderDetailsViewModel" becomes "OrderDetails"; with mnemonic "ORDER_DETAILS" the
			// object gets both screen and push properties, while a null or empty mnemonic gives
			// only screen.
			var screenName = vmType.Name.Replace("ViewModel", "");

            return string.IsNullOrEmpty(mnemonic)
                ? new { screen = screenName }.SerializeToJson()
                : new { screen = screenName, push = mnemonic }.SerializeToJson();
		}
	}
}
