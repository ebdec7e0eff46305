#pragma warning disable 1591

namespace SolnoLor.Client.Droid {
	public partial class Resource
	{
		public partial class Id
		{
			/// <summary>
			/// ALT, CTRL, FUNCTION, META, SHIFT and SYM hold the consecutive values 2131623999 to
			/// 2131624004, yet their names are spread across the list. Where a constant sits in
			/// this class says nothing about its number, so find an entry by its exact name.
			/// </summary>
			public const int ALT = 2131623999;

			public const int CTRL = 2131624000;

			/// <summary>
			/// ChangeNoFlat (2131625076) comes first here but is larger than ChangeNoHouse
			/// (2131625074). Code must refer to these IDs by name, never by position or by an
			/// offset from a neighbouring entry.
			/// </summary>
			public const int ChangeNoFlat = 2131625076;

			public const int ChangeNoHouse = 2131625074;

			public const int ConfidentialPoliticText = 2131624603;

			public const int ContinueLink = 2131625412;

			public const int FUNCTION = 2131624001;

			public const int META = 2131624002;

			public const int MvvmCrossTagId = 2131623965;

			public const int MvxBindingTagUnique = 2131623966;

			public const int SHIFT = 2131624003;

			public const int SYM = 2131624004;

			/// <summary>
			/// The list is not in strict name order. UsageTermsValnozoText (2131624605) stands
			/// before UsageTermsText (2131624604), and both follow ConfidentialPoliticText at
			/// 2131624603. Searching for the full identifier is the dependable way to locate an
			/// entry.
			/// </summary>
			public const int UsageTermsValnozoText = 2131624605;

			public const int UsageTermsText = 2131624604;

			public const int ViolationReasonTextView = 2131625005;

			public const int about_service = 2131625356;

			public const int acceptThirdParty = 2131625116;

			public const int accessory_arrow = 2131624359;

			public const int act_number_isuue_date_approved = 2131624759;

			public const int act_number_tip = 2131624754;

			public const int action0 = 2131624560;

			public const int actionButton = 2131624652;

			public const int actionButtonsLayout = 2131625217;

			public const int actionTextView = 2131625265;

			/// <summary>
			/// Values do not follow name order. action_bar is 2131624104, while
			/// action_bar_activity_content, which sorts after it, is the smaller 2131623937.
			/// Sorting, comparing or subtracting these IDs yields nothing meaningful.
			/// </summary>
			public const int action_bar = 2131624104;

			public const int action_bar_activity_content = 2131623937;

			public const int action_bar_container = 2131624103;

			public const int action_bar_root = 2131624099;

			public const int action_bar_spinner = 2131623938;

			public const int action_bar_subtitle = 2131624071;

			public const int action_bar_title = 2131624070;

			public const int action_container = 2131624557;

			public const int action_context_bar = 2131624105;

			public const int action_divider = 2131624564;

			public const int action_image = 2131624558;

			public const int action_menu_divider = 2131623939;

			public const int action_menu_presenter = 2131623940;

			public const int action_mode_bar = 2131624101;

			public const int action_mode_bar_stub = 2131624100;

			public const int action_mode_close_button = 2131624072;

			public const int action_text = 2131624559;

			public const int actions = 2131624573;

			public const int activity_chooser_view_content = 2131624073;

			public const int activity_main = 2131624696;

			/// <summary>
			/// Short names such as add, multiply, screen, src_atop, src_in and src_over fill the
			/// run 2131623988 to 2131623993, in the same integer space as the view IDs. The
			/// compiler sees all of them as plain int, so nothing at compile time stops one kind of
			/// ID from being passed where another is expected.
			/// </summary>
			public const int add = 2131623988;

			public const int addAttachmentImage = 2131625137;

			public const int addAttachmentsImageAuth = 2131625341;

			public const int addAttachmentsImageReply = 2131625350;

			public const int addButton = 2131624402;

			public const int addInfoArrow = 2131624815;

			public const int addInfoLayout = 2131624813;

			public const int addInfoTextView = 2131624814;

			public const int addLivAddressButton = 2131624418;

			public const int addRegAddressButton = 2131624411;

			public const int add_child_tv = 2131625055;

			public const int additionalLawActsHeaderLayout = 2131624831;

			public const int additionalLawActsSliderLayout = 2131624834;

			public const int additionalOrganizationsHeaderLayout = 2131624837;

			public const int additionalOrganizationssSliderLayout = 2131624840;

			public const int additionalPersonalSnilsView = 2131624724;

			public const int additionalProcedureTitleLayout = 2131624820;

			public const int additionalProcedureTitleSliderLayout = 2131624822;

			public const int additionalTaskOrderHeaderLayout = 2131624824;

			public const int additionalTaskOrderSliderLayout = 2131624827;

			public const int additional_info_ll = 2131625207;

			/// <summary>
			/// Like the other fields, address is a const. Renaming it breaks every reference at
			/// compile time. Changing only its number leaves any assembly built earlier still
			/// holding the old value until that assembly is rebuilt.
			/// </summary>
			public const int address = 2131624670;

			public const int addressEdit = 2131624610;

			public const int addressEditLayout = 2131624609;

			public const int addressHeaderTextView = 2131624256;

			public const int addressString = 2131624424;

			public const int addressTitle = 2131624669;

			public const int addressValueTextView = 2131624257;

			public const int addressView = 2131624255;

			/// <summary>
			/// address_field (2131624122), reg_address_field (2131624622) and fact_address_field
			/// (2131624632) are three separate IDs. A FindViewById call must name the one that the
			/// inflated layout carries; with an ID absent from that layout it returns null.
			/// </summary>
			public const int address_field = 2131624122;

			public const int address_iv = 2131625119;

			public const int address_label = 2131624121;

			public const int address_layout = 2131624293;

			public const int address_registration = 2131624615;

			public const int address_type_title = 2131624120;

			public const int adjust_height = 2131623972;

			public const int adjust_width = 2131623973;

			public const int adressHeaderText = 2131624204;

			public const int adressInputBlock = 2131624645;

			/// <summary>
			/// Names here begin with both adress and address, as with adressInputEditText beside
			/// addressEdit (2131624610). C# matches identifiers exactly, so each spelling names its
			/// own constant with its own value.
			/// </summary>
			public const int adressInputEditText = 2131624646;

			public const int adressTipRecyclerView = 2131624611;

			public const int adressTipText = 2131624205;

			public const int adress_frame = 2131624119;

			public const int adressesIsSameSwitch = 2131624617;

			public const int adresses_same_switch = 2131624634;

			public const int alertTitle = 2131624092;

			public const int all = 2131624030;

			public const int allAddrLayout = 2131624408;

			public const int allFaq = 2131625067;

			public const int allowed_actions_ll = 2131624922;

			public const int alreadyHaveAccountGoToAuth = 2131624588;

			public const int always = 2131624005;

			public const int amountLayout = 2131624512;

			public const int amountSumm = 2131624713;

			public const int amountTextView = 2131625144;

			public const int anchor = 2131624621;

			public const int annotationText = 2131624407;

			public const int answer_wv = 2131624200;

			public const int answers_template = 2131625357;

			public const int appBarLayout = 2131624936;

			public const int appInfo = 2131625071;

			public const int appealTextView = 2131624828;

			public const int apply_button = 2131625088;

			public const int arrow = 2131624223;

			/// <summary>
			/// The digit in arrow2 is part of its name, not an offset. arrow is 2131624223 and
			/// arrow2 is 2131625210, while arrowImage holds 2131624224, the number directly after
			/// arrow.
			/// </summary>
			public const int arrow2 = 2131625210;

			public const int arrowImage = 2131624224;

			public const int arrow_ic = 2131624517;

			public const int arrow_icon = 2131625031;

			public const int async = 2131624046;

			public const int attachSize = 2131624208;

			public const int attachement_close_badge = 2131624532;

			public const int attachement_image = 2131624531;

			/// <summary>
			/// attachements_list_mvx (2131625342) and attachments_list (2131625016) differ in both
			/// spelling and value. attachmentsView, at 2131625036, is a third ID again.
			/// </summary>
			public const int attachements_list_mvx = 2131625342;

			public const int attachmentBaseLayout = 2131624340;

			public const int attachmentFileImage = 2131624341;

			public const int attachmentFileName = 2131624342;

			public const int attachmentsLayout = 2131625001;

			public const int attachmentsView = 2131625036;

			public const int attachments_list = 2131625016;

			public const int auth_block = 2131625339;

			public const int auto = 2131623977;

			public const int availabilityTitle = 2131625248;

			/// <summary>
			/// avatar (2131625195), avatar_image (2131624697), menu_avatar (2131624544),
			/// personal_data_avatar (2131625196) and pincode_avatar (2131625381) are unrelated
			/// numbers. Sharing a word in their names links them in no way that code can use.
			/// </summary>
			public const int avatar = 2131625195;

			public const int avatar_image = 2131624697;

			public const int back_button = 2131624677;

			public const int badge = 2131624594;

			public const int badgeLayout = 2131624553;

			public const int badgeText = 2131624556;

			public const int bannerImage = 2131624282;

			public const int bannerLayout = 2131624946;

			public const int bannerText = 2131624948;

			public const int banner_action_text = 2131624221;

			public const int banner_header = 2131624219;

			public const int banner_icon = 2131624215;

			public const int banner_root = 2131624212;

			public const int banner_root_elections = 2131625261;

			public const int banner_template = 2131624214;

			public const int banner_text = 2131624220;

			public const int banner_text_layout = 2131624218;

			public const int bannersLayout = 2131624498;

			public const int bannersViewPager = 2131625060;

			public const int bannersWebFormRecyclerView = 2131624501;

			public const int bannersWebFormViewPager = 2131624499;

			public const int banners_recycler = 2131625264;

			public const int barrier = 2131624042;

			public const int baseBlock = 2131624619;

			public const int baseDepartmentServicesBlock = 2131624785;

			public const int baseHeaderLayout = 2131624787;

			public const int bc_act_number = 2131624742;

			public const int bc_act_number_issued_date_edit = 2131624758;

			public const int bc_act_number_tip_image = 2131624755;

			public const int bc_cyr_series = 2131624748;

			public const int bc_cyr_series_fl = 2131624749;

			public const int bc_issued_date_edit = 2131624756;

