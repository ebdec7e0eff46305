#pragma warning disable 1591

namespace SolnoLor.Business.Droid {
	
	
	public partial class Resource {
		
		public partial class Color {
			
			public const int abc_background_cache_hint_selector_material_dark = 2131493111;
			
			public const int abc_background_cache_hint_selector_material_light = 2131493112;
			
			public const int abc_btn_colored_borderless_text_material = 2131493113;
			
			public const int abc_btn_colored_text_material = 2131493114;
			
			public const int abc_color_highlight_material = 2131493115;
			
			public const int abc_hint_foreground_material_dark = 2131493116;
			
			public const int abc_hint_foreground_material_light = 2131493117;
			
			public const int abc_input_method_navigation_guard = 2131492876;
			
			public const int abc_primary_text_disable_only_material_dark = 2131493118;
			
			public const int abc_primary_text_disable_only_material_light = 2131493119;
			
			public const int abc_primary_text_material_dark = 2131493120;
			
			public const int abc_primary_text_material_light = 2131493121;
			
			public const int abc_search_url_text = 2131493122;
			
			public const int abc_search_url_text_normal = 2131492877;
			
			public const int abc_search_url_text_pressed = 2131492878;
			
			public const int abc_search_url_text_selected = 2131492879;
			
			public const int abc_secondary_text_material_dark = 2131493123;
			
			public const int abc_secondary_text_material_light = 2131493124;
			
			public const int abc_tint_btn_checkable = 2131493125;
			
			public const int abc_tint_default = 2131493126;
			
			public const int abc_tint_edittext = 2131493127;
			
			public const int abc_tint_seek_thumb = 2131493128;
			
			public const int abc_tint_spinner = 2131493129;
			
			public const int abc_tint_switch_track = 2131493130;
			
			public const int accent_material_dark = 2131492880;
			
			public const int accent_material_light = 2131492881;
			
			public const int action_bar = 2131492997;
			
			public const int action_view_text_color = 2131493131;
			
			public const int apptheme_color = 2131493023;
			
			public const int background_floating_material_dark = 2131492882;
			
			public const int background_floating_material_light = 2131492883;
			
			public const int background_material_dark = 2131492884;
			
			public const int background_material_light = 2131492885;
			
			public const int badge_feed_color = 2131493056;
			
			public const int black = 2131493000;
			
			public const int blue = 2131493001;
			
			public const int blue_button_color = 2131493132;
			
			public const int blue_text_button = 2131493133;
			
			public const int blue_text_color = 2131493134;
			
			public const int bool_textColor = 2131493135;
			
			public const int bright_foreground_disabled_material_dark = 2131492886;
			
			public const int bright_foreground_disabled_material_light = 2131492887;
			
			public const int bright_foreground_inverse_material_dark = 2131492888;
			
			public const int bright_foreground_inverse_material_light = 2131492889;
			
			public const int bright_foreground_material_dark = 2131492890;
			
			public const int bright_foreground_material_light = 2131492891;
			
			public const int btn_blue = 2131492979;
			
			public const int btn_blue_disabled = 2131492981;
			
			public const int btn_blue_pressed = 2131492980;
			
			public const int btn_enabled_text_color = 2131492978;
			
			public const int btn_gray = 2131492982;
			
			public const int btn_gray_pressed = 2131492983;
			
			public const int btn_white_pressed = 2131492984;
			
			public const int button_material_dark = 2131492892;
			
			public const int button_material_light = 2131492893;
			
			public const int cardview_dark_background = 2131492872;
			
			public const int cardview_light_background = 2131492873;
			
			public const int cardview_shadow_end_color = 2131492874;
			
			public const int cardview_shadow_start_color = 2131492875;
			
			public const int circle_text_color_blue_button = 2131493136;
			
			public const int common_google_signin_btn_text_dark = 2131493137;
			
			public const int common_google_signin_btn_text_dark_default = 2131492864;
			
			public const int common_google_signin_btn_text_dark_disabled = 2131492865;
			
			public const int common_google_signin_btn_text_dark_focused = 2131492866;
			
			public const int common_google_signin_btn_text_dark_pressed = 2131492867;
			
			public const int common_google_signin_btn_text_light = 2131493138;
			
			public const int common_google_signin_btn_text_light_default = 2131492868;
			
			public const int common_google_signin_btn_text_light_disabled = 2131492869;
			
			public const int common_google_signin_btn_text_light_focused = 2131492870;
			
			public const int common_google_signin_btn_text_light_pressed = 2131492871;
			
			public const int common_google_signin_btn_tint = 2131493139;
			
			public const int csl_drawer_item = 2131493140;
			
			public const int custom_tab_text_color = 2131493141;
			
			public const int dark_accent_color = 2131493064;
			
			public const int dark_background = 2131493063;
			
