#pragma warning disable 1591

namespace SolnoLor.Business.Droid {
	
	
	public partial class Resource {
		
		public partial class Id {
			
			public const int ALT = 2131689542;
			
			public const int Answer = 2131690120;
			
			public const int AnswerLabel = 2131690119;
			
			public const int Answers = 2131690121;
			
			public const int Arrow = 2131690116;
			
			public const int BottomAppealButton = 2131689785;
			
			public const int BottomTv = 2131690133;
			
			public const int Button = 2131690114;
			
			public const int CTRL = 2131689543;
			
			public const int CategoryKeyTv = 2131690136;
			
			public const int CategoryValueTv = 2131690135;
			
			public const int ChangeNoFlat = 2131690901;
			
			public const int ChangeNoHouse = 2131690899;
			
			public const int ClickAbleArea = 2131690117;
			
			public const int ComplaintBtn = 2131690862;
			
			public const int ConfidentialPoliticText = 2131690460;
			
			public const int Divider = 2131690261;
			
			public const int EmployeeCorporateContactEt = 2131689763;
			
			public const int EmployeeCorporateContactInput = 2131689762;
			
			public const int EmployeeCorporatePhoneEt = 2131689773;
			
			public const int EmployeeEmailTv = 2131689736;
			
			public const int EmployeeFioTv = 2131689735;
			
			public const int EmployeeFirstNameEt = 2131689757;
			
			public const int EmployeeFirstNameInput = 2131689756;
			
			public const int EmployeeLastNameEt = 2131689755;
			
			public const int EmployeeLastNameInput = 2131689754;
			
			public const int EmployeePatronymicEt = 2131689759;
			
			public const int EmployeePatronymicInput = 2131689758;
			
			public const int EmployeePositionEt = 2131689774;
			
			public const int EmployeeSnilsEt = 2131689761;
			
			public const int EmployeeSnilsInput = 2131689760;
			
			public const int ErpidEt = 2131690875;
			
			public const int FUNCTION = 2131689544;
			
			public const int Hint = 2131690138;
			
			public const int InNewStatus = 2131690137;
			
			public const int InRussiaPhoneNumber = 2131690345;
			
			public const int InRussiaPhoneNumber2 = 2131690348;
			
			public const int KeyTv = 2131690131;
			
			public const int LeftImg = 2131690125;
			
			public const int META = 2131689545;
			
			public const int MainText = 2131690867;
			
			public const int MakeSureBtn = 2131690858;
			
			public const int MakeSureTv = 2131690857;
			
			public const int MvvmCrossTagId = 2131689508;
			
			public const int MvxBindingTagUnique = 2131689509;
			
			public const int No = 2131690123;
			
			public const int None = 2131690122;
			
			public const int NotInRussiaPhoneNumber = 2131690350;
			
			public const int OrgProvidePowerOfAttorneyText = 2131690245;
			
			public const int PowerOfAttorneyLayout = 2131689775;
			
			public const int QrCodeBtn = 2131690876;
			
			public const int RightImg = 2131690126;
			
			public const int RiskTv = 2131690134;
			
			public const int SHIFT = 2131689546;
			
			public const int SYM = 2131689547;
			
			public const int SearchBtn = 2131690877;
			
			public const int StatusDescription = 2131690130;
			
			public const int StatusIcon = 2131690128;
			
			public const int StatusText = 2131690246;
			
			public const int StatusTitle = 2131690129;
			
			public const int Subtitle = 2131690118;
			
			public const int System = 2131690244;
			
			public const int Title = 2131690115;
			
			public const int ToBeginningBtn = 2131690869;
			
			public const int ToRequirementListBtn = 2131690868;
			
			public const int UinRegionalFinesTextView = 2131690809;
			
			public const int Underline = 2131690127;
			
			public const int UsageTermsValnozoImage = 2131689679;
			
			public const int UsageTermsValnozoText = 2131689678;
			
			public const int UsageTermsImage = 2131689677;
			
			public const int UsageTermsText = 2131689676;
			
			public const int ValidityPeriodText = 2131690247;
			
			public const int ValueTv = 2131690132;
			
			public const int ViolationReasonTextView = 2131690794;
			
			public const int Yes = 2131690124;
			
			public const int aboutAppHeaderLayout = 2131689674;
			
			public const int about_service = 2131691123;
			
			public const int acceptThirdParty = 2131690921;
			
			public const int acceptedItemList = 2131689914;
			
			public const int act_acquainted = 2131689847;
			
			public const int act_cancel_info = 2131689853;
			
			public const int act_check_date = 2131689843;
			
			public const int act_check_time_length = 2131689844;
			
			public const int act_date_create = 2131689845;
			
			public const int act_inability_reason = 2131689852;
			
			public const int act_place_create = 2131689846;
			
			public const int action0 = 2131690360;
			
			public const int actionButton = 2131690507;
			
			public const int actionButtonsLayout = 2131691008;
			
			public const int actionTextView = 2131691040;
			
			public const int action_bar = 2131689658;
			
			public const int action_bar_activity_content = 2131689473;
			
			public const int action_bar_container = 2131689657;
			
			public const int action_bar_root = 2131689653;
			
			public const int action_bar_spinner = 2131689474;
			
			public const int action_bar_subtitle = 2131689623;
			
			public const int action_bar_title = 2131689622;
			
			public const int action_container = 2131690357;
			
			public const int action_context_bar = 2131689659;
			
			public const int action_divider = 2131690364;
			
			public const int action_image = 2131690358;
			
			public const int action_menu_divider = 2131689475;
			
			public const int action_menu_presenter = 2131689476;
			
			public const int action_mode_bar = 2131689655;
			
			public const int action_mode_bar_stub = 2131689654;
			
			public const int action_mode_close_button = 2131689624;
			
			public const int action_text = 2131690359;
			
			public const int actions = 2131690373;
			
			public const int activity_chooser_view_content = 2131689625;
			
			public const int activity_main = 2131690544;
			
			public const int add = 2131689531;
			
			public const int addAreaEditText = 2131690765;
			
			public const int addAreaTextView = 2131690764;
			
			public const int addAttachmentImage = 2131690933;
			
			public const int addAttachmentsImageAuth = 2131691114;
			
			public const int addAttachmentsImageReply = 2131691119;
			
			public const int addButton = 2131690175;
			
			public const int addInfoArrow = 2131690636;
			
			public const int addInfoLayout = 2131690634;
			
			public const int addInfoTextView = 2131690635;
			
			public const int addStreetEditText = 2131690767;
			
			public const int addStreetTextView = 2131690766;
			
			public const int additionalLawActsHeaderLayout = 2131690651;
			
			public const int additionalLawActsSliderLayout = 2131690654;
			
			public const int additionalOrganizationsHeaderLayout = 2131690657;
			
			public const int additionalOrganizationssSliderLayout = 2131690660;
			
			public const int additionalPersonalSnilsView = 2131690568;
			
			public const int additionalProcedureTitleLayout = 2131690640;
			
			public const int additionalProcedureTitleSliderLayout = 2131690642;
			
			public const int additionalTaskOrderHeaderLayout = 2131690644;
			
			public const int additionalTaskOrderSliderLayout = 2131690647;
			
			public const int address = 2131690524;
			
			public const int addressEdit = 2131690466;
			
			public const int addressEditLayout = 2131690465;
			
			public const int addressHeaderTextView = 2131689973;
			
			public const int addressString = 2131690182;
			
			public const int addressTitle = 2131690523;
			
			public const int addressValueTextView = 2131689974;
			
			public const int addressView = 2131689972;
			
			public const int address_field = 2131689683;
			
			public const int address_iv = 2131690924;
			
			public const int address_label = 2131689682;
			
			public const int address_layout = 2131690003;
			
			public const int address_registration = 2131690471;
			
			public const int address_type_title = 2131689681;
			
			public const int adjust_height = 2131689515;
			
			public const int adjust_width = 2131689516;
			
			public const int adressHeaderText = 2131689934;
			
			public const int adressInputBlock = 2131690500;
			
			public const int adressInputEditText = 2131690501;
			
			public const int adressTipRecyclerView = 2131690467;
			
			public const int adressTipText = 2131689935;
			
			public const int adress_frame = 2131689680;
			
			public const int adressesIsSameSwitch = 2131690473;
			
			public const int adresses_same_switch = 2131690489;
			
			public const int adsressTextView = 2131690152;
			
			public const int afterRegistrationText1 = 2131691197;
			
			public const int afterRegistrationText2 = 2131691189;
			
			public const int alertTitle = 2131689644;
			
			public const int all = 2131689584;
			
			public const int allRegionsList = 2131690616;
			
			public const int all_orders = 2131690390;
			
			public const int all_orders_list = 2131690378;
			
			public const int all_orders_not_found = 2131690376;
			
			public const int all_orders_swipe_to_refresh = 2131690377;
			
			public const int alreadyHaveAccountGoToAuth = 2131690433;
			
			public const int always = 2131689548;
			
			public const int amountLayout = 2131690278;
			
			public const int amountSumm = 2131690560;
			
			public const int amountTextView = 2131690939;
			
			public const int anchor = 2131690476;
			
			public const int annotationText = 2131690181;
			
			public const int answer_wv = 2131689898;
			
			public const int answers_template = 2131691124;
			
			public const int apartmentEditText = 2131690775;
			
			public const int apartmentLayout = 2131690774;
			
			public const int apartmentTextView = 2131690853;
			
			public const int appBarLayout = 2131689748;
			
			public const int appealTextView = 2131690648;
			
			public const int applyFilterButton = 2131689799;
			
			public const int areaCityEditText = 2131690759;
			
			public const int areaCityTextView = 2131690758;
			
			public const int arrow = 2131689944;
			
			public const int arrowSpace = 2131690027;
			
			public const int arrow_ic = 2131690285;
			
			public const int arrow_icon = 2131690793;
			
			public const int async = 2131689585;
			
			public const int attachSize = 2131689938;
			
			public const int attachement_close_badge = 2131690307;
			
			public const int attachement_image = 2131690306;
			
			public const int attachements_list_mvx = 2131691115;
			
			public const int attachmentBaseLayout = 2131690062;
			
			public const int attachmentFileImage = 2131690063;
			
			public const int attachmentFileName = 2131690064;
			
			public const int attachmentFileSize = 2131690065;
			
			public const int attachmentsLayout = 2131690784;
			
			public const int auth_block = 2131691112;
			
			public const int auto = 2131689520;
			
			public const int autoDefinitionView = 2131690613;
			
			public const int avatar_image = 2131690545;
			
			public const int backButton = 2131689744;
			
			public const int back_arrow_btn = 2131689751;
			
			public const int back_button = 2131690526;
			
			public const int background = 2131690097;
			
			public const int badge = 2131690441;
			
			public const int badgeLayout = 2131690338;
			
			public const int badgeText = 2131690342;
			
			public const int bannerImage = 2131691209;
			
			public const int bannerLayout = 2131691207;
			
			public const int bannerText = 2131691208;
			
			public const int banner_action_text = 2131690192;
			
			public const int banner_header = 2131690190;
			
			public const int banner_icon = 2131690186;
			
			public const int banner_root = 2131689942;
			
			public const int banner_template = 2131690185;
			
			public const int banner_text = 2131690191;
			
			public const int banner_text_layout = 2131690189;
			
			public const int bannersLayout = 2131690265;
			