			public const int bc_lat_series = 2131624747;

			public const int bc_lat_series_fl = 2131624746;

			public const int bc_number = 2131624752;

			public const int bc_number_tip_image = 2131624753;

			public const int bc_other_issued_date_edit = 2131624737;

			public const int bc_series_tip_image = 2131624751;

			public const int beginning = 2131623996;

			public const int billAmountTextView = 2131624706;

			public const int billCommisionDescriptionTextView = 2131624711;

			public const int billCommisionInfoLayout = 2131624710;

			public const int billDateTextView = 2131624704;

			public const int billInfoTextView = 2131625034;

			public const int billNameTextView = 2131624703;

			public const int billNumberTextView = 2131625148;

			public const int bill_summ = 2131624439;

			public const int birth_certificate_act_number_issued_date = 2131624757;

			public const int birth_certificate_issued_date = 2131624736;

			public const int birth_date_approved = 2131624901;

			public const int birth_date_edit = 2131624900;

			public const int blocking = 2131624047;

			public const int body_ll = 2131625276;

			public const int bottom = 2131624010;

			public const int bottomLayout = 2131624449;

			public const int btn_bckspc_2 = 2131625401;

			public const int btn_delete_liv = 2131624633;

			public const int btn_delete_reg = 2131624620;

			public const int btn_edit = 2131625073;

			public const int btn_eight = 2131625397;

			public const int btn_five = 2131625394;

			public const int btn_four = 2131625393;

			public const int btn_nine = 2131625398;

			/// <summary>
			/// btn_one 2131625390 through btn_nine 2131625398 are consecutive. So btn_one + (d - 1)
			/// gives btn_d for d from 1 to 9; for example, d = 4 gives 2131625393, which is
			/// btn_four. The run stops there. btn_one - 1 is 2131625389 (reset_pincode_link), and
			/// btn_zero is 2131625400, after fingerprintAuthButton at 2131625399. A mapping from
			/// IDs to digits written with each name does not depend on this numbering.
			/// </summary>
			public const int btn_one = 2131625390;

			public const int btn_rate = 2131625333;

			public const int btn_seven = 2131625396;

			public const int btn_six = 2131625395;

			public const int btn_three = 2131625392;

			public const int btn_two = 2131625391;

			public const int btn_zero = 2131625400;

			public const int building_field = 2131624131;

			public const int building_label = 2131624132;

			public const int burger_container = 2131624592;

			public const int burger_menu = 2131624593;

			public const int buttonClose = 2131625191;

			public const int buttonEnter = 2131625192;

			public const int buttonFacebook = 2131625326;

			public const int buttonPanel = 2131624079;

			public const int buttonRegistry = 2131624577;

			public const int buttonSave = 2131625219;

			public const int buttonToggleFlash = 2131624701;

			public const int buttonTwitter = 2131625327;

			public const int buttonVk = 2131625328;

			public const int button_delete = 2131624334;

			public const int button_delete_frame = 2131624333;

			public const int button_edit = 2131624684;

			public const int button_layout = 2131624656;

			public const int button_ll = 2131624912;

			public const int button_pay = 2131624373;

			public const int button_pay_frame = 2131624372;

			public const int button_report = 2131625029;

			public const int button_tz = 2131625374;

			public const int button_uin = 2131624947;

			public const int buttons = 2131624732;

			/// <summary>
			/// buttonsLayout (2131624169) and buttons_layout (2131624964) differ only in an
			/// underscore and letter case, yet they are distinct IDs. buttonPanel (2131624079) and
			/// button_layout (2131624656) are further separate values.
			/// </summary>
			public const int buttonsLayout = 2131624169;

			public const int buttons_layout = 2131624964;

			public const int buttons_ll = 2131625167;

			public const int bс_sssr_issued_date_edit = 2131624744;

			public const int callCenterHeaderTextView = 2131624247;

			public const int callCenterValueTextView = 2131624248;

			public const int callCenterView = 2131624246;

			public const int callLinkButton = 2131625038;

			public const int cancelButton = 2131624170;

			public const int cancelFingerprint = 2131624165;

			public const int cancel_action = 2131624561;

			public const int car_ic = 2131624485;

			public const int car_ic_next = 2131624486;

			public const int catalogDepartmentsContactsInfoListView = 2131624784;

			public const int catalogDepartmentsMainScroll = 2131624137;

			public const int catalogDepartmentsTabLayout = 2131624794;

			public const int catalogDepartmentsViewPager = 2131624795;

			public const int catalogServiceCollapsedText = 2131624797;

			public const int catalogServiceShowButton = 2131624798;

			public const int catalogServiceSliderLayout = 2131624796;

			public const int catalogSubserviceDocumentsAmount = 2131624513;

			public const int catalogSubserviceDocumentsArrowImage = 2131624508;

			public const int catalogSubserviceDocumentsBottomLine = 2131624510;

			public const int catalogSubserviceDocumentsDocType = 2131624511;

			public const int catalogSubserviceDocumentsHearedLayout = 2131624506;

			public const int catalogSubserviceDocumentsLayout = 2131624882;

			public const int catalogSubserviceDocumentsSliderLayout = 2131624509;

			public const int catalogSubserviceDocumentsTitle = 2131624507;

			public const int catalogSubserviceDocumentsWebView = 2131624515;

			public const int catalogSubserviceForResultDocumentsLayout = 2131624887;

			public const int catalogSubservicePlacesArrowImage = 2131624288;

			public const int catalogSubservicePlacesHearedLayout = 2131624286;

			public const int catalogSubservicePlacesLayout = 2131624843;

			public const int catalogSubservicePlacesSliderLayout = 2131624289;

			public const int catalogSubservicePlacesTitle = 2131624287;

			public const int categoriesRecyclerView = 2131624762;

			public const int categoriesSearchNoResultLayout = 2131624763;

			public const int categoriesSearchNoResultText = 2131624764;

			public const int categoriesTabView = 2131624761;

			public const int center = 2131624017;

			public const int center_horizontal = 2131624018;

			public const int center_vertical = 2131624019;

			public const int chains = 2131624043;

			public const int change_user = 2131625208;

			public const int chatArrow = 2131624505;

			public const int chatMessageAuthor = 2131624271;

			public const int chatMessageFlag = 2131624272;

			public const int chatMessageText = 2131624269;

			public const int chatMessageTime = 2131624273;

			public const int chatMessageTimeImage = 2131624274;

			public const int checkReject = 2131625371;

			public const int checkText = 2131625372;

			public const int checkbox = 2131624095;

			/// <summary>
			/// checkbox_layout 2131624320 sits beside multipayment_checkbox 2131624321, and
			/// checkbox_layout_list 2131624374 sits beside multipayment_checkbox_list 2131624375.
			/// The _list suffix adds 54 in both pairs, but nothing in the names guarantees this, so
			/// it is not a rule to compute with.
			/// </summary>
			public const int checkbox_layout = 2131624320;

			public const int checkbox_layout_list = 2131624374;

			public const int chronometer = 2131624569;

			public const int circlePageIndicator = 2131624992;

			public const int circleWebFormPageIndicator = 2131624500;

			public const int citizenship_recycle_view = 2131624910;

			public const int clearImage = 2131624598;

			public const int clear_button = 2131625236;

			public const int clip_horizontal = 2131624026;

			public const int clip_vertical = 2131624027;

			public const int closeBannerButton = 2131624217;

			public const int closeButton = 2131624990;

			public const int closeImage = 2131624647;

			public const int code_text = 2131625267;

			public const int collapseActionView = 2131624006;

			public const int comment = 2131624530;

			public const int commonInfoTextView = 2131624873;

			public const int complainLayout = 2131624781;

			public const int complainText = 2131624655;

			public const int consents_accept_button = 2131624284;

			public const int consents_act_ll = 2131624915;

			public const int consents_deny_button = 2131624285;

			public const int consents_detail_accept_button = 2131624929;

			public const int consents_detail_deny_button = 2131624930;

			public const int consents_detail_revoke_button = 2131624932;

			public const int consents_details_button_req_ll = 2131624928;

			public const int consents_details_button_rev_ll = 2131624931;

			public const int consents_req_ll = 2131624913;

			public const int consents_сlose_button = 2131624281;

			public const int contactsArrow = 2131624812;

			public const int contactsLayout = 2131624810;

			public const int contactsTextView = 2131624811;

			/// <summary>
			/// container (2131624146) and coordinator (2131624147) are adjacent. coordinatorLayout
			/// (2131624618) and coordinator_layout (2131625271) are two more distinct IDs, so the
			/// spelling used at a call site decides which view is found.
			/// </summary>
			public const int container = 2131624146;

			/// <summary>
			/// contentFrame is a different ID from content_frame (2131624793) and from
			/// root_content_frame (2131624608). A lookup, or placing content into a container, must
			/// use the one that is present in the active layout.
			/// </summary>
			public const int contentFrame = 2131625421;

			public const int contentPanel = 2131624082;

			public const int content_frame = 2131624793;

			public const int content_ll = 2131624607;

			public const int content_view = 2131624376;

			public const int coordinator = 2131624147;

			public const int coordinatorLayout = 2131624618;

			public const int coordinator_layout = 2131625271;

			public const int copyDialogTitle = 2131624158;

			public const int corp_field = 2131624127;

			public const int corp_label = 2131624128;

			public const int correction_applied_layout = 2131624950;

			public const int correction_applied_text = 2131624951;

			public const int costTextView = 2131624476;

			public const int country_item = 2131624279;

			public const int country_textview = 2131624280;

			public const int creditCardId = 2131624303;

			public const int creditCardImage = 2131624302;

			public const int creditCardsList = 2131624933;

			public const int criticalBannerIcon = 2131625256;

			public const int criticalBannerLayout = 2131625255;

			public const int criticalBannerNext = 2131625257;

			public const int custom = 2131624089;

			public const int customPanel = 2131624088;

			public const int customersArrowImage = 2131624865;

			public const int customersTitle = 2131624864;

			public const int dapartmentTitle = 2131624671;

			public const int dark = 2131623978;

			public const int date = 2131624660;

			public const int dateFormatted = 2131624666;

			public const int dateTextView = 2131624999;

			public const int dateTitle = 2131624665;

			public const int debtDate = 2131624381;

			public const int debtHeader = 2131624364;

			public const int debtSumTextView = 2131625047;

