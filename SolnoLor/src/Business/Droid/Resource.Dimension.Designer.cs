#pragma warning disable 1591

namespace SolnoLor.Business.Droid {
	
	
	/// <summary>
	///  Ресурсы (авто-генерация)
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public partial class Dimension {
			
			public const int abc_action_bar_content_inset_material = 2131623956;
			
			public const int abc_action_bar_content_inset_with_nav = 2131623957;
			
			public const int abc_action_bar_default_height_material = 2131623946;
			
			public const int abc_action_bar_default_padding_end_material = 2131623958;
			
			public const int abc_action_bar_default_padding_start_material = 2131623959;
			
			public const int abc_action_bar_elevation_material = 2131623961;
			
			public const int abc_action_bar_icon_vertical_padding_material = 2131623962;
			
			public const int abc_action_bar_overflow_padding_end_material = 2131623963;
			
			public const int abc_action_bar_overflow_padding_start_material = 2131623964;
			
			public const int abc_action_bar_stacked_max_height = 2131623965;
			
			public const int abc_action_bar_stacked_tab_max_width = 2131623966;
			
			public const int abc_action_bar_subtitle_bottom_margin_material = 2131623967;
			
			public const int abc_action_bar_subtitle_top_margin_material = 2131623968;
			
			public const int abc_action_button_min_height_material = 2131623969;
			
			public const int abc_action_button_min_width_material = 2131623970;
			
			public const int abc_action_button_min_width_overflow_material = 2131623971;
			
			public const int abc_alert_dialog_button_bar_height = 2131623945;
			
			public const int abc_alert_dialog_button_dimen = 2131623972;
			
			public const int abc_button_inset_horizontal_material = 2131623973;
			
			public const int abc_button_inset_vertical_material = 2131623974;
			
			public const int abc_button_padding_horizontal_material = 2131623975;
			
			public const int abc_button_padding_vertical_material = 2131623976;
			
			public const int abc_cascading_menus_min_smallest_width = 2131623977;
			
			public const int abc_config_prefDialogWidth = 2131623949;
			
			public const int abc_control_corner_material = 2131623978;
			
			public const int abc_control_inset_material = 2131623979;
			
			public const int abc_control_padding_material = 2131623980;
			
			public const int abc_dialog_corner_radius_material = 2131623981;
			
			public const int abc_dialog_fixed_height_major = 2131623950;
			
			public const int abc_dialog_fixed_height_minor = 2131623951;
			
			public const int abc_dialog_fixed_width_major = 2131623952;
			
			public const int abc_dialog_fixed_width_minor = 2131623953;
			
			public const int abc_dialog_list_padding_bottom_no_buttons = 2131623982;
			
			public const int abc_dialog_list_padding_top_no_title = 2131623983;
			
			public const int abc_dialog_min_width_major = 2131623954;
			
			public const int abc_dialog_min_width_minor = 2131623955;
			
			public const int abc_dialog_padding_material = 2131623984;
			
			public const int abc_dialog_padding_top_material = 2131623985;
			
			public const int abc_dialog_title_divider_material = 2131623986;
			
			public const int abc_disabled_alpha_material_dark = 2131623987;
			
			public const int abc_disabled_alpha_material_light = 2131623988;
			
			public const int abc_dropdownitem_icon_width = 2131623989;
			
			public const int abc_dropdownitem_text_padding_left = 2131623990;
			
			public const int abc_dropdownitem_text_padding_right = 2131623991;
			
			public const int abc_edit_text_inset_bottom_material = 2131623992;
			
			public const int abc_edit_text_inset_horizontal_material = 2131623993;
			
			public const int abc_edit_text_inset_top_material = 2131623994;
			
			public const int abc_floating_window_z = 2131623995;
			
			public const int abc_list_item_padding_horizontal_material = 2131623996;
			
			public const int abc_panel_menu_list_width = 2131623997;
			
			public const int abc_progress_bar_height_material = 2131623998;
			
			public const int abc_search_view_preferred_height = 2131623999;
			
			public const int abc_search_view_preferred_width = 2131624000;
			
			public const int abc_seekbar_track_background_height_material = 2131624001;
			
			public const int abc_seekbar_track_progress_height_material = 2131624002;
			
			public const int abc_select_dialog_padding_start_material = 2131624003;
			
			public const int abc_switch_padding = 2131623960;
			
			public const int abc_text_size_body_1_material = 2131624004;
			
			public const int abc_text_size_body_2_material = 2131624005;
			
			public const int abc_text_size_button_material = 2131624006;
			
			public const int abc_text_size_caption_material = 2131624007;
			
			public const int abc_text_size_display_1_material = 2131624008;
			
			public const int abc_text_size_display_2_material = 2131624009;
			
			public const int abc_text_size_display_3_material = 2131624010;
			
			public const int abc_text_size_display_4_material = 2131624011;
			
			public const int abc_text_size_headline_material = 2131624012;
			
			public const int abc_text_size_large_material = 2131624013;
			
			public const int abc_text_size_medium_material = 2131624014;
			
			public const int abc_text_size_menu_header_material = 2131624015;
			
			public const int abc_text_size_menu_material = 2131624016;
			
			public const int abc_text_size_small_material = 2131624017;
			
			public const int abc_text_size_subhead_material = 2131624018;
			
			public const int abc_text_size_subtitle_material_toolbar = 2131623947;
			
			public const int abc_text_size_title_material = 2131624019;
			
			public const int abc_text_size_title_material_toolbar = 2131623948;
			
			public const int about_app_vertical_margin = 2131624240;
			
			public const int action_bar_header_padding = 2131624267;
			
			public const int action_bar_title = 2131624269;
			
			public const int actionbar_height = 2131624179;
			
			public const int activity_horizontal_paddings = 2131624173;
			
			public const int app_list_divider = 2131624156;
			
			public const int badge_text_size = 2131624210;
			
			public const int banner_height = 2131624261;
			
			public const int bannerlayoutMaxHeight = 2131624253;
			
			public const int botom_button_height = 2131624231;
			
			public const int btn_height = 2131624176;
			
			public const int btn_tab_height = 2131624274;
			
			public const int cardview_compat_inset_shadow = 2131623942;
			
			public const int cardview_default_elevation = 2131623943;
			
			public const int cardview_default_radius = 2131623944;
			
			public const int compat_button_inset_horizontal_material = 2131624137;
			
			public const int compat_button_inset_vertical_material = 2131624138;
			
			public const int compat_button_padding_horizontal_material = 2131624139;
			
			public const int compat_button_padding_vertical_material = 2131624140;
			
			public const int compat_control_corner_material = 2131624141;
			
			public const int compat_notification_large_icon_max_height = 2131624142;
			
			public const int compat_notification_large_icon_max_width = 2131624143;
			
			public const int dashboard_progress_height = 2131624171;
			
			public const int debts_swipe_out_height = 2131624219;
			
			public const int default_circle_indicator_radius = 2131624278;
			
			public const int default_circle_indicator_stroke_width = 2131624279;
			
			public const int default_title_indicator_clip_padding = 2131624280;
			
			public const int default_title_indicator_footer_indicator_height = 2131624282;
			
			public const int default_title_indicator_footer_indicator_underline_padding = 2131624283;
			
			public const int default_title_indicator_footer_line_height = 2131624281;
			
			public const int default_title_indicator_footer_padding = 2131624284;
			
			public const int default_title_indicator_text_size = 2131624285;
			
			public const int default_title_indicator_title_padding = 2131624286;
			
			public const int default_title_indicator_top_padding = 2131624287;
			
			public const int design_appbar_elevation = 2131624049;
			
			public const int design_bottom_navigation_active_item_max_width = 2131624050;
			
			public const int design_bottom_navigation_active_item_min_width = 2131624051;
			
			public const int design_bottom_navigation_active_text_size = 2131624052;
			
			public const int design_bottom_navigation_elevation = 2131624053;
			
			public const int design_bottom_navigation_height = 2131624054;
			
			public const int design_bottom_navigation_icon_size = 2131624055;
			
			public const int design_bottom_navigation_item_max_width = 2131624056;
			
			public const int design_bottom_navigation_item_min_width = 2131624057;
			
			public const int design_bottom_navigation_margin = 2131624058;
			
			public const int design_bottom_navigation_shadow_height = 2131624059;
			
			public const int design_bottom_navigation_text_size = 2131624060;
			
			public const int design_bottom_sheet_modal_elevation = 2131624061;
			
			public const int design_bottom_sheet_peek_height_min = 2131624062;
			
			public const int design_fab_border_width = 2131624063;
			
			public const int design_fab_elevation = 2131624064;
			
			public const int design_fab_image_size = 2131624065;
			
			public const int design_fab_size_mini = 2131624066;
			
			public const int design_fab_size_normal = 2131624067;
			
			public const int design_fab_translation_z_hovered_focused = 2131624068;
			
			public const int design_fab_translation_z_pressed = 2131624069;
			
			public const int design_navigation_elevation = 2131624070;
			
			public const int design_navigation_icon_padding = 2131624071;
			
			public const int design_navigation_icon_size = 2131624072;
			
			public const int design_navigation_item_horizontal_padding = 2131624073;
			
			public const int design_navigation_item_icon_padding = 2131624074;
			
			public const int design_navigation_max_width = 2131624041;
			
			public const int design_navigation_padding_bottom = 2131624075;
			
			public const int design_navigation_separator_vertical_padding = 2131624076;
			
			public const int design_snackbar_action_inline_max_width = 2131624042;
			
			public const int design_snackbar_background_corner_radius = 2131624043;
			
			public const int design_snackbar_elevation = 2131624077;
			
			public const int design_snackbar_extra_spacing_horizontal = 2131624044;
			
			public const int design_snackbar_max_width = 2131624045;
			
			public const int design_snackbar_min_width = 2131624046;
			
			public const int design_snackbar_padding_horizontal = 2131624078;
			
			public const int design_snackbar_padding_vertical = 2131624079;
			
			public const int design_snackbar_padding_vertical_2lines = 2131624047;
			
			public const int design_snackbar_text_size = 2131624080;
			
			public const int design_tab_max_width = 2131624081;
			
			public const int design_tab_scrollable_min_width = 2131624048;
			
			public const int design_tab_text_size = 2131624082;
			
			public const int design_tab_text_size_2line = 2131624083;
			
			public const int design_textinput_caption_translate_y = 2131624084;
			
			public const int dim_match_parent = 2131624270;
			
			public const int dim_wrap_content = 2131624271;
			
			public const int disabled_alpha_material_dark = 2131624020;
			
			public const int disabled_alpha_material_light = 2131624021;
			
			public const int drawer_avatar_size = 2131624158;
			
			public const int drawer_content_padding = 2131624172;
			
			public const int drawer_element_margin = 2131624160;
			
			public const int drawer_header_margin = 2131624159;
			
			public const int drawer_icon_margin = 2131624161;
			
			public const int drawer_size = 2131624157;
			
			public const int fab_border_width = 2131624214;
			
			public const int fab_compat_margin = 2131624213;
			
			public const int fastscroll_default_thickness = 2131623936;
			
			public const int fastscroll_margin = 2131623937;
			
			public const int fastscroll_minimum_range = 2131623938;
			
			public const int feed_swipe_out_height = 2131624221;
			
			public const int floating_hint_margin = 2131624264;
			
			public const int font_drawer_badge = 2131624164;
			
			public const int font_drawer_content = 2131624162;
			
			public const int font_drawer_footer = 2131624165;
			
			public const int font_drawer_subinfo = 2131624163;
			
			public const int fontsize_big = 2131624199;
			
			public const int fontsize_big_header = 2131624203;
			
			public const int fontsize_header = 2131624201;
			
			public const int fontsize_huge = 2131624200;
			
			public const int fontsize_regular = 2131624198;
			
			public const int fontsize_small = 2131624197;
			
			public const int fontsize_title_template = 2131624202;
			
			public const int geps_swipe_out_height = 2131624220;
			
			public const int group_title_fontsize = 2131624166;
			
			public const int hamburger_title_fontsize = 2131624229;
			
			public const int hamburger_toolbar_height = 2131624230;
			
			public const int header_top_padding = 2131624174;
			
			public const int height_sale_percent = 2131624251;
			
			public const int highlight_alpha_material_colored = 2131624022;
			
			public const int highlight_alpha_material_dark = 2131624023;
			
			public const int highlight_alpha_material_light = 2131624024;
			
			public const int hint_alpha_material_dark = 2131624025;
			
			public const int hint_alpha_material_light = 2131624026;
			
			public const int hint_pressed_alpha_material_dark = 2131624027;
			
			public const int hint_pressed_alpha_material_light = 2131624028;
			
			public const int icon_small = 2131624180;
			
			public const int informer_height = 2131624177;
			
			public const int informer_oldsum_fontsize = 2131624222;
			
			public const int informer_width = 2131624257;
			
			public const int informers_heiht_list_adapter = 2131624178;
			
			public const int initial_dashboard_tabs_height = 2131624170;
			
			public const int item_dashboard_service_and_feed_template = 2131624212;
			
			public const int item_debts_height = 2131624234;
			
			public const int item_informer_infosize = 2131624243;
			
			public const int item_informer_width_red = 2131624241;
			
			public const int item_informerservice_infosize = 2131624244;
			
			public const int item_profile_height = 2131624232;
			
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131623939;
			
			public const int item_touch_helper_swipe_escape_max_velocity = 2131623940;
			
			public const int item_touch_helper_swipe_escape_velocity = 2131623941;
			
			public const int large_button_width = 2131624272;
			
			public const int left_padding_icon_banner = 2131624249;
			
			public const int left_panel_width = 2131624195;
			
			public const int login_btn_width = 2131624259;
			
			public const int login_logo_margin = 2131624237;
			
			public const int menu_icon_size = 2131624256;
			
			public const int mtrl_bottomappbar_fabOffsetEndMode = 2131624085;
			
			public const int mtrl_bottomappbar_fab_cradle_margin = 2131624086;
			
			public const int mtrl_bottomappbar_fab_cradle_rounded_corner_radius = 2131624087;
			
			public const int mtrl_bottomappbar_fab_cradle_vertical_offset = 2131624088;
			
			public const int mtrl_bottomappbar_height = 2131624089;
			
			public const int mtrl_btn_corner_radius = 2131624090;
			
			public const int mtrl_btn_dialog_btn_min_width = 2131624091;
			
			public const int mtrl_btn_disabled_elevation = 2131624092;
			
			public const int mtrl_btn_disabled_z = 2131624093;
			
			public const int mtrl_btn_elevation = 2131624094;
			
			public const int mtrl_btn_focused_z = 2131624095;
			
			public const int mtrl_btn_hovered_z = 2131624096;
			
			public const int mtrl_btn_icon_btn_padding_left = 2131624097;
			
			public const int mtrl_btn_icon_padding = 2131624098;
			
			public const int mtrl_btn_inset = 2131624099;
			
			public const int mtrl_btn_letter_spacing = 2131624100;
			
			public const int mtrl_btn_padding_bottom = 2131624101;
			
			public const int mtrl_btn_padding_left = 2131624102;
			
			public const int mtrl_btn_padding_right = 2131624103;
			
			public const int mtrl_btn_padding_top = 2131624104;
			
			public const int mtrl_btn_pressed_z = 2131624105;
			
			public const int mtrl_btn_stroke_size = 2131624106;
			
			public const int mtrl_btn_text_btn_icon_padding = 2131624107;
			
			public const int mtrl_btn_text_btn_padding_left = 2131624108;
			
			public const int mtrl_btn_text_btn_padding_right = 2131624109;
			
			public const int mtrl_btn_text_size = 2131624110;
			
			public const int mtrl_btn_z = 2131624111;
			
			public const int mtrl_card_elevation = 2131624112;
			
			public const int mtrl_card_spacing = 2131624113;
			
			public const int mtrl_chip_pressed_translation_z = 2131624114;
			
			public const int mtrl_chip_text_size = 2131624115;
			
			public const int mtrl_fab_elevation = 2131624116;
			
			public const int mtrl_fab_translation_z_hovered_focused = 2131624117;
			
			public const int mtrl_fab_translation_z_pressed = 2131624118;
			
			public const int mtrl_navigation_elevation = 2131624119;
			
			public const int mtrl_navigation_item_horizontal_padding = 2131624120;
			
			public const int mtrl_navigation_item_icon_padding = 2131624121;
			
			public const int mtrl_snackbar_background_corner_radius = 2131624122;
			
			public const int mtrl_snackbar_margin = 2131624123;
			
			public const int mtrl_textinput_box_bottom_offset = 2131624124;
			
			public const int mtrl_textinput_box_corner_radius_medium = 2131624125;
			
			public const int mtrl_textinput_box_corner_radius_small = 2131624126;
			
			public const int mtrl_textinput_box_label_cutout_padding = 2131624127;
			
			public const int mtrl_textinput_box_padding_end = 2131624128;
			
			public const int mtrl_textinput_box_stroke_width_default = 2131624129;
			
			public const int mtrl_textinput_box_stroke_width_focused = 2131624130;
			
			public const int mtrl_textinput_outline_box_expanded_padding = 2131624131;
			
			public const int mtrl_toolbar_default_height = 2131624132;
			
			public const int narrow_height = 2131624194;
			
			public const int notification_action_icon_size = 2131624144;
			
			public const int notification_action_text_size = 2131624145;
			
			public const int notification_big_circle_margin = 2131624146;
			
			public const int notification_content_margin_start = 2131624134;
			
			public const int notification_large_icon_height = 2131624147;
			
			public const int notification_large_icon_width = 2131624148;
			
			public const int notification_main_column_padding_top = 2131624135;
			
			public const int notification_media_narrow_margin = 2131624136;
			
			public const int notification_right_icon_size = 2131624149;
			
			public const int notification_right_side_padding_top = 2131624133;
			
			public const int notification_small_icon_background_padding = 2131624150;
			
			public const int notification_small_icon_size_as_large = 2131624151;
			
			public const int notification_subtext_size = 2131624152;
			
			public const int notification_top_pad = 2131624153;
			
			public const int notification_top_pad_large_text = 2131624154;
			
			public const int one = 2131624155;
			
			public const int orders_swipe_out_height = 2131624218;
			
			public const int padding_pincode_button = 2131624236;
			
			public const int padding_sale = 2131624250;
			
			public const int padding_top_service_block = 2131624252;
			
			public const int paddings_big = 2131624189;
			
			public const int paddings_fl_huge = 2131624192;
			
			public const int paddings_half = 2131624187;
			
			public const int paddings_huge = 2131624190;
			
			public const int paddings_main = 2131624181;
			
			public const int paddings_quad = 2131624188;
			
			public const int paddings_region = 2131624193;
			
			public const int paddings_regular = 2131624182;
			
			public const int paddings_sale_active = 2131624245;
			
			public const int paddings_xhalf = 2131624183;
			
			public const int paddings_xhuge = 2131624191;
			
			public const int paddings_xregular = 2131624184;
			
			public const int paddings_xxregular = 2131624185;
			
			public const int paddings_xxxregular = 2131624186;
			
			public const int page_indicator_diam = 2131624216;
			
			public const int page_indicator_stroke_radius_small = 2131624217;
			
			public const int page_indicator_stroke_width = 2131624215;
			
			public const int payment_summ_text = 2131624242;
			
			public const int pincode_button_text = 2131624239;
			
			public const int push_text_width = 2131624265;
			
			public const int right_padding_icon_banner = 2131624248;
			
			public const int saledebt_fontsize = 2131624227;
			
			public const int section_gray_height = 2131624233;
			
			public const int select_org_footer_margin = 2131624238;
			
			public const int services_banner_page_indicator = 2131624167;
			
			public const int services_banner_page_indicator_margin = 2131624169;
			
			public const int services_banner_page_indicator_stroke = 2131624168;
			
			public const int size_pincode_button = 2131624235;
			
			public const int spinner_top_and_bottom_paddings = 2131624254;
			
			public const int subtitle_corner_radius = 2131624037;
			
			public const int subtitle_fontsize = 2131624224;
			
			public const int subtitle_fontsize1 = 2131624225;
			
			public const int subtitle_fontsize2 = 2131624228;
			
			public const int subtitle_fontsize3 = 2131624211;
			
			public const int subtitle_outline_width = 2131624038;
			
			public const int subtitle_shadow_offset = 2131624039;
			
			public const int subtitle_shadow_radius = 2131624040;
			
			public const int sumdebt_fontsize = 2131624226;
			
			public const int support_fos_body = 2131624277;
			
			public const int support_fos_header = 2131624276;
			
			public const int survey_bottom_margin = 2131624275;
			
			public const int swipe_out_btn_width = 2131624196;
			
			public const int switchButton_size = 2131624255;
			
			public const int tablet_btn_width = 2131624268;
			
			public const int tablet_btn_width_two = 2131624273;
			
			public const int tablet_pincode_margin = 2131624266;
			
			public const int text_sale_fontsize = 2131624246;
			
			public const int text_size_large = 2131624206;
			
			public const int text_size_normal = 2131624207;
			
			public const int text_size_small = 2131624208;
			
			public const int text_size_title = 2131624205;
			
			public const int text_size_title_large = 2131624204;
			
			public const int text_size_very_small = 2131624209;
			
			public const int textinput_height = 2131624263;
			
			public const int title_fontsize = 2131624223;
			
			public const int toolbar_elevation = 2131624258;
			
			public const int tooltip_corner_radius = 2131624029;
			
			public const int tooltip_horizontal_padding = 2131624030;
			
			public const int tooltip_margin = 2131624031;
			
			public const int tooltip_precise_anchor_extra_offset = 2131624032;
			
			public const int tooltip_precise_anchor_threshold = 2131624033;
			
			public const int tooltip_vertical_padding = 2131624034;
			
			public const int tooltip_y_offset_non_touch = 2131624035;
			
			public const int tooltip_y_offset_touch = 2131624036;
			
			public const int user_pincode_width = 2131624262;
			
			public const int vertical_margin = 2131624260;
			
			public const int width_icon_banner = 2131624247;
			
			public const int zero_dp = 2131624175;
			
			static Dimension() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
	}
}
#pragma warning restore 1591