			public const int dark_circle_btn_pressed = 2131493077;
			
			public const int dark_disabled_button = 2131493095;
			
			public const int dark_disabled_icon = 2131493096;
			
			public const int dark_divider = 2131493066;
			
			public const int dark_edit_text_label = 2131493094;
			
			public const int dark_edit_text_unfocused_background = 2131493093;
			
			public const int dark_edittext_text_hint_color = 2131493142;
			
			public const int dark_edittext_textcolor = 2131493143;
			
			public const int dark_gray = 2131493003;
			
			public const int dark_green_text = 2131493080;
			
			public const int dark_hint_text = 2131493068;
			
			public const int dark_hint_text_black = 2131493069;
			
			public const int dark_item_select = 2131493075;
			
			public const int dark_list_background = 2131493065;
			
			public const int dark_pager_indicator = 2131493076;
			
			public const int dark_red_text = 2131493078;
			
			public const int dark_secondary_text_gray = 2131493074;
			
			public const int dark_text = 2131493071;
			
			public const int dark_text_black = 2131493072;
			
			public const int dark_text_gray = 2131493073;
			
			public const int dark_text_gray_black = 2131493070;
			
			public const int dark_yellow_text = 2131493079;
			
			public const int dashboard_informer_red = 2131492996;
			
			public const int default_circle_indicator_fill_color = 2131493009;
			
			public const int default_circle_indicator_page_color = 2131493010;
			
			public const int default_circle_indicator_stroke_color = 2131493011;
			
			public const int default_title_indicator_footer_color = 2131493012;
			
			public const int default_title_indicator_selected_color = 2131493013;
			
			public const int default_title_indicator_text_color = 2131493014;
			
			public const int delete_swipeable_background = 2131493097;
			
			public const int design_bottom_navigation_shadow_color = 2131492937;
			
			public const int design_default_color_primary = 2131492938;
			
			public const int design_default_color_primary_dark = 2131492939;
			
			public const int design_error = 2131493144;
			
			public const int design_fab_shadow_end_color = 2131492940;
			
			public const int design_fab_shadow_mid_color = 2131492941;
			
			public const int design_fab_shadow_start_color = 2131492942;
			
			public const int design_fab_stroke_end_inner_color = 2131492943;
			
			public const int design_fab_stroke_end_outer_color = 2131492944;
			
			public const int design_fab_stroke_top_inner_color = 2131492945;
			
			public const int design_fab_stroke_top_outer_color = 2131492946;
			
			public const int design_snackbar_background_color = 2131492947;
			
			public const int design_tint_password_toggle = 2131493145;
			
			public const int dim_foreground_disabled_material_dark = 2131492894;
			
			public const int dim_foreground_disabled_material_light = 2131492895;
			
			public const int dim_foreground_material_dark = 2131492896;
			
			public const int dim_foreground_material_light = 2131492897;
			
			public const int dimmed_black = 2131492993;
			
			public const int dimmed_white = 2131492994;
			
			public const int error_color_material_dark = 2131492898;
			
			public const int error_color_material_light = 2131492899;
			
			public const int first_usage_tutorial_gu_white_opacity = 2131492962;
			
			public const int fl_badge_color = 2131493052;
			
			public const int fl_banner_blue = 2131493028;
			
			public const int fl_black = 2131493043;
			
			public const int fl_blue = 2131493024;
			
			public const int fl_blue2 = 2131493048;
			
			public const int fl_blue_gray = 2131493034;
			
			public const int fl_bright_blue = 2131493030;
			
			public const int fl_dark_blue = 2131493029;
			
			public const int fl_dark_blue_gray = 2131493035;
			
			public const int fl_dark_bright_blue = 2131493031;
			
			public const int fl_dark_gray = 2131493044;
			
			public const int fl_dark_light_blue_gray = 2131493033;
			
			public const int fl_dark_red_pink = 2131493037;
			
			public const int fl_dark_turquoise = 2131493039;
			
			public const int fl_dark_turquoise_sale = 2131493040;
			
			public const int fl_dashboard_background = 2131493027;
			
			public const int fl_dividercolor = 2131493025;
			
			public const int fl_empty_bullet_indicator = 2131493053;
			
			public const int fl_geolocation_banner_grey = 2131493057;
			
			public const int fl_gray = 2131493045;
			
			public const int fl_green = 2131493047;
			
			public const int fl_heavenly = 2131493042;
			
			public const int fl_light_blue_gray = 2131493032;
			
			public const int fl_light_gray = 2131493049;
			
			public const int fl_marsh = 2131493041;
			
			public const int fl_orange = 2131493054;
			
			public const int fl_red = 2131493046;
			
			public const int fl_red_pink = 2131493036;
			
			public const int fl_sea = 2131493055;
			
			public const int fl_super_light_gray = 2131493026;
			
