namespace SolnoLor.Common {
    public partial class StringResources {
        
        public static string LinkSocialAccountFooter {
            get {
                return ResourceManager.GetString("LinkSocialAccountFooter", resourceCulture);
            }
        }
        
        public static string GetNotificationsWithSocial {
            get {
                return ResourceManager.GetString("GetNotificationsWithSocial", resourceCulture);
            }
        }
        
        public static string VKontakte {
            get {
                return ResourceManager.GetString("VKontakte", resourceCulture);
            }
        }
        
        public static string Odnoklassniki {
            get {
                return ResourceManager.GetString("Odnoklassniki", resourceCulture);
            }
        }
        
        public static string Viber {
            get {
                return ResourceManager.GetString("Viber", resourceCulture);
            }
        }
        
        public static string ReceiveNotifications {
            get {
                return ResourceManager.GetString("ReceiveNotifications", resourceCulture);
            }
        }
        
        public static string CodeExpired {
            get {
                return ResourceManager.GetString("CodeExpired", resourceCulture);
            }
        }
        
        public static string CopyCode {
            get {
                return ResourceManager.GetString("CopyCode", resourceCulture);
            }
        }
        
        public static string SendVkCode {
            get {
                return ResourceManager.GetString("SendVkCode", resourceCulture);
            }
        }
        
        public static string SendOkCode {
            get {
                return ResourceManager.GetString("SendOkCode", resourceCulture);
            }
        }
        
        public static string SendViberCode {
            get {
                return ResourceManager.GetString("SendViberCode", resourceCulture);
            }
        }
        
        public static string Revoke {
            get {
                return ResourceManager.GetString("Revoke", resourceCulture);
            }
        }
        
        public static string ShowNewCode {
            get {
                return ResourceManager.GetString("ShowNewCode", resourceCulture);
            }
        }
        
        public static string DiscardLinkHeader {
            get {
                return ResourceManager.GetString("DiscardLinkHeader", resourceCulture);
            }
        }
        
        public static string DiscardLinkBody {
            get {
                return ResourceManager.GetString("DiscardLinkBody", resourceCulture);
            }
        }
        
        public static string SocialAdd {
            get {
                return ResourceManager.GetString("SocialAdd", resourceCulture);
            }
        }
        
        public static string SocialApprove {
            get {
                return ResourceManager.GetString("SocialApprove", resourceCulture);
            }
        }
        
        public static string CodeCopied {
            get {
                return ResourceManager.GetString("CodeCopied", resourceCulture);
            }
        }
        
        public static string SocialCountDownText {
            get {
                return ResourceManager.GetString("SocialCountDownText", resourceCulture);
            }
        }
        
        public static string Search_SearchInGosuslugi {
            get {
                return ResourceManager.GetString("Search_SearchInGosuslugi", resourceCulture);
            }
        }
        
        public static string Search_SearchInFaq {
            get {
                return ResourceManager.GetString("Search_SearchInFaq", resourceCulture);
            }
        }
        
        public static string Search_EmptyQuery {
            get {
                return ResourceManager.GetString("Search_EmptyQuery", resourceCulture);
            }
        }
        
        public static string Search_NoResults {
            get {
                return ResourceManager.GetString("Search_NoResults", resourceCulture);
            }
        }
        
        public static string Search_PreviousSearchText {
            get {
                return ResourceManager.GetString("Search_PreviousSearchText", resourceCulture);
            }
        }
        
        public static string Search_CorrectionApplied {
            get {
                return ResourceManager.GetString("Search_CorrectionApplied", resourceCulture);
            }
        }
        
        public static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        public static string Search_SearchSettings {
            get {
                return ResourceManager.GetString("Search_SearchSettings", resourceCulture);
            }
        }
        
        public static string Search_HaventFound {
            get {
                return ResourceManager.GetString("Search_HaventFound", resourceCulture);
            }
        }
        
        public static string Search_LeaveFeedback {
            get {
                return ResourceManager.GetString("Search_LeaveFeedback", resourceCulture);
            }
        }
        
