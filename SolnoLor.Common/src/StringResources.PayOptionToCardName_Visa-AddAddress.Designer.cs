namespace SolnoLor.Common {
    public partial class StringResources {
        
        public static string PayOptionToCardName_Visa {
            get {
                return ResourceManager.GetString("PayOptionToCardName_Visa", resourceCulture);
            }
        }
        
        public static string DebtPaymentError {
            get {
                return ResourceManager.GetString("DebtPaymentError", resourceCulture);
            }
        }
        
        public static string DebtPaymentProcessing {
            get {
                return ResourceManager.GetString("DebtPaymentProcessing", resourceCulture);
            }
        }
        
        public static string More_PhoneForRussia {
            get {
                return ResourceManager.GetString("More_PhoneForRussia", resourceCulture);
            }
        }
        
        public static string More_PhoneForRussiaLower {
            get {
                return ResourceManager.GetString("More_PhoneForRussiaLower", resourceCulture);
            }
        }
        
        public static string More_PhoneMobile {
            get {
                return ResourceManager.GetString("More_PhoneMobile", resourceCulture);
            }
        }
        
        public static string More_PhoneMobileLower {
            get {
                return ResourceManager.GetString("More_PhoneMobileLower", resourceCulture);
            }
        }
        
        public static string More_PhoneForForeigners {
            get {
                return ResourceManager.GetString("More_PhoneForForeigners", resourceCulture);
            }
        }
        
        public static string More_PhoneForForeignersLower {
            get {
                return ResourceManager.GetString("More_PhoneForForeignersLower", resourceCulture);
            }
        }
        
        public static string More_OurFacebook {
            get {
                return ResourceManager.GetString("More_OurFacebook", resourceCulture);
            }
        }
        
        public static string More_OurTwitter {
            get {
                return ResourceManager.GetString("More_OurTwitter", resourceCulture);
            }
        }
        
        public static string More_OurVkontatke {
            get {
                return ResourceManager.GetString("More_OurVkontatke", resourceCulture);
            }
        }
        
        public static string More_OurFacebookLower {
            get {
                return ResourceManager.GetString("More_OurFacebookLower", resourceCulture);
            }
        }
        
        public static string More_OurTwitterLower {
            get {
                return ResourceManager.GetString("More_OurTwitterLower", resourceCulture);
            }
        }
        
        public static string More_OurVkontatkeLower {
            get {
                return ResourceManager.GetString("More_OurVkontatkeLower", resourceCulture);
            }
        }
        
        public static string Support_WriteToUs {
            get {
                return ResourceManager.GetString("Support_WriteToUs", resourceCulture);
            }
        }
        
        public static string DebtsStatusBarError {
            get {
                return ResourceManager.GetString("DebtsStatusBarError", resourceCulture);
            }
        }
        
        public static string DebtsStatusBarFiveMin {
            get {
                return ResourceManager.GetString("DebtsStatusBarFiveMin", resourceCulture);
            }
        }
        
        public static string DebtsStatusBarRecent {
            get {
                return ResourceManager.GetString("DebtsStatusBarRecent", resourceCulture);
            }
        }
        
        public static string DebtsStatusBarUpdateDate {
            get {
                return ResourceManager.GetString("DebtsStatusBarUpdateDate", resourceCulture);
            }
        }
        
        public static string DebtsStatusBarUpdateTime {
            get {
                return ResourceManager.GetString("DebtsStatusBarUpdateTime", resourceCulture);
            }
        }
        
        public static string DebtsStatusBarUpdating {
            get {
                return ResourceManager.GetString("DebtsStatusBarUpdating", resourceCulture);
            }
        }
        
        public static string Vehicles_DummyName {
            get {
                return ResourceManager.GetString("Vehicles_DummyName", resourceCulture);
            }
        }
        
        public static string FineEmptyGroupMessage {
            get {
                return ResourceManager.GetString("FineEmptyGroupMessage", resourceCulture);
            }
        }
        
        public static string FineEmptyVuGroupMessage {
            get {
                return ResourceManager.GetString("FineEmptyVuGroupMessage", resourceCulture);
            }
        }
        
        public static string Login_serviceCenters {
            get {
                return ResourceManager.GetString("Login_serviceCenters", resourceCulture);
            }
        }
        
        public static string AboutApplication_ForAllCases {
            get {
                return ResourceManager.GetString("AboutApplication_ForAllCases", resourceCulture);
            }
        }
        
        public static string AboutApplication_OfficialAppText {
            get {
                return ResourceManager.GetString("AboutApplication_OfficialAppText", resourceCulture);
            }
        }
        
        public static string Support_EmptyMessages {
            get {
                return ResourceManager.GetString("Support_EmptyMessages", resourceCulture);
            }
        }
        
        public static string Support_Faq {
            get {
                return ResourceManager.GetString("Support_Faq", resourceCulture);
            }
        }
        
        public static string Support_History {
            get {
                return ResourceManager.GetString("Support_History", resourceCulture);
            }
        }
        
        public static string Vehicles_AddVeh {
            get {
                return ResourceManager.GetString("Vehicles_AddVeh", resourceCulture);
            }
        }
        
        public static string Payments_Completed {
            get {
                return ResourceManager.GetString("Payments_Completed", resourceCulture);
            }
        }
        
        public static string Payments_Uncompleted {
            get {
                return ResourceManager.GetString("Payments_Uncompleted", resourceCulture);
            }
        }
        
        public static string Payments_PaymentsNotFound {
            get {
                return ResourceManager.GetString("Payments_PaymentsNotFound", resourceCulture);
            }
        }
        
        public static string GoTo {
            get {
                return ResourceManager.GetString("GoTo", resourceCulture);
            }
        }
        
        public static string SendToFMS {
            get {
                return ResourceManager.GetString("SendToFMS", resourceCulture);
            }
        }
        
        public static string SendToZENDATRA {
            get {
                return ResourceManager.GetString("SendToZENDATRA", resourceCulture);
            }
        }
        
        public static string SendToFSSP {
            get {
                return ResourceManager.GetString("SendToFSSP", resourceCulture);
            }
        }
        
        public static string SendToSupport {
            get {
                return ResourceManager.GetString("SendToSupport", resourceCulture);
            }
        }
        
        public static string PayAnotherCard {
            get {
                return ResourceManager.GetString("PayAnotherCard", resourceCulture);
            }
        }
        
        public static string PayCard {
            get {
                return ResourceManager.GetString("PayCard", resourceCulture);
            }
        }
        
        public static string Change {
            get {
                return ResourceManager.GetString("Change", resourceCulture);
            }
        }
        
        public static string OnlineServicesCatalog_AllServices {
            get {
                return ResourceManager.GetString("OnlineServicesCatalog_AllServices", resourceCulture);
            }
        }
        
        public static string SupportMessageDetails_NoMoreThanOne {
            get {
                return ResourceManager.GetString("SupportMessageDetails_NoMoreThanOne", resourceCulture);
            }
        }
        
        public static string Orders_WantToDeleteOrder {
            get {
                return ResourceManager.GetString("Orders_WantToDeleteOrder", resourceCulture);
            }
        }
        
        public static string SupportMessageDetails_NoMoreThanTree {
            get {
                return ResourceManager.GetString("SupportMessageDetails_NoMoreThanTree", resourceCulture);
            }
        }
        
        public static string SupportMessageDetails_NoDataHeader {
            get {
                return ResourceManager.GetString("SupportMessageDetails_NoDataHeader", resourceCulture);
            }
        }
        
        public static string OrderInteraction_PageTitle {
            get {
                return ResourceManager.GetString("OrderInteraction_PageTitle", resourceCulture);
            }
        }
        
        public static string OpenTicket {
            get {
                return ResourceManager.GetString("OpenTicket", resourceCulture);
            }
        }
        
        public static string MailResultAgreementBody {
            get {
                return ResourceManager.GetString("MailResultAgreementBody", resourceCulture);
            }
        }
        
        public static string MailResultAgreement {
            get {
                return ResourceManager.GetString("MailResultAgreement", resourceCulture);
            }
        }
        
        public static string MailResultSentSuccess {
            get {
                return ResourceManager.GetString("MailResultSentSuccess", resourceCulture);
            }
        }
        
        public static string EditPersonalDataInfo_PageTitle {
            get {
                return ResourceManager.GetString("EditPersonalDataInfo_PageTitle", resourceCulture);
            }
        }
        
        public static string EditPersonalDataInfo_Text1 {
            get {
                return ResourceManager.GetString("EditPersonalDataInfo_Text1", resourceCulture);
            }
        }
        
        public static string EditPersonalDataInfo_Text1Highlight {
            get {
                return ResourceManager.GetString("EditPersonalDataInfo_Text1Highlight", resourceCulture);
            }
        }
        
        public static string EditPersonalDataInfo_Text2 {
            get {
                return ResourceManager.GetString("EditPersonalDataInfo_Text2", resourceCulture);
            }
        }
        
        public static string EditPersonalDataInfo_Text3 {
            get {
                return ResourceManager.GetString("EditPersonalDataInfo_Text3", resourceCulture);
            }
        }
        
        public static string EditPersonalDataInfo_Text3Highlight {
            get {
                return ResourceManager.GetString("EditPersonalDataInfo_Text3Highlight", resourceCulture);
            }
        }
        
        public static string EditPersonalDataInfo_GoToProfile {
            get {
                return ResourceManager.GetString("EditPersonalDataInfo_GoToProfile", resourceCulture);
            }
        }
        
        public static string DeleteDraft {
            get {
                return ResourceManager.GetString("DeleteDraft", resourceCulture);
            }
        }
        
        public static string OrderDetails_SendProtectedFileInfo {
            get {
                return ResourceManager.GetString("OrderDetails_SendProtectedFileInfo", resourceCulture);
            }
        }
        
        public static string OrderDetails_SendProtectedFile {
            get {
                return ResourceManager.GetString("OrderDetails_SendProtectedFile", resourceCulture);
            }
        }
        
        public static string OrderDetails_MailResultAgreement {
            get {
                return ResourceManager.GetString("OrderDetails_MailResultAgreement", resourceCulture);
            }
        }
        
        public static string OrderDetails_CancelReason {
            get {
                return ResourceManager.GetString("OrderDetails_CancelReason", resourceCulture);
            }
        }
        
        public static string VehiclesBannerAttention {
            get {
                return ResourceManager.GetString("VehiclesBannerAttention", resourceCulture);
            }
        }
        
        public static string VehiclesBannerAttentionWP {
            get {
                return ResourceManager.GetString("VehiclesBannerAttentionWP", resourceCulture);
            }
        }
        
        public static string VehiclesBannerAttention2Header {
            get {
                return ResourceManager.GetString("VehiclesBannerAttention2Header", resourceCulture);
            }
        }
        
        public static string VehiclesBannerAttention2 {
            get {
                return ResourceManager.GetString("VehiclesBannerAttention2", resourceCulture);
            }
        }
        
        public static string EditPersonalData_one_WP {
            get {
                return ResourceManager.GetString("EditPersonalData_one_WP", resourceCulture);
            }
        }
        
        public static string EditPersonalData_two_WP {
            get {
                return ResourceManager.GetString("EditPersonalData_two_WP", resourceCulture);
            }
        }
        
        public static string EditPersonalData_three_WP {
            get {
                return ResourceManager.GetString("EditPersonalData_three_WP", resourceCulture);
            }
        }
        
        public static string Orders_AgreeWithConditions {
            get {
                return ResourceManager.GetString("Orders_AgreeWithConditions", resourceCulture);
            }
        }
        
        public static string Payments_NonSuccessEmptyMessage {
            get {
                return ResourceManager.GetString("Payments_NonSuccessEmptyMessage", resourceCulture);
            }
        }
        
        public static string CatalogDepartments_Categories {
            get {
                return ResourceManager.GetString("CatalogDepartments_Categories", resourceCulture);
            }
        }
        
        public static string SelectDate {
            get {
                return ResourceManager.GetString("SelectDate", resourceCulture);
            }
        }
        
        public static string CatalogDepartments_Departments {
            get {
                return ResourceManager.GetString("CatalogDepartments_Departments", resourceCulture);
            }
        }
        
        public static string CatalogDepartments_RegionalDepartments {
            get {
                return ResourceManager.GetString("CatalogDepartments_RegionalDepartments", resourceCulture);
            }
        }
        
        public static string CatalogDepartments_LocalDepartments {
            get {
                return ResourceManager.GetString("CatalogDepartments_LocalDepartments", resourceCulture);
            }
        }
        
        public static string MyRegion {
            get {
                return ResourceManager.GetString("MyRegion", resourceCulture);
            }
        }
        
        public static string InformersUpdateFailed {
            get {
                return ResourceManager.GetString("InformersUpdateFailed", resourceCulture);
            }
        }
        
        public static string DebtsTaxPaymentWarningInfo {
            get {
                return ResourceManager.GetString("DebtsTaxPaymentWarningInfo", resourceCulture);
            }
        }
        
        public static string DebtsTaxPaymentWarningInfoWinPhone {
            get {
                return ResourceManager.GetString("DebtsTaxPaymentWarningInfoWinPhone", resourceCulture);
            }
        }
        
        public static string DebtsDetailsTaxPaymentWarningInfo {
            get {
                return ResourceManager.GetString("DebtsDetailsTaxPaymentWarningInfo", resourceCulture);
            }
        }
        
        public static string CommunicationQuality {
            get {
                return ResourceManager.GetString("CommunicationQuality", resourceCulture);
            }
        }
        
        public static string CommunicationQuality_InfoHeader {
            get {
                return ResourceManager.GetString("CommunicationQuality_InfoHeader", resourceCulture);
            }
        }
        
        public static string CommunicationQuality_InfoText {
            get {
                return ResourceManager.GetString("CommunicationQuality_InfoText", resourceCulture);
            }
        }
        
        public static string CommunicationQuality_PageTitle {
            get {
                return ResourceManager.GetString("CommunicationQuality_PageTitle", resourceCulture);
            }
        }
        
        public static string OnlineCatalog_RegionTitle {
            get {
                return ResourceManager.GetString("OnlineCatalog_RegionTitle", resourceCulture);
            }
        }
        
        public static string OnlineCatalog_UseLocationWarning {
            get {
                return ResourceManager.GetString("OnlineCatalog_UseLocationWarning", resourceCulture);
            }
        }
        
        public static string OnlineCatalog_ServiceNotAvaliable {
            get {
                return ResourceManager.GetString("OnlineCatalog_ServiceNotAvaliable", resourceCulture);
            }
        }
        
        public static string OnlineCatalog_ChooseRegion {
            get {
                return ResourceManager.GetString("OnlineCatalog_ChooseRegion", resourceCulture);
            }
        }
        
        public static string OnlineCatalog_EnableGeolocation {
            get {
                return ResourceManager.GetString("OnlineCatalog_EnableGeolocation", resourceCulture);
            }
        }
        
        public static string RegionSelection {
            get {
                return ResourceManager.GetString("RegionSelection", resourceCulture);
            }
        }
        
        public static string GepsVerificationInProgress {
            get {
                return ResourceManager.GetString("GepsVerificationInProgress", resourceCulture);
            }
        }
        
        public static string GepsVerificationFailed {
            get {
                return ResourceManager.GetString("GepsVerificationFailed", resourceCulture);
            }
        }
        
        public static string SupportMessagesBanner_Header {
            get {
                return ResourceManager.GetString("SupportMessagesBanner_Header", resourceCulture);
            }
        }
        
        public static string SupportMessagesBanner_Body {
            get {
                return ResourceManager.GetString("SupportMessagesBanner_Body", resourceCulture);
            }
        }
        
        public static string Suport_NewMessageInfBlockText {
            get {
                return ResourceManager.GetString("Suport_NewMessageInfBlockText", resourceCulture);
            }
        }
        
        public static string Debts_UnableToPay {
            get {
                return ResourceManager.GetString("Debts_UnableToPay", resourceCulture);
            }
        }
        
        public static string CatalogCategoryServices_Popular {
            get {
                return ResourceManager.GetString("CatalogCategoryServices_Popular", resourceCulture);
            }
        }
        
        public static string Survey_Rate {
            get {
                return ResourceManager.GetString("Survey_Rate", resourceCulture);
            }
        }
        
        public static string Survey_ServiceRenderDate {
            get {
                return ResourceManager.GetString("Survey_ServiceRenderDate", resourceCulture);
            }
        }
        
        public static string Survey_ShouldFillAllAnswers {
            get {
                return ResourceManager.GetString("Survey_ShouldFillAllAnswers", resourceCulture);
            }
        }
        
        public static string Splash_SurveyText {
            get {
                return ResourceManager.GetString("Splash_SurveyText", resourceCulture);
            }
        }
        
        public static string Splash_SurveyTextError409 {
            get {
                return ResourceManager.GetString("Splash_SurveyTextError409", resourceCulture);
            }
        }
        
        public static string Splash_SurveyTextErrorBody409 {
            get {
                return ResourceManager.GetString("Splash_SurveyTextErrorBody409", resourceCulture);
            }
        }
        
        public static string GepsList_Level1Alert {
            get {
                return ResourceManager.GetString("GepsList_Level1Alert", resourceCulture);
            }
        }
        
        public static string GepsList_Level2Alert {
            get {
                return ResourceManager.GetString("GepsList_Level2Alert", resourceCulture);
            }
        }
        
        public static string GepsList_OnlineGepsBannerText {
            get {
                return ResourceManager.GetString("GepsList_OnlineGepsBannerText", resourceCulture);
            }
        }
        
        public static string RateLikeApp {
            get {
                return ResourceManager.GetString("RateLikeApp", resourceCulture);
            }
        }
        
        public static string RateAppStore {
            get {
                return ResourceManager.GetString("RateAppStore", resourceCulture);
            }
        }
        
        public static string RateWriteToSupport {
            get {
                return ResourceManager.GetString("RateWriteToSupport", resourceCulture);
            }
        }
        
        public static string RateButtonNotNow {
            get {
                return ResourceManager.GetString("RateButtonNotNow", resourceCulture);
            }
        }
        
        public static string RateButtonDontLike {
            get {
                return ResourceManager.GetString("RateButtonDontLike", resourceCulture);
            }
        }
        
        public static string RateButtonLike {
            get {
                return ResourceManager.GetString("RateButtonLike", resourceCulture);
            }
        }
        
        public static string RateButtonWriteToSupport {
            get {
                return ResourceManager.GetString("RateButtonWriteToSupport", resourceCulture);
            }
        }
        
        public static string Feed_AllEvents {
            get {
                return ResourceManager.GetString("Feed_AllEvents", resourceCulture);
            }
        }
        
        public static string Feed_CalendarEvent {
            get {
                return ResourceManager.GetString("Feed_CalendarEvent", resourceCulture);
            }
        }
        
        public static string Feed_Orders {
            get {
                return ResourceManager.GetString("Feed_Orders", resourceCulture);
            }
        }
        
        public static string Feed_Unread {
            get {
                return ResourceManager.GetString("Feed_Unread", resourceCulture);
            }
        }
        
        public static string Feed_Payments {
            get {
                return ResourceManager.GetString("Feed_Payments", resourceCulture);
            }
        }
        
        public static string Feed_Equeue {
            get {
                return ResourceManager.GetString("Feed_Equeue", resourceCulture);
            }
        }
        
        public static string Feed_StatusComplete {
            get {
                return ResourceManager.GetString("Feed_StatusComplete", resourceCulture);
            }
        }
        
        public static string Feed_StatusEdit {
            get {
                return ResourceManager.GetString("Feed_StatusEdit", resourceCulture);
            }
        }
        
        public static string Feed_StatusExecuted {
            get {
                return ResourceManager.GetString("Feed_StatusExecuted", resourceCulture);
            }
        }
        
        public static string Feed_StatusReject {
            get {
                return ResourceManager.GetString("Feed_StatusReject", resourceCulture);
            }
        }
        
        public static string Feed_YouHaveNoDrafts {
            get {
                return ResourceManager.GetString("Feed_YouHaveNoDrafts", resourceCulture);
            }
        }
        
        public static string Feed_YouHaveNoEqueues {
            get {
                return ResourceManager.GetString("Feed_YouHaveNoEqueues", resourceCulture);
            }
        }
        
        public static string Feed_YouHaveNoFeedbacks {
            get {
                return ResourceManager.GetString("Feed_YouHaveNoFeedbacks", resourceCulture);
            }
        }
        
        public static string Feed_YouHaveNoOrders {
            get {
                return ResourceManager.GetString("Feed_YouHaveNoOrders", resourceCulture);
            }
        }
        
        public static string Feed_YouHaveNoPayments {
            get {
                return ResourceManager.GetString("Feed_YouHaveNoPayments", resourceCulture);
            }
        }
        
        public static string Feed_YouHaveNoFeeds {
            get {
                return ResourceManager.GetString("Feed_YouHaveNoFeeds", resourceCulture);
            }
        }
        
        public static string Feed_MarkAllQuestion {
            get {
                return ResourceManager.GetString("Feed_MarkAllQuestion", resourceCulture);
            }
        }
        
        public static string Feed_MarkAllConfirm {
            get {
                return ResourceManager.GetString("Feed_MarkAllConfirm", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_1 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_1", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_1 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_1", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_2 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_2", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_2 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_2", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_3 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_3", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_3 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_3", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_4 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_4", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_4 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_4", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_5 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_5", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_5 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_5", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_6 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_6", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_6 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_6", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_7 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_7", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_7 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_7", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_8 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_8", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_8 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_8", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_9 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_9", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_9 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_9", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_10 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_10", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_10A {
            get {
                return ResourceManager.GetString("Support_FAQ_A_10A", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_10I {
            get {
                return ResourceManager.GetString("Support_FAQ_A_10I", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_10 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_10", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_11 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_11", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_11 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_11", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_12 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_12", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_12 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_12", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_13 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_13", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_13 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_13", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_14 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_14", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_14 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_14", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_15 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_15", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_15 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_15", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_16 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_16", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_16 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_16", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_18 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_18", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_18 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_18", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_17 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_17", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_17 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_17", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_19 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_19", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_19 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_19", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_20 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_20", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_20 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_20", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_21 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_21", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_21 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_21", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_22 {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_22", resourceCulture);
            }
        }
        
        public static string Support_FAQ_Q_22droid {
            get {
                return ResourceManager.GetString("Support_FAQ_Q_22droid", resourceCulture);
            }
        }
        
        public static string Support_FAQ_A_22 {
            get {
                return ResourceManager.GetString("Support_FAQ_A_22", resourceCulture);
            }
        }
        
        public static string OnlineServices_ServiceMemoryRestricted {
            get {
                return ResourceManager.GetString("OnlineServices_ServiceMemoryRestricted", resourceCulture);
            }
        }
        
        public static string OnlineServices_ServiceNonAvailableOnMobile {
            get {
                return ResourceManager.GetString("OnlineServices_ServiceNonAvailableOnMobile", resourceCulture);
            }
        }
        
        public static string OnlineServices_DepartmentInfoUnavailable {
            get {
                return ResourceManager.GetString("OnlineServices_DepartmentInfoUnavailable", resourceCulture);
            }
        }
        
        public static string DoRate {
            get {
                return ResourceManager.GetString("DoRate", resourceCulture);
            }
        }
        
        public static string AppointmentDetails_PageTitle {
            get {
                return ResourceManager.GetString("AppointmentDetails_PageTitle", resourceCulture);
            }
        }
        
        public static string AppointmentDetails_DoctorPageTitle {
            get {
                return ResourceManager.GetString("AppointmentDetails_DoctorPageTitle", resourceCulture);
            }
        }
        
        public static string AppointmentDetails_DateTime {
            get {
                return ResourceManager.GetString("AppointmentDetails_DateTime", resourceCulture);
            }
        }
        
        public static string AppointmentDetails_AddToCalendar {
            get {
                return ResourceManager.GetString("AppointmentDetails_AddToCalendar", resourceCulture);
            }
        }
        
        public static string AppointmentDetails_ChangeDateTime {
            get {
                return ResourceManager.GetString("AppointmentDetails_ChangeDateTime", resourceCulture);
            }
        }
        
        public static string AppointmentDetails_ChangeDepartament {
            get {
                return ResourceManager.GetString("AppointmentDetails_ChangeDepartament", resourceCulture);
            }
        }
        
        public static string AppointmentDetails_CancelAppointment {
            get {
                return ResourceManager.GetString("AppointmentDetails_CancelAppointment", resourceCulture);
            }
        }
        
        public static string RateIsMarked {
            get {
                return ResourceManager.GetString("RateIsMarked", resourceCulture);
            }
        }
        
        public static string RateQuality {
            get {
                return ResourceManager.GetString("RateQuality", resourceCulture);
            }
        }
        
        public static string AppointmentDetails_CalendAddError {
            get {
                return ResourceManager.GetString("AppointmentDetails_CalendAddError", resourceCulture);
            }
        }
        
        public static string AppointmentDetails_CalendAddSuccess {
            get {
                return ResourceManager.GetString("AppointmentDetails_CalendAddSuccess", resourceCulture);
            }
        }
        
        public static string OrderDetails_Share {
            get {
                return ResourceManager.GetString("OrderDetails_Share", resourceCulture);
            }
        }
        
        public static string OrderDetails_ShareText {
            get {
                return ResourceManager.GetString("OrderDetails_ShareText", resourceCulture);
            }
        }
        
        public static string OrderDetails_ShareUrl {
            get {
                return ResourceManager.GetString("OrderDetails_ShareUrl", resourceCulture);
            }
        }
        
        public static string ErrorFromService {
            get {
                return ResourceManager.GetString("ErrorFromService", resourceCulture);
            }
        }
        
        public static string NotificationStatusName_Appointments {
            get {
                return ResourceManager.GetString("NotificationStatusName_Appointments", resourceCulture);
            }
        }
        
        public static string NotificationStatusName_Orders {
            get {
                return ResourceManager.GetString("NotificationStatusName_Orders", resourceCulture);
            }
        }
        
        public static string NotificationStatusName_Payments {
            get {
                return ResourceManager.GetString("NotificationStatusName_Payments", resourceCulture);
            }
        }
        
        public static string NotificationStatusName_Geps {
            get {
                return ResourceManager.GetString("NotificationStatusName_Geps", resourceCulture);
            }
        }
        
        public static string ContactDetailDecor_AddEmail {
            get {
                return ResourceManager.GetString("ContactDetailDecor_AddEmail", resourceCulture);
            }
        }
        
        public static string ContactDetailDecor_AddMobile {
            get {
                return ResourceManager.GetString("ContactDetailDecor_AddMobile", resourceCulture);
            }
        }
        
        public static string ContactDetailDecor_NoMobile {
            get {
                return ResourceManager.GetString("ContactDetailDecor_NoMobile", resourceCulture);
            }
        }
        
        public static string ContactDetailDecor_NoEmail {
            get {
                return ResourceManager.GetString("ContactDetailDecor_NoEmail", resourceCulture);
            }
        }
        
        public static string ContactDetailDecor_Confirmed {
            get {
                return ResourceManager.GetString("ContactDetailDecor_Confirmed", resourceCulture);
            }
        }
        
        public static string AddAddress {
            get {
                return ResourceManager.GetString("AddAddress", resourceCulture);
            }
        }
    }
}