			public const int bannersViewPager = 2131690269;
			
			public const int bannersWebFormRecyclerView = 2131690268;
			
			public const int bannersWebFormViewPager = 2131690266;
			
			public const int banners_recycler = 2131691039;
			
			public const int baseBlock = 2131690474;
			
			public const int baseDepartmentServicesBlock = 2131690600;
			
			public const int baseFormStepLayout = 2131689739;
			
			public const int baseHeaderLayout = 2131690602;
			
			public const int baseMessageTextWebView = 2131690082;
			
			public const int baseline = 2131689601;
			
			public const int beginning = 2131689539;
			
			public const int billAmountTextView = 2131690554;
			
			public const int billCommisionDescriptionTextView = 2131690558;
			
			public const int billCommisionInfoLayout = 2131690557;
			
			public const int billDateTextView = 2131690552;
			
			public const int billInfoTextView = 2131690803;
			
			public const int billNameTextView = 2131690551;
			
			public const int billNumberTextView = 2131690943;
			
			public const int bill_summ = 2131690043;
			
			public const int blocking = 2131689586;
			
			public const int body_ll = 2131691051;
			
			public const int bottom = 2131689553;
			
			public const int bottomButton = 2131689778;
			
			public const int bottomButtonTv = 2131689901;
			
			public const int bottomLayout = 2131690209;
			
			public const int bottom_sheet = 2131690905;
			
			public const int bottom_space = 2131690412;
			
			public const int btnLayout = 2131690750;
			
			public const int btn_action = 2131689750;
			
			public const int btn_bckspc_2 = 2131691175;
			
			public const int btn_delete = 2131689753;
			
			public const int btn_delete_liv = 2131690488;
			
			public const int btn_delete_reg = 2131690475;
			
			public const int btn_edit = 2131690898;
			
			public const int btn_eight = 2131691171;
			
			public const int btn_end_date = 2131690383;
			
			public const int btn_five = 2131691168;
			
			public const int btn_four = 2131691167;
			
			public const int btn_nine = 2131691172;
			
			public const int btn_one = 2131691164;
			
			public const int btn_pay = 2131690049;
			
			public const int btn_rate = 2131691106;
			
			public const int btn_sbmt = 2131690776;
			
			public const int btn_selected_state_org = 2131690384;
			
			public const int btn_seven = 2131691170;
			
			public const int btn_six = 2131691169;
			
			public const int btn_start_date = 2131690382;
			
			public const int btn_submit = 2131689884;
			
			public const int btn_three = 2131691166;
			
			public const int btn_two = 2131691165;
			
			public const int btn_zero = 2131691174;
			
			public const int build1EditText = 2131690771;
			
			public const int build1TextView = 2131690851;
			
			public const int build2EditText = 2131690773;
			
			public const int build2Layout = 2131690772;
			
			public const int build2TextView = 2131690852;
			
			public const int buildingLayout = 2131690770;
			
			public const int building_field = 2131689692;
			
			public const int building_label = 2131689693;
			
			public const int burger_container = 2131690439;
			
			public const int burger_menu = 2131690440;
			
			public const int button = 2131689862;
			
			public const int buttonClose = 2131690982;
			
			public const int buttonEnter = 2131690983;
			
			public const int buttonFacebook = 2131691098;
			
			public const int buttonFrgu = 2131690895;
			
			public const int buttonMapObjects = 2131690896;
			
			public const int buttonPanel = 2131689631;
			
			public const int buttonRegistry = 2131690422;
			
			public const int buttonSave = 2131691010;
			
			public const int buttonSupport = 2131690894;
			
			public const int buttonToggleFlash = 2131690549;
			
			public const int buttonTwitter = 2131691099;
			
			public const int buttonVk = 2131691100;
			
			public const int button_delete = 2131690055;
			
			public const int button_delete_frame = 2131690054;
			
			public const int button_edit = 2131690533;
			
			public const int button_layout = 2131690508;
			
			public const int button_pay = 2131690144;
			
			public const int button_pay_frame = 2131690143;
			
			public const int button_report = 2131691133;
			
			public const int button_tz = 2131691145;
			
			public const int buttons = 2131689772;
			
			public const int buttonsLayout = 2131690741;
			
			public const int buttons_container = 2131689797;
			
			public const int callCenterHeaderTextView = 2131689964;
			
			public const int callCenterValueTextView = 2131689965;
			
			public const int callCenterView = 2131689963;
			
			public const int callLinkButton = 2131690808;
			
			public const int canSelectImageView = 2131690842;
			
			public const int canSelectStreet2ImageView = 2131690849;
			
			public const int canSelectTownImage = 2131690846;
			
			public const int canSubmitLayout = 2131689746;
			
			public const int cancelFingerprint = 2131689731;
			
			public const int cancel_action = 2131690361;
			
			public const int canselectDistrictImage = 2131690838;
			
			public const int car_ic = 2131690249;
			
			public const int car_ic_next = 2131690250;
			
			public const int catalogDepartmentsContactsInfoListView = 2131690599;
			
			public const int catalogDepartmentsMainScroll = 2131689705;
			
			public const int catalogServiceCollapsedText = 2131690618;
			
			public const int catalogServiceShowButton = 2131690619;
			
			public const int catalogServiceSliderLayout = 2131690617;
			
			public const int catalogSubserviceDocumentsAmount = 2131690279;
			
			public const int catalogSubserviceDocumentsArrowImage = 2131690274;
			
			public const int catalogSubserviceDocumentsBottomLine = 2131690276;
			
			public const int catalogSubserviceDocumentsDocType = 2131690277;
			
			public const int catalogSubserviceDocumentsHearedLayout = 2131690272;
			
			public const int catalogSubserviceDocumentsLayout = 2131690703;
			
			public const int catalogSubserviceDocumentsSliderLayout = 2131690275;
			
			public const int catalogSubserviceDocumentsTitle = 2131690273;
			
			public const int catalogSubserviceDocumentsWebView = 2131690281;
			
			public const int catalogSubserviceForResultDocumentsLayout = 2131690708;
			
			public const int catalogSubservicePlacesArrowImage = 2131689998;
			
			public const int catalogSubservicePlacesHearedLayout = 2131689996;
			
			public const int catalogSubservicePlacesLayout = 2131690663;
			
			public const int catalogSubservicePlacesSliderLayout = 2131689999;
			
			public const int catalogSubservicePlacesTitle = 2131689997;
			
			public const int categoriesRecyclerView = 2131690577;
			
			public const int categoriesSearchNoResultLayout = 2131690578;
			
			public const int categoriesSearchNoResultText = 2131690579;
			
			public const int categoriesTabView = 2131690576;
			
			public const int categories_tabView = 2131690610;
			
			public const int center = 2131689561;
			
			public const int center_horizontal = 2131689565;
			
			public const int center_vertical = 2131689566;
			
			public const int change_user = 2131690994;
			
			public const int chatArrow = 2131690271;
			
			public const int chatMessageAuthor = 2131689988;
			
			public const int chatMessageFlag = 2131689989;
			
			public const int chatMessageText = 2131689986;
			
			public const int chatMessageTime = 2131689990;
			
			public const int chatMessageTimeImage = 2131689991;
			
			public const int checkImage = 2131690195;
			
			public const int checkReject = 2131691142;
			
			public const int checkText = 2131691143;
			
			public const int check_date = 2131689812;
			
			public const int check_date_notify = 2131689814;
			
			public const int check_kind = 2131689813;
			
			public const int check_method_notify = 2131689815;
			
			public const int check_order_date = 2131689817;
			
			public const int check_order_number = 2131689818;
			
			public const int check_reg_number = 2131689816;
			
			public const int check_sign = 2131690103;
			
			public const int check_title = 2131689811;
			
			public const int checkbox = 2131689651;
			
			public const int checker_name = 2131689848;
			
			public const int chronometer = 2131690369;
			
			public const int circlePageIndicator = 2131690270;
			
			public const int circleWebFormPageIndicator = 2131690267;
			
			public const int cityEditText = 2131690757;
			
			public const int cityLabelTextView = 2131690840;
			
			public const int cityLayout = 2131690839;
			
			public const int cityStringEditText = 2131690841;
			
			public const int cityTextView = 2131690756;
			
			public const int clearOrdersFilterButton = 2131690385;
			
			public const int clickableArea = 2131689703;
			
			public const int clickable_area = 2131690094;
			
			public const int clip_horizontal = 2131689581;
			
			public const int clip_vertical = 2131689582;
			
			public const int closeBannerButton = 2131690188;
			
			public const int closeButton = 2131690778;
			
			public const int closeImage = 2131690502;
			
			public const int collapseActionView = 2131689549;
			
			public const int column = 2131689589;
			
			public const int column_reverse = 2131689590;
			
			public const int comeBack = 2131690864;
			
			public const int comment = 2131690305;
			
			public const int commonInfoTextView = 2131690693;
			
			public const int complainLayout = 2131690596;
			
			public const int complainText = 2131690510;
			
			public const int contactsArrow = 2131690633;
			
			public const int contactsLayout = 2131690631;
			
			public const int contactsTextView = 2131690632;
			
			public const int container = 2131689714;
			
			public const int container_help_regCert = 2131691181;
			
			public const int content = 2131689647;
			
			public const int contentFrame = 2131691213;
			
			public const int contentList = 2131690283;
			
			public const int contentPanel = 2131689634;
			
			public const int content_frame = 2131690608;
			
			public const int content_layout = 2131691048;
			
			public const int content_ll = 2131690462;
			
			public const int control_last_date_check = 2131689820;
			
			public const int control_other = 2131689822;
			
			public const int control_start_date_ul_activity = 2131689821;
			
			public const int control_state_address = 2131689833;
			
			public const int control_state_comment = 2131689824;
			
			public const int control_state_conductors = 2131689834;
			
			public const int control_state_coordinator = 2131689826;
			
			public const int control_state_date_reg = 2131689819;
			
			public const int control_state_function = 2131689825;
			
			public const int control_state_name = 2131689823;
			
			public const int control_state_with = 2131689827;
			
			public const int coordinator = 2131689715;
			
			public const int coordinatorLayout = 2131689907;
			
			public const int coordinator_layout = 2131691043;
			
			public const int copyDialogTitle = 2131689724;
			
			public const int corp_field = 2131689688;
			
			public const int corp_label = 2131689689;
			
			public const int costTextView = 2131690238;
			
			public const int createDateTextView = 2131690319;
			
			public const int create_individual = 2131690421;
			
			public const int creditCardId = 2131690012;
			
			public const int creditCardImage = 2131690011;
			
			public const int creditCardsList = 2131690709;
			
			public const int criticalBannerIcon = 2131691032;
			
			public const int criticalBannerLayout = 2131691031;
			
			public const int criticalBannerNext = 2131691033;
			
			public const int currentStepTitle = 2131689741;
			
			public const int custom = 2131689641;
			
			public const int customPanel = 2131689640;
			
			public const int customersArrowImage = 2131690685;
			
			public const int customersTitle = 2131690684;
			
			public const int dark = 2131689521;
			
			public const int date = 2131690514;
			
			public const int dateFormatted = 2131690520;
			
			public const int dateTextView = 2131690782;
			
			public const int dateTitle = 2131690519;
			
			public const int debtDate = 2131690148;
			
			public const int debtDateTextView = 2131691130;
			
