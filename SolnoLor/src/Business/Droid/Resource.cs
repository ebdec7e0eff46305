#pragma warning disable 1591

namespace SolnoLor.Business.Droid
{
	
	
	public partial class Resource
	{
		
		public partial class Id
		{
			
			/// <summary>
			/// Touching any member of Id runs this type initializer first, so the runtime has a
			/// chance to rewrite identifier values before any code reads them. Id holds no
			/// constants of its own here; it is a partial class, so its fields come from the other
			/// parts of the class.
			/// </summary>
			static Id()
			{
                // ResourceIdManager.UpdateIdValues lets Xamarin.Android copy the app's final
                // identifiers into resource tables compiled into referenced libraries. It must run
                // before those tables are read, which is why it sits in a static constructor and
                // not in a method callers must remember to call.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor stops anyone creating an instance. Id exists only as a
			/// namespace-like holder for static members.
			/// </summary>
			private Id()
			{
			}
		}
		
		/// <summary>
		/// Each constant is an Android resource identifier laid out as 0xPPTTEEEE: package byte,
		/// type byte, then a 16-bit entry index. For example, 0x7f040000 is package 0x7f (the app
		/// itself), type 0x04 (layouts in this build), entry 0, which is 2130968576 in decimal. The
		/// entries run from 0 without gaps and follow the resource names in sorted order. Because
		/// the fields are const, the C# compiler copies each number into every calling assembly at
		/// build time. Code built against an older copy of this table keeps the old numbers until
		/// it is rebuilt. The entry indexes may shift whenever a layout is added or removed, so
		/// never persist these numbers or compare them across builds. Refer to them only by name.
		/// </summary>
		public partial class Layout
		{
			
			// aapt resource value: 0x7f040000
			public const int abc_action_bar_title_item = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int abc_action_bar_up_container = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int abc_action_menu_item_layout = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int abc_action_menu_layout = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int abc_action_mode_bar = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int abc_action_mode_close_item_material = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int abc_activity_chooser_view = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int abc_activity_chooser_view_list_item = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int abc_alert_dialog_button_bar_material = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int abc_alert_dialog_material = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int abc_alert_dialog_title_material = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int abc_cascading_menu_item_layout = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int abc_dialog_title_material = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int abc_expanded_menu_layout = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int abc_list_menu_item_checkbox = 2130968590;
			
			// aapt resource value: 0x7f04000f
			public const int abc_list_menu_item_icon = 2130968591;
			
			// aapt resource value: 0x7f040010
			public const int abc_list_menu_item_layout = 2130968592;
			
			// aapt resource value: 0x7f040011
			public const int abc_list_menu_item_radio = 2130968593;
			
			// aapt resource value: 0x7f040012
			public const int abc_popup_menu_header_item_layout = 2130968594;
			
			// aapt resource value: 0x7f040013
			public const int abc_popup_menu_item_layout = 2130968595;
			
			// aapt resource value: 0x7f040014
			public const int abc_screen_content_include = 2130968596;
			
			// aapt resource value: 0x7f040015
			public const int abc_screen_simple = 2130968597;
			
			// aapt resource value: 0x7f040016
			public const int abc_screen_simple_overlay_action_mode = 2130968598;
			
			// aapt resource value: 0x7f040017
			public const int abc_screen_toolbar = 2130968599;
			
			// aapt resource value: 0x7f040018
			public const int abc_search_dropdown_item_icons_2line = 2130968600;
			
			// aapt resource value: 0x7f040019
			public const int abc_search_view = 2130968601;
			
			// aapt resource value: 0x7f04001a
			public const int abc_select_dialog_material = 2130968602;
			
			// aapt resource value: 0x7f04001b
			public const int abc_tooltip = 2130968603;
			
			// aapt resource value: 0x7f04001c
			public const int AboutApplicationView = 2130968604;
			
			// aapt resource value: 0x7f04001d
			public const int action_bar_spiner = 2130968605;
			
			// aapt resource value: 0x7f04001e
			public const int address_block = 2130968606;

            // aapt resource value: 0x7f04001f
            public const int bottom_sheet_sc_info = 2130968607;

            // aapt resource value: 0x7f040020
            public const int catalog_situations_template = 2130968608;
			
			// aapt resource value: 0x7f040021
			public const int CatalogDepartmentsFragment = 2130968609;

            // aapt resource value: 0x7f040022
            public const int confirm_dialog_custom_title = 2130968610;

            // aapt resource value: 0x7f040023
            public const int design_bottom_navigation_item = 2130968611;

            // aapt resource value: 0x7f040024
            public const int design_bottom_sheet_dialog = 2130968612;
			
			// aapt resource value: 0x7f040025
			public const int design_layout_snackbar = 2130968613;
			
			// aapt resource value: 0x7f040026
			public const int design_layout_snackbar_include = 2130968614;
			
			// aapt resource value: 0x7f040027
			public const int design_layout_tab_icon = 2130968615;
			
			// aapt resource value: 0x7f040028
			public const int design_layout_tab_text = 2130968616;
			
			// aapt resource value: 0x7f040029
			public const int design_menu_item_action_area = 2130968617;
			
			// aapt resource value: 0x7f04002a
			public const int design_navigation_item = 2130968618;
			
			// aapt resource value: 0x7f04002b
			public const int design_navigation_item_header = 2130968619;
			
			// aapt resource value: 0x7f04002c
			public const int design_navigation_item_separator = 2130968620;
			
			// aapt resource value: 0x7f04002d
			public const int design_navigation_item_subheader = 2130968621;
			
			// aapt resource value: 0x7f04002e
			public const int design_navigation_menu = 2130968622;
			
			// aapt resource value: 0x7f04002f
			public const int design_navigation_menu_item = 2130968623;
			
			// aapt resource value: 0x7f040030
			public const int design_text_input_password_icon = 2130968624;
			
			// aapt resource value: 0x7f040031
			public const int dialog_copy = 2130968625;
			
			// aapt resource value: 0x7f040032
			public const int dialog_fingerprint = 2130968626;
			
			// aapt resource value: 0x7f040033
			public const int employee_list_item = 2130968627;
			
			// aapt resource value: 0x7f040034
			public const int empty_fragment = 2130968628;
			
			// aapt resource value: 0x7f040035
			public const int FirstView = 2130968629;
			
			// aapt resource value: 0x7f040036
			public const int FormStepView = 2130968630;
			
			// aapt resource value: 0x7f040037
			public const int fragment_add_employee = 2130968631;
			
			// aapt resource value: 0x7f040038
			public const int fragment_certification_centers_tutorial = 2130968632;
			
			// aapt resource value: 0x7f040039
			public const int fragment_dashboard_feed_tab = 2130968633;
			
			// aapt resource value: 0x7f04003a
			public const int fragment_dashboard_services_tab = 2130968634;
			
			// aapt resource value: 0x7f04003b
			public const int fragment_edit_employee = 2130968635;
			
			// aapt resource value: 0x7f04003c
			public const int fragment_employees = 2130968636;
			
			// aapt resource value: 0x7f04003d
			public const int fragment_first_usage_tutorial = 2130968637;
			
			// aapt resource value: 0x7f04003e
			public const int fragment_knd_additional_detail_page = 2130968638;
			
			// aapt resource value: 0x7f04003f
			public const int fragment_knd_detail_page = 2130968639;
			
