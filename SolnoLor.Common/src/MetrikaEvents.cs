/*
 * Defines the event names and parameter strings for logging user actions to a metrics service.
 * They are grouped in one static class with six nested static classes for parameter keys and
 * values. Nothing here computes or sends anything: callers read a field and pass its text on, and
 * only a field's value, not its name, exists at run time. Two members are const, and their values
 * are copied into calling code at compile time. Every other member is a public static string that
 * is not readonly, so any assignment anywhere changes the value for every later reader.
 */
using System;

namespace SolnoLor.Common
{
    /// <summary>
    /// Все константы для логгирования действий пользователя в метрику
    /// </summary>
    public static class MetrikaEvents
    {
        /// <summary>
        /// Постфикс для событий, что были совершены НЕ авторизованно
        /// </summary>
        public const string UNAUTH_POSTFIX = "_unauthorized";

        /// <summary>
        /// A field name and its value need not match, as RegToLogin holding "reg_back" shows.
        /// Anything that matches logged names must use the value, not the field name.
        /// </summary>
        public static string RegEnter = "reg_enter";
        public static string RegToLogin = "reg_back";

        /// <summary>
        /// The two PIN events differ only in their suffix, so ordinal comparison is enough to tell
        /// them apart.
        /// </summary>
        public static string PinOne = "pin_one";
        public static string PinTwo = "pin_two";

        public static string MainAfterRegistration = "main_after_registration";

        /// <summary>
        /// Values keep their exact casing. Under ordinal comparison "Map_activated" and
        /// "map_activated" are different strings, so the "_activated" names here and the lowercase
        /// snake_case names beside them must not be normalised.
        /// </summary>
        public static string Map = "Map_activated";
        public static string MapGo = "map_go";

        public static string Support = "Support_activated";

        public static string SupportMessageDetails = "SupportMessageDetails_activated";
        public static string SupportMessageDetailsNewMessage = "SupportMessageDetails_activated_new_message";

        /// <summary>
        /// The value names a different screen than the field does ("CatalogDepartments" for
        /// CatalogFrgu, "CatalogSubservice" for CatalogFrguDetails). Search by value when tracing
        /// where an event text comes from.
        /// </summary>
        public static string CatalogFrgu = "CatalogDepartments_activated";
        public static string CatalogFrguDetails = "CatalogSubservice_activated";
        public static string ContactMail = "contact_mail";

        public static string ProfileExit = "profile_exit";
        /// <summary>
        /// This value is the field name spelled exactly, with no underscores, unlike its snake_case
        /// neighbours.
        /// </summary>
        public static string ForceWebAuthOnRefreshTokenError = "ForceWebAuthOnRefreshTokenError";

        //Авторизация
        public static string Auth = "auth";
        /// <summary>
        /// The authorisation outcomes share the "auth" prefix, so a prefix match on "auth" covers
        /// the base event and all three outcomes. Params.AuthValnozoError holds the same text as
        /// AuthValnozoError, so the two fields yield identical strings.
        /// </summary>
        public static string AuthSucceed = "auth_succeed";
        public static string AuthPguError = "auth_pgu_error";
        public static string AuthValnozoError = "auth_valnozo_error";

        /// <summary>
        /// These nine fields form a grid of three debt kinds (fine, tax, law) by three outcomes
        /// (ok, no_data, error), following "inf_{kind}_show_{outcome}". Adding a kind means adding
        /// all three outcome fields so the grid stays complete.
        /// </summary>
        public static string InfFineShowOk = "inf_fine_show_ok";
        public static string InfFineShowNo = "inf_fine_show_no_data";
        public static string InfFineShowError = "inf_fine_show_error";
        public static string InfTaxShowOk = "inf_tax_show_ok";
        public static string InfTaxShowNo = "inf_tax_show_no_data";
        public static string InfTaxShowError = "inf_tax_show_error";
        public static string InfLawShowOk = "inf_law_show_ok";
        public static string InfLawShowNo = "inf_law_show_no_data";
        public static string InfLawShowError = "inf_law_show_error";
        public static string ClearInformerFilter = "clear_inf_filter";

        /// <summary>
        /// One pay-button event per payment kind, all built from the "pay_button_" prefix. The last
        /// keeps camelCase inside its value ("stateDuty"), and under ordinal comparison that
        /// differs from "stateduty".
        /// </summary>
        public static string PayButtonFine = "pay_button_fine";
        public static string PayButtonTax = "pay_button_tax";
        public static string PayButtonLaw = "pay_button_law";
        public static string PayButtonAccount = "pay_button_account";
        public static string PayButtonStateDuty = "pay_button_stateDuty";