			public const int debtHeader = 2131690086;
			
			public const int debtStatusTextView = 2131690822;
			
			public const int debtSumTextView = 2131690821;
			
			public const int debtTextView = 2131690820;
			
			public const int debt_info = 2131690951;
			
			public const int debt_info_button = 2131690952;
			
			public const int debtsSingleTitle = 2131690713;
			
			public const int debtsSpinner = 2131690714;
			
			public const int debtsTabLayout = 2131690715;
			
			public const int debts_block_acc_lvl_layout = 2131690719;
			
			public const int debts_empty_view = 2131690718;
			
			public const int debts_recycler_divider = 2131690716;
			
			public const int debts_recycler_view = 2131690717;
			
			public const int debts_toolbar_actionbar = 2131690712;
			
			public const int decor_content_parent = 2131689656;
			
			public const int decsriptionCustomers = 2131690683;
			
			public const int decsriptionCutomersSlider = 2131690686;
			
			public const int decsriptionHowGetService = 2131690664;
			
			public const int decsriptionHowGetServiceSlider = 2131690667;
			
			public const int decsriptionPaymentDescription = 2131690200;
			
			public const int decsriptionPaymentInfo = 2131690197;
			
			public const int decsriptionPaymentType = 2131690199;
			
			public const int decsriptionPaymentValue = 2131690198;
			
			public const int decsriptionPayments = 2131690673;
			
			public const int decsriptionPaymentsSlider = 2131690674;
			
			public const int decsriptionReasons = 2131690689;
			
			public const int decsriptionReasonsSlider = 2131690692;
			
			public const int decsriptionResults = 2131690696;
			
			public const int decsriptionResultsSlider = 2131690699;
			
			public const int decsriptionTimeLimits = 2131690677;
			
			public const int decsriptionTimeLimitsSlider = 2131690680;
			
			public const int default_activity_button = 2131689628;
			
			public const int deleteButton = 2131690183;
			
			public const int departmentEditText = 2131689708;
			
			public const int departmentSearchImage = 2131689709;
			
			public const int department_dialog_iv = 2131690928;
			
			public const int department_dialog_tv = 2131690927;
			
			public const int department_tip_hide_tv = 2131690226;
			
			public const int department_tip_show_tv = 2131690225;
			
			public const int department_tv = 2131690224;
			
			public const int departmentsRecyclerView = 2131690581;
			
			public const int departmentsRootLayout = 2131689706;
			
			public const int departmentsSearchLayout = 2131689707;
			
			public const int departmentsSearchNoResultLayout = 2131690582;
			
			public const int departmentsSearchNoResultText = 2131690583;
			
			public const int departmentsServicesRecyclerView = 2131690601;
			
			public const int departmentsTabView = 2131690580;
			
			public const int departments_recycler_view = 2131689710;
			
			public const int departments_tabView = 2131690612;
			
			public const int description = 2131689704;
			
			public const int descriptionBlock = 2131690176;
			
			public const int descriptionLabelView = 2131690515;
			
			public const int descriptionLayout = 2131690280;
			
			public const int descriptionText = 2131690178;
			
			public const int descriptionTextView = 2131689947;
			
			public const int description_ic_next = 2131690177;
			
			public const int design_bottom_sheet = 2131689717;
			
			public const int design_menu_item_action_area = 2131689722;
			
			public const int design_menu_item_action_area_stub = 2131689721;
			
			public const int design_menu_item_text = 2131689720;
			
			public const int design_navigation_view = 2131689719;
			
			public const int detailedLayout = 2131691149;
			
			public const int dialogButtonLayout = 2131690981;
			
			public const int dialogButtonsLayout = 2131691012;
			
			public const int directorHeaderTextView = 2131689961;
			
			public const int directorValueTextView = 2131689962;
			
			public const int directorView = 2131689960;
			
			public const int disableHome = 2131689525;
			
			public const int disclamerImage = 2131690504;
			
			public const int disclamerLayout = 2131690503;
			
			public const int disclamerText = 2131690506;
			
			public const int disclamerTitle = 2131690505;
			
			public const int disclamer_text_wv = 2131691101;
			
			public const int distance = 2131691026;
			
			public const int districtEditText = 2131690755;
			
			public const int districtLabel = 2131690836;
			
			public const int districtLayout = 2131690835;
			
			public const int districtStringTextView = 2131690837;
			
			public const int districtTextView = 2131690754;
			
			public const int divider = 2131689984;
			
			public const int dividerLine = 2131690335;
			
			public const int dividerView = 2131690052;
			
			public const int divider_debts = 2131690149;
			
			public const int docBlock = 2131690829;
			
			public const int docDateTextView = 2131690805;
			
			public const int docNumTextView = 2131690806;
			
			public const int docTextView = 2131690830;
			
			public const int docTypeTextView = 2131690282;
			
			public const int doc_expire_date = 2131690720;
			
			public const int doc_expire_date_edit = 2131690721;
			
			public const int doc_expiry_date = 2131690037;
			
			public const int doc_expiry_date_edit = 2131690038;
			
			public const int doc_issue_date = 2131690035;
			
			public const int doc_issue_date_edit = 2131690036;
			
			public const int doc_series_number = 2131690033;
			
			public const int docsForPrepare = 2131690705;
			
			public const int docsForResult = 2131690706;
			
			public const int document = 2131690536;
			
			public const int documentHeader = 2131690541;
			
			public const int documentText = 2131690542;
			
			public const int document_field = 2131690253;
			
			public const int document_ic = 2131690251;
			
			public const int document_ic_next = 2131689995;
			
			public const int document_label = 2131690252;
			
			public const int documentsArrow = 2131690630;
			
			public const int documentsLayout = 2131690628;
			
			public const int documentsTextView = 2131690629;
			
			public const int down = 2131690548;
			
			public const int download_btn = 2131690411;
			
			public const int draft_orders = 2131690391;
			
			public const int draft_orders_list = 2131690381;
			
			public const int draft_orders_not_found = 2131690379;
			
			public const int draft_orders_swipe_to_refresh = 2131690380;
			
			public const int drawer_layout = 2131690461;
			
			public const int dutyInfo = 2131690048;
			
			public const int dutyPaidDetails_tv = 2131690218;
			
			public const int dutyPaidHeader_tv = 2131690217;
			
			public const int dutyPaidValue_tv = 2131690219;
			
			public const int dutyPaid_ll = 2131690216;
			
			public const int editButton = 2131690184;
			
			public const int editEmail_confirm = 2131690727;
			
			public const int editEmail_description = 2131690728;
			
			public const int editEmail_indicator = 2131690725;
			
			public const int editEmail_inputLayout = 2131690723;
			
			public const int editEmail_inputText = 2131690724;
			
			public const int editEmail_root = 2131690722;
			
			public const int editTextName = 2131690429;
			
			public const int editTextPhone = 2131690430;
			
			public const int editTextPincode = 2131690976;
			
			public const int editTextSecondName = 2131690428;
			
			public const int edit_query = 2131689660;
			
			public const int elementsNotFoundTextInServiceView = 2131690594;
			
			public const int elementsNotFoundTextViewInFragment = 2131689711;
			
			public const int elevation_divider = 2131691046;
			
			public const int emailHeaderTextView = 2131689955;
			
			public const int emailNumber = 2131691096;
			
			public const int emailNumberImage = 2131691095;
			
			public const int emailNumberLayout = 2131691093;
			
			public const int emailNumberTitle = 2131691094;
			
			public const int emailValueTextView = 2131689956;
			
			public const int emailVerified = 2131690960;
			
			public const int emailView = 2131689954;
			
			public const int employee_list_search = 2131691227;
			
			public const int employee_toolbar = 2131689749;
			
			public const int employeesListView = 2131689777;
			
			public const int emptyCardsText = 2131690711;
			
			public const int emptyCardsText2 = 2131690710;
			
			public const int emptyDebtText = 2131690087;
			
			public const int emptyDocumentsTextView = 2131690702;
			
			public const int emptyForResultDocumentsTextView = 2131690707;
			
			public const int emptyInWorkMessagesTextView = 2131689930;
			
			public const int emptyLayer = 2131689779;
			
			public const int emptyMessagesLayout = 2131690446;
			
			public const int emptySecondText = 2131690865;
			
			public const int emptyServicesBlock = 2131690593;
			
			public const int emptyText = 2131689780;
			
			public const int emptyThemesTextView = 2131690326;
			
			public const int emptyView = 2131690863;
			
			public const int empty_layer = 2131690859;
			
			public const int empty_state = 2131691013;
			
			public const int empty_text = 2131690860;
			
			public const int emptyextView = 2131690639;
			
			public const int emptypymentDebtMessage = 2131690151;
			
			public const int emptypymentMessageTextView = 2131690399;
			
			public const int emptypymentMessageTextView2 = 2131690403;
			
			public const int enableLocationButton = 2131690614;
			
			public const int end = 2131689540;
			
			public const int end_padder = 2131690375;
			
			public const int enterAlways = 2131689555;
			
			public const int enterAlwaysCollapsed = 2131689556;
			
			public const int enterCode = 2131691154;
			
			public const int enterComment = 2131691120;
			
			public const int enterRegion = 2131691028;
			
			public const int enviroment_settings_view = 2131690892;
			
			public const int epgu_doc_header_tv = 2131690227;
			
			public const int epgu_tip_hide_tv = 2131690231;
			
			public const int epgu_tip_show_tv = 2131690230;
			
			public const int epgu_tv = 2131690229;
			
			public const int errorImage = 2131690732;
			
			public const int errorMessage = 2131690734;
			
			public const int errorMessageButton = 2131690740;
			
			public const int errorTitle = 2131690733;
			
			public const int errorViewImage = 2131690738;
			
			public const int errorViewMessage = 2131690739;
			
			public const int errorViewTitle = 2131690737;
			
			public const int error_layout = 2131690731;
			
			public const int et_firstName = 2131689886;
			
			public const int et_inn = 2131689888;
			
			public const int et_lastName = 2131689885;
			
			public const int et_middleName = 2131689887;
			
			public const int et_name = 2131691182;
			
			public const int et_number = 2131691176;
			
			public const int et_ogrnip = 2131689890;
			
			public const int et_regCert = 2131691178;
			
			public const int exitUntilCollapsed = 2131689557;
			
			public const int exp_body_text = 2131690410;
			
			public const int exp_text = 2131690409;
			
			public const int expandArrowImage = 2131690512;
			
			public const int expandImage = 2131690621;
			
			public const int expandTextView = 2131690620;
			
			public const int expand_activities_button = 2131689626;
			
			public const int expandable_check_box = 2131690561;
			
			public const int expandable_layout = 2131690559;
			
			public const int expandble_layout = 2131690405;
			
			public const int expanded_menu = 2131689650;
			
			public const int expertCommentsImageView = 2131690649;
			
			public const int facebookButton = 2131690356;
			
			public const int facebookImage = 2131691068;
			
			public const int facebookInfo = 2131691069;
			
			public const int facebookTitle = 2131691067;
			
			public const int fact_address_field = 2131690487;
			
			public const int fact_address_type_title = 2131690490;
			
			public const int fact_building_field = 2131690497;
			
			public const int fact_corp_field = 2131690495;
			
			public const int fact_flat_field = 2131690496;
			
			public const int fact_has_no_flat = 2131690499;
			
			public const int fact_house_field = 2131690491;
			