        public static string Search_ThanksForFeedback {
            get {
                return ResourceManager.GetString("Search_ThanksForFeedback", resourceCulture);
            }
        }
        
        public static string SearchFeedbackDialog_Title {
            get {
                return ResourceManager.GetString("SearchFeedbackDialog_Title", resourceCulture);
            }
        }
        
        public static string SearchFeedbackDialog_Placeholder {
            get {
                return ResourceManager.GetString("SearchFeedbackDialog_Placeholder", resourceCulture);
            }
        }
        
        public static string SearchSettings_Region {
            get {
                return ResourceManager.GetString("SearchSettings_Region", resourceCulture);
            }
        }
        
        public static string SearchSettings_Services {
            get {
                return ResourceManager.GetString("SearchSettings_Services", resourceCulture);
            }
        }
        
        public static string SearchSettings_Availability {
            get {
                return ResourceManager.GetString("SearchSettings_Availability", resourceCulture);
            }
        }
        
        public static string SearchSettings_OnlineOnly {
            get {
                return ResourceManager.GetString("SearchSettings_OnlineOnly", resourceCulture);
            }
        }
        
        public static string SearchSettings_OnlineOnlyDescription {
            get {
                return ResourceManager.GetString("SearchSettings_OnlineOnlyDescription", resourceCulture);
            }
        }
        
        public static string Search_ResultNotAvailableOnMobileMessage {
            get {
                return ResourceManager.GetString("Search_ResultNotAvailableOnMobileMessage", resourceCulture);
            }
        }
        
        public static string Search_ResultNotAvailableOnMobileTitle {
            get {
                return ResourceManager.GetString("Search_ResultNotAvailableOnMobileTitle", resourceCulture);
            }
        }
        
        public static string Search_SearchEverywhereFormat {
            get {
                return ResourceManager.GetString("Search_SearchEverywhereFormat", resourceCulture);
            }
        }
        
        public static string Map_SearchAddress {
            get {
                return ResourceManager.GetString("Map_SearchAddress", resourceCulture);
            }
        }
        
        public static string Worktime {
            get {
                return ResourceManager.GetString("Worktime", resourceCulture);
            }
        }
        
        public static string ProvidedServices {
            get {
                return ResourceManager.GetString("ProvidedServices", resourceCulture);
            }
        }
        
        public static string StartSearchTip {
            get {
                return ResourceManager.GetString("StartSearchTip", resourceCulture);
            }
        }
        
        public static string MapLayerNotAvaliable {
            get {
                return ResourceManager.GetString("MapLayerNotAvaliable", resourceCulture);
            }
        }
        
        public static string MapChooseAnotherLayer {
            get {
                return ResourceManager.GetString("MapChooseAnotherLayer", resourceCulture);
            }
        }
        
        public static string BiomethricData {
            get {
                return ResourceManager.GetString("BiomethricData", resourceCulture);
            }
        }
        
        public static string ConsentProcessingPersonalData {
            get {
                return ResourceManager.GetString("ConsentProcessingPersonalData", resourceCulture);
            }
        }
        
        public static string ConsentsTitleActive {
            get {
                return ResourceManager.GetString("ConsentsTitleActive", resourceCulture);
            }
        }
        
        public static string ConsentsDetailsTitleActive {
            get {
                return ResourceManager.GetString("ConsentsDetailsTitleActive", resourceCulture);
            }
        }
        
        public static string ConsentsDetailsTitleArchive {
            get {
                return ResourceManager.GetString("ConsentsDetailsTitleArchive", resourceCulture);
            }
        }
        
        public static string ConsentEmptyText {
            get {
                return ResourceManager.GetString("ConsentEmptyText", resourceCulture);
            }
        }
        
        public static string ConsentEmptyActiveText {
            get {
                return ResourceManager.GetString("ConsentEmptyActiveText", resourceCulture);
            }
        }
        
        public static string ConsentEmptyActiveHasRequest {
            get {
                return ResourceManager.GetString("ConsentEmptyActiveHasRequest", resourceCulture);
            }
        }
        
