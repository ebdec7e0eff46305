namespace SolnoLor.Common
{
    using System;
    
    
    public partial class StringResources {
        
        public static string PushOptionSettingsTimezone {
            get {
                return ResourceManager.GetString("PushOptionSettingsTimezone", resourceCulture);
            }
        }
        
        public static string PushOptionTypes {
            get {
                return ResourceManager.GetString("PushOptionTypes", resourceCulture);
            }
        }
        
        public static string PushOptionYourTimezone {
            get {
                return ResourceManager.GetString("PushOptionYourTimezone", resourceCulture);
            }
        }
        
        public static string PushOptionСonvenientTime {
            get {
                return ResourceManager.GetString("PushOptionСonvenientTime", resourceCulture);
            }
        }

        public static string PaymentDetails_Number {
            get {
                return ResourceManager.GetString("PaymentDetails_Number", resourceCulture);
            }
        }

        public static string Support_FAQ_A_10W {
            get {
                return ResourceManager.GetString("Support_FAQ_A_10W", resourceCulture);
            }
        }
        
        public static string FileSIze10MBErrorOneFile {
            get {
                return ResourceManager.GetString("FileSIze10MBErrorOneFile", resourceCulture);
            }
        }
        
        public static string NotificationSettingLine_EmaiLAlert {
            get {
                return ResourceManager.GetString("NotificationSettingLine_EmaiLAlert", resourceCulture);
            }
        }
        
        public static string NotificationSettingLine_SmsAlert {
            get {
                return ResourceManager.GetString("NotificationSettingLine_SmsAlert", resourceCulture);
            }
        }
        
        public static string Debts_DiscountBannerText {
            get {
                return ResourceManager.GetString("Debts_DiscountBannerText", resourceCulture);
            }
        }
        
        public static string Debts_DiscountDescription {
            get {
                return ResourceManager.GetString("Debts_DiscountDescription", resourceCulture);
            }
        }
        
        public static string Debts_DiscountDescriptionTitle {
            get {
                return ResourceManager.GetString("Debts_DiscountDescriptionTitle", resourceCulture);
            }
        }
        
        public static string Debts_DiscountDescriptionSubtitle {
            get {
                return ResourceManager.GetString("Debts_DiscountDescriptionSubtitle", resourceCulture);
            }
        }
        
        public static string WeltelinSearchString {
            get {
                return ResourceManager.GetString("WeltelinSearchString", resourceCulture);
            }
        }
        
        public static string Feed_StatusWarn {
            get {
                return ResourceManager.GetString("Feed_StatusWarn", resourceCulture);
            }
        }
        
        public static string WebForm_ConfirmHint {
            get {
                return ResourceManager.GetString("WebForm_ConfirmHint", resourceCulture);
            }
        }
        
        public static string WebForm_VerificateHint {
            get {
                return ResourceManager.GetString("WebForm_VerificateHint", resourceCulture);
            }
        }
        
        public static string WebForm_FrguButtonText {
            get {
                return ResourceManager.GetString("WebForm_FrguButtonText", resourceCulture);
            }
        }
        
        public static string CatalogDepartmentServices_NoServices {
            get {
                return ResourceManager.GetString("CatalogDepartmentServices_NoServices", resourceCulture);
            }
        }
        
        public static string SearchPlaceholder {
            get {
                return ResourceManager.GetString("SearchPlaceholder", resourceCulture);
            }
        }
        
        public static string SearchNoData {
            get {
                return ResourceManager.GetString("SearchNoData", resourceCulture);
            }
        }
        
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        public static string CatalogRegions_DetectingRegions {
            get {
                return ResourceManager.GetString("CatalogRegions_DetectingRegions", resourceCulture);
            }
        }
        
        public static string CatalogRegions_Autodetection {
            get {
                return ResourceManager.GetString("CatalogRegions_Autodetection", resourceCulture);
            }
        }
        
        public static string UnableGetLocation {
            get {
                return ResourceManager.GetString("UnableGetLocation", resourceCulture);
            }
        }
        
        public static string ApplicationLocationDeniedMessage {
            get {
                return ResourceManager.GetString("ApplicationLocationDeniedMessage", resourceCulture);
            }
        }
        
        public static string Enable {
            get {
                return ResourceManager.GetString("Enable", resourceCulture);
            }
        }
        
        public static string Dsbld {
            get {
                return ResourceManager.GetString("Dsbld", resourceCulture);
            }
        }
        
        public static string ServiceDetailsComplex_AutoregionBannerHeader {
            get {
                return ResourceManager.GetString("ServiceDetailsComplex_AutoregionBannerHeader", resourceCulture);
            }
        }
        
        public static string ServiceDetailsComplex_AutoregionBannerText {
            get {
                return ResourceManager.GetString("ServiceDetailsComplex_AutoregionBannerText", resourceCulture);
            }
        }
        
        public static string CatalogCategoryServices_YourRegionServices {
            get {
                return ResourceManager.GetString("CatalogCategoryServices_YourRegionServices", resourceCulture);
            }
        }
        
        public static string RegionSelected {
            get {
                return ResourceManager.GetString("RegionSelected", resourceCulture);
            }
        }
        
        public static string RegionNotSelected {
            get {
                return ResourceManager.GetString("RegionNotSelected", resourceCulture);
            }
        }
        
        public static string DepartmentsByYourRegion {
            get {
                return ResourceManager.GetString("DepartmentsByYourRegion", resourceCulture);
            }
        }
        
        public static string CatalogDepartmentServices_ContactInfo {
            get {
                return ResourceManager.GetString("CatalogDepartmentServices_ContactInfo", resourceCulture);
            }
        }
        
        public static string CatalogDepartmentServices_Subdepts {
            get {
                return ResourceManager.GetString("CatalogDepartmentServices_Subdepts", resourceCulture);
            }
        }
        
        public static string CatalogDepartmentServices_Subdepts_Short {
            get {
                return ResourceManager.GetString("CatalogDepartmentServices_Subdepts_Short", resourceCulture);
            }
        }
        
        public static string CatalogDepartmentServices_Subdepts_Short_wp {
            get {
                return ResourceManager.GetString("CatalogDepartmentServices_Subdepts_Short_wp", resourceCulture);
            }
        }
        
        public static string CatalogDepartmentContactInfo_Persons {
            get {
                return ResourceManager.GetString("CatalogDepartmentContactInfo_Persons", resourceCulture);
            }
        }
        
        public static string CatalogDepartmentContactInfo_Offices {
            get {
                return ResourceManager.GetString("CatalogDepartmentContactInfo_Offices", resourceCulture);
            }
        }
        
        public static string Director {
            get {
                return ResourceManager.GetString("Director", resourceCulture);
            }
        }
        
        public static string CatalogDepartmentContactInfo_Autoinformator {
            get {
                return ResourceManager.GetString("CatalogDepartmentContactInfo_Autoinformator", resourceCulture);
            }
        }
        
        public static string Website {
            get {
                return ResourceManager.GetString("Website", resourceCulture);
            }
        }
        
        public static string OperatingMode {
            get {
                return ResourceManager.GetString("OperatingMode", resourceCulture);
            }
        }
        
        public static string JobPosition {
            get {
                return ResourceManager.GetString("JobPosition", resourceCulture);
            }
        }
        
        public static string Fax {
            get {
                return ResourceManager.GetString("Fax", resourceCulture);
            }
        }
        
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        public static string CatalogCategoryServices_NoRegionalServices {
            get {
                return ResourceManager.GetString("CatalogCategoryServices_NoRegionalServices", resourceCulture);
            }
        }
        
        public static string BaseCatalogDepartment_CantParseAddress {
            get {
                return ResourceManager.GetString("BaseCatalogDepartment_CantParseAddress", resourceCulture);
            }
        }
        
        public static string CatalogDepartments_NoSubdepartments {
            get {
                return ResourceManager.GetString("CatalogDepartments_NoSubdepartments", resourceCulture);
            }
        }
        
        public static string BaseCatalogDepartment_AddressCopied {
            get {
                return ResourceManager.GetString("BaseCatalogDepartment_AddressCopied", resourceCulture);
            }
        }
        
        public static string BaseCatalogDepartment_CantParseEmail {
            get {
                return ResourceManager.GetString("BaseCatalogDepartment_CantParseEmail", resourceCulture);
            }
        }
        
        public static string BaseCatalogDepartment_CantParsePhone {
            get {
                return ResourceManager.GetString("BaseCatalogDepartment_CantParsePhone", resourceCulture);
            }
        }
        
        public static string BaseCatalogDepartment_PhoneCopied {
            get {
                return ResourceManager.GetString("BaseCatalogDepartment_PhoneCopied", resourceCulture);
            }
        }
        
        public static string CatalogSubserviceView_AdditionallyIsEmpty {
            get {
                return ResourceManager.GetString("CatalogSubserviceView_AdditionallyIsEmpty", resourceCulture);
            }
        }
        
        public static string CatalogSubserviceView_ContactsIsEmpty {
            get {
                return ResourceManager.GetString("CatalogSubserviceView_ContactsIsEmpty", resourceCulture);
            }
        }
        
        public static string CatalogSubserviceView_DescriptionIsEmpty {
            get {
                return ResourceManager.GetString("CatalogSubserviceView_DescriptionIsEmpty", resourceCulture);
            }
        }
        
        public static string CatalogSubserviceView_DocumentsIsEmpty {
            get {
                return ResourceManager.GetString("CatalogSubserviceView_DocumentsIsEmpty", resourceCulture);
            }
        }

        public static string SendOn {
            get {
                return ResourceManager.GetString("SendOn", resourceCulture);
            }
        }

        public static string Debts_FsspRiseDoc {
            get {
                return ResourceManager.GetString("Debts_FsspRiseDoc", resourceCulture);
            }
        }
        
        public static string Contacts_NoWeltelinAlert {
            get {
                return ResourceManager.GetString("Contacts_NoWeltelinAlert", resourceCulture);
            }
        }
        
        public static string CatalogDepartments_NoRegionalDepartments {
            get {
                return ResourceManager.GetString("CatalogDepartments_NoRegionalDepartments", resourceCulture);
            }
        }
        
        public static string CatalogDepartments_NoRegionalOrgStructures {
            get {
                return ResourceManager.GetString("CatalogDepartments_NoRegionalOrgStructures", resourceCulture);
            }
        }
        
        public static string OrderDetails_CancelConfirm {
            get {
                return ResourceManager.GetString("OrderDetails_CancelConfirm", resourceCulture);
            }
        }
        
        public static string OrderDetails_CancelConfirmElection {
            get {
                return ResourceManager.GetString("OrderDetails_CancelConfirmElection", resourceCulture);
            }
        }
        
        public static string GibddLinkedJudcialDebtNoFk {
            get {
                return ResourceManager.GetString("GibddLinkedJudcialDebtNoFk", resourceCulture);
            }
        }
        
        public static string GibddLinkedJudcialDebtNoFk_Droid {
            get {
                return ResourceManager.GetString("GibddLinkedJudcialDebtNoFk_Droid", resourceCulture);
            }
        }
        
        public static string GibddLinkedJudcialDebtWhy {
            get {
                return ResourceManager.GetString("GibddLinkedJudcialDebtWhy", resourceCulture);
            }
        }
        
        public static string GibddLinkedJudicialDebtExist {
            get {
                return ResourceManager.GetString("GibddLinkedJudicialDebtExist", resourceCulture);
            }
        }
        
        public static string GibddLinkedJudicialDebtOpen {
            get {
                return ResourceManager.GetString("GibddLinkedJudicialDebtOpen", resourceCulture);
            }
        }
        
        public static string GibddLinkedJudicialDebtExist2 {
            get {
                return ResourceManager.GetString("GibddLinkedJudicialDebtExist2", resourceCulture);
            }
        }
        
        public static string JudicialDebt_CreateOrder {
            get {
                return ResourceManager.GetString("JudicialDebt_CreateOrder", resourceCulture);
            }
        }
        
        public static string JudicialDebt_GibddDetails {
            get {
                return ResourceManager.GetString("JudicialDebt_GibddDetails", resourceCulture);
            }
        }
        
        public static string JudicialDebt_GibddDetailsLink {
            get {
                return ResourceManager.GetString("JudicialDebt_GibddDetailsLink", resourceCulture);
            }
        }
        
        public static string JudicialDebt_GibddDoc {
            get {
                return ResourceManager.GetString("JudicialDebt_GibddDoc", resourceCulture);
            }
        }
        
        public static string JudicialDebt_FsspService_betaId {
            get {
                return ResourceManager.GetString("JudicialDebt_FsspService_betaId", resourceCulture);
            }
        }
        
        public static string PaymentOverdue {
            get {
                return ResourceManager.GetString("PaymentOverdue", resourceCulture);
            }
        }
        
        public static string JudicialDebt_CreateOrder_ios {
            get {
                return ResourceManager.GetString("JudicialDebt_CreateOrder_ios", resourceCulture);
            }
        }
        
        public static string JudicialDebt_GibddDetailsLink_ios {
            get {
                return ResourceManager.GetString("JudicialDebt_GibddDetailsLink_ios", resourceCulture);
            }
        }
        
        public static string JudicialDebt_PaymentInWork {
            get {
                return ResourceManager.GetString("JudicialDebt_PaymentInWork", resourceCulture);
            }
        }
        
        public static string JudicialDebt_PaymentInWorkText {
            get {
                return ResourceManager.GetString("JudicialDebt_PaymentInWorkText", resourceCulture);
            }
        }
        
        public static string JudicialDebt_PaymentPassed {
            get {
                return ResourceManager.GetString("JudicialDebt_PaymentPassed", resourceCulture);
            }
        }
        
        public static string JudicialDebt_PaymentPassedText {
            get {
                return ResourceManager.GetString("JudicialDebt_PaymentPassedText", resourceCulture);
            }
        }
        
        public static string JudicialDebt_NoFkData {
            get {
                return ResourceManager.GetString("JudicialDebt_NoFkData", resourceCulture);
            }
        }
        
        public static string JudicialDebt_GibddFineDescriptionFormat {
            get {
                return ResourceManager.GetString("JudicialDebt_GibddFineDescriptionFormat", resourceCulture);
            }
        }
        
        public static string JudicialDebt_GibddFineDescription {
            get {
                return ResourceManager.GetString("JudicialDebt_GibddFineDescription", resourceCulture);
            }
        }
        
        public static string JudicialDebt_GibddFineDescription_Droid {
            get {
                return ResourceManager.GetString("JudicialDebt_GibddFineDescription_Droid", resourceCulture);
            }
        }
        
        public static string OrderDetails_DutyPaid {
            get {
                return ResourceManager.GetString("OrderDetails_DutyPaid", resourceCulture);
            }
        }
        
        public static string Duty {
            get {
                return ResourceManager.GetString("Duty", resourceCulture);
            }
        }

        public static string Account {
            get {
                return ResourceManager.GetString("Account", resourceCulture);
            }
        }
        
        public static string WithDiscount {
            get {
                return ResourceManager.GetString("WithDiscount", resourceCulture);
            }
        }
        
        public static string WithoutDiscount {
            get {
                return ResourceManager.GetString("WithoutDiscount", resourceCulture);
            }
        }
        
        public static string InitialFee {
            get {
                return ResourceManager.GetString("InitialFee", resourceCulture);
            }
        }
        
        public static string SupportTelegram {
            get {
                return ResourceManager.GetString("SupportTelegram", resourceCulture);
            }
        }
        
        public static string SupportTelegramAccount {
            get {
                return ResourceManager.GetString("SupportTelegramAccount", resourceCulture);
            }
        }
        
        public static string Banner_Connnection_Quality_Header {
            get {
                return ResourceManager.GetString("Banner_Connnection_Quality_Header", resourceCulture);
            }
        }
        
        public static string Banner_Connnection_Quality_Text {
            get {
                return ResourceManager.GetString("Banner_Connnection_Quality_Text", resourceCulture);
            }
        }
        
        public static string PaymentDetails_ViolationDate {
            get {
                return ResourceManager.GetString("PaymentDetails_ViolationDate", resourceCulture);
            }
        }
        
        public static string PaymentDetails_ViolationPlace {
            get {
                return ResourceManager.GetString("PaymentDetails_ViolationPlace", resourceCulture);
            }
        }

        public static string PaymentDetails_ViolationSource {
            get {
                return ResourceManager.GetString("PaymentDetails_ViolationSource", resourceCulture);
            }
        }
        
        public static string PaymentDetails_VehicleModel {
            get {
                return ResourceManager.GetString("PaymentDetails_VehicleModel", resourceCulture);
            }
        }
        
        public static string PaymentDetails_OffenceDivision {
            get {
                return ResourceManager.GetString("PaymentDetails_OffenceDivision", resourceCulture);
            }
        }
        
        public static string PaymentDetails_ViolationInfo {
            get {
                return ResourceManager.GetString("PaymentDetails_ViolationInfo", resourceCulture);
            }
        }
        
        public static string PaymentDetails_JudicalInfo {
            get {
                return ResourceManager.GetString("PaymentDetails_JudicalInfo", resourceCulture);
            }
        }
        
        public static string PaymentDetails_JudicalOfficer {
            get {
                return ResourceManager.GetString("PaymentDetails_JudicalOfficer", resourceCulture);
            }
        }
        
        public static string PaymentDetails_JudicalAgency {
            get {
                return ResourceManager.GetString("PaymentDetails_JudicalAgency", resourceCulture);
            }
        }
        
        public static string PaymentDetails_JudicalDepartmentAdress {
            get {
                return ResourceManager.GetString("PaymentDetails_JudicalDepartmentAdress", resourceCulture);
            }
        }
        
        public static string PaymentDetails_JudicalDocument {
            get {
                return ResourceManager.GetString("PaymentDetails_JudicalDocument", resourceCulture);
            }
        }
        
        public static string WebFormService_PaymentFormat {
            get {
                return ResourceManager.GetString("WebFormService_PaymentFormat", resourceCulture);
            }
        }
        
        public static string Address_NoAddressFooter {
            get {
                return ResourceManager.GetString("Address_NoAddressFooter", resourceCulture);
            }
        }
        
        public static string ManualAddress_Region {
            get {
                return ResourceManager.GetString("ManualAddress_Region", resourceCulture);
            }
        }
        
        public static string ManualAddress_District {
            get {
                return ResourceManager.GetString("ManualAddress_District", resourceCulture);
            }
        }
        
        public static string ManualAddress_Locality {
            get {
                return ResourceManager.GetString("ManualAddress_Locality", resourceCulture);
            }
        }
        
        public static string ManualAddress_IntracityDistrict {
            get {
                return ResourceManager.GetString("ManualAddress_IntracityDistrict", resourceCulture);
            }
        }
        
        public static string ManualAddress_MoreTerritory {
            get {
                return ResourceManager.GetString("ManualAddress_MoreTerritory", resourceCulture);
            }
        }
        
        public static string ManualAddress_StreetOnMoreTerritory {
            get {
                return ResourceManager.GetString("ManualAddress_StreetOnMoreTerritory", resourceCulture);
            }
        }
        
        public static string ManualAddress_Apartment {
            get {
                return ResourceManager.GetString("ManualAddress_Apartment", resourceCulture);
            }
        }
        
        public static string ManualAddress_NotAtApartment {
            get {
                return ResourceManager.GetString("ManualAddress_NotAtApartment", resourceCulture);
            }
        }
        
        public static string ManualAddress_ManualTextInput {
            get {
                return ResourceManager.GetString("ManualAddress_ManualTextInput", resourceCulture);
            }
        }
        
        public static string ManualAddress_NotAtHome {
            get {
                return ResourceManager.GetString("ManualAddress_NotAtHome", resourceCulture);
            }
        }
        
        public static string ManualAddress_ManualTextInputDescription {
            get {
                return ResourceManager.GetString("ManualAddress_ManualTextInputDescription", resourceCulture);
            }
        }
        
        public static string RegAddressDelete {
            get {
                return ResourceManager.GetString("RegAddressDelete", resourceCulture);
            }
        }
        
        public static string LivingAddressDelete {
            get {
                return ResourceManager.GetString("LivingAddressDelete", resourceCulture);
            }
        }
        
        public static string DebtsFilterAll {
            get {
                return ResourceManager.GetString("DebtsFilterAll", resourceCulture);
            }
        }
        
        public static string PaymentDetails_Sts {
            get {
                return ResourceManager.GetString("PaymentDetails_Sts", resourceCulture);
            }
        }
        
        public static string Feed_BeforeDateFormat {
            get {
                return ResourceManager.GetString("Feed_BeforeDateFormat", resourceCulture);
            }
        }
        
        public static string Feed_ByRequestFromFormat {
            get {
                return ResourceManager.GetString("Feed_ByRequestFromFormat", resourceCulture);
            }
        }
        
        public static string Feed_ThirdPartyOrganization {
            get {
                return ResourceManager.GetString("Feed_ThirdPartyOrganization", resourceCulture);
            }
        }
        
        public static string OrderDetails_openDraft {
            get {
                return ResourceManager.GetString("OrderDetails_openDraft", resourceCulture);
            }
        }
        
        public static string OrderDetails_editOrder {
            get {
                return ResourceManager.GetString("OrderDetails_editOrder", resourceCulture);
            }
        }
        
        public static string Reject {
            get {
                return ResourceManager.GetString("Reject", resourceCulture);
            }
        }
        
        public static string ThirdPartyOrderRejection_TitleFormat {
            get {
                return ResourceManager.GetString("ThirdPartyOrderRejection_TitleFormat", resourceCulture);
            }
        }
        
        public static string ThirdPartyOrderRejection_CheckboxTextFormat {
            get {
                return ResourceManager.GetString("ThirdPartyOrderRejection_CheckboxTextFormat", resourceCulture);
            }
        }
        
        public static string ThirdPartyOrderRejection_InfoFormat {
            get {
                return ResourceManager.GetString("ThirdPartyOrderRejection_InfoFormat", resourceCulture);
            }
        }
        
        public static string ThirdPartyOrderRejection_InfoFormatDroid {
            get {
                return ResourceManager.GetString("ThirdPartyOrderRejection_InfoFormatDroid", resourceCulture);
            }
        }
        
        public static string ThirdPartyOrderRejection_PageTitle {
            get {
                return ResourceManager.GetString("ThirdPartyOrderRejection_PageTitle", resourceCulture);
            }
        }
        
        public static string DaData_NoRightOption {
            get {
                return ResourceManager.GetString("DaData_NoRightOption", resourceCulture);
            }
        }
        
        public static string DaData_SetAddressManual {
            get {
                return ResourceManager.GetString("DaData_SetAddressManual", resourceCulture);
            }
        }
        
        public static string DaData_FullAddressHint {
            get {
                return ResourceManager.GetString("DaData_FullAddressHint", resourceCulture);
            }
        }
        
        public static string DaData_ZipcodeTitle {
            get {
                return ResourceManager.GetString("DaData_ZipcodeTitle", resourceCulture);
            }
        }
        
        public static string DaData_WhyUneedZip {
            get {
                return ResourceManager.GetString("DaData_WhyUneedZip", resourceCulture);
            }
        }
        
        public static string PhoneShort {
            get {
                return ResourceManager.GetString("PhoneShort", resourceCulture);
            }
        }
        
        public static string AddressEdit_Hint_1 {
            get {
                return ResourceManager.GetString("AddressEdit_Hint_1", resourceCulture);
            }
        }
        
        public static string AddressEdit_Hint_2 {
            get {
                return ResourceManager.GetString("AddressEdit_Hint_2", resourceCulture);
            }
        }
        
        public static string AddressEdit_Hint_3 {
            get {
                return ResourceManager.GetString("AddressEdit_Hint_3", resourceCulture);
            }
        }
        
        public static string AddressEdit_Hint_4 {
            get {
                return ResourceManager.GetString("AddressEdit_Hint_4", resourceCulture);
            }
        }
        
        public static string AddressEdit_Hint_5 {
            get {
                return ResourceManager.GetString("AddressEdit_Hint_5", resourceCulture);
            }
        }
        
        public static string AddressEdit_Hint_6 {
            get {
                return ResourceManager.GetString("AddressEdit_Hint_6", resourceCulture);
            }
        }
        
        public static string AddressEdit_Hint_7 {
            get {
                return ResourceManager.GetString("AddressEdit_Hint_7", resourceCulture);
            }
        }
        
        public static string AddressEdit_NotAtApartment {
            get {
                return ResourceManager.GetString("AddressEdit_NotAtApartment", resourceCulture);
            }
        }
        
        public static string AddressEdit_EnterZipcode {
            get {
                return ResourceManager.GetString("AddressEdit_EnterZipcode", resourceCulture);
            }
        }
        
        public static string MailSettings_AdditionalAddresses {
            get {
                return ResourceManager.GetString("MailSettings_AdditionalAddresses", resourceCulture);
            }
        }
        
        public static string MailSettings_YourAddressesDescr {
            get {
                return ResourceManager.GetString("MailSettings_YourAddressesDescr", resourceCulture);
            }
        }
        
        public static string BillCreationDate {
            get {
                return ResourceManager.GetString("BillCreationDate", resourceCulture);
            }
        }
        
        public static string SupportMessageDetails_GiveFeedback {
            get {
                return ResourceManager.GetString("SupportMessageDetails_GiveFeedback", resourceCulture);
            }
        }
        
        public static string SupportFeedback_PageTitle {
            get {
                return ResourceManager.GetString("SupportFeedback_PageTitle", resourceCulture);
            }
        }
        
        public static string SupportFeedback_RateTitle {
            get {
                return ResourceManager.GetString("SupportFeedback_RateTitle", resourceCulture);
            }
        }
        
        public static string SupportFeedback_CommentTitle {
            get {
                return ResourceManager.GetString("SupportFeedback_CommentTitle", resourceCulture);
            }
        }
        
        public static string SupportFeedback_YourComment {
            get {
                return ResourceManager.GetString("SupportFeedback_YourComment", resourceCulture);
            }
        }
        
        public static string SupportMessageDetails_ShowFeedback {
            get {
                return ResourceManager.GetString("SupportMessageDetails_ShowFeedback", resourceCulture);
            }
        }
        
        public static string SupportMessageDetails_HideFeedback {
            get {
                return ResourceManager.GetString("SupportMessageDetails_HideFeedback", resourceCulture);
            }
        }
        
        public static string PayByUIN {
            get {
                return ResourceManager.GetString("PayByUIN", resourceCulture);
            }
        }
        
        public static string PayByUINTitle {
            get {
                return ResourceManager.GetString("PayByUINTitle", resourceCulture);
            }
        }
        
        public static string PayByUINDescription {
            get {
                return ResourceManager.GetString("PayByUINDescription", resourceCulture);
            }
        }
        
        public static string PayByUINNumber {
            get {
                return ResourceManager.GetString("PayByUINNumber", resourceCulture);
            }
        }
        
        public static string UINScanDocument {
            get {
                return ResourceManager.GetString("UINScanDocument", resourceCulture);
            }
        }
        
        public static string UINEnterDocumentNumber {
            get {
                return ResourceManager.GetString("UINEnterDocumentNumber", resourceCulture);
            }
        }
        
        public static string UINWriteToSupport {
            get {
                return ResourceManager.GetString("UINWriteToSupport", resourceCulture);
            }
        }
        
        public static string UINUnableToPayError {
            get {
                return ResourceManager.GetString("UINUnableToPayError", resourceCulture);
            }
        }
        
        public static string UINUnableToPayErrorDescription {
            get {
                return ResourceManager.GetString("UINUnableToPayErrorDescription", resourceCulture);
            }
        }
        
        public static string UINScanError {
            get {
                return ResourceManager.GetString("UINScanError", resourceCulture);
            }
        }
        
        public static string UINScanErrorDescription {
            get {
                return ResourceManager.GetString("UINScanErrorDescription", resourceCulture);
            }
        }
        
        public static string UINScanErrorDescriptionRepeat {
            get {
                return ResourceManager.GetString("UINScanErrorDescriptionRepeat", resourceCulture);
            }
        }
        
        public static string UINScanRepeat {
            get {
                return ResourceManager.GetString("UINScanRepeat", resourceCulture);
            }
        }
        
        public static string UINNoDebt {
            get {
                return ResourceManager.GetString("UINNoDebt", resourceCulture);
            }
        }
        
        public static string UINNoDebtDisclaimer {
            get {
                return ResourceManager.GetString("UINNoDebtDisclaimer", resourceCulture);
            }
        }
        
        public static string UINAbout {
            get {
                return ResourceManager.GetString("UINAbout", resourceCulture);
            }
        }
        
        public static string UINAboutTitle {
            get {
                return ResourceManager.GetString("UINAboutTitle", resourceCulture);
            }
        }
        
        public static string UINPayed {
            get {
                return ResourceManager.GetString("UINPayed", resourceCulture);
            }
        }
        
        public static string UINPayedDescription {
            get {
                return ResourceManager.GetString("UINPayedDescription", resourceCulture);
            }
        }
        
        public static string UINScannerDescription {
            get {
                return ResourceManager.GetString("UINScannerDescription", resourceCulture);
            }
        }
        
        public static string UINScannerTitle {
            get {
                return ResourceManager.GetString("UINScannerTitle", resourceCulture);
            }
        }
        
        public static string Repeat {
            get {
                return ResourceManager.GetString("Repeat", resourceCulture);
            }
        }
        
        public static string EnterManually {
            get {
                return ResourceManager.GetString("EnterManually", resourceCulture);
            }
        }

        public static string BillUIN {
            get {
                return ResourceManager.GetString("BillUIN", resourceCulture);
            }
        }

        public static string OrderDetailsHistory_ViaEmail {
            get {
                return ResourceManager.GetString("OrderDetailsHistory_ViaEmail", resourceCulture);
            }
        }
        
        public static string OrderDetailsHistory_ViaPush {
            get {
                return ResourceManager.GetString("OrderDetailsHistory_ViaPush", resourceCulture);
            }
        }
        
        public static string OrderDetailsHistory_ViaSms {
            get {
                return ResourceManager.GetString("OrderDetailsHistory_ViaSms", resourceCulture);
            }
        }
        
        public static string AppointmentDetails_CancelQuestion {
            get {
                return ResourceManager.GetString("AppointmentDetails_CancelQuestion", resourceCulture);
            }
        }
        
        public static string DaData_IndexNotConfirmedDesc {
            get {
                return ResourceManager.GetString("DaData_IndexNotConfirmedDesc", resourceCulture);
            }
        }
        
        public static string DaData_IndexConfirmedDesc {
            get {
                return ResourceManager.GetString("DaData_IndexConfirmedDesc", resourceCulture);
            }
        }
        
        public static string NormalizationConfirm_PageTitle {
            get {
                return ResourceManager.GetString("NormalizationConfirm_PageTitle", resourceCulture);
            }
        }
        
        public static string NormalizationConfirm_CantSaveInputedAddress {
            get {
                return ResourceManager.GetString("NormalizationConfirm_CantSaveInputedAddress", resourceCulture);
            }
        }
        
        public static string SaveOrSendСheck {
            get {
                return ResourceManager.GetString("SaveOrSendСheck", resourceCulture);
            }
        }
        
        public static string NormalizationConfirm_NoAddressFound {
            get {
                return ResourceManager.GetString("NormalizationConfirm_NoAddressFound", resourceCulture);
            }
        }
        
        public static string NormalizationConfirm_MayBeYouMean {
            get {
                return ResourceManager.GetString("NormalizationConfirm_MayBeYouMean", resourceCulture);
            }
        }
        
        public static string NormalizationConfirm_WantToSaveAddress {
            get {
                return ResourceManager.GetString("NormalizationConfirm_WantToSaveAddress", resourceCulture);
            }
        }
        
        public static string NormalizationConfirm_YesSaveAddress {
            get {
                return ResourceManager.GetString("NormalizationConfirm_YesSaveAddress", resourceCulture);
            }
        }
        
        public static string NormalizationConfirm_YesSaveAddress_Android {
            get {
                return ResourceManager.GetString("NormalizationConfirm_YesSaveAddress_Android", resourceCulture);
            }
        }

        public static string SurveyTitleText {
            get {
                return ResourceManager.GetString("SurveyTitleText", resourceCulture);
            }
        }

        public static string SurveyDepartment {
            get {
                return ResourceManager.GetString("SurveyDepartment", resourceCulture);
            }
        }

        public static string SurveyService {
            get {
                return ResourceManager.GetString("SurveyService", resourceCulture);
            }
        }

        public static string SurveyProcedure {
            get {
                return ResourceManager.GetString("SurveyProcedure", resourceCulture);
            }
        }

        public static string SurveyServiceDate {
            get {
                return ResourceManager.GetString("SurveyServiceDate", resourceCulture);
            }
        }
        
        public static string SurveyButtonTitle {
            get {
                return ResourceManager.GetString("SurveyButtonTitle", resourceCulture);
            }
        }
    }
}