			public const int fact_index_field = 2131690498;
			
			public const int fact_kladr_hint_frame = 2131690492;
			
			public const int fact_kladr_hint_text = 2131690493;
			
			public const int failAddress = 2131690913;
			
			public const int failedPayments = 2131690394;
			
			public const int faqArrowImageView = 2131689971;
			
			public const int faqBodyRoot = 2131690050;
			
			public const int faqBodyTextView = 2131690051;
			
			public const int faqCategoryListView = 2131690284;
			
			public const int faqComplain = 2131690598;
			
			public const int faqHeaderTextView = 2131689970;
			
			public const int faqListView = 2131691117;
			
			public const int faqRecyclerView = 2131691038;
			
			public const int faqTitle = 2131691037;
			
			public const int faq_search = 2131691223;
			
			public const int faq_toolbar_actionbar = 2131691044;
			
			public const int faq_toolbar_title = 2131691045;
			
			public const int faxHeaderTextView = 2131689976;
			
			public const int faxSelectorLayout = 2131690007;
			
			public const int faxValueTextView = 2131689977;
			
			public const int faxView = 2131689975;
			
			public const int fax_layout = 2131690006;
			
			public const int feeIssueBody = 2131690215;
			
			public const int feeIssueHeader = 2131690214;
			
			public const int feeIssueLL = 2131690213;
			
			public const int feeTextView = 2131690942;
			
			public const int fee_amount_block = 2131690155;
			
			public const int feedAuthor = 2131690058;
			
			public const int feedDate = 2131690014;
			
			public const int feedDescription = 2131690060;
			
			public const int feedIcon = 2131690013;
			
			public const int feedIconImageView = 2131690092;
			
			public const int feedLinearLayout = 2131689766;
			
			public const int feedSpinner = 2131690744;
			
			public const int feedStatusImage = 2131690057;
			
			public const int feedSubtitle = 2131690059;
			
			public const int feedSum = 2131690061;
			
			public const int feedSwipeRefreshLayout = 2131690745;
			
			public const int feedTitle = 2131690015;
			
			public const int feed_filter_item = 2131690026;
			
			public const int feed_progress = 2131689767;
			
			public const int feed_recycler_view = 2131690746;
			
			public const int feed_search = 2131691221;
			
			public const int feed_toolbar_actionbar = 2131690743;
			
			public const int feedbacknps_layout = 2131691107;
			
			public const int feedbackscroll = 2131691109;
			
			public const int fgisdoLayout = 2131690595;
			
			public const int file_name = 2131690101;
			
			public const int file_size = 2131690102;
			
			public const int fill = 2131689578;
			
			public const int fill_horizontal = 2131689583;
			
			public const int fill_vertical = 2131689567;
			
			public const int filled = 2131689579;
			
			public const int filter = 2131691222;
			
			public const int filter_item = 2131689790;
			
			public const int filter_radiobutton = 2131689791;
			
			public const int filter_section_title = 2131689800;
			
			public const int filter_select_date_header = 2131689795;
			
			public const int filter_status_divider = 2131689794;
			
			public const int filter_status_edittext = 2131689793;
			
			public const int filter_status_layout = 2131689792;
			
			public const int fineAdressBlock = 2131690797;
			
			public const int fineShowInMapImage = 2131690799;
			
			public const int fine_info = 2131690946;
			
			public const int fine_info_button = 2131690947;
			
			public const int fingerQuestionLayout = 2131689728;
			
			public const int fingerprintAuthButton = 2131691173;
			
			public const int fingerprint_description = 2131689725;
			
			public const int fingerprint_icon = 2131689726;
			
			public const int fingerprint_status = 2131689727;
			
			public const int fio = 2131690539;
			
			public const int fioText = 2131690540;
			
			public const int fioTextView = 2131691135;
			
			public const int fio_block = 2131690330;
			
			public const int firstName = 2131691017;
			
			public const int firstStatus = 2131690511;
			
			public const int first_name = 2131691018;
			
			public const int @fixed = 2131689576;
			
			public const int flat_field = 2131689690;
			
			public const int flat_label = 2131689691;
			
			public const int flex_end = 2131689596;
			
			public const int flex_start = 2131689597;
			
			public const int focus_view = 2131691121;
			
			public const int footer = 2131691015;
			
			public const int footerTipLayout = 2131690815;
			
			public const int forPaidPaymentsEmptySwipeRefreshLayout = 2131690397;
			
			public const int forPaidPaymentsRecyclerView = 2131690396;
			
			public const int forPaidPaymentsSwipeRefreshLayout = 2131690395;
			
			public const int forPaidpaymentsEmptyMessagesLayout = 2131690398;
			
			public const int foreignNumber = 2131691088;
			
			public const int foreignNumberImage = 2131691080;
			
			public const int foreignNumberInfo = 2131691081;
			
			public const int foreignNumberLayout = 2131691087;
			
			public const int foreignNumberTitle = 2131691079;
			
			public const int forever = 2131689587;
			
			public const int formContainerList = 2131689742;
			
			public const int formStepRelativeLayout = 2131689737;
			
			public const int formStepScrollView = 2131689738;
			
			public const int formatedText = 2131690941;
			
			public const int formstep_footer_nav = 2131689743;
			
			public const int fragment_frame = 2131690780;
			
			public const int frame_layout = 2131689881;
			
			public const int friendlyNameTextView = 2131690075;
			
			public const int from_pushes = 2131691003;
			
			public const int fullAddressTextView = 2131690161;
			
			public const int functionaryHeaderTextView = 2131689949;
			
			public const int functionaryValueTextView = 2131689950;
			
			public const int functionaryView = 2131689948;
			
			public const int genderEdit = 2131691198;
			
			public const int geolocationImageView = 2131689877;
			
			public const int geolocationTextView = 2131689878;
			
			public const int gepsArrowImage = 2131690077;
			
			public const int gepsAttachementsList = 2131690083;
			
			public const int gepsDetailStatusView = 2131690084;
			
			public const int gepsEmptyListText = 2131689911;
			
			public const int gepsEmptyMessagesLayout = 2131689912;
			
			public const int gepsFolderImage = 2131690074;
			
			public const int gepsFolderListView = 2131689906;
			
			public const int gepsGovMailCleanImage = 2131689918;
			
			public const int gepsGovMailCleanView = 2131689919;
			
			public const int gepsGovMailSearchEditText = 2131689917;
			
			public const int gepsGovMailSearchImage = 2131689916;
			
			public const int gepsListDownloadMessages = 2131689909;
			
			public const int gepsListRootLayout = 2131689908;
			
			public const int gepsLvlUpLayout = 2131689910;
			
			public const int gepsSearchLayout = 2131689915;
			
			public const int geps_item_attach_ico = 2131690072;
			
			public const int geps_item_date = 2131690071;
			
			public const int geps_item_first_icon = 2131690066;
			
			public const int geps_item_header = 2131690067;
			
			public const int geps_item_message_id = 2131690070;
			
			public const int geps_item_second_icon = 2131690068;
			
			public const int geps_item_status = 2131690069;
			
			public const int geps_item_subject = 2131690073;
			
			public const int getInnButton = 2131690817;
			
			public const int getServiceButton = 2131690444;
			
			public const int get_pdf = 2131690789;
			
			public const int get_service = 2131690623;
			
			public const int get_service_text = 2131690638;
			
			public const int ghost_view = 2131689482;
			
			public const int gibddBillSourceTitleFormatted = 2131690950;
			
			public const int gibddSaleInfo = 2131690041;
			
			public const int gibddSaleInfoImage = 2131690045;
			
			public const int gibddScrollView = 2131690790;
			
			public const int gibddViolationTime = 2131690949;
			
			public const int gibdd_container2 = 2131690788;
			
			public const int goCatalog = 2131690160;
			
			public const int goProfileButton = 2131690730;
			
			public const int goRefTextView = 2131690575;
			
			public const int pririvanLogo = 2131690887;
			
			public const int pririvanLogoPincode = 2131691157;
			
			public const int pririvanLogoReg = 2131690425;
			
			public const int gotoFeed = 2131689768;
			
			public const int gotoServices = 2131689771;
			
			public const int grey_icon = 2131690736;
			
			public const int groundTextView = 2131690089;
			
			public const int groundsList = 2131690694;
			
			public const int group_divider = 2131689646;
			
			public const int group_error = 2131690031;
			
			public const int group_layout = 2131689983;
			
			public const int group_name = 2131690030;
			
			public const int grp_total = 2131690029;
			
			public const int guVersionTextView = 2131689675;
			
			public const int guportal = 2131691060;
			
			public const int guportalImage = 2131691059;
			
			public const int guportalLayout = 2131691057;
			
			public const int guportalTitle = 2131691058;
			
			public const int hasCategoriesView = 2131690688;
			
			public const int hasNoFlatSwitch = 2131690468;
			
			public const int hasOrderFielsTextView = 2131690672;
			
			public const int hasPaymentTextView = 2131690676;
			
			public const int hasReasonView = 2131690695;
			
			public const int hasResultView = 2131690701;
			
			public const int hasTimeTermView = 2131690682;
			
			public const int head_label = 2131690141;
			
			public const int head_text = 2131690110;
			
			public const int header = 2131689732;
			
			public const int headerLayout = 2131691029;
			
			public const int header_image = 2131690095;
			
			public const int header_layout = 2131690406;
			
			public const int header_ll = 2131691050;
			
			public const int help_toggle = 2131691179;
			
			public const int hidden_debt_info = 2131690953;
			
			public const int hidden_fine_info = 2131690948;
			
			public const int hidden_layout = 2131690562;
			
			public const int hiiden_payment_details = 2131690957;
			
			public const int historyList = 2131690525;
			
			public const int home = 2131689477;
			
			public const int homeAsUp = 2131689526;
			
			public const int horizontal = 2131689602;
			
			public const int horizontalScrollView = 2131691113;
			
			public const int houseEditText = 2131690769;
			
			public const int houseLayout = 2131690768;
			
			public const int houseTextView = 2131690850;
			
			public const int house_field = 2131689684;
			
			public const int house_label = 2131689687;
			
			public const int howGetServiceArrowImage = 2131690666;
			
			public const int howGetServiceTitle = 2131690665;
			
			public const int howToAddNewOrg = 2131690989;
			
			public const int htmlDisplayWebView = 2131690814;
			
			public const int hybrid = 2131689510;
			
			public const int hyperlinkButton = 2131690824;
			
			public const int ic_arrow = 2131689982;
			
			public const int ic_show_snils_info = 2131691205;
			
			public const int ic_users = 2131690287;
			
			public const int icon = 2131689630;
			
			public const int iconImageView = 2131689945;
			
			public const int icon_arrow = 2131690334;
			
			public const int icon_group = 2131690374;
			
			public const int icon_only = 2131689517;
			
			public const int icon_status = 2131690931;
			
			public const int idNumTextView = 2131690828;
			
			public const int ifRoom = 2131689550;
			
			public const int image = 2131689627;
			
			public const int imageCounter = 2131690531;
			
			public const int imageInfo = 2131690532;
			
			public const int imageView2 = 2131690346;
			
			public const int imageViewRegIcon = 2131690979;
			
			public const int image_arrow = 2131690329;
			
			public const int image_holder = 2131689940;
			
			public const int image_layout = 2131690153;
			