        /// <summary>
        /// The card and mobile variants share the "WebPayment_" prefix and differ only in the
        /// middle segment. A prefix match on "WebPayment_" therefore also catches the Passed and
        /// GoBack events below.
        /// </summary>
        public static string WebPaymentCreated = "WebPayment_card_created";
        public static string MobilePaymentCreated = "WebPayment_mobile_created";
        public static string WebPaymentPassed = "WebPayment_Passed";
        public static string WebPaymentGoBack = "WebPayment_GoBack";

        /// <summary>
        /// The missing-number event exists once per debt kind: tax, law and fine, in that field
        /// order.
        /// </summary>
        public static string DebtDetailsNoFkNumberTax = "debt_details_no_fknumber_tax";
        public static string DebtDetailsNoFkNumberLaw = "debt_details_no_fknumber_law";
        public static string DebtDetailsNoFkNumberFine = "debt_details_no_fknumber_fine";

        /// <summary>
        /// WebFormServiceGoBack holds "WebFormService_SaveDraftOnly", so its value describes a
        /// save, not a navigation. QueueFormOpened holds the same text as
        /// Params.WebFormServiceQueue.
        /// </summary>
        public static string WebFormOpened = "WebFormService_Info";
        public static string ServiceFormOpened = "WebFormService_Service";
        public static string WebFormServiceGoBack = "WebFormService_SaveDraftOnly";
        public static string WebFormSuccess = "WebFormService_Success";
        public static string QueueFormOpened = "WebFormService_queue";
        public static string QueueFormSuccess = "WebFromService_queue_success";

        public static string GepsMessageLinkClickedApp = "GepsMessage_LinkClicked_App";
        public static string GepsMessageLinkClickedWeb = "GepsMessage_LinkClicked_Web";

        /// <summary>
        /// The four support events cover message or reply, each with and without an attachment.
        /// Each "_with_attachment" value is its plain counterpart plus that suffix, e.g.
        /// "Support_Reply" becomes "Support_Reply_with_attachment".
        /// </summary>
        public static string SupportSendMessage = "Support_NewMessage";
        public static string SupportSendMessageAttach = "Support_NewMessage_with_attachment";
        public static string SupportSendReply = "Support_Reply";
        public static string SupportSendReplyAttach = "Support_Reply_with_attachment";

        public static string PersonalDataLoadFailed = "personal_data_load_failed";

        /// <summary>
        /// An event name is paired with the parameter key that goes with it: the *Param field is a
        /// key such as "viewName", not an event name of its own.
        /// </summary>
        public static string NavigatedByPush = "navigated_by_push";
        public static string NavigatedByPushParam = "viewName";

        /// <summary>
        /// Same pairing as above. The key "parameter" is the same text as the const
        /// Params.DEFAULT_PARAMETER_NAME, but this field is read at run time while the const is
        /// fixed into callers when they compile.
        /// </summary>
        public static string PushParameterNotParsed = "push_parameter_not_parsed";
        public static string PushParameterNotParsedParam = "parameter";

        /// <summary>
        /// Two start-up related events: launch with a push and return to the foreground.
        /// </summary>
        public static string AppStartedWithPush = "app_started_with_push";
        public static string ApplicationEnteringForeground = "app_enter_foreground";

        public static string TookLongTimeToEnterMain = "took_long_time_to_open_main";
        public static string GepsList = "GepsList_activated";
        public static string HtmlDisplay = "HtmlDisplay_activated";

        /// <summary>
        /// This value is OrderDetailsParams.OrderActionMailResults with "_success" appended:
        /// "OrderDetails_action_mail_results" plus "_success".
        /// </summary>
        public static string OrderActionMailResultsSuccess = "OrderDetails_action_mail_results_success";

        public static string SignatureDetailsViewModelActivated = "SignatureDetailsViewModel_activated ";

        /// <summary>
        /// From PayDuty onward many values are readable Russian phrases with spaces rather than
        /// snake_case keys. The @ prefix changes nothing for them because none contains a
        /// backslash.
        /// </summary>
        public static string PersonalDataUpdated = "personal_data_updated";
        public static string PersonalDataVerification = "personal_data_verification";
        public static string PayDuty = @"Кнопка оплаты госпошлины";
        public static string CheckDutyPayment = @"Просмотр платежа госпошлины";
        public static string FromGibddScreenTo = @"Переход с экрана деталей штрафа";
        public static string FromJudicalScreenTo = @"Переход с экрана деталей судебной задолженности";
        public static string FromPaymentScreenTo = @"Переход с экрана деталей платежа";