			public const int debtTextView = 2131625045;

			public const int debt_filter_item = 2131624317;

			public const int debt_info = 2131625157;

			public const int debt_info_button = 2131625158;

			public const int debtsSpinner = 2131624938;

			public const int debtsTabLayout = 2131624940;

			public const int debtsViewPager = 2131624941;

			public const int debts_progress = 2131624945;

			public const int debts_recycler_view = 2131624943;

			public const int debts_toolbar_actionbar = 2131624937;

			public const int debts_view = 2131624942;

			public const int decor_content_parent = 2131624102;

			public const int decsriptionCustomers = 2131624863;

			public const int decsriptionCutomersSlider = 2131624866;

			public const int decsriptionHowGetService = 2131624844;

			public const int decsriptionHowGetServiceSlider = 2131624847;

			public const int decsriptionPaymentDescription = 2131624434;

			public const int decsriptionPaymentInfo = 2131624431;

			public const int decsriptionPaymentType = 2131624433;

			public const int decsriptionPaymentValue = 2131624432;

			public const int decsriptionPayments = 2131624853;

			public const int decsriptionPaymentsSlider = 2131624854;

			public const int decsriptionReasons = 2131624869;

			public const int decsriptionReasonsSlider = 2131624872;

			public const int decsriptionResults = 2131624875;

			public const int decsriptionResultsSlider = 2131624878;

			public const int decsriptionTimeLimits = 2131624857;

			public const int decsriptionTimeLimitsSlider = 2131624860;

			public const int default_activity_button = 2131624076;

			public const int defis = 2131624745;

			/// <summary>
			/// deleteButton (2131624425), delete_button (2131624733) and button_delete (2131624334)
			/// share words but not values. The same holds for editButton (2131624426), button_edit
			/// (2131624684) and btn_edit (2131625073).
			/// </summary>
			public const int deleteButton = 2131624425;

			public const int deleteLivAddressButton = 2131624421;

			public const int deleteRegAddressButton = 2131624414;

			public const int delete_button = 2131624733;

			public const int department = 2131624672;

			public const int departmentEditText = 2131624140;

			public const int departmentSearchImage = 2131624141;

			public const int department_dialog_iv = 2131625123;

			public const int department_dialog_tv = 2131625122;

			public const int department_field = 2131625131;

			public const int department_ic_next = 2131625129;

			public const int department_label = 2131625130;

			public const int department_tip_hide_tv = 2131624466;

			public const int department_tip_show_tv = 2131624465;

			public const int department_tv = 2131624464;

			public const int departmentsRecyclerView = 2131624766;

			public const int departmentsRootLayout = 2131624138;

			public const int departmentsSearchLayout = 2131624139;

			public const int departmentsSearchNoResultLayout = 2131624767;

			public const int departmentsSearchNoResultText = 2131624768;

			public const int departmentsServicesRecyclerView = 2131624786;

			public const int departmentsTabView = 2131624765;

			public const int departments_recycler_view = 2131624142;

			public const int description = 2131624136;

			public const int descriptionBlock = 2131624403;

			public const int descriptionLabelView = 2131624661;

			public const int descriptionLayout = 2131624514;

			public const int descriptionText = 2131624405;

			public const int descriptionTextView = 2131624230;

			public const int description_ic_next = 2131624404;

			public const int description_tv = 2131624479;

			public const int design_bottom_sheet = 2131624149;

			public const int design_menu_item_action_area = 2131624156;

			public const int design_menu_item_action_area_stub = 2131624155;

			public const int design_menu_item_text = 2131624154;

			public const int design_navigation_view = 2131624153;

			public const int detailedLayout = 2131625378;

			public const int detailed_search = 2131625431;

			public const int determinateBar = 2131625352;

			public const int determinateBar_percent = 2131625353;

			public const int dialogButtonLayout = 2131625190;

			public const int dialogButtonsLayout = 2131625221;

			public const int dialogTitle = 2131624166;

			public const int dicount_tip_text = 2131625022;

			public const int dimensions = 2131624044;

			public const int direct = 2131624045;

			public const int directorHeaderTextView = 2131624244;

			public const int directorValueTextView = 2131624245;

			public const int directorView = 2131624243;

			public const int disableHome = 2131623982;

			public const int disclamerImage = 2131624649;

			public const int disclamerLayout = 2131624648;

			public const int disclamerText = 2131624651;

			public const int disclamerTitle = 2131624650;

			public const int discount_tip_image = 2131625019;

			public const int distance = 2131625232;

			public const int divider = 2131624383;

			public const int dividerLine = 2131624550;

			public const int dividerView = 2131624331;

			public const int divider_debts = 2131624382;

			public const int divider_line = 2131624427;

			public const int docDateTextView = 2131625013;

			public const int docNumTextView = 2131625014;

			public const int docTypeTextView = 2131624516;

			public const int doc_expire_date = 2131624960;

			public const int doc_expire_date_edit = 2131624961;

			public const int doc_issue_date = 2131624958;

			public const int doc_issue_date_edit = 2131624959;

			public const int doc_lbl = 2131625199;

			public const int doc_series_number = 2131624727;

			public const int docsForPrepare = 2131624884;

			public const int docsForResult = 2131624885;

			public const int document = 2131624688;

			public const int documentHeader = 2131624693;

			public const int documentText = 2131624694;

			public const int document_field = 2131624489;

			public const int document_ic = 2131624487;

			public const int document_ic_next = 2131624278;

			public const int document_label = 2131624488;

			public const int documentsArrow = 2131624809;

			public const int documentsLayout = 2131624807;

			public const int documentsTextView = 2131624808;

			public const int documents_ll = 2131625206;

			public const int down = 2131624700;

			public const int drawer_layout = 2131624606;

			public const int dutyInfo = 2131624442;

			public const int dutyPaidDetails_tv = 2131624458;

			public const int dutyPaidHeader_tv = 2131624457;

			public const int dutyPaidValue_tv = 2131624459;

			public const int dutyPaid_ll = 2131624456;

			public const int editButton = 2131624426;

			public const int editLivAddressButton = 2131624422;

			public const int editRegAddressButton = 2131624415;

			public const int editTextName = 2131624584;

			public const int editTextPhone = 2131624585;

			public const int editTextPincode = 2131625185;

			public const int editTextSecondName = 2131624583;

			public const int edit_query = 2131624106;

			public const int elementsNotFoundTextInServiceView = 2131624779;

			public const int elementsNotFoundTextViewInFragment = 2131624143;

			public const int elevation_divider = 2131624939;

			public const int elevation_top_divider = 2131624986;

			public const int emailHeaderTextView = 2131624238;

			public const int emailNumber = 2131625324;

			public const int emailNumberImage = 2131625323;

			public const int emailNumberLayout = 2131625321;

			public const int emailNumberTitle = 2131625322;

			public const int emailValueTextView = 2131624239;

			public const int emailView = 2131624237;

			public const int emptyCardsText = 2131624935;

			public const int emptyCardsText2 = 2131624934;

			public const int emptyDebtText = 2131624365;

			public const int emptyDocumentsTextView = 2131624881;

			public const int emptyForResultDocumentsTextView = 2131624886;

			public const int emptyPayment_ll = 2131624980;

			public const int emptyServicesBlock = 2131624778;

			public const int empty_consent_active_tv = 2131624916;

			public const int empty_consent_tv = 2131624911;

			public const int empty_state = 2131625223;

			public const int emptyextView = 2131624818;

			public const int emptypymentMessageTextView2 = 2131624981;

			/// <summary>
			/// beginning, end and middle hold 2131623996, 2131623997 and 2131623998. By value, end
			/// therefore lies between the other two, so reading a larger ID as a later position
			/// misreads them.
			/// </summary>
			public const int end = 2131623997;

			public const int end_padder = 2131624575;

			/// <summary>
			/// enterAlways, enterAlwaysCollapsed, exitUntilCollapsed, scroll and snap run one
			/// apart, from 2131624012 to 2131624016. That spacing belongs to the current numbering
			/// only; callers should use the names.
			/// </summary>
			public const int enterAlways = 2131624012;

			public const int enterAlwaysCollapsed = 2131624013;

			public const int enterCode = 2131625383;

			public const int enterComment = 2131625351;

			public const int enterRegion = 2131625244;

			public const int enviroment_settings_view = 2131625058;

			public const int epgu_doc_header_tv = 2131624467;

			public const int epgu_tip_hide_tv = 2131624471;

			public const int epgu_tip_show_tv = 2131624470;

			public const int epgu_tv = 2131624469;

			public const int errorImage = 2131624969;

			public const int errorMessage = 2131624971;

			public const int errorMessageButton = 2131624977;

			public const int errorTitle = 2131624970;

			public const int errorViewImage = 2131624975;

			public const int errorViewMessage = 2131624976;

			public const int errorViewTitle = 2131624974;

			public const int error_layout = 2131624968;

			public const int exitUntilCollapsed = 2131624014;

			public const int expandArrowImage = 2131624658;

			public const int expandImage = 2131624800;

			public const int expandTextView = 2131624799;

			public const int expand_activities_button = 2131624074;

			public const int expandable_block = 2131624360;

			public const int expandable_check_box = 2131624714;

			public const int expandable_history = 2131625024;

			public const int expandable_layout = 2131624712;

			public const int expanded_menu = 2131624094;

			public const int expertCommentsImageView = 2131624829;

			/// <summary>
			/// expire_date_et (2131624996) and expire_date_edit (2131624997) are numeric neighbours
			/// with near-identical names. Both are plain ints, so using the wrong one compiles
			/// without complaint and shows up only at run time.
			/// </summary>
			public const int expire_date_edit = 2131624997;

			public const int expire_date_et = 2131624996;

			public const int expired_date_approved = 2131625096;

			public const int facebookImage = 2131625296;

			public const int facebookInfo = 2131625297;

			public const int facebookTitle = 2131625295;

			public const int fact_address_field = 2131624632;

			public const int fact_address_type_title = 2131624635;

			public const int fact_building_field = 2131624642;

			public const int fact_corp_field = 2131624640;

			public const int fact_flat_field = 2131624641;

			public const int fact_has_no_flat = 2131624644;

			public const int fact_house_field = 2131624636;

			public const int fact_index_field = 2131624643;

			public const int fact_kladr_hint_frame = 2131624637;

