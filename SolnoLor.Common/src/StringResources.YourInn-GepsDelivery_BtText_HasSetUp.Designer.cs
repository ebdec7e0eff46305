namespace SolnoLor.Common {
    using System;
    
    
    public partial class StringResources {

        public static string YourInn {
            get {
                return ResourceManager.GetString("YourInn", resourceCulture);
            }
        }
        
        public static string InformerSettingsOverride {
            get {
                return ResourceManager.GetString("InformerSettingsOverride", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string InformerLoading {
            get {
                return ResourceManager.GetString("InformerLoading", resourceCulture);
            }
        }
        
        public static string ServiceCentres {
            get {
                return ResourceManager.GetString("ServiceCentres", resourceCulture);
            }
        }
        
        public static string PaymentDetails_Amount {
            get {
                return ResourceManager.GetString("PaymentDetails_Amount", resourceCulture);
            }
        }
        
        public static string PaymentDetails_Bank {
            get {
                return ResourceManager.GetString("PaymentDetails_Bank", resourceCulture);
            }
        }
        
        public static string PaymentDetails_BillNumber {
            get {
                return ResourceManager.GetString("PaymentDetails_BillNumber", resourceCulture);
            }
        }
        
        public static string PaymentDetails_Identifier {
            get {
                return ResourceManager.GetString("PaymentDetails_Identifier", resourceCulture);
            }
        }
        
        public static string PaymentDetails_CreateTime {
            get {
                return ResourceManager.GetString("PaymentDetails_CreateTime", resourceCulture);
            }
        }
        
        public static string PaymentDetails_Fee {
            get {
                return ResourceManager.GetString("PaymentDetails_Fee", resourceCulture);
            }
        }
        
        public static string PaymentDetails_AddFee {
            get {
                return ResourceManager.GetString("PaymentDetails_AddFee", resourceCulture);
            }
        }
        
        public static string PaymentDetails_PaymentStatus {
            get {
                return ResourceManager.GetString("PaymentDetails_PaymentStatus", resourceCulture);
            }
        }
        
        public static string PaymentDetails_Header {
            get {
                return ResourceManager.GetString("PaymentDetails_Header", resourceCulture);
            }
        }
        
        public static string PaymentDetails_PaymentId {
            get {
                return ResourceManager.GetString("PaymentDetails_PaymentId", resourceCulture);
            }
        }
        
        public static string PaymentDetails_PayMethod {
            get {
                return ResourceManager.GetString("PaymentDetails_PayMethod", resourceCulture);
            }
        }
        
        public static string Vehicle {
            get {
                return ResourceManager.GetString("Vehicle", resourceCulture);
            }
        }
        
        public static string Profile_ExitConfirm {
            get {
                return ResourceManager.GetString("Profile_ExitConfirm", resourceCulture);
            }
        }
        
        public static string PullToRefresh {
            get {
                return ResourceManager.GetString("PullToRefresh", resourceCulture);
            }
        }
        
        public static string ReleaseToRefresh {
            get {
                return ResourceManager.GetString("ReleaseToRefresh", resourceCulture);
            }
        }
        
        public static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        public static string PersonalData_verificationAlert {
            get {
                return ResourceManager.GetString("PersonalData_verificationAlert", resourceCulture);
            }
        }
        
        public static string ddd {
            get {
                return ResourceManager.GetString("ddd", resourceCulture);
            }
        }
        
        public static string FeedBack {
            get {
                return ResourceManager.GetString("FeedBack", resourceCulture);
            }
        }
        
        public static string Byte {
            get {
                return ResourceManager.GetString("Byte", resourceCulture);
            }
        }
        
        public static string Kilobyte {
            get {
                return ResourceManager.GetString("Kilobyte", resourceCulture);
            }
        }
        
        public static string Megabyte {
            get {
                return ResourceManager.GetString("Megabyte", resourceCulture);
            }
        }
        
        public static string RegistrationUsageTerms {
            get {
                return ResourceManager.GetString("RegistrationUsageTerms", resourceCulture);
            }
        }
        
        public static string ConfidentialityPolitic {
            get {
                return ResourceManager.GetString("ConfidentialityPolitic", resourceCulture);
            }
        }
        
        public static string FirstUsage_Massage_1 {
            get {
                return ResourceManager.GetString("FirstUsage_Massage_1", resourceCulture);
            }
        }
        
        public static string FirstUsage_Massage_2 {
            get {
                return ResourceManager.GetString("FirstUsage_Massage_2", resourceCulture);
            }
        }
        
        public static string FirstUsage_Massage_3 {
            get {
                return ResourceManager.GetString("FirstUsage_Massage_3", resourceCulture);
            }
        }
        
        public static string FirstUsage_Massage_4 {
            get {
                return ResourceManager.GetString("FirstUsage_Massage_4", resourceCulture);
            }
        }
        
        public static string FirstUsage_Title_1 {
            get {
                return ResourceManager.GetString("FirstUsage_Title_1", resourceCulture);
            }
        }
        
        public static string FirstUsage_Title_2 {
            get {
                return ResourceManager.GetString("FirstUsage_Title_2", resourceCulture);
            }
        }
        
        public static string FirstUsage_Title_3 {
            get {
                return ResourceManager.GetString("FirstUsage_Title_3", resourceCulture);
            }
        }
        
        public static string FirstUsage_Title_4 {
            get {
                return ResourceManager.GetString("FirstUsage_Title_4", resourceCulture);
            }
        }
        
        public static string FrguSearchEmptyMessage {
            get {
                return ResourceManager.GetString("FrguSearchEmptyMessage", resourceCulture);
            }
        }
        
        public static string GepsSearchEmptyMessage {
            get {
                return ResourceManager.GetString("GepsSearchEmptyMessage", resourceCulture);
            }
        }
        
        public static string GibddFinesEmptyMessage {
            get {
                return ResourceManager.GetString("GibddFinesEmptyMessage", resourceCulture);
            }
        }
        
        public static string JudicialDebtEmptyMessage {
            get {
                return ResourceManager.GetString("JudicialDebtEmptyMessage", resourceCulture);
            }
        }
        
        public static string PaymentsEmptyMessage {
            get {
                return ResourceManager.GetString("PaymentsEmptyMessage", resourceCulture);
            }
        }
        
        public static string SupportEmptyMessage {
            get {
                return ResourceManager.GetString("SupportEmptyMessage", resourceCulture);
            }
        }
        
        public static string SupportEmptyMessageNew {
            get {
                return ResourceManager.GetString("SupportEmptyMessageNew", resourceCulture);
            }
        }
        
        public static string TaxDebtEmptyMessage {
            get {
                return ResourceManager.GetString("TaxDebtEmptyMessage", resourceCulture);
            }
        }
        
        public static string WriteSupport {
            get {
                return ResourceManager.GetString("WriteSupport", resourceCulture);
            }
        }
        
        public static string Contacts_SaveErrorHeader {
            get {
                return ResourceManager.GetString("Contacts_SaveErrorHeader", resourceCulture);
            }
        }
        
        public static string Contacts_SaveErrorText {
            get {
                return ResourceManager.GetString("Contacts_SaveErrorText", resourceCulture);
            }
        }
        
        public static string Orders {
            get {
                return ResourceManager.GetString("Orders", resourceCulture);
            }
        }
        
        public static string Orders_MyOrders {
            get {
                return ResourceManager.GetString("Orders_MyOrders", resourceCulture);
            }
        }
        
        public static string OrdersDetails_ServiceComment {
            get {
                return ResourceManager.GetString("OrdersDetails_ServiceComment", resourceCulture);
            }
        }
        
        public static string OrdersDetails_ServiceResult {
            get {
                return ResourceManager.GetString("OrdersDetails_ServiceResult", resourceCulture);
            }
        }
        
        public static string OrdersDetails_StatusHistory {
            get {
                return ResourceManager.GetString("OrdersDetails_StatusHistory", resourceCulture);
            }
        }
        
        public static string OrdersDetails_ServiceChat {
            get {
                return ResourceManager.GetString("OrdersDetails_ServiceChat", resourceCulture);
            }
        }
        
        public static string OrdersDetails_OrgName {
            get {
                return ResourceManager.GetString("OrdersDetails_OrgName", resourceCulture);
            }
        }
        
        public static string OrdersDetails_RateService {
            get {
                return ResourceManager.GetString("OrdersDetails_RateService", resourceCulture);
            }
        }
        
        public static string OrdersDetails_EditOrder {
            get {
                return ResourceManager.GetString("OrdersDetails_EditOrder", resourceCulture);
            }
        }
        
        public static string OrdersDetails_Troubleshooting {
            get {
                return ResourceManager.GetString("OrdersDetails_Troubleshooting", resourceCulture);
            }
        }
        
        public static string OrdersDetails_AuthorityInfo {
            get {
                return ResourceManager.GetString("OrdersDetails_AuthorityInfo", resourceCulture);
            }
        }
        
        public static string OrdersDetails_RetrySending {
            get {
                return ResourceManager.GetString("OrdersDetails_RetrySending", resourceCulture);
            }
        }
        
        public static string OrdersDetails_CancelOrder {
            get {
                return ResourceManager.GetString("OrdersDetails_CancelOrder", resourceCulture);
            }
        }
        
        public static string OrdersDetails_CancelOrderElection {
            get {
                return ResourceManager.GetString("OrdersDetails_CancelOrderElection", resourceCulture);
            }
        }
        
        public static string OrdersDetails_UseAsDraft {
            get {
                return ResourceManager.GetString("OrdersDetails_UseAsDraft", resourceCulture);
            }
        }
        
        public static string OrdersDetails_Appeal {
            get {
                return ResourceManager.GetString("OrdersDetails_Appeal", resourceCulture);
            }
        }
        
        public static string OrdersDetails_ShareYourExp {
            get {
                return ResourceManager.GetString("OrdersDetails_ShareYourExp", resourceCulture);
            }
        }
        
        public static string OrdersDetails_TellFriends {
            get {
                return ResourceManager.GetString("OrdersDetails_TellFriends", resourceCulture);
            }
        }
        
        public static string MessageTextMustNotBeEmpty {
            get {
                return ResourceManager.GetString("MessageTextMustNotBeEmpty", resourceCulture);
            }
        }
        
        public static string UnauthorizedSupportMessage_AlertEmptyData {
            get {
                return ResourceManager.GetString("UnauthorizedSupportMessage_AlertEmptyData", resourceCulture);
            }
        }
        
        public static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }
        
        public static string Disclaimer {
            get {
                return ResourceManager.GetString("Disclaimer", resourceCulture);
            }
        }
        
        public static string ZhkhProviderTooltip {
            get {
                return ResourceManager.GetString("ZhkhProviderTooltip", resourceCulture);
            }
        }
        
        public static string ZhkhSelectProvider {
            get {
                return ResourceManager.GetString("ZhkhSelectProvider", resourceCulture);
            }
        }
        
        public static string ZhkhTitle {
            get {
                return ResourceManager.GetString("ZhkhTitle", resourceCulture);
            }
        }
        
        public static string ZkhPayerCode {
            get {
                return ResourceManager.GetString("ZkhPayerCode", resourceCulture);
            }
        }
        
        public static string ZkhPayerCodeTooltip {
            get {
                return ResourceManager.GetString("ZkhPayerCodeTooltip", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string SupportNewMessage_SentAlert {
            get {
                return ResourceManager.GetString("SupportNewMessage_SentAlert", resourceCulture);
            }
        }
        
        public static string ConsentOfferPopUp_AlertText {
            get {
                return ResourceManager.GetString("ConsentOfferPopUp_AlertText", resourceCulture);
            }
        }
        
        public static string SupportReplyMessage_ReplyAlert {
            get {
                return ResourceManager.GetString("SupportReplyMessage_ReplyAlert", resourceCulture);
            }
        }
        
        public static string FormFinish_Header {
            get {
                return ResourceManager.GetString("FormFinish_Header", resourceCulture);
            }
        }
        
        public static string FormFinish_ResultInfo {
            get {
                return ResourceManager.GetString("FormFinish_ResultInfo", resourceCulture);
            }
        }
        
        public static string FormFinish_ShareText {
            get {
                return ResourceManager.GetString("FormFinish_ShareText", resourceCulture);
            }
        }
        
        public static string FormFinish_SurveyButtonText {
            get {
                return ResourceManager.GetString("FormFinish_SurveyButtonText", resourceCulture);
            }
        }
        
        public static string FormFinish_ThankYouTextFormat {
            get {
                return ResourceManager.GetString("FormFinish_ThankYouTextFormat", resourceCulture);
            }
        }
        
        public static string FormFinish_ThankYouTextWithoutId {
            get {
                return ResourceManager.GetString("FormFinish_ThankYouTextWithoutId", resourceCulture);
            }
        }
        
        public static string Accruals {
            get {
                return ResourceManager.GetString("Accruals", resourceCulture);
            }
        }
        
        public static string Main {
            get {
                return ResourceManager.GetString("Main", resourceCulture);
            }
        }
        
        public static string PrivatePolicyBody {
            get {
                return ResourceManager.GetString("PrivatePolicyBody", resourceCulture);
            }
        }
        
        public static string GibddFinesRequest_ValidAlert1 {
            get {
                return ResourceManager.GetString("GibddFinesRequest_ValidAlert1", resourceCulture);
            }
        }
        
        public static string Deleting {
            get {
                return ResourceManager.GetString("Deleting", resourceCulture);
            }
        }
        
        public static string BillRegistrationAddressError {
            get {
                return ResourceManager.GetString("BillRegistrationAddressError", resourceCulture);
            }
        }
        
        public static string NotPaid {
            get {
                return ResourceManager.GetString("NotPaid", resourceCulture);
            }
        }
        
        public static string ServicesLiteProfileError {
            get {
                return ResourceManager.GetString("ServicesLiteProfileError", resourceCulture);
            }
        }
        
        public static string Specify {
            get {
                return ResourceManager.GetString("Specify", resourceCulture);
            }
        }
        
        public static string PassportNumber {
            get {
                return ResourceManager.GetString("PassportNumber", resourceCulture);
            }
        }
        
        public static string PassportSeries {
            get {
                return ResourceManager.GetString("PassportSeries", resourceCulture);
            }
        }
        
        public static string Contacts_AdrString {
            get {
                return ResourceManager.GetString("Contacts_AdrString", resourceCulture);
            }
        }
        
        public static string Contacts_AdrTitile {
            get {
                return ResourceManager.GetString("Contacts_AdrTitile", resourceCulture);
            }
        }
        
        public static string UsageTerms2 {
            get {
                return ResourceManager.GetString("UsageTerms2", resourceCulture);
            }
        }
        
        public static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        public static string FedOrgStructures {
            get {
                return ResourceManager.GetString("FedOrgStructures", resourceCulture);
            }
        }
        
        public static string ZhkhDebtDetailsBillDate {
            get {
                return ResourceManager.GetString("ZhkhDebtDetailsBillDate", resourceCulture);
            }
        }
        
        public static string ZhkhDebtDetailsCost {
            get {
                return ResourceManager.GetString("ZhkhDebtDetailsCost", resourceCulture);
            }
        }
        
        public static string ZhkhDebtDetailsFaceBill {
            get {
                return ResourceManager.GetString("ZhkhDebtDetailsFaceBill", resourceCulture);
            }
        }
        
        public static string ZhkhDebtDetailsPeriod {
            get {
                return ResourceManager.GetString("ZhkhDebtDetailsPeriod", resourceCulture);
            }
        }
        
        public static string ZhkhDebtDetailsPurpose {
            get {
                return ResourceManager.GetString("ZhkhDebtDetailsPurpose", resourceCulture);
            }
        }
        
        public static string ZhkhDebtDetailsStatus {
            get {
                return ResourceManager.GetString("ZhkhDebtDetailsStatus", resourceCulture);
            }
        }
        
        public static string ZhkhDetailsCostExplain {
            get {
                return ResourceManager.GetString("ZhkhDetailsCostExplain", resourceCulture);
            }
        }
        
        public static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }
        
        public static string ZhkhMosenergoDontFind {
            get {
                return ResourceManager.GetString("ZhkhMosenergoDontFind", resourceCulture);
            }
        }
        
        public static string NoDataPlural {
            get {
                return ResourceManager.GetString("NoDataPlural", resourceCulture);
            }
        }
        
        public static string BringToAnEnd {
            get {
                return ResourceManager.GetString("BringToAnEnd", resourceCulture);
            }
        }
        
        public static string Survey_Bad {
            get {
                return ResourceManager.GetString("Survey_Bad", resourceCulture);
            }
        }
        
        public static string Survey_ChooseAnswer {
            get {
                return ResourceManager.GetString("Survey_ChooseAnswer", resourceCulture);
            }
        }
        
        public static string Survey_Good {
            get {
                return ResourceManager.GetString("Survey_Good", resourceCulture);
            }
        }
        
        public static string Survey_Normal {
            get {
                return ResourceManager.GetString("Survey_Normal", resourceCulture);
            }
        }
        
        public static string Survey_Skipped {
            get {
                return ResourceManager.GetString("Survey_Skipped", resourceCulture);
            }
        }
        
        public static string Survey_ThankYou {
            get {
                return ResourceManager.GetString("Survey_ThankYou", resourceCulture);
            }
        }
        
        public static string Survey_TitleFormat {
            get {
                return ResourceManager.GetString("Survey_TitleFormat", resourceCulture);
            }
        }
        
        public static string Survey_VeryBad {
            get {
                return ResourceManager.GetString("Survey_VeryBad", resourceCulture);
            }
        }
        
        public static string Survey_VeryGood {
            get {
                return ResourceManager.GetString("Survey_VeryGood", resourceCulture);
            }
        }
        
        public static string FormFinish_ShareButtonText {
            get {
                return ResourceManager.GetString("FormFinish_ShareButtonText", resourceCulture);
            }
        }
        
        public static string RegistrationSerialNumber {
            get {
                return ResourceManager.GetString("RegistrationSerialNumber", resourceCulture);
            }
        }
        
        public static string RegistrationSign {
            get {
                return ResourceManager.GetString("RegistrationSign", resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        public static string ExpireDate {
            get {
                return ResourceManager.GetString("ExpireDate", resourceCulture);
            }
        }
        
        public static string AccrualPeriod {
            get {
                return ResourceManager.GetString("AccrualPeriod", resourceCulture);
            }
        }
        
        public static string CurrentMeterReading {
            get {
                return ResourceManager.GetString("CurrentMeterReading", resourceCulture);
            }
        }
        
        public static string SummRuble {
            get {
                return ResourceManager.GetString("SummRuble", resourceCulture);
            }
        }
        
        public static string ServiceUnavailable {
            get {
                return ResourceManager.GetString("ServiceUnavailable", resourceCulture);
            }
        }
        
        public static string SelectOffice {
            get {
                return ResourceManager.GetString("SelectOffice", resourceCulture);
            }
        }
        
        public static string Sender {
            get {
                return ResourceManager.GetString("Sender", resourceCulture);
            }
        }
        
        public static string Treatment {
            get {
                return ResourceManager.GetString("Treatment", resourceCulture);
            }
        }
        
        public static string TreatmentTheme {
            get {
                return ResourceManager.GetString("TreatmentTheme", resourceCulture);
            }
        }
        
        public static string TreatmentType {
            get {
                return ResourceManager.GetString("TreatmentType", resourceCulture);
            }
        }
        
        public static string Whom {
            get {
                return ResourceManager.GetString("Whom", resourceCulture);
            }
        }
        
        public static string MyEventDetailsStatus_Approved {
            get {
                return ResourceManager.GetString("MyEventDetailsStatus_Approved", resourceCulture);
            }
        }
        
        public static string MyEventDetailsStatus_Cancelled {
            get {
                return ResourceManager.GetString("MyEventDetailsStatus_Cancelled", resourceCulture);
            }
        }
        
        public static string MyEventDetailsStatus_DrawingUp {
            get {
                return ResourceManager.GetString("MyEventDetailsStatus_DrawingUp", resourceCulture);
            }
        }
        
        public static string MyEventDetailsStatus_Filing {
            get {
                return ResourceManager.GetString("MyEventDetailsStatus_Filing", resourceCulture);
            }
        }
        
        public static string MyEventDetailsStatus_None {
            get {
                return ResourceManager.GetString("MyEventDetailsStatus_None", resourceCulture);
            }
        }
        
        public static string MyEventDetails_ConfirmDelete {
            get {
                return ResourceManager.GetString("MyEventDetails_ConfirmDelete", resourceCulture);
            }
        }
        
        public static string Catalog {
            get {
                return ResourceManager.GetString("Catalog", resourceCulture);
            }
        }
        
        public static string ZhkhDebtAppeal_Header {
            get {
                return ResourceManager.GetString("ZhkhDebtAppeal_Header", resourceCulture);
            }
        }
        
        public static string Appeal {
            get {
                return ResourceManager.GetString("Appeal", resourceCulture);
            }
        }
        
        public static string Complaint {
            get {
                return ResourceManager.GetString("Complaint", resourceCulture);
            }
        }
        
        public static string Ready {
            get {
                return ResourceManager.GetString("Ready", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string ReceiptTime {
            get {
                return ResourceManager.GetString("ReceiptTime", resourceCulture);
            }
        }
        
        public static string MailSettings_LastAddressAlert {
            get {
                return ResourceManager.GetString("MailSettings_LastAddressAlert", resourceCulture);
            }
        }
        
        public static string MailSettings_NoAddressesAlert {
            get {
                return ResourceManager.GetString("MailSettings_NoAddressesAlert", resourceCulture);
            }
        }
        
        public static string MailSettings_AddMoreAddresses {
            get {
                return ResourceManager.GetString("MailSettings_AddMoreAddresses", resourceCulture);
            }
        }
        
        public static string MailSettings_AddressHeader {
            get {
                return ResourceManager.GetString("MailSettings_AddressHeader", resourceCulture);
            }
        }
        
        public static string MailSettings_Agree {
            get {
                return ResourceManager.GetString("MailSettings_Agree", resourceCulture);
            }
        }
        
        public static string MailSettings_ConnectHeader {
            get {
                return ResourceManager.GetString("MailSettings_ConnectHeader", resourceCulture);
            }
        }
        
        public static string MailSettings_ConnectText {
            get {
                return ResourceManager.GetString("MailSettings_ConnectText", resourceCulture);
            }
        }
        
        public static string MailSettings_BannerText {
            get {
                return ResourceManager.GetString("MailSettings_BannerText", resourceCulture);
            }
        }
        
        public static string MailSettings_Disagree {
            get {
                return ResourceManager.GetString("MailSettings_Disagree", resourceCulture);
            }
        }
        
        public static string MailSettings_OnlineSettings {
            get {
                return ResourceManager.GetString("MailSettings_OnlineSettings", resourceCulture);
            }
        }
        
        public static string MailSettings_TumblerText {
            get {
                return ResourceManager.GetString("MailSettings_TumblerText", resourceCulture);
            }
        }
        
        public static string MailSettings_AdditionInfoHeader {
            get {
                return ResourceManager.GetString("MailSettings_AdditionInfoHeader", resourceCulture);
            }
        }
        
        public static string MailSettings_AdditionInfoText {
            get {
                return ResourceManager.GetString("MailSettings_AdditionInfoText", resourceCulture);
            }
        }
        
        public static string MailSettings_UserTerms {
            get {
                return ResourceManager.GetString("MailSettings_UserTerms", resourceCulture);
            }
        }
        
        public static string MailSettings_YouAddedAddress {
            get {
                return ResourceManager.GetString("MailSettings_YouAddedAddress", resourceCulture);
            }
        }
        
        public static string MailSettings_BannerText_Lite {
            get {
                return ResourceManager.GetString("MailSettings_BannerText_Lite", resourceCulture);
            }
        }
        
        public static string MailSettings_BannerText_VerifInProgress {
            get {
                return ResourceManager.GetString("MailSettings_BannerText_VerifInProgress", resourceCulture);
            }
        }
        
        public static string MailSettings_BannerText_VerifFailed {
            get {
                return ResourceManager.GetString("MailSettings_BannerText_VerifFailed", resourceCulture);
            }
        }
        
        public static string MailSettings_BannerText_Standart {
            get {
                return ResourceManager.GetString("MailSettings_BannerText_Standart", resourceCulture);
            }
        }
        
        public static string MailSettings_BannerText_Confirmed {
            get {
                return ResourceManager.GetString("MailSettings_BannerText_Confirmed", resourceCulture);
            }
        }
        
        public static string MailSettings_ProfileLabel {
            get {
                return ResourceManager.GetString("MailSettings_ProfileLabel", resourceCulture);
            }
        }
        
        public static string ManageSettings_label {
            get {
                return ResourceManager.GetString("ManageSettings_label", resourceCulture);
            }
        }
        
        public static string ManageSettings_link {
            get {
                return ResourceManager.GetString("ManageSettings_link", resourceCulture);
            }
        }
        
        public static string Vehicles_Name {
            get {
                return ResourceManager.GetString("Vehicles_Name", resourceCulture);
            }
        }
        
        public static string Vehicles_RegNumber {
            get {
                return ResourceManager.GetString("Vehicles_RegNumber", resourceCulture);
            }
        }
        
        public static string Vehicles_Sts {
            get {
                return ResourceManager.GetString("Vehicles_Sts", resourceCulture);
            }
        }
        
        public static string MoreView_FooterText {
            get {
                return ResourceManager.GetString("MoreView_FooterText", resourceCulture);
            }
        }
        
        public static string List {
            get {
                return ResourceManager.GetString("List", resourceCulture);
            }
        }
        
        public static string MapList_CommonCentersInfo {
            get {
                return ResourceManager.GetString("MapList_CommonCentersInfo", resourceCulture);
            }
        }
        
        public static string CatalogDepartments_CatOffline {
            get {
                return ResourceManager.GetString("CatalogDepartments_CatOffline", resourceCulture);
            }
        }
        
        public static string CatalogDepartments_CatOnline {
            get {
                return ResourceManager.GetString("CatalogDepartments_CatOnline", resourceCulture);
            }
        }
        
        public static string GibddFinesEmptyResults {
            get {
                return ResourceManager.GetString("GibddFinesEmptyResults", resourceCulture);
            }
        }
        
        public static string SnilsInfo {
            get {
                return ResourceManager.GetString("SnilsInfo", resourceCulture);
            }
        }
        
        public static string UserPincode_WrongSecond {
            get {
                return ResourceManager.GetString("UserPincode_WrongSecond", resourceCulture);
            }
        }
        
        public static string DepartmentEmptyServices {
            get {
                return ResourceManager.GetString("DepartmentEmptyServices", resourceCulture);
            }
        }
        
        public static string UserPincode_SetCode {
            get {
                return ResourceManager.GetString("UserPincode_SetCode", resourceCulture);
            }
        }
        
        public static string UserPincode_VerifyCode {
            get {
                return ResourceManager.GetString("UserPincode_VerifyCode", resourceCulture);
            }
        }
        
        public static string SupportNewMessage_NavToMessages {
            get {
                return ResourceManager.GetString("SupportNewMessage_NavToMessages", resourceCulture);
            }
        }
        
        public static string ViolationReason {
            get {
                return ResourceManager.GetString("ViolationReason", resourceCulture);
            }
        }
        
        public static string DemandS {
            get {
                return ResourceManager.GetString("DemandS", resourceCulture);
            }
        }
        
        public static string VerificationBannerAfter {
            get {
                return ResourceManager.GetString("VerificationBannerAfter", resourceCulture);
            }
        }
        
        public static string VerificationBannerFirstParagraph {
            get {
                return ResourceManager.GetString("VerificationBannerFirstParagraph", resourceCulture);
            }
        }
        
        public static string VerificationBannerMoreOpportunities {
            get {
                return ResourceManager.GetString("VerificationBannerMoreOpportunities", resourceCulture);
            }
        }
        
        public static string VerificationBannerNow {
            get {
                return ResourceManager.GetString("VerificationBannerNow", resourceCulture);
            }
        }
        
        public static string VerificationBannerSecondParagraph {
            get {
                return ResourceManager.GetString("VerificationBannerSecondParagraph", resourceCulture);
            }
        }
        
        public static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        public static string EmptyFinesMessage {
            get {
                return ResourceManager.GetString("EmptyFinesMessage", resourceCulture);
            }
        }
        
        public static string JudicalDebtEmptyMessage {
            get {
                return ResourceManager.GetString("JudicalDebtEmptyMessage", resourceCulture);
            }
        }
        
        public static string ViaDigitalSignature_HtmlText {
            get {
                return ResourceManager.GetString("ViaDigitalSignature_HtmlText", resourceCulture);
            }
        }
        
        public static string Map {
            get {
                return ResourceManager.GetString("Map", resourceCulture);
            }
        }
        
        public static string GoToOptions {
            get {
                return ResourceManager.GetString("GoToOptions", resourceCulture);
            }
        }
        
        public static string LoactionUnavailableMessage {
            get {
                return ResourceManager.GetString("LoactionUnavailableMessage", resourceCulture);
            }
        }
        
        public static string LoactionUnavailableMessage_ios {
            get {
                return ResourceManager.GetString("LoactionUnavailableMessage_ios", resourceCulture);
            }
        }
        
        public static string LoactionUnavailableButtonText_ios {
            get {
                return ResourceManager.GetString("LoactionUnavailableButtonText_ios", resourceCulture);
            }
        }
        
        public static string FrguDownloadingWarning {
            get {
                return ResourceManager.GetString("FrguDownloadingWarning", resourceCulture);
            }
        }
        
        public static string EmptyPaymentsMessage {
            get {
                return ResourceManager.GetString("EmptyPaymentsMessage", resourceCulture);
            }
        }
        
        public static string Charge {
            get {
                return ResourceManager.GetString("Charge", resourceCulture);
            }
        }
        
        public static string More_WeOnFacebook {
            get {
                return ResourceManager.GetString("More_WeOnFacebook", resourceCulture);
            }
        }
        
        public static string GepsList_ArchivedHeader {
            get {
                return ResourceManager.GetString("GepsList_ArchivedHeader", resourceCulture);
            }
        }
        
        public static string GepsList_NoInboxLetters {
            get {
                return ResourceManager.GetString("GepsList_NoInboxLetters", resourceCulture);
            }
        }
        
        public static string GepsList_UnsuccessSearch {
            get {
                return ResourceManager.GetString("GepsList_UnsuccessSearch", resourceCulture);
            }
        }
        
        public static string GepsList_NoOutboxLetters {
            get {
                return ResourceManager.GetString("GepsList_NoOutboxLetters", resourceCulture);
            }
        }
        
        public static string GepsList_NoDrafts {
            get {
                return ResourceManager.GetString("GepsList_NoDrafts", resourceCulture);
            }
        }
        
        public static string GepsList_NoDeletedLetters {
            get {
                return ResourceManager.GetString("GepsList_NoDeletedLetters", resourceCulture);
            }
        }
        
        public static string GepsList_GoBackToActual {
            get {
                return ResourceManager.GetString("GepsList_GoBackToActual", resourceCulture);
            }
        }
        
        public static string GepsList_GoBackToMenu {
            get {
                return ResourceManager.GetString("GepsList_GoBackToMenu", resourceCulture);
            }
        }
        
        public static string GepsList_Header {
            get {
                return ResourceManager.GetString("GepsList_Header", resourceCulture);
            }
        }
        
        public static string PaymentDetails_StatusName {
            get {
                return ResourceManager.GetString("PaymentDetails_StatusName", resourceCulture);
            }
        }
        
        public static string ListIsEmpty {
            get {
                return ResourceManager.GetString("ListIsEmpty", resourceCulture);
            }
        }
        
        public static string WaitToPayTaxFunction {
            get {
                return ResourceManager.GetString("WaitToPayTaxFunction", resourceCulture);
            }
        }
        
        public static string NoMessagesFound {
            get {
                return ResourceManager.GetString("NoMessagesFound", resourceCulture);
            }
        }
        
        public static string GepsDelivery_BtText_HasSetUp {
            get {
                return ResourceManager.GetString("GepsDelivery_BtText_HasSetUp", resourceCulture);
            }
        }
    }
}
