#pragma warning disable 1591

namespace SolnoLor.Client.Droid {
	
	
	public partial class Resource {
		
		public partial class Id {
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			public const int abc_config_activityDefaultDur = 2131361793;
			
			public const int abc_config_activityShortDur = 2131361794;
			
			public const int app_bar_elevation_anim_duration = 2131361798;
			
			public const int bottom_sheet_slide_duration = 2131361799;
			
			public const int cancel_button_image_alpha = 2131361795;
			
			public const int config_tooltipAnimTime = 2131361796;
			
			public const int default_circle_indicator_orientation = 2131361804;
			
			public const int default_title_indicator_footer_indicator_style = 2131361805;
			
			public const int design_snackbar_text_max_lines = 2131361797;
			
			public const int google_play_services_version = 2131361792;
			
			public const int hide_password_duration = 2131361800;
			
			public const int service_description_max_lines = 2131361803;
			
			public const int show_password_duration = 2131361801;
			
			public const int status_bar_notification_info_maxnum = 2131361802;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Layout {
			
			public const int abc_action_bar_title_item = 2130968576;
			
			public const int abc_action_bar_up_container = 2130968577;
			
			public const int abc_action_menu_item_layout = 2130968578;
			
			public const int abc_action_menu_layout = 2130968579;
			
			public const int abc_action_mode_bar = 2130968580;
			
			public const int abc_action_mode_close_item_material = 2130968581;
			
			public const int abc_activity_chooser_view = 2130968582;
			
			public const int abc_activity_chooser_view_list_item = 2130968583;
			
			public const int abc_alert_dialog_button_bar_material = 2130968584;
			
			public const int abc_alert_dialog_material = 2130968585;
			
			public const int abc_alert_dialog_title_material = 2130968586;
			
			public const int abc_dialog_title_material = 2130968587;
			
			public const int abc_expanded_menu_layout = 2130968588;
			
			public const int abc_list_menu_item_checkbox = 2130968589;
			
			public const int abc_list_menu_item_icon = 2130968590;
			
			public const int abc_list_menu_item_layout = 2130968591;
			
			public const int abc_list_menu_item_radio = 2130968592;
			
			public const int abc_popup_menu_header_item_layout = 2130968593;
			
			public const int abc_popup_menu_item_layout = 2130968594;
			
			public const int abc_screen_content_include = 2130968595;
			
			public const int abc_screen_simple = 2130968596;
			
			public const int abc_screen_simple_overlay_action_mode = 2130968597;
			
			public const int abc_screen_toolbar = 2130968598;
			
			public const int abc_search_dropdown_item_icons_2line = 2130968599;
			
			public const int abc_search_view = 2130968600;
			
			public const int abc_select_dialog_material = 2130968601;
			
			public const int action_bar_spiner = 2130968602;
			
			public const int address_block = 2130968603;
			
			public const int bottom_sheet_sc_info = 2130968604;
			
			public const int catalog_situations_template = 2130968605;
			
			public const int CatalogDepartmentsFragment = 2130968606;
			
			public const int design_bottom_navigation_item = 2130968607;
			
			public const int design_bottom_sheet_dialog = 2130968608;
			
			public const int design_layout_snackbar = 2130968609;
			
			public const int design_layout_snackbar_include = 2130968610;
			
			public const int design_layout_tab_icon = 2130968611;
			
			public const int design_layout_tab_text = 2130968612;
			
			public const int design_menu_item_action_area = 2130968613;
			
			public const int design_navigation_item = 2130968614;
			
			public const int design_navigation_item_header = 2130968615;
			
			public const int design_navigation_item_separator = 2130968616;
			
			public const int design_navigation_item_subheader = 2130968617;
			
			public const int design_navigation_menu = 2130968618;
			
			public const int design_navigation_menu_item = 2130968619;
			
			public const int design_text_input_password_icon = 2130968620;
			
			public const int dialog_copy = 2130968621;
			
			public const int dialog_fingerprint = 2130968622;
			
			public const int dialog_search_feedback = 2130968623;
			
			public const int empty_fragment = 2130968624;
			
			public const int fragment_dashboard_feed_tab = 2130968625;
			
			public const int fragment_dashboard_services_tab = 2130968626;
			
			public const int fragment_first_usage_tutorial = 2130968627;
			
			public const int fragment_location_services_unavailable = 2130968628;
			
			public const int fragment_mail_popup = 2130968629;
			
			public const int fragment_map_view = 2130968630;
			
			public const int fragment_photo_attachment = 2130968631;
			
			public const int fragment_service_center_list = 2130968632;
			
			public const int fragment_support_question = 2130968633;
			
			public const int item_additional_docks_template = 2130968634;
			
			public const int item_adress_tip_footer = 2130968635;
			
			public const int item_adress_tip_header = 2130968636;
			
			public const int item_adress_tip_template = 2130968637;
			
			public const int item_attach_file_mail_template = 2130968638;
			
			public const int item_attach_holder = 2130968639;
			
			public const int item_banner = 2130968640;
			
			public const int item_banner_auth_template = 2130968641;
			
			public const int item_banner_elections = 2130968642;
			
			public const int item_bills_template = 2130968643;
			
			public const int item_bottom_sheet_sc_info = 2130968644;
			
			public const int item_catalog_category_template = 2130968645;
			
			public const int item_catalog_departament_contact_info_contact = 2130968646;
			
			public const int item_catalog_departament_contact_info_group = 2130968647;
			
			public const int item_catalog_departament_contact_info_header = 2130968648;
			
			public const int item_catalog_departament_contact_info_local_group = 2130968649;
			
			public const int item_catalog_departament_contact_info_office = 2130968650;
			
			public const int item_catalog_department_header_template = 2130968651;
			
			public const int item_catalog_department_region_info_template = 2130968652;
			
			public const int item_catalog_department_region_template = 2130968653;
			
			public const int item_catalog_department_service_hint_template = 2130968654;
			
			public const int item_catalog_department_template = 2130968655;
			
			public const int item_catalog_depatments_situations_group = 2130968656;
			
			public const int item_chat_incoming_template = 2130968657;
			
			public const int item_chat_sended_template = 2130968658;
			
			public const int item_chat_unread_template = 2130968659;
			
			public const int item_child_list_template = 2130968660;
			
			public const int item_citizenship_template = 2130968661;
			
			public const int item_consents_banner_template = 2130968662;
			
			public const int item_consents_line = 2130968663;
			
			public const int item_consents_request_chek_line = 2130968664;
			
			public const int item_consents_request_static_line = 2130968665;
			
			public const int item_consents_request_template = 2130968666;
			
			public const int item_contact_simple_template = 2130968667;
			
			public const int item_contacts_place_template = 2130968668;
			
			public const int item_credit_card_template = 2130968669;
			
			public const int item_dashboard_faq = 2130968670;
			
			public const int item_dashboard_feed = 2130968671;
			
			public const int item_dashboard_informer = 2130968672;
			
			public const int item_dashboard_service = 2130968673;
			
			public const int item_debt_filter_item = 2130968674;
			
			public const int item_debts_banner_wrapper = 2130968675;
			
			public const int item_debts_group = 2130968676;
			
			public const int item_detailed_search_result = 2130968677;
			
			public const int item_dialog_button_template = 2130968678;
			
			public const int item_faq_body_template = 2130968679;
			
			public const int item_faq_group_template = 2130968680;
			
			public const int item_feed_banner = 2130968681;
			
			public const int item_feed_filter_item = 2130968682;
			
			public const int item_feed_history_template = 2130968683;
			
			public const int item_feed_template = 2130968684;
			
			public const int item_geps_attachment_template = 2130968685;
			
			public const int item_geps_detail_template = 2130968686;
			
			public const int item_geps_message_template = 2130968687;
			
			public const int item_geps_status_template = 2130968688;
			
			public const int item_gibdd_debt_group_template = 2130968689;
			
			public const int item_gibdd_empty_debt_template = 2130968690;
			
			public const int item_gibdd_photo = 2130968691;
			
			public const int item_ground_template = 2130968692;
			
			public const int item_info_point = 2130968693;
			
			public const int item_list_collapse_header = 2130968694;
			
			public const int item_list_debt = 2130968695;
			
			public const int item_list_payment_option = 2130968696;
			
			public const int item_list_service_list_catalog = 2130968697;
			
			public const int item_list_simple_weltelin = 2130968698;
			
			public const int item_list_string_template = 2130968699;
			
			public const int item_list_vehicle = 2130968700;
			
			public const int item_list_vehicle_footer = 2130968701;
			
			public const int item_list_vehicle_header = 2130968702;
			
			public const int item_mail_settings_footer = 2130968703;
			
			public const int item_mail_settings_header = 2130968704;
			
			public const int item_mail_settings_regular_template = 2130968705;
			
			public const int item_main_services_list_template = 2130968706;
			
			public const int item_mainbanner_template = 2130968707;
			
			public const int item_map_layer_error_template = 2130968708;
			
			public const int item_meta_service_type = 2130968709;
			
			public const int item_offline_service_inoutform_template = 2130968710;
			
			public const int item_offline_service_payment_template = 2130968711;
			
			public const int item_order_attachment_template = 2130968712;
			
			public const int item_order_duty = 2130968713;
			
			public const int item_order_list_template = 2130968714;
			
			public const int item_order_payment = 2130968715;
			
			public const int item_order_sign_details_template = 2130968716;
			
			public const int item_order_status_full_template = 2130968717;
			
			public const int item_order_status_short_template = 2130968718;
			
			public const int item_orders_statuses_template = 2130968719;
			
			public const int item_organizations_template = 2130968720;
			
			public const int item_payment_failed_template = 2130968721;
			
			public const int item_payment_success_template = 2130968722;
			
			public const int item_permission_option_template = 2130968723;
			
			public const int item_phone_operator_template = 2130968724;
			
			public const int item_photo_template = 2130968725;
			
			public const int item_profile_additional_info_template = 2130968726;
			
			public const int item_profile_document_template = 2130968727;
			
			public const int item_push_options_line = 2130968728;
			
			public const int item_question_blocks_template = 2130968729;
			
			public const int item_question_check_box_template = 2130968730;
			
			public const int item_question_check_boxes_template = 2130968731;
			
			public const int item_question_input_text_template = 2130968732;
			
			public const int item_question_radio_button_template = 2130968733;
			
			public const int item_question_radio_group_template = 2130968734;
			
			public const int item_question_rate_template = 2130968735;
			
			public const int item_radio_button_item_template = 2130968736;
			
			public const int item_recipient_template = 2130968737;
			
			public const int item_regional_department_template = 2130968738;
			
			public const int item_regions_template = 2130968739;
			
			public const int item_search_address_template = 2130968740;
			
			public const int item_search_faq_template = 2130968741;
			
			public const int item_search_template = 2130968742;
			
			public const int item_service_department_template = 2130968743;
			
			public const int Item_service_webform = 2130968744;
			
			public const int item_social_list_template = 2130968745;
			
			public const int item_subcategory_template = 2130968746;
			
			public const int item_subservice_complex_list_template = 2130968747;
			
			public const int item_subservice_department_template = 2130968748;
			
			public const int item_subservise_documents_template = 2130968749;
			
			public const int item_subservise_scenarios_template = 2130968750;
			
			public const int item_support_faq_expandable_template = 2130968751;
			
			public const int item_support_faq_main_template = 2130968752;
			
			public const int item_support_faq_question_template = 2130968753;
			
			public const int item_support_faq_question_thin_template = 2130968754;
			
			public const int item_support_header_template = 2130968755;
			
			public const int item_support_login_faq_question_template = 2130968756;
			
			public const int item_support_star = 2130968757;
			
			public const int item_support_star_sm = 2130968758;
			
			public const int item_survey_header_template = 2130968759;
			
			public const int item_survey_regular_template = 2130968760;
			
			public const int item_time_zone_template = 2130968761;
			
			public const int list_item_attachment = 2130968762;
			
			public const int list_item_service_center = 2130968763;
			
			public const int list_item_support_message = 2130968764;
			
			public const int loading = 2130968765;
			
			public const int loadingimage = 2130968766;
			
			public const int loadingprogress = 2130968767;
			
			public const int menu_item_header = 2130968768;
			
			public const int menu_item_regular = 2130968769;
			
			public const int notification_action = 2130968770;
			
			public const int notification_action_tombstone = 2130968771;
			
			public const int notification_media_action = 2130968772;
			
			public const int notification_media_cancel_action = 2130968773;
			
			public const int notification_template_big_media = 2130968774;
			
			public const int notification_template_big_media_custom = 2130968775;
			
			public const int notification_template_big_media_narrow = 2130968776;
			
			public const int notification_template_big_media_narrow_custom = 2130968777;
			
			public const int notification_template_custom_big = 2130968778;
			
			public const int notification_template_icon_group = 2130968779;
			
			public const int notification_template_lines_media = 2130968780;
			
			public const int notification_template_media = 2130968781;
			
			public const int notification_template_media_custom = 2130968782;
			
			public const int notification_template_part_chronometer = 2130968783;
			
			public const int notification_template_part_time = 2130968784;
			
			public const int print_dialog = 2130968785;
			
			public const int RegistrationView = 2130968786;
			
			public const int root_menu = 2130968787;
			
			public const int root_toolbar = 2130968788;
			
			public const int select_dialog_item_material = 2130968789;
			
			public const int select_dialog_multichoice_material = 2130968790;
			
			public const int select_dialog_singlechoice_material = 2130968791;
			
			public const int spiner_item_route_type = 2130968792;
			
			public const int splash_screen = 2130968793;
			
			public const int support_simple_spinner_dropdown_item = 2130968794;
			
			public const int toolbar = 2130968795;
			
			public const int toolbar_search = 2130968796;
			
			public const int tooltip = 2130968797;
			
			public const int view_about_application = 2130968798;
			
			public const int view_activity_root = 2130968799;
			
			public const int view_activity_unauthorized = 2130968800;
			
			public const int view_address_edit = 2130968801;
			
			public const int view_addresses = 2130968802;
			
			public const int view_adresses = 2130968803;
			
			public const int view_app_block = 2130968804;
			
			public const int view_appointment_details = 2130968805;
			
			public const int view_appointment_details_history = 2130968806;
			
			public const int view_attachment_photo = 2130968807;
			
			public const int view_auto_verification = 2130968808;
			
			public const int view_avatar_edit = 2130968809;
			
			public const int view_barcodeScannerLayout = 2130968810;
			
			public const int view_bill = 2130968811;
			
			public const int view_bill_debt_details = 2130968812;
			
			public const int view_bill_phone_payment = 2130968813;
			
			public const int view_bill_requisites = 2130968814;
			
			public const int view_bill_short_info = 2130968815;
			
			public const int view_biomethric = 2130968816;
			
			public const int view_birth_certificate = 2130968817;
			
			public const int view_birth_certificate_other_template = 2130968818;
			
			public const int view_birth_certificate_sssr_template = 2130968819;
			
			public const int view_birth_certificate_template = 2130968820;
			
			public const int view_car_number_info = 2130968821;
			
			public const int view_catalog_by_categories = 2130968822;
			
			public const int view_catalog_by_departments = 2130968823;
			
			public const int view_catalog_by_situations = 2130968824;
			
			public const int view_catalog_category_services = 2130968825;
			
			public const int view_catalog_department_contact_info = 2130968826;
			
			public const int view_catalog_department_services = 2130968827;
			
			public const int view_catalog_departments = 2130968828;
			
			public const int view_catalog_departments_base = 2130968829;
			
			public const int view_catalog_service = 2130968830;
			
			public const int view_catalog_subservice = 2130968831;
			
			public const int view_catalog_subservice_additional = 2130968832;
			
			public const int view_catalog_subservice_contacts = 2130968833;
			
			public const int view_catalog_subservice_description = 2130968834;
			
			public const int view_catalog_subservice_documents = 2130968835;
			
			public const int view_catalog_subservice_documents_base = 2130968836;
			
			public const int view_catalog_subservice_documents_result = 2130968837;
			
			public const int view_catalog_subservice_experts_commentary = 2130968838;
			
			public const int view_child_details = 2130968839;
			
			public const int view_citizenship_popup = 2130968840;
			
			public const int view_consents = 2130968841;
			
			public const int view_consents_archive = 2130968842;
			
			public const int view_consents_details = 2130968843;
			
			public const int view_credit_card = 2130968844;
			
			public const int view_custom_environment_settings = 2130968845;
			
			public const int view_debts = 2130968846;
			
			public const int view_debts_tab = 2130968847;
			
			public const int view_detailed_search = 2130968848;
			
			public const int view_detailed_search_tab = 2130968849;
			
			public const int view_documents = 2130968850;
			
			public const int view_edit_contact_info = 2130968851;
			
			public const int view_edit_personal_data_info = 2130968852;
			
			public const int view_error_layout = 2130968853;
			
			public const int view_error_message = 2130968854;
			
			public const int view_feed = 2130968855;
			
			public const int view_first_usage_tutorial = 2130968856;
			
			public const int view_foreign_passport = 2130968857;
			
			public const int view_fragment_mail_details = 2130968858;
			
			public const int view_frame = 2130968859;
			
			public const int view_frgu_services_button = 2130968860;
			
			public const int view_geps_gibdd_details = 2130968861;
			
			public const int view_geps_message_details = 2130968862;
			
			public const int view_gibdd_fine_details = 2130968863;
			
			public const int view_gibdd_fine_details_shared = 2130968864;
			
			public const int view_gibdd_fine_violation_reason = 2130968865;
			
			public const int view_html_display = 2130968866;
			
			public const int view_inn_edit = 2130968867;
			
			public const int view_judical_debt_details = 2130968868;
			
			public const int view_kids_list = 2130968869;
			
			public const int view_login = 2130968870;
			
			public const int view_mail_settings = 2130968871;
			
			public const int view_manual_address_edit = 2130968872;
			
			public const int view_map = 2130968873;
			
			public const int view_map_filter_constant_template = 2130968874;
			
			public const int view_map_filter_group_template = 2130968875;
			
			public const int view_map_layer_template = 2130968876;
			
			public const int view_map_layers_filter = 2130968877;
			
			public const int view_map_pager = 2130968878;
			
			public const int view_medical_insurance = 2130968879;
			
			public const int view_medical_insurance_template = 2130968880;
			
			public const int view_meta_service = 2130968881;
			
			public const int view_military_id = 2130968882;
			
			public const int view_normalization_confirm = 2130968883;
			
			public const int view_omnichat_web = 2130968884;
			
			public const int view_online_services_catalog = 2130968885;
			
			public const int view_order_confirmation_cancel = 2130968886;
			
			public const int view_order_details = 2130968887;
			
			public const int view_order_details_history = 2130968888;
			
			public const int view_order_details_sign_documents = 2130968889;
			
			public const int view_order_interaction = 2130968890;
			
			public const int view_order_mail_result = 2130968891;
			
			public const int view_payment_details = 2130968892;
			
			public const int view_permission_error = 2130968893;
			
			public const int view_permission_options = 2130968894;
			
			public const int view_permission_popup = 2130968895;
			
			public const int view_personal_data = 2130968896;
			
			public const int view_pincode_form = 2130968897;
			
			public const int view_profile = 2130968898;
			
			public const int view_push_options = 2130968899;
			
			public const int view_radio_button_list_dialog = 2130968900;
			
			public const int view_rate = 2130968901;
			
			public const int view_region_details = 2130968902;
			
			public const int view_region_info = 2130968903;
			
			public const int view_regional_departament_details = 2130968904;
			
			public const int view_registration = 2130968905;
			
			public const int view_registration_successful = 2130968906;
			
			public const int view_route_pager = 2130968907;
			
			public const int view_search = 2130968908;
			
			public const int view_search_address = 2130968909;
			
			public const int view_search_regions = 2130968910;
			
			public const int view_search_settings = 2130968911;
			
			public const int view_service_centre_details = 2130968912;
			
			public const int view_service_details_complex = 2130968913;
			
			public const int view_services = 2130968914;
			
			public const int view_simple_text_action = 2130968915;
			
			public const int view_situation = 2130968916;
			
			public const int view_social_details = 2130968917;
			
			public const int view_social_list = 2130968918;
			
			public const int view_social_validate_code = 2130968919;
			
			public const int view_splash_screen = 2130968920;
			
			public const int view_state_fee_details = 2130968921;
			
			public const int view_support = 2130968922;
			
			public const int view_support_contacts = 2130968923;
			
			public const int view_support_contacts_tab = 2130968924;
			
			public const int view_support_message_chat = 2130968925;
			
			public const int view_support_new_message = 2130968926;
			
			public const int view_support_question_details = 2130968927;
			
			public const int view_support_questions = 2130968928;
			
			public const int view_support_reference_tab = 2130968929;
			
			public const int view_support_reply_message = 2130968930;
			
			public const int view_supportFeedback = 2130968931;
			
			public const int view_survey = 2130968932;
			
			public const int view_tab_indicator_simple = 2130968933;
			
			public const int view_tax_debt_details = 2130968934;
			
			public const int view_tax_debt_inn_request = 2130968935;
			
			public const int view_tax_debt_inn_response = 2130968936;
			
			public const int view_thirdPartyReject = 2130968937;
			
			public const int view_time_zone_select = 2130968938;
			
			public const int view_timezone = 2130968939;
			
			public const int view_uin_payment = 2130968940;
			
			public const int view_uin_payment_about = 2130968941;
			
			public const int view_userpincode = 2130968942;
			
			public const int view_vehicles = 2130968943;
			
			public const int view_verification_complete = 2130968944;
			
			public const int view_verification_contact_info = 2130968945;
			
			public const int view_verification_restore_access = 2130968946;
			
			public const int view_verify_foreign_passport_russian_citizen_template = 2130968947;
			
			public const int view_verify_passport = 2130968948;
			
			public const int view_verify_passport_foreign_citizen_template = 2130968949;
			
			public const int view_verify_personal_data = 2130968950;
			
			public const int view_verify_snils = 2130968951;
			
			public const int view_web_auth = 2130968952;
			
			public const int view_web_form_service = 2130968953;
			
			public const int view_write_support_au_template = 2130968954;
			
			public const int view_write_support_template = 2130968955;
			
			public const int zxingscanneractivitylayout = 2130968956;
			
			public const int zxingscannerfragmentlayout = 2130968957;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			public const int menu_add_child = 2131755008;
			
			public const int menu_catalog_search = 2131755009;
			
			public const int menu_context_copy = 2131755010;
			
			public const int menu_debts = 2131755011;
			
			public const int menu_detailed_search = 2131755012;
			
			public const int menu_faq_search = 2131755013;
			
			public const int menu_feed_search = 2131755014;
			
			public const int menu_geolocation_off = 2131755015;
			
			public const int menu_geolocation_on = 2131755016;
			
			public const int menu_map_filter = 2131755017;
			
			public const int menu_map_filter_active = 2131755018;
			
			public const int menu_payment_send_and_print = 2131755019;
			
			public const int menu_regions_search = 2131755020;
			
			public const int menu_with_cancel = 2131755021;
			
			public const int menu_with_close = 2131755022;
			
			public const int menu_with_next = 2131755023;
			
			public const int menu_with_search = 2131755024;
			
			public const int menu_with_support = 2131755025;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class Mipmap {
			
			public const int ic_launcher = 2130903040;
			
			public const int ic_launcher_background = 2130903041;
			
			public const int ic_launcher_foreground = 2130903042;
			
			public const int ic_launcher_round = 2130903043;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
		
		public partial class Plurals {
			
			public const int OrdersPlurals = 2131689472;
			
			static Plurals() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Plurals() {
			}
		}
	}
}
#pragma warning restore 1591