			// aapt resource value: 0x7f040040
			public const int fragment_knd_detail_section = 2130968640;
			
			// aapt resource value: 0x7f040041
			public const int fragment_knd_detail_section_status = 2130968641;
			
			// aapt resource value: 0x7f040042
			public const int fragment_knd_documents_list = 2130968642;
			
			// aapt resource value: 0x7f040043
			public const int fragment_knd_filter_item = 2130968643;
			
			// aapt resource value: 0x7f040044
			public const int fragment_knd_filter_list = 2130968644;
			
			// aapt resource value: 0x7f040045
			public const int fragment_knd_filter_section_item = 2130968645;
			
			// aapt resource value: 0x7f040046
			public const int fragment_knd_item = 2130968646;
			
			// aapt resource value: 0x7f040047
			public const int fragment_knd_item_info = 2130968647;
			
			// aapt resource value: 0x7f040048
			public const int fragment_knd_item_info_unscheduled = 2130968648;
			
			// aapt resource value: 0x7f040049
			public const int fragment_knd_item_result = 2130968649;
			
			// aapt resource value: 0x7f04004a
			public const int fragment_knd_item_result_unscheduled = 2130968650;
			
			// aapt resource value: 0x7f04004b
			public const int fragment_knd_linked_inspections_list = 2130968651;
			
			// aapt resource value: 0x7f04004c
			public const int fragment_knd_list_items = 2130968652;
			
			// aapt resource value: 0x7f04004d
			public const int fragment_knd_requests_list = 2130968653;
			
			// aapt resource value: 0x7f04004e
			public const int fragment_knd_sign_verify = 2130968654;
			
			// aapt resource value: 0x7f04004f
			public const int fragment_knd_violation = 2130968655;
			
			// aapt resource value: 0x7f040050
			public const int fragment_location_services_unavailable = 2130968656;
			
			// aapt resource value: 0x7f040051
			public const int fragment_map_view = 2130968657;
			
			// aapt resource value: 0x7f040052
			public const int fragment_photo_attachment = 2130968658;
			
			// aapt resource value: 0x7f040053
			public const int fragment_power_of_attoreny_detail = 2130968659;
			
			// aapt resource value: 0x7f040054
			public const int fragment_registration_ip = 2130968660;
			
			// aapt resource value: 0x7f040055
			public const int fragment_registration_tutorial_items = 2130968661;
			
			// aapt resource value: 0x7f040056
			public const int fragment_registration_tutorial_tabs = 2130968662;
			
			// aapt resource value: 0x7f040057
			public const int fragment_service_center_list = 2130968663;
			
			// aapt resource value: 0x7f040058
			public const int fragment_startwork_tutorial_items = 2130968664;
			
			// aapt resource value: 0x7f040059
			public const int fragment_startwork_tutorial_tabs = 2130968665;
			
			// aapt resource value: 0x7f04005a
			public const int fragment_support_question = 2130968666;
			
			// aapt resource value: 0x7f04005b
			public const int fragment_vehicles = 2130968667;
			
			// aapt resource value: 0x7f04005c
			public const int GepsFolderView = 2130968668;
			
			// aapt resource value: 0x7f04005d
			public const int GepsListView = 2130968669;
			
			// aapt resource value: 0x7f04005e
			public const int info_box_service_center = 2130968670;
			
			// aapt resource value: 0x7f04005f
			public const int InformersFeedView = 2130968671;
			
			// aapt resource value: 0x7f040060
			public const int InWorkMessagesSupportView = 2130968672;
			
			// aapt resource value: 0x7f040061
			public const int item_additional_docks_template = 2130968673;
			
			// aapt resource value: 0x7f040062
			public const int item_adress_tip_footer = 2130968674;
			
			// aapt resource value: 0x7f040063
			public const int item_adress_tip_header = 2130968675;
			
			// aapt resource value: 0x7f040064
			public const int item_adress_tip_template = 2130968676;
			
			// aapt resource value: 0x7f040065
			public const int item_attach_file_mail_template = 2130968677;
			
			// aapt resource value: 0x7f040066
			public const int item_attach_holder = 2130968678;
			
			// aapt resource value: 0x7f040067
			public const int item_banner = 2130968679;
			
			// aapt resource value: 0x7f040068
			public const int item_bills_template = 2130968680;
			
			// aapt resource value: 0x7f040069
			public const int item_catalog_category_template = 2130968681;
			
			// aapt resource value: 0x7f04006a
			public const int item_catalog_departament_contact_info_contact = 2130968682;
			
			// aapt resource value: 0x7f04006b
			public const int item_catalog_departament_contact_info_group = 2130968683;
			
			// aapt resource value: 0x7f04006c
			public const int item_catalog_departament_contact_info_header = 2130968684;
			
			// aapt resource value: 0x7f04006d
			public const int item_catalog_departament_contact_info_local_group = 2130968685;
			
			// aapt resource value: 0x7f04006e
			public const int item_catalog_departament_contact_info_office = 2130968686;
			
			// aapt resource value: 0x7f04006f
			public const int item_catalog_department_header_template = 2130968687;
			
			// aapt resource value: 0x7f040070
			public const int item_catalog_department_region_info_template = 2130968688;
			
			// aapt resource value: 0x7f040071
			public const int item_catalog_department_region_template = 2130968689;
			
			// aapt resource value: 0x7f040072
			public const int item_catalog_department_service_hint_template = 2130968690;
			
			// aapt resource value: 0x7f040073
			public const int item_catalog_department_template = 2130968691;
			
			// aapt resource value: 0x7f040074
			public const int item_catalog_depatments_situations_group = 2130968692;
			
			// aapt resource value: 0x7f040075
			public const int item_chat_incoming_template = 2130968693;
			
			// aapt resource value: 0x7f040076
			public const int item_chat_sended_template = 2130968694;
			
			// aapt resource value: 0x7f040077
			public const int item_child_list_template = 2130968695;
			
			// aapt resource value: 0x7f040078
			public const int item_contacts_place_template = 2130968696;
			
			// aapt resource value: 0x7f040079
			public const int item_credit_card_template = 2130968697;
			
			// aapt resource value: 0x7f04007a
			public const int item_dashboard_faq = 2130968698;
			
			// aapt resource value: 0x7f04007b
			public const int item_dashboard_feed = 2130968699;
			
			// aapt resource value: 0x7f04007c
			public const int item_dashboard_informer = 2130968700;
			
			// aapt resource value: 0x7f04007d
			public const int item_dashboard_service = 2130968701;
			
			// aapt resource value: 0x7f04007e
			public const int item_debt_filter_item = 2130968702;
			
			// aapt resource value: 0x7f04007f
			public const int item_debts_banner_wrapper = 2130968703;
			
			// aapt resource value: 0x7f040080
			public const int item_debts_group = 2130968704;
			
			// aapt resource value: 0x7f040081
			public const int item_dialog_button_template = 2130968705;
			
			// aapt resource value: 0x7f040082
			public const int item_document_template = 2130968706;
			
			// aapt resource value: 0x7f040083
			public const int item_duty_unpayed = 2130968707;
			
			// aapt resource value: 0x7f040084
			public const int item_faq_body_template = 2130968708;
			
			// aapt resource value: 0x7f040085
			public const int item_faq_group_template = 2130968709;
			