			public const int fl_transparent_dark_gray = 2131493050;
			
			public const int fl_transparent_gray = 2131493051;
			
			public const int fl_turquoise = 2131493038;
			
			public const int foreground_material_dark = 2131492900;
			
			public const int foreground_material_light = 2131492901;
			
			public const int gray = 2131492999;
			
			public const int gu_barcodegray = 2131492974;
			
			public const int gu_black = 2131492985;
			
			public const int gu_blue = 2131492959;
			
			public const int gu_blue_smoke = 2131492991;
			
			public const int gu_breeze = 2131492990;
			
			public const int gu_dark_blue = 2131492988;
			
			public const int gu_dark_gray = 2131492986;
			
			public const int gu_department_color = 2131493002;
			
			public const int gu_divider_line_color = 2131492970;
			
			public const int gu_gibdd_sale_green = 2131493008;
			
			public const int gu_gibdd_sale_red = 2131493007;
			
			public const int gu_gray = 2131492958;
			
			public const int gu_green = 2131492965;
			
			public const int gu_light_blue = 2131492987;
			
			public const int gu_light_blue2 = 2131492989;
			
			public const int gu_light_gray = 2131492964;
			
			public const int gu_ll_gray = 2131492971;
			
			public const int gu_login_footer_bg = 2131492969;
			
			public const int gu_magenta = 2131492966;
			
			public const int gu_maline = 2131492968;
			
			public const int gu_red = 2131492963;
			
			public const int gu_trans = 2131492972;
			
			public const int gu_transparent = 2131492973;
			
			public const int gu_white = 2131492960;
			
			public const int gu_white_opacity = 2131492961;
			
			public const int gu_yellow = 2131492967;
			
			public const int highlighted_text_material_dark = 2131492902;
			
			public const int highlighted_text_material_light = 2131492903;
			
			public const int inspection_risk_color_green = 2131493105;
			
			public const int inspection_risk_color_red = 2131493104;
			
			public const int inspection_risk_color_yellow = 2131493106;
			
			public const int inspection_status_color_blue = 2131493102;
			
			public const int inspection_status_color_green = 2131493101;
			
			public const int inspection_status_color_red = 2131493103;
			
			public const int inspection_status_color_yellow = 2131493100;
			
			public const int light_blue = 2131493005;
			
			public const int light_blue_button_color = 2131493146;
			
			public const int light_divider = 2131493067;
			
			public const int light_gray = 2131493004;
			
			public const int light_gray2 = 2131493006;
			
			public const int link_text_color = 2131493147;
			
			public const int material_blue_grey_800 = 2131492904;
			
			public const int material_blue_grey_900 = 2131492905;
			
			public const int material_blue_grey_950 = 2131492906;
			
			public const int material_deep_teal_200 = 2131492907;
			
			public const int material_deep_teal_500 = 2131492908;
			
			public const int material_grey_100 = 2131492909;
			
			public const int material_grey_300 = 2131492910;
			
			public const int material_grey_50 = 2131492911;
			
			public const int material_grey_600 = 2131492912;
			
			public const int material_grey_800 = 2131492913;
			
			public const int material_grey_850 = 2131492914;
			
			public const int material_grey_900 = 2131492915;
			
			public const int mtrl_bottom_nav_colored_item_tint = 2131493148;
			
			public const int mtrl_bottom_nav_item_tint = 2131493149;
			
			public const int mtrl_btn_bg_color_disabled = 2131492948;
			
			public const int mtrl_btn_bg_color_selector = 2131493150;
			
			public const int mtrl_btn_ripple_color = 2131493151;
			
			public const int mtrl_btn_stroke_color_selector = 2131493152;
			
			public const int mtrl_btn_text_btn_ripple_color = 2131493153;
			
			public const int mtrl_btn_text_color_disabled = 2131492949;
			
			public const int mtrl_btn_text_color_selector = 2131493154;
			
			public const int mtrl_btn_transparent_bg_color = 2131492950;
			
			public const int mtrl_chip_background_color = 2131493155;
			
			public const int mtrl_chip_close_icon_tint = 2131493156;
			
			public const int mtrl_chip_ripple_color = 2131493157;
			
			public const int mtrl_chip_text_color = 2131493158;
			
			public const int mtrl_fab_ripple_color = 2131493159;
			
			public const int mtrl_scrim_color = 2131492951;
			
			public const int mtrl_tabs_colored_ripple_color = 2131493160;
			
			public const int mtrl_tabs_icon_color_selector = 2131493161;
			
			public const int mtrl_tabs_icon_color_selector_colored = 2131493162;
			
			public const int mtrl_tabs_legacy_text_color_selector = 2131493163;
			
			public const int mtrl_tabs_ripple_color = 2131493164;
			
			public const int mtrl_text_btn_text_color_selector = 2131493165;
			
