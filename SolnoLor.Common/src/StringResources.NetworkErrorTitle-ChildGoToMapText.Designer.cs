namespace SolnoLor.Common {
    public partial class StringResources {
        
        public static string NetworkErrorTitle {
            get {
                return ResourceManager.GetString("NetworkErrorTitle", resourceCulture);
            }
        }
        
        public static string SupportFeedback_NetworkError {
            get {
                return ResourceManager.GetString("SupportFeedback_NetworkError", resourceCulture);
            }
        }

        public static string fingerprintDescription {
            get {
                return ResourceManager.GetString("fingerprintDescription", resourceCulture);
            }
        }

        public static string useFingerprint {
            get {
                return ResourceManager.GetString("useFingerprint", resourceCulture);
            }
        }

        public static string fingerPrintFailed {
            get {
                return ResourceManager.GetString("fingerPrintFailed", resourceCulture);
            }
        }

        public static string fingerPrintSuccess {
            get {
                return ResourceManager.GetString("fingerPrintSuccess", resourceCulture);
            }
        }

        public static string fingerprintHint {
            get {
                return ResourceManager.GetString("fingerprintHint", resourceCulture);
            }
        }

        public static string BillOptions_Mir {
            get {
                return ResourceManager.GetString("BillOptions_Mir", resourceCulture);
            }
        }

        public static string FeedSupport {
            get {
                return ResourceManager.GetString("FeedSupport", resourceCulture);
            }
        }

        public static string FeedSupport_TreatmentChannel {
            get {
                return ResourceManager.GetString("FeedSupport_TreatmentChannel", resourceCulture);
            }
        }

        public static string FeedUnableToDelete {
            get {
                return ResourceManager.GetString("FeedUnableToDelete", resourceCulture);
            }
        }

        public static string FeedGeps_PostRussia {
            get {
                return ResourceManager.GetString("FeedGeps_PostRussia", resourceCulture);
            }
        }

        public static string FeedGeps_Appeal {
            get {
                return ResourceManager.GetString("FeedGeps_Appeal", resourceCulture);
            }
        }

        public static string FeedGeps_Treatment {
            get {
                return ResourceManager.GetString("FeedGeps_Treatment", resourceCulture);
            }
        }

        public static string FeedGeps_Message {
            get {
                return ResourceManager.GetString("FeedGeps_Message", resourceCulture);
            }
        }

        public static string Profile_AdditionalData {
            get {
                return ResourceManager.GetString("Profile_AdditionalData", resourceCulture);
            }
        }

        public static string SupportGoToFeed {
            get {
                return ResourceManager.GetString("SupportGoToFeed", resourceCulture);
            }
        }

        public static string AreUWantToExit {
            get {
                return ResourceManager.GetString("AreUWantToExit", resourceCulture);
            }
        }

        public static string JudicialDebt_FSSPServiceError {
            get {
                return ResourceManager.GetString("JudicialDebt_FSSPServiceError", resourceCulture);
            }
        }

        public static string BillError_NoData {
            get {
                return ResourceManager.GetString("BillError_NoData", resourceCulture);
            }
        }

        public static string DutyInfoDroid {
            get {
                return ResourceManager.GetString("DutyInfoDroid", resourceCulture);
            }
        }

        public static string InformerNoAutoAndNoDrivingLicense {
            get {
                return ResourceManager.GetString("InformerNoAutoAndNoDrivingLicense", resourceCulture);
            }
        }

        public static string Banners_AlreadySubscribed {
            get {
                return ResourceManager.GetString("Banners_AlreadySubscribed", resourceCulture);
            }
        }

        public static string Banners_SubscribeConfirmText {
            get {
                return ResourceManager.GetString("Banners_SubscribeConfirmText", resourceCulture);
            }
        }

        public static string Banners_SubscribeError {
            get {
                return ResourceManager.GetString("Banners_SubscribeError", resourceCulture);
            }
        }

        public static string Subscribe {
            get {
                return ResourceManager.GetString("Subscribe", resourceCulture);
            }
        }

        public static string Banners_WeNotifyWhenOk {
            get {
                return ResourceManager.GetString("Banners_WeNotifyWhenOk", resourceCulture);
            }
        }

        public static string Banners_Subscribe {
            get {
                return ResourceManager.GetString("Banners_Subscribe", resourceCulture);
            }
        }

        public static string WebAuthTimeoutError {
            get {
                return ResourceManager.GetString("WebAuthTimeoutError", resourceCulture);
            }
        }

        public static string Expired_Statute_Discription {
            get {
                return ResourceManager.GetString("Expired_Statute_Discription", resourceCulture);
            }
        }

        public static string SelectRegionService {
            get {
                return ResourceManager.GetString("SelectRegionService", resourceCulture);
            }
        }

        public static string PayByQuitance {
            get {
                return ResourceManager.GetString("PayByQuitance", resourceCulture);
            }
        }

        public static string Expired_Statute_Title {
            get {
                return ResourceManager.GetString("Expired_Statute_Title", resourceCulture);
            }
        }

        public static string RegionService {
            get {
                return ResourceManager.GetString("RegionService", resourceCulture);
            }
        }

        public static string PayOrderPayment {
            get {
                return ResourceManager.GetString("PayOrderPayment", resourceCulture);
            }
        }

        public static string Feed_Show {
            get {
                return ResourceManager.GetString("Feed_Show", resourceCulture);
            }
        }

        public static string Informers_NotFound {
            get {
                return ResourceManager.GetString("Informers_NotFound", resourceCulture);
            }
        }

        public static string RegionAutoDetect {
            get {
                return ResourceManager.GetString("RegionAutoDetect", resourceCulture);
            }
        }

        public static string Informers_GibddNotActive {
            get {
                return ResourceManager.GetString("Informers_GibddNotActive", resourceCulture);
            }
        }

        public static string RegionManualSelect {
            get {
                return ResourceManager.GetString("RegionManualSelect", resourceCulture);
            }
        }

        public static string Informers_TaxNotActive {
            get {
                return ResourceManager.GetString("Informers_TaxNotActive", resourceCulture);
            }
        }

        public static string RegionSelectQuestion {
            get {
                return ResourceManager.GetString("RegionSelectQuestion", resourceCulture);
            }
        }

        public static string Informers_FsspNotActive {
            get {
                return ResourceManager.GetString("Informers_FsspNotActive", resourceCulture);
            }
        }

        public static string RegionDescription {
            get {
                return ResourceManager.GetString("RegionDescription", resourceCulture);
            }
        }

        public static string Informers_UinQrCode {
            get {
                return ResourceManager.GetString("Informers_UinQrCode", resourceCulture);
            }
        }

        public static string RegionAutoDescription {
            get {
                return ResourceManager.GetString("RegionAutoDescription", resourceCulture);
            }
        }

        public static string Faq_Title {
            get {
                return ResourceManager.GetString("Faq_Title", resourceCulture);
            }
        }

        public static string EnterRegion {
            get {
                return ResourceManager.GetString("EnterRegion", resourceCulture);
            }
        }

        public static string Dashboard_NoFeeds {
            get {
                return ResourceManager.GetString("Dashboard_NoFeeds", resourceCulture);
            }
        }

        public static string Dashboard_NoServices {
            get {
                return ResourceManager.GetString("Dashboard_NoServices", resourceCulture);
            }
        }

        public static string Dashboard_AllFeeds {
            get {
                return ResourceManager.GetString("Dashboard_AllFeeds", resourceCulture);
            }
        }

        public static string Dashboard_AllServices {
            get {
                return ResourceManager.GetString("Dashboard_AllServices", resourceCulture);
            }
        }

        public static string Dashboard_AllQuestions {
            get {
                return ResourceManager.GetString("Dashboard_AllQuestions", resourceCulture);
            }
        }

        public static string Dashboard_RegionNotDefined {
            get {
                return ResourceManager.GetString("Dashboard_RegionNotDefined", resourceCulture);
            }
        }

        public static string Dashboard_RegionDefined {
            get {
                return ResourceManager.GetString("Dashboard_RegionDefined", resourceCulture);
            }
        }

        public static string Dashboard_GotoOrder {
            get {
                return ResourceManager.GetString("Dashboard_GotoOrder", resourceCulture);
            }
        }

        public static string NotificationsDisabled {
            get {
                return ResourceManager.GetString("NotificationsDisabled", resourceCulture);
            }
        }

        public static string GlobalNotificationsDisabled {
            get {
                return ResourceManager.GetString("GlobalNotificationsDisabled", resourceCulture);
            }
        }

        public static string ToSettings {
            get {
                return ResourceManager.GetString("ToSettings", resourceCulture);
            }
        }

        public static string PushOptionHint {
            get {
                return ResourceManager.GetString("PushOptionHint", resourceCulture);
            }
        }

        public static string SmsNotAllowed {
            get {
                return ResourceManager.GetString("SmsNotAllowed", resourceCulture);
            }
        }

        public static string PushAndSms {
            get {
                return ResourceManager.GetString("PushAndSms", resourceCulture);
            }
        }

        public static string RegionChange {
            get {
                return ResourceManager.GetString("RegionChange", resourceCulture);
            }
        }

        public static string Region_UnableLocation {
            get {
                return ResourceManager.GetString("Region_UnableLocation", resourceCulture);
            }
        }

        public static string Region_EnterRegion {
            get {
                return ResourceManager.GetString("Region_EnterRegion", resourceCulture);
            }
        }

        public static string PersonalCabinet {
            get {
                return ResourceManager.GetString("PersonalCabinet", resourceCulture);
            }
        }

        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }

        public static string OrderDetails_SendAnEmail {
            get {
                return ResourceManager.GetString("OrderDetails_SendAnEmail", resourceCulture);
            }
        }

        public static string OrderSignDetails_PageTitle {
            get {
                return ResourceManager.GetString("OrderSignDetails_PageTitle", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_VerificationDate {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_VerificationDate", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_SignStatus {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_SignStatus", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_SignSertificateStatus {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_SignSertificateStatus", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_SubjectSertificate {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_SubjectSertificate", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_IssuerSertificate {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_IssuerSertificate", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_SerialNumberSertificate {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_SerialNumberSertificate", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_Valid {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_Valid", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_NotValid {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_NotValid", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_StatusOk {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_StatusOk", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_StatusInProgress {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_StatusInProgress", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_StatusFail {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_StatusFail", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_StatusDescriptionInProgress {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_StatusDescriptionInProgress", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_StatusDescriptionFail {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_StatusDescriptionFail", resourceCulture);
            }
        }

        public static string OrderDetailsSignDocuments_StatusNotValid {
            get {
                return ResourceManager.GetString("OrderDetailsSignDocuments_StatusNotValid", resourceCulture);
            }
        }

        public static string PhotoMaterials {
            get {
                return ResourceManager.GetString("PhotoMaterials", resourceCulture);
            }
        }

        public static string GibddFineDetailsView_HowAppealGibddFines {
            get {
                return ResourceManager.GetString("GibddFineDetailsView_HowAppealGibddFines", resourceCulture);
            }
        }

        public static string GibddFineDetailsView_FAQ {
            get {
                return ResourceManager.GetString("GibddFineDetailsView_FAQ", resourceCulture);
            }
        }

        public static string GibddFineDetailsView_Details {
            get {
                return ResourceManager.GetString("GibddFineDetailsView_Details", resourceCulture);
            }
        }

        public static string Show {
            get {
                return ResourceManager.GetString("Show", resourceCulture);
            }
        }

        public static string GosAndStsNumber {
            get {
                return ResourceManager.GetString("GosAndStsNumber", resourceCulture);
            }
        }

        public static string GibddFineDetailsView_FinesDept {
            get {
                return ResourceManager.GetString("GibddFineDetailsView_FinesDept", resourceCulture);
            }
        }

        public static string FeedBannerHeader_GepsOnlineDelivery {
            get {
                return ResourceManager.GetString("FeedBannerHeader_GepsOnlineDelivery", resourceCulture);
            }
        }

        public static string FeedBannerHeader_GepsUserLevel1 {
            get {
                return ResourceManager.GetString("FeedBannerHeader_GepsUserLevel1", resourceCulture);
            }
        }

        public static string FeedBannerHeader_WriteToSupport {
            get {
                return ResourceManager.GetString("FeedBannerHeader_WriteToSupport", resourceCulture);
            }
        }

        public static string FeedBannerText_GepsOnlineDelivery {
            get {
                return ResourceManager.GetString("FeedBannerText_GepsOnlineDelivery", resourceCulture);
            }
        }

        public static string FeedBannerText_GepsUserLevel0 {
            get {
                return ResourceManager.GetString("FeedBannerText_GepsUserLevel0", resourceCulture);
            }
        }

        public static string FeedBannerText_GepsUserLevel1 {
            get {
                return ResourceManager.GetString("FeedBannerText_GepsUserLevel1", resourceCulture);
            }
        }

        public static string FeedBannerText_WriteToSupport {
            get {
                return ResourceManager.GetString("FeedBannerText_WriteToSupport", resourceCulture);
            }
        }

        public static string FeedBannerText_HasUnpaidDebts {
            get {
                return ResourceManager.GetString("FeedBannerText_HasUnpaidDebts", resourceCulture);
            }
        }

        public static string Situations {
            get {
                return ResourceManager.GetString("Situations", resourceCulture);
            }
        }

        public static string DoEqueue {
            get {
                return ResourceManager.GetString("DoEqueue", resourceCulture);
            }
        }

        public static string GetServiceOnEpgu {
            get {
                return ResourceManager.GetString("GetServiceOnEpgu", resourceCulture);
            }
        }

        public static string DoEqueueOnEpgu {
            get {
                return ResourceManager.GetString("DoEqueueOnEpgu", resourceCulture);
            }
        }

        public static string LoginInForGetService {
            get {
                return ResourceManager.GetString("LoginInForGetService", resourceCulture);
            }
        }

        public static string GibddFineDetailsView_HowAppealFines {
            get {
                return ResourceManager.GetString("GibddFineDetailsView_HowAppealFines", resourceCulture);
            }
        }

        public static string PaymentDetailsView_InformationAboutFine {
            get {
                return ResourceManager.GetString("PaymentDetailsView_InformationAboutFine", resourceCulture);
            }
        }

        public static string PaymentDetailsView_InformationAboutDebts {
            get {
                return ResourceManager.GetString("PaymentDetailsView_InformationAboutDebts", resourceCulture);
            }
        }

        public static string PaymentDetailsView_PaymentDetails {
            get {
                return ResourceManager.GetString("PaymentDetailsView_PaymentDetails", resourceCulture);
            }
        }

        public static string GibddFineDetailsView_PaymentDisclaimer {
            get {
                return ResourceManager.GetString("GibddFineDetailsView_PaymentDisclaimer", resourceCulture);
            }
        }

        public static string GibddFineViolationReason_OffenseClause {
            get {
                return ResourceManager.GetString("GibddFineViolationReason_OffenseClause", resourceCulture);
            }
        }

        public static string Deeplink_NavigationFailed {
            get {
                return ResourceManager.GetString("Deeplink_NavigationFailed", resourceCulture);
            }
        }

        public static string Deeplink_NavigationProcess {
            get {
                return ResourceManager.GetString("Deeplink_NavigationProcess", resourceCulture);
            }
        }

        public static string ContactToSupport {
            get {
                return ResourceManager.GetString("ContactToSupport", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription1 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription1", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription2 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription2", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription3 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription3", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription4 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription4", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription5 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription5", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription6 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription6", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription7 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription7", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription8 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription8", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription9 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription9", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription10 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription10", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription11 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription11", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription12 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription12", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription13 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription13", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription14 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription14", resourceCulture);
            }
        }

        public static string PaymentDetails_StatusDescription15 {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusDescription15", resourceCulture);
            }
        }

        public static string PaymentDetails_RepeatPayment {
            get {
                return ResourceManager.GetString("PaymentDetails_RepeatPayment", resourceCulture);
            }
        }

        public static string PaymentDetails_Features {
            get {
                return ResourceManager.GetString("PaymentDetails_Features", resourceCulture);
            }
        }

        public static string PaymentDetails_WhatIsSystemPayments {
            get {
                return ResourceManager.GetString("PaymentDetails_WhatIsSystemPayments", resourceCulture);
            }
        }

        public static string Gibdd_Regional {
            get {
                return ResourceManager.GetString("Gibdd_Regional", resourceCulture);
            }
        }

        public static string Gibdd_Autofines {
            get {
                return ResourceManager.GetString("Gibdd_Autofines", resourceCulture);
            }
        }

        public static string Gibdd_AutofinesInformer {
            get {
                return ResourceManager.GetString("Gibdd_AutofinesInformer", resourceCulture);
            }
        }

        public static string GibddFineTitle {
            get {
                return ResourceManager.GetString("GibddFineTitle", resourceCulture);
            }
        }

        public static string Gibdd_Grouping {
            get {
                return ResourceManager.GetString("Gibdd_Grouping", resourceCulture);
            }
        }

        public static string Gibdd_GroupingAuto {
            get {
                return ResourceManager.GetString("Gibdd_GroupingAuto", resourceCulture);
            }
        }

        public static string GroupingByDocyment {
            get {
                return ResourceManager.GetString("GroupingByDocyment", resourceCulture);
            }
        }

        public static string Gibdd_GroupingWithout {
            get {
                return ResourceManager.GetString("Gibdd_GroupingWithout", resourceCulture);
            }
        }

        public static string TotalString {
            get {
                return ResourceManager.GetString("TotalString", resourceCulture);
            }
        }

        public static string Until {
            get {
                return ResourceManager.GetString("Until", resourceCulture);
            }
        }

        public static string PaymentStatus_InProcess {
            get {
                return ResourceManager.GetString("PaymentStatus_InProcess", resourceCulture);
            }
        }

        public static string PaymentStatus_Received {
            get {
                return ResourceManager.GetString("PaymentStatus_Received", resourceCulture);
            }
        }

        public static string PaymentStatus_Confirmed {
            get {
                return ResourceManager.GetString("PaymentStatus_Confirmed", resourceCulture);
            }
        }

        public static string PaymentStatus_Canceled {
            get {
                return ResourceManager.GetString("PaymentStatus_Canceled", resourceCulture);
            }
        }

        public static string PaymentMethod_CardDescription {
            get {
                return ResourceManager.GetString("PaymentMethod_CardDescription", resourceCulture);
            }
        }

        public static string FormationOfPayment {
            get {
                return ResourceManager.GetString("FormationOfPayment", resourceCulture);
            }
        }

        public static string BillRequisites_PrivateDataSerialNumber {
            get {
                return ResourceManager.GetString("BillRequisites_PrivateDataSerialNumber", resourceCulture);
            }
        }

        public static string BillRequisites_DataOfThePayer {
            get {
                return ResourceManager.GetString("BillRequisites_DataOfThePayer", resourceCulture);
            }
        }

        public static string BillRequisites_GoToPay {
            get {
                return ResourceManager.GetString("BillRequisites_GoToPay", resourceCulture);
            }
        }

        public static string Photos {
            get {
                return ResourceManager.GetString("Photos", resourceCulture);
            }
        }

        public static string Gibdd_AllFines {
            get {
                return ResourceManager.GetString("Gibdd_AllFines", resourceCulture);
            }
        }

        public static string AboutServiceShort {
            get {
                return ResourceManager.GetString("AboutServiceShort", resourceCulture);
            }
        }

        public static string Profile_SnilsAlreadyRegistered {
            get {
                return ResourceManager.GetString("Profile_SnilsAlreadyRegistered", resourceCulture);
            }
        }

        public static string Profile_SnilsAlreadyRegisteredMessage {
            get {
                return ResourceManager.GetString("Profile_SnilsAlreadyRegisteredMessage", resourceCulture);
            }
        }

        public static string Gibdd_AppelToGibdd {
            get {
                return ResourceManager.GetString("Gibdd_AppelToGibdd", resourceCulture);
            }
        }

        public static string Gibdd_PaymentRejectedRepeat {
            get {
                return ResourceManager.GetString("Gibdd_PaymentRejectedRepeat", resourceCulture);
            }
        }

        public static string Gibdd_ViewPayment {
            get {
                return ResourceManager.GetString("Gibdd_ViewPayment", resourceCulture);
            }
        }

        public static string ReportFineGeps {
            get {
                return ResourceManager.GetString("ReportFineGeps", resourceCulture);
            }
        }

        public static string Order_StatusExpand {
            get {
                return ResourceManager.GetString("Order_StatusExpand", resourceCulture);
            }
        }

        public static string Order_StatusHide {
            get {
                return ResourceManager.GetString("Order_StatusHide", resourceCulture);
            }
        }

        public static string Order_StatusEpguAdvice {
            get {
                return ResourceManager.GetString("Order_StatusEpguAdvice", resourceCulture);
            }
        }

        public static string Order_AvailableActions {
            get {
                return ResourceManager.GetString("Order_AvailableActions", resourceCulture);
            }
        }

        public static string Support_SelectFaqTheme {
            get {
                return ResourceManager.GetString("Support_SelectFaqTheme", resourceCulture);
            }
        }

        public static string Support_DidnFindAnswer {
            get {
                return ResourceManager.GetString("Support_DidnFindAnswer", resourceCulture);
            }
        }

        public static string Support_Faq_Next {
            get {
                return ResourceManager.GetString("Support_Faq_Next", resourceCulture);
            }
        }

        public static string Support_OtherThemes {
            get {
                return ResourceManager.GetString("Support_OtherThemes", resourceCulture);
            }
        }

        public static string Support_HowToContack {
            get {
                return ResourceManager.GetString("Support_HowToContack", resourceCulture);
            }
        }

        public static string Support_CommunicationMethod {
            get {
                return ResourceManager.GetString("Support_CommunicationMethod", resourceCulture);
            }
        }

        public static string Support_InSocialNetworks {
            get {
                return ResourceManager.GetString("Support_InSocialNetworks", resourceCulture);
            }
        }

        public static string Support_Call {
            get {
                return ResourceManager.GetString("Support_Call", resourceCulture);
            }
        }

        public static string Support_MessagesHistoryTitle {
            get {
                return ResourceManager.GetString("Support_MessagesHistoryTitle", resourceCulture);
            }
        }

        public static string Profile_BirthCertificate {
            get {
                return ResourceManager.GetString("Profile_BirthCertificate", resourceCulture);
            }
        }

        public static string Profile_MedicalInsurance {
            get {
                return ResourceManager.GetString("Profile_MedicalInsurance", resourceCulture);
            }
        }

        public static string ExpireDateIfExists {
            get {
                return ResourceManager.GetString("ExpireDateIfExists", resourceCulture);
            }
        }

        public static string DeleteDocument {
            get {
                return ResourceManager.GetString("DeleteDocument", resourceCulture);
            }
        }

        public static string MedicalInsuranceNumberTip {
            get {
                return ResourceManager.GetString("MedicalInsuranceNumberTip", resourceCulture);
            }
        }

        public static string Documents_ConfirmDeleteMedicalInsurance {
            get {
                return ResourceManager.GetString("Documents_ConfirmDeleteMedicalInsurance", resourceCulture);
            }
        }

        public static string Profile_MultiPass {
            get {
                return ResourceManager.GetString("Profile_MultiPass", resourceCulture);
            }
        }

        public static string Profile_MilitaryID {
            get {
                return ResourceManager.GetString("Profile_MilitaryID", resourceCulture);
            }
        }

        public static string Profile_Social {
            get {
                return ResourceManager.GetString("Profile_Social", resourceCulture);
            }
        }

        public static string Profile_Children {
            get {
                return ResourceManager.GetString("Profile_Children", resourceCulture);
            }
        }

        public static string Documents_ConfirmDeleteForeignPassport {
            get {
                return ResourceManager.GetString("Documents_ConfirmDeleteForeignPassport", resourceCulture);
            }
        }

        public static string Documents_ConfirmDeleteMilitaryId {
            get {
                return ResourceManager.GetString("Documents_ConfirmDeleteMilitaryId", resourceCulture);
            }
        }

        public static string ForeignPassport_ExpireDate {
            get {
                return ResourceManager.GetString("ForeignPassport_ExpireDate", resourceCulture);
            }
        }

        public static string ForeignPassport_IssuedBy {
            get {
                return ResourceManager.GetString("ForeignPassport_IssuedBy", resourceCulture);
            }
        }

        public static string ForeignPassport_CheckHint {
            get {
                return ResourceManager.GetString("ForeignPassport_CheckHint", resourceCulture);
            }
        }

        public static string MilitaryIssuedBy {
            get {
                return ResourceManager.GetString("MilitaryIssuedBy", resourceCulture);
            }
        }

        public static string ActNumber {
            get {
                return ResourceManager.GetString("ActNumber", resourceCulture);
            }
        }

        public static string BcIssuedBy {
            get {
                return ResourceManager.GetString("BcIssuedBy", resourceCulture);
            }
        }

        public static string CyrillicLetters {
            get {
                return ResourceManager.GetString("CyrillicLetters", resourceCulture);
            }
        }

        public static string Documents_ConfirmDeleteBirthCertificate {
            get {
                return ResourceManager.GetString("Documents_ConfirmDeleteBirthCertificate", resourceCulture);
            }
        }

        public static string LatinLetters {
            get {
                return ResourceManager.GetString("LatinLetters", resourceCulture);
            }
        }

        public static string Profile_MultiPassShort {
            get {
                return ResourceManager.GetString("Profile_MultiPassShort", resourceCulture);
            }
        }

        public static string UserPincode_AvatarTextFormat {
            get {
                return ResourceManager.GetString("UserPincode_AvatarTextFormat", resourceCulture);
            }
        }

        public static string UserPincode_NoAvatarText {
            get {
                return ResourceManager.GetString("UserPincode_NoAvatarText", resourceCulture);
            }
        }

        public static string UserPincode_NoAvatarText_Droid {
            get {
                return ResourceManager.GetString("UserPincode_NoAvatarText_Droid", resourceCulture);
            }
        }
        
        public static string AddChildInfoBannerText {
            get {
                return ResourceManager.GetString("AddChildInfoBannerText", resourceCulture);
            }
        }

        public static string Documents_ConfirmDeleteChildInfo {
            get {
                return ResourceManager.GetString("Documents_ConfirmDeleteChildInfo", resourceCulture);
            }
        }

        public static string Profile_Kids {
            get {
                return ResourceManager.GetString("Profile_Kids", resourceCulture);
            }
        }

        public static string AddChildInfo {
            get {
                return ResourceManager.GetString("AddChildInfo", resourceCulture);
            }
        }

        public static string AddFirstChild {
            get {
                return ResourceManager.GetString("AddFirstChild", resourceCulture);
            }
        }

        public static string Profile_ChildInfo {
            get {
                return ResourceManager.GetString("Profile_ChildInfo", resourceCulture);
            }
        }

        public static string Profile_Gender {
            get {
                return ResourceManager.GetString("Profile_Gender", resourceCulture);
            }
        }

        public static string Profile_Inn {
            get {
                return ResourceManager.GetString("Profile_Inn", resourceCulture);
            }
        }

        public static string Profile_Snils {
            get {
                return ResourceManager.GetString("Profile_Snils", resourceCulture);
            }
        }

        public static string Complain_Text {
            get {
                return ResourceManager.GetString("Complain_Text", resourceCulture);
            }
        }

        public static string Complain_Question {
            get {
                return ResourceManager.GetString("Complain_Question", resourceCulture);
            }
        }

        public static string Complain_Question_Droid {
            get {
                return ResourceManager.GetString("Complain_Question_Droid", resourceCulture);
            }
        }

        public static string Profile_AddChild {
            get {
                return ResourceManager.GetString("Profile_AddChild", resourceCulture);
            }
        }

        public static string Profile_ConfirmDeleteChildData {
            get {
                return ResourceManager.GetString("Profile_ConfirmDeleteChildData", resourceCulture);
            }
        }

        public static string Profile_DeleteRecord {
            get {
                return ResourceManager.GetString("Profile_DeleteRecord", resourceCulture);
            }
        }

        public static string ChildGoToMapText {
            get {
                return ResourceManager.GetString("ChildGoToMapText", resourceCulture);
            }
        }
    }
}