			// aapt resource value: 0x7f040086
			public const int item_fax_template = 2130968710;
			
			// aapt resource value: 0x7f040087
			public const int item_feed_banner = 2130968711;
			
			// aapt resource value: 0x7f040088
			public const int item_feed_filter_item = 2130968712;
			
			// aapt resource value: 0x7f040089
			public const int item_feed_history_template = 2130968713;
			
			// aapt resource value: 0x7f04008a
			public const int item_feed_template = 2130968714;
			
			// aapt resource value: 0x7f04008b
			public const int item_geps_attachment_template = 2130968715;
			
			// aapt resource value: 0x7f04008c
			public const int item_geps_detail_template = 2130968716;
			
			// aapt resource value: 0x7f04008d
			public const int item_geps_folder_template = 2130968717;
			
			// aapt resource value: 0x7f04008e
			public const int item_geps_message_details = 2130968718;
			
			// aapt resource value: 0x7f04008f
			public const int item_geps_status_template = 2130968719;
			
			// aapt resource value: 0x7f040090
			public const int item_gibdd_debt_group_template = 2130968720;
			
			// aapt resource value: 0x7f040091
			public const int item_gibdd_empty_debt_template = 2130968721;
			
			// aapt resource value: 0x7f040092
			public const int item_gibdd_photo = 2130968722;
			
			// aapt resource value: 0x7f040093
			public const int item_ground_template = 2130968723;
			
			// aapt resource value: 0x7f040094
			public const int item_info_point = 2130968724;
			
			// aapt resource value: 0x7f040095
			public const int item_informers_feed_template = 2130968725;
			
			// aapt resource value: 0x7f040096
			public const int item_knd_detail_expandable_section_header = 2130968726;
			
			// aapt resource value: 0x7f040097
			public const int item_knd_detail_kv_gray = 2130968727;
			
			// aapt resource value: 0x7f040098
			public const int item_knd_detail_kv_light_title = 2130968728;
			
			// aapt resource value: 0x7f040099
			public const int item_knd_detail_main_title = 2130968729;
			
			// aapt resource value: 0x7f04009a
			public const int item_knd_detail_only_title = 2130968730;
			
			// aapt resource value: 0x7f04009b
			public const int item_knd_detail_row = 2130968731;
			
			// aapt resource value: 0x7f04009c
			public const int item_knd_detail_row_kv = 2130968732;
			
			// aapt resource value: 0x7f04009d
			public const int item_knd_detail_separator_item = 2130968733;
			
			// aapt resource value: 0x7f04009e
			public const int item_knd_detail_space_item = 2130968734;
			
			// aapt resource value: 0x7f04009f
			public const int item_knd_documents_list_file = 2130968735;
			
			// aapt resource value: 0x7f0400a0
			public const int item_knd_documents_list_head = 2130968736;
			
			// aapt resource value: 0x7f0400a1
			public const int item_knd_documents_list_head_loading = 2130968737;
			
			// aapt resource value: 0x7f0400a2
			public const int item_knd_inspections_list = 2130968738;
			
			// aapt resource value: 0x7f0400a3
			public const int item_knd_main_title = 2130968739;
			
			// aapt resource value: 0x7f0400a4
			public const int item_knd_requests_details_link_item = 2130968740;
			
			// aapt resource value: 0x7f0400a5
			public const int item_knd_requests_document_item = 2130968741;
			
			// aapt resource value: 0x7f0400a6
			public const int item_knd_requests_header = 2130968742;
			
			// aapt resource value: 0x7f0400a7
			public const int item_knd_requests_header_request = 2130968743;
			
			// aapt resource value: 0x7f0400a8
			public const int item_knd_requests_status_item = 2130968744;
			
			// aapt resource value: 0x7f0400a9
			public const int item_knd_signverifyitems_head = 2130968745;
			
			// aapt resource value: 0x7f0400aa
			public const int item_knd_signverifyitems_item = 2130968746;
			
			// aapt resource value: 0x7f0400ab
			public const int item_knd_signverifyitems_status = 2130968747;
			
			// aapt resource value: 0x7f0400ac
			public const int item_kno_agency = 2130968748;
			
			// aapt resource value: 0x7f0400ad
			public const int item_kno_detail_section_button = 2130968749;
			
			// aapt resource value: 0x7f0400ae
			public const int item_kno_detail_section_button_full_width_centered = 2130968750;
			
			// aapt resource value: 0x7f0400af
			public const int item_kno_detail_section_disclosure = 2130968751;
			
			// aapt resource value: 0x7f0400b0
			public const int item_kno_detail_section_expandable = 2130968752;
			
			// aapt resource value: 0x7f0400b1
			public const int item_kno_detail_section_expandable_answer = 2130968753;
			
			// aapt resource value: 0x7f0400b2
			public const int item_kno_detail_section_expandable_header = 2130968754;
			
			// aapt resource value: 0x7f0400b3
			public const int item_kno_detail_section_expandable_question = 2130968755;
			
			// aapt resource value: 0x7f0400b4
			public const int item_kno_detail_section_group_header = 2130968756;
			
			// aapt resource value: 0x7f0400b5
			public const int item_kno_detail_section_group_text_block = 2130968757;
			
			// aapt resource value: 0x7f0400b6
			public const int item_kno_detail_section_html = 2130968758;
			
			// aapt resource value: 0x7f0400b7
			public const int item_kno_detail_section_link = 2130968759;
			
			// aapt resource value: 0x7f0400b8
			public const int item_kno_detail_section_requirements = 2130968760;
			
			// aapt resource value: 0x7f0400b9
			public const int item_kno_detail_section_result_detail = 2130968761;
			
			// aapt resource value: 0x7f0400ba
			public const int item_kno_detail_section_result_detected_violation = 2130968762;
			
			// aapt resource value: 0x7f0400bb
			public const int item_kno_detail_section_result_key_value = 2130968763;
			
			// aapt resource value: 0x7f0400bc
			public const int item_kno_detail_section_result_key_value_reverse = 2130968764;
			
			// aapt resource value: 0x7f0400bd
			public const int item_kno_detail_section_result_text = 2130968765;
			
			// aapt resource value: 0x7f0400be
			public const int item_kno_detail_section_risk = 2130968766;
			
			// aapt resource value: 0x7f0400bf
			public const int item_kno_detail_section_status = 2130968767;
			
			// aapt resource value: 0x7f0400c0
			public const int item_kno_detail_section_text_block = 2130968768;
			
			// aapt resource value: 0x7f0400c1
			public const int item_kno_detail_section_title = 2130968769;
			
			// aapt resource value: 0x7f0400c2
			public const int item_kno_detail_section_two_buttons = 2130968770;
			
			// aapt resource value: 0x7f0400c3
			public const int item_kno_detail_section_waiting = 2130968771;
			
			// aapt resource value: 0x7f0400c4
			public const int item_list_collapse_header = 2130968772;
			
			// aapt resource value: 0x7f0400c5
			public const int item_list_debt = 2130968773;
			
			// aapt resource value: 0x7f0400c6
			public const int item_list_debt_empty = 2130968774;
			
			// aapt resource value: 0x7f0400c7
			public const int item_list_weltelin_search = 2130968775;
			
			// aapt resource value: 0x7f0400c8
			public const int item_list_payment_option = 2130968776;
			
			// aapt resource value: 0x7f0400c9
			public const int item_list_service_list_catalog = 2130968777;
			