			public const int fact_kladr_hint_text = 2131624638;

			public const int failAddress = 2131625103;

			public const int faqArrowImageView = 2131624254;

			public const int faqBodyRoot = 2131624329;

			public const int faqBodyTextView = 2131624330;

			public const int faqComplain = 2131624783;

			public const int faqElements = 2131625066;

			public const int faqHeaderTextView = 2131624253;

			public const int faqLayout = 2131625065;

			public const int faqListView = 2131625348;

			public const int faqRecyclerView = 2131625263;

			public const int faqTitle = 2131625262;

			public const int faq_search = 2131625433;

			public const int faq_toolbar_actionbar = 2131625272;

			public const int faq_toolbar_title = 2131625273;

			public const int faqsImage = 2131625052;

			public const int faqsLayout = 2131625050;

			public const int faqsText = 2131625051;

			public const int faxHeaderTextView = 2131624259;

			public const int faxSelectorLayout = 2131624297;

			public const int faxValueTextView = 2131624260;

			public const int faxView = 2131624258;

			public const int fax_layout = 2131624296;

			public const int feeIssueBody = 2131624455;

			public const int feeIssueHeader = 2131624454;

			public const int feeIssueLL = 2131624453;

			public const int feeTextView = 2131625147;

			public const int fee_amount_block = 2131624386;

			public const int feedDate = 2131624307;

			public const int feedDescription = 2131624338;

			public const int feedIcon = 2131624305;

			public const int feedIconLayout = 2131624304;

			public const int feedLinearLayout = 2131624172;

			public const int feedSpinner = 2131624983;

			public const int feedStatusFL = 2131624336;

			public const int feedStatusImage = 2131624337;

			public const int feedSum = 2131624339;

			public const int feedSwipeRefreshLayout = 2131624984;

			public const int feedTitle = 2131624308;

			public const int feed_filter_item = 2131624332;

			public const int feed_progress = 2131624173;

			public const int feed_recycler_view = 2131624985;

			public const int feed_search = 2131625425;

			public const int feed_toolbar_actionbar = 2131624982;

			public const int feedbackLayout = 2131624949;

			public const int feedbacknps_layout = 2131625334;

			public const int feedbackscroll = 2131625336;

			public const int female_rb = 2131624897;

			public const int fgisdoLayout = 2131624780;

			public const int fill = 2131624028;

			public const int fill_horizontal = 2131624029;

			public const int fill_vertical = 2131624020;

			public const int filterCheck = 2131625086;

			public const int fineAdressBlock = 2131625008;

			public const int fineShowInMapImage = 2131625010;

			/// <summary>
			/// fine_info, fine_info_button and hidden_fine_info hold 2131625151 to 2131625153.
			/// debt_info, debt_info_button and hidden_debt_info hold 2131625157 to 2131625159, and
			/// payment_details, payment_details_button and hiiden_payment_details hold 2131625161
			/// to 2131625163. These are three runs of three, but the gaps between the runs belong
			/// to other names, so no run can be reached from another by arithmetic.
			/// </summary>
			public const int fine_info = 2131625151;

			public const int fine_info_button = 2131625152;

			public const int fingerQuestionLayout = 2131624162;

			public const int fingerprintAuthButton = 2131625399;

			/// <summary>
			/// fingerprint_description 2131624159 up to cancelFingerprint 2131624165 form a run of
			/// seven consecutive values. The run is filed here under names starting with f, y, n
			/// and c.
			/// </summary>
			public const int fingerprint_description = 2131624159;

			public const int fingerprint_icon = 2131624160;

			public const int fingerprint_status = 2131624161;

			public const int fio = 2131624691;

			public const int fioText = 2131624692;

			public const int fioTextView = 2131625364;

			public const int fio_block = 2131624546;

			/// <summary>
			/// firstName (2131625226) and first_name are adjacent numbers whose names differ only
			/// in form, with last_name at 2131625225 just below them. first_name_et (2131624891)
			/// and textViewFirstName (2131624581) are further, unrelated IDs.
			/// </summary>
			public const int firstName = 2131625226;

			public const int firstStatus = 2131624657;

			public const int first_name = 2131625227;

			public const int first_name_approved = 2131624892;

			public const int first_name_et = 2131624891;

			/// <summary>
			/// The @ prefix lets the C# keyword fixed serve as an identifier. Callers must write
			/// Resource.Id.@fixed, and the field's actual name is fixed, without the @.
			/// </summary>
			public const int @fixed = 2131624032;

			public const int flat_field = 2131624129;

			public const int flat_label = 2131624130;

			public const int focus_view = 2131625354;

			public const int footer = 2131625069;

			public const int footerTipLayout = 2131625042;

			public const int foreignNumber = 2131625316;

			public const int foreignNumberImage = 2131625308;

			public const int foreignNumberInfo = 2131625309;

			public const int foreignNumberLayout = 2131625315;

			public const int foreignNumberTitle = 2131625307;

			public const int forever = 2131624048;

			public const int formatedText = 2131625146;

			public const int frame_layout = 2131624191;

			public const int fromNameTextView = 2131624357;

			public const int from_pushes = 2131625213;

			public const int fsspAppealArrow = 2131625053;

			public const int functionaryHeaderTextView = 2131624232;

			public const int functionaryValueTextView = 2131624233;

			public const int functionaryView = 2131624231;

			public const int gender_approved = 2131624898;

			public const int gender_rg = 2131624895;

			public const int geolocationImageView = 2131624182;

			public const int geolocationRootView = 2131625084;

			public const int geolocationTextView = 2131624183;

			public const int gepsDetailStatusView = 2131624362;

			public const int gepsEmptyListText = 2131625254;

			public const int geps_item_attach_ico = 2131624350;

			public const int geps_item_date = 2131624349;

			public const int geps_item_first_icon = 2131624344;

			public const int geps_item_header = 2131624345;

			public const int geps_item_message_id = 2131624348;

			public const int geps_item_second_icon = 2131624346;

			public const int geps_item_status = 2131624347;

			public const int geps_item_subject = 2131624351;

			public const int getInnButton = 2131625044;

			public const int get_service = 2131624802;

			public const int get_service_text = 2131624817;

			/// <summary>
			/// ghost_view 2131623946 through transition_transform 2131623955 are ten consecutive
			/// values, with parent_matrix, the three save_ entries and the transition_ entries in
			/// between. They are still read one by one, by name.
			/// </summary>
			public const int ghost_view = 2131623946;

			public const int gibddBillSourceTitleFormatted = 2131625155;

			public const int gibddSaleInfo = 2131624709;

			public const int gibddSaleInfoImage = 2131624438;

			public const int gibddScrollView = 2131625028;

			public const int gibddViolationTime = 2131625154;

			public const int gibdd_buttons = 2131625027;

			public const int globalLayout = 2131625057;

			public const int goCatalog = 2131624391;

			public const int goProfileButton = 2131624967;

			public const int goRefTextView = 2131624760;

			public const int go_to_map_tv = 2131624888;

			public const int go_to_violation_text = 2131625017;

			/// <summary>
			/// gone (2131624034) and invisible (2131624035) are adjacent, but visible is
			/// 2131625422, far from both. The three names give no numeric relation to build on.
			/// </summary>
			public const int gone = 2131624034;

			public const int gosuslugiLogo = 2131625059;

			public const int gosuslugiLogoReg = 2131624580;

			public const int gotoFeed = 2131624174;

			public const int grey_icon = 2131624973;

			public const int groundTextView = 2131624367;

			public const int group_error = 2131624323;

			public const int group_layout = 2131624267;

			public const int group_name = 2131624322;

			public const int guVersionTextView = 2131625070;

			public const int guportal = 2131625288;

			public const int guportalImage = 2131625287;

			public const int guportalLayout = 2131625285;

			public const int guportalTitle = 2131625286;

			public const int hasCategoriesView = 2131624868;

			public const int hasNoFlatSwitch = 2131624612;

			public const int hasOrderFielsTextView = 2131624852;

			public const int hasPaymentTextView = 2131624856;

			public const int hasReasonView = 2131624874;

			public const int hasResultView = 2131624880;

			public const int hasTimeTermView = 2131624862;

			public const int head_label = 2131624370;

			public const int header = 2131624685;

			/// <summary>
			/// headerLayout (2131625252) and header_layout (2131625133) are different IDs, although
			/// their names differ only in case and an underscore.
			/// </summary>
			public const int headerLayout = 2131625252;

			public const int header_layout = 2131625133;

			public const int header_ll = 2131625275;

			public const int header_tv = 2131624478;

			public const int hidden_debt_info = 2131625159;

			public const int hidden_fine_info = 2131625153;

			public const int hidden_layout = 2131624715;

			public const int hiiden_payment_details = 2131625163;

			public const int hint = 2131624184;

			public const int hintAvatar = 2131625382;

			public const int hintText = 2131624185;

			/// <summary>
			/// historyList (2131624675) and history_list (2131625026) are distinct constants.
			/// Choosing one picks a specific element, and the other will not match it.
			/// </summary>
			public const int historyList = 2131624675;

			public const int history_list = 2131625026;

			public const int home = 2131623941;

			public const int homeAsUp = 2131623983;

			public const int horizontal = 2131624050;

			public const int horizontalScrollView = 2131625340;

			public const int house_field = 2131624123;

			public const int house_label = 2131624126;

			public const int howGetServiceArrowImage = 2131624846;

			public const int howGetServiceTitle = 2131624845;

			public const int htmlDisplayWebView = 2131625041;

			/// <summary>
			/// hybrid, none, normal, satellite and terrain hold 2131623967 to 2131623971 in that
			/// order of value. They are filed here under h, n, s and t, so neither order can stand
			/// in for the other.
			/// </summary>
			public const int hybrid = 2131623967;

			public const int hyperlinkButton = 2131625156;

			public const int ic_arrow = 2131624266;

			public const int ic_show_snils_info = 2131625418;

			public const int icon = 2131624078;

			public const int iconImageView = 2131624228;

			public const int icon_arrow = 2131624545;

			public const int icon_group = 2131624574;

			public const int icon_image = 2131624502;

			public const int icon_only = 2131623974;

			public const int icon_status = 2131625135;

			public const int icon_status2 = 2131625209;

			public const int ifRoom = 2131624007;

			public const int image = 2131624075;

