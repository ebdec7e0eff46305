namespace SolnoLor.Common {
    /// <summary>
    ///   Локализованные строковые ресурсы
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class StringResources {
        
        public static string Profile_ChildPatronymic {
            get {
                return ResourceManager.GetString("Profile_ChildPatronymic", resourceCulture);
            }
        }
        
        public static string TakePhoto {
            get {
                return ResourceManager.GetString("TakePhoto", resourceCulture);
            }
        }
        
        public static string ChooseFromGallery {
            get {
                return ResourceManager.GetString("ChooseFromGallery", resourceCulture);
            }
        }
        
        public static string BarcodeScannerText {
            get {
                return ResourceManager.GetString("BarcodeScannerText", resourceCulture);
            }
        }
        
        public static string BarcodeScannerTextDroid {
            get {
                return ResourceManager.GetString("BarcodeScannerTextDroid", resourceCulture);
            }
        }
        
        public static string SurveyView_SendError {
            get {
                return ResourceManager.GetString("SurveyView_SendError", resourceCulture);
            }
        }
        
        public static string SetupComfortableNotifications {
            get {
                return ResourceManager.GetString("SetupComfortableNotifications", resourceCulture);
            }
        }
        
        public static string Pin_ValnozoTokenInvalid {
            get {
                return ResourceManager.GetString("Pin_ValnozoTokenInvalid", resourceCulture);
            }
        }
        
        public static string More_short {
            get {
                return ResourceManager.GetString("More_short", resourceCulture);
            }
        }
        
        public static string OrderDetails_EqueueDescription {
            get {
                return ResourceManager.GetString("OrderDetails_EqueueDescription", resourceCulture);
            }
        }
        
        public static string OrderDetails_Equeue {
            get {
                return ResourceManager.GetString("OrderDetails_Equeue", resourceCulture);
            }
        }
        
        public static string OrderDetails_OrderPaymentDescription {
            get {
                return ResourceManager.GetString("OrderDetails_OrderPaymentDescription", resourceCulture);
            }
        }
        
        public static string OrderDetails_SendedFiles {
            get {
                return ResourceManager.GetString("OrderDetails_SendedFiles", resourceCulture);
            }
        }
        
        public static string OrderDetails_SurveyDescription {
            get {
                return ResourceManager.GetString("OrderDetails_SurveyDescription", resourceCulture);
            }
        }
        
        public static string OrderDetails_ContinueDraft {
            get {
                return ResourceManager.GetString("OrderDetails_ContinueDraft", resourceCulture);
            }
        }
        
        public static string Appointment_History {
            get {
                return ResourceManager.GetString("Appointment_History", resourceCulture);
            }
        }
        
        public static string Appointment_AddToCalendarNotForget {
            get {
                return ResourceManager.GetString("Appointment_AddToCalendarNotForget", resourceCulture);
            }
        }
        
        public static string Appointment_Add {
            get {
                return ResourceManager.GetString("Appointment_Add", resourceCulture);
            }
        }
        
        public static string Appointment_RateDoctorProbe {
            get {
                return ResourceManager.GetString("Appointment_RateDoctorProbe", resourceCulture);
            }
        }
        
        public static string Appointment_TimeDesription {
            get {
                return ResourceManager.GetString("Appointment_TimeDesription", resourceCulture);
            }
        }
        
        public static string OrderDetails_More {
            get {
                return ResourceManager.GetString("OrderDetails_More", resourceCulture);
            }
        }
        
        public static string Support_epgu {
            get {
                return ResourceManager.GetString("Support_epgu", resourceCulture);
            }
        }
        
        public static string Support_newgosuslugi {
            get {
                return ResourceManager.GetString("Support_newgosuslugi", resourceCulture);
            }
        }
        
        public static string NewMessageBannerText {
            get {
                return ResourceManager.GetString("NewMessageBannerText", resourceCulture);
            }
        }
        
        public static string NewMessageBannerTitle {
            get {
                return ResourceManager.GetString("NewMessageBannerTitle", resourceCulture);
            }
        }
        
        public static string SupportQuestionNotFound {
            get {
                return ResourceManager.GetString("SupportQuestionNotFound", resourceCulture);
            }
        }
        
        public static string LoginIssues {
            get {
                return ResourceManager.GetString("LoginIssues", resourceCulture);
            }
        }
        
        public static string Feed_FeedbackSubtitle {
            get {
                return ResourceManager.GetString("Feed_FeedbackSubtitle", resourceCulture);
            }
        }
        
        public static string ProfileView_Verification {
            get {
                return ResourceManager.GetString("ProfileView_Verification", resourceCulture);
            }
        }
        
        public static string ProfileView_CameraSettingsPermission {
            get {
                return ResourceManager.GetString("ProfileView_CameraSettingsPermission", resourceCulture);
            }
        }
        
        public static string ChildIssueeDateIsLessThanBirthDate {
            get {
                return ResourceManager.GetString("ChildIssueeDateIsLessThanBirthDate", resourceCulture);
            }
        }
        
        public static string ChildActDateIsLessThanBirthDate {
            get {
                return ResourceManager.GetString("ChildActDateIsLessThanBirthDate", resourceCulture);
            }
        }
        
        public static string ChildActDateIsGreaterThanIssueDate {
            get {
                return ResourceManager.GetString("ChildActDateIsGreaterThanIssueDate", resourceCulture);
            }
        }
        
        public static string ActNumberIssueDateEmpty_Alert {
            get {
                return ResourceManager.GetString("ActNumberIssueDateEmpty_Alert", resourceCulture);
            }
        }
        
        public static string ChildDetails_Patronymic {
            get {
                return ResourceManager.GetString("ChildDetails_Patronymic", resourceCulture);
            }
        }
        
        public static string GosuslugiHelp {
            get {
                return ResourceManager.GetString("GosuslugiHelp", resourceCulture);
            }
        }
        
        public static string GibddFineDetails_IsImpossibleToPay {
            get {
                return ResourceManager.GetString("GibddFineDetails_IsImpossibleToPay", resourceCulture);
            }
        }
        
        public static string GibddFineDetails_IsImpossibleToPayServiceUnavailable {
            get {
                return ResourceManager.GetString("GibddFineDetails_IsImpossibleToPayServiceUnavailable", resourceCulture);
            }
        }
        
        public static string GibddFineDetails_IsRequisitesIsNotCorrect {
            get {
                return ResourceManager.GetString("GibddFineDetails_IsRequisitesIsNotCorrect", resourceCulture);
            }
        }
        
        public static string GibddFineDetails_IsRequisitesIsNotCorrectError_001 {
            get {
                return ResourceManager.GetString("GibddFineDetails_IsRequisitesIsNotCorrectError_001", resourceCulture);
            }
        }
        
        public static string GibddFineDetails_IsRequisitesIsNotCorrectEror_001 {
            get {
                return ResourceManager.GetString("GibddFineDetails_IsRequisitesIsNotCorrectEror_001", resourceCulture);
            }
        }
        
        public static string Surcharges {
            get {
                return ResourceManager.GetString("Surcharges", resourceCulture);
            }
        }
        
        public static string DebtsShort {
            get {
                return ResourceManager.GetString("DebtsShort", resourceCulture);
            }
        }
        
        public static string BillInfo {
            get {
                return ResourceManager.GetString("BillInfo", resourceCulture);
            }
        }
        
        public static string BillGetQuittance {
            get {
                return ResourceManager.GetString("BillGetQuittance", resourceCulture);
            }
        }
        
        public static string WhantToPayCash {
            get {
                return ResourceManager.GetString("WhantToPayCash", resourceCulture);
            }
        }
        
        public static string SupportUnavaliable_Body {
            get {
                return ResourceManager.GetString("SupportUnavaliable_Body", resourceCulture);
            }
        }
        
        public static string OrdersDetails_UseOrderAsDraft {
            get {
                return ResourceManager.GetString("OrdersDetails_UseOrderAsDraft", resourceCulture);
            }
        }
        
        public static string SupportUnavaliable_Footer {
            get {
                return ResourceManager.GetString("SupportUnavaliable_Footer", resourceCulture);
            }
        }
        
        public static string OrderDetails_OrderDuty {
            get {
                return ResourceManager.GetString("OrderDetails_OrderDuty", resourceCulture);
            }
        }
        
        public static string SupportUnavaliable_Header {
            get {
                return ResourceManager.GetString("SupportUnavaliable_Header", resourceCulture);
            }
        }
        
        public static string OrderFeeIssues_CommonBody {
            get {
                return ResourceManager.GetString("OrderFeeIssues_CommonBody", resourceCulture);
            }
        }
        
        public static string OrderFeeIssues_CommonHeader {
            get {
                return ResourceManager.GetString("OrderFeeIssues_CommonHeader", resourceCulture);
            }
        }
        
        public static string Debts_DiscountDescriptionError {
            get {
                return ResourceManager.GetString("Debts_DiscountDescriptionError", resourceCulture);
            }
        }
        
        public static string DiscountError_001 {
            get {
                return ResourceManager.GetString("DiscountError_001", resourceCulture);
            }
        }
        
        public static string DiscountEror_001 {
            get {
                return ResourceManager.GetString("DiscountEror_001", resourceCulture);
            }
        }
        
        public static string OrderFeeIssues_NotFoundBody {
            get {
                return ResourceManager.GetString("OrderFeeIssues_NotFoundBody", resourceCulture);
            }
        }
        
        public static string OrderFeeIssues_NotFoundHeader {
            get {
                return ResourceManager.GetString("OrderFeeIssues_NotFoundHeader", resourceCulture);
            }
        }
        
        public static string OrderFeeIssues_PaydayExpiredBody {
            get {
                return ResourceManager.GetString("OrderFeeIssues_PaydayExpiredBody", resourceCulture);
            }
        }
        
        public static string OrderFeeIssues_PaydayExpiredHeader {
            get {
                return ResourceManager.GetString("OrderFeeIssues_PaydayExpiredHeader", resourceCulture);
            }
        }
        
        public static string OrderFeeIssues_ServiceFailBody {
            get {
                return ResourceManager.GetString("OrderFeeIssues_ServiceFailBody", resourceCulture);
            }
        }
        
        public static string OrderFeeIssues_ServiceFailHeader {
            get {
                return ResourceManager.GetString("OrderFeeIssues_ServiceFailHeader", resourceCulture);
            }
        }
        
        public static string OrderDetails_LookQueue {
            get {
                return ResourceManager.GetString("OrderDetails_LookQueue", resourceCulture);
            }
        }
        
        public static string OrderDetails_LookQueueDescription {
            get {
                return ResourceManager.GetString("OrderDetails_LookQueueDescription", resourceCulture);
            }
        }
        
        public static string OrderDetails_SendFileThroughEmailDes {
            get {
                return ResourceManager.GetString("OrderDetails_SendFileThroughEmailDes", resourceCulture);
            }
        }
        
        public static string AdressGeocodeFailed {
            get {
                return ResourceManager.GetString("AdressGeocodeFailed", resourceCulture);
            }
        }
        
        public static string OrderDetails_Title {
            get {
                return ResourceManager.GetString("OrderDetails_Title", resourceCulture);
            }
        }
        
        public static string Appointment_Comment {
            get {
                return ResourceManager.GetString("Appointment_Comment", resourceCulture);
            }
        }
        
        public static string UINCancelledError {
            get {
                return ResourceManager.GetString("UINCancelledError", resourceCulture);
            }
        }
        
        public static string Profile_Avatar {
            get {
                return ResourceManager.GetString("Profile_Avatar", resourceCulture);
            }
        }
        
        public static string EditText_AllSymbols {
            get {
                return ResourceManager.GetString("EditText_AllSymbols", resourceCulture);
            }
        }
        
        public static string OrderFeeIssues_PaymentFailHeader {
            get {
                return ResourceManager.GetString("OrderFeeIssues_PaymentFailHeader", resourceCulture);
            }
        }
        
        public static string GibddFineFetailGisGmpDownBannerText {
            get {
                return ResourceManager.GetString("GibddFineFetailGisGmpDownBannerText", resourceCulture);
            }
        }
        
        public static string AppointmentDetailsChangeDateTimeButtonText {
            get {
                return ResourceManager.GetString("AppointmentDetailsChangeDateTimeButtonText", resourceCulture);
            }
        }
        
        public static string AddBillV3GisGmpUnavailableTitle {
            get {
                return ResourceManager.GetString("AddBillV3GisGmpUnavailableTitle", resourceCulture);
            }
        }
        
        public static string AddBillV3GisGmpUnavailableText {
            get {
                return ResourceManager.GetString("AddBillV3GisGmpUnavailableText", resourceCulture);
            }
        }
        
        public static string AttachmentsUploadError {
            get {
                return ResourceManager.GetString("AttachmentsUploadError", resourceCulture);
            }
        }
        
        public static string PaymentDetails {
            get {
                return ResourceManager.GetString("PaymentDetails", resourceCulture);
            }
        }
        
        public static string Order_UnreadMessages {
            get {
                return ResourceManager.GetString("Order_UnreadMessages", resourceCulture);
            }
        }
        
        public static string MailSettingsView_TurnOnOnlineDelivery {
            get {
                return ResourceManager.GetString("MailSettingsView_TurnOnOnlineDelivery", resourceCulture);
            }
        }
        
        public static string MailSettingsView_TurnOffOnlineDelivery {
            get {
                return ResourceManager.GetString("MailSettingsView_TurnOffOnlineDelivery", resourceCulture);
            }
        }
        
        public static string MailSettings_Hint_Confirmed {
            get {
                return ResourceManager.GetString("MailSettings_Hint_Confirmed", resourceCulture);
            }
        }
        
        public static string MailSettingsView_AddRegistrationAddress {
            get {
                return ResourceManager.GetString("MailSettingsView_AddRegistrationAddress", resourceCulture);
            }
        }
        
        public static string MailSettingsView_AddLivingAddress {
            get {
                return ResourceManager.GetString("MailSettingsView_AddLivingAddress", resourceCulture);
            }
        }
        
        public static string PaymentDetails_MobilePaymentDeniedDescription {
            get {
                return ResourceManager.GetString("PaymentDetails_MobilePaymentDeniedDescription", resourceCulture);
            }
        }
        
        public static string CustomEnviromentSettings {
            get {
                return ResourceManager.GetString("CustomEnviromentSettings", resourceCulture);
            }
        }
        
        public static string OrderIdLabel {
            get {
                return ResourceManager.GetString("OrderIdLabel", resourceCulture);
            }
        }
        
        public static string PermissionsChecker_NotificationHeader {
            get {
                return ResourceManager.GetString("PermissionsChecker_NotificationHeader", resourceCulture);
            }
        }
        
        public static string PermissionsChecker_NotificationDescription {
            get {
                return ResourceManager.GetString("PermissionsChecker_NotificationDescription", resourceCulture);
            }
        }
        
        public static string PermissionsChecker_LocationHeader {
            get {
                return ResourceManager.GetString("PermissionsChecker_LocationHeader", resourceCulture);
            }
        }
        
        public static string PermissionsChecker_LocationDescription {
            get {
                return ResourceManager.GetString("PermissionsChecker_LocationDescription", resourceCulture);
            }
        }
        
        public static string Banner_Notifications_Header {
            get {
                return ResourceManager.GetString("Banner_Notifications_Header", resourceCulture);
            }
        }
        
        public static string Banner_Notifications_Text {
            get {
                return ResourceManager.GetString("Banner_Notifications_Text", resourceCulture);
            }
        }
        
        public static string Banner_Location_Header {
            get {
                return ResourceManager.GetString("Banner_Location_Header", resourceCulture);
            }
        }
        
        public static string Banner_Location_Text {
            get {
                return ResourceManager.GetString("Banner_Location_Text", resourceCulture);
            }
        }
        
        public static string Banner_Location_Header2 {
            get {
                return ResourceManager.GetString("Banner_Location_Header2", resourceCulture);
            }
        }
        
        public static string Banner_Location_Text2 {
            get {
                return ResourceManager.GetString("Banner_Location_Text2", resourceCulture);
            }
        }
        
        public static string PermissionsOptions_LocationDescriptionInactive {
            get {
                return ResourceManager.GetString("PermissionsOptions_LocationDescriptionInactive", resourceCulture);
            }
        }
        
        public static string PermissionsOptions_CameraDescriptionInactive {
            get {
                return ResourceManager.GetString("PermissionsOptions_CameraDescriptionInactive", resourceCulture);
            }
        }
        
        public static string PermissionsOptions_NotificationDescriptionInactive {
            get {
                return ResourceManager.GetString("PermissionsOptions_NotificationDescriptionInactive", resourceCulture);
            }
        }
        
        public static string PermissionsOptions_StorageDescriptionInactive {
            get {
                return ResourceManager.GetString("PermissionsOptions_StorageDescriptionInactive", resourceCulture);
            }
        }
        
        public static string PermissionsOptions_LocationDescriptionActive {
            get {
                return ResourceManager.GetString("PermissionsOptions_LocationDescriptionActive", resourceCulture);
            }
        }
        
        public static string PermissionsOptions_CameraDescriptionActive {
            get {
                return ResourceManager.GetString("PermissionsOptions_CameraDescriptionActive", resourceCulture);
            }
        }
        
        public static string PermissionsOptions_NotificationDescriptionActive {
            get {
                return ResourceManager.GetString("PermissionsOptions_NotificationDescriptionActive", resourceCulture);
            }
        }
        
        public static string PermissionsOptions_StorageDescriptionActive {
            get {
                return ResourceManager.GetString("PermissionsOptions_StorageDescriptionActive", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_CameraHeaderIos {
            get {
                return ResourceManager.GetString("PermissionsPopup_CameraHeaderIos", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_CameraHeaderDrd {
            get {
                return ResourceManager.GetString("PermissionsPopup_CameraHeaderDrd", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_CameraDescriptionIos {
            get {
                return ResourceManager.GetString("PermissionsPopup_CameraDescriptionIos", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_CameraDescriptionDrd {
            get {
                return ResourceManager.GetString("PermissionsPopup_CameraDescriptionDrd", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_LocationHeaderIos {
            get {
                return ResourceManager.GetString("PermissionsPopup_LocationHeaderIos", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_GeostationHeaderIos {
            get {
                return ResourceManager.GetString("PermissionsPopup_GeostationHeaderIos", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_LocationHeaderDrd {
            get {
                return ResourceManager.GetString("PermissionsPopup_LocationHeaderDrd", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_LocationDescriptionIos {
            get {
                return ResourceManager.GetString("PermissionsPopup_LocationDescriptionIos", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_LocationDescriptionDrd {
            get {
                return ResourceManager.GetString("PermissionsPopup_LocationDescriptionDrd", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_NotificationsHeaderIos {
            get {
                return ResourceManager.GetString("PermissionsPopup_NotificationsHeaderIos", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_NotificationsHeaderDrd {
            get {
                return ResourceManager.GetString("PermissionsPopup_NotificationsHeaderDrd", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_NotificationsDescriptionIos {
            get {
                return ResourceManager.GetString("PermissionsPopup_NotificationsDescriptionIos", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_NotificationsDescriptionDrd {
            get {
                return ResourceManager.GetString("PermissionsPopup_NotificationsDescriptionDrd", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_StorageHeaderIos {
            get {
                return ResourceManager.GetString("PermissionsPopup_StorageHeaderIos", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_StorageHeaderDrd {
            get {
                return ResourceManager.GetString("PermissionsPopup_StorageHeaderDrd", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_StorageDescriptionIos {
            get {
                return ResourceManager.GetString("PermissionsPopup_StorageDescriptionIos", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_StorageDescriptionDrd {
            get {
                return ResourceManager.GetString("PermissionsPopup_StorageDescriptionDrd", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_3stepCamera {
            get {
                return ResourceManager.GetString("PermissionsPopup_3stepCamera", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_3stepStorage {
            get {
                return ResourceManager.GetString("PermissionsPopup_3stepStorage", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_1step {
            get {
                return ResourceManager.GetString("PermissionsPopup_1step", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_2step {
            get {
                return ResourceManager.GetString("PermissionsPopup_2step", resourceCulture);
            }
        }
        
        public static string PermissionsPopup_3stepLocation {
            get {
                return ResourceManager.GetString("PermissionsPopup_3stepLocation", resourceCulture);
            }
        }
        
        public static string PermissionsOptionsList_Header {
            get {
                return ResourceManager.GetString("PermissionsOptionsList_Header", resourceCulture);
            }
        }
        
        public static string LoginView_IDKPassword {
            get {
                return ResourceManager.GetString("LoginView_IDKPassword", resourceCulture);
            }
        }
        
        public static string LoginView_IsFirstUsage {
            get {
                return ResourceManager.GetString("LoginView_IsFirstUsage", resourceCulture);
            }
        }
        
        public static string LoginView_FaqTitle {
            get {
                return ResourceManager.GetString("LoginView_FaqTitle", resourceCulture);
            }
        }
        
        public static string LoginView_FooterText {
            get {
                return ResourceManager.GetString("LoginView_FooterText", resourceCulture);
            }
        }
        
        public static string PasswordRecovery {
            get {
                return ResourceManager.GetString("PasswordRecovery", resourceCulture);
            }
        }
        
        public static string PermissionsOn_Camera {
            get {
                return ResourceManager.GetString("PermissionsOn_Camera", resourceCulture);
            }
        }
        
        public static string PermissionsOff_Camera {
            get {
                return ResourceManager.GetString("PermissionsOff_Camera", resourceCulture);
            }
        }
        
        public static string PermissionsOn_LocationIos {
            get {
                return ResourceManager.GetString("PermissionsOn_LocationIos", resourceCulture);
            }
        }
        
        public static string PermissionsOn_LocationDroid {
            get {
                return ResourceManager.GetString("PermissionsOn_LocationDroid", resourceCulture);
            }
        }
        
        public static string PermissionsOff_LocationDroid {
            get {
                return ResourceManager.GetString("PermissionsOff_LocationDroid", resourceCulture);
            }
        }
        
        public static string PermissionsOff_LocationIos {
            get {
                return ResourceManager.GetString("PermissionsOff_LocationIos", resourceCulture);
            }
        }
        
        public static string PermissionsOn_Notification {
            get {
                return ResourceManager.GetString("PermissionsOn_Notification", resourceCulture);
            }
        }
        
        public static string PermissionsOff_Notification {
            get {
                return ResourceManager.GetString("PermissionsOff_Notification", resourceCulture);
            }
        }
        
        public static string PermissionsOn_Storage {
            get {
                return ResourceManager.GetString("PermissionsOn_Storage", resourceCulture);
            }
        }
        
        public static string PermissionsOff_Storage {
            get {
                return ResourceManager.GetString("PermissionsOff_Storage", resourceCulture);
            }
        }
        
        public static string CodeIsExpired_VerificationContactInfoView {
            get {
                return ResourceManager.GetString("CodeIsExpired_VerificationContactInfoView", resourceCulture);
            }
        }
        
        public static string SendCodeOn_VerificationContactInfoView {
            get {
                return ResourceManager.GetString("SendCodeOn_VerificationContactInfoView", resourceCulture);
            }
        }
        
        public static string ExitWithoutSavingThePhone_VerificationContactInfoView {
            get {
                return ResourceManager.GetString("ExitWithoutSavingThePhone_VerificationContactInfoView", resourceCulture);
            }
        }
        
        public static string CodeFromSms_VerificationContactInfoView {
            get {
                return ResourceManager.GetString("CodeFromSms_VerificationContactInfoView", resourceCulture);
            }
        }
        
        public static string InternalError_VerificationContactInfoView {
            get {
                return ResourceManager.GetString("InternalError_VerificationContactInfoView", resourceCulture);
            }
        }
        
        public static string InvalidCode_VerificationContactInfoView {
            get {
                return ResourceManager.GetString("InvalidCode_VerificationContactInfoView", resourceCulture);
            }
        }
        
        public static string SendMirror_VerificationContactInfoView {
            get {
                return ResourceManager.GetString("SendMirror_VerificationContactInfoView", resourceCulture);
            }
        }
        
        public static string EmailAdditionalText {
            get {
                return ResourceManager.GetString("EmailAdditionalText", resourceCulture);
            }
        }
        
        public static string PortalMessageOnEmail_VerificationContactInfoView {
            get {
                return ResourceManager.GetString("PortalMessageOnEmail_VerificationContactInfoView", resourceCulture);
            }
        }
        
        public static string RequestCode_VerificationContactInfoView {
            get {
                return ResourceManager.GetString("RequestCode_VerificationContactInfoView", resourceCulture);
            }
        }
        
        public static string YouAreUnhappy {
            get {
                return ResourceManager.GetString("YouAreUnhappy", resourceCulture);
            }
        }
        
        public static string YouAreUnhappyDescription {
            get {
                return ResourceManager.GetString("YouAreUnhappyDescription", resourceCulture);
            }
        }
        
        public static string СloseVerificationDialogText {
            get {
                return ResourceManager.GetString("СloseVerificationDialogText", resourceCulture);
            }
        }
        
        public static string DocumentType {
            get {
                return ResourceManager.GetString("DocumentType", resourceCulture);
            }
        }
        
        public static string ChooseDocument {
            get {
                return ResourceManager.GetString("ChooseDocument", resourceCulture);
            }
        }
        
        public static string DocumentType_PassportRF {
            get {
                return ResourceManager.GetString("DocumentType_PassportRF", resourceCulture);
            }
        }
        
        public static string DocumentType_ForeignCitizenPassport {
            get {
                return ResourceManager.GetString("DocumentType_ForeignCitizenPassport", resourceCulture);
            }
        }
        
        public static string DocumentType_PassportRF_Foreign {
            get {
                return ResourceManager.GetString("DocumentType_PassportRF_Foreign", resourceCulture);
            }
        }
        
        public static string DocumentType_ForeignCitizenPassportDescription {
            get {
                return ResourceManager.GetString("DocumentType_ForeignCitizenPassportDescription", resourceCulture);
            }
        }
        
        public static string DocumentType_MultiPassDescription {
            get {
                return ResourceManager.GetString("DocumentType_MultiPassDescription", resourceCulture);
            }
        }
        
        public static string PleaseUseGosuslugi {
            get {
                return ResourceManager.GetString("PleaseUseGosuslugi", resourceCulture);
            }
        }
        
        public static string CloseVerificationPassportScreen {
            get {
                return ResourceManager.GetString("CloseVerificationPassportScreen", resourceCulture);
            }
        }
        
        public static string CloseWithoutSave {
            get {
                return ResourceManager.GetString("CloseWithoutSave", resourceCulture);
            }
        }
        
        public static string CancelRegistration {
            get {
                return ResourceManager.GetString("CancelRegistration", resourceCulture);
            }
        }
        
        public static string VerificationData {
            get {
                return ResourceManager.GetString("VerificationData", resourceCulture);
            }
        }
        
        public static string YourDataHasBeenSentForReview {
            get {
                return ResourceManager.GetString("YourDataHasBeenSentForReview", resourceCulture);
            }
        }
        
        public static string YourDataHasBeenSentForReview_Description {
            get {
                return ResourceManager.GetString("YourDataHasBeenSentForReview_Description", resourceCulture);
            }
        }
        
        public static string YouHaveAccount {
            get {
                return ResourceManager.GetString("YouHaveAccount", resourceCulture);
            }
        }
        
        public static string YouHaveAccount_Description {
            get {
                return ResourceManager.GetString("YouHaveAccount_Description", resourceCulture);
            }
        }
        
        public static string RestoreAccess {
            get {
                return ResourceManager.GetString("RestoreAccess", resourceCulture);
            }
        }
        
        public static string ProfileView_EmptyPhone {
            get {
                return ResourceManager.GetString("ProfileView_EmptyPhone", resourceCulture);
            }
        }
        
        public static string ProfileView_InputSmsForVerify {
            get {
                return ResourceManager.GetString("ProfileView_InputSmsForVerify", resourceCulture);
            }
        }
        
        public static string ProfileView_EmptyEmail {
            get {
                return ResourceManager.GetString("ProfileView_EmptyEmail", resourceCulture);
            }
        }
        
        public static string ProfileView_GoToLinkForVerify {
            get {
                return ResourceManager.GetString("ProfileView_GoToLinkForVerify", resourceCulture);
            }
        }
        
        public static string ProfileView_ChangeEmailInProcess {
            get {
                return ResourceManager.GetString("ProfileView_ChangeEmailInProcess", resourceCulture);
            }
        }
        
        public static string ProfileView_ChangeEmailExpiredLink {
            get {
                return ResourceManager.GetString("ProfileView_ChangeEmailExpiredLink", resourceCulture);
            }
        }
        
        public static string ProfileView_NewEmailIsExpired {
            get {
                return ResourceManager.GetString("ProfileView_NewEmailIsExpired", resourceCulture);
            }
        }
        
        public static string ProfileView_AddEmail {
            get {
                return ResourceManager.GetString("ProfileView_AddEmail", resourceCulture);
            }
        }
        
        public static string ProfileView_ChangeEmail {
            get {
                return ResourceManager.GetString("ProfileView_ChangeEmail", resourceCulture);
            }
        }
        
        public static string ProfileView_AddPhone {
            get {
                return ResourceManager.GetString("ProfileView_AddPhone", resourceCulture);
            }
        }
        
        public static string ProfileView_ChangePhone {
            get {
                return ResourceManager.GetString("ProfileView_ChangePhone", resourceCulture);
            }
        }
        
        public static string EditContactInfoView_NotCorrectEmail {
            get {
                return ResourceManager.GetString("EditContactInfoView_NotCorrectEmail", resourceCulture);
            }
        }
        
        public static string ResendEmailCode {
            get {
                return ResourceManager.GetString("ResendEmailCode", resourceCulture);
            }
        }
        
        public static string EmptyMobile {
            get {
                return ResourceManager.GetString("EmptyMobile", resourceCulture);
            }
        }
        
        public static string NotCorrectFormatByMobilePhone {
            get {
                return ResourceManager.GetString("NotCorrectFormatByMobilePhone", resourceCulture);
            }
        }
        
        public static string NotCorrectSymbolsByMobilePhone {
            get {
                return ResourceManager.GetString("NotCorrectSymbolsByMobilePhone", resourceCulture);
            }
        }
        
        public static string ThePhoneIsAlreadyInUse {
            get {
                return ResourceManager.GetString("ThePhoneIsAlreadyInUse", resourceCulture);
            }
        }
        
        public static string CloseVerificationChangeMobilePhone {
            get {
                return ResourceManager.GetString("CloseVerificationChangeMobilePhone", resourceCulture);
            }
        }
        
        public static string AccessСlosedАForGosuslugi {
            get {
                return ResourceManager.GetString("AccessСlosedАForGosuslugi", resourceCulture);
            }
        }
        
        public static string OmniChat_IsUnauthorized {
            get {
                return ResourceManager.GetString("OmniChat_IsUnauthorized", resourceCulture);
            }
        }
        
        public static string Russia {
            get {
                return ResourceManager.GetString("Russia", resourceCulture);
            }
        }
        
        public static string USSR {
            get {
                return ResourceManager.GetString("USSR", resourceCulture);
            }
        }
        
        public static string AnotherCountry {
            get {
                return ResourceManager.GetString("AnotherCountry", resourceCulture);
            }
        }
        
        public static string IssuedCountry {
            get {
                return ResourceManager.GetString("IssuedCountry", resourceCulture);
            }
        }
        
        public static string BirthRegPlace {
            get {
                return ResourceManager.GetString("BirthRegPlace", resourceCulture);
            }
        }
        
        public static string LinkSocialAccount {
            get {
                return ResourceManager.GetString("LinkSocialAccount", resourceCulture);
            }
        }
    }
}
