namespace SolnoLor.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class StringResources {

        /// <summary>
        ///   Looks up a localized string similar to вЬФ Настроить доставку.
        /// </summary>
        public static string GepsDelivery_BtText_ToSetUp {
            get {
                return ResourceManager.GetString("GepsDelivery_BtText_ToSetUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Удаленные.
        /// </summary>
        public static string GepsFolderName_Deleted {
            get {
                return ResourceManager.GetString("GepsFolderName_Deleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Черновики.
        /// </summary>
        public static string GepsFolderName_Draft {
            get {
                return ResourceManager.GetString("GepsFolderName_Draft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Входящие.
        /// </summary>
        public static string GepsFolderName_Inbox {
            get {
                return ResourceManager.GetString("GepsFolderName_Inbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отправленные.
        /// </summary>
        public static string GepsFolderName_Outbox {
            get {
                return ResourceManager.GetString("GepsFolderName_Outbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Все папки.
        /// </summary>
        public static string GepsFolder_Folders {
            get {
                return ResourceManager.GetString("GepsFolder_Folders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Восстановить.
        /// </summary>
        public static string Restore {
            get {
                return ResourceManager.GetString("Restore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to В этой папке нет писем.
        /// </summary>
        public static string GepsList_NoLetters {
            get {
                return ResourceManager.GetString("GepsList_NoLetters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Восстановление….
        /// </summary>
        public static string Restoring {
            get {
                return ResourceManager.GetString("Restoring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Перемещаем в Удаленные.
        /// </summary>
        public static string GepsList_MovedToDeleted {
            get {
                return ResourceManager.GetString("GepsList_MovedToDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Перемещаем во Входящие.
        /// </summary>
        public static string GepsList_MovedToInbox {
            get {
                return ResourceManager.GetString("GepsList_MovedToInbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Перемещаем в {0}.
        /// </summary>
        public static string GepsList_MovedToFormat {
            get {
                return ResourceManager.GetString("GepsList_MovedToFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Перенести в {0}?.
        /// </summary>
        public static string GepsList_WannaMoveToFormat {
            get {
                return ResourceManager.GetString("GepsList_WannaMoveToFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Показаны все.
        /// </summary>
        public static string GepsList_AllLettersShown {
            get {
                return ResourceManager.GetString("GepsList_AllLettersShown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Загрузить еще….
        /// </summary>
        public static string GepsList_LoadMoreText {
            get {
                return ResourceManager.GetString("GepsList_LoadMoreText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string for the support phone number used outside Russia.
        /// </summary>
        public static string OtherCountrySupportPhoneWP {
            get {
                return ResourceManager.GetString("OtherCountrySupportPhoneWP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the support phone number used in Russia.
        /// </summary>
        public static string RussiaSupportPhoneWP {
            get {
                return ResourceManager.GetString("RussiaSupportPhoneWP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Есть неоплаченные штрафы ГИБДД.
        /// </summary>
        public static string InformerDescriptionFines {
            get {
                return ResourceManager.GetString("InformerDescriptionFines", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to - Размер файла&lt;=10 МБ;  - Количество &lt;=5 (общее количество documents);  - Формат файлов: .doc, .pdf, .zip, .jpg, .tiff;  - Не более 32 символов на имя файла, включая форматный окончание.
        /// </summary>
        public static string SupportMaxSizeInfo {
            get {
                return ResourceManager.GetString("SupportMaxSizeInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to не выбрано.
        /// </summary>
        public static string NotSelected {
            get {
                return ResourceManager.GetString("NotSelected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to отправка сообщения….
        /// </summary>
        public static string FormSubmitting {
            get {
                return ResourceManager.GetString("FormSubmitting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to e-mail.
        /// </summary>
        public static string SendToEmail {
            get {
                return ResourceManager.GetString("SendToEmail", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to : {0}.
        /// </summary>
        public static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Прикрепить файл:.
        /// </summary>
        public static string AttachFile {
            get {
                return ResourceManager.GetString("AttachFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Вы выбрали файл несоответствующего формата..
        /// </summary>
        public static string AttachNotCompatible {
            get {
                return ResourceManager.GetString("AttachNotCompatible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Загрузить файл не удалось. Это файл с защитой. Пожалуйста, выберите другой файл.
        /// </summary>
        public static string AttachUploadingError {
            get {
                return ResourceManager.GetString("AttachUploadingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Произошла ошибка при отправке формы. Пожалуйста, попробуйте позже.
        /// </summary>
        public static string FormSubmitError {
            get {
                return ResourceManager.GetString("FormSubmitError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Продолжить заполнение.
        /// </summary>
        public static string OrderDetails_ContiueDraft {
            get {
                return ResourceManager.GetString("OrderDetails_ContiueDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Исходящее.
        /// </summary>
        public static string Out {
            get {
                return ResourceManager.GetString("Out", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Исходящее  приложение.
        /// </summary>
        public static string OutMessageApp {
            get {
                return ResourceManager.GetString("OutMessageApp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to История платежей.
        /// </summary>
        public static string PaymentsHistory {
            get {
                return ResourceManager.GetString("PaymentsHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Яндекс.Карты.
        /// </summary>
        public static string aboutapp_minkom {
            get {
                return ResourceManager.GetString("aboutapp_minkom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Министерство цифрового развития, связи и массовых коммуникаций Российской Федерации.
        /// </summary>
        public static string aboutapp_minkom_desc {
            get {
                return ResourceManager.GetString("aboutapp_minkom_desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Вы не авторизованны в приложении. Пожалуйста, авторизуйтесь для доступа к своему профилю.
        /// </summary>
        public static string Profile_VerificationAlert {
            get {
                return ResourceManager.GetString("Profile_VerificationAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} {1}, ваш профиль&lt;br/&gt;&lt;b&gt;не подтвержден&lt;/b&gt;..
        /// </summary>
        public static string Banners_StandartProfileFormat {
            get {
                return ResourceManager.GetString("Banners_StandartProfileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Следующее ›.
        /// </summary>
        public static string GepsMessageDetails_NextMes {
            get {
                return ResourceManager.GetString("GepsMessageDetails_NextMes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ‹ Предыдущее.
        /// </summary>
        public static string GepsMessageDetails_PrevMes {
            get {
                return ResourceManager.GetString("GepsMessageDetails_PrevMes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to > Следующее.
        /// </summary>
        public static string GepsMessageDetails_NextMes_WP {
            get {
                return ResourceManager.GetString("GepsMessageDetails_NextMes_WP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt; Предыдущее.
        /// </summary>
        public static string GepsMessageDetails_PrevMes_WP {
            get {
                return ResourceManager.GetString("GepsMessageDetails_PrevMes_WP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to В Список.
        /// </summary>
        public static string GepsMessageDetails_Return_WP {
            get {
                return ResourceManager.GetString("GepsMessageDetails_Return_WP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} удалит только из списка вашего профиля, чтобы вы их больше не видели. Чтобы штрафы ГИБДД по этому транспортному средству не отображались в приложении, обратитесь в Техподдержку.&lt;br/&gt;Удалить {0}?.
        /// </summary>
        public static string Vehicles_ConfirmDeleteFormat {
            get {
                return ResourceManager.GetString("Vehicles_ConfirmDeleteFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} удалит только из списка вашего профиля. Чтобы долги по этому документу не отображались в приложении, обратитесь в Техподдержку.&lt;br/&gt;Удалить {0}?.
        /// </summary>
        public static string Documents_ConfirmDeleteFormat {
            get {
                return ResourceManager.GetString("Documents_ConfirmDeleteFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Удалить водительское удостоверение?.
        /// </summary>
        public static string Documents_ConfirmDeleteDriverLicense {
            get {
                return ResourceManager.GetString("Documents_ConfirmDeleteDriverLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сохранение….
        /// </summary>
        public static string Saving {
            get {
                return ResourceManager.GetString("Saving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сохранение данных….
        /// </summary>
        public static string SavingData {
            get {
                return ResourceManager.GetString("SavingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка сохранения данных.
        /// </summary>
        public static string Error_SavingData {
            get {
                return ResourceManager.GetString("Error_SavingData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} сохранит {0} для оплаты штрафов ГИБДД без ввода реквизитов получателя.&lt;br/&gt;Сохранить {0}?.
        /// </summary>
        public static string Documents_ConfirmSaveFormat {
            get {
                return ResourceManager.GetString("Documents_ConfirmSaveFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to от:.
        /// </summary>
        public static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to От:.
        /// </summary>
        public static string OrdersFilter_FromStateOrg {
            get {
                return ResourceManager.GetString("OrdersFilter_FromStateOrg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to интервал дат:.
        /// </summary>
        public static string OrdersFilter_Interval {
            get {
                return ResourceManager.GetString("OrdersFilter_Interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to до.
        /// </summary>
        public static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Применить.
        /// </summary>
        public static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Отфильтровать.
        /// </summary>
        public static string OrdersFilter_DoFilter {
            get {
                return ResourceManager.GetString("OrdersFilter_DoFilter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string for the court debts support phone number.
        /// </summary>
        public static string JudicialDebtSpTelephone
        {
            get
            {
                return ResourceManager.GetString("JudicialDebtSpTelephone", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Введеная дата начала периода больше текущей даты. Пожалуйста выберете дату начала периода в прошлом.
        /// </summary>
        public static string BeginDateErr {
            get {
                return ResourceManager.GetString("BeginDateErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Дата указанного документа не должна превышать сегодняшнюю дату.
        /// </summary>
        public static string DateMoreToday {
            get {
                return ResourceManager.GetString("DateMoreToday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Введеная дата конца периода меньше даты начала периода. Пожалуйста выберете корректный диапазон дат.
        /// </summary>
        public static string EndDateErr {
            get {
                return ResourceManager.GetString("EndDateErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Выберите оператора сотовой связи.
        /// </summary>
        public static string Bill_ChooseMobileOp {
            get {
                return ResourceManager.GetString("Bill_ChooseMobileOp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to С комиссией.
        /// </summary>
        public static string Bill_ViaElectronicPayment {
            get {
                return ResourceManager.GetString("Bill_ViaElectronicPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Без комиссии.
        /// </summary>
        public static string Bill_ViaCashPayment {
            get {
                return ResourceManager.GetString("Bill_ViaCashPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Вы выбрали оплату &apos;{0}&apos; плательщика &apos;{1}&apos;.
        /// </summary>
        public static string DutyInfoHeader {
            get {
                return ResourceManager.GetString("DutyInfoHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;br/&gt;Вы выбрали {0} {1} для {{Сначала: {2}}} {{Иначе: {3}}}.
        /// </summary>
        public static string DutiesInfoHeader {
            get {
                return ResourceManager.GetString("DutiesInfoHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Вы можете сменить плательщика, нажав на изображение.
        /// </summary>
        public static string DutyInfoBody {
            get {
                return ResourceManager.GetString("DutyInfoBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Паспорт РФ.
        /// </summary>
        public static string Document {
            get {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Паспорт иностранного гражданина.
        /// </summary>
        public static string ForegnDocument {
            get {
                return ResourceManager.GetString("ForegnDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Все поля обязательны для заполнения.
        /// </summary>
        public static string DocumentDecor_AllFieldsReqired {
            get {
                return ResourceManager.GetString("DocumentDecor_AllFieldsReqired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Дата выдачи должна быть меньше даты окончания действия.
        /// </summary>
        public static string DocumentDecor_DatesMisfit {
            get {
                return ResourceManager.GetString("DocumentDecor_DatesMisfit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Номер ВУ вводится цифрами. Не используйте иные символы.
        /// </summary>
        public static string DocumentDecor_DlWrongNumber {
            get {
                return ResourceManager.GetString("DocumentDecor_DlWrongNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Что такое &apos;Регистрационный знак&apos;?.
        /// </summary>
        public static string CarNumberInfoTitle {
            get {
                return ResourceManager.GetString("CarNumberInfoTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Серия ВУ состоит из 2-х букв и 2-х цифр. Допустлтимое расположение букв и цифр: &apos;1234ВМ&apos;, &apos;12ВМ34&apos;, &apos;ВМ1234&apos;, &apos;1234 ВМ&apos;, &apos;12ВМ 34&apos;, &apos;ВМ 1234&apos;.
        /// </summary>
        public static string DocumentDecor_DlWrongSeries {
            get {
                return ResourceManager.GetString("DocumentDecor_DlWrongSeries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Данный документ уже добавлен в личный кабинет.
        /// </summary>
        public static string Vehicles_CantAdd {
            get {
                return ResourceManager.GetString("Vehicles_CantAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Данный документ уже добавлен в личный кабинет.
        /// </summary>
        public static string Addresses_CantAdd {
            get {
                return ResourceManager.GetString("Addresses_CantAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сбросить фильтр.
        /// </summary>
        public static string OrdersFilter_ClearFilter {
            get {
                return ResourceManager.GetString("OrdersFilter_ClearFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Черновики не найдены.
        /// </summary>
        public static string Orders_NoDraftsFound {
            get {
                return ResourceManager.GetString("Orders_NoDraftsFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Нет заявок &apos;В работе&apos;.
        /// </summary>
        public static string Orders_NoOpenedFound {
            get {
                return ResourceManager.GetString("Orders_NoOpenedFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Нет заявок &apos;Выполнена&apos;.
        /// </summary>
        public static string Orders_NoClosedFound {
            get {
                return ResourceManager.GetString("Orders_NoClosedFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Нет открытых заявок.
        /// </summary>
        public static string Orders_NoOrdersFound {
            get {
                return ResourceManager.GetString("Orders_NoOrdersFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Лицензионное соглашение.
        /// </summary>
        public static string LicenseAgreement {
            get {
                return ResourceManager.GetString("LicenseAgreement", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string with a link to the user licence agreement of the mobile application.
        /// </summary>
        public static string LicenseAgreementBody {
            get {
                return ResourceManager.GetString("LicenseAgreementBody", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string with a link to the user licence agreement of the mobile application on Android.
        /// </summary>
        public static string LicenseAgreementBody_Android {
            get {
                return ResourceManager.GetString("LicenseAgreementBody_Android", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Дата штрафа.
        /// </summary>
        public static string DateFines {
            get {
                return ResourceManager.GetString("DateFines", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Сумма штрафа.
        /// </summary>
        public static string FinesDept {
            get {
                return ResourceManager.GetString("FinesDept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сообщение.
        /// </summary>
        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Черновик будет удален без возможности восстановления.
        /// </summary>
        public static string GepsList_DraftDeletedIrreversibly {
            get {
                return ResourceManager.GetString("GepsList_DraftDeletedIrreversibly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Удалить Черновик?.
        /// </summary>
        public static string GepsList_DraftWillBeDeleted {
            get {
                return ResourceManager.GetString("GepsList_DraftWillBeDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to В этом телефоне не найдено ни одной контактной информации. Пожалуйста, сначала заполните ваш Профиль данными согласно анкете..
        /// </summary>
        public static string EmptyContacts {
            get {
                return ResourceManager.GetString("EmptyContacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to оригинал.
        /// </summary>
        public static string OriginalDoc {
            get {
                return ResourceManager.GetString("OriginalDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Нет интернет подключения.
        /// </summary>
        public static string NoNetworkError {
            get {
                return ResourceManager.GetString("NoNetworkError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Вы подтверждаете удаление карты?.
        /// </summary>
        public static string DeleteCardMessage {
            get {
                return ResourceManager.GetString("DeleteCardMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to , данные с документа: .
        /// </summary>
        public static string AdditionalDataStringDoc {
            get {
                return ResourceManager.GetString("AdditionalDataStringDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to руб..
        /// </summary>
        public static string RubleDot {
            get {
                return ResourceManager.GetString("RubleDot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Квитанция.
        /// </summary>
        public static string Payment {
            get {
                return ResourceManager.GetString("Payment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Госуслуги СПб - квитанция {0}.
        /// </summary>
        public static string PaymentDetails_EmailSubjectFormat {
            get {
                return ResourceManager.GetString("PaymentDetails_EmailSubjectFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Дата и время операции: {0}, улица {1}, дом {2}, корпус {3}, квартира {4}.
        /// </summary>
        public static string PaymentDetails_EmailTextFormat {
            get {
                return ResourceManager.GetString("PaymentDetails_EmailTextFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to При наличии укажите обязательно фамилию и имя..
        /// </summary>
        public static string SurnameNameRequiredIfExist {
            get {
                return ResourceManager.GetString("SurnameNameRequiredIfExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Заполните идентификатор плательщика..
        /// </summary>
        public static string PaymentDetails_Identificator {
            get {
                return ResourceManager.GetString("PaymentDetails_Identificator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Комиссия.
        /// </summary>
        public static string Comission {
            get {
                return ResourceManager.GetString("Comission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Почему есть комиссия?.
        /// </summary>
        public static string WhyComission {
            get {
                return ResourceManager.GetString("WhyComission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Водит.
        /// </summary>
        public static string Driver {
            get {
                return ResourceManager.GetString("Driver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to выкл..
        /// </summary>
        public static string TurnedOff {
            get {
                return ResourceManager.GetString("TurnedOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to вкл..
        /// </summary>
        public static string TurnedOn {
            get {
                return ResourceManager.GetString("TurnedOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Нарушение.
        /// </summary>
        public static string Offense {
            get {
                return ResourceManager.GetString("Offense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Для оплаты штрафов ГИБДД введите ваши данные о ВУ или ТС в Профиль. После введения данных об оплаченных штрафах будет поступать информация о штрафах ГИБДД в приложение..
        /// </summary>
        public static string GibddFinesForPaidEmptyMessage {
            get {
                return ResourceManager.GetString("GibddFinesForPaidEmptyMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Данные об оплаченных штрафах на сегодня отсутствуют. Для получения информации введите данные в профиль в разделе &quot;Транспортные средства&quot;..
        /// </summary>
        public static string GibddFinesPaidEmptyMessape {
            get {
                return ResourceManager.GetString("GibddFinesPaidEmptyMessape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Просрочено.
        /// </summary>
        public static string Overdue {
            get {
                return ResourceManager.GetString("Overdue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Внимание!.
        /// </summary>
        public static string Attention {
            get {
                return ResourceManager.GetString("Attention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Данных для выполнения запроса недостаточно! Для получения дополнительной информации обратитесь в Техподдержку..
        /// </summary>
        public static string GibddFineDetailsNoAccurualIdSubTitle {
            get {
                return ResourceManager.GetString("GibddFineDetailsNoAccurualIdSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Страховая компания гражданской ответственности владельцев транспортных средств (ОСАГО) по данному транспортному средству не определена либо полис ОСАГО окончательно аннулирован. Для получения дополнительной информации обратитесь в Техподдержку..
        /// </summary>
        public static string GibddFineDetailsNoAccurualIdText {
            get {
                return ResourceManager.GetString("GibddFineDetailsNoAccurualIdText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обратитесь к инициатору платежа.
        /// </summary>
        public static string GibddFineDetailsOverdueStatusText {
            get {
                return ResourceManager.GetString("GibddFineDetailsOverdueStatusText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Счет на оплату.
        /// </summary>
        public static string BillHeader {
            get {
                return ResourceManager.GetString("BillHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ФНС.
        /// </summary>
        public static string Zendatra {
            get {
                return ResourceManager.GetString("Zendatra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ФССП.
        /// </summary>
        public static string Fssp {
            get {
                return ResourceManager.GetString("Fssp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ГИБДД.
        /// </summary>
        public static string Gibdd {
            get {
                return ResourceManager.GetString("Gibdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to УИН.
        /// </summary>
        public static string UIN {
            get {
                return ResourceManager.GetString("UIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ссылка для скачивания.
        /// </summary>
        public static string Deeplink {
            get {
                return ResourceManager.GetString("Deeplink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Данных для выполнения запроса недостаточно! Для получения дополнительной информации обратитесь в Техподдержку..
        /// </summary>
        public static string JudicialDebtDetailsNoAccurualIdSubTitle {
            get {
                return ResourceManager.GetString("JudicialDebtDetailsNoAccurualIdSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Данных для вывода долга по исполнительному производству отсутствуют. Для получения дополнительной информации обратитесь в Техподдержку..
        /// </summary>
        public static string JudicialDebtDetailsNoAccurualIdText {
            get {
                return ResourceManager.GetString("JudicialDebtDetailsNoAccurualIdText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Данных для выполнения запроса недостаточно! Для получения дополнительной информации обратитесь в Техподдержку..
        /// </summary>
        public static string TaxDebtDetailsNoAccurualIdSubTitle {
            get {
                return ResourceManager.GetString("TaxDebtDetailsNoAccurualIdSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Данных для вывода задолженности по ИНН в реестре индивидуальных предпринимателей отсутствует. Для получения дополнительной информации обратитесь в Техподдержку..
        /// </summary>
        public static string TaxDebtDetailsNoAccurualIdText {
            get {
                return ResourceManager.GetString("TaxDebtDetailsNoAccurualIdText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Версия {0} Сборка {1} .............
        /// </summary>
        public static string PersonalDataView_Build {
            get {
                return ResourceManager.GetString("PersonalDataView_Build", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Для отправки онлайн заявки в Техподдержку сначала введите ваши данные о ВУ или ТС в Профиль. После введения данных будет доступна возможность создания заявки и вы сможете найти ваше обращение в разделе &quot;В работе&quot;..
        /// </summary>
        public static string InWorkEmptyMessage {
            get {
                return ResourceManager.GetString("InWorkEmptyMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (СОР {0}).
        /// </summary>
        public static string GibddFinesRequest_EqualSorFormat {
            get {
                return ResourceManager.GetString("GibddFinesRequest_EqualSorFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Для того, чтобы создать новую заявку, обратитесь в Профиль и введите данные о ВУ или ТС. После добавления данных об оплаченных штрафах в телефоне, информация будет поступать и в приложение..
        /// </summary>
        public static string SupportInWorkEmptyMessage {
            get {
                return ResourceManager.GetString("SupportInWorkEmptyMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Проверка и оплата штрафа.
        /// </summary>
        public static string CheckAndPayFines {
            get {
                return ResourceManager.GetString("CheckAndPayFines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ваш профиль является неавторизованным. Для авторизации перейдите на страницу авторизации. Функции отправки обращения были отключены..
        /// </summary>
        public static string UnauthorizedSupMessData {
            get {
                return ResourceManager.GetString("UnauthorizedSupMessData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to По вашему документу проверяется информация.
        /// </summary>
        public static string LevelUpComponent_VerificationInProgress {
            get {
                return ResourceManager.GetString("LevelUpComponent_VerificationInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Проверка документа...
        /// </summary>
        public static string LevelUpComponent_VerificationInProgress_Header {
            get {
                return ResourceManager.GetString("LevelUpComponent_VerificationInProgress_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to По вашему документу проверяется информация. Проверка займет какое-то время. После завершения вам придет письмо на Email, оставленный в профиле..
        /// </summary>
        public static string LevelUpComponent_VerificationInProgress_Text {
            get {
                return ResourceManager.GetString("LevelUpComponent_VerificationInProgress_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Производиться проверка Вашего ИНН.
        /// </summary>
        public static string InformationBlock_VerificationFailed {
            get {
                return ResourceManager.GetString("InformationBlock_VerificationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Введите ваш ИНН!.
        /// </summary>
        public static string InformationBlock_InputInn_Header {
            get {
                return ResourceManager.GetString("InformationBlock_InputInn_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Добавьте ваш ИНН, чтобы получить доступ ко всем функциям приложения..
        /// </summary>
        public static string InformationBlock_InputInn_Text {
            get {
                return ResourceManager.GetString("InformationBlock_InputInn_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Серия и номер.
        /// </summary>
        public static string PrivateDataSerialNumber {
            get {
                return ResourceManager.GetString("PrivateDataSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Для подачи заявления о переходе на Госуслуги СПб укажите в личном кабинете действующий email и мобильный телефон. Подтвердите email и телефон..
        /// </summary>
        public static string PersonalData_EmailAndMobileAlert {
            get {
                return ResourceManager.GetString("PersonalData_EmailAndMobileAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Серия и номер введены неверно.
        /// </summary>
        public static string PersonalData_NumberSeriesError {
            get {
                return ResourceManager.GetString("PersonalData_NumberSeriesError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Проверьте email.
        /// </summary>
        public static string PersonalData_VerifiyEmail {
            get {
                return ResourceManager.GetString("PersonalData_VerifiyEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отправить проверочный email повторно.
        /// </summary>
        public static string PersonalData_VerifyEmailAgain {
            get {
                return ResourceManager.GetString("PersonalData_VerifyEmailAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ваш email {0} не подтвержден. После отправки проверочного email дополнительные функции будут доступны через 10 минут..
        /// </summary>
        public static string PersonalData_VerifyEmailAlert {
            get {
                return ResourceManager.GetString("PersonalData_VerifyEmailAlert", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Отправить.
        /// </summary>
        public static string Approve {
            get {
                return ResourceManager.GetString("Approve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отмена.
        /// </summary>
        public static string Later {
            get {
                return ResourceManager.GetString("Later", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Будет отправлено sms-сообщение с кодом. Код действует в течение {0} минут..
        /// </summary>
        public static string PersonalData_SmsWindowFooterFormat {
            get {
                return ResourceManager.GetString("PersonalData_SmsWindowFooterFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Чтобы заявка о переходе на Госуслуги СПб была обработана, введите код, высланный сервисом в SMS:.
        /// </summary>
        public static string PersonalData_SmsWindowHeader {
            get {
                return ResourceManager.GetString("PersonalData_SmsWindowHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to введите код из sms.
        /// </summary>
        public static string PersonalData_SmsWindowPlaceHolder {
            get {
                return ResourceManager.GetString("PersonalData_SmsWindowPlaceHolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Подтвердите номер телефона.
        /// </summary>
        public static string PersonalData_VerifyMobile {
            get {
                return ResourceManager.GetString("PersonalData_VerifyMobile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отправить повторно эту sms.
        /// </summary>
        public static string PersonalData_VerifyMobileAgain {
            get {
                return ResourceManager.GetString("PersonalData_VerifyMobileAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обновить информацию на сайте Пенсионного фонда можно по ссылке http://pfrf.ru.
        /// </summary>
        public static string PersonalData_GoToSiteText {
            get {
                return ResourceManager.GetString("PersonalData_GoToSiteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Что такое &apos;Регистрационный знак&apos;?.
        /// </summary>
        public static string CarNumberInfo {
            get {
                return ResourceManager.GetString("CarNumberInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to На данный момент для оплаты штрафов ГИБДД требуется заполнить всю информацию о транспортном средстве, всю информацию о владельце ТС и информацию о водительском удостоверении..
        /// </summary>
        public static string CarNumberInfoMessage {
            get {
                return ResourceManager.GetString("CarNumberInfoMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to На данный момент для оплаты штрафа ГИБДД требуется заполнить всю информацию о водительском удостоверении ..
        /// </summary>
        public static string CarNumberInfoMessageFineDL {
            get {
                return ResourceManager.GetString("CarNumberInfoMessageFineDL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to На данный момент для оплаты штрафов ГИБДД требуется заполнить информацию о номере транспортного средства. Требуется заполнить либо параметры регистрационного знака, либо серию и номер пасспорта транспортного средства, которую можно найти в паспорте к авто (ПТС)..
        /// </summary>
        public static string CarNumberLimitation {
            get {
                return ResourceManager.GetString("CarNumberLimitation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Производиться обновление Вашего статуса.
        /// </summary>
        public static string PersonalData_UpdatingStatus {
            get {
                return ResourceManager.GetString("PersonalData_UpdatingStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Введите Ваш ИНН.
        /// </summary>
        public static string EnterYourInnEdit {
            get {
                return ResourceManager.GetString("EnterYourInnEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ИНН - это информация физического лица ( ИНН состоит из 12 цифр. Имеет вид &apos;ХХ ХХ ХХХХХХ ХХ&apos;)..
        /// </summary>
        public static string InfoInnEdit {
            get {
                return ResourceManager.GetString("InfoInnEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Не знаю мой ИНН.
        /// </summary>
        public static string KnowYourInnEdit {
            get {
                return ResourceManager.GetString("KnowYourInnEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Идет проверка Вашего профиля ....
        /// </summary>
        public static string Banner_VerificationFailed {
            get {
                return ResourceManager.GetString("Banner_VerificationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Данные по адресу.
        /// </summary>
        public static string Addresses {
            get {
                return ResourceManager.GetString("Addresses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Больше не показывать.
        /// </summary>
        public static string Banner_DontShowAnymore {
            get {
                return ResourceManager.GetString("Banner_DontShowAnymore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to С Вашего счета при оплате штрафов списываются средства.
        /// </summary>
        public static string Banner_Text1 {
            get {
                return ResourceManager.GetString("Banner_Text1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Оплата возможна, только если к профилю привязаны все устройства.
        /// </summary>
        public static string Banner_Text2 {
            get {
                return ResourceManager.GetString("Banner_Text2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Персональная информация.
        /// </summary>
        public static string PersonalInformation {
            get {
                return ResourceManager.GetString("PersonalInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Нажмите для ввода данных пользователя.
        /// </summary>
        public static string Profile_ChangeUser {
            get {
                return ResourceManager.GetString("Profile_ChangeUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Не заполнен.
        /// </summary>
        public static string NotFilled_Single {
            get {
                return ResourceManager.GetString("NotFilled_Single", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Персональные данные.
        /// </summary>
        public static string PersonalData2 {
            get {
                return ResourceManager.GetString("PersonalData2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ваш.
        /// </summary>
        public static string Given_m {
            get {
                return ResourceManager.GetString("Given_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ваше.
        /// </summary>
        public static string Given_n {
            get {
                return ResourceManager.GetString("Given_n", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Вашa.
        /// </summary>
        public static string Given_f {
            get {
                return ResourceManager.GetString("Given_f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Банковские карты.
        /// </summary>
        public static string Profile_BankCards {
            get {
                return ResourceManager.GetString("Profile_BankCards", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Нажмите для проверки долгов.
        /// </summary>
        public static string InnEditView_InnButtonText {
            get {
                return ResourceManager.GetString("InnEditView_InnButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Дополнительные данные по адресам имеет смысл вводить, если Вы проживаете в частном доме или если у Вас действует временная прописка.
        /// </summary>
        public static string Contacts_AddAddressAlert {
            get {
                return ResourceManager.GetString("Contacts_AddAddressAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ваш.
        /// </summary>
        public static string Banners_StandartProfileNewText1 {
            get {
                return ResourceManager.GetString("Banners_StandartProfileNewText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to профиль не подтвержден.
        /// </summary>
        public static string Banners_StandartProfileNewText2 {
            get {
                return ResourceManager.GetString("Banners_StandartProfileNewText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Данные на: {0}.
        /// </summary>
        public static string InformerLastUpdateFormat {
            get {
                return ResourceManager.GetString("InformerLastUpdateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Есть задолженность перед бюджетом.
        /// </summary>
        public static string ZendatraInformerDebt {
            get {
                return ResourceManager.GetString("ZendatraInformerDebt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Долгов перед бюджетом не обнаружено.
        /// </summary>
        public static string ZendatraInformerOk {
            get {
                return ResourceManager.GetString("ZendatraInformerOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Есть неоплаченные штрафы ГИБДД.
        /// </summary>
        public static string GibddInformerDebt {
            get {
                return ResourceManager.GetString("GibddInformerDebt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Штрафы ГИБДД не обнаружены.
        /// </summary>
        public static string GibddInformerOk {
            get {
                return ResourceManager.GetString("GibddInformerOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Необходимо ввести данные в разделе &apos;Профиль&apos;..
        /// </summary>
        public static string Passport_EnterYourData {
            get {
                return ResourceManager.GetString("Passport_EnterYourData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Поздравляем! Вы подтвердили свои данные!.
        /// </summary>
        public static string PersonalData_Congratulations {
            get {
                return ResourceManager.GetString("PersonalData_Congratulations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Для подачи электронной заявки на получение госуслуг заполните, пожалуйста, все поля введите Ваши персональные данные, сохраните их и дождитесь проверки и подтверждения данных..
        /// </summary>
        public static string PersonalData_EnterYourData {
            get {
                return ResourceManager.GetString("PersonalData_EnterYourData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to СНИЛС физического лица это 11-ти значный код например 121-111-111 01.
        /// </summary>
        public static string Snils_EnterYourData {
            get {
                return ResourceManager.GetString("Snils_EnterYourData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отправить на проверку.
        /// </summary>
        public static string Snils_SendOnCheckButtonText {
            get {
                return ResourceManager.GetString("Snils_SendOnCheckButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Пожалуйста, заполните Ваш СНИЛС и отправте эти данные для проверки на сервер Пенсионного фонда РФ. Для подачи электронной заявки на получение госуслуг заполните данные по СНИЛС..
        /// </summary>
        public static string Snils_SendYourData {
            get {
                return ResourceManager.GetString("Snils_SendYourData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Заполните, пожалуйста, Ваш СНИЛС.
        /// </summary>
        public static string Snils_SendYourDataTitle {
            get {
                return ResourceManager.GetString("Snils_SendYourDataTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Задолженности.
        /// </summary>
        public static string Debts {
            get {
                return ResourceManager.GetString("Debts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Задолжености не обнаружены.
        /// </summary>
        public static string Debts_NoDebts {
            get {
                return ResourceManager.GetString("Debts_NoDebts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Только ТС, задолженности по ВУ не обнаружены.
        /// </summary>
        public static string Debts_ExistCarsNoLicense {
            get {
                return ResourceManager.GetString("Debts_ExistCarsNoLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Только ВУ, задолженности по ТС не обнаружены.
        /// </summary>
        public static string Debts_ExistLicenseNoCars {
            get {
                return ResourceManager.GetString("Debts_ExistLicenseNoCars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Для получения информации о задолженностях Вам следует указать Ваш ИНН..
        /// </summary>
        public static string Debts_NoInn {
            get {
                return ResourceManager.GetString("Debts_NoInn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Пожалуйста, заполните информацию о Ваших имеющихся автомобилях или удостоверении на право управления транспортным средством в профиле.
        /// </summary>
        public static string Debts_NoLicenseNoCars {
            get {
                return ResourceManager.GetString("Debts_NoLicenseNoCars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Техподдержка.
        /// </summary>
        public static string Debts_Help {
            get {
                return ResourceManager.GetString("Debts_Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Техподдержка.
        /// </summary>
        public static string TechnicalSupport {
            get {
                return ResourceManager.GetString("TechnicalSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Предъявил.
        /// </summary>
        public static string Debts_PaymentClaim {
            get {
                return ResourceManager.GetString("Debts_PaymentClaim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Дата начисления:.
        /// </summary>
        public static string Debts_AccrualDate {
            get {
                return ResourceManager.GetString("Debts_AccrualDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Инспекция.
        /// </summary>
        public static string Debts_Inspection {
            get {
                return ResourceManager.GetString("Debts_Inspection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Телефон.
        /// </summary>
        public static string Debts_Phone {
            get {
                return ResourceManager.GetString("Debts_Phone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Внимание.
        /// </summary>
        public static string Debts_Alert {
            get {
                return ResourceManager.GetString("Debts_Alert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Адрес.
        /// </summary>
        public static string Debts_Address {
            get {
                return ResourceManager.GetString("Debts_Address", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Задолженности.
        /// </summary>
        public static string DebtFilterTitle
        {
            get
            {
                return ResourceManager.GetString("DebtFilterTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Дата акта:.
        /// </summary>
        public static string FineActFrom
        {
            get
            {
                return ResourceManager.GetString("FineActFrom", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Исполнительный лист:.
        /// </summary>
        public static string DebtFsspFilter {
            get {
                return ResourceManager.GetString("DebtFsspFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Госпошлина:.
        /// </summary>
        public static string DebtStateFeeFilter {
            get {
                return ResourceManager.GetString("DebtStateFeeFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Счет: {0}.
        /// </summary>
        public static string DebtBillFilter {
            get {
                return ResourceManager.GetString("DebtBillFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the offence hotline phone number.
        /// </summary>
        public static string OffencePhone {
            get {
                return ResourceManager.GetString("OffencePhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Налоговая задолженность:.
        /// </summary>
        public static string DebtsZendatraFilter {
            get {
                return ResourceManager.GetString("DebtsZendatraFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Код правонарушения: {0}.
        /// </summary>
        public static string FineOffenseCodeFormat {
            get {
                return ResourceManager.GetString("FineOffenseCodeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Чтобы500 включить уведомления, перейдите в &apos;Профиль&apos; и отметьте &apos;Информировать меня&apos;, чтобы узнавать о долгах и сохранять счета об.
        /// </summary>
        public static string InformerTurnOnNow {
            get {
                return ResourceManager.GetString("InformerTurnOnNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Для оплаты штрафов ГИБДД введите ваши данные о ВУ или ТС в Профиль. После введения данных об оплаченных штрафах будет поступать информация о штрафах ГИБДД в приложение..
        /// </summary>
        public static string InformerTurnOnNowGibdd {
            get {
                return ResourceManager.GetString("InformerTurnOnNowGibdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Транспортные средства.
        /// </summary>
        public static string Banner_Vehicles_Header {
            get {
                return ResourceManager.GetString("Banner_Vehicles_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Актуально на: {0}.
        /// </summary>
        public static string InformerActualDate {
            get {
                return ResourceManager.GetString("InformerActualDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Чтобы увидеть список штрафов ГИБДД и оплатить штрафы, Вам нужно указать Ваши данные о ВУ или ТС в разделе &apos;Профиль&apos;..
        /// </summary>
        public static string Banner_Vehicles_Text {
            get {
                return ResourceManager.GetString("Banner_Vehicles_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to У вас возможны штрафы ГИБДД по ТС! &lt;a href=&quot;notification=true&quot;&gt;Включить уведомления&lt;/a&gt;.
        /// </summary>
        public static string InformerPossibleCarsFines {
            get {
                return ResourceManager.GetString("InformerPossibleCarsFines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Водительское удостоверение.
        /// </summary>
        public static string Banner_DrLicence_Header {
            get {
                return ResourceManager.GetString("Banner_DrLicence_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to У вас возможны штрафы ГИБДД по ВУ! &lt;a href=&quot;notification=true&quot;&gt;Включить уведомления&lt;/a&gt;.
        /// </summary>
        public static string InformerPossibleDriverLicenseFines {
            get {
                return ResourceManager.GetString("InformerPossibleDriverLicenseFines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Техподдержка.
        /// </summary>
        public static string Banner_Support_Header {
            get {
                return ResourceManager.GetString("Banner_Support_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Для того, чтобы создать новую заявку, обратитесь в Техподдержку и введите данные о ВУ или ТС.&lt;br/&gt;&lt;br/&gt;После добавления данных об оплаченных штрафах возможность создать новую заявку будет доступна, и Вы сможете найти Ваше обращение в разделе &apos;В работе&apos;..
        /// </summary>
        public static string Banner_Support_Text {
            get {
                return ResourceManager.GetString("Banner_Support_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Проверьте, оплатили ли вы штраф.
        /// </summary>
        public static string Banner_Payment_Header {
            get {
                return ResourceManager.GetString("Banner_Payment_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Для того, чтобы знать, оплачен ли ваш штраф, обратитесь в Техподдержку и введите данные о ВУ или ТС.&lt;br/&gt;&lt;br/&gt;После добавления данных в приложении будет отображен список оплаченных штрафов..
        /// </summary>
        public static string Banner_Payment_Text {
            get {
                return ResourceManager.GetString("Banner_Payment_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Пробуем обновить приложение?.
        /// </summary>
        public static string Banner_BetaRedirect_Header {
            get {
                return ResourceManager.GetString("Banner_BetaRedirect_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Для того, чтобы получать новости и обновления раньше других, загрузите бета-версию нового приложения &apos;Госуслуги онлайн&apos;.
        /// </summary>
        public static string Banner_BetaRedirect_Text {
            get {
                return ResourceManager.GetString("Banner_BetaRedirect_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Оплата счета с.
        /// </summary>
        public static string Bill_Base {
            get {
                return ResourceManager.GetString("Bill_Base", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MasterCard.
        /// </summary>
        public static string PayOptionToCardName_MC {
            get {
                return ResourceManager.GetString("PayOptionToCardName_MC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visa.
        /// </summary>
        public static string PayOptionToCardName_Other {
            get {
                return ResourceManager.GetString("PayOptionToCardName_Other", resourceCulture);
            }
        }
    }
}