        //Заявление от третьих лиц
        public static string ThirdPartyOrderAccept = @"Принято заявление от третьих лиц";
        /// <summary>
        /// Third-party application events cover accept, reject, block and opening a draft.
        /// Params.ThirdPartyOrderParamName holds the matching Russian phrase used under that topic.
        /// </summary>
        public static string ThirdPartyOrderReject = @"Отклонено заявление от третьих лиц";
        public static string ThirdPartyOrderBlock = @"Блокирован поставщик услуг от третьих лиц";
        public static string ThirdPartyOrderOpenDraft = @"Открыт черновик в заявлении от третьих лиц";

        //События для DaData
        public static string DaDataManual = @"ввод адреса покомпонентно";
        /// <summary>
        /// The three address-entry modes are plain Russian phrases. The four outcome phrases for
        /// the same topic sit in Params under the DaData comment there.
        /// </summary>
        public static string DaDataSuggestions = @"ввод адреса в адресную строку с использованием подсказок";
        public static string DaDataAddressString = @"ввод адреса в адресную строку вручную";

        //События для УИН
        public static string DebtsPayByUINButton = @"Кнопка оплаты по УИН";
        public static string UINPayButton = @"Кнопка Оплатить после ввода  УИН";
        /// <summary>
        /// The barcode-scan button and its timeout are separate events, so a timeout is logged
        /// under its own name rather than as a variant of the button event.
        /// </summary>
        public static string UINPayScanButton = @"Кнопка сканировать штрих-код";
        public static string UINPayScanTimeout = @"Таймаут сканирования штрих-кода";
        /// <summary>
        /// The two UIN outcomes (no charges found, supplier not supported) sit next to the button
        /// events above and form the same group of six UIN fields.
        /// </summary>
        public static string UINPayNoDebtFound = @"Начисления по УИН отсуствуют";
        public static string UINPaySupplierNotSupported = @"Поставщик начисления в ИПШ отсутствует (УИН)";

        //Обратная связь
        public static string GiveFeedback = "Кнопка «Отправить обратную связь по обращению»";
        /// <summary>
        /// This value is a regular literal, not verbatim. Its «» guillemets are ordinary Unicode
        /// characters, so the text is stored as written.
        /// </summary>
        public static string GiveFeedbackError = "Ошибка при отправке обратной связи";

        //Таргетинг
        public static string TargetBannerClose = @"Targeting banner close";
        /// <summary>
        /// The targeting banner events are English phrases with spaces. TargetBannerPopUpShown
        /// holds "Pop-up service not available", which names the pop-up's message rather than
        /// repeating the field name.
        /// </summary>
        public static string TargetBannerShown = @"Targeting banner display";
        public static string TargetBannerClicked = @"Targeting banner click";
        public static string TargetBannerPopUpShown = @"Pop-up service not available";

        //Главный экран - баннер Лента
        public static string FeedMainBannerFeedNavigation = @"Переход из баннера «Лента» к экрану «Лента событий»";
        public static string FeedMainBannerDetailsNavigation = @"Переход из баннера «Лента» к экрану деталей события";
        /// <summary>
        /// FeedEventRead holds "EventRead" in PascalCase, unlike the phrase-style feed banner
        /// values just above.
        /// </summary>
        public static string FeedEventRead = @"EventRead";

        /// <summary>
        /// The push-settings topic continues in Params as ClosePopup,
        /// GoToPushNotificationsSettings, NotificationType, TurnOn, TurnOnSms and TurnOnPush.
        /// </summary>
        public static string EnablePushNotificationsPopup = "enable_push_notifications_popup";
        public static string PushNotificationChanged = "push_notification_changed";

        /// <summary>
        /// These two fields are used as they stand, including the spelling of RegiobGetUserMethod.
        /// Their values "UserRegion" and "UserRegionMethod" differ only by the trailing "Method".
        /// </summary>
        public static string RegionUserSetting = "UserRegion";
        public static string RegiobGetUserMethod = "UserRegionMethod";

        public static string TargetingCriticalBannerDisplay = @"Targeting critical banner display";
        /// <summary>
        /// The critical banner events follow the same "display"/"click" wording as the targeting
        /// banner fields above, with "critical" added, so each is its own string.
        /// </summary>
        public static string TargetingCriticalBannerClick = @"Targeting critical banner click";