        public static string ConsentTitleRequest {
            get {
                return ResourceManager.GetString("ConsentTitleRequest", resourceCulture);
            }
        }
        
        public static string ConsentDetailsTitleRequest {
            get {
                return ResourceManager.GetString("ConsentDetailsTitleRequest", resourceCulture);
            }
        }
        
        public static string ConsentsStateAccept {
            get {
                return ResourceManager.GetString("ConsentsStateAccept", resourceCulture);
            }
        }
        
        public static string ConsentsStateReject {
            get {
                return ResourceManager.GetString("ConsentsStateReject", resourceCulture);
            }
        }
        
        public static string ConsentsStateRevoke {
            get {
                return ResourceManager.GetString("ConsentsStateRevoke", resourceCulture);
            }
        }
        
        public static string ConsentsTimeActionPrefix {
            get {
                return ResourceManager.GetString("ConsentsTimeActionPrefix", resourceCulture);
            }
        }
        
        public static string ConsentsUnlimitedTimePeriodText {
            get {
                return ResourceManager.GetString("ConsentsUnlimitedTimePeriodText", resourceCulture);
            }
        }
        
        public static string ConsentsTimeActionWaiting {
            get {
                return ResourceManager.GetString("ConsentsTimeActionWaiting", resourceCulture);
            }
        }
        
        public static string ConsentsTimeActionActive {
            get {
                return ResourceManager.GetString("ConsentsTimeActionActive", resourceCulture);
            }
        }
        
        public static string ConsentsTimeActionArchive {
            get {
                return ResourceManager.GetString("ConsentsTimeActionArchive", resourceCulture);
            }
        }
        
        public static string ConsentsOnceTimeGranted {
            get {
                return ResourceManager.GetString("ConsentsOnceTimeGranted", resourceCulture);
            }
        }
        
        public static string ConsentsPopupTitle {
            get {
                return ResourceManager.GetString("ConsentsPopupTitle", resourceCulture);
            }
        }
        
        public static string ConsentsPopupText {
            get {
                return ResourceManager.GetString("ConsentsPopupText", resourceCulture);
            }
        }
        
        public static string AlreadyPaidPopUpTitle {
            get {
                return ResourceManager.GetString("AlreadyPaidPopUpTitle", resourceCulture);
            }
        }
        
        public static string AlreadyPaidPopUpText {
            get {
                return ResourceManager.GetString("AlreadyPaidPopUpText", resourceCulture);
            }
        }
        
        public static string AlreadyPaidPopUpButton {
            get {
                return ResourceManager.GetString("AlreadyPaidPopUpButton", resourceCulture);
            }
        }
        
        public static string BiomethricDataNotRegistered {
            get {
                return ResourceManager.GetString("BiomethricDataNotRegistered", resourceCulture);
            }
        }
        
        public static string BiomethricDataRegistered {
            get {
                return ResourceManager.GetString("BiomethricDataRegistered", resourceCulture);
            }
        }
        
        public static string BiomethricData_Registered {
            get {
                return ResourceManager.GetString("BiomethricData_Registered", resourceCulture);
            }
        }
        
        public static string RegisterBioDataCall {
            get {
                return ResourceManager.GetString("RegisterBioDataCall", resourceCulture);
            }
        }
        
        public static string BiomethricSystems {
            get {
                return ResourceManager.GetString("BiomethricSystems", resourceCulture);
            }
        }
        
        public static string LearnMore {
            get {
                return ResourceManager.GetString("LearnMore", resourceCulture);
            }
        }
        
        public static string Systems {
            get {
                return ResourceManager.GetString("Systems", resourceCulture);
            }
        }
        
        public static string MessageHistory {
            get {
                return ResourceManager.GetString("MessageHistory", resourceCulture);
            }
        }
        
        public static string DoNotAgreeWithFine {
            get {
                return ResourceManager.GetString("DoNotAgreeWithFine", resourceCulture);
            }
        }
        