			public const int imageCounter = 2131624682;

			public const int imageElection = 2131624222;

			public const int imageInfo = 2131624683;

			public const int imageViewRegIcon = 2131625188;

			public const int image_holder = 2131624210;

			public const int image_layout = 2131624384;

			public const int img_snils_info = 2131624726;

			public const int inRussiaNumber = 2131625312;

			public const int inRussiaNumberImage = 2131625302;

			public const int inRussiaNumberInfo = 2131625303;

			public const int inRussiaNumberLayout = 2131625311;

			public const int inRussiaNumberTitle = 2131625301;

			public const int in_files_header_tv = 2131625115;

			public const int incomeFormsList = 2131624850;

			public const int index_field = 2131624133;

			public const int index_label = 2131624134;

			public const int info = 2131624570;

			public const int infoTextView = 2131624430;

			public const int infoUnder = 2131624690;

			public const int info_block = 2131624318;

			public const int info_label = 2131624371;

			public const int informer_card_layout = 2131624309;

			public const int informer_icon = 2131624314;

			public const int informer_progress = 2131624313;

			public const int informers_recycler_view = 2131625258;

			public const int innBirthDateView = 2131625365;

			public const int innIssueDateView = 2131625367;

			public const int innMobileImage = 2131625043;

			public const int innRequestPasportSeries = 2131625366;

			public const int innTextView = 2131625369;

			public const int innTipExpander = 2131624729;

			public const int innTipImage = 2131624731;

			public const int inn_click_image = 2131624730;

			public const int inn_et = 2131624907;

			public const int inn_fl = 2131624906;

			public const int inn_tip = 2131624908;

			public const int inn_tip_image = 2131624909;

			public const int inspection = 2131625150;

			public const int inspection_textview = 2131625149;

			public const int invalidCode = 2131625384;

			public const int invisible = 2131624035;

			public const int invitation_ic_next = 2131625118;

			public const int ip_num = 2131624368;

			public const int ip_txt = 2131624369;

			public const int isSelectedImageView = 2131624493;

			/// <summary>
			/// issueDateEditText (2131625408), issue_date_edit (2131624995) and issue_date_et
			/// (2131624899) are three separate IDs. Reading the wrong one returns another view, or
			/// null if it is not in the layout.
			/// </summary>
			public const int issueDateEditText = 2131625408;

			public const int issue_by_et = 2131624739;

			public const int issue_date_edit = 2131624995;

			public const int issue_date_et = 2131624899;

			public const int issued_by_approved = 2131624740;

			public const int issued_by_et = 2131624994;

			public const int isuue_date_approved = 2131624738;

			public const int italic = 2131624049;

			public const int itemCheckBox = 2131624283;

			public const int itemTextView = 2131624393;

			public const int item_search_icon = 2131624324;

			public const int item_search_subtitle = 2131624326;

			public const int item_search_title = 2131624325;

			public const int item_touch_helper_previous_elevation = 2131623936;

			public const int judicialDebtBanner = 2131625030;

			public const int kids_ll = 2131625054;

			public const int kladr_hint_frame = 2131624124;

			public const int kladr_hint_text = 2131624125;

			public const int label_info = 2131624311;

			public const int label_subtitle = 2131624312;

			public const int label_title = 2131624310;

			public const int largeLabel = 2131624145;

			public const int lastStatusImage = 2131624659;

			public const int last_name = 2131625225;

			public const int last_name_approved = 2131624890;

			public const int last_name_et = 2131624889;

			public const int lawActsImageView = 2131624833;

			public const int lawActsTextView = 2131624832;

			public const int layoutLivAddress = 2131624419;

			public const int layoutLivingAddress = 2131624416;

			public const int layoutNoLivAddress = 2131624417;

			public const int layoutNoRegAddress = 2131624410;

			public const int layoutRegAddress = 2131624412;

			public const int layoutRegisterAddress = 2131624409;

			public const int left = 2131624021;

			public const int left_button = 2131624987;

			public const int legalActsLayout = 2131624830;

			public const int legalActsList = 2131624835;

			public const int light = 2131623979;

			/// <summary>
			/// line1 (2131623959) and line3 (2131623960) are consecutive. The digit in a name is
			/// not a count of the values that lie between entries.
			/// </summary>
			public const int line1 = 2131623959;

			public const int line3 = 2131623960;

			public const int linearLayout = 2131624998;

			/// <summary>
			/// Numeric suffixes do not give numeric order. linearLayout is 2131624998,
			/// linearLayout1 is 2131625080 and linearLayout2 is 2131625002, below linearLayout1.
			/// </summary>
			public const int linearLayout1 = 2131625080;

			public const int linearLayout2 = 2131625002;

			public const int linearLayoutMain = 2131624717;

			public const int linkedFineImage = 2131625049;

			public const int linkedFineText = 2131625048;

			public const int listMode = 2131623980;

			public const int listViewRadioButtonItems = 2131625218;

			public const int listViewTimeZones = 2131625373;

			public const int list_item = 2131624077;

			public const int list_item_weltelin_label = 2131624392;

			public const int livAddressString = 2131624420;

			public const int liv_address_block = 2131624639;

			public const int ll_info_points = 2131624966;

			public const int loadingImage = 2131624541;

			public const int loadingProgressBar = 2131624539;

			public const int loadingProgressWheel = 2131624542;

			public const int loginButton = 2131625061;

			public const int loginFormMainLayout = 2131625056;

			public const int logo = 2131624988;

			public const int logoAndDescLayout = 2131624579;

			public const int mail = 2131625140;

			public const int mailDetailMessage = 2131625000;

			public const int mailSettingsRecyclerView = 2131625072;

			/// <summary>
			/// mainLayout (2131625193) and main_layout (2131624552) are different IDs. The
			/// underscore form is not an alias of the camel-case form.
			/// </summary>
			public const int mainLayout = 2131625193;

			public const int main_content = 2131624722;

			public const int main_frame = 2131624177;

			public const int main_img = 2131624178;

			public const int main_layout = 2131624552;

			public const int male_rb = 2131624896;

			public const int manualInputSwitch = 2131625078;

			public const int mapAvaliableLayersRl = 2131625085;

			public const int mapPointImage = 2131624668;

			/// <summary>
			/// mapView (2131624667), map_view (2131625012) and map_view_frame (2131625081) are
			/// three distinct values. A lookup must use the exact name found in the inflated
			/// layout.
			/// </summary>
			public const int mapView = 2131624667;

			public const int map_view = 2131625012;

			public const int map_view_fragment_container = 2131624189;

			public const int map_view_frame = 2131625081;

			public const int map_view_pager = 2131625089;

			public const int masked = 2131625423;

			public const int maybe = 2131625105;

			public const int media_actions = 2131624563;

			public const int medical_insurance_expiry_date = 2131625094;

			public const int medical_insurance_expiry_date_edit = 2131625095;

			public const int medical_insurance_number = 2131625090;

			public const int menuIconImage = 2131624554;

			public const int menuImage = 2131624662;

			public const int menu_add_child = 2131625424;

			public const int menu_avatar = 2131624544;

			public const int menu_grouping = 2131625430;

			/// <summary>
			/// Because these are compile-time constants, a handler can switch on a chosen item's ID
			/// with labels such as case Resource.Id.menu_item_cancel:. The compiler rejects two
			/// case labels with equal values, so any duplicate among the IDs used in one switch
			/// would appear as a build error rather than a wrong branch.
			/// </summary>
			public const int menu_item_cancel = 2131625440;

			public const int menu_item_close = 2131625441;

			public const int menu_item_copy = 2131625427;

			public const int menu_item_filter = 2131625436;

			public const int menu_item_geolocation_off = 2131625434;

			public const int menu_item_geolocation_on = 2131625435;

			public const int menu_item_grouping = 2131625428;

			public const int menu_item_layout = 2131624551;

			public const int menu_item_print = 2131625438;

			public const int menu_item_send = 2131625437;

			public const int menu_item_support = 2131625426;

			public const int menu_next = 2131625442;

			public const int menu_search = 2131625443;

			public const int menu_without_group = 2131625429;

			public const int message = 2131624599;

			public const int messageAttachementsList = 2131624270;

			public const int messageEditText = 2131625349;

			public const int messageText = 2131625138;

			public const int message_body = 2131624361;

			public const int message_date = 2131624354;

			public const int message_icon = 2131624352;

			public const int message_id = 2131624353;

			public const int messagesLayout = 2131625329;

			public const int mi_number_text_tip = 2131625092;

			public const int mi_number_tip = 2131625091;

			public const int mi_number_tip_image = 2131625093;

			public const int middle = 2131623998;

			public const int middleLayout = 2131624448;

			public const int middle_name_approved = 2131624894;

			public const int middle_name_et = 2131624893;

			public const int mini = 2131624031;

			public const int more_button = 2131624678;

			public const int multipayment_checkbox = 2131624321;

			public const int multipayment_checkbox_list = 2131624375;

			public const int multiply = 2131623989;

			public const int myRegionTextView = 2131624265;

			public const int naimTextView = 2131625359;

			public const int name = 2131625198;

			public const int nameTextView = 2131624207;

			public const int name_user_layout = 2131624543;

			public const int navigation_header_container = 2131624152;

			public const int nd_header_contact_info = 2131624549;

			public const int nd_header_fio = 2131624548;

			public const int nd_header_first_name = 2131624547;

			public const int never = 2131624008;

			public const int new_message_text = 2131625338;

			public const int next = 2131625141;

			public const int nextButton = 2131624180;

			public const int noDataLayout = 2131624954;

			public const int noFailAddress = 2131625104;

			public const int noFingerprint = 2131624164;

			public const int none = 2131623968;

			public const int normal = 2131623969;

			public const int notSaveAddresses = 2131625102;

			public const int notification_background = 2131624572;

			public const int notification_main_column = 2131624566;

			public const int notification_main_column_container = 2131624565;

			public const int notifiesList = 2131624923;

			public const int number_et = 2131625100;

			public const int number_tip = 2131624735;

			public const int number_tip_image = 2131625101;

			public const int offDocClassTextView = 2131624203;

			public const int offenceDivitionTextView = 2131625037;

			public const int offenceTextView = 2131625046;

			public const int offenseDivisionText = 2131625039;

			public const int okImage = 2131625293;

			public const int okInfo = 2131625294;