        /// <summary>
        /// The orderpayments informer is logged as a request, then either a fail or a success. The
        /// two navigated_by_informer_* events that follow record where the user went from it.
        /// </summary>
        public static string InformerOrderpaymentsRequest = @"Informer_orderpayments_request";
        public static string InformerOrderpaymentsRequestFail = @"Informer_orderpayments_request_fail";
        public static string InformerOrderpaymentsSuccess = @"Informer_orderpayments_success";
        public static string NavigatedByInformerOrderpayments = @"navigated_by_informer_orderpayments";
        /// <summary>
        /// NavigatedByInformerUIN keeps the upper-case "UIN" in its value, while the other
        /// navigated_by_informer_* values here are lower case.
        /// </summary>
        public static string NavigatedByInformerUIN = @"navigated_by_informer_UIN";

        /// <summary>
        /// Opening the accessibility facilities has separate events for the main and start screens.
        /// The individual settings are named in Params (AccessibilityVoiceApp, HighContrast,
        /// ScreenMagnifier).
        /// </summary>
        public static string NavigatedByAccessibilityMainScreen = "Special_facilities_main_screen_open";
        public static string NavigatedByAccessibilityStartScreen = "Special_facilities_start_screen_open";

        //Метрики межэкранных переходов
        public static string DashboardNavigateFeedNew = "dashboard_navigate_feed_new";
        public static string DashboardNavigateFeedAll = "dashboard_navigate_feed_all";
        public static string DashboardNavigateFeedSpecific = "dashboard_navigate_feed_specific";
        public static string DashboardNavigateFaqAll = "dashboard_navigate_faq_all";
        public static string DashboardNavigateFaqSpecific = "dashboard_navigate_faq_specific";
        public static string DashboardNavigateServicesAll = "dashboard_navigate_services_all";
        public static string DashboardNavigateServiceSpecific = "dashboard_navigate_service_specific";
        public static string LifeSituationOpen = "GroupOfSituation_activated";
        /// <summary>
        /// The last two fields here form a show/click pair for the same feed-to-debts banner:
        /// "_show" when displayed, "_activated" when tapped.
        /// </summary>
        public static string OpenServiceFromFrguCard = "from_AllServices_To_ElectronicService";
        public static string FeedDebtsBannerShowed = "from_Lenta_to_Debts_show";
        public static string FeedDebtsBannerClick = "from_Lenta_to_Debts_activated";

        /// <summary>
        /// A deeplink is logged as either a click or a fail. DeeplinkRequisitesSuccess further down
        /// is the success event for requisites deeplinks in particular.
        /// </summary>
        public static string DeeplinkNavigation = "deeplink_click";
        public static string DeeplinkFail = "deeplink_fail";

        public static string AttachmentsPhotoActivated = "AttachmentsPhoto_activated";

        //Метрики для новостей-тематик Эгиба
        public static string NavigatedByFaqApprealGibdd = "navigated_by_faq_appeal_GIBDD";
        /// <summary>
        /// The GIBDD values keep the upper-case "GIBDD" inside an otherwise lower-case name.
        /// </summary>
        public static string NavigatedByFaqGibdd = "navigated_by_faq_GIBDD";
        public static string GoToGibdd = "go_to_gibdd";

        //Метрики для платежных реквизитов
        public static string DeeplinkRequisitesSuccess = "deeplink_requisites_success";
        /// <summary>
        /// The requisites screen event is paired with DeeplinkRequisitesSuccess above. The actions
        /// on that screen are named in Params (SuccessRequisites, ScanError, RequisitesError,
        /// Requisites, UnableToPay).
        /// </summary>
        public static string BillRequisitesActivated = "BillRequisites_activated";

        //Исходы проверки аккаунта
        public static string DebtsEvents = "debts_events";  // показ бадгеров о начислениях в кабинетах ведомств
        public static string BillPayments = "bill_payments"; // успешность запросов по поиску готовых начислений
        public static string QrCode = "qr_code"; // успешность считывания штрихкода
        public static string SurveySended = "check_list_sended"; // отправка анкеты в горячую линию

        //Главный экран, панель ФГИС ДО
        public static string FgisDoPanel = "FGIS_DO_panel"; // нахождение в поисковой системе панели с ФИГИС ДО

        //Кнопка «Круглые сутки» - связаться с Поддержкой пользователей
        public static string  ContactsOpen = "Contacts_screen_open"; 
        /// <summary>
        /// The screen-open events in this block end in "_screen_open", which sets them apart from
        /// the "_activated" screen events earlier in the class.
        /// </summary>
        public static string  SupportNewMessageScreenOpen = "Support_new_message_screen_open";
        //Тема обращения
        public static string  SupportNewMessageSubject = "SupportNewMessageSubject";
        //Анкета для неавторизованных пользователей
        public static string SendSmsFromRegistrationScreen = "Send_SMS_from_registration_screen";