			// aapt resource value: 0x7f0400ca
			public const int item_list_simple_address = 2130968778;
			
			// aapt resource value: 0x7f0400cb
			public const int item_list_simple_weltelin = 2130968779;
			
			// aapt resource value: 0x7f0400cc
			public const int item_list_simple_kladr = 2130968780;
			
			// aapt resource value: 0x7f0400cd
			public const int item_list_string_template = 2130968781;
			
			// aapt resource value: 0x7f0400ce
			public const int item_list_vehicle = 2130968782;
			
			// aapt resource value: 0x7f0400cf
			public const int item_list_vehicle_footer = 2130968783;
			
			// aapt resource value: 0x7f0400d0
			public const int item_list_vehicle_header = 2130968784;
			
			// aapt resource value: 0x7f0400d1
			public const int item_list_vehicle_light = 2130968785;
			
			// aapt resource value: 0x7f0400d2
			public const int item_mail_settings_footer = 2130968786;
			
			// aapt resource value: 0x7f0400d3
			public const int item_mail_settings_header = 2130968787;
			
			// aapt resource value: 0x7f0400d4
			public const int item_mail_settings_regular_template = 2130968788;
			
			// aapt resource value: 0x7f0400d5
			public const int item_main_services_list_template = 2130968789;
			
			// aapt resource value: 0x7f0400d6
			public const int item_mainbanner_template = 2130968790;
			
			// aapt resource value: 0x7f0400d7
			public const int item_meta_service_type = 2130968791;
			
			// aapt resource value: 0x7f0400d8
			public const int item_new_services_list_template = 2130968792;
			
			// aapt resource value: 0x7f0400d9
			public const int item_offline_service_inoutform_template = 2130968793;
			
			// aapt resource value: 0x7f0400da
			public const int item_offline_service_payment_template = 2130968794;
			
			// aapt resource value: 0x7f0400db
			public const int item_order_attachment_template = 2130968795;
			
			// aapt resource value: 0x7f0400dc
			public const int item_order_duty = 2130968796;
			
			// aapt resource value: 0x7f0400dd
			public const int item_order_list_template = 2130968797;
			
			// aapt resource value: 0x7f0400de
			public const int item_order_payment = 2130968798;
			
			// aapt resource value: 0x7f0400df
			public const int item_order_sign_details_template = 2130968799;
			
			// aapt resource value: 0x7f0400e0
			public const int item_order_status_full_template = 2130968800;
			
			// aapt resource value: 0x7f0400e1
			public const int item_order_status_short_template = 2130968801;
			
			// aapt resource value: 0x7f0400e2
			public const int item_orders_statuses_template = 2130968802;
			
			// aapt resource value: 0x7f0400e3
			public const int item_organizations_template = 2130968803;
			
			// aapt resource value: 0x7f0400e4
			public const int item_pay_method_template = 2130968804;
			
			// aapt resource value: 0x7f0400e5
			public const int item_payment_failed_template = 2130968805;
			
			// aapt resource value: 0x7f0400e6
			public const int item_payment_success_template = 2130968806;
			
			// aapt resource value: 0x7f0400e7
			public const int item_phone_operator_template = 2130968807;
			
			// aapt resource value: 0x7f0400e8
			public const int item_photo_template = 2130968808;
			
			// aapt resource value: 0x7f0400e9
			public const int item_power_of_attorney_template = 2130968809;
			
			// aapt resource value: 0x7f0400ea
			public const int item_profile_additional_info_template = 2130968810;
			
			// aapt resource value: 0x7f0400eb
			public const int item_profile_document_template = 2130968811;
			
			// aapt resource value: 0x7f0400ec
			public const int item_push_options_line = 2130968812;
			
			// aapt resource value: 0x7f0400ed
			public const int item_question_blocks_template = 2130968813;
			
			// aapt resource value: 0x7f0400ee
			public const int item_question_check_box_template = 2130968814;
			
			// aapt resource value: 0x7f0400ef
			public const int item_question_check_boxes_template = 2130968815;
			
			// aapt resource value: 0x7f0400f0
			public const int item_question_input_text_template = 2130968816;
			
			// aapt resource value: 0x7f0400f1
			public const int item_question_radio_button_template = 2130968817;
			
			// aapt resource value: 0x7f0400f2
			public const int item_question_radio_group_template = 2130968818;
			
			// aapt resource value: 0x7f0400f3
			public const int item_question_rate_template = 2130968819;
			
			// aapt resource value: 0x7f0400f4
			public const int item_radio_button_item_template = 2130968820;
			
			// aapt resource value: 0x7f0400f5
			public const int item_recipient_template = 2130968821;
			
			// aapt resource value: 0x7f0400f6
			public const int item_region_list_template = 2130968822;
			
			// aapt resource value: 0x7f0400f7
			public const int item_region_selector = 2130968823;
			
			// aapt resource value: 0x7f0400f8
			public const int item_regional_department_template = 2130968824;
			
			// aapt resource value: 0x7f0400f9
			public const int item_regions_template = 2130968825;
			
			// aapt resource value: 0x7f0400fa
			public const int item_section_divider = 2130968826;
			
			// aapt resource value: 0x7f0400fb
			public const int item_service_department_template = 2130968827;
			
			// aapt resource value: 0x7f0400fc
			public const int Item_service_webform = 2130968828;
			
			// aapt resource value: 0x7f0400fd
			public const int item_services_view_banner = 2130968829;
			
			// aapt resource value: 0x7f0400fe
			public const int item_subcategory_template = 2130968830;
			
			// aapt resource value: 0x7f0400ff
			public const int item_subservice_complex_list_template = 2130968831;
			
			// aapt resource value: 0x7f040100
			public const int item_subservice_department_template = 2130968832;
			
			// aapt resource value: 0x7f040101
			public const int item_subservise_documents_template = 2130968833;
			
			// aapt resource value: 0x7f040102
			public const int item_subservise_scenarios_template = 2130968834;
			
			// aapt resource value: 0x7f040103
			public const int item_support_contact = 2130968835;
			
			// aapt resource value: 0x7f040104
			public const int item_support_contents = 2130968836;
			
			// aapt resource value: 0x7f040105
			public const int item_support_faq = 2130968837;
			
			// aapt resource value: 0x7f040106
			public const int item_support_faq_expandable_template = 2130968838;
			
			// aapt resource value: 0x7f040107
			public const int item_support_faq_main_template = 2130968839;
			
			// aapt resource value: 0x7f040108
			public const int item_support_faq_question_template = 2130968840;
			
			// aapt resource value: 0x7f040109
			public const int item_support_faq_question_thin_template = 2130968841;
			
			// aapt resource value: 0x7f04010a
			public const int item_support_header_template = 2130968842;
			
			// aapt resource value: 0x7f04010b
			public const int item_support_star = 2130968843;
			
			// aapt resource value: 0x7f04010c
			public const int item_support_star_sm = 2130968844;
			
			// aapt resource value: 0x7f04010d
			public const int item_support_template = 2130968845;
			
			// aapt resource value: 0x7f04010e
			public const int item_survey_header_template = 2130968846;
			
			// aapt resource value: 0x7f04010f
			public const int item_survey_regular_template = 2130968847;
			
			// aapt resource value: 0x7f040110
			public const int item_time_zone_template = 2130968848;
			