			public const int okTitle = 2131625292;

			/// <summary>
			/// oldSumm (2131624440) and old_summ (2131625021) are separate IDs. summ (2131624377),
			/// statusAndSumLayout (2131624378) and summ_original (2131624379) form another,
			/// unrelated run.
			/// </summary>
			public const int oldSumm = 2131624440;

			public const int old_summ = 2131625021;

			public const int onlineDeliveryButton = 2131624406;

			public const int onlineDeliveryText = 2131625077;

			public const int onlineOnlyDescription = 2131625251;

			public const int onlyOnlineServicesSwitch = 2131625250;

			public const int onlyOnlineServicesText = 2131625249;

			public const int openPayment = 2131624443;

			public const int operatorName = 2131624481;

			public const int orderId = 2131624663;

			public const int orderInteractionRecyclerView = 2131625136;

			public const int orderPaymentRecycler = 2131625120;

			public const int orderTitle = 2131624664;

			public const int order_id_field = 2131625125;

			public const int order_id_label = 2131625124;

			public const int order_in_files = 2131624472;

			public const int order_out_files = 2131624468;

			public const int orders_date_formatted = 2131624450;

			public const int orders_is_mobile_image = 2131624451;

			public const int orders_status = 2131624452;

			public const int orders_status_type_image = 2131624446;

			public const int orders_title = 2131624447;

			public const int org_short_name_tv = 2131624917;

			public const int organizationTitleTextView = 2131624473;

			public const int organizationsImageView = 2131624839;

			public const int organizationsTextView = 2131624838;

			public const int outcommFormsList = 2131624851;

			public const int packed = 2131624040;

			public const int parallax = 2131624024;

			/// <summary>
			/// parent, percent, spread, wrap, packed and spread_inside hold 2131624036 to
			/// 2131624041. They are followed by barrier, chains, dimensions and direct up to
			/// 2131624045, all in the same int space as the view IDs.
			/// </summary>
			public const int parent = 2131624036;

			public const int parentPanel = 2131624081;

			public const int parent_matrix = 2131623947;

			public const int participantsList = 2131624841;

			public const int participantsTextView = 2131624836;

			public const int pasportIssueDateEdit = 2131625411;

			public const int passportText = 2131624689;

			public const int pay = 2131625375;

			public const int payMethodNameTextView = 2131625164;

			public const int payMethodsTextList = 2131624716;

			public const int pay_amount = 2131624390;

			public const int pay_button = 2131624944;

			public const int pay_card_number = 2131624388;

			public const int pay_fee = 2131624389;

			public const int pay_image = 2131624385;

			public const int pay_label = 2131624387;

			public const int pay_ll = 2131625111;

			public const int paymentNameTextView = 2131624474;

			public const int paymentSaleInfoImage = 2131625145;

			public const int payment_details = 2131625161;

			public const int payment_details_button = 2131625162;

			public const int payment_details_layout = 2131625142;

			public const int payment_info_block = 2131625018;

			public const int payment_status_image = 2131625143;

			public const int payment_status_text = 2131625020;

			public const int paymentsArrowImage = 2131624849;

			public const int paymentsEmptyMessagesLayout = 2131624979;

			public const int paymentsList = 2131624855;

			public const int paymentsTitle = 2131624848;

			public const int paymentstatusTextView = 2131625035;

			public const int pdfButton = 2131624702;

			public const int percent = 2131624037;

			public const int period_use_ll = 2131624925;

			public const int permissionCancelButton = 2131625172;

			public const int permissionDescription = 2131625173;

			public const int permissionImage = 2131625170;

			public const int permissionMessage = 2131625169;

			public const int permissionOkButton = 2131625171;

			public const int permissionTitle = 2131625168;

			public const int permission_layout = 2131625166;

			public const int permission_options_ic = 2131625204;

			public const int permission_options_ic_next = 2131625205;

			public const int permission_options_item = 2131625203;

			public const int personalDatalayout = 2131625194;

			public const int personal_data_avatar = 2131625196;

			public const int personal_data_ic_next = 2131625197;

			public const int phone = 2131625160;

			public const int phoneHeaderTextView = 2131624235;

			public const int phoneOperatorCheckedIcon = 2131624483;

			public const int phoneOperatorIcon = 2131624480;

			public const int phoneOperatorPayButton = 2131624721;

			public const int phoneOperatorSum = 2131624482;

			public const int phoneTextView = 2131624720;

			public const int phoneValueTextView = 2131624236;

			public const int phoneView = 2131624234;

			public const int photo = 2131624193;

			public const int photo_progress = 2131624192;

			public const int pin = 2131624025;

			/// <summary>
			/// pin1_frame (2131625385) sits one below pin1TextView, and the pin2 pair follows as
			/// pin2_frame 2131625387 and pin2TextView 2131625388. The _frame entry is the lower
			/// number in both pairs, but nothing outside this numbering ties them together.
			/// </summary>
			public const int pin1TextView = 2131625386;

			public const int pin1_frame = 2131625385;

			public const int pin2TextView = 2131625388;

			public const int pin2_frame = 2131625387;

			public const int pincodeMainLayout = 2131625380;

			public const int pincode_avatar = 2131625381;

			public const int placeCountTextView = 2131624842;

			public const int place_contact_email = 2131624299;

			public const int place_contact_email_layout = 2131624298;

			public const int place_contact_phone = 2131624295;

			public const int place_contact_phone_layout = 2131624294;

			public const int place_contact_web = 2131624301;

			public const int place_contact_web_layout = 2131624300;

			public const int place_text = 2131625009;

			public const int placeholder = 2131625241;

			public const int placeholder_layout = 2131625239;

			public const int placholder_icon = 2131625240;

			public const int popupImageView = 2131625220;

			public const int possibleAddress = 2131625106;

			public const int prevButton = 2131624179;

			public const int preview_layout = 2131624679;

			public const int previous_search_layout = 2131625234;

			public const int previous_search_text = 2131625235;

			public const int privatePolicy = 2131624587;

			public const int procedureTitleImageView = 2131624821;

			public const int procedureTitleTextView = 2131624803;

			public const int proceed_button = 2131625108;

			public const int profileBirthPlace = 2131625182;

			public const int profileBirthdayEdit = 2131625414;

			public const int profileBirthdayTextView = 2131625180;

			public const int profileCitizenship = 2131625415;

			public const int profileCitizenshipEdit = 2131625184;

			public const int profileDateEdit = 2131625181;

			public const int profileDepartmentCodeTextView = 2131625406;

			public const int profileEmailTextView = 2131625110;

			public const int profileFirstNameTextView = 2131625178;

			public const int profileIdDocumentNumber = 2131625407;

			public const int profileInnEditTextText = 2131624728;

			public const int profileIssueBy = 2131625405;

			public const int profileLastNameTextView = 2131625177;

			public const int profileMiddleNameTextView = 2131625179;

			public const int profileMobileTextView = 2131624965;

			public const int profilePasportLayout = 2131625410;

			public const int profilePassportRootView = 2131625409;

			public const int profilePersonalDataRootView = 2131625413;

			public const int profileSitizenshipTextView = 2131625183;

			public const int profileSnilsRootView = 2131625416;

			public const int profile_banner = 2131624216;

			public const int progress_bar = 2131624211;

			/// <summary>
			/// progress_circular (2131623942) and progress_horizontal (2131623943) are adjacent. As
			/// with the other entries, code should refer to each by name.
			/// </summary>
			public const int progress_circular = 2131623942;

			public const int progress_horizontal = 2131623943;

			public const int push_options_ic = 2131625201;

			public const int push_options_ic_next = 2131625202;

			public const int push_options_item = 2131625200;

			public const int qr_file = 2131625112;

			public const int qr_file_attachment = 2131625113;

			public const int qr_img = 2131625114;

			public const int qr_overlay = 2131624699;

			public const int questionNumber = 2131624527;

			public const int questionSwitch = 2131624525;

			public const int questionTitle = 2131624528;

			public const int question_tv = 2131624199;

			public const int radio = 2131624097;

			public const int rateImage = 2131624719;

			public const int rateLayout = 2131624653;

			public const int rateText = 2131625040;

			public const int rate_layout = 2131625332;

			public const int reasonsArrowImage = 2131624871;

			public const int reasonsTitle = 2131624870;

			public const int recipientsList = 2131624867;

			public const int redFlagImage = 2131624306;

			public const int red_mark_icon = 2131624356;

			public const int refSelectorItemText = 2131625075;

			public const int regAddressString = 2131624413;

			public const int regButtons = 2131624616;

			public const int reg_address_block = 2131624626;

			public const int reg_address_field = 2131624622;

			public const int reg_building_field = 2131624628;

			public const int reg_corp_field = 2131624627;

			public const int reg_flat_field = 2131624631;

			public const int reg_has_no_flat = 2131624630;

			public const int reg_house_field = 2131624623;

			public const int reg_index_field = 2131624629;

			public const int reg_kladr_hint_frame = 2131624624;

			public const int reg_kladr_hint_text = 2131624625;

			public const int reg_suc_button = 2131625230;

			public const int reg_suc_layout = 2131625228;

			public const int regilarPaymrntInfoBlock = 2131624705;

			public const int regionIndicatorImage = 2131625222;

			public const int regionTipRecyclerView = 2131625243;

			public const int regionTitle = 2131624492;

			public const int regionValue = 2131625245;

			public const int region_search = 2131625439;

			public const int regionalDepartmentsRecyclerView = 2131625224;

			public const int regions_progress = 2131625121;

			public const int register = 2131625063;

			public const int registerButtonLayout = 2131625187;

			public const int registration_toolbar = 2131625229;

			public const int rejectThirdParty = 2131625117;

			public const int relative_container = 2131624209;

			public const int remind_later = 2131624187;

			public const int repeatButton = 2131624972;

			public const int reportPlaceTextView = 2131625011;

			public const int request_consents_list = 2131624920;

			public const int request_date_update_ll = 2131624927;

			public const int request_initiator_ll = 2131624921;

			public const int requestdate_ll = 2131624926;

			public const int requested_data_list_ll = 2131624919;

			public const int reset_pincode_link = 2131625389;

			public const int responsible_for_data_ll = 2131624924;

			public const int resultsArrowImage = 2131624877;

			public const int resultsTextView = 2131624879;