        //Групповая оплата
        public static string CreateMultipayment = "create_multipayment";
        /// <summary>
        /// Group payment is logged in three stages: create, the multipayment itself, and finish.
        /// </summary>
        public static string Multipayment = "multipayment";
        public static string FinishMultipayment = "finish_multipayment";



        // События бизнес-приложения
        public static string Authorization = "authorization";
        /// <summary>
        /// From here the events belong to the business application. Some texts repeat earlier ones,
        /// e.g. SituationScreenOpen holds "GroupOfSituation_activated", so such events cannot be
        /// told apart by value.
        /// </summary>
        public static string AuthorizationFail = "authorization_fail";
        public static string RegistrationScreen = "Registration_screen";
        public static string RegistrationScreenOpen = "Registration_screen_open";
        public static string ChoiceOrganizationScreenOpen = "ChoiceOrganization_screen_open";
        public static string SelectOrganization = "select_organization";
        public static string ProfileScreenOpen = "Profile_screen_open";
        public static string AboutScreenOpen = "About_screen_open";
        public static string CatalogScreenOpen = "CatalogServices_screen_open";
        public static string ServiceScreenOpen = "from_AllServices_To_Service";
        public static string SituationScreenOpen = "GroupOfSituation_activated";
        /// <summary>
        /// MobileParamName and SituationParamName are parameter keys stored among the event names,
        /// not events themselves.
        /// </summary>
        public static string MobileParamName = "mobile";
        public static string SituationParamName = "SituationName";
        public static string SendReconfirmationEmailClick = "send_reconfirmation_email_click";
        public static string BannerСlick = "banner_click";
        /// <summary>
        /// One informer event per source (auto, tax, fssp, knd), all following "informer_{source}".
        /// </summary>
        public static string InformerAuto = "informer_auto";
        public static string InformerTax = "informer_tax";
        public static string InformerFssp = "informer_fssp";
        public static string InformerKnd = "informer_knd";
        public static string KndDetailsOpen = "KndDetails_screen_open";
        /// <summary>
        /// The field name shortens "Debt" to "Deb", but its value spells out
        /// "AutoDebtDetails_screen_open"; only the value matters at run time.
        /// </summary>
        public static string AutoDebDetailsOpen = "AutoDebtDetails_screen_open";

        #region параметры метрик
        /// <summary>
        /// Holds parameter keys (e.g. "type", "method", "screen") and parameter values (e.g.
        /// "high_contrast", "sms") side by side, so a field's role shows only from where it is
        /// used. Some texts equal outer event names, e.g. Auth and AuthValnozoError.
        /// </summary>
        public static class Params
        {
            #region Общее

            /// <summary>
            /// Параметр, в котором передаётся мнемоника баннера (в случае таргетированного баннера)
            /// </summary>
            public static string BannerMnemonic = @"Мнемоника баннера";

            /// <summary>
            /// TargetOfBanner is a Russian phrase, while BannerMnemonic above also carries its own
            /// Russian phrase as its value.
            /// </summary>
            public static string TargetOfBanner = @"цель перехода по индивидуальному баннеру";

            /// <summary>
            /// As a const, this text is copied into each calling assembly when it compiles.
            /// Changing it takes effect in a caller only after that caller is rebuilt, unlike the
            /// static fields around it.
            /// </summary>
            public const string DEFAULT_PARAMETER_NAME = "parameter";

            #endregion параметры метрик

            #region States
            /// <summary>
            /// The three accessibility settings are snake_case values, and Type holds the key
            /// "type" that sits beside them in this block.
            /// </summary>
            public static string AccessibilityVoiceApp = "accessibility_voice_app";
            public static string HighContrast = "high_contrast";
            public static string ScreenMagnifier = "screen_magnifier";
            public static string Type = "type";
            /// <summary>
            /// The To* values are Russian destination phrases in the same style as the
            /// From*ScreenTo events in the outer class.
            /// </summary>
            public static string ToJudicalDetails = @"на экран деталей судебной задолженности";
            public static string ToSupport = @"на экран «Поддержка»";
            public static string ToFsspService = @"на экран подачи заявления о прекращении";
            public static string ToFeed = @"на экран «Мои события»";
            public static string ToGibddDetails = @"на экран деталей штрафа";

            //Заявление от третьих лиц
            public static string ThirdPartyOrderParamName = @"От третьих лиц";