			// aapt resource value: 0x7f040111
			public const int item_user_organization = 2130968849;
			
			// aapt resource value: 0x7f040112
			public const int list_item_attachment = 2130968850;
			
			// aapt resource value: 0x7f040113
			public const int list_item_mail_message_x = 2130968851;
			
			// aapt resource value: 0x7f040114
			public const int list_item_service_center = 2130968852;
			
			// aapt resource value: 0x7f040115
			public const int list_item_support_message = 2130968853;
			
			// aapt resource value: 0x7f040116
			public const int list_item_support_status = 2130968854;
			
			// aapt resource value: 0x7f040117
			public const int loading = 2130968855;
			
			// aapt resource value: 0x7f040118
			public const int loadingimage = 2130968856;
			
			// aapt resource value: 0x7f040119
			public const int loadingprogress = 2130968857;
			
			// aapt resource value: 0x7f04011a
			public const int MailMessagesView = 2130968858;
			
			// aapt resource value: 0x7f04011b
			public const int menu_item_header = 2130968859;
			
			// aapt resource value: 0x7f04011c
			public const int menu_item_regular = 2130968860;
			
			// aapt resource value: 0x7f04011d
			public const int MoreView = 2130968861;
			
			// aapt resource value: 0x7f04011e
			public const int mtrl_layout_snackbar = 2130968862;
			
			// aapt resource value: 0x7f04011f
			public const int mtrl_layout_snackbar_include = 2130968863;
			
			// aapt resource value: 0x7f040120
			public const int notification_action = 2130968864;
			
			// aapt resource value: 0x7f040121
			public const int notification_action_tombstone = 2130968865;
			
			// aapt resource value: 0x7f040122
			public const int notification_media_action = 2130968866;
			
			// aapt resource value: 0x7f040123
			public const int notification_media_cancel_action = 2130968867;
			
			// aapt resource value: 0x7f040124
			public const int notification_template_big_media = 2130968868;
			
			// aapt resource value: 0x7f040125
			public const int notification_template_big_media_custom = 2130968869;
			
			// aapt resource value: 0x7f040126
			public const int notification_template_big_media_narrow = 2130968870;
			
			// aapt resource value: 0x7f040127
			public const int notification_template_big_media_narrow_custom = 2130968871;
			
			// aapt resource value: 0x7f040128
			public const int notification_template_custom_big = 2130968872;
			
			// aapt resource value: 0x7f040129
			public const int notification_template_icon_group = 2130968873;
			
			// aapt resource value: 0x7f04012a
			public const int notification_template_lines_media = 2130968874;
			
			// aapt resource value: 0x7f04012b
			public const int notification_template_media = 2130968875;
			
			// aapt resource value: 0x7f04012c
			public const int notification_template_media_custom = 2130968876;
			
			// aapt resource value: 0x7f04012d
			public const int notification_template_part_chronometer = 2130968877;
			
			// aapt resource value: 0x7f04012e
			public const int notification_template_part_time = 2130968878;
			
			// aapt resource value: 0x7f04012f
			public const int OrderAllView = 2130968879;
			
			// aapt resource value: 0x7f040130
			public const int OrderDraftsView = 2130968880;
			
			// aapt resource value: 0x7f040131
			public const int OrdersFilterView = 2130968881;
			
			// aapt resource value: 0x7f040132
			public const int OrdersView = 2130968882;
			
			// aapt resource value: 0x7f040133
			public const int org_contact_data = 2130968883;
			
			// aapt resource value: 0x7f040134
			public const int org_data = 2130968884;
			
			// aapt resource value: 0x7f040135
			public const int PaymentsView = 2130968885;
			
			// aapt resource value: 0x7f040136
			public const int PaymentsViewFailed = 2130968886;
			
			// aapt resource value: 0x7f040137
			public const int PaymentsViewSuccess = 2130968887;
			
			// aapt resource value: 0x7f040138
			public const int print_dialog = 2130968888;
			
			// aapt resource value: 0x7f040139
			public const int registration_tutorial_help_item = 2130968889;
			
			// aapt resource value: 0x7f04013a
			public const int registration_tutorial_list_item = 2130968890;
			
			// aapt resource value: 0x7f04013b
			public const int registration_tutorial_list_sub_item = 2130968891;
			
			// aapt resource value: 0x7f04013c
			public const int RegistrationView = 2130968892;
			
			// aapt resource value: 0x7f04013d
			public const int root_menu = 2130968893;
			
			// aapt resource value: 0x7f04013e
			public const int root_toolbar = 2130968894;
			
			// aapt resource value: 0x7f04013f
			public const int SearchBarView = 2130968895;
			
			// aapt resource value: 0x7f040140
			public const int select_dialog_item_material = 2130968896;
			
			// aapt resource value: 0x7f040141
			public const int select_dialog_multichoice_material = 2130968897;
			
			// aapt resource value: 0x7f040142
			public const int select_dialog_singlechoice_material = 2130968898;
			
			// aapt resource value: 0x7f040143
			public const int ServiceDetailsSimpleView = 2130968899;
			
			// aapt resource value: 0x7f040144
			public const int spiner_item_route_type = 2130968900;
			
			// aapt resource value: 0x7f040145
			public const int splash_screen = 2130968901;
			
			// aapt resource value: 0x7f040146
			public const int support_simple_spinner_dropdown_item = 2130968902;
			
			// aapt resource value: 0x7f040147
			public const int SupportMessagesTabView = 2130968903;
			
			// aapt resource value: 0x7f040148
			public const int toolbar = 2130968904;
			
			// aapt resource value: 0x7f040149
			public const int UnauthorizedSupportMessageView = 2130968905;
			
			// aapt resource value: 0x7f04014a
			public const int vehicle_list_item = 2130968906;
			
			// aapt resource value: 0x7f04014b
			public const int VerificationMethodView = 2130968907;
			
			// aapt resource value: 0x7f04014c
			public const int ViaDigitalSignatureView = 2130968908;
			
			// aapt resource value: 0x7f04014d
			public const int view_about_application = 2130968909;
			
			// aapt resource value: 0x7f04014e
			public const int view_activity_root = 2130968910;
			
			// aapt resource value: 0x7f04014f
			public const int view_activity_unauthorized = 2130968911;
			
			// aapt resource value: 0x7f040150
			public const int view_address_edit = 2130968912;
			
			// aapt resource value: 0x7f040151
			public const int view_addresses = 2130968913;
			
			// aapt resource value: 0x7f040152
			public const int view_adresses = 2130968914;
			
			// aapt resource value: 0x7f040153
			public const int view_app_block = 2130968915;
			
			// aapt resource value: 0x7f040154
			public const int view_appointment_details = 2130968916;
			
			// aapt resource value: 0x7f040155
			public const int view_appointment_details_history = 2130968917;
			
			// aapt resource value: 0x7f040156
			public const int view_attachment_photo = 2130968918;
			
			// aapt resource value: 0x7f040157
			public const int view_auto_verification = 2130968919;
			
			// aapt resource value: 0x7f040158
			public const int view_avatar_edit = 2130968920;

            // aapt resource value: 0x7f040159
            public const int view_barcodeScannerLayout = 2130968921;
			
			// aapt resource value: 0x7f04015a
			public const int view_bill = 2130968922;
			
			// aapt resource value: 0x7f04015b
			public const int view_bill_phone_payment = 2130968923;
			