			public const int img_snils_info = 2131690570;
			
			public const int impossible_to_pay_text = 2131690802;
			
			public const int inRussiaNumber = 2131691084;
			
			public const int inRussiaNumberImage = 2131691074;
			
			public const int inRussiaNumberInfo = 2131691075;
			
			public const int inRussiaNumberLayout = 2131691083;
			
			public const int inRussiaNumberTitle = 2131691073;
			
			public const int inWorkMessagesList = 2131689932;
			
			public const int inWorkMessagesSearchEditText = 2131689929;
			
			public const int inWorkMessagesSearchImage = 2131689928;
			
			public const int inWorkMessagesSearchLayout = 2131689927;
			
			public const int inWorkSupportRefreshLayout = 2131689931;
			
			public const int in_files_header_tv = 2131690920;
			
			public const int incomeFormsList = 2131690670;
			
			public const int index_field = 2131689694;
			
			public const int index_label = 2131689695;
			
			public const int indicator_image = 2131690099;
			
			public const int info = 2131690370;
			
			public const int infoTextView = 2131690196;
			
			public const int infoUnder = 2131690538;
			
			public const int info_block = 2131690028;
			
			public const int info_label = 2131690142;
			
			public const int informer_card_layout = 2131690016;
			
			public const int informer_icon = 2131690021;
			
			public const int informer_progress = 2131690020;
			
			public const int informers_recycler_view = 2131691034;
			
			public const int innBirthDateView = 2131691136;
			
			public const int innIssueDateView = 2131691138;
			
			public const int innMobileImage = 2131690816;
			
			public const int innRequestPasportSeries = 2131691137;
			
			public const int innTextView = 2131691140;
			
			public const int innTipExpander = 2131690572;
			
			public const int innTipImage = 2131690574;
			
			public const int inn_click_image = 2131690573;
			
			public const int inspection = 2131690945;
			
			public const int inspection_status_marker = 2131689789;
			
			public const int inspection_textview = 2131690944;
			
			public const int inspections_list = 2131689858;
			
			public const int invalidCode = 2131691161;
			
			public const int invitation_ic_next = 2131690923;
			
			public const int ip_num = 2131690090;
			
			public const int ip_txt = 2131690091;
			
			public const int isDeliveryEnabledSwitch = 2131690325;
			
			public const int isIncomingImageView = 2131690318;
			
			public const int isPaidPaymentsEmptySwipeRefreshLayout = 2131690402;
			
			public const int isPaidPaymentsRecyclerView = 2131690401;
			
			public const int isPaidPaymentsSwipeRefreshLayout = 2131690400;
			
			public const int isSelectedImageView = 2131690260;
			
			public const int issueDateEditText = 2131691193;
			
			public const int italic = 2131689588;
			
			public const int itemCheckBox = 2131690256;
			
			public const int itemFaxTextView = 2131690053;
			
			public const int itemTextView = 2131690163;
			
			public const int item_touch_helper_previous_elevation = 2131689472;
			
			public const int items_container = 2131690096;
			
			public const int judicialDebtBanner = 2131690791;
			
			public const int kladr_hint_frame = 2131689685;
			
			public const int kladr_hint_text = 2131689686;
			
			public const int kndFilterListView = 2131689796;
			
			public const int kndListView = 2131689859;
			
			public const int kndTabLayout = 2131690855;
			
			public const int kndViewPager = 2131690856;
			
			public const int knd_search = 2131691226;
			
			public const int knd_toolbar_actionbar = 2131690854;
			
			public const int knd_violations_inconsistencies = 2131689854;
			
			public const int knd_violations_inconsistencies_another = 2131689856;
			
			public const int knd_violations_inconsistencies_another_list = 2131689857;
			
			public const int knd_violations_inconsistencies_list = 2131689855;
			
			public const int knd_violations_list = 2131689851;
			
			public const int knoAgencyName = 2131690112;
			
			public const int knoAgencyStatusImg = 2131690113;
			
			public const int kno_list_tab_toolbar_actionbar = 2131690866;
			
			public const int label_info = 2131690018;
			
			public const int label_subtitle = 2131690019;
			
			public const int label_title = 2131690017;
			
			public const int labeled = 2131689562;
			
			public const int largeLabel = 2131689713;
			
			public const int lastStatusImage = 2131690513;
			
			public const int last_name = 2131691016;
			
			public const int lawActsImageView = 2131690653;
			
			public const int lawActsTextView = 2131690652;
			
			public const int left = 2131689568;
			
			public const int leftButton = 2131690139;
			
			public const int left_button = 2131690747;
			
			public const int legalActsLayout = 2131690650;
			
			public const int legalActsList = 2131690655;
			
			public const int legal_basis = 2131689828;
			
			public const int light = 2131689522;
			
			public const int line = 2131690100;
			
			public const int line1 = 2131689500;
			
			public const int line3 = 2131689501;
			
			public const int linearLayout = 2131690781;
			
			public const int linearLayout1 = 2131690387;
			
			public const int linearLayout2 = 2131690785;
			
			public const int linearLayoutMain = 2131690819;
			
			public const int link = 2131690107;
			
			public const int linksTextView = 2131690458;
			
			public const int list = 2131689861;
			
			public const int listMode = 2131689523;
			
			public const int listView = 2131689892;
			
			public const int listViewRadioButtonItems = 2131691009;
			
			public const int listViewTimeZones = 2131691144;
			
			public const int list_item = 2131689629;
			
			public const int list_item_weltelin_label = 2131690162;
			
			public const int liv_address_block = 2131690494;
			
			public const int ll_info_points = 2131690729;
			
			public const int loadingImage = 2131690322;
			
			public const int loadingProgressBar = 2131690320;
			
			public const int loadingProgressWheel = 2131690323;
			
			public const int loginButton = 2131690888;
			
			public const int loginFormMainLayout = 2131690886;
			
			public const int logo = 2131690748;
			
			public const int logoAndDescLayout = 2131690424;
			
			public const int mail = 2131690935;
			
			public const int mailDetailMessage = 2131690783;
			
			public const int mailItemList = 2131690327;
			
			public const int mailSettingsRecyclerView = 2131690897;
			
			public const int mail_settings_background = 2131689903;
			
			public const int mail_settings_block = 2131689902;
			
			public const int mail_settings_icon = 2131689904;
			
			public const int mail_settings_text = 2131689905;
			
			public const int mainLayout = 2131690984;
			
			public const int main_content = 2131690566;
			
			public const int main_frame = 2131689781;
			
			public const int main_img = 2131689782;
			
			public const int main_layout = 2131690337;
			
			public const int manualInputSwitch = 2131690902;
			
			public const int mapPointImage = 2131690522;
			
			public const int mapView = 2131690521;
			
			public const int map_view = 2131690801;
			
			public const int map_view_fragment_container = 2131689879;
			
			public const int map_view_frame = 2131690904;
			
			public const int map_view_pager = 2131690908;
			
			public const int masked = 2131691215;
			
			public const int maybe = 2131690915;
			
			public const int media_actions = 2131690363;
			
			public const int menuIconImage = 2131690340;
			
			public const int menuImage = 2131690516;
			
			public const int menu_block = 2131690339;
			
			public const int menu_employee_hint = 2131691228;
			
			public const int menu_employee_lis_power_of_attorney_no = 2131691231;
			
			public const int menu_employee_list_all = 2131691229;
			
			public const int menu_employee_list_power_of_attorney = 2131691230;
			
			public const int menu_grouping = 2131691220;
			
			public const int menu_grouping_title = 2131691218;
			
			public const int menu_item_cancel = 2131691235;
			
			public const int menu_item_close = 2131691236;
			
			public const int menu_item_copy = 2131691216;
			
			public const int menu_item_geolocation_off = 2131691224;
			
			public const int menu_item_geolocation_on = 2131691225;
			
			public const int menu_item_grouping = 2131691217;
			
			public const int menu_item_layout = 2131690336;
			
			public const int menu_item_print = 2131691233;
			
			public const int menu_item_send = 2131691232;
			
			public const int menu_item_support = 2131691239;
			
			public const int menu_next = 2131691237;
			
			public const int menu_search = 2131691238;
			
			public const int menu_without_group = 2131691219;
			
			public const int message = 2131689673;
			
			public const int messageAttachementsList = 2131689987;
			
			public const int messageBluePointImage = 2131690290;
			
			public const int messageDate = 2131690293;
			
			public const int messageEditText = 2131691118;
			
			public const int messageSkufId = 2131690291;
			
			public const int messageStatusNameText = 2131690292;
			
			public const int messageText = 2131690294;
			
			public const int messageTextView = 2131690311;
			
			public const int messagesLayout = 2131691102;
			
			public const int messages_recycler_view = 2131690787;
			
			public const int middle = 2131689541;
			
			public const int middleLayout = 2131690208;
			
			public const int mini = 2131689573;
			
			public const int mobileVerified = 2131690963;
			
			public const int more_button = 2131690527;
			
			public const int mtrl_child_content_container = 2131689492;
			
			public const int mtrl_internal_children_alpha_tag = 2131689493;
			
			public const int multiply = 2131689532;
			
			public const int myRegionTextView = 2131689981;
			
			public const int naimTextView = 2131691132;
			
			public const int nameTextView = 2131689937;
			
			public const int navigation_header_container = 2131689718;
			
			public const int nd_header_first_name = 2131690331;
			
			public const int nd_header_last_name = 2131690332;
			
			public const int nd_header_organisation = 2131690333;
			
			public const int nd_profile_image = 2131690328;
			
			public const int never = 2131689551;
			
			public const int newServicesList = 2131689925;
			
			public const int newServicesListLayout = 2131689921;
			
			public const int new_email_description = 2131690726;
			
			public const int new_message_text = 2131691111;
			
			public const int next = 2131690936;
			
			public const int nextButton = 2131689745;
			
			public const int nextStepButton = 2131689747;
			
			public const int noFailAddress = 2131690914;
			
			public const int noFingerprint = 2131689730;
			
			public const int none = 2131689511;
			
			public const int normal = 2131689512;
			
			public const int notSaveAddresses = 2131690912;
			
			public const int notification_background = 2131690372;
			
			public const int notification_main_column = 2131690366;
			
			public const int notification_main_column_container = 2131690365;
			
			public const int notifiesList = 2131691005;
			
			public const int nowrap = 2131689593;
			
			public const int number = 2131690407;
			
			public const int number_text = 2131690106;
			
			public const int offDocClassTextView = 2131689933;
			
			public const int offenceDivitionTextView = 2131690807;
			
			public const int offenceTextView = 2131690823;
			
			public const int offense_division_button = 2131690810;
			
			public const int okImage = 2131691065;
			
			public const int okInfo = 2131691066;
			
			public const int okTitle = 2131691064;
			
			public const int oldSumm = 2131690044;
			
			public const int onlineDeliverySwitch = 2131690179;
			
			public const int onlineDeliveryText = 2131690180;
			
			public const int openPayment = 2131690203;
			
			public const int operatorName = 2131690241;
			
			public const int orWriteToSupport = 2131690355;
			
			public const int orWriteToUs = 2131690353;
			
			public const int orderId = 2131690517;
			
			public const int orderInteractionRecyclerView = 2131690932;
			
			public const int orderPaymentRecycler = 2131690925;
			
			public const int orderTitle = 2131690518;
			
			public const int order_in_files = 2131690232;
			