            //Параметры для DaData
            public static string DaDataNormalizedComplete = @"адрес нормализован до уровня помещения";
            /// <summary>
            /// The four address outcome phrases for the DaData topic: normalised to premises level,
            /// normalisation error, manual premises input, and no premises.
            /// </summary>
            public static string DaDataNormalizedError = @"ошибка при нормализации адреса";
            public static string DaDataManualBuildingInput = @"ручной ввод помещения";
            public static string DaDataNoBuilding = @"помещение отсутствует";

            #endregion States

            #region Попытки вернуться в приложение
            /// <summary>
            /// This is a composite format string. For example, string.Format(NavigatedByDebtsType,
            /// "tax") gives "navigated_by_informer_tax", which matches InformerOrderpayments-style
            /// navigation names such as NavigatedByInformerUIN's value only when the argument is
            /// "UIN".
            /// </summary>
            public static string NavigatedByDebtsType = "navigated_by_informer_{0}";
            public static string NavigatedFromMenuToDebts = @"navigated_from_menu_to_debts";
            #endregion Попытки вернуться в приложение

            //Выбор метода подтверждения учетной записи
            public static string UserChoice = "user_choice";
            /// <summary>
            /// The account-confirmation choice uses the key "user_choice" and the method key
            /// "method".
            /// </summary>
            public static string MethodParam = "method";

            //Диалоги доступности push-уведомлений
            public static string ClosePopup = @"close_popup";
            public static string GoToPushNotificationsSettings = @"go_to_push_notifications_settings";

            //Изменение настроек Push-уведомлений
            public static string NotificationType = "notification_type";
            /// <summary>
            /// TurnOn holds "turn_on", and the channel values "sms" and "push" name what was
            /// switched under the "notification_type" key.
            /// </summary>
            public static string TurnOn = "turn_on";
            public static string TurnOnSms = "sms";
            public static string TurnOnPush = "push";

            //Лента уведомлений
            public static string EventTypeParam = "event_type";

            //Параметры для перехода по мнемонике напрямую
            public static string Mnemonic = @"mnemonic";
            /// <summary>
            /// Both "mnemonic" and "navigation" are lowercase keys. SupportFormsParams.Mnemonic
            /// holds the same "mnemonic" text in a different nested class.
            /// </summary>
            public static string Navigation = @"navigation";

            //Баннер ЛИЧНЫЕ ПЛАТЕЖИ
            public static string OrderPaymentsSpecific = @"orderpayments_specific";
            /// <summary>
            /// The personal payments banner has two values, "specific" and "feed", distinguishing
            /// which target was opened.
            /// </summary>
            public static string OrderPaymentsFeed = @"orderpayments_feed";

            //Лента событий
            public static string FeedType = "feed_type";

            //Действия по детальным экранам событий Ленты
            public static string Payment = "payment";
            /// <summary>
            /// The seven detail-screen values (payment, order, appointment, gepsMessage,
            /// supportMessage, draft, question) keep their camelCase. "gepsMessage" and
            /// "supportMessage" are not snake_case like the rest of Params.
            /// </summary>
            public static string Order = "order";
            public static string Appointment = "appointment";
            public static string GepsMessage = "gepsMessage";
            public static string SupportMessage = "supportMessage";
            public static string Draft = "draft";
            public static string Question = "question";

            //Общие для Gepsmessage и WebFormService
            public static string EpguId = "epgu_id";

            //Фильтры в таббаре информера
            public static string DebtTabFilter = @"{0}_{1}";
            /// <summary>
            /// DebtTabFilter just above is a two-slot format string: string.Format(DebtTabFilter,
            /// "fine", "all") gives "fine_all". Tabs is a separate plain key.
            /// </summary>
            public static string Tabs = @"tabs";

            //В маркет
            public static string OtherPayments = @"other_payments";

            //Действия в экранах реквизитов
            public static string Param = @"param";
            /// <summary>
            /// The requisites outcomes cover success, scan error, requisites error, plain
            /// requisites and unable to pay. Param "param" above is a distinct key from
            /// DEFAULT_PARAMETER_NAME and Parametr.
            /// </summary>
            public static string SuccessRequisites = @"success_requisites";
            public static string ScanError = @"scan_error";
            public static string RequisitesError = @"requisites_error";
            public static string Requisites = @"requisites";
            public static string UnableToPay = @"unable_to_pay";