			// aapt resource value: 0x7f04015c
			public const int view_bill_requisites = 2130968924;
			
			// aapt resource value: 0x7f04015d
			public const int view_bill_short_info = 2130968925;
			
			// aapt resource value: 0x7f04015e
			public const int view_car_number_info = 2130968926;
			
			// aapt resource value: 0x7f04015f
			public const int view_catalog_by_categories = 2130968927;
			
			// aapt resource value: 0x7f040160
			public const int view_catalog_by_departments = 2130968928;
			
			// aapt resource value: 0x7f040161
			public const int view_catalog_by_situations = 2130968929;
			
			// aapt resource value: 0x7f040162
			public const int view_catalog_category_services = 2130968930;
			
			// aapt resource value: 0x7f040163
			public const int view_catalog_department_contact_info = 2130968931;
			
			// aapt resource value: 0x7f040164
			public const int view_catalog_department_services = 2130968932;
			
			// aapt resource value: 0x7f040165
			public const int view_catalog_departments = 2130968933;
			
			// aapt resource value: 0x7f040166
			public const int view_catalog_departments_base = 2130968934;
			
			// aapt resource value: 0x7f040167
			public const int view_catalog_regions = 2130968935;
			
			// aapt resource value: 0x7f040168
			public const int view_catalog_service = 2130968936;
			
			// aapt resource value: 0x7f040169
			public const int view_catalog_subservice = 2130968937;
			
			// aapt resource value: 0x7f04016a
			public const int view_catalog_subservice_additional = 2130968938;
			
			// aapt resource value: 0x7f04016b
			public const int view_catalog_subservice_contacts = 2130968939;
			
			// aapt resource value: 0x7f04016c
			public const int view_catalog_subservice_description = 2130968940;
			
			// aapt resource value: 0x7f04016d
			public const int view_catalog_subservice_documents = 2130968941;
			
			// aapt resource value: 0x7f04016e
			public const int view_catalog_subservice_documents_base = 2130968942;
			
			// aapt resource value: 0x7f04016f
			public const int view_catalog_subservice_documents_result = 2130968943;
			
			// aapt resource value: 0x7f040170
			public const int view_catalog_subservice_experts_commentary = 2130968944;
			
			// aapt resource value: 0x7f040171
			public const int view_credit_card = 2130968945;
			
			// aapt resource value: 0x7f040172
			public const int view_custom_environment_settings = 2130968946;
			
			// aapt resource value: 0x7f040173
			public const int view_debts = 2130968947;
			
			// aapt resource value: 0x7f040174
			public const int view_debts_acc_right_block = 2130968948;
			
			// aapt resource value: 0x7f040175
			public const int view_documents = 2130968949;
			
			// aapt resource value: 0x7f040176
			public const int view_edit_email = 2130968950;
			
			// aapt resource value: 0x7f040177
			public const int view_edit_personal_data_info = 2130968951;
			
			// aapt resource value: 0x7f040178
			public const int view_error_layout = 2130968952;
			
			// aapt resource value: 0x7f040179
			public const int view_error_message = 2130968953;
			
			// aapt resource value: 0x7f04017a
			public const int view_feed = 2130968954;
			
			// aapt resource value: 0x7f04017b
			public const int view_weltelin_value = 2130968955;
			
			// aapt resource value: 0x7f04017c
			public const int view_first_usage_tutorial = 2130968956;
			
			// aapt resource value: 0x7f04017d
			public const int view_fragment_host = 2130968957;
			
			// aapt resource value: 0x7f04017e
			public const int view_fragment_mail_details = 2130968958;
			
			// aapt resource value: 0x7f04017f
			public const int view_frame = 2130968959;
			
			// aapt resource value: 0x7f040180
			public const int view_frgu_services_button = 2130968960;
			
			// aapt resource value: 0x7f040181
			public const int view_geps_message_details = 2130968961;
			
			// aapt resource value: 0x7f040182
			public const int view_gibdd_fine_details = 2130968962;
			
			// aapt resource value: 0x7f040183
			public const int view_gibdd_fine_details_shared = 2130968963;
			
			// aapt resource value: 0x7f040184
			public const int view_gibdd_fine_violation_reason = 2130968964;
			
			// aapt resource value: 0x7f040185
			public const int view_html_display = 2130968965;
			
			// aapt resource value: 0x7f040186
			public const int view_inn_edit = 2130968966;
			
			// aapt resource value: 0x7f040187
			public const int view_item_tutorial_start_wait = 2130968967;
			
			// aapt resource value: 0x7f040188
			public const int view_judical_debt_details = 2130968968;
			
			// aapt resource value: 0x7f040189
			public const int view_kladr_selector = 2130968969;
			
			// aapt resource value: 0x7f04018a
			public const int view_kladr_value = 2130968970;
			
			// aapt resource value: 0x7f04018b
			public const int view_knd = 2130968971;
			
			// aapt resource value: 0x7f04018c
			public const int view_knd_detail = 2130968972;
			
			// aapt resource value: 0x7f04018d
			public const int view_knd_sectioned_result = 2130968973;
			
			// aapt resource value: 0x7f04018e
			public const int view_kno_agency_detail = 2130968974;
			
			// aapt resource value: 0x7f04018f
			public const int view_kno_agency_details = 2130968975;
			
			// aapt resource value: 0x7f040190
			public const int view_kno_agency_list = 2130968976;
			
			// aapt resource value: 0x7f040191
			public const int view_kno_requirement_result = 2130968977;
			
			// aapt resource value: 0x7f040192
			public const int view_kno_risk_detail = 2130968978;
			
			// aapt resource value: 0x7f040193
			public const int view_kno_risk_reason = 2130968979;
			
			// aapt resource value: 0x7f040194
			public const int view_kno_sanctioned_validation = 2130968980;
			
			// aapt resource value: 0x7f040195
			public const int view_life_situations = 2130968981;
			
			// aapt resource value: 0x7f040196
			public const int view_login = 2130968982;
			
			// aapt resource value: 0x7f040197
			public const int view_mail_settings = 2130968983;
			
			// aapt resource value: 0x7f040198
			public const int view_manual_address_edit = 2130968984;
			
			// aapt resource value: 0x7f040199
			public const int view_map = 2130968985;
			
			// aapt resource value: 0x7f04019a
			public const int view_map_pager = 2130968986;
			
			// aapt resource value: 0x7f04019b
			public const int view_meta_service = 2130968987;
			
			// aapt resource value: 0x7f04019c
			public const int view_normalization_confirm = 2130968988;
			
			// aapt resource value: 0x7f04019d
			public const int view_omnichat_web = 2130968989;
			
			// aapt resource value: 0x7f04019e
			public const int view_online_services_catalog = 2130968990;
			
			// aapt resource value: 0x7f04019f
			public const int view_order_details = 2130968991;
			
			// aapt resource value: 0x7f0401a0
			public const int view_order_details_history = 2130968992;
			
			// aapt resource value: 0x7f0401a1
			public const int view_order_details_sign_documents = 2130968993;
			
			// aapt resource value: 0x7f0401a2
			public const int view_order_interaction = 2130968994;
			
			// aapt resource value: 0x7f0401a3
			public const int view_order_mail_result = 2130968995;
			
			// aapt resource value: 0x7f0401a4
			public const int view_payment_details = 2130968996;
			