			public const int resultsTitle = 2131624876;

			public const int right = 2131624022;

			public const int rightArrowImage = 2131624428;

			public const int right_icon = 2131624571;

			public const int right_side = 2131624567;

			/// <summary>
			/// The sixteen roboto_ entries run without a gap from roboto_black at 2131624052 to
			/// roboto_thin_italic at 2131624067, in the same order as their names here. Even so,
			/// the lookup should name the wanted constant directly.
			/// </summary>
			public const int roboto_black = 2131624052;

			public const int roboto_black_italic = 2131624053;

			public const int roboto_bold = 2131624054;

			public const int roboto_bold_italic = 2131624055;

			public const int roboto_condensed = 2131624056;

			public const int roboto_condensed_bold = 2131624057;

			public const int roboto_condensed_bold_italic = 2131624058;

			public const int roboto_condensed_italic = 2131624059;

			public const int roboto_italic = 2131624060;

			public const int roboto_light = 2131624061;

			public const int roboto_light_italic = 2131624062;

			public const int roboto_medium = 2131624063;

			public const int roboto_medium_italic = 2131624064;

			public const int roboto_regular = 2131624065;

			public const int roboto_thin = 2131624066;

			public const int roboto_thin_italic = 2131624067;

			public const int rootLL = 2131624135;

			public const int rootLayout = 2131624819;

			public const int rootMenuRecyclerView = 2131624589;

			/// <summary>
			/// rootView (2131624264) and root_view (2131624196) are different IDs, as are
			/// rootLayout (2131624819) and root_layout (2131625015). The casing and underscores at
			/// a call site choose between them.
			/// </summary>
			public const int rootView = 2131624264;

			public const int root_content_frame = 2131624608;

			public const int root_layout = 2131625015;

			public const int root_order_container = 2131625087;

			public const int root_rl = 2131624275;

			public const int root_scroll = 2131624197;

			public const int root_toolbar_actionbar = 2131624590;

			public const int root_view = 2131624196;

			public const int routeWebView = 2131625233;

			public const int rubl_text = 2131624707;

			public const int saleInfoView = 2131624441;

			public const int salesDateTextView = 2131624437;

			public const int salesDutyInfoBlock = 2131624436;

			public const int salesPaymrntInfoBlock = 2131624708;

			public const int satellite = 2131623970;

			public const int save_command = 2131624695;

			public const int save_image_matrix = 2131623948;

			public const int save_non_transition_alpha = 2131623949;

			public const int save_scale_type = 2131623950;

			public const int scAddress = 2131624226;

			public const int scSchedule = 2131624227;

			public const int scTitle = 2131624225;

			public const int sc_info_fragment_container = 2131624190;

			public const int sc_lst_list = 2131624195;

			public const int sc_tv_Address = 2131624535;

			public const int sc_tv_Distance = 2131624534;

			public const int sc_tv_Name = 2131624533;

			public const int sc_tv_OperationTime = 2131624536;

			public const int scanTextView = 2131625379;

			public const int scheduleHeaderTextView = 2131624241;

			public const int scheduleModeHeaderTextView = 2131624252;

			public const int scheduleValueTextView = 2131624242;

			public const int scheduleView = 2131624240;

			public const int schedule_field = 2131624292;

			public const int schedule_header = 2131624291;

			public const int schedule_layout = 2131624290;

			public const int screen = 2131623990;

			public const int scroll = 2131624015;

			public const int scrollContent = 2131624963;

			public const int scrollIndicatorDown = 2131624087;

			public const int scrollIndicatorUp = 2131624083;

			/// <summary>
			/// scrollView (2131624084) and scrollview (2131625310) differ only in the case of one
			/// letter. C# identifiers are case-sensitive, so each spelling binds a different number
			/// and a different view.
			/// </summary>
			public const int scrollView = 2131624084;

			public const int scrollable = 2131624033;

			public const int scrollview = 2131625310;

			public const int searchClearImage = 2131624776;

			public const int searchClearView = 2131624777;

			public const int searchEditText = 2131624775;

			public const int searchEverywhereAccessory = 2131625283;

			public const int searchEverywhereIcon = 2131625281;

			public const int searchEverywhereText = 2131625282;

			public const int searchFinesButton = 2131625363;

			public const int searchImage = 2131624774;

			public const int searchLayout = 2131624773;

			public const int searchLayout_categories = 2131624792;

			public const int searchTabLayout = 2131624952;

			public const int searchViewPager = 2131624953;

			public const int search_badge = 2131624108;

			public const int search_bar = 2131624107;

			public const int search_button = 2131624109;

			public const int search_close_btn = 2131624114;

			public const int search_edit_frame = 2131624110;

			public const int search_empty = 2131625278;

			public const int search_footer = 2131625280;

			public const int search_go_btn = 2131624116;

			public const int search_mag_icon = 2131624111;

			public const int search_plate = 2131624112;

			public const int search_progress = 2131625238;

			public const int search_recycler_view = 2131624956;

			public const int search_result = 2131625279;

			public const int search_settings = 2131625432;

			public const int search_src_text = 2131624113;

			public const int search_throbber = 2131624955;

			public const int search_voice_btn = 2131624117;

			public const int sectionText = 2131624555;

			public const int select_dialog_listview = 2131624118;

			public const int select_faq_theme_text = 2131625274;

			public const int send = 2131625347;

			public const int sendMessageImage = 2131625139;

			public const int sendToZENDATRAImage = 2131625362;

			public const int sendToZENDATRALayout = 2131625360;

			public const int sendToZENDATRAText = 2131625361;

			public const int send_code_text = 2131625109;

			public const int sender_block = 2131624355;

			public const int sender_tv = 2131624463;

			public const int separator = 2131624327;

			public const int serial_number_et = 2131624993;

			public const int series_et = 2131625098;

			public const int series_tip = 2131624750;

			public const int series_tip_image = 2131625099;

			public const int serivicesRecyclerView = 2131625107;

			public const int serviceCentersHeader = 2131624194;

			public const int serviceDepartmentIcon = 2131624790;

			public const int serviceDepartmentTitle = 2131624791;

			public const int serviceDepartmentsHeaderLayout = 2131624788;

			public const int serviceDescriptionArrow = 2131624806;

			public const int serviceDescriptionLayout = 2131624804;

			public const int serviceDescriptionTextView = 2131624805;

			public const int serviceIcon = 2131624315;

			public const int serviceImage = 2131625097;

			public const int serviceInfoButton = 2131625419;

			public const int serviceOrderLayout = 2131624823;

			public const int serviceProvidedByHeader = 2131624816;

			public const int serviceTitle = 2131624316;

			public const int service_desc_field = 2131625128;

			public const int service_desc_ic_next = 2131625126;

			public const int service_desc_label = 2131625127;

			public const int service_list_frame = 2131625082;

			public const int servicesLayout = 2131624801;

			public const int servicesLinearLayout = 2131624175;

			public const int servicesRecyclerView = 2131625083;

			public const int servicesTabLayout = 2131625259;

			public const int servicesTitle = 2131625246;

			public const int servicesValue = 2131625247;

			public const int servicesViewPager = 2131625260;

			public const int services_progress = 2131624176;

			public const int share_layout = 2131625325;

			public const int shortNumber = 2131625314;

			public const int shortNumberImage = 2131625305;

			public const int shortNumberInfo = 2131625306;

			public const int shortNumberLayout = 2131625313;

			public const int shortNumberTitle = 2131625304;

			public const int shortcut = 2131624096;

			public const int showCustom = 2131623984;

			public const int showFederalServiseListButton = 2131625003;

			public const int showFeedback = 2131625335;

			public const int showHome = 2131623985;

			public const int showTitle = 2131623986;

			public const int show_hide_text = 2131625025;

			public const int sign_image = 2131624343;

			public const int sit_groups_text = 2131624268;

			public const int situationsRecyclerView = 2131624769;

			public const int situationsSearchNoResultLayout = 2131624770;

			public const int situationsSearchNoResultText = 2131624771;

			public const int slideLogon = 2131624181;

			public const int smallLabel = 2131624144;

			public const int snack_coord_layout = 2131624772;

			public const int snackbar_action = 2131624151;

			public const int snackbar_text = 2131624150;

			public const int snap = 2131624016;

			public const int snils = 2131624687;

			public const int snilsInput = 2131624723;

			public const int snilsStateImageView = 2131624686;

			public const int snilsUsage = 2131625417;

			public const int snils_click_image = 2131624725;

			/// <summary>
			/// snils_fl, snils_et, snils_tip and snils_tip_image run from 2131624902 to 2131624905.
			/// The inn_ entries with the same suffixes continue straight on from 2131624906 to
			/// 2131624909. snilsInput (2131624723) and snils (2131624687) lie elsewhere.
			/// </summary>
			public const int snils_et = 2131624903;

			public const int snils_fl = 2131624902;

			public const int snils_tip = 2131624904;

			public const int snils_tip_image = 2131624905;

			public const int social_group_text = 2131625268;

			public const int social_recycler = 2131625266;

			public const int space2 = 2131624789;

			public const int spacer = 2131624080;

			public const int splashBgImageView = 2131625269;

			public const int split_action_bar = 2131623944;

			public const int spread = 2131624038;

			public const int spread_inside = 2131624041;

			public const int src_atop = 2131623991;

			public const int src_in = 2131623992;

			public const int src_over = 2131623993;

			public const int srollView = 2131625376;

			public const int sssr_act_number_tip = 2131624743;

			public const int sssr_number_tip = 2131624741;

			public const int sssr_series_tip = 2131624734;

			public const int standard = 2131623975;

			public const int starImage = 2131624519;

			public const int starsLayout = 2131624526;

			public const int starsRecycler = 2131624529;

			public const int start = 2131624023;

			public const int status = 2131624380;

			public const int statusAndSumLayout = 2131624378;

			public const int statusDate = 2131624462;

			public const int statusHistoryLL = 2131625132;

			public const int statusImage = 2131624460;

			public const int statusNameTextView = 2131624475;

			public const int statusTitle = 2131624461;

			public const int status_bar_latest_event_content = 2131624562;

			public const int status_container = 2131624504;

			public const int status_iv = 2131624277;

			public const int status_layout = 2131625134;

