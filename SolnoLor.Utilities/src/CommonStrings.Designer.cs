namespace SolnoLor.Utilities {
    using System;
    using System.Reflection;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class CommonStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CommonStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SolnoLor.Utilities.CommonStrings", typeof(CommonStrings).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ошибка при совершение оплаты.
        /// </summary>
        public static string DebtPaymentError {
            get {
                return ResourceManager.GetString("DebtPaymentError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплата производится.
        /// </summary>
        public static string DebtPaymentProcessing {
            get {
                return ResourceManager.GetString("DebtPaymentProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отсутствует номер ФК.
        /// </summary>
        public static string FkNumberMissing {
            get {
                return ResourceManager.GetString("FkNumberMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К оплате.
        /// </summary>
        public static string ForPaid {
            get {
                return ResourceManager.GetString("ForPaid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Начислено.
        /// </summary>
        public static string Acccrued {
            get {
                return ResourceManager.GetString("Acccrued", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Просрочено.
        /// </summary>
        public static string Overdue {
            get {
                return ResourceManager.GetString("Overdue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплачено.
        /// </summary>
        public static string Paid {
            get {
                return ResourceManager.GetString("Paid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплатить до.
        /// </summary>
        public static string PayUntil {
            get {
                return ResourceManager.GetString("PayUntil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сегодня.
        /// </summary>
        public static string Today {
            get {
                return ResourceManager.GetString("Today", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Завтра.
        /// </summary>
        public static string Tomorrow {
            get {
                return ResourceManager.GetString("Tomorrow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплатить невозможно.
        /// </summary>
        public static string UnableToPay {
            get {
                return ResourceManager.GetString("UnableToPay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вчера.
        /// </summary>
        public static string Yesterday {
            get {
                return ResourceManager.GetString("Yesterday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на dd.MM.yyyy.
        /// </summary>
        public static string AppointmentStatusDateFormat {
            get {
                return ResourceManager.GetString("AppointmentStatusDateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на dd MMMM yyyy.
        /// </summary>
        public static string AppointmentStatusDateFormatted {
            get {
                return ResourceManager.GetString("AppointmentStatusDateFormatted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на СМС сообщения.
        /// </summary>
        public static string NotificationName_Sms {
            get {
                return ResourceManager.GetString("NotificationName_Sms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на эл.почта.
        /// </summary>
        public static string NotificationName_Email {
            get {
                return ResourceManager.GetString("NotificationName_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на пуш-уведомления.
        /// </summary>
        public static string NotificationName_Push {
            get {
                return ResourceManager.GetString("NotificationName_Push", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на от кого.
        /// </summary>
        public static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер.
        /// </summary>
        public static string LegalAct_RegNumber {
            get {
                return ResourceManager.GetString("LegalAct_RegNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текст документа.
        /// </summary>
        public static string LegalAct_DocUrl {
            get {
                return ResourceManager.GetString("LegalAct_DocUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Скидка действует до.
        /// </summary>
        public static string DicountDate {
            get {
                return ResourceManager.GetString("DicountDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на от dd.MM.yyyy.
        /// </summary>
        public static string PaymentDetails_JudicalCaseDateFormat {
            get {
                return ResourceManager.GetString("PaymentDetails_JudicalCaseDateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на dd.MM.yyyy.
        /// </summary>
        public static string PaymentDetails_JudicalDocumentDateFormat {
            get {
                return ResourceManager.GetString("PaymentDetails_JudicalDocumentDateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на от {0}.
        /// </summary>
        public static string FineActFromFormat {
            get {
                return ResourceManager.GetString("FineActFromFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {SupplierBillID} от {CreateDate}.
        /// </summary>
        public static string PaymentDetails_JudicalDocumentTextFormat {
            get {
                return ResourceManager.GetString("PaymentDetails_JudicalDocumentTextFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0} до {1}.
        /// </summary>
        public static string PaymentDetails_DiscountFormat {
            get {
                return ResourceManager.GetString("PaymentDetails_DiscountFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Третья сторона отменила заказ. Причина {0}.
        /// </summary>
        public static string OrderDetails_ThirdPartyRejectedFormat {
            get {
                return ResourceManager.GetString("OrderDetails_ThirdPartyRejectedFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Третья сторона исполняет Ваш заказ. Дата ожидаемого получения документа {0}.
        /// </summary>
        public static string OrderDetails_ThirdPartyBlockedFormat {
            get {
                return ResourceManager.GetString("OrderDetails_ThirdPartyBlockedFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заказ успешно исполнен третьей стороной. Дата заказа {0}, дата, когда услуга была оказана {1}.
        /// </summary>
        public static string OrderDetails_ThirdPartyFinishedFormat {
            get {
                return ResourceManager.GetString("OrderDetails_ThirdPartyFinishedFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оказание услуги просрочено третьей стороной. Дата заказа {0}, ожидаемая дата, когда услуга должна быть оказана {1}.
        /// </summary>
        public static string OrderDetails_ThirdPartyOverdueFormat {
            get {
                return ResourceManager.GetString("OrderDetails_ThirdPartyOverdueFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте запланировать визит позже..
        /// </summary>
        public static string ServiceNotAvailable_AddressEdit {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_AddressEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте просмотреть данные о приеме позже, в личном кабинете..
        /// </summary>
        public static string ServiceNotAvailable_AppointmentDetails {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_AppointmentDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте посмотреть привязанные карты позже..
        /// </summary>
        public static string ServiceNotAvailable_BankCards {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_BankCards", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте воспользоваться услугой позже..
        /// </summary>
        public static string ServiceNotAvailable_BillOptions {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_BillOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте редактировать водительское удостоверение позже..
        /// </summary>
        public static string ServiceNotAvailable_DriverLicenseEdit {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_DriverLicenseEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте просмотреть события ведения позже..
        /// </summary>
        public static string ServiceNotAvailable_Feed {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_Feed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте просмотреть карточки государственных функций позже..
        /// </summary>
        public static string ServiceNotAvailable_FrguService {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_FrguService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте просмотреть счета и задолженности позже..
        /// </summary>
        public static string ServiceNotAvailable_GepsDetails {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_GepsDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте редактировать информацию об ИНН позже..
        /// </summary>
        public static string ServiceNotAvailable_InnEdit {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_InnEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте редактировать информацию об электронной почте позже..
        /// </summary>
        public static string ServiceNotAvailable_MailSettings {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_MailSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте просмотреть центры на карте позже..
        /// </summary>
        public static string ServiceNotAvailable_MapCentres {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_MapCentres", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте редактировать настройки оповещений позже..
        /// </summary>
        public static string ServiceNotAvailable_NotificationEdit {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_NotificationEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте посмотреть данные заказа позже в личном кабинете..
        /// </summary>
        public static string ServiceNotAvailable_OrderDetails {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_OrderDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте редактировать паспортные данные позже.
        /// </summary>
        public static string ServiceNotAvailable_PassportEdit {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_PassportEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте просмотреть данные об оплате позже, в личном кабинете..
        /// </summary>
        public static string ServiceNotAvailable_PaymentDetails {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_PaymentDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте редактировать данные пользователя позже..
        /// </summary>
        public static string ServiceNotAvailable_ProfileEdit {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_ProfileEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте редактировать информацию о СНИЛС позже..
        /// </summary>
        public static string ServiceNotAvailable_SnilsEdit {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_SnilsEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте отправить сообщение в техподдержку позже..
        /// </summary>
        public static string ServiceNotAvailable_SupportMessage {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_SupportMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте редактировать данные ТС позже..
        /// </summary>
        public static string ServiceNotAvailable_VehiclesEdit {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_VehiclesEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте воспользоваться услугой позже..
        /// </summary>
        public static string ServiceNotAvailable {
            get {
                return ResourceManager.GetString("ServiceNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте посмотреть счета и задолженности позже в личном кабинете..
        /// </summary>
        public static string ServiceNotAvailable_BillOptions_6000 {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_BillOptions_6000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте пройти опрос в другой раз..
        /// </summary>
        public static string ServiceNotAvailable_Survey {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_Survey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, сервис недоступен. Вы не сможете проверить наличие долга.
        ///Попробуйте зайти позже..
        /// </summary>
        public static string ServiceNotAvailable_BillOptions_26 {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_BillOptions_26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проверка наличия долга временно недоступна.
        /// </summary>
        public static string ServiceNotAvailable_BillOptions_26_title {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_BillOptions_26_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, невозможно проверить штрафы.
        ///Попробуйте зайти в «Штрафы ГИБДД» позже..
        /// </summary>
        public static string ServiceNotAvailable_BillOptions_2 {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_BillOptions_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте редактировать ДМС позже..
        /// </summary>
        public static string ServiceNotAvailable_MedicalInsuranceEdit {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_MedicalInsuranceEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте редактировать данные загранпаспорта позже..
        /// </summary>
        public static string ServiceNotAvailable_ForeignPassportEdit {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_ForeignPassportEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте посмотреть военный билет позже..
        /// </summary>
        public static string ServiceNotAvailable_MilitaryIdEdit {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_MilitaryIdEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте посмотреть данные о свидетельстве о рождении позже..
        /// </summary>
        public static string ServiceNotAvailable_BirthCertificateEdit {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_BirthCertificateEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте посмотреть данные о ребенке позже..
        /// </summary>
        public static string ServiceNotAvailable_ChildDetaills {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_ChildDetaills", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте посмотреть вопросы и ответы в ЕРВИ..
        /// </summary>
        public static string ServiceNotAvailable_Faq {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_Faq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К сожалению, данная услуга на данный момент недоступна. Мы постараемся исправить это в ближайшем будущем. Попробуйте посмотреть данные о детях позже..
        /// </summary>
        public static string ServiceNotAvailable_Kids {
            get {
                return ResourceManager.GetString("ServiceNotAvailable_Kids", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Срок прохождения опроса истек.
        /// </summary>
        public static string SurveyViewModel_QuizExpired {
            get {
                return ResourceManager.GetString("SurveyViewModel_QuizExpired", resourceCulture);
            }
        }
    }
}
