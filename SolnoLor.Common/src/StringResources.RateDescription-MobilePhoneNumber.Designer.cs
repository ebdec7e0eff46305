namespace SolnoLor.Common {
    using System;
    
    
    public partial class StringResources {
        
        public static string RateDescription {
            get {
                return ResourceManager.GetString("RateDescription", resourceCulture);
            }
        }
        
        public static string Reply {
            get {
                return ResourceManager.GetString("Reply", resourceCulture);
            }
        }
        
        public static string ShareDescription {
            get {
                return ResourceManager.GetString("ShareDescription", resourceCulture);
            }
        }
        
        public static string ServiceCatalog {
            get {
                return ResourceManager.GetString("ServiceCatalog", resourceCulture);
            }
        }
        
        public static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        public static string VerificationCompleteTitle {
            get {
                return ResourceManager.GetString("VerificationCompleteTitle", resourceCulture);
            }
        }
        
        public static string VerificationCompleteDescription {
            get {
                return ResourceManager.GetString("VerificationCompleteDescription", resourceCulture);
            }
        }
        
        public static string ServicesByDepartment {
            get {
                return ResourceManager.GetString("ServicesByDepartment", resourceCulture);
            }
        }
        
        public static string ServicesByDepartmentInRegion {
            get {
                return ResourceManager.GetString("ServicesByDepartmentInRegion", resourceCulture);
            }
        }
        
        public static string DeleteCatalog {
            get {
                return ResourceManager.GetString("DeleteCatalog", resourceCulture);
            }
        }
        
        public static string DownloadCatalog {
            get {
                return ResourceManager.GetString("DownloadCatalog", resourceCulture);
            }
        }
        
        public static string DownloadMore {
            get {
                return ResourceManager.GetString("DownloadMore", resourceCulture);
            }
        }
        
        public static string SaveCatalogDialog {
            get {
                return ResourceManager.GetString("SaveCatalogDialog", resourceCulture);
            }
        }
        
        public static string AllServiceByDepartment {
            get {
                return ResourceManager.GetString("AllServiceByDepartment", resourceCulture);
            }
        }
        
        public static string DeleteCatalogDialog {
            get {
                return ResourceManager.GetString("DeleteCatalogDialog", resourceCulture);
            }
        }
        
        public static string Regions {
            get {
                return ResourceManager.GetString("Regions", resourceCulture);
            }
        }
        
        public static string FindRegion {
            get {
                return ResourceManager.GetString("FindRegion", resourceCulture);
            }
        }
        
        public static string CatalogDepartmentLoadingError {
            get {
                return ResourceManager.GetString("CatalogDepartmentLoadingError", resourceCulture);
            }
        }
        
        public static string CatalogServiceLoadingError {
            get {
                return ResourceManager.GetString("CatalogServiceLoadingError", resourceCulture);
            }
        }
        
        public static string CatalogDownloading {
            get {
                return ResourceManager.GetString("CatalogDownloading", resourceCulture);
            }
        }
        
        public static string CatalogDownloadingError {
            get {
                return ResourceManager.GetString("CatalogDownloadingError", resourceCulture);
            }
        }
        
        public static string Contacts {
            get {
                return ResourceManager.GetString("Contacts", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string Documents {
            get {
                return ResourceManager.GetString("Documents", resourceCulture);
            }
        }
        
        public static string Detailed {
            get {
                return ResourceManager.GetString("Detailed", resourceCulture);
            }
        }
        
        public static string StateProcedureName {
            get {
                return ResourceManager.GetString("StateProcedureName", resourceCulture);
            }
        }
        
        public static string ExpertsCommentary {
            get {
                return ResourceManager.GetString("ExpertsCommentary", resourceCulture);
            }
        }
        
        public static string LegalActs {
            get {
                return ResourceManager.GetString("LegalActs", resourceCulture);
            }
        }
        
        public static string PartiсpatesOrgs {
            get {
                return ResourceManager.GetString("PartiсpatesOrgs", resourceCulture);
            }
        }
        
        public static string Organisations {
            get {
                return ResourceManager.GetString("Organisations", resourceCulture);
            }
        }
        
        public static string Reception {
            get {
                return ResourceManager.GetString("Reception", resourceCulture);
            }
        }
        
        public static string RejectSteps {
            get {
                return ResourceManager.GetString("RejectSteps", resourceCulture);
            }
        }
        
        public static string Schedule {
            get {
                return ResourceManager.GetString("Schedule", resourceCulture);
            }
        }
        
        public static string DocsForFeed {
            get {
                return ResourceManager.GetString("DocsForFeed", resourceCulture);
            }
        }
        
        public static string DocsResult {
            get {
                return ResourceManager.GetString("DocsResult", resourceCulture);
            }
        }
        
        public static string HowGetService {
            get {
                return ResourceManager.GetString("HowGetService", resourceCulture);
            }
        }
        
        public static string PriceAndPaySteps {
            get {
                return ResourceManager.GetString("PriceAndPaySteps", resourceCulture);
            }
        }
        
        public static string ReasonsToProvisionDecline {
            get {
                return ResourceManager.GetString("ReasonsToProvisionDecline", resourceCulture);
            }
        }
        
        public static string RecipientCategory {
            get {
                return ResourceManager.GetString("RecipientCategory", resourceCulture);
            }
        }
        
        public static string ServiceProvisionResult {
            get {
                return ResourceManager.GetString("ServiceProvisionResult", resourceCulture);
            }
        }
        
        public static string ServiceProvisionTime {
            get {
                return ResourceManager.GetString("ServiceProvisionTime", resourceCulture);
            }
        }
        
        public static string WaysToCreateOrder {
            get {
                return ResourceManager.GetString("WaysToCreateOrder", resourceCulture);
            }
        }
        
        public static string WaysToTakeResult {
            get {
                return ResourceManager.GetString("WaysToTakeResult", resourceCulture);
            }
        }
        
        public static string DocCopiesNumber {
            get {
                return ResourceManager.GetString("DocCopiesNumber", resourceCulture);
            }
        }
        
        public static string DocDescription {
            get {
                return ResourceManager.GetString("DocDescription", resourceCulture);
            }
        }
        
        public static string DocRequired {
            get {
                return ResourceManager.GetString("DocRequired", resourceCulture);
            }
        }
        
        public static string DocType {
            get {
                return ResourceManager.GetString("DocType", resourceCulture);
            }
        }
        
        public static string DocResulting {
            get {
                return ResourceManager.GetString("DocResulting", resourceCulture);
            }
        }
        
        public static string PaymentTitle {
            get {
                return ResourceManager.GetString("PaymentTitle", resourceCulture);
            }
        }
        
        public static string PaymentType {
            get {
                return ResourceManager.GetString("PaymentType", resourceCulture);
            }
        }
        
        public static string PaymentValue {
            get {
                return ResourceManager.GetString("PaymentValue", resourceCulture);
            }
        }
        
        public static string ReasonsToDecline {
            get {
                return ResourceManager.GetString("ReasonsToDecline", resourceCulture);
            }
        }
        
        public static string ReasonsToProvision {
            get {
                return ResourceManager.GetString("ReasonsToProvision", resourceCulture);
            }
        }
        
        public static string ShowAll {
            get {
                return ResourceManager.GetString("ShowAll", resourceCulture);
            }
        }
        
        public static string AdditionalInfo {
            get {
                return ResourceManager.GetString("AdditionalInfo", resourceCulture);
            }
        }
        
        public static string RequiredDocuments {
            get {
                return ResourceManager.GetString("RequiredDocuments", resourceCulture);
            }
        }
        
        public static string ServiceDescription {
            get {
                return ResourceManager.GetString("ServiceDescription", resourceCulture);
            }
        }
        
        public static string CopyCount {
            get {
                return ResourceManager.GetString("CopyCount", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string DescriptionColon {
            get {
                return ResourceManager.GetString("DescriptionColon", resourceCulture);
            }
        }
        
        public static string SessionExpired {
            get {
                return ResourceManager.GetString("SessionExpired", resourceCulture);
            }
        }
        
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        public static string Opened {
            get {
                return ResourceManager.GetString("Opened", resourceCulture);
            }
        }
        
        public static string CarNumber {
            get {
                return ResourceManager.GetString("CarNumber", resourceCulture);
            }
        }
        
        public static string DriverOwner {
            get {
                return ResourceManager.GetString("DriverOwner", resourceCulture);
            }
        }
        
        public static string DrivingLicenseNumber {
            get {
                return ResourceManager.GetString("DrivingLicenseNumber", resourceCulture);
            }
        }
        
        public static string GibddFines {
            get {
                return ResourceManager.GetString("GibddFines", resourceCulture);
            }
        }
        
        public static string Verify {
            get {
                return ResourceManager.GetString("Verify", resourceCulture);
            }
        }
        
        public static string ForPaid {
            get {
                return ResourceManager.GetString("ForPaid", resourceCulture);
            }
        }
        
        public static string GibddFine {
            get {
                return ResourceManager.GetString("GibddFine", resourceCulture);
            }
        }
        
        public static string FineTitle {
            get {
                return ResourceManager.GetString("FineTitle", resourceCulture);
            }
        }
        
        public static string Paid {
            get {
                return ResourceManager.GetString("Paid", resourceCulture);
            }
        }
        
        public static string YourDebt {
            get {
                return ResourceManager.GetString("YourDebt", resourceCulture);
            }
        }
        
        public static string InputDataError {
            get {
                return ResourceManager.GetString("InputDataError", resourceCulture);
            }
        }
        
        public static string Check {
            get {
                return ResourceManager.GetString("Check", resourceCulture);
            }
        }
        
        public static string PaidFines {
            get {
                return ResourceManager.GetString("PaidFines", resourceCulture);
            }
        }
        
        public static string YourGibddFines {
            get {
                return ResourceManager.GetString("YourGibddFines", resourceCulture);
            }
        }
        
        public static string CarBrand {
            get {
                return ResourceManager.GetString("CarBrand", resourceCulture);
            }
        }
        
        public static string FineAct {
            get {
                return ResourceManager.GetString("FineAct", resourceCulture);
            }
        }
        
        public static string PayUntil {
            get {
                return ResourceManager.GetString("PayUntil", resourceCulture);
            }
        }
        
        public static string ApiError {
            get {
                return ResourceManager.GetString("ApiError", resourceCulture);
            }
        }
        
        public static string ServiceNotFount {
            get {
                return ResourceManager.GetString("ServiceNotFount", resourceCulture);
            }
        }
        
        public static string TaxPayer {
            get {
                return ResourceManager.GetString("TaxPayer", resourceCulture);
            }
        }
        
        public static string ContactWithUs {
            get {
                return ResourceManager.GetString("ContactWithUs", resourceCulture);
            }
        }
        
        public static string Frgu {
            get {
                return ResourceManager.GetString("Frgu", resourceCulture);
            }
        }
        
        public static string EnterMessageText {
            get {
                return ResourceManager.GetString("EnterMessageText", resourceCulture);
            }
        }
        
        public static string NewMessage {
            get {
                return ResourceManager.GetString("NewMessage", resourceCulture);
            }
        }
        
        public static string ClearPincode {
            get {
                return ResourceManager.GetString("ClearPincode", resourceCulture);
            }
        }
        
        public static string AccuralDetails {
            get {
                return ResourceManager.GetString("AccuralDetails", resourceCulture);
            }
        }
        
        public static string Bill {
            get {
                return ResourceManager.GetString("Bill", resourceCulture);
            }
        }
        
        public static string Pay {
            get {
                return ResourceManager.GetString("Pay", resourceCulture);
            }
        }
        
        public static string BillCost {
            get {
                return ResourceManager.GetString("BillCost", resourceCulture);
            }
        }
        
        public static string BillDate {
            get {
                return ResourceManager.GetString("BillDate", resourceCulture);
            }
        }
        
        public static string PaymentMethod {
            get {
                return ResourceManager.GetString("PaymentMethod", resourceCulture);
            }
        }
        
        public static string PaymentMethodCard {
            get {
                return ResourceManager.GetString("PaymentMethodCard", resourceCulture);
            }
        }
        
        public static string PaymentMethodMobile {
            get {
                return ResourceManager.GetString("PaymentMethodMobile", resourceCulture);
            }
        }
        
        public static string PaymentMethodQiwi {
            get {
                return ResourceManager.GetString("PaymentMethodQiwi", resourceCulture);
            }
        }
        
        public static string PaymentMethodTicket {
            get {
                return ResourceManager.GetString("PaymentMethodTicket", resourceCulture);
            }
        }
        
        public static string PaymentPurpose {
            get {
                return ResourceManager.GetString("PaymentPurpose", resourceCulture);
            }
        }
        
        public static string Profile_TitileMain {
            get {
                return ResourceManager.GetString("Profile_TitileMain", resourceCulture);
            }
        }
        
        public static string PersonalDataView_AdressesIsSame {
            get {
                return ResourceManager.GetString("PersonalDataView_AdressesIsSame", resourceCulture);
            }
        }
        
        public static string PersonalDataView_Apt {
            get {
                return ResourceManager.GetString("PersonalDataView_Apt", resourceCulture);
            }
        }
        
        public static string PersonalDataView_Block {
            get {
                return ResourceManager.GetString("PersonalDataView_Block", resourceCulture);
            }
        }
        
        public static string PersonalDataView_City {
            get {
                return ResourceManager.GetString("PersonalDataView_City", resourceCulture);
            }
        }
        
        public static string PersonalDataView_House {
            get {
                return ResourceManager.GetString("PersonalDataView_House", resourceCulture);
            }
        }
        
        public static string PersonalDataView_Index {
            get {
                return ResourceManager.GetString("PersonalDataView_Index", resourceCulture);
            }
        }
        
        public static string PersonalDataView_LivingAdress {
            get {
                return ResourceManager.GetString("PersonalDataView_LivingAdress", resourceCulture);
            }
        }
        
        public static string PersonalDataView_RegAdress {
            get {
                return ResourceManager.GetString("PersonalDataView_RegAdress", resourceCulture);
            }
        }
        
        public static string PersonalDataView_Street {
            get {
                return ResourceManager.GetString("PersonalDataView_Street", resourceCulture);
            }
        }
        
        public static string PrivateData_IssueBy {
            get {
                return ResourceManager.GetString("PrivateData_IssueBy", resourceCulture);
            }
        }
        
        public static string PrivateData_ActNumber_IssueDate {
            get {
                return ResourceManager.GetString("PrivateData_ActNumber_IssueDate", resourceCulture);
            }
        }
        
        public static string PrivateData_IssueDate {
            get {
                return ResourceManager.GetString("PrivateData_IssueDate", resourceCulture);
            }
        }
        
        public static string PrivateData_IssueDept {
            get {
                return ResourceManager.GetString("PrivateData_IssueDept", resourceCulture);
            }
        }
        
        public static string PrivateData_PassNumber {
            get {
                return ResourceManager.GetString("PrivateData_PassNumber", resourceCulture);
            }
        }
        
        public static string PrivateData_PassSeries {
            get {
                return ResourceManager.GetString("PrivateData_PassSeries", resourceCulture);
            }
        }
        
        public static string PrivateData_PassSeriesAndNumber {
            get {
                return ResourceManager.GetString("PrivateData_PassSeriesAndNumber", resourceCulture);
            }
        }
        
        public static string Profile_Cards {
            get {
                return ResourceManager.GetString("Profile_Cards", resourceCulture);
            }
        }
        
        public static string Profile_Cars {
            get {
                return ResourceManager.GetString("Profile_Cars", resourceCulture);
            }
        }
        
        public static string Profile_ContactInfo {
            get {
                return ResourceManager.GetString("Profile_ContactInfo", resourceCulture);
            }
        }
        
        public static string Profile_Documents {
            get {
                return ResourceManager.GetString("Profile_Documents", resourceCulture);
            }
        }
        
        public static string AdditionalPersonalData_AvowTitle {
            get {
                return ResourceManager.GetString("AdditionalPersonalData_AvowTitle", resourceCulture);
            }
        }
        
        public static string AdditionalPersonalData_BirthPlace {
            get {
                return ResourceManager.GetString("AdditionalPersonalData_BirthPlace", resourceCulture);
            }
        }
        
        public static string AdditionalPersonalData_Citizenship {
            get {
                return ResourceManager.GetString("AdditionalPersonalData_Citizenship", resourceCulture);
            }
        }
        
        public static string AdditionalPersonalData_InputTitle {
            get {
                return ResourceManager.GetString("AdditionalPersonalData_InputTitle", resourceCulture);
            }
        }
        
        public static string AdditionalPersonalData_DescriptionTitle {
            get {
                return ResourceManager.GetString("AdditionalPersonalData_DescriptionTitle", resourceCulture);
            }
        }
        
        public static string Approving {
            get {
                return ResourceManager.GetString("Approving", resourceCulture);
            }
        }
        
        public static string Profile_Verification {
            get {
                return ResourceManager.GetString("Profile_Verification", resourceCulture);
            }
        }
        
        public static string ViaDigitalLetter_Deliever {
            get {
                return ResourceManager.GetString("ViaDigitalLetter_Deliever", resourceCulture);
            }
        }
        
        public static string ViaDigitalLetter_Header {
            get {
                return ResourceManager.GetString("ViaDigitalLetter_Header", resourceCulture);
            }
        }
        
        public static string ViaDigitalSign_ApproveThisWay {
            get {
                return ResourceManager.GetString("ViaDigitalSign_ApproveThisWay", resourceCulture);
            }
        }
        
        public static string ViaDigitalSign_Header {
            get {
                return ResourceManager.GetString("ViaDigitalSign_Header", resourceCulture);
            }
        }
        
        public static string ViaPersonalAppeal_Header {
            get {
                return ResourceManager.GetString("ViaPersonalAppeal_Header", resourceCulture);
            }
        }
        
        public static string ByList {
            get {
                return ResourceManager.GetString("ByList", resourceCulture);
            }
        }
        
        public static string AutoVerification_Header {
            get {
                return ResourceManager.GetString("AutoVerification_Header", resourceCulture);
            }
        }
        
        public static string AutoVerification_PassportErrorInfoBottom {
            get {
                return ResourceManager.GetString("AutoVerification_PassportErrorInfoBottom", resourceCulture);
            }
        }
        
        public static string AutoVerification_SnilsErrorInfoBottom {
            get {
                return ResourceManager.GetString("AutoVerification_SnilsErrorInfoBottom", resourceCulture);
            }
        }
        
        public static string AutoVerification_DocumentInfoFormat {
            get {
                return ResourceManager.GetString("AutoVerification_DocumentInfoFormat", resourceCulture);
            }
        }
        
        public static string AutoVerification_InProgressInfoFormat {
            get {
                return ResourceManager.GetString("AutoVerification_InProgressInfoFormat", resourceCulture);
            }
        }
        
        public static string AutoVerification_InProgressInfoNoMoble {
            get {
                return ResourceManager.GetString("AutoVerification_InProgressInfoNoMoble", resourceCulture);
            }
        }
        
        public static string AutoVerification_SnilsCheck {
            get {
                return ResourceManager.GetString("AutoVerification_SnilsCheck", resourceCulture);
            }
        }
        
        public static string AutoVerification_SnilsCheckError {
            get {
                return ResourceManager.GetString("AutoVerification_SnilsCheckError", resourceCulture);
            }
        }
        
        public static string AutoVerification_SnilsCheckErrorInfo {
            get {
                return ResourceManager.GetString("AutoVerification_SnilsCheckErrorInfo", resourceCulture);
            }
        }
        
        public static string AutoVerification_PassportCheck {
            get {
                return ResourceManager.GetString("AutoVerification_PassportCheck", resourceCulture);
            }
        }
        
        public static string AutoVerification_PassportCheckError {
            get {
                return ResourceManager.GetString("AutoVerification_PassportCheckError", resourceCulture);
            }
        }
        
        public static string AutoVerification_PassportCheckErrorInfo {
            get {
                return ResourceManager.GetString("AutoVerification_PassportCheckErrorInfo", resourceCulture);
            }
        }
        
        public static string AutoVerification_DataIsCorrect {
            get {
                return ResourceManager.GetString("AutoVerification_DataIsCorrect", resourceCulture);
            }
        }
        
        public static string AutoVerification_ChangeData {
            get {
                return ResourceManager.GetString("AutoVerification_ChangeData", resourceCulture);
            }
        }
        
        public static string AutoVerification_LeftButton {
            get {
                return ResourceManager.GetString("AutoVerification_LeftButton", resourceCulture);
            }
        }
        
        public static string AutoVerification_RightButton {
            get {
                return ResourceManager.GetString("AutoVerification_RightButton", resourceCulture);
            }
        }
        
        public static string AutoVerification_EverithingIsOk {
            get {
                return ResourceManager.GetString("AutoVerification_EverithingIsOk", resourceCulture);
            }
        }
        
        public static string VerificationMethod_DS {
            get {
                return ResourceManager.GetString("VerificationMethod_DS", resourceCulture);
            }
        }
        
        public static string VerificationMethod_DS_Sub {
            get {
                return ResourceManager.GetString("VerificationMethod_DS_Sub", resourceCulture);
            }
        }
        
        public static string VerificationMethod_Header {
            get {
                return ResourceManager.GetString("VerificationMethod_Header", resourceCulture);
            }
        }
        
        public static string VerificationMethod_Letter {
            get {
                return ResourceManager.GetString("VerificationMethod_Letter", resourceCulture);
            }
        }
        
        public static string VerificationMethod_Letter_Sub {
            get {
                return ResourceManager.GetString("VerificationMethod_Letter_Sub", resourceCulture);
            }
        }
        
        public static string VerificationMethod_PersonalAppeal {
            get {
                return ResourceManager.GetString("VerificationMethod_PersonalAppeal", resourceCulture);
            }
        }
        
        public static string VerificationMethod_PersonalAppeal_Sub {
            get {
                return ResourceManager.GetString("VerificationMethod_PersonalAppeal_Sub", resourceCulture);
            }
        }
        
        public static string VerificationMethod_Text1 {
            get {
                return ResourceManager.GetString("VerificationMethod_Text1", resourceCulture);
            }
        }
        
        public static string VerificationMethod_Text2 {
            get {
                return ResourceManager.GetString("VerificationMethod_Text2", resourceCulture);
            }
        }
        
        public static string FullFIO {
            get {
                return ResourceManager.GetString("FullFIO", resourceCulture);
            }
        }
        
        public static string AddAttchment {
            get {
                return ResourceManager.GetString("AddAttchment", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string ErrorImageChoose {
            get {
                return ResourceManager.GetString("ErrorImageChoose", resourceCulture);
            }
        }
        
        public static string SupportNewMessage_Attachments {
            get {
                return ResourceManager.GetString("SupportNewMessage_Attachments", resourceCulture);
            }
        }
        
        public static string SupportLongName {
            get {
                return ResourceManager.GetString("SupportLongName", resourceCulture);
            }
        }
        
        public static string SupportNewMessage_BillNumber {
            get {
                return ResourceManager.GetString("SupportNewMessage_BillNumber", resourceCulture);
            }
        }
        
        public static string SupportNewMessage_DriverLicence {
            get {
                return ResourceManager.GetString("SupportNewMessage_DriverLicence", resourceCulture);
            }
        }
        
        public static string SupportNewMessage_Info {
            get {
                return ResourceManager.GetString("SupportNewMessage_Info", resourceCulture);
            }
        }
        
        public static string SupportNewMessage_InfoDescription {
            get {
                return ResourceManager.GetString("SupportNewMessage_InfoDescription", resourceCulture);
            }
        }
        
        public static string SupportNewMessage_RegNumber {
            get {
                return ResourceManager.GetString("SupportNewMessage_RegNumber", resourceCulture);
            }
        }
        
        public static string SupportNewMessage_Resolution {
            get {
                return ResourceManager.GetString("SupportNewMessage_Resolution", resourceCulture);
            }
        }
        
        public static string SupportNewMessage_ResolutionDate {
            get {
                return ResourceManager.GetString("SupportNewMessage_ResolutionDate", resourceCulture);
            }
        }
        
        public static string SupportNewMessage_Transaction {
            get {
                return ResourceManager.GetString("SupportNewMessage_Transaction", resourceCulture);
            }
        }
        
        public static string SupportNewMessage_Type {
            get {
                return ResourceManager.GetString("SupportNewMessage_Type", resourceCulture);
            }
        }
        
        public static string DefaultImageName {
            get {
                return ResourceManager.GetString("DefaultImageName", resourceCulture);
            }
        }
        
        public static string BillPhonePaySmsSended {
            get {
                return ResourceManager.GetString("BillPhonePaySmsSended", resourceCulture);
            }
        }
        
        public static string MobilePhoneOperator {
            get {
                return ResourceManager.GetString("MobilePhoneOperator", resourceCulture);
            }
        }
        
        public static string PaySumm {
            get {
                return ResourceManager.GetString("PaySumm", resourceCulture);
            }
        }
        
        public static string FileSIze10MBError {
            get {
                return ResourceManager.GetString("FileSIze10MBError", resourceCulture);
            }
        }
        
        public static string SupportMessageDetails_DeleteMessages {
            get {
                return ResourceManager.GetString("SupportMessageDetails_DeleteMessages", resourceCulture);
            }
        }
        
        public static string SupportMessageDetails_Hide {
            get {
                return ResourceManager.GetString("SupportMessageDetails_Hide", resourceCulture);
            }
        }
        
        public static string SupportMessageDetails_Messages {
            get {
                return ResourceManager.GetString("SupportMessageDetails_Messages", resourceCulture);
            }
        }
        
        public static string SupportMessageDetails_Reply {
            get {
                return ResourceManager.GetString("SupportMessageDetails_Reply", resourceCulture);
            }
        }
        
        public static string SupportMessageDetails_ShowStatusHistory {
            get {
                return ResourceManager.GetString("SupportMessageDetails_ShowStatusHistory", resourceCulture);
            }
        }
        
        public static string SupportReplyMessage_Header {
            get {
                return ResourceManager.GetString("SupportReplyMessage_Header", resourceCulture);
            }
        }
        
        public static string SupportReplyMessage_PreviousMessage {
            get {
                return ResourceManager.GetString("SupportReplyMessage_PreviousMessage", resourceCulture);
            }
        }
        
        public static string Payments {
            get {
                return ResourceManager.GetString("Payments", resourceCulture);
            }
        }
        
        public static string JudicialDebtActInfo {
            get {
                return ResourceManager.GetString("JudicialDebtActInfo", resourceCulture);
            }
        }
        
        public static string JudicialDebtFioWarning {
            get {
                return ResourceManager.GetString("JudicialDebtFioWarning", resourceCulture);
            }
        }
        
        public static string JudicialDebtLawyer {
            get {
                return ResourceManager.GetString("JudicialDebtLawyer", resourceCulture);
            }
        }
        
        public static string JudicialDebtLawyerShort {
            get {
                return ResourceManager.GetString("JudicialDebtLawyerShort", resourceCulture);
            }
        }
        
        public static string JudicialDebtStateOrg {
            get {
                return ResourceManager.GetString("JudicialDebtStateOrg", resourceCulture);
            }
        }
        
        public static string PleaseAttention {
            get {
                return ResourceManager.GetString("PleaseAttention", resourceCulture);
            }
        }
        
        public static string HowToReachPoint {
            get {
                return ResourceManager.GetString("HowToReachPoint", resourceCulture);
            }
        }
        
        public static string NoData {
            get {
                return ResourceManager.GetString("NoData", resourceCulture);
            }
        }
        
        public static string GibddFinesRequest_CarListName {
            get {
                return ResourceManager.GetString("GibddFinesRequest_CarListName", resourceCulture);
            }
        }
        
        public static string GibddFinesRequest_RegCert {
            get {
                return ResourceManager.GetString("GibddFinesRequest_RegCert", resourceCulture);
            }
        }
        
        public static string GenderFemale {
            get {
                return ResourceManager.GetString("GenderFemale", resourceCulture);
            }
        }
        
        public static string GenderMale {
            get {
                return ResourceManager.GetString("GenderMale", resourceCulture);
            }
        }
        
        public static string RusFed {
            get {
                return ResourceManager.GetString("RusFed", resourceCulture);
            }
        }
        
        public static string UnnecessaryField {
            get {
                return ResourceManager.GetString("UnnecessaryField", resourceCulture);
            }
        }
        
        public static string ServiceError {
            get {
                return ResourceManager.GetString("ServiceError", resourceCulture);
            }
        }
        
        public static string AddCar {
            get {
                return ResourceManager.GetString("AddCar", resourceCulture);
            }
        }
        
        public static string AboutAppAllServicesUnderHand {
            get {
                return ResourceManager.GetString("AboutAppAllServicesUnderHand", resourceCulture);
            }
        }
        
        public static string AboutAppFeed {
            get {
                return ResourceManager.GetString("AboutAppFeed", resourceCulture);
            }
        }
        
        public static string AboutAppMap {
            get {
                return ResourceManager.GetString("AboutAppMap", resourceCulture);
            }
        }
        
        public static string AboutAppQualityPolls {
            get {
                return ResourceManager.GetString("AboutAppQualityPolls", resourceCulture);
            }
        }
        
        public static string InformerDescription {
            get {
                return ResourceManager.GetString("InformerDescription", resourceCulture);
            }
        }
        
        public static string InformerSwitch {
            get {
                return ResourceManager.GetString("InformerSwitch", resourceCulture);
            }
        }
        
        public static string InformerActivating {
            get {
                return ResourceManager.GetString("InformerActivating", resourceCulture);
            }
        }
        
        public static string InformerActivatingError {
            get {
                return ResourceManager.GetString("InformerActivatingError", resourceCulture);
            }
        }
        
        public static string InformerStatusAlert {
            get {
                return ResourceManager.GetString("InformerStatusAlert", resourceCulture);
            }
        }
        
        public static string InformerStatusNotActive {
            get {
                return ResourceManager.GetString("InformerStatusNotActive", resourceCulture);
            }
        }
        
        public static string InformerStatusError {
            get {
                return ResourceManager.GetString("InformerStatusError", resourceCulture);
            }
        }
        
        public static string InformerStatusOk {
            get {
                return ResourceManager.GetString("InformerStatusOk", resourceCulture);
            }
        }
        
        public static string BirthYearShort {
            get {
                return ResourceManager.GetString("BirthYearShort", resourceCulture);
            }
        }
        
        public static string InnFound {
            get {
                return ResourceManager.GetString("InnFound", resourceCulture);
            }
        }
        
        public static string InnNotFound {
            get {
                return ResourceManager.GetString("InnNotFound", resourceCulture);
            }
        }
        
        public static string Passport {
            get {
                return ResourceManager.GetString("Passport", resourceCulture);
            }
        }
        
        public static string TaxDebtInnRequest_ButtonText {
            get {
                return ResourceManager.GetString("TaxDebtInnRequest_ButtonText", resourceCulture);
            }
        }
        
        public static string TaxDebtInnRequest_Header {
            get {
                return ResourceManager.GetString("TaxDebtInnRequest_Header", resourceCulture);
            }
        }
        
        public static string TaxDebtInnRequest_PassportDate {
            get {
                return ResourceManager.GetString("TaxDebtInnRequest_PassportDate", resourceCulture);
            }
        }
        
        public static string TaxDebtInnRequest_PassportNumber {
            get {
                return ResourceManager.GetString("TaxDebtInnRequest_PassportNumber", resourceCulture);
            }
        }
        
        public static string TaxDebtInnResponse_ForThatData {
            get {
                return ResourceManager.GetString("TaxDebtInnResponse_ForThatData", resourceCulture);
            }
        }
        
        public static string TaxDebtInnResponse_Header {
            get {
                return ResourceManager.GetString("TaxDebtInnResponse_Header", resourceCulture);
            }
        }
        
        public static string TaxDebtInnResponse_TryEditData {
            get {
                return ResourceManager.GetString("TaxDebtInnResponse_TryEditData", resourceCulture);
            }
        }
        
        public static string TaxDebtRequest_InnButtonText {
            get {
                return ResourceManager.GetString("TaxDebtRequest_InnButtonText", resourceCulture);
            }
        }
        
        public static string TaxDebtRequest_InnInfo {
            get {
                return ResourceManager.GetString("TaxDebtRequest_InnInfo", resourceCulture);
            }
        }
        
        public static string TaxDebtRequest_WhatIsInn {
            get {
                return ResourceManager.GetString("TaxDebtRequest_WhatIsInn", resourceCulture);
            }
        }
        
        public static string InformerDeactivating {
            get {
                return ResourceManager.GetString("InformerDeactivating", resourceCulture);
            }
        }
        
        public static string MobilePhoneNumber {
            get {
                return ResourceManager.GetString("MobilePhoneNumber", resourceCulture);
            }
        }
    }
}