			// aapt resource value: 0x7f0401a5
			public const int view_personal_data = 2130968997;
			
			// aapt resource value: 0x7f0401a6
			public const int view_pincode_form = 2130968998;
			
			// aapt resource value: 0x7f0401a7
			public const int view_profile = 2130968999;
			
			// aapt resource value: 0x7f0401a8
			public const int view_profile_service_data = 2130969000;
			
			// aapt resource value: 0x7f0401a9
			public const int view_push_options = 2130969001;
			
			// aapt resource value: 0x7f0401aa
			public const int view_radio_button_list_dialog = 2130969002;
			
			// aapt resource value: 0x7f0401ab
			public const int view_rate = 2130969003;
			
			// aapt resource value: 0x7f0401ac
			public const int view_region_details = 2130969004;
			
			// aapt resource value: 0x7f0401ad
			public const int view_region_info = 2130969005;
			
			// aapt resource value: 0x7f0401ae
			public const int view_regional_departament_details = 2130969006;
			
			// aapt resource value: 0x7f0401af
			public const int view_registration = 2130969007;
			
			// aapt resource value: 0x7f0401b0
			public const int view_registration_successful = 2130969008;
			
			// aapt resource value: 0x7f0401b1
			public const int view_registration_tutorial_subtitle_layout = 2130969009;
			
			// aapt resource value: 0x7f0401b2
			public const int view_registration_tutorial_tab_layout = 2130969010;
			
			// aapt resource value: 0x7f0401b3
			public const int view_route_pager = 2130969011;
			
			// aapt resource value: 0x7f0401b4
			public const int view_search_regions = 2130969012;
			
			// aapt resource value: 0x7f0401b5
			public const int view_select_organization = 2130969013;
			
			// aapt resource value: 0x7f0401b6
			public const int view_service_details_complex = 2130969014;
			
			// aapt resource value: 0x7f0401b7
			public const int view_service_not_available = 2130969015;
			
			// aapt resource value: 0x7f0401b8
			public const int view_services = 2130969016;
			
			// aapt resource value: 0x7f0401b9
			public const int view_simple_text_action = 2130969017;
			
			// aapt resource value: 0x7f0401ba
			public const int view_situation = 2130969018;
			
			// aapt resource value: 0x7f0401bb
			public const int view_splash_screen = 2130969019;
			
			// aapt resource value: 0x7f0401bc
			public const int view_startwork_tutorial_subtitle_layout = 2130969020;
			
			// aapt resource value: 0x7f0401bd
			public const int view_startwork_tutorial_tab_layout = 2130969021;
			
			// aapt resource value: 0x7f0401be
			public const int view_support = 2130969022;
			
			// aapt resource value: 0x7f0401bf
			public const int view_support_contacts = 2130969023;
			
			// aapt resource value: 0x7f0401c0
			public const int view_support_contacts_tab = 2130969024;
			
			// aapt resource value: 0x7f0401c1
			public const int view_support_message_chat = 2130969025;
			
			// aapt resource value: 0x7f0401c2
			public const int view_support_new_message = 2130969026;
			
			// aapt resource value: 0x7f0401c3
			public const int view_support_question_details = 2130969027;
			
			// aapt resource value: 0x7f0401c4
			public const int view_support_questions = 2130969028;
			
			// aapt resource value: 0x7f0401c5
			public const int view_support_reference_tab = 2130969029;
			
			// aapt resource value: 0x7f0401c6
			public const int view_support_reply_message = 2130969030;
			
			// aapt resource value: 0x7f0401c7
			public const int view_supportFeedback = 2130969031;
			
			// aapt resource value: 0x7f0401c8
			public const int view_survey = 2130969032;
			
			// aapt resource value: 0x7f0401c9
			public const int view_tab_indicator_simple = 2130969033;
			
			// aapt resource value: 0x7f0401ca
			public const int view_tabs_services = 2130969034;
			
			// aapt resource value: 0x7f0401cb
			public const int view_tax_debt_details = 2130969035;
			
			// aapt resource value: 0x7f0401cc
			public const int view_tax_debt_inn_request = 2130969036;
			
			// aapt resource value: 0x7f0401cd
			public const int view_tax_debt_inn_response = 2130969037;
			
			// aapt resource value: 0x7f0401ce
			public const int view_thirdPartyReject = 2130969038;
			
			// aapt resource value: 0x7f0401cf
			public const int view_time_zone_select = 2130969039;
			
			// aapt resource value: 0x7f0401d0
			public const int view_timezone = 2130969040;
			
			// aapt resource value: 0x7f0401d1
			public const int view_uin_payment = 2130969041;
			
			// aapt resource value: 0x7f0401d2
			public const int view_uin_payment_about = 2130969042;
			
			// aapt resource value: 0x7f0401d3
			public const int view_userpincode = 2130969043;
			
			// aapt resource value: 0x7f0401d4
			public const int view_vehicle_detail = 2130969044;
			
			// aapt resource value: 0x7f0401d5
			public const int view_vehicles = 2130969045;
			
			// aapt resource value: 0x7f0401d6
			public const int view_verification_contact_info = 2130969046;
			
			// aapt resource value: 0x7f0401d7
			public const int view_verify_passport = 2130969047;
			
			// aapt resource value: 0x7f0401d8
			public const int view_verify_personal_data = 2130969048;
			
			// aapt resource value: 0x7f0401d9
			public const int view_verify_snils = 2130969049;
			
			// aapt resource value: 0x7f0401da
			public const int view_web_auth = 2130969050;
			
			// aapt resource value: 0x7f0401db
			public const int view_web_form_service = 2130969051;
			
			// aapt resource value: 0x7f0401dc
			public const int view_write_support_au_template = 2130969052;
			
			// aapt resource value: 0x7f0401dd
			public const int view_write_support_template = 2130969053;
			
			// aapt resource value: 0x7f0401de
			public const int zxingscanneractivitylayout = 2130969054;
			
			// aapt resource value: 0x7f0401df
			public const int zxingscannerfragmentlayout = 2130969055;
			
			/// <summary>
			/// Reading one of the const fields above is inlined by the compiler and does not
			/// trigger this initializer. It runs only when something touches the Layout type itself
			/// at run time, for example by reflection.
			/// </summary>
			static Layout()
			{
                // This is the same runtime rewrite as in Id. Library resource tables that refer to
                // layouts need the app's final numbers before they inflate a view.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor keeps Layout from being instantiated. Only its static
			/// constants are meant to be used.
			/// </summary>
			private Layout()
			{
			}
		}

        /// <summary>
        /// Menu resources use type byte 0x11 in this build. For example, 0x7F110000 is 2131820544,
        /// and each next menu adds 1. The hex in these comments is upper case while other sections
        /// use lower case, but the value is the same either way. Entries are ordered by name, from
        /// menu_context_copy at 0 to menu_with_support at 0x10 (16). Adding a menu whose name sorts
        /// in the middle shifts every later number.
        /// </summary>
        public partial class Menu
        {

            // aapt resource value: 0x7F110000
            public const int menu_context_copy = 2131820544;

            // aapt resource value: 0x7F110001
            public const int menu_debts = 2131820545;

            // aapt resource value: 0x7F110002
            public const int menu_employee_list = 2131820546;

            // aapt resource value: 0x7F110003
            public const int menu_faq_search = 2131820547;