			public const int order_out_files = 2131690228;
			
			public const int orders_date_formatted = 2131690210;
			
			public const int orders_is_mobile_image = 2131690211;
			
			public const int orders_status = 2131690212;
			
			public const int orders_status_type_image = 2131690206;
			
			public const int orders_title = 2131690207;
			
			public const int orgAddressTv = 2131690991;
			
			public const int orgBaseDataLayout = 2131690987;
			
			public const int orgContactsDataLayout = 2131690990;
			
			public const int orgEmailTv = 2131690992;
			
			public const int orgNameTv = 2131690988;
			
			public const int orgPositionTv = 2131689733;
			
			public const int organisationText = 2131690436;
			
			public const int organizationTitleTextView = 2131690233;
			
			public const int organizationsImageView = 2131690659;
			
			public const int organizationsTextView = 2131690658;
			
			public const int outcommFormsList = 2131690671;
			
			public const int outline = 2131689580;
			
			public const int parallax = 2131689571;
			
			public const int parentPanel = 2131689633;
			
			public const int parent_matrix = 2131689483;
			
			public const int participantsList = 2131690661;
			
			public const int participantsTextView = 2131690656;
			
			public const int pasportIssueDateEdit = 2131691194;
			
			public const int passportText = 2131690537;
			
			public const int pay = 2131691146;
			
			public const int payMethodFrNameTextView = 2131690235;
			
			public const int payMethodLayout = 2131690234;
			
			public const int payMethodNameTextView = 2131690958;
			
			public const int payMethodsTextList = 2131690563;
			
			public const int pay_amount = 2131690159;
			
			public const int pay_card_number = 2131690157;
			
			public const int pay_fee = 2131690158;
			
			public const int pay_image = 2131690154;
			
			public const int pay_label = 2131690156;
			
			public const int paymentNameTextView = 2131690236;
			
			public const int paymentSaleInfoImage = 2131690940;
			
			public const int payment_details = 2131690955;
			
			public const int payment_details_button = 2131690956;
			
			public const int payment_details_layout = 2131690937;
			
			public const int payment_status_image = 2131690938;
			
			public const int paymentsArrowImage = 2131690669;
			
			public const int paymentsEmptyMessagesLayout = 2131690150;
			
			public const int paymentsList = 2131690675;
			
			public const int paymentsTitle = 2131690668;
			
			public const int paymentstatusTextView = 2131690804;
			
			public const int pdfButton = 2131690550;
			
			public const int personalDataLayout = 2131690985;
			
			public const int personal_data_additional_group = 2131691000;
			
			public const int personal_data_edit_hint = 2131691001;
			
			public const int personal_data_email = 2131690998;
			
			public const int personal_data_field = 2131690996;
			
			public const int personal_data_ic = 2131690986;
			
			public const int personal_data_main_group = 2131690999;
			
			public const int personal_data_phone = 2131690997;
			
			public const int personal_data_position = 2131690995;
			
			public const int phone = 2131690954;
			
			public const int phoneBlock = 2131690826;
			
			public const int phoneHeaderTextView = 2131689952;
			
			public const int phoneOperatorCheckedIcon = 2131690243;
			
			public const int phoneOperatorIcon = 2131690240;
			
			public const int phoneOperatorPayButton = 2131690565;
			
			public const int phoneOperatorSum = 2131690242;
			
			public const int phoneTextView = 2131690564;
			
			public const int phoneValueTextView = 2131689953;
			
			public const int phoneView = 2131689951;
			
			public const int photo = 2131689883;
			
			public const int photo_progress = 2131689882;
			
			public const int pin = 2131689572;
			
			public const int pin1TextView = 2131691159;
			
			public const int pin1_frame = 2131691158;
			
			public const int pin2TextView = 2131691163;
			
			public const int pin2_frame = 2131691162;
			
			public const int pincodeMainLayout = 2131691152;
			
			public const int placeCountTextView = 2131690662;
			
			public const int placeEditText = 2131690761;
			
			public const int placeTextView = 2131690760;
			
			public const int place_contact_email = 2131690009;
			
			public const int place_contact_email_layout = 2131690008;
			
			public const int place_contact_phone = 2131690005;
			
			public const int place_contact_phone_layout = 2131690004;
			
			public const int place_contact_web = 2131690010;
			
			public const int place_text = 2131690798;
			
			public const int popupImageView = 2131691011;
			
			public const int possibleAddress = 2131690916;
			
			public const int preview_layout = 2131690528;
			
			public const int privatePolicy = 2131690432;
			
			public const int procedureTitleImageView = 2131690641;
			
			public const int procedureTitleTextView = 2131690624;
			
			public const int proceed_button = 2131691186;
			
			public const int profileBirthPlace = 2131690973;
			
			public const int profileBirthdayEdit = 2131691199;
			
			public const int profileBirthdayTextView = 2131690971;
			
			public const int profileCitizenship = 2131691200;
			
			public const int profileCitizenshipEdit = 2131690975;
			
			public const int profileDateEdit = 2131690972;
			
			public const int profileDepartmentCodeTextView = 2131691195;
			
			public const int profileEmailTextView = 2131690961;
			
			public const int profileFirstNameTextView = 2131690883;
			
			public const int profileGenderEdit = 2131690970;
			
			public const int profileGenderLayout = 2131690968;
			
			public const int profileGenderTextView = 2131690969;
			
			public const int profileHomePhoneTextView = 2131690964;
			
			public const int profileIdDocumentNumber = 2131691191;
			
			public const int profileInnEditTextText = 2131690571;
			
			public const int profileIssueBy = 2131691192;
			
			public const int profileLastNameTextView = 2131690966;
			
			public const int profileMiddleNameTextView = 2131690967;
			
			public const int profileMobileTextView = 2131690962;
			
			public const int profilePasportTextView = 2131691190;
			
			public const int profilePassportRootView = 2131691188;
			
			public const int profilePersonalDataRootView = 2131691196;
			
			public const int profileSitizenshipTextView = 2131690974;
			
			public const int profileSnilsRootView = 2131691204;
			
			public const int profileVerificateMobileButton = 2131690965;
			
			public const int profile_banner = 2131690187;
			
			public const int progress_bar = 2131689941;
			
			public const int progress_circular = 2131689478;
			
			public const int progress_horizontal = 2131689479;
			
			public const int push_options_ic_next = 2131691150;
			
			public const int qr_overlay = 2131690547;
			
			public const int questionNumber = 2131690302;
			
			public const int questionSwitch = 2131690300;
			
			public const int questionTitle = 2131690303;
			
			public const int question_tv = 2131689897;
			
			public const int radio = 2131689652;
			
			public const int rateImage = 2131690811;
			
			public const int rateLayout = 2131690812;
			
			public const int rateText = 2131690813;
			
			public const int rate_layout = 2131691105;
			
			public const int readAttributeImageView = 2131690308;
			
			public const int reasonsArrowImage = 2131690691;
			
			public const int reasonsTitle = 2131690690;
			
			public const int recipientsList = 2131690687;
			
			public const int recycler = 2131690861;
			
			public const int refSelectorItemText = 2131690900;
			
			public const int reference = 2131690893;
			
			public const int refresh_layout = 2131689913;
			
			public const int regButtons = 2131690472;
			
			public const int reg_address_block = 2131690481;
			
			public const int reg_address_field = 2131690477;
			
			public const int reg_building_field = 2131690483;
			
			public const int reg_corp_field = 2131690482;
			
			public const int reg_flat_field = 2131690486;
			
			public const int reg_has_no_flat = 2131690485;
			
			public const int reg_house_field = 2131690478;
			
			public const int reg_index_field = 2131690484;
			
			public const int reg_kladr_hint_frame = 2131690479;
			
			public const int reg_kladr_hint_text = 2131690480;
			
			public const int reg_suc_button = 2131691021;
			
			public const int reg_suc_layout = 2131691019;
			
			public const int regilarPaymrntInfoBlock = 2131690553;
			
			public const int regionEditText = 2131690753;
			
			public const int regionIndicatorImage = 2131690258;
			
			public const int regionLabelTextView = 2131690833;
			
			public const int regionLayout = 2131690832;
			
			public const int regionSelectorItemText = 2131690257;
			
			public const int regionStringTextView = 2131690834;
			
			public const int regionTextView = 2131690752;
			
			public const int regionTipRecyclerView = 2131691027;
			
			public const int regionTitle = 2131690259;
			
			public const int region_search = 2131691234;
			
			public const int regionalDepartmentsRecyclerView = 2131691014;
			
			public const int regions_progress = 2131690926;
			
			public const int registerButtonLayout = 2131690978;
			
			public const int registration_toolbar = 2131691020;
			
			public const int rejectThirdParty = 2131690922;
			
			public const int relativeLayoutNotInRussia = 2131690349;
			
			public const int relativeLayoutWriteToSupport = 2131690354;
			
			public const int relativeLayoutWriteToUs = 2131690351;
			
			public const int relative_container = 2131689939;
			
			public const int reload_link = 2131690104;
			
			public const int repeatButton = 2131690735;
			
			public const int reportPlaceTextView = 2131690800;
			
			public const int requests_list = 2131689860;
			
			public const int resetFilterButton = 2131689798;
			
			public const int reset_pincode_link = 2131691160;
			
			public const int resultsArrowImage = 2131690698;
			
			public const int resultsTextView = 2131690700;
			
			public const int resultsTitle = 2131690697;
			
			public const int right = 2131689569;
			
			public const int rightArrowImage = 2131690193;
			
			public const int rightButton = 2131690140;
			
			public const int right_icon = 2131690371;
			
			public const int right_side = 2131690367;
			
			public const int risk_date = 2131690870;
			
			public const int risk_reason = 2131690872;
			
			public const int risk_reason_footer = 2131690873;
			
			public const int risk_reason_title = 2131690871;
			
			public const int roboto_black = 2131689604;
			
			public const int roboto_black_italic = 2131689605;
			
			public const int roboto_bold = 2131689606;
			
			public const int roboto_bold_italic = 2131689607;
			
			public const int roboto_condensed = 2131689608;
			
			public const int roboto_condensed_bold = 2131689609;
			
			public const int roboto_condensed_bold_italic = 2131689610;
			
			public const int roboto_condensed_italic = 2131689611;
			
			public const int roboto_italic = 2131689612;
			
			public const int roboto_light = 2131689613;
			
			public const int roboto_light_italic = 2131689614;
			
			public const int roboto_medium = 2131689615;
			
			public const int roboto_medium_italic = 2131689616;
			
			public const int roboto_regular = 2131689617;
			
			public const int roboto_thin = 2131689618;
			
			public const int roboto_thin_italic = 2131689619;
			
			public const int rootLayout = 2131690615;
			
			public const int rootMenuAnotherOrganisation = 2131690435;
			
			public const int rootMenuBottomPanel = 2131690434;
			
			public const int rootMenuFrame = 2131690464;
			
			public const int rootMenuRecyclerView = 2131690437;
			
			public const int rootView = 2131689980;
			
			public const int root_content_frame = 2131690463;
			
			public const int root_layout = 2131690415;
			
			public const int root_order_container = 2131690918;
			
			public const int root_rl = 2131689992;
			
			public const int root_scroll = 2131691047;
			
			public const int root_toolbar_actionbar = 2131690438;
			
			public const int root_view = 2131690024;
			