			public const int mtrl_textinput_default_box_stroke_color = 2131492952;
			
			public const int mtrl_textinput_disabled_color = 2131492953;
			
			public const int mtrl_textinput_filled_box_default_background_color = 2131492954;
			
			public const int mtrl_textinput_hovered_box_stroke_color = 2131492955;
			
			public const int not_white = 2131492995;
			
			public const int notification_action_color_filter = 2131492956;
			
			public const int notification_icon_bg_color = 2131492957;
			
			public const int notification_material_background_media_default_color = 2131492936;
			
			public const int orders_blue_color = 2131493083;
			
			public const int page_indicator_color = 2131493081;
			
			public const int page_indicator_color_bg = 2131493082;
			
			public const int primary_dark_material_dark = 2131492916;
			
			public const int primary_dark_material_light = 2131492917;
			
			public const int primary_material_dark = 2131492918;
			
			public const int primary_material_light = 2131492919;
			
			public const int primary_text_default_material_dark = 2131492920;
			
			public const int primary_text_default_material_light = 2131492921;
			
			public const int primary_text_disabled_material_dark = 2131492922;
			
			public const int primary_text_disabled_material_light = 2131492923;
			
			public const int proceed_btn_text_color = 2131493166;
			
			public const int registration_tutorial_header_background_end = 2131493086;
			
			public const int registration_tutorial_header_background_start = 2131493085;
			
			public const int registration_tutorial_tab_text_selected = 2131493087;
			
			public const int registration_tutorial_toolbar_background = 2131493084;
			
			public const int regular_gray_text_color = 2131493167;
			
			public const int regular_item_menu_bgr = 2131492977;
			
			public const int ripple_material_dark = 2131492924;
			
			public const int ripple_material_light = 2131492925;
			
			public const int rounded_btn_text_color = 2131493168;
			
			public const int secondary_text_default_material_dark = 2131492926;
			
			public const int secondary_text_default_material_light = 2131492927;
			
			public const int secondary_text_disabled_material_dark = 2131492928;
			
			public const int secondary_text_disabled_material_light = 2131492929;
			
			public const int selected_item_bgr = 2131492975;
			
			public const int selected_item_menu_bgr = 2131492976;
			
			public const int selector_cq_text_color = 2131493169;
			
			public const int signverify_confirmed_color = 2131493110;
			
			public const int signverify_error_color = 2131493109;
			
			public const int signverify_running_color = 2131493108;
			
			public const int startwork_tutorial_header_background_end = 2131493090;
			
			public const int startwork_tutorial_header_background_start = 2131493089;
			
			public const int startwork_tutorial_tab_text_selected = 2131493091;
			
			public const int startwork_tutorial_toolbar_background = 2131493088;
			
			public const int switch_thumb_disabled_material_dark = 2131492930;
			
			public const int switch_thumb_disabled_material_light = 2131492931;
			
			public const int switch_thumb_material_dark = 2131493170;
			
			public const int switch_thumb_material_light = 2131493171;
			
			public const int switch_thumb_normal_material_dark = 2131492932;
			
			public const int switch_thumb_normal_material_light = 2131492933;
			
			public const int toolbar_action_btn_disabled = 2131493099;
			
			public const int toolbar_action_btn_enabled = 2131493098;
			
			public const int toolbar_action_btn_text_color = 2131493172;
			
			public const int tooltip_background_dark = 2131492934;
			
			public const int tooltip_background_light = 2131492935;
			
			public const int transparent = 2131492992;
			
			public const int ul_divider = 2131493061;
			
			public const int ul_main_background = 2131493059;
			
			public const int ul_main_card_background = 2131493058;
			
			public const int ul_main_toolbar = 2131493060;
			
			public const int ul_menu_unselected = 2131493062;
			
			public const int vpi__background_holo_dark = 2131493015;
			
			public const int vpi__background_holo_light = 2131493016;
			
			public const int vpi__bright_foreground_disabled_holo_dark = 2131493019;
			
			public const int vpi__bright_foreground_disabled_holo_light = 2131493020;
			
			public const int vpi__bright_foreground_holo_dark = 2131493017;
			
			public const int vpi__bright_foreground_holo_light = 2131493018;
			
			public const int vpi__bright_foreground_inverse_holo_dark = 2131493021;
			
			public const int vpi__bright_foreground_inverse_holo_light = 2131493022;
			
			public const int vpi__dark_theme = 2131493173;
			
			public const int vpi__light_theme = 2131493174;
			
			public const int warning_background_color = 2131493107;
			
			public const int white = 2131492998;
			
			public const int white_btn_text_color = 2131493175;
			
			public const int white_gray_text_color = 2131493176;
			
			public const int white_linked_text = 2131493177;
			
			public const int white_with_alpha_ten = 2131493092;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
	}
}
#pragma warning restore 1591