        public static string PayDiscount {
            get {
                return ResourceManager.GetString("PayDiscount", resourceCulture);
            }
        }
        
        public static string SomethingWentWrong {
            get {
                return ResourceManager.GetString("SomethingWentWrong", resourceCulture);
            }
        }
        
        public static string ServiceUnavailableTryLater {
            get {
                return ResourceManager.GetString("ServiceUnavailableTryLater", resourceCulture);
            }
        }
        
        public static string MailSettingsView_Addresses {
            get {
                return ResourceManager.GetString("MailSettingsView_Addresses", resourceCulture);
            }
        }
        
        public static string TaxDebtPaymentReceiver {
            get {
                return ResourceManager.GetString("TaxDebtPaymentReceiver", resourceCulture);
            }
        }
        
        public static string TaxFaqs {
            get {
                return ResourceManager.GetString("TaxFaqs", resourceCulture);
            }
        }
        
        public static string JudicialDebtsFaqs {
            get {
                return ResourceManager.GetString("JudicialDebtsFaqs", resourceCulture);
            }
        }
        
        public static string PaymentsDebtsFaqs {
            get {
                return ResourceManager.GetString("PaymentsDebtsFaqs", resourceCulture);
            }
        }
        
        public static string ClaimCheckInfo {
            get {
                return ResourceManager.GetString("ClaimCheckInfo", resourceCulture);
            }
        }
        
        public static string PublishedByOrder {
            get {
                return ResourceManager.GetString("PublishedByOrder", resourceCulture);
            }
        }
        
        public static string RfPassport {
            get {
                return ResourceManager.GetString("RfPassport", resourceCulture);
            }
        }
        
        public static string AccrualDate {
            get {
                return ResourceManager.GetString("AccrualDate", resourceCulture);
            }
        }
        
        public static string GisGmpDisabledError {
            get {
                return ResourceManager.GetString("GisGmpDisabledError", resourceCulture);
            }
        }
        
        public static string TooMuchDocumentsError {
            get {
                return ResourceManager.GetString("TooMuchDocumentsError", resourceCulture);
            }
        }
        
        public static string GroupingByDocument {
            get {
                return ResourceManager.GetString("GroupingByDocument", resourceCulture);
            }
        }
        
        public static string ViolationDateTime {
            get {
                return ResourceManager.GetString("ViolationDateTime", resourceCulture);
            }
        }
        
        public static string ViolationPlace {
            get {
                return ResourceManager.GetString("ViolationPlace", resourceCulture);
            }
        }
        
        public static string PhotoLoadError {
            get {
                return ResourceManager.GetString("PhotoLoadError", resourceCulture);
            }
        }
        
        public static string DiscountEstimationAlert {
            get {
                return ResourceManager.GetString("DiscountEstimationAlert", resourceCulture);
            }
        }
        
        public static string GibddInfoDelayAlert {
            get {
                return ResourceManager.GetString("GibddInfoDelayAlert", resourceCulture);
            }
        }
        
        public static string DebtsGoToProfile {
            get {
                return ResourceManager.GetString("DebtsGoToProfile", resourceCulture);
            }
        }
        
        public static string HowAddSocialNetwork {
            get {
                return ResourceManager.GetString("HowAddSocialNetwork", resourceCulture);
            }
        }
        
        public static string ElectionTextUnified {
            get {
                return ResourceManager.GetString("ElectionTextUnified", resourceCulture);
            }
        }
        
        public static string LevelProfileNotChangedTitle {
            get {
                return ResourceManager.GetString("LevelProfileNotChangedTitle", resourceCulture);
            }
        }
        
        public static string LevelProfileNotChangedText {
            get {
                return ResourceManager.GetString("LevelProfileNotChangedText", resourceCulture);
            }
        }
        
        public static string OrderDetails_CancelElectionPhoneNotConfirmed {
            get {
                return ResourceManager.GetString("OrderDetails_CancelElectionPhoneNotConfirmed", resourceCulture);
            }
        }
    }
}