			public const int row = 2131689591;
			
			public const int row_reverse = 2131689592;
			
			public const int rubl_text = 2131690555;
			
			public const int saleInfoView = 2131690047;
			
			public const int salesDateTextView = 2131690042;
			
			public const int salesDutyInfoBlock = 2131690040;
			
			public const int salesPaymrntInfoBlock = 2131690556;
			
			public const int sanctionTv = 2131690874;
			
			public const int satellite = 2131689513;
			
			public const int save_command = 2131690543;
			
			public const int save_image_matrix = 2131689484;
			
			public const int save_non_transition_alpha = 2131689485;
			
			public const int save_scale_type = 2131689486;
			
			public const int sc_info_btn_build_route = 2131689702;
			
			public const int sc_info_fragment_container = 2131689880;
			
			public const int sc_info_tv_adress = 2131689697;
			
			public const int sc_info_tv_features = 2131689701;
			
			public const int sc_info_tv_schedule = 2131689699;
			
			public const int sc_info_tv_title = 2131689696;
			
			public const int sc_lst_list = 2131689895;
			
			public const int sc_tv_Address = 2131690314;
			
			public const int sc_tv_Distance = 2131690313;
			
			public const int sc_tv_Name = 2131690312;
			
			public const int sc_tv_OperationTime = 2131690315;
			
			public const int scanTextView = 2131691151;
			
			public const int scheduleHeaderTextView = 2131689958;
			
			public const int scheduleModeHeaderTextView = 2131689969;
			
			public const int scheduleValueTextView = 2131689959;
			
			public const int scheduleView = 2131689957;
			
			public const int schedule_field = 2131690002;
			
			public const int schedule_header = 2131690001;
			
			public const int schedule_layout = 2131690000;
			
			public const int screen = 2131689533;
			
			public const int scrl_view = 2131690749;
			
			public const int scroll = 2131689558;
			
			public const int scrollIndicatorDown = 2131689639;
			
			public const int scrollIndicatorUp = 2131689635;
			
			public const int scrollView = 2131689636;
			
			public const int scrollable = 2131689577;
			
			public const int scrollview = 2131691082;
			
			public const int searchClearImage = 2131690591;
			
			public const int searchClearView = 2131690592;
			
			public const int searchEditText = 2131690590;
			
			public const int searchFinesButton = 2131691134;
			
			public const int searchImage = 2131690589;
			
			public const int searchLayout = 2131690588;
			
			public const int searchLayout_categories = 2131690607;
			
			public const int searchTextTextView = 2131690751;
			
			public const int search_badge = 2131689662;
			
			public const int search_bar = 2131689661;
			
			public const int search_button = 2131689663;
			
			public const int search_close_btn = 2131689668;
			
			public const int search_edit_frame = 2131689664;
			
			public const int search_go_btn = 2131689670;
			
			public const int search_layout = 2131690388;
			
			public const int search_mag_icon = 2131689665;
			
			public const int search_plate = 2131689666;
			
			public const int search_query = 2131690443;
			
			public const int search_result = 2131691052;
			
			public const int search_src_text = 2131689667;
			
			public const int search_text_view = 2131690389;
			
			public const int search_voice_btn = 2131689671;
			
			public const int sectionText = 2131690341;
			
			public const int section_list = 2131689784;
			
			public const int section_separator = 2131689788;
			
			public const int section_subtitle = 2131689787;
			
			public const int section_title = 2131689786;
			
			public const int select_dialog_listview = 2131689672;
			
			public const int select_faq_theme_text = 2131691049;
			
			public const int selected = 2131689563;
			
			public const int send = 2131690911;
			
			public const int sendButton = 2131690818;
			
			public const int sendMessageImage = 2131690934;
			
			public const int send_code_text = 2131691187;
			
			public const int sender_tv = 2131690223;
			
			public const int serviceCentersHeader = 2131689894;
			
			public const int serviceDepartmentIcon = 2131690605;
			
			public const int serviceDepartmentTitle = 2131690606;
			
			public const int serviceDepartmentsHeaderLayout = 2131690603;
			
			public const int serviceDescriptionArrow = 2131690627;
			
			public const int serviceDescriptionLayout = 2131690625;
			
			public const int serviceDescriptionTextView = 2131690626;
			
			public const int serviceIcon = 2131690022;
			
			public const int serviceImage = 2131690909;
			
			public const int serviceInfoButton = 2131691210;
			
			public const int serviceNameTextView = 2131690093;
			
			public const int serviceOrderLayout = 2131690643;
			
			public const int serviceProvidedByHeader = 2131690637;
			
			public const int serviceTitle = 2131690023;
			
			public const int service_list_frame = 2131690906;
			
			public const int servicesGroups = 2131690910;
			
			public const int servicesLayout = 2131690622;
			
			public const int servicesLinearLayout = 2131689769;
			
			public const int servicesList = 2131689926;
			
			public const int servicesListLayout = 2131689920;
			
			public const int servicesRecyclerView = 2131690917;
			
			public const int servicesSubListLayout = 2131689923;
			
			public const int servicesTabLayout = 2131691035;
			
			public const int servicesViewPager = 2131691036;
			
			public const int services_progress = 2131689770;
			
			public const int services_recycler_view = 2131690907;
			
			public const int services_tab_divider = 2131691127;
			
			public const int services_tab_layout = 2131691126;
			
			public const int services_tab_pager = 2131691128;
			
			public const int services_tab_toolbar_actionbar = 2131691125;
			
			public const int services_view_list = 2131690831;
			
			public const int settingsTextView = 2131690324;
			
			public const int share_layout = 2131691097;
			
			public const int shortNumber = 2131691086;
			
			public const int shortNumberImage = 2131691077;
			
			public const int shortNumberInfo = 2131691078;
			
			public const int shortNumberLayout = 2131691085;
			
			public const int shortNumberTitle = 2131691076;
			
			public const int shortcut = 2131689648;
			
			public const int showCustom = 2131689527;
			
			public const int showFederalServiseListButton = 2131690786;
			
			public const int showFeedback = 2131691108;
			
			public const int showHome = 2131689528;
			
			public const int showTitle = 2131689529;
			
			public const int sign_image = 2131690202;
			
			public const int sit_groups_text = 2131689985;
			
			public const int situationsEmptyLayer = 2131690884;
			
			public const int situationsEmptyText = 2131690885;
			
			public const int situationsOpenSearchIcon = 2131690878;
			
			public const int situationsRecyclerView = 2131690584;
			
			public const int situationsSearchClose = 2131690880;
			
			public const int situationsSearchEditText = 2131690882;
			
			public const int situationsSearchHint = 2131690879;
			
			public const int situationsSearchIcon = 2131690881;
			
			public const int situationsSearchNoResultLayout = 2131690585;
			
			public const int situationsSearchNoResultText = 2131690586;
			
			public const int situations_tabView = 2131690611;
			
			public const int slideLogon = 2131689783;
			
			public const int smallLabel = 2131689712;
			
			public const int snack_coord_layout = 2131690587;
			
			public const int snackbar_action = 2131689494;
			
			public const int snackbar_text = 2131689495;
			
			public const int snap = 2131689559;
			
			public const int snapMargins = 2131689560;
			
			public const int snils = 2131690535;
			
			public const int snilsFooter = 2131691201;
			
			public const int snilsInput = 2131690567;
			
			public const int snilsMobileImage = 2131691202;
			
			public const int snilsStateImageView = 2131690534;
			
			public const int snilsUsage = 2131691206;
			
			public const int snilsVerificationTip = 2131691203;
			
			public const int snils_click_image = 2131690569;
			
			public const int space1 = 2131689922;
			
			public const int space2 = 2131690604;
			
			public const int space_around = 2131689598;
			
			public const int space_between = 2131689599;
			
			public const int space_evenly = 2131689600;
			
			public const int spacer = 2131689632;
			
			public const int spiShortNameTextView = 2131690825;
			
			public const int spiTelephoneTextView = 2131690827;
			
			public const int spinnerChosenImage = 2131690025;
			
			public const int splashBgImageView = 2131691041;
			
			public const int split_action_bar = 2131689480;
			
			public const int src_atop = 2131689534;
			
			public const int src_in = 2131689535;
			
			public const int src_over = 2131689536;
			
			public const int srollView = 2131691147;
			
			public const int standard = 2131689518;
			
			public const int starImage = 2131690289;
			
			public const int starsLayout = 2131690301;
			
			public const int starsRecycler = 2131690304;
			
			public const int start = 2131689570;
			
			public const int status = 2131690046;
			
			public const int statusAndSumLayout = 2131690146;
			
			public const int statusDate = 2131690222;
			
			public const int statusHistoryLL = 2131690929;
			
			public const int statusImage = 2131690220;
			
			public const int statusNameTextView = 2131690237;
			
			public const int statusTitle = 2131690221;
			
			public const int statusTv = 2131689734;
			
			public const int status_bar_latest_event_content = 2131690362;
			
			public const int status_container = 2131690919;
			
			public const int status_iv = 2131689994;
			
			public const int status_layout = 2131690930;
			
			public const int stepGroundTitleTextView = 2131689740;
			
			public const int streetEditText = 2131690763;
			
			public const int streetLabel = 2131690848;
			
			public const int streetLayout = 2131690847;
			
			public const int streetTextView = 2131690762;
			
			public const int stretch = 2131689575;
			
			public const int subDepartmentDescTextView = 2131690264;
			
			public const int subDepartmentIconImageView = 2131690262;
			
			public const int subDepartmentTitleTextView = 2131690263;
			
			public const int sub_arrow = 2131690417;
			
			public const int sub_body_text = 2131690420;
			
			public const int sub_expandble_layout = 2131690418;
			
			public const int sub_layout = 2131690413;
			
			public const int sub_layout_two = 2131690414;
			
			public const int sub_text = 2131690419;
			
			public const int sub_title = 2131690416;
			
			public const int subhead_text = 2131690111;
			
			public const int subject_text = 2131691110;
			
			public const int subject_ul_activity_place = 2131689831;
			
			public const int subject_ul_dangerous_place = 2131689832;
			
			public const int subject_ul_fact_check_place = 2131689842;
			
			public const int subject_ul_name = 2131689829;
			
			public const int subject_ul_place = 2131689830;
			
			public const int submenuarrow = 2131689649;
			
			public const int submit_area = 2131689669;
			
			public const int subscribe_image = 2131690201;
			
			public const int subservicesListView = 2131691030;
			
			public const int subtitle = 2131689943;
			
			public const int successedPayments = 2131690393;
			
			public const int summ = 2131690145;
			
			public const int summ_original = 2131690147;
			
			public const int summaTextView = 2131691131;
			
			public const int supportAttachementsRecyclerView = 2131691104;
			
			public const int supportButtonImage = 2131690204;
			
			public const int supportEmptyText = 2131690447;
			
			public const int supportMessagesRecyclerView = 2131691103;
			
			public const int supportServiceLayout = 2131690343;
			
			public const int support_contacts_layout = 2131691056;
			
			public const int surveyDate = 2131690298;
			
			public const int surveyDepartment = 2131690295;
			
			public const int surveyPassport = 2131690296;
			
			public const int surveyTarget = 2131690297;
			
			public const int swipeRefreshLayoutEmpty = 2131690742;
			
			public const int swipe_layout = 2131690529;
			
			public const int swiped_view = 2131690056;
			