            // aapt resource value: 0x7F110004
            public const int menu_feed_list = 2131820548;

            // aapt resource value: 0x7F110005
            public const int menu_feed_search = 2131820549;

            // aapt resource value: 0x7F110006
            public const int menu_geolocation_off = 2131820550;

            // aapt resource value: 0x7F110007
            public const int menu_geolocation_on = 2131820551;

            // aapt resource value: 0x7F110008
            public const int menu_knd_tabs = 2131820552;

            // aapt resource value: 0x7F110009
            public const int menu_list_employee = 2131820553;

            // aapt resource value: 0x7F11000A
            public const int menu_payment_send_and_print = 2131820554;

            // aapt resource value: 0x7F11000B
            public const int menu_regions_search = 2131820555;

            // aapt resource value: 0x7F11000C
            public const int menu_with_cancel = 2131820556;

            // aapt resource value: 0x7F11000D
            public const int menu_with_close = 2131820557;

            // aapt resource value: 0x7F11000E
            public const int menu_with_next = 2131820558;

            // aapt resource value: 0x7F11000F
            public const int menu_with_search = 2131820559;

            // aapt resource value: 0x7F110010
            public const int menu_with_support = 2131820560;

            /// <summary>
            /// The runtime id update runs once, the first time the Menu type is initialized.
            /// Inlined const reads do not trigger it.
            /// </summary>
            static Menu()
            {
                // This keeps menu identifiers referenced from library code in step with the
                // numbers assigned to the app package.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            /// <summary>
            /// The private constructor means Menu can never be instantiated.
            /// </summary>
            private Menu()
            {
            }
        }

        /// <summary>
        /// Launcher icons use type byte 0x03, so 0x7f030000 is 2130903040. There are four entries,
        /// indexes 0 to 3, one per ic_launcher variant. The background and foreground entries are
        /// separate resources from ic_launcher and ic_launcher_round, each with its own number.
        /// </summary>
        public partial class Mipmap
		{
			// aapt resource value: 0x7f030000
			public const int ic_launcher = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int ic_launcher_background = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int ic_launcher_foreground = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int ic_launcher_round = 2130903043;
			
			/// <summary>
			/// The runtime id update runs once, on first use of the Mipmap type, and before any of
			/// its static members are read through reflection.
			/// </summary>
			static Mipmap()
			{
                // This refreshes mipmap identifiers that library resource tables may hold, so they
                // match the app package.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Mipmap has a private constructor, so nothing outside this class can create an
			/// instance.
			/// </summary>
			private Mipmap()
			{
			}
		}
		
		/// <summary>
		/// Plural resources use type byte 0x10. Field order here is not numeric order:
		/// OrdersPlurals is 0x7f100001 (2131755009) and PowerOfAttorney is 0x7f100000 (2131755008).
		/// Each name carries the number shown in its own comment. Do not work out a value from a
		/// field's position in the list.
		/// </summary>
		public partial class Plurals
		{
			
			// aapt resource value: 0x7f100001
			public const int OrdersPlurals = 2131755009;
			
			// aapt resource value: 0x7f100000
			public const int PowerOfAttorney = 2131755008;
			
			/// <summary>
			/// The runtime id update runs when the Plurals type is first initialized. The const
			/// fields are still inlined into callers regardless.
			/// </summary>
			static Plurals()
			{
                // This brings plural identifiers referenced from libraries in line with the app's
                // numbering.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor keeps Plurals from being instantiated.
			/// </summary>
			private Plurals()
			{
			}
		}
		
		/// <summary>
		/// Integer resources use type byte 0x0b, so 0x7f0b0000 is 2131427328 and 0x7f0b0012 is
		/// 2131427346, 19 entries in all. These constants are resource identifiers, not the integer
		/// settings themselves. Passing one where a duration, alpha or line count is expected would
		/// use an identifier near two billion as the value. Read the setting through the Android
		/// resources API using the identifier.
		/// </summary>
		public class Integer
		{

            // aapt resource value: 0x7f0b0000
            public const int google_play_services_version = 2131427328;

            // aapt resource value: 0x7f0b0001
            public const int abc_config_activityDefaultDur = 2131427329;

            // aapt resource value: 0x7f0b0002
            public const int abc_config_activityShortDur = 2131427330;

            // aapt resource value: 0x7f0b0003
            public const int cancel_button_image_alpha = 2131427331;

            // aapt resource value: 0x7f0b0004
            public const int config_tooltipAnimTime = 2131427332;

            // aapt resource value: 0x7f0b0005
            public const int design_snackbar_text_max_lines = 2131427333;

            // aapt resource value: 0x7f0b0006
            public const int app_bar_elevation_anim_duration = 2131427334;

            // aapt resource value: 0x7f0b0007
            public const int bottom_sheet_slide_duration = 2131427335;

            // aapt resource value: 0x7f0b0008
            public const int design_tab_indicator_anim_duration_ms = 2131427336;

            // aapt resource value: 0x7f0b0009
            public const int hide_password_duration = 2131427337;

            // aapt resource value: 0x7f0b000a
            public const int mtrl_btn_anim_delay_ms = 2131427338;

            // aapt resource value: 0x7f0b000b
            public const int mtrl_btn_anim_duration_ms = 2131427339;

            // aapt resource value: 0x7f0b000c
            public const int mtrl_chip_anim_duration = 2131427340;

            // aapt resource value: 0x7f0b000d
            public const int mtrl_tab_indicator_anim_duration_ms = 2131427341;

            // aapt resource value: 0x7f0b000e
            public const int show_password_duration = 2131427342;

            // aapt resource value: 0x7f0b000f
            public const int status_bar_notification_info_maxnum = 2131427343;

            // aapt resource value: 0x7f0b0010
            public const int service_description_max_lines = 2131427344;

            // aapt resource value: 0x7f0b0011
            public const int default_circle_indicator_orientation = 2131427345;

            // aapt resource value: 0x7f0b0012
            public const int default_title_indicator_footer_indicator_style = 2131427346;
			
			/// <summary>
			/// The runtime id update runs once, on first initialization of Integer, not on each
			/// read of a const field.
			/// </summary>
			static Integer()
			{
                // This refreshes integer-resource identifiers used by libraries, such as the
                // design and material durations listed above, to the app's final numbers.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor means Integer exists only to hold its static constants.
			/// </summary>
			private Integer()
			{
			}
		}
		
		/// <summary>
		/// Interpolator resources use type byte 0x07. For example, 0x7f070000 is 2131165184, and
		/// the four curves take entries 0 to 3 in name order. These are identifiers for loading the
		/// curve resources. The numbers do not describe the curves.
		/// </summary>
		public class Interpolator
		{
			
			// aapt resource value: 0x7f070000
			public const int mtrl_fast_out_linear_in = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int mtrl_fast_out_slow_in = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int mtrl_linear = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int mtrl_linear_out_slow_in = 2131165187;
			
			/// <summary>
			/// The runtime id update runs on first initialization of the Interpolator type.
			/// </summary>
			static Interpolator()
			{
                // This keeps interpolator identifiers referenced by library code consistent with
                // the identifiers assigned to the app package.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor keeps Interpolator from being instantiated. Only its static
			/// constants are meant to be used.
			/// </summary>
			private Interpolator()
			{
			}
		}
	}
}
#pragma warning restore 1591