			/// <summary>
			/// Here the numbers do step by one: step1tv 2131625174, step2tv 2131625175, step3tv
			/// 2131625176. Writing each name still keeps a call independent of this numbering.
			/// </summary>
			public const int step1tv = 2131625174;

			public const int step2tv = 2131625175;

			public const int step3tv = 2131625176;

			public const int subDepartment = 2131624674;

			public const int subDepartmentDescTextView = 2131624497;

			public const int subDepartmentIconImageView = 2131624495;

			public const int subDepartmentTitle = 2131624673;

			public const int subDepartmentTitleTextView = 2131624496;

			public const int subjectTextView = 2131624358;

			public const int subject_text = 2131625337;

			public const int submenuarrow = 2131624098;

			public const int submitButton = 2131624171;

			public const int submit_area = 2131624115;

			public const int subscribe_image = 2131624435;

			public const int subservicesListView = 2131625253;

			public const int subtitle = 2131624213;

			public const int suggestionTv = 2131624494;

			public const int suggestionsRv = 2131625242;

			public const int suggestsRecyclerView = 2131625237;

			public const int summ = 2131624377;

			public const int summ_original = 2131624379;

			public const int summaTextView = 2131624718;

			public const int supportAttachementsRecyclerView = 2131625331;

			public const int supportButtonImage = 2131624444;

			public const int supportMessagesRecyclerView = 2131625330;

			public const int support_contacts_layout = 2131625284;

			public const int surveyDate = 2131624523;

			public const int surveyDepartment = 2131624520;

			public const int surveyPassport = 2131624521;

			public const int surveyTarget = 2131624522;

			public const int swipeRefreshLayoutEmpty = 2131624978;

			public const int swipe_layout = 2131624680;

			public const int swiped_view = 2131624335;

			public const int switchLayout = 2131624524;

			public const int switchcompat = 2131624490;

			public const int tabDocHost_support = 2131624883;

			public const int tabHost_mapView = 2131625079;

			public const int tabMode = 2131623981;

			public const int tabs_frame = 2131625231;

			public const int tag_transition_group = 2131623961;

			public const int target_ll = 2131624918;

			public const int taskOrderImageView = 2131624826;

			public const int taskOrderTextView = 2131624825;

			public const int telegramImage = 2131625319;

			public const int telegramLayout = 2131625317;

			public const int telegramNumber = 2131625320;

			public const int telegramTitle = 2131625318;

			public const int templateButton = 2131624328;

			public const int termsTextView = 2131624861;

			public const int terrain = 2131623971;

			public const int text = 2131623962;

			public const int text2 = 2131623963;

			public const int textField = 2131624168;

			public const int textLayout = 2131624167;

			public const int textSpacerNoButtons = 2131624086;

			public const int textSpacerNoTitle = 2131624085;

			/// <summary>
			/// textView is 2131624503, textView1 to textView3 are 2131624600 to 2131624602, and
			/// textView4 jumps to 2131625186. The suffix does not give an offset from textView.
			/// </summary>
			public const int textView = 2131624503;

			public const int textView1 = 2131624600;

			public const int textView2 = 2131624601;

			public const int textView3 = 2131624602;

			public const int textView4 = 2131625186;

			public const int textViewFirstName = 2131624581;

			public const int textViewPleaseRegister = 2131625064;

			public const int textViewReg = 2131625189;

			/// <summary>
			/// textViewStatus (2131624540), textview_status (2131624363) and status (2131624380)
			/// are three distinct values. Only the exact spelling resolves to a given one.
			/// </summary>
			public const int textViewStatus = 2131624540;

			public const int textViewTitle = 2131625216;

			public const int text_input_password_toggle = 2131624157;

			public const int text_ll = 2131624276;

			public const int textboxes = 2131624491;

			public const int textinput_counter = 2131623956;

			public const int textinput_error = 2131623957;

			public const int textureViewNoAccountYet = 2131625062;

			public const int textview_status = 2131624363;

			public const int textview_support_message_body = 2131624537;

			public const int textview_support_message_date = 2131624538;

			public const int thanksTextView = 2131625270;

			public const int time = 2131624568;

			public const int timeLimitsArrowImage = 2131624859;

			public const int timeLimitsTitle = 2131624858;

			/// <summary>
			/// title belongs to the low run with text (2131623962) and text2 (2131623963), while
			/// title2 is 2131625211. title_tv (2131624518) and title_tvv (2131624914) are separate
			/// IDs as well.
			/// </summary>
			public const int title = 2131623964;

			public const int title2 = 2131625211;

			public const int titleDividerNoCustom = 2131624093;

			public const int titleGepsAddr = 2131624423;

			public const int titleLayout = 2131625215;

			public const int titleName = 2131624429;

			public const int titleText = 2131625370;

			public const int titleTextView = 2131624229;

			public const int title_template = 2131624091;

			public const int title_tv = 2131624518;

			public const int title_tvv = 2131624914;

			public const int to_pushes = 2131625214;

			public const int toolbar = 2131624676;

			/// <summary>
			/// toolbar (2131624676), toolbar_actionbar, root_toolbar_actionbar (2131624590),
			/// debts_toolbar_actionbar (2131624937), feed_toolbar_actionbar (2131624982) and
			/// faq_toolbar_actionbar (2131625272) are six separate IDs. A screen must look up the
			/// one that its own layout declares.
			/// </summary>
			public const int toolbar_actionbar = 2131624578;

			public const int toolbar_barcode = 2131624698;

			public const int toolbar_linear = 2131624591;

			public const int toolbar_logo = 2131624596;

			public const int toolbar_title = 2131624595;

			public const int top = 2131624011;

			public const int topLayout = 2131624445;

			public const int topPanel = 2131624090;

			public const int top_text = 2131625355;

			public const int total = 2131624319;

			public const int totalSumTextView = 2131624477;

			public const int touch_outside = 2131624148;

			public const int transactionNumberTextView = 2131625165;

			public const int transition_current_scene = 2131623951;

			public const int transition_layout_save = 2131623952;

			public const int transition_position = 2131623953;

			public const int transition_scene_layoutid_cache = 2131623954;

			public const int transition_transform = 2131623955;

			public const int triangle = 2131624068;

			public const int turn_off = 2131624186;

			public const int turn_on = 2131624188;

			public const int tutorial_view_pager = 2131624989;

			public const int tv_spiner_route_type = 2131624597;

			public const int twitterImage = 2131625299;

			public const int twitterInfo = 2131625300;

			public const int twitterTitle = 2131625298;

			public const int tz_pushes = 2131625212;

			public const int uinDescription = 2131625377;

			public const int unathorizedMessageEmail = 2131625345;

			public const int unathorizedMessageFio = 2131625344;

			public const int unathorizedMessagePhone = 2131625346;

			public const int unauth_block = 2131625343;

			public const int underline = 2131624069;

			public const int uniform = 2131623994;

			public const int unread_list = 2131625023;

			public const int up = 2131623945;

			public const int urlImageView = 2131624206;

			public const int usageTerms = 2131624586;

			public const int useLogo = 2131623987;

			public const int userInfoTextView = 2131625368;

			public const int userRegDataLayout = 2131624582;

			public const int vehicleAddButton = 2131624400;

			public const int vehicleAddImage = 2131624401;

			public const int vehicleDeleteImage = 2131624394;

			public const int vehicleName = 2131624395;

			public const int vehicleRegNumber = 2131624397;

			public const int vehicleSorTipExpander = 2131624399;

			public const int vehicleSorTipImage = 2131624398;

			public const int vehicleSts = 2131624396;

			public const int vehicleVyTipExpander = 2131624957;

			public const int vehicleVyTipImage = 2131624962;

			public const int vehicle_item = 2131624484;

			public const int vehiclesContainer = 2131625402;

			public const int vehicles_recycler_view = 2131625403;

			public const int verificationDebtsText = 2131624366;

			public const int verify_blocked_dialog = 2131625404;

			public const int vertical = 2131624051;

			public const int vidnalogTextView = 2131625358;

			public const int view = 2131624654;

			public const int view_offset_helper = 2131623958;

			public const int view_pager = 2131624681;

			public const int violationDateLL = 2131625007;

			public const int violationPlaceTextView = 2131625033;

			public const int violationPlaceView = 2131625032;

			public const int violationReasonTextView = 2131625006;

			public const int violation_block = 2131625004;

			/// <summary>
			/// visible (2131625422) and masked (2131625423) are adjacent, just after contentFrame
			/// at 2131625421. This lies far from invisible and gone, the other names in their
			/// group.
			/// </summary>
			public const int visible = 2131625422;

			public const int vkImage = 2131625290;

			public const int vkInfo = 2131625291;

			public const int vkTitle = 2131625289;

			public const int webHeaderTextView = 2131624262;

			public const int webSiteView = 2131624249;

			public const int webValueTextView = 2131624263;

			/// <summary>
			/// webView (2131624261) and webview (2131624576) differ only in letter case. They are
			/// two constants with two values, so the casing at a call site decides which element is
			/// meant.
			/// </summary>
			public const int webView = 2131624261;

			public const int websiteHeaderTextView = 2131624250;

			public const int websiteValueTextView = 2131624251;

			public const int webview = 2131624576;

			public const int whiteSpace = 2131625068;

			public const int white_button = 2131624782;

			/// <summary>
			/// white_space (2131624991) and whiteSpace (2131625068) are unrelated numbers, even
			/// though their names differ only in form.
			/// </summary>
			public const int white_space = 2131624991;

			public const int wide = 2131623976;

			public const int withText = 2131624009;

			public const int wrap = 2131624039;

			public const int wrap_content = 2131623995;

			/// <summary>
			/// write_support is 2131624198, but write_support1 is 2131624201, not the next number.
			/// question_tv (2131624199) and answer_wv (2131624200) lie in between, and
			/// write_support_btn is 2131625420.
			/// </summary>
			public const int write_support = 2131624198;

			public const int write_support1 = 2131624201;

			public const int write_support2 = 2131624202;

			public const int write_support_btn = 2131625420;

			public const int write_to_support_frame = 2131625277;

			public const int yesFingerprint = 2131624163;

			/// <summary>
			/// zipEditLayout (2131624613) is one below zipEdit (2131624614), the reverse of the
			/// order the names appear in.
			/// </summary>
			public const int zipEdit = 2131624614;

			public const int zipEditLayout = 2131624613;
		}
	}
}
#pragma warning restore 1591