            /// <summary>
            /// Referer and Subject are keys, while the four fields after them hold event-style
            /// names such as "FAQ_question_open" even though they sit in Params.
            /// </summary>
            public static string Referer = @"referer";
            public static string Subject = @"subject";
            public static string FaqQuestionOpen = "FAQ_question_open";
            public static string FaqScreenOpen = "FAQ_screen_open";
            public static string SupportMessageTopic = "Support_NewMessage_on_theme";
            public static string EventsWithSupportFilterOpen = "Events_with_support_filter_open";

            //Кнопка «ФГИС ДО»
            public static string FgisDoButton = "FGIS_DO_button";
            //Кнопка «ПОМОЩЬ»
            public static string HelpButton = "HELP_button";
            //Экран детальной информации КУ
            public static string OrderDetail = "OrderDetails";
            //Карточка услуги
            public static string ServiceAdditionalInfo = "ServiceAdditionalInfo";
            //Экран с контактной информацией Органа власти
            public static string DepartmentContactsInfo = "DepartmentContactsInfo";
            //Экран информации об услуге с очередью
            public static string WebFormServiceQueue = "WebFormService_queue";
            //Поиск
            public static string Search = "search";

            // Бизнес-приложение
            public static string Screen = "screen";
            /// <summary>
            /// The business-application parameters are short lowercase words. Several repeat texts
            /// found elsewhere, e.g. Menu and Main equal SupportFormsParams.Menu and Main, so a
            /// value alone does not show which class it came from.
            /// </summary>
            public static string From = "from";
            public static string NavigateTo = "navigate_to";
            public static string Navigated = "navigated";
            public static string Menu = "menu";
            public static string Main = "main";
            public static string Filter = "filter";
            public static string Show = "show";
            public static string Request = "request";
            public static string Success = "success";
            public static string Fail = "fail";
            public static string Start = "start";
            public static string Auth = "auth";
            public static string AnotherAuth = "another_auth";
            public static string FingerprintSucceedAuth = "fingerprint_succeed_auth";
            public static string AuthValnozoError = "auth_valnozo_error";
            public static string Pincode = "pincode";
            public static string UserType = "user_type";
            /// <summary>
            /// The three user_type values carry a level number in the text (al10, al15, al20), in
            /// increasing order simplified, verified, confirmed.
            /// </summary>
            public static string SimplifiedAl10 = "simplified_al10";
            public static string VerifiedAl15 = "verified_al15";
            public static string ConfirmedAl20 = "confirmed_al20";
            public static string SourceScreenParam = "source_screen";
            /// <summary>
            /// Unauthorized is "unauthorized" without the leading underscore that UNAUTH_POSTFIX
            /// has. Appending the postfix gives "reg_enter_unauthorized", while this value stands
            /// alone.
            /// </summary>
            public static string Unauthorized = "unauthorized";
            public static string CreateIp = "create_ip";
            public static string MpFl = "mp_fl";
            public static string Market = "market";
            public static string ViewElectronicSignature = "view_electronic_signature";
            public static string LicenseAgreement = "license_agreement";
            public static string PrivacyPolicy = "privacy_policy";
            public static string AboutRegistration = "about_registration";
            public static string Profile = "profile";
            public static string OfficialData = "official_data";
            public static string OrganizationData = "organization_data";
            public static string ContactDetails = "contact_details";
            public static string Employees = "employees";
            public static string Transport = "transport";
            public static string Email = "email";
            public static string Notifications = "notifications";
            public static string ReceiptDownload = "receipt_download";
            /// <summary>
            /// Parametr "parametr", DEFAULT_PARAMETER_NAME "parameter" and Param "param" are three
            /// different strings and cannot replace one another.
            /// </summary>
            public static string Parametr = "parametr";
        }
        #endregion параметры метрик

        #region вложенные класы для событий
        /// <summary>
        /// Статические параметры для контактов (В справочной)
        /// </summary>
        public static class ContactsParams
        {
            /// <summary>
            /// Contact channels use the "sup_" prefix and phone numbers use the "tel_for_" prefix,
            /// so the two kinds can be split by prefix.
            /// </summary>
            public static string Telegram = "sup_telegram";
            public static string Epgu = "sup_epgu";
            public static string Facebook = "sup_facebook";
            public static string Twitter = "sup_twitter";
            public static string VK = "sup_vk";
            public static string OK = "sup_ok";
            public static string RusPhone = "tel_for_rus";
            public static string ShortPhone = "tel_for_mob";
            public static string ForeignPhone = "tel_for_abroad";

        }
        /// <summary>
        /// Статические параметры форм Поддержка
        /// </summary>
        public static class SupportFormsParams
        {
            /// <summary>
            /// Contacts, Filter and FilterEmpty name where a support form was opened from. The
            /// empty-filter value is the filter value plus "_empty".
            /// </summary>
            public static string Contacts = "contacts";
            public static string Filter = "events_support_filter";
            public static string FilterEmpty = "events_support_filter_empty";
            public static string FAQ = "FAQ";
            public static string Question = "question";
            /// <summary>
            /// Null holds the four-letter text "null", not a null reference, so it can be logged
            /// like any other value.
            /// </summary>
            public static string Null = "null";
            public static string SupportNewMessageBannerClick = "support_new_message_banner_click";
            public static string Menu = "menu";
            public static string UnauthrozedFAQ = "unauthorized_FAQ ";
            
