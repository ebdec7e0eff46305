namespace SolnoLor.Common {
    using System;
    using System.Reflection;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class StringResources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SolnoLor.Common.StringResources", typeof(StringResources).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        public static string AboutApp {
            get {
                return ResourceManager.GetString("AboutApp", resourceCulture);
            }
        }
        public static string AboutServices {
            get {
                return ResourceManager.GetString("AboutServices", resourceCulture);
            }
        }
        public static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        public static string AlreadyHaveAccount {
            get {
                return ResourceManager.GetString("AlreadyHaveAccount", resourceCulture);
            }
        }
        public static string AlreadyHaveAccountSpanHtml {
            get {
                return ResourceManager.GetString("AlreadyHaveAccountSpanHtml", resourceCulture);
            }
        }
        public static string Authentication {
            get {
                return ResourceManager.GetString("Authentication", resourceCulture);
            }
        }
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        public static string Continue {
            get {
                return ResourceManager.GetString("Continue", resourceCulture);
            }
        }
        public static string DoneRegistration {
            get {
                return ResourceManager.GetString("DoneRegistration", resourceCulture);
            }
        }
        public static string FIO {
            get {
                return ResourceManager.GetString("FIO", resourceCulture);
            }
        }
        public static string EmailHint {
            get {
                return ResourceManager.GetString("EmailHint", resourceCulture);
            }
        }
        public static string Enter {
            get {
                return ResourceManager.GetString("Enter", resourceCulture);
            }
        }
        public static string EnterPincode {
            get {
                return ResourceManager.GetString("EnterPincode", resourceCulture);
            }
        }
        public static string EnterUserPincode {
            get {
                return ResourceManager.GetString("EnterUserPincode", resourceCulture);
            }
        }
        public static string EnterUserPincode2 {
            get {
                return ResourceManager.GetString("EnterUserPincode2", resourceCulture);
            }
        }
        public static string Feed {
            get {
                return ResourceManager.GetString("Feed", resourceCulture);
            }
        }
        public static string FindService {
            get {
                return ResourceManager.GetString("FindService", resourceCulture);
            }
        }
        public static string FirstName {
            get {
                return ResourceManager.GetString("FirstName", resourceCulture);
            }
        }
        public static string FirstNameHint {
            get {
                return ResourceManager.GetString("FirstNameHint", resourceCulture);
            }
        }
        public static string Gosuslugi {
            get {
                return ResourceManager.GetString("Gosuslugi", resourceCulture);
            }
        }
        public static string GosuslugiDescription {
            get {
                return ResourceManager.GetString("GosuslugiDescription", resourceCulture);
            }
        }
        public static string GovMail {
            get {
                return ResourceManager.GetString("GovMail", resourceCulture);
            }
        }
        public static string IfUInRussia {
            get {
                return ResourceManager.GetString("IfUInRussia", resourceCulture);
            }
        }
        public static string IfUNotInRussia {
            get {
                return ResourceManager.GetString("IfUNotInRussia", resourceCulture);
            }
        }
        public static string Informers {
            get {
                return ResourceManager.GetString("Informers", resourceCulture);
            }
        }
        public static string InitAuthUrl {
            get {
                return ResourceManager.GetString("InitAuthUrl", resourceCulture);
            }
        }
        public static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }
        public static string LastNameHint {
            get {
                return ResourceManager.GetString("LastNameHint", resourceCulture);
            }
        }
        public static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        public static string LoginInApp {
            get {
                return ResourceManager.GetString("LoginInApp", resourceCulture);
            }
        }
        public static string LoginName {
            get {
                return ResourceManager.GetString("LoginName", resourceCulture);
            }
        }
        public static string MapGosuslugi {
            get {
                return ResourceManager.GetString("MapGosuslugi", resourceCulture);
            }
        }
        public static string LoginType {
            get {
                return ResourceManager.GetString("LoginType", resourceCulture);
            }
        }
        public static string MapObjects {
            get {
                return ResourceManager.GetString("MapObjects", resourceCulture);
            }
        }
        public static string Menu {
            get {
                return ResourceManager.GetString("Menu", resourceCulture);
            }
        }
        public static string More {
            get {
                return ResourceManager.GetString("More", resourceCulture);
            }
        }
        public static string NewServices {
            get {
                return ResourceManager.GetString("NewServices", resourceCulture);
            }
        }
        public static string NoAccountYet {
            get {
                return ResourceManager.GetString("NoAccountYet", resourceCulture);
            }
        }
        public static string Notifications {
            get {
                return ResourceManager.GetString("Notifications", resourceCulture);
            }
        }
        public static string NotValidCode {
            get {
                return ResourceManager.GetString("NotValidCode", resourceCulture);
            }
        }
        public static string OnMap {
            get {
                return ResourceManager.GetString("OnMap", resourceCulture);
            }
        }
        public static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        public static string OrWrite {
            get {
                return ResourceManager.GetString("OrWrite", resourceCulture);
            }
        }
        public static string OtherCountrySupportPhone {
            get {
                return ResourceManager.GetString("OtherCountrySupportPhone", resourceCulture);
            }
        }
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        public static string PaysAndBills {
            get {
                return ResourceManager.GetString("PaysAndBills", resourceCulture);
            }
        }
        public static string PersonalData {
            get {
                return ResourceManager.GetString("PersonalData", resourceCulture);
            }
        }
        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        public static string PhoneHint {
            get {
                return ResourceManager.GetString("PhoneHint", resourceCulture);
            }
        }
        public static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        public static string PincodeCooldown {
            get {
                return ResourceManager.GetString("PincodeCooldown", resourceCulture);
            }
        }
        public static string PincodeSended {
            get {
                return ResourceManager.GetString("PincodeSended", resourceCulture);
            }
        }
        public static string PleaseEnterUserPincode {
            get {
                return ResourceManager.GetString("PleaseEnterUserPincode", resourceCulture);
            }
        }
        public static string PleaseEnterUserPincode2 {
            get {
                return ResourceManager.GetString("PleaseEnterUserPincode2", resourceCulture);
            }
        }
        public static string PleaseEnterUserPincodeWrong {
            get {
                return ResourceManager.GetString("PleaseEnterUserPincodeWrong", resourceCulture);
            }
        }
        public static string PleaseEnterUserPincode3 {
            get {
                return ResourceManager.GetString("PleaseEnterUserPincode3", resourceCulture);
            }
        }
        public static string PleaseRegister {
            get {
                return ResourceManager.GetString("PleaseRegister", resourceCulture);
            }
        }
        public static string Popular {
            get {
                return ResourceManager.GetString("Popular", resourceCulture);
            }
        }
        public static string PrivateTerms {
            get {
                return ResourceManager.GetString("PrivateTerms", resourceCulture);
            }
        }
        public static string PrivateTermsSpanHtml {
            get {
                return ResourceManager.GetString("PrivateTermsSpanHtml", resourceCulture);
            }
        }
        public static string Profile {
            get {
                return ResourceManager.GetString("Profile", resourceCulture);
            }
        }
        public static string PushOptions {
            get {
                return ResourceManager.GetString("PushOptions", resourceCulture);
            }
        }
        public static string PushOptions_PageTitle {
            get {
                return ResourceManager.GetString("PushOptions_PageTitle", resourceCulture);
            }
        }
        public static string PermissionsOptions {
            get {
                return ResourceManager.GetString("PermissionsOptions", resourceCulture);
            }
        }
        public static string DescriptionAboutPhoneNumberOrEmail {
            get {
                return ResourceManager.GetString("DescriptionAboutPhoneNumberOrEmail", resourceCulture);
            }
        }
        public static string RefMaterials {
            get {
                return ResourceManager.GetString("RefMaterials", resourceCulture);
            }
        }
        public static string Register {
            get {
                return ResourceManager.GetString("Register", resourceCulture);
            }
        }
        public static string RegisterReasons {
            get {
                return ResourceManager.GetString("RegisterReasons", resourceCulture);
            }
        }
        public static string Requests {
            get {
                return ResourceManager.GetString("Requests", resourceCulture);
            }
        }
        public static string ResendPincode {
            get {
                return ResourceManager.GetString("ResendPincode", resourceCulture);
            }
        }
        public static string RussiaShortSupportPhone {
            get {
                return ResourceManager.GetString("RussiaShortSupportPhone", resourceCulture);
            }
        }
        public static string RussiaSupportPhone {
            get {
                return ResourceManager.GetString("RussiaSupportPhone", resourceCulture);
            }
        }
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        public static string Services {
            get {
                return ResourceManager.GetString("Services", resourceCulture);
            }
        }
        public static string ServicesInfo {
            get {
                return ResourceManager.GetString("ServicesInfo", resourceCulture);
            }
        }
        public static string Snils {
            get {
                return ResourceManager.GetString("Snils", resourceCulture);
            }
        }
        public static string SnilsHint {
            get {
                return ResourceManager.GetString("SnilsHint", resourceCulture);
            }
        }
        public static string Support {
            get {
                return ResourceManager.GetString("Support", resourceCulture);
            }
        }
        public static string SupportEmail {
            get {
                return ResourceManager.GetString("SupportEmail", resourceCulture);
            }
        }
        public static string SupportWeb {
            get {
                return ResourceManager.GetString("SupportWeb", resourceCulture);
            }
        }
        public static string SupportPortal {
            get {
                return ResourceManager.GetString("SupportPortal", resourceCulture);
            }
        }
        public static string SupportMessageSubject {
            get {
                return ResourceManager.GetString("SupportMessageSubject", resourceCulture);
            }
        }
        public static string Support_ChoiceSubject {
            get {
                return ResourceManager.GetString("Support_ChoiceSubject", resourceCulture);
            }
        }
        public static string Support_Subject {
            get {
                return ResourceManager.GetString("Support_Subject", resourceCulture);
            }
        }
        public static string Support_Payments {
            get {
                return ResourceManager.GetString("Support_Payments", resourceCulture);
            }
        }
        public static string Support_Service {
            get {
                return ResourceManager.GetString("Support_Service", resourceCulture);
            }
        }
        public static string TearmsPrefixWp {
            get {
                return ResourceManager.GetString("TearmsPrefixWp", resourceCulture);
            }
        }
        public static string TermsPrefix {
            get {
                return ResourceManager.GetString("TermsPrefix", resourceCulture);
            }
        }
        public static string UsageTerms {
            get {
                return ResourceManager.GetString("UsageTerms", resourceCulture);
            }
        }
        public static string UsageTermsSpanHtml {
            get {
                return ResourceManager.GetString("UsageTermsSpanHtml", resourceCulture);
            }
        }
        public static string UsePincodeToCompleteLogin {
            get {
                return ResourceManager.GetString("UsePincodeToCompleteLogin", resourceCulture);
            }
        }
        public static string UserPincodeSetReason {
            get {
                return ResourceManager.GetString("UserPincodeSetReason", resourceCulture);
            }
        }
        public static string SnilsUnchanged {
            get {
                return ResourceManager.GetString("SnilsUnchanged", resourceCulture);
            }
        }
        public static string EditPersonalData {
            get {
                return ResourceManager.GetString("EditPersonalData", resourceCulture);
            }
        }
        public static string EditOrder {
            get {
                return ResourceManager.GetString("EditOrder", resourceCulture);
            }
        }
        public static string MyEvents {
            get {
                return ResourceManager.GetString("MyEvents", resourceCulture);
            }
        }
        public static string Pays {
            get {
                return ResourceManager.GetString("Pays", resourceCulture);
            }
        }
        public static string History {
            get {
                return ResourceManager.GetString("History", resourceCulture);
            }
        }
        public static string Categories {
            get {
                return ResourceManager.GetString("Categories", resourceCulture);
            }
        }
        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        public static string UserInfo {
            get {
                return ResourceManager.GetString("UserInfo", resourceCulture);
            }
        }
        public static string Skip {
            get {
                return ResourceManager.GetString("Skip", resourceCulture);
            }
        }
        public static string Option {
            get {
                return ResourceManager.GetString("Option", resourceCulture);
            }
        }
        public static string PaysStatusPushOption {
            get {
                return ResourceManager.GetString("PaysStatusPushOption", resourceCulture);
            }
        }
        public static string PushTime {
            get {
                return ResourceManager.GetString("PushTime", resourceCulture);
            }
        }
        public static string PushTypes {
            get {
                return ResourceManager.GetString("PushTypes", resourceCulture);
            }
        }
        public static string RequestPayCompletePushOption {
            get {
                return ResourceManager.GetString("RequestPayCompletePushOption", resourceCulture);
            }
        }
        public static string RequestStatusPushOption {
            get {
                return ResourceManager.GetString("RequestStatusPushOption", resourceCulture);
            }
        }
        public static string SendPush {
            get {
                return ResourceManager.GetString("SendPush", resourceCulture);
            }
        }
        public static string SertificateOverduePushOption {
            get {
                return ResourceManager.GetString("SertificateOverduePushOption", resourceCulture);
            }
        }
        public static string TimeZone {
            get {
                return ResourceManager.GetString("TimeZone", resourceCulture);
            }
        }
        public static string Logout {
            get {
                return ResourceManager.GetString("Logout", resourceCulture);
            }
        }
        public static string PrivateData {
            get {
                return ResourceManager.GetString("PrivateData", resourceCulture);
            }
        }
        public static string PrivateDataBirthDate {
            get {
                return ResourceManager.GetString("PrivateDataBirthDate", resourceCulture);
            }
        }
        public static string PrivateDataCards {
            get {
                return ResourceManager.GetString("PrivateDataCards", resourceCulture);
            }
        }
        public static string PrivateDataContact {
            get {
                return ResourceManager.GetString("PrivateDataContact", resourceCulture);
            }
        }
        public static string PrivateDataDocuments {
            get {
                return ResourceManager.GetString("PrivateDataDocuments", resourceCulture);
            }
        }
        public static string PrivateDataDriverLicense {
            get {
                return ResourceManager.GetString("PrivateDataDriverLicense", resourceCulture);
            }
        }
        public static string PrivateDataRights {
            get {
                return ResourceManager.GetString("PrivateDataRights", resourceCulture);
            }
        }
        public static string PrivateDataEmail {
            get {
                return ResourceManager.GetString("PrivateDataEmail", resourceCulture);
            }
        }
        public static string PrivateDataFirstName {
            get {
                return ResourceManager.GetString("PrivateDataFirstName", resourceCulture);
            }
        }
        public static string PrivateDataHomePhone {
            get {
                return ResourceManager.GetString("PrivateDataHomePhone", resourceCulture);
            }
        }
        public static string PrivateDataInn {
            get {
                return ResourceManager.GetString("PrivateDataInn", resourceCulture);
            }
        }
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        public static string PrivateDataLastName {
            get {
                return ResourceManager.GetString("PrivateDataLastName", resourceCulture);
            }
        }
        public static string PrivateDataLinkedCards {
            get {
                return ResourceManager.GetString("PrivateDataLinkedCards", resourceCulture);
            }
        }
        public static string PrivateDataMain {
            get {
                return ResourceManager.GetString("PrivateDataMain", resourceCulture);
            }
        }
        public static string PrivateDataMainDoc {
            get {
                return ResourceManager.GetString("PrivateDataMainDoc", resourceCulture);
            }
        }
        public static string PrivateDataMobilePhone {
            get {
                return ResourceManager.GetString("PrivateDataMobilePhone", resourceCulture);
            }
        }
        public static string PrivateDataNoTransportsYet {
            get {
                return ResourceManager.GetString("PrivateDataNoTransportsYet", resourceCulture);
            }
        }
        public static string PrivateDataPatronymic {
            get {
                return ResourceManager.GetString("PrivateDataPatronymic", resourceCulture);
            }
        }
        public static string PrivateDataRegisterAddress {
            get {
                return ResourceManager.GetString("PrivateDataRegisterAddress", resourceCulture);
            }
        }
        public static string PrivateDataResidenceAddress {
            get {
                return ResourceManager.GetString("PrivateDataResidenceAddress", resourceCulture);
            }
        }
        public static string PrivateDataSnils {
            get {
                return ResourceManager.GetString("PrivateDataSnils", resourceCulture);
            }
        }
        public static string PrivateDataTransport {
            get {
                return ResourceManager.GetString("PrivateDataTransport", resourceCulture);
            }
        }
        public static string PrivatePayerCode {
            get {
                return ResourceManager.GetString("PrivatePayerCode", resourceCulture);
            }
        }
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        public static string PrivateDataAttachedCards {
            get {
                return ResourceManager.GetString("PrivateDataAttachedCards", resourceCulture);
            }
        }
        public static string PrivateDataNoCardsAttached {
            get {
                return ResourceManager.GetString("PrivateDataNoCardsAttached", resourceCulture);
            }
        }
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        public static string Yesterday {
            get {
                return ResourceManager.GetString("Yesterday", resourceCulture);
            }
        }
        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        public static string Closed {
            get {
                return ResourceManager.GetString("Closed", resourceCulture);
            }
        }
        public static string InWork {
            get {
                return ResourceManager.GetString("InWork", resourceCulture);
            }
        }
        public static string Received {
            get {
                return ResourceManager.GetString("Received", resourceCulture);
            }
        }
        public static string Sended {
            get {
                return ResourceManager.GetString("Sended", resourceCulture);
            }
        }
        public static string FeedOptions {
            get {
                return ResourceManager.GetString("FeedOptions", resourceCulture);
            }
        }
        public static string ChangeStatusOfPayments {
            get {
                return ResourceManager.GetString("ChangeStatusOfPayments", resourceCulture);
            }
        }
        public static string ChangeStatusOfRequest {
            get {
                return ResourceManager.GetString("ChangeStatusOfRequest", resourceCulture);
            }
        }
        public static string GovPost {
            get {
                return ResourceManager.GetString("GovPost", resourceCulture);
            }
        }
        public static string LawDebts {
            get {
                return ResourceManager.GetString("LawDebts", resourceCulture);
            }
        }
        public static string PostLicenseExpires {
            get {
                return ResourceManager.GetString("PostLicenseExpires", resourceCulture);
            }
        }
        public static string ReceiveProfit {
            get {
                return ResourceManager.GetString("ReceiveProfit", resourceCulture);
            }
        }
        public static string TaxDebts {
            get {
                return ResourceManager.GetString("TaxDebts", resourceCulture);
            }
        }
        public static string Tomorrow {
            get {
                return ResourceManager.GetString("Tomorrow", resourceCulture);
            }
        }
        public static string Approved {
            get {
                return ResourceManager.GetString("Approved", resourceCulture);
            }
        }
        public static string Coming {
            get {
                return ResourceManager.GetString("Coming", resourceCulture);
            }
        }
        public static string Declined {
            get {
                return ResourceManager.GetString("Declined", resourceCulture);
            }
        }
        public static string Events {
            get {
                return ResourceManager.GetString("Events", resourceCulture);
            }
        }
        public static string Past {
            get {
                return ResourceManager.GetString("Past", resourceCulture);
            }
        }
        public static string Today {
            get {
                return ResourceManager.GetString("Today", resourceCulture);
            }
        }
        public static string Accept {
            get {
                return ResourceManager.GetString("Accept", resourceCulture);
            }
        }
        public static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        public static string PrivateDataContactInf {
            get {
                return ResourceManager.GetString("PrivateDataContactInf", resourceCulture);
            }
        }
        public static string PrivateDataDocAndBills {
            get {
                return ResourceManager.GetString("PrivateDataDocAndBills", resourceCulture);
            }
        }
        public static string PrivateDataMainInf {
            get {
                return ResourceManager.GetString("PrivateDataMainInf", resourceCulture);
            }
        }
        public static string PrivateDataTransportVehicles {
            get {
                return ResourceManager.GetString("PrivateDataTransportVehicles", resourceCulture);
            }
        }
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        public static string Gender {
            get {
                return ResourceManager.GetString("Gender", resourceCulture);
            }
        }
        public static string InfoLabelGender {
            get {
                return ResourceManager.GetString("InfoLabelGender", resourceCulture);
            }
        }
        public static string InfoLabelIssuedBy {
            get {
                return ResourceManager.GetString("InfoLabelIssuedBy", resourceCulture);
            }
        }
        public static string InfoLabelForeign {
            get {
                return ResourceManager.GetString("InfoLabelForeign", resourceCulture);
            }
        }
        public static string Infomat {
            get {
                return ResourceManager.GetString("Infomat", resourceCulture);
            }
        }
        public static string Authority {
            get {
                return ResourceManager.GetString("Authority", resourceCulture);
            }
        }
        public static string ServiceCenter {
            get {
                return ResourceManager.GetString("ServiceCenter", resourceCulture);
            }
        }
        public static string EmailEn {
            get {
                return ResourceManager.GetString("EmailEn", resourceCulture);
            }
        }
        public static string noResultsSearch {
            get {
                return ResourceManager.GetString("noResultsSearch", resourceCulture);
            }
        }
        public static string EmailEnLower {
            get {
                return ResourceManager.GetString("EmailEnLower", resourceCulture);
            }
        }
        public static string PushEn {
            get {
                return ResourceManager.GetString("PushEn", resourceCulture);
            }
        }
        public static string SMS {
            get {
                return ResourceManager.GetString("SMS", resourceCulture);
            }
        }
        public static string DigitalServices {
            get {
                return ResourceManager.GetString("DigitalServices", resourceCulture);
            }
        }
        public static string NoDigitalServices {
            get {
                return ResourceManager.GetString("NoDigitalServices", resourceCulture);
            }
        }
        public static string Additionally {
            get {
                return ResourceManager.GetString("Additionally", resourceCulture);
            }
        }
        public static string NotDefined {
            get {
                return ResourceManager.GetString("NotDefined", resourceCulture);
            }
        }
        public static string NotDefined_male {
            get {
                return ResourceManager.GetString("NotDefined_male", resourceCulture);
            }
        }
        public static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        public static string ElectionTitle {
            get {
                return ResourceManager.GetString("ElectionTitle", resourceCulture);
            }
        }
        public static string ElectionText {
            get {
                return ResourceManager.GetString("ElectionText", resourceCulture);
            }
        }
        public static string ChooseTypeServiceProvision {
            get {
                return ResourceManager.GetString("ChooseTypeServiceProvision", resourceCulture);
            }
        }
        public static string DeclinedEvents {
            get {
                return ResourceManager.GetString("DeclinedEvents", resourceCulture);
            }
        }
        public static string FullServiceInformation {
            get {
                return ResourceManager.GetString("FullServiceInformation", resourceCulture);
            }
        }
        public static string Actions {
            get {
                return ResourceManager.GetString("Actions", resourceCulture);
            }
        }
        public static string ServiceProvidedBy {
            get {
                return ResourceManager.GetString("ServiceProvidedBy", resourceCulture);
            }
        }
        public static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }
        public static string WhatYourNextSteps {
            get {
                return ResourceManager.GetString("WhatYourNextSteps", resourceCulture);
            }
        }
        public static string HideHistoryEvents {
            get {
                return ResourceManager.GetString("HideHistoryEvents", resourceCulture);
            }
        }
        public static string ShowHistoryEvents {
            get {
                return ResourceManager.GetString("ShowHistoryEvents", resourceCulture);
            }
        }
        public static string Cabinet {
            get {
                return ResourceManager.GetString("Cabinet", resourceCulture);
            }
        }
        public static string DateAndTimeOfEvent {
            get {
                return ResourceManager.GetString("DateAndTimeOfEvent", resourceCulture);
            }
        }
        public static string Department {
            get {
                return ResourceManager.GetString("Department", resourceCulture);
            }
        }
        public static string Department2 {
            get {
                return ResourceManager.GetString("Department2", resourceCulture);
            }
        }
        public static string EventByTheme {
            get {
                return ResourceManager.GetString("EventByTheme", resourceCulture);
            }
        }
        public static string Master {
            get {
                return ResourceManager.GetString("Master", resourceCulture);
            }
        }
        public static string ServiceProvider {
            get {
                return ResourceManager.GetString("ServiceProvider", resourceCulture);
            }
        }
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        public static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        public static string InProgress {
            get {
                return ResourceManager.GetString("InProgress", resourceCulture);
            }
        }
        public static string NetworkError {
            get {
                return ResourceManager.GetString("NetworkError", resourceCulture);
            }
        }
        public static string ServicesSituations {
            get {
                return ResourceManager.GetString("ServicesSituations", resourceCulture);
            }
        }
        public static string SimilarServices {
            get {
                return ResourceManager.GetString("SimilarServices", resourceCulture);
            }
        }
        public static string YourNextStep {
            get {
                return ResourceManager.GetString("YourNextStep", resourceCulture);
            }
        }
        public static string LiveSituations {
            get {
                return ResourceManager.GetString("LiveSituations", resourceCulture);
            }
        }
        public static string GetService {
            get {
                return ResourceManager.GetString("GetService", resourceCulture);
            }
        }
        public static string NextStep {
            get {
                return ResourceManager.GetString("NextStep", resourceCulture);
            }
        }
        public static string PreviousStep {
            get {
                return ResourceManager.GetString("PreviousStep", resourceCulture);
            }
        }
        public static string EmptyFieldErrorMessage {
            get {
                return ResourceManager.GetString("EmptyFieldErrorMessage", resourceCulture);
            }
        }
        public static string RadioItemNotSelectedLabel {
            get {
                return ResourceManager.GetString("RadioItemNotSelectedLabel", resourceCulture);
            }
        }
        public static string MakeSelection {
            get {
                return ResourceManager.GetString("MakeSelection", resourceCulture);
            }
        }
        public static string Service {
            get {
                return ResourceManager.GetString("Service", resourceCulture);
            }
        }
        public static string NotFilled {
            get {
                return ResourceManager.GetString("NotFilled", resourceCulture);
            }
        }
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        public static string ToCancel {
            get {
                return ResourceManager.GetString("ToCancel", resourceCulture);
            }
        }
        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        public static string LoadPhoto {
            get {
                return ResourceManager.GetString("LoadPhoto", resourceCulture);
            }
        }
        public static string TakeNewPhoto {
            get {
                return ResourceManager.GetString("TakeNewPhoto", resourceCulture);
            }
        }
        public static string Caution {
            get {
                return ResourceManager.GetString("Caution", resourceCulture);
            }
        }
        public static string CheckFieldIsValid {
            get {
                return ResourceManager.GetString("CheckFieldIsValid", resourceCulture);
            }
        }
        public static string ReplacePhoto {
            get {
                return ResourceManager.GetString("ReplacePhoto", resourceCulture);
            }
        }
        public static string HaveDraft {
            get {
                return ResourceManager.GetString("HaveDraft", resourceCulture);
            }
        }
        public static string HaveDraftDialog {
            get {
                return ResourceManager.GetString("HaveDraftDialog", resourceCulture);
            }
        }
        public static string NewOrder {
            get {
                return ResourceManager.GetString("NewOrder", resourceCulture);
            }
        }
        public static string InProcess {
            get {
                return ResourceManager.GetString("InProcess", resourceCulture);
            }
        }
        public static string Drafts {
            get {
                return ResourceManager.GetString("Drafts", resourceCulture);
            }
        }
        public static string Draft {
            get {
                return ResourceManager.GetString("Draft", resourceCulture);
            }
        }
        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        public static string Filters {
            get {
                return ResourceManager.GetString("Filters", resourceCulture);
            }
        }
        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }
        public static string ShowOrderHistory {
            get {
                return ResourceManager.GetString("ShowOrderHistory", resourceCulture);
            }
        }
        public static string ShowActionsOrder {
            get {
                return ResourceManager.GetString("ShowActionsOrder", resourceCulture);
            }
        }
        public static string Messages {
            get {
                return ResourceManager.GetString("Messages", resourceCulture);
            }
        }
        public static string DoAnswer {
            get {
                return ResourceManager.GetString("DoAnswer", resourceCulture);
            }
        }
        public static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }
        public static string ShowMore {
            get {
                return ResourceManager.GetString("ShowMore", resourceCulture);
            }
        }
        public static string Hide {
            get {
                return ResourceManager.GetString("Hide", resourceCulture);
            }
        }
        public static string Invoices {
            get {
                return ResourceManager.GetString("Invoices", resourceCulture);
            }
        }
        public static string Share {
            get {
                return ResourceManager.GetString("Share", resourceCulture);
            }
        }
        public static string Rate {
            get {
                return ResourceManager.GetString("Rate", resourceCulture);
            }
        }
        public static string HideAllOrderStatuses {
            get {
                return ResourceManager.GetString("HideAllOrderStatuses", resourceCulture);
            }
        }
        public static string ShowAllOrderStatuses {
            get {
                return ResourceManager.GetString("ShowAllOrderStatuses", resourceCulture);
            }
        }
        public static string Bills {
            get {
                return ResourceManager.GetString("Bills", resourceCulture);
            }
        }
    }
}