			public const int switchLayout = 2131690299;
			
			public const int switchcompat = 2131690254;
			
			public const int tabDocHost_support = 2131690704;
			
			public const int tabHost_catalog = 2131690609;
			
			public const int tabHost_mapView = 2131690903;
			
			public const int tabHost_orders = 2131690386;
			
			public const int tabHost_payments = 2131690392;
			
			public const int tabLayout = 2131691022;
			
			public const int tabMode = 2131689524;
			
			public const int tab_0 = 2131691023;
			
			public const int tab_1 = 2131691024;
			
			public const int tabs_frame = 2131691025;
			
			public const int tag_transition_group = 2131689502;
			
			public const int tag_unhandled_key_event_manager = 2131689503;
			
			public const int tag_unhandled_key_listeners = 2131689504;
			
			public const int taskOrderImageView = 2131690646;
			
			public const int taskOrderTextView = 2131690645;
			
			public const int telegramImage = 2131691091;
			
			public const int telegramLayout = 2131691089;
			
			public const int telegramNumber = 2131691092;
			
			public const int telegramTitle = 2131691090;
			
			public const int templateButton = 2131690032;
			
			public const int termsTextView = 2131690681;
			
			public const int terrain = 2131689514;
			
			public const int text = 2131689505;
			
			public const int text2 = 2131689506;
			
			public const int textAccess = 2131690889;
			
			public const int textSpacerNoButtons = 2131689638;
			
			public const int textSpacerNoTitle = 2131689637;
			
			public const int textStart = 2131689574;
			
			public const int textView1 = 2131690459;
			
			public const int textView2 = 2131690347;
			
			public const int textView3 = 2131689698;
			
			public const int textView4 = 2131690977;
			
			public const int textView5 = 2131689700;
			
			public const int textViewDate = 2131690309;
			
			public const int textViewFirstName = 2131690426;
			
			public const int textViewNewServices = 2131689924;
			
			public const int textViewPleaseRegister = 2131690891;
			
			public const int textViewReg = 2131690980;
			
			public const int textViewRussiaLocation = 2131690344;
			
			public const int textViewServiceName = 2131690310;
			
			public const int textViewStatus = 2131690321;
			
			public const int textViewTitle = 2131691007;
			
			public const int textWriteToUs = 2131690352;
			
			public const int text_input_password_toggle = 2131689723;
			
			public const int text_ll = 2131689993;
			
			public const int textboxes = 2131690255;
			
			public const int textinput_counter = 2131689496;
			
			public const int textinput_error = 2131689497;
			
			public const int textinput_helper_text = 2131689498;
			
			public const int textureViewNoAccountYet = 2131690890;
			
			public const int textview_status = 2131690085;
			
			public const int textview_support_message_body = 2131690316;
			
			public const int textview_support_message_date = 2131690317;
			
			public const int thanksTextView = 2131691042;
			
			public const int time = 2131690368;
			
			public const int timeLimitsArrowImage = 2131690679;
			
			public const int timeLimitsTitle = 2131690678;
			
			public const int title = 2131689507;
			
			public const int titleDividerNoCustom = 2131689645;
			
			public const int titleLayout = 2131691006;
			
			public const int titleName = 2131690194;
			
			public const int titleText = 2131691141;
			
			public const int titleTextView = 2131689946;
			
			public const int title_divider = 2131689776;
			
			public const int title_space = 2131690408;
			
			public const int title_template = 2131689643;
			
			public const int title_text = 2131690108;
			
			public const int title_tv = 2131690286;
			
			public const int to_pushes = 2131691004;
			
			public const int toolbar = 2131689764;
			
			public const int toolbar_actionbar = 2131690423;
			
			public const int toolbar_barcode = 2131690546;
			
			public const int toolbar_logo = 2131690442;
			
			public const int toolbar_title = 2131689752;
			
			public const int top = 2131689554;
			
			public const int topLayout = 2131690205;
			
			public const int topPanel = 2131689642;
			
			public const int top_text = 2131691122;
			
			public const int totalSumTextView = 2131690239;
			
			public const int touch_outside = 2131689716;
			
			public const int townLabelTextView = 2131690844;
			
			public const int townLayout = 2131690843;
			
			public const int townStringEditText = 2131690845;
			
			public const int transactionNumberTextView = 2131690959;
			
			public const int transition_current_scene = 2131689487;
			
			public const int transition_layout_save = 2131689488;
			
			public const int transition_position = 2131689489;
			
			public const int transition_scene_layoutid_cache = 2131689490;
			
			public const int transition_transform = 2131689491;
			
			public const int triangle = 2131689620;
			
			public const int tutorial_view_pager = 2131690777;
			
			public const int tv_comment = 2131689806;
			
			public const int tv_date = 2131689802;
			
			public const int tv_inn_error = 2131689889;
			
			public const int tv_inspection_status = 2131689801;
			
			public const int tv_name_error = 2131691183;
			
			public const int tv_number_error = 2131691177;
			
			public const int tv_ogrnip_error = 2131689891;
			
			public const int tv_plan = 2131689805;
			
			public const int tv_regCert_error = 2131691180;
			
			public const int tv_spiner_route_type = 2131690445;
			
			public const int tv_state_power_authority_name = 2131689804;
			
			public const int tv_title = 2131689803;
			
			public const int twitterImage = 2131691071;
			
			public const int twitterInfo = 2131691072;
			
			public const int twitterTitle = 2131691070;
			
			public const int type_text = 2131690105;
			
			public const int tz_pushes = 2131691002;
			
			public const int uinDescription = 2131691148;
			
			public const int unathorizedMessageEmail = 2131690451;
			
			public const int unathorizedMessageFio = 2131690450;
			
			public const int unathorizedMessagePhone = 2131690452;
			
			public const int unathorizedMessageText = 2131690449;
			
			public const int unauth_block = 2131691116;
			
			public const int unauth_button = 2131690453;
			
			public const int underline = 2131689621;
			
			public const int underlineText = 2131690288;
			
			public const int uniform = 2131689537;
			
			public const int unlabeled = 2131689564;
			
			public const int unreadCountLayout1 = 2131690080;
			
			public const int unreadCountLayout2 = 2131690078;
			
			public const int unreadCountLayoutCommon = 2131690076;
			
			public const int unreadCountTextView1 = 2131690081;
			
			public const int unreadCountTextView2 = 2131690079;
			
			public const int up = 2131689481;
			
			public const int urlImageView = 2131689936;
			
			public const int usageTerms = 2131690431;
			
			public const int useLogo = 2131689530;
			
			public const int userInfoTextView = 2131691139;
			
			public const int userOrganizationName = 2131691156;
			
			public const int userPhotoProfile = 2131691155;
			
			public const int userProfileLayout = 2131691153;
			
			public const int userRegDataLayout = 2131690427;
			
			public const int value = 2131690098;
			
			public const int value_text = 2131690109;
			
			public const int vehicleAddButton = 2131690170;
			
			public const int vehicleAddImage = 2131690171;
			
			public const int vehicleArrowImage = 2131690173;
			
			public const int vehicleCtcTv = 2131690455;
			
			public const int vehicleDeleteImage = 2131690164;
			
			public const int vehicleInfo = 2131690174;
			
			public const int vehicleInfoLayout = 2131690172;
			
			public const int vehicleName = 2131690165;
			
			public const int vehicleNameTv = 2131690454;
			
			public const int vehicleRegNumber = 2131690166;
			
			public const int vehicleSorTipExpander = 2131690169;
			
			public const int vehicleSorTipImage = 2131690168;
			
			public const int vehicleSts = 2131690167;
			
			public const int vehicleVyTipExpander = 2131690034;
			
			public const int vehicleVyTipImage = 2131690039;
			
			public const int vehicle_item = 2131690248;
			
			public const int vehicle_toolbar = 2131689899;
			
			public const int vehiclesContainer = 2131691184;
			
			public const int vehiclesListView = 2131689900;
			
			public const int vehicles_recycler_view = 2131691185;
			
			public const int verifiable_name = 2131689849;
			
			public const int verifiable_place = 2131689850;
			
			public const int verificationDebtsText = 2131690088;
			
			public const int vertical = 2131689603;
			
			public const int viaDigitalSugnatureCommand = 2131690457;
			
			public const int viaPersonalAppealCommand = 2131690456;
			
			public const int vidnalogTextView = 2131691129;
			
			public const int view = 2131690509;
			
			public const int viewPager = 2131689893;
			
			public const int view_offset_helper = 2131689499;
			
			public const int view_pager = 2131690530;
			
			public const int view_support_content_dummy = 2131691053;
			
			public const int violationDateLL = 2131690796;
			
			public const int violationReasonTextView = 2131690795;
			
			public const int violation_act_name = 2131689864;
			
			public const int violation_adm_violation_execution = 2131689875;
			
			public const int violation_block = 2131690792;
			
			public const int violation_decision = 2131689876;
			
			public const int violation_measures_ensure = 2131689869;
			
			public const int violation_name = 2131689863;
			
			public const int violation_order = 2131689865;
			
			public const int violation_order_approval_date = 2131689837;
			
			public const int violation_order_date = 2131689836;
			
			public const int violation_order_done = 2131689873;
			
			public const int violation_order_notified = 2131689841;
			
			public const int violation_order_number = 2131689835;
			
			public const int violation_order_period = 2131689867;
			
			public const int violation_order_place = 2131689840;
			
			public const int violation_order_requisites = 2131689866;
			
			public const int violation_order_signer = 2131689838;
			
			public const int violation_order_signer_name = 2131689839;
			
			public const int violation_order_work_info = 2131689874;
			
			public const int violation_persons = 2131689870;
			
			public const int violation_send_files = 2131689868;
			
			public const int violation_suspended_docs = 2131689871;
			
			public const int violation_withdrawn_products = 2131689872;
			
			public const int visible = 2131691214;
			
			public const int vkImage = 2131691062;
			
			public const int vkInfo = 2131691063;
			
			public const int vkTitle = 2131691061;
			
			public const int warning_container = 2131689807;
			
			public const int warning_header = 2131689809;
			
			public const int warning_icon = 2131689808;
			
			public const int warning_text = 2131689810;
			
			public const int webHeaderTextView = 2131689978;
			
			public const int webSiteView = 2131689966;
			
			public const int webValueTextView = 2131689979;
			
			public const int webView = 2131689765;
			
			public const int websiteHeaderTextView = 2131689967;
			
			public const int websiteValueTextView = 2131689968;
			
			public const int webview = 2131690404;
			
			public const int white_button = 2131690597;
			
			public const int white_space = 2131690779;
			
			public const int whyEmailInfo = 2131690993;
			
			public const int wide = 2131689519;
			
			public const int withText = 2131689552;
			
			public const int wrap = 2131689594;
			
			public const int wrap_content = 2131689538;
			
			public const int wrap_reverse = 2131689595;
			
			public const int writeToSupportButton3 = 2131690448;
			
			public const int write_support = 2131691055;
			
			public const int write_support2 = 2131689896;
			
			public const int write_support_btn = 2131691211;
			
			public const int write_support_view = 2131691212;
			
			public const int write_to_support_frame = 2131691054;
			
			public const int yesFingerprint = 2131689729;
			
			public const int zipEdit = 2131690470;
			
			public const int zipEditLayout = 2131690469;
		}
	}
}
#pragma warning restore 1591