            /// <summary>
            /// Each place comes as a pair with and without "_na": "main"/"main_na" and
            /// "mnemonic"/"mnemonic_na".
            /// </summary>
            public static string Main = "main";
            public static string MainNA = "main_na";
            public static string MnemonicNA = "mnemonic_na";
            public static string Mnemonic = "mnemonic";

            //Тема обращения в Support_NewMessage_on_theme
            public static string Title = "title";
            /// <summary>
            /// These values name the subject source for the support message event in
            /// Params.SupportMessageTopic: title, theme, application details, or application review
            /// history.
            /// </summary>
            public static string Topic = "theme_of_message";
            public static string Order = "details_of_application";
            public static string OrderHistory = "history_of_application_review";

            //Вкладки на экране В Каталоге
            public static string AllServCat = "all_services_tab_categories ";
            public static string AllServSit = "all_services_tab_situations ";
            public static string AllServDep = "all_services_tab_departments  ";

        }
        /// <summary>
        /// Статические параметры для ордер деталей в событии
        /// </summary>
        public static class OrderDetailsParams
        {
            /// <summary>
            /// Every value here starts with "OrderDetails_", and the action values continue with
            /// "action_". The outer OrderActionMailResultsSuccess is OrderActionMailResults plus
            /// "_success".
            /// </summary>
            public static string OrderDetails = "OrderDetails_activated";
            public static string OrderActionCancel = "OrderDetails_action_cancel";
            public static string OrderActionCreateDraft = "OrderDetails_action_create_draft";
            public static string OrderActionInteraction = "OrderDetails_action_interaction";
            public static string OrderActionEditRequired = "OrderDetails_action_edit_required";
            public static string OrderActionRate = "OrderDetails_action_rate";
            public static string OrderActionMailResults = "OrderDetails_action_mail_results";
            public static string OrderActionSupport = "OrderDetails_action_write_to_support";
            public static string OrderActionHistory = "OrderDetails_action_history";
            public static string OrderActionShare = "OrderDetails_action_share";
            public static string OrderActionFrgu = "OrderDetails_action_Frgu";
            public static string OrderDetailsInviteToEqueue = "OrderDetails_action_inviteToEqueue";
            public static string OrderDetailsEdit = "OrderDetails_action_edit";
            public static string OrderDetailsAdd = "OrderDetails_action_add";
            public static string OrderDetailsKindergartenQueue = "OrderDetails_action_queueToKindergarten";
            public static string OrderDetailsPay = "OrderDetails_action_pay";
            public static string OrderDetailsReject = "OrderDetails_action_reject";
                       
        }

        public static class AppointmentDetailsParams
        {
            /// <summary>
            /// The appointment actions follow the same "{Screen}Details_action_{verb}" shape as the
            /// order actions above: add to calendar, cancel, edit required and rate.
            /// </summary>
            public static string AppointmentDetailsAddToCalendar = "AppointmentDetails_action_addToCalendar";
            public static string AppointmentDetailsCancel = "AppointmentDetails_action_cancel";
            public static string AppointmentDetailsEditRequired = "AppointmentDetails_action_edit_required";
            public static string AppointmentDetailsActionRate = "AppointmentDetails_action_rate";
        }
        /// <summary>
         /// Статические параметры для поиска
         /// </summary>
        public static class SearchParams
        {
            /// <summary>
            /// Suggestion holds "suggest" and NavigationSuggestion holds "nav_suggest", so a suffix
            /// match on "suggest" catches both.
            /// </summary>
            public static string Suggestion = "suggest";
            public static string Region = "region";
            public static string NavigationSuggestion = "nav_suggest";

            /// <summary>
            /// The search screen values share the "search_" prefix: tabs, appeal and empty results.
            /// </summary>
            public static string SearchTabs = "search_tabs";
            public static string SearchAppeal = "search_appeal";
            public static string SearchEmpty = "search_empty";
        }
        #endregion вложенные класы для событий
    }
}
