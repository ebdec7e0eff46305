#pragma warning disable 1591

namespace SolnoLor.Client.Droid {
	
	
	public partial class Resource {
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int abc_ab_share_pack_mtrl_alpha = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int abc_action_bar_item_background_material = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int abc_btn_borderless_material = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int abc_btn_check_material = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int abc_btn_check_to_on_mtrl_000 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int abc_btn_check_to_on_mtrl_015 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int abc_btn_colored_material = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int abc_btn_default_mtrl_shape = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int abc_btn_radio_material = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int abc_btn_radio_to_on_mtrl_000 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int abc_btn_radio_to_on_mtrl_015 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int abc_btn_switch_to_on_mtrl_00001 = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int abc_btn_switch_to_on_mtrl_00012 = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int abc_cab_background_internal_bg = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int abc_cab_background_top_material = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int abc_cab_background_top_mtrl_alpha = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int abc_control_background_material = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int abc_dialog_material_background = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int abc_edit_text_material = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int abc_ic_ab_back_material = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int abc_ic_arrow_drop_right_black_24dp = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int abc_ic_clear_material = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int abc_ic_commit_search_api_mtrl_alpha = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int abc_ic_go_search_api_material = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int abc_ic_menu_cut_mtrl_alpha = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int abc_ic_menu_overflow_material = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int abc_ic_menu_selectall_mtrl_alpha = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int abc_ic_menu_share_mtrl_alpha = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int abc_ic_search_api_material = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int abc_ic_star_black_16dp = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int abc_ic_star_black_36dp = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int abc_ic_star_black_48dp = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int abc_ic_star_half_black_16dp = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int abc_ic_star_half_black_36dp = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int abc_ic_star_half_black_48dp = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int abc_ic_voice_search_api_material = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int abc_item_background_holo_dark = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int abc_item_background_holo_light = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int abc_list_divider_mtrl_alpha = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int abc_list_focused_holo = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int abc_list_longpressed_holo = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int abc_list_pressed_holo_dark = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int abc_list_pressed_holo_light = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int abc_list_selector_background_transition_holo_dark = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int abc_list_selector_background_transition_holo_light = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int abc_list_selector_disabled_holo_dark = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int abc_list_selector_disabled_holo_light = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int abc_list_selector_holo_dark = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int abc_list_selector_holo_light = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int abc_menu_hardkey_panel_mtrl_mult = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int abc_popup_background_mtrl_mult = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int abc_ratingbar_indicator_material = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int abc_ratingbar_material = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int abc_ratingbar_small_material = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int abc_scrubber_control_off_mtrl_alpha = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int abc_scrubber_primary_mtrl_alpha = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int abc_scrubber_track_mtrl_alpha = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int abc_seekbar_thumb_material = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int abc_seekbar_tick_mark_material = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int abc_seekbar_track_material = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int abc_spinner_mtrl_am_alpha = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int abc_spinner_textfield_background_material = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int abc_switch_thumb_material = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int abc_switch_track_mtrl_alpha = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int abc_tab_indicator_material = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int abc_tab_indicator_mtrl_alpha = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int abc_text_cursor_material = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int abc_text_select_handle_left_mtrl_dark = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int abc_text_select_handle_left_mtrl_light = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int abc_text_select_handle_middle_mtrl_dark = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int abc_text_select_handle_middle_mtrl_light = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int abc_text_select_handle_right_mtrl_dark = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int abc_text_select_handle_right_mtrl_light = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int abc_textfield_activated_mtrl_alpha = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int abc_textfield_default_mtrl_alpha = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int abc_textfield_search_activated_mtrl_alpha = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int abc_textfield_search_default_mtrl_alpha = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int abc_textfield_search_material = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int abc_vector_test = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int accept_blue = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int action_bar_logo_padded = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int alpha_gradient_bgr = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int alpha_gradient_blue_bgr = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int android_pay = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int apptheme_btn_check_holo_light = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int apptheme_btn_check_off_disabled_focused_holo_light = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int apptheme_btn_check_off_disabled_holo_light = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int apptheme_btn_check_off_focused_holo_light = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int apptheme_btn_check_off_holo_light = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int apptheme_btn_check_off_pressed_holo_light = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int apptheme_btn_check_on_disabled_focused_holo_light = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int apptheme_btn_check_on_disabled_holo_light = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int apptheme_btn_check_on_focused_holo_light = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int apptheme_btn_check_on_holo_light = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int apptheme_btn_check_on_pressed_holo_light = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int arrow = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int arrow_grey = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int arrow_right = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int arrow_white = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int attach_add = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int attach_warning = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int AuthButtonsTextColor = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int Auto = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int avatar_overlay = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int avd_hide_password = 2130837612;
			
			// aapt resource value: 0x7f0202c8
			public const int avd_hide_password_1 = 2130838216;
			
			// aapt resource value: 0x7f0202c9
			public const int avd_hide_password_2 = 2130838217;
			
			// aapt resource value: 0x7f0202ca
			public const int avd_hide_password_3 = 2130838218;
			
			// aapt resource value: 0x7f02006d
			public const int avd_show_password = 2130837613;
			
			// aapt resource value: 0x7f0202cb
			public const int avd_show_password_1 = 2130838219;
			
			// aapt resource value: 0x7f0202cc
			public const int avd_show_password_2 = 2130838220;
			
			// aapt resource value: 0x7f0202cd
			public const int avd_show_password_3 = 2130838221;
			
			// aapt resource value: 0x7f02006e
			public const int BackgroundForPincodeLayout = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int backspace_pincode = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int badge_count = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int badge_count_dashboard = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int badge_value_feed = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int badge_value_menu = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int badge_value_order = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int Banner1 = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int Banner3 = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int Banner5 = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int Banner7 = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int Banner8 = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int Banner9 = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int banner_attention_grey = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int banner_back = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int banner_bg = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int banner_bg_profil = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int banner_connection_quality = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int banner_discl_error = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int banner_discl_info = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int banner_discl_warn = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int banner_location = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int banner_notification = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int banner_payment = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int banner_speed = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int banner_verificate = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int barcode_angle = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int bc_act_number_tip = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int bc_number_tip = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int bc_series_tip = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int beeline = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int bg_main_blue = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int bg_pop_up_rate = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int bg_pop_up_review = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int bg_pop_up_store = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int bg_region_banner = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int bg_support_incoming_msg = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int bg_support_sended_msg = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int bg_tutorial1 = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int bg_tutorial2 = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int bg_tutorial3 = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int bg_tutorial4 = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int bg_tz = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int blocked = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int blue_letter = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int blue_pin = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int BlueButton = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int border_banner_elections = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int border_qr_code_image = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int BottomLineDark = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int BottomLineGray = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int btm_line = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int btn_checkbox_list_check = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int btn_checkbox_list_empty = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int btn_close = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int btn_delete_red = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int btn_facebook = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int btn_gray_outline_thin = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int btn_gray_outline_thin_pressed = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int btn_rounded_gray_white_thin = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int btn_shape_fgisdo = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int btn_shape_fgisdo_white = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int ButtonRepeatBackground = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int Check = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int circle_blue_button = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int clip_1 = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int clip_2 = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int close_banner = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int common_full_open_on_phone = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int common_google_signin_btn_icon_dark = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int common_google_signin_btn_icon_dark_focused = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int common_google_signin_btn_icon_dark_normal = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int common_google_signin_btn_icon_dark_normal_background = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int common_google_signin_btn_icon_disabled = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int common_google_signin_btn_icon_light = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int common_google_signin_btn_icon_light_focused = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int common_google_signin_btn_icon_light_normal = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int common_google_signin_btn_icon_light_normal_background = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int common_google_signin_btn_text_dark = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int common_google_signin_btn_text_dark_focused = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int common_google_signin_btn_text_dark_normal = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int common_google_signin_btn_text_dark_normal_background = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int common_google_signin_btn_text_disabled = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int common_google_signin_btn_text_light = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int common_google_signin_btn_text_light_focused = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int common_google_signin_btn_text_light_normal = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int common_google_signin_btn_text_light_normal_background = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int dashboard_accept = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int dashboard_account = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int dashboard_blue_letter = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int dashboard_decline = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int dashboard_divider = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int dashboard_flag = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int dashboard_zendatra = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int dashboard_fssp = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int dashboard_gibdd = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int dashboard_green_letter = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public const int dashboard_order = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int dashboard_reply = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int dashboard_state_duty = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int dashboard_wait = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int debt_bg_spinner = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int debt_border_spinner = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int default_divider = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int design_bottom_navigation_item_background = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int design_fab_background = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int design_ic_visibility = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public const int design_ic_visibility_off = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int design_password_eye = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int design_snackbar_background = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int Drive = 2130837724;
			
			// aapt resource value: 0x7f0200dd
			public const int dropdown_list = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public const int dropdown_textview_normal = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public const int dropdown_textview_pressed = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int Empty = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int empty_card = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public const int empty_star = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int exit_icon = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int expandable_check_box = 2130837732;
			
			// aapt resource value: 0x7f0200e5
			public const int feed_bg_spinner = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public const int feed_border_spinner = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public const int feedoptions_checkbox_selector = 2130837735;
			
			// aapt resource value: 0x7f0200e8
			public const int female_radiobutton_selector = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int @file = 2130837737;
			
			// aapt resource value: 0x7f0200ea
			public const int finger_scanner = 2130837738;
			
			// aapt resource value: 0x7f0200eb
			public const int flash_off = 2130837739;
			
			// aapt resource value: 0x7f0200ec
			public const int flash_on = 2130837740;
			
			// aapt resource value: 0x7f0200ed
			public const int full_star = 2130837741;
			
			// aapt resource value: 0x7f0200ee
			public const int googleg_disabled_color_18 = 2130837742;
			
			// aapt resource value: 0x7f0200ef
			public const int googleg_standard_color_18 = 2130837743;
			
			// aapt resource value: 0x7f0200f0
			public const int gospochta = 2130837744;
			
			// aapt resource value: 0x7f0200f1
			public const int GrayButton = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int GrayButtonTextColorStates = 2130837746;
			
			// aapt resource value: 0x7f0200f3
			public const int GrayRoundRectangle = 2130837747;
			
			// aapt resource value: 0x7f0200f4
			public const int green_letter = 2130837748;
			
			// aapt resource value: 0x7f0200f5
			public const int green_question = 2130837749;
			
			// aapt resource value: 0x7f0200f6
			public const int Green_ruble = 2130837750;
			
			// aapt resource value: 0x7f0200f7
			public const int Green_ruble_small = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int grey_arrow = 2130837752;
			
			// aapt resource value: 0x7f0200f9
			public const int grey_icon = 2130837753;
			
			// aapt resource value: 0x7f0200fa
			public const int grey_icon_1 = 2130837754;
			
			// aapt resource value: 0x7f0200fb
			public const int grey_icon_positive = 2130837755;
			
			// aapt resource value: 0x7f0200fc
			public const int grey_pin = 2130837756;
			
			// aapt resource value: 0x7f0200fd
			public const int grouped_background_selector = 2130837757;
			
			// aapt resource value: 0x7f0200fe
			public const int happyPelmen = 2130837758;
			
			// aapt resource value: 0x7f0200ff
			public const int holmes = 2130837759;
			
			// aapt resource value: 0x7f020100
			public const int HyperlinkButton = 2130837760;
			
			// aapt resource value: 0x7f020101
			public const int HyperlinkButtonTextColorStates = 2130837761;
			
			// aapt resource value: 0x7f020102
			public const int HyperlinkGrayButtonTextColorStates = 2130837762;
			
			// aapt resource value: 0x7f020103
			public const int HyperlinkWhiteButtonTextColorStates = 2130837763;
			
			// aapt resource value: 0x7f020104
			public const int ic_accept = 2130837764;
			
			// aapt resource value: 0x7f020105
			public const int ic_action_more_vert = 2130837765;
			
			// aapt resource value: 0x7f020106
			public const int ic_add = 2130837766;
			
			// aapt resource value: 0x7f020107
			public const int ic_address_profil = 2130837767;
			
			// aapt resource value: 0x7f020108
			public const int ic_address_profile = 2130837768;
			
			// aapt resource value: 0x7f020109
			public const int ic_approved = 2130837769;
			
			// aapt resource value: 0x7f02010a
			public const int ic_arrow_back = 2130837770;
			
			// aapt resource value: 0x7f02010b
			public const int ic_arrow_filter = 2130837771;
			
			// aapt resource value: 0x7f02010c
			public const int ic_arrow_profil = 2130837772;
			
			// aapt resource value: 0x7f02010d
			public const int ic_arrow_restore = 2130837773;
			
			// aapt resource value: 0x7f02010e
			public const int ic_attachment_doc = 2130837774;
			
			// aapt resource value: 0x7f02010f
			public const int ic_attachment_image = 2130837775;
			
			// aapt resource value: 0x7f020110
			public const int ic_autoreg = 2130837776;
			
			// aapt resource value: 0x7f020111
			public const int ic_baby_informer = 2130837777;
			
			// aapt resource value: 0x7f020112
			public const int ic_banner_boy = 2130837778;
			
			// aapt resource value: 0x7f020113
			public const int ic_banner_car = 2130837779;
			
			// aapt resource value: 0x7f020114
			public const int ic_banner_connection = 2130837780;
			
			// aapt resource value: 0x7f020115
			public const int ic_banner_girl = 2130837781;
			
			// aapt resource value: 0x7f020116
			public const int ic_banner_grey = 2130837782;
			
			// aapt resource value: 0x7f020117
			public const int ic_banner_grey_man = 2130837783;
			
			// aapt resource value: 0x7f020118
			public const int ic_banner_hourglass = 2130837784;
			
			// aapt resource value: 0x7f020119
			public const int ic_banner_info = 2130837785;
			
			// aapt resource value: 0x7f02011a
			public const int ic_banner_list = 2130837786;
			
			// aapt resource value: 0x7f02011b
			public const int ic_banner_loud = 2130837787;
			
			// aapt resource value: 0x7f02011c
			public const int ic_banner_money = 2130837788;
			
			// aapt resource value: 0x7f02011d
			public const int ic_banner_monitor = 2130837789;
			
			// aapt resource value: 0x7f02011e
			public const int ic_banner_question = 2130837790;
			
			// aapt resource value: 0x7f02011f
			public const int ic_banner_ring = 2130837791;
			
			// aapt resource value: 0x7f020120
			public const int ic_banner_speed = 2130837792;
			
			// aapt resource value: 0x7f020121
			public const int ic_banner_wheel = 2130837793;
			
			// aapt resource value: 0x7f020122
			public const int ic_bear_toy = 2130837794;
			
			// aapt resource value: 0x7f020123
			public const int ic_bg_about = 2130837795;
			
			// aapt resource value: 0x7f020124
			public const int ic_bio_key = 2130837796;
			
			// aapt resource value: 0x7f020125
			public const int ic_bio_not_verified = 2130837797;
			
			// aapt resource value: 0x7f020126
			public const int ic_bio_not_verified_small = 2130837798;
			
			// aapt resource value: 0x7f020127
			public const int ic_bio_verified = 2130837799;
			
			// aapt resource value: 0x7f020128
			public const int ic_bio_verified_small = 2130837800;
			
			// aapt resource value: 0x7f020129
			public const int ic_birth_certificate = 2130837801;
			
			// aapt resource value: 0x7f02012a
			public const int ic_blue_arrow = 2130837802;
			
			// aapt resource value: 0x7f02012b
			public const int ic_blue_pin = 2130837803;
			
			// aapt resource value: 0x7f02012c
			public const int ic_boy = 2130837804;
			
			// aapt resource value: 0x7f02012d
			public const int ic_calendar_banner = 2130837805;
			
			// aapt resource value: 0x7f02012e
			public const int ic_car_add = 2130837806;
			
			// aapt resource value: 0x7f02012f
			public const int ic_car_delete = 2130837807;
			
			// aapt resource value: 0x7f020130
			public const int ic_car_profil = 2130837808;
			
			// aapt resource value: 0x7f020131
			public const int ic_car_reg_inf = 2130837809;
			
			// aapt resource value: 0x7f020132
			public const int ic_card_profil = 2130837810;
			
			// aapt resource value: 0x7f020133
			public const int ic_checkbox_checked = 2130837811;
			
			// aapt resource value: 0x7f020134
			public const int ic_checkbox_unchecked = 2130837812;
			
			// aapt resource value: 0x7f020135
			public const int ic_close_light = 2130837813;
			
			// aapt resource value: 0x7f020136
			public const int ic_consents_accept = 2130837814;
			
			// aapt resource value: 0x7f020137
			public const int ic_consents_profil = 2130837815;
			
			// aapt resource value: 0x7f020138
			public const int ic_consents_revoke = 2130837816;
			
			// aapt resource value: 0x7f020139
			public const int ic_debt_banner_car = 2130837817;
			
			// aapt resource value: 0x7f02013a
			public const int ic_default_category = 2130837818;
			
			// aapt resource value: 0x7f02013b
			public const int ic_del = 2130837819;
			
			// aapt resource value: 0x7f02013c
			public const int ic_del_attach = 2130837820;
			
			// aapt resource value: 0x7f02013d
			public const int ic_disclamer_err = 2130837821;
			
			// aapt resource value: 0x7f02013e
			public const int ic_disclamer_info = 2130837822;
			
			// aapt resource value: 0x7f02013f
			public const int ic_disclamer_warn = 2130837823;
			
			// aapt resource value: 0x7f020140
			public const int ic_down_arrow = 2130837824;
			
			// aapt resource value: 0x7f020141
			public const int ic_dropdown_triangle = 2130837825;
			
			// aapt resource value: 0x7f020142
			public const int ic_duty_sale_tip = 2130837826;
			
			// aapt resource value: 0x7f020143
			public const int ic_empty_catalog = 2130837827;
			
			// aapt resource value: 0x7f020144
			public const int ic_empty_orders = 2130837828;
			
			// aapt resource value: 0x7f020145
			public const int ic_empty_payments = 2130837829;
			
			// aapt resource value: 0x7f020146
			public const int ic_errorstatus = 2130837830;
			
			// aapt resource value: 0x7f020147
			public const int ic_feed_arrow_filter = 2130837831;
			
			// aapt resource value: 0x7f020148
			public const int ic_feed_unread = 2130837832;
			
			// aapt resource value: 0x7f020149
			public const int ic_female = 2130837833;
			
			// aapt resource value: 0x7f02014a
			public const int ic_female_blue = 2130837834;
			
			// aapt resource value: 0x7f02014b
			public const int ic_female_gray = 2130837835;
			
			// aapt resource value: 0x7f02014c
			public const int ic_file_default = 2130837836;
			
			// aapt resource value: 0x7f02014d
			public const int ic_file_doc = 2130837837;
			
			// aapt resource value: 0x7f02014e
			public const int ic_file_jpg = 2130837838;
			
			// aapt resource value: 0x7f02014f
			public const int ic_file_pdf = 2130837839;
			
			// aapt resource value: 0x7f020150
			public const int ic_file_png = 2130837840;
			
			// aapt resource value: 0x7f020151
			public const int ic_file_rtf = 2130837841;
			
			// aapt resource value: 0x7f020152
			public const int ic_file_txt = 2130837842;
			
			// aapt resource value: 0x7f020153
			public const int ic_file_xml = 2130837843;
			
			// aapt resource value: 0x7f020154
			public const int ic_finger = 2130837844;
			
			// aapt resource value: 0x7f020155
			public const int ic_finger_accept = 2130837845;
			
			// aapt resource value: 0x7f020156
			public const int ic_finger_error = 2130837846;
			
			// aapt resource value: 0x7f020157
			public const int ic_finger_fingerprint = 2130837847;
			
			// aapt resource value: 0x7f020158
			public const int ic_finger_pressed = 2130837848;
			
			// aapt resource value: 0x7f020159
			public const int ic_fio_match_banner = 2130837849;
			
			// aapt resource value: 0x7f02015a
			public const int ic_folder_black = 2130837850;
			
			// aapt resource value: 0x7f02015b
			public const int ic_foreign_passport = 2130837851;
			
			// aapt resource value: 0x7f02015c
			public const int ic_geolocation_off = 2130837852;
			
			// aapt resource value: 0x7f02015d
			public const int ic_geolocation_on = 2130837853;
			
			// aapt resource value: 0x7f02015e
			public const int ic_gerb_about = 2130837854;
			
			// aapt resource value: 0x7f02015f
			public const int ic_gibdd_sale_tip = 2130837855;
			
			// aapt resource value: 0x7f020160
			public const int ic_gos_logo = 2130837856;
			
			// aapt resource value: 0x7f020161
			public const int ic_grey_plus = 2130837857;
			
			// aapt resource value: 0x7f020162
			public const int ic_hamburger = 2130837858;
			
			// aapt resource value: 0x7f020163
			public const int ic_info = 2130837859;
			
			// aapt resource value: 0x7f020164
			public const int ic_info_profil = 2130837860;
			
			// aapt resource value: 0x7f020165
			public const int ic_inn_profil = 2130837861;
			
			// aapt resource value: 0x7f020166
			public const int ic_kids = 2130837862;
			
			// aapt resource value: 0x7f020167
			public const int ic_law = 2130837863;
			
			// aapt resource value: 0x7f020168
			public const int ic_license_profil = 2130837864;
			
			// aapt resource value: 0x7f020169
			public const int ic_list = 2130837865;
			
			// aapt resource value: 0x7f02016a
			public const int ic_location_pelmenman = 2130837866;
			
			// aapt resource value: 0x7f02016b
			public const int ic_logo_banner = 2130837867;
			
			// aapt resource value: 0x7f02016c
			public const int ic_logo_login = 2130837868;
			
			// aapt resource value: 0x7f02016d
			public const int ic_mail_settings = 2130837869;
			
			// aapt resource value: 0x7f02016e
			public const int ic_mail_settings_profil = 2130837870;
			
			// aapt resource value: 0x7f02016f
			public const int ic_male = 2130837871;
			
			// aapt resource value: 0x7f020170
			public const int ic_male_blue = 2130837872;
			
			// aapt resource value: 0x7f020171
			public const int ic_male_gray = 2130837873;
			
			// aapt resource value: 0x7f020172
			public const int ic_map_filter = 2130837874;
			
			// aapt resource value: 0x7f020173
			public const int ic_map_filter_active = 2130837875;
			
			// aapt resource value: 0x7f020174
			public const int ic_map_pin_blue = 2130837876;
			
			// aapt resource value: 0x7f020175
			public const int ic_map_pin_red = 2130837877;
			
			// aapt resource value: 0x7f020176
			public const int ic_map_route = 2130837878;
			
			// aapt resource value: 0x7f020177
			public const int ic_marker_about = 2130837879;
			
			// aapt resource value: 0x7f020178
			public const int ic_marker_about2 = 2130837880;
			
			// aapt resource value: 0x7f020179
			public const int ic_medical_insurance = 2130837881;
			
			// aapt resource value: 0x7f02017a
			public const int ic_megaphone = 2130837882;
			
			// aapt resource value: 0x7f02017b
			public const int ic_menu = 2130837883;
			
			// aapt resource value: 0x7f02017c
			public const int ic_menu_app = 2130837884;
			
			// aapt resource value: 0x7f02017d
			public const int ic_menu_app_sl = 2130837885;
			
			// aapt resource value: 0x7f02017e
			public const int ic_menu_debt = 2130837886;
			
			// aapt resource value: 0x7f02017f
			public const int ic_menu_debt_sl = 2130837887;
			
			// aapt resource value: 0x7f020180
			public const int ic_menu_geps = 2130837888;
			
			// aapt resource value: 0x7f020181
			public const int ic_menu_geps_sl = 2130837889;
			
			// aapt resource value: 0x7f020182
			public const int ic_menu_home = 2130837890;
			
			// aapt resource value: 0x7f020183
			public const int ic_menu_home_sl = 2130837891;
			
			// aapt resource value: 0x7f020184
			public const int ic_menu_marker = 2130837892;
			
			// aapt resource value: 0x7f020185
			public const int ic_menu_marker_sl = 2130837893;
			
			// aapt resource value: 0x7f020186
			public const int ic_menu_orders = 2130837894;
			
			// aapt resource value: 0x7f020187
			public const int ic_menu_orders_sl = 2130837895;
			
			// aapt resource value: 0x7f020188
			public const int ic_menu_service = 2130837896;
			
			// aapt resource value: 0x7f020189
			public const int ic_menu_service_sl = 2130837897;
			
			// aapt resource value: 0x7f02018a
			public const int ic_menu_support = 2130837898;
			
			// aapt resource value: 0x7f02018b
			public const int ic_menu_support_sl = 2130837899;
			
			// aapt resource value: 0x7f02018c
			public const int ic_military_id = 2130837900;
			
			// aapt resource value: 0x7f02018d
			public const int ic_notification_pelmenman = 2130837901;
			
			// aapt resource value: 0x7f02018e
			public const int ic_ok_big = 2130837902;
			
			// aapt resource value: 0x7f02018f
			public const int ic_ok_small = 2130837903;
			
			// aapt resource value: 0x7f020190
			public const int ic_orders_chat = 2130837904;
			
			// aapt resource value: 0x7f020191
			public const int ic_orders_history = 2130837905;
			
			// aapt resource value: 0x7f020192
			public const int ic_paid_duty = 2130837906;
			
			// aapt resource value: 0x7f020193
			public const int ic_passport_profil = 2130837907;
			
			// aapt resource value: 0x7f020194
			public const int ic_permission_camera_dis = 2130837908;
			
			// aapt resource value: 0x7f020195
			public const int ic_permission_camera_en = 2130837909;
			
			// aapt resource value: 0x7f020196
			public const int ic_permission_location_dis = 2130837910;
			
			// aapt resource value: 0x7f020197
			public const int ic_permission_location_en = 2130837911;
			
			// aapt resource value: 0x7f020198
			public const int ic_permission_notification_dis = 2130837912;
			
			// aapt resource value: 0x7f020199
			public const int ic_permission_notification_en = 2130837913;
			
			// aapt resource value: 0x7f02019a
			public const int ic_permission_step1 = 2130837914;
			
			// aapt resource value: 0x7f02019b
			public const int ic_permission_step2 = 2130837915;
			
			// aapt resource value: 0x7f02019c
			public const int ic_permission_step3 = 2130837916;
			
			// aapt resource value: 0x7f02019d
			public const int ic_permission_storage_dis = 2130837917;
			
			// aapt resource value: 0x7f02019e
			public const int ic_permission_storage_en = 2130837918;
			
			// aapt resource value: 0x7f02019f
			public const int ic_person_banner = 2130837919;
			
			// aapt resource value: 0x7f0201a0
			public const int ic_person_profil = 2130837920;
			
			// aapt resource value: 0x7f0201a1
			public const int ic_pfr_informer = 2130837921;
			
			// aapt resource value: 0x7f0201a2
			public const int ic_photo_camera_black = 2130837922;
			
			// aapt resource value: 0x7f0201a3
			public const int ic_photo_library_black = 2130837923;
			
			// aapt resource value: 0x7f0201a4
			public const int ic_pin = 2130837924;
			
			// aapt resource value: 0x7f0201a5
			public const int ic_pin_big = 2130837925;
			
			// aapt resource value: 0x7f0201a6
			public const int ic_profil_alarm = 2130837926;
			
			// aapt resource value: 0x7f0201a7
			public const int ic_profil_permissions = 2130837927;
			
			// aapt resource value: 0x7f0201a8
			public const int ic_profile_social = 2130837928;
			
			// aapt resource value: 0x7f0201a9
			public const int ic_profile_support = 2130837929;
			
			// aapt resource value: 0x7f0201aa
			public const int ic_red_circle = 2130837930;
			
			// aapt resource value: 0x7f0201ab
			public const int ic_red_flag = 2130837931;
			
			// aapt resource value: 0x7f0201ac
			public const int ic_reg_number_template = 2130837932;
			
			// aapt resource value: 0x7f0201ad
			public const int ic_region_marker = 2130837933;
			
			// aapt resource value: 0x7f0201ae
			public const int ic_lordarel = 2130837934;
			
			// aapt resource value: 0x7f0201af
			public const int ic_sad_boy = 2130837935;
			
			// aapt resource value: 0x7f0201b0
			public const int ic_sale_informer = 2130837936;
			
			// aapt resource value: 0x7f0201b1
			public const int ic_search = 2130837937;
			
			// aapt resource value: 0x7f0201b2
			public const int ic_search_light = 2130837938;
			
			// aapt resource value: 0x7f0201b3
			public const int ic_searchPlaceholder = 2130837939;
			
			// aapt resource value: 0x7f0201b4
			public const int ic_searchSettingsButton = 2130837940;
			
			// aapt resource value: 0x7f0201b5
			public const int ic_searchSuggestionFaq = 2130837941;
			
			// aapt resource value: 0x7f0201b6
			public const int ic_searchSuggestionPerson = 2130837942;
			
			// aapt resource value: 0x7f0201b7
			public const int ic_searchSuggestionPgu = 2130837943;
			
			// aapt resource value: 0x7f0201b8
			public const int ic_service_mock = 2130837944;
			
			// aapt resource value: 0x7f0201b9
			public const int ic_sherlock = 2130837945;
			
			// aapt resource value: 0x7f0201ba
			public const int ic_snils_profil = 2130837946;
			
			// aapt resource value: 0x7f0201bb
			public const int ic_status_blue = 2130837947;
			
			// aapt resource value: 0x7f0201bc
			public const int ic_status_green = 2130837948;
			
			// aapt resource value: 0x7f0201bd
			public const int ic_sts_first = 2130837949;
			
			// aapt resource value: 0x7f0201be
			public const int ic_sts_sec = 2130837950;
			
			// aapt resource value: 0x7f0201bf
			public const int ic_subscribe = 2130837951;
			
			// aapt resource value: 0x7f0201c0
			public const int ic_successstatus = 2130837952;
			
			// aapt resource value: 0x7f0201c1
			public const int ic_support = 2130837953;
			
			// aapt resource value: 0x7f0201c2
			public const int ic_support_about = 2130837954;
			
			// aapt resource value: 0x7f0201c3
			public const int ic_support_add = 2130837955;
			
			// aapt resource value: 0x7f0201c4
			public const int ic_support_bar = 2130837956;
			
			// aapt resource value: 0x7f0201c5
			public const int ic_support_call = 2130837957;
			
			// aapt resource value: 0x7f0201c6
			public const int ic_support_clock_dark = 2130837958;
			
			// aapt resource value: 0x7f0201c7
			public const int ic_support_clock_white = 2130837959;
			
			// aapt resource value: 0x7f0201c8
			public const int ic_support_done_black = 2130837960;
			
			// aapt resource value: 0x7f0201c9
			public const int ic_support_done_white = 2130837961;
			
			// aapt resource value: 0x7f0201ca
			public const int ic_support_facebook = 2130837962;
			
			// aapt resource value: 0x7f0201cb
			public const int ic_support_fb = 2130837963;
			
			// aapt resource value: 0x7f0201cc
			public const int ic_support_help = 2130837964;
			
			// aapt resource value: 0x7f0201cd
			public const int ic_support_mail = 2130837965;
			
			// aapt resource value: 0x7f0201ce
			public const int ic_support_ok = 2130837966;
			
			// aapt resource value: 0x7f0201cf
			public const int ic_support_pelmenman = 2130837967;
			
			// aapt resource value: 0x7f0201d0
			public const int ic_support_phone = 2130837968;
			
			// aapt resource value: 0x7f0201d1
			public const int ic_support_read_black = 2130837969;
			
			// aapt resource value: 0x7f0201d2
			public const int ic_support_send = 2130837970;
			
			// aapt resource value: 0x7f0201d3
			public const int ic_support_telegram = 2130837971;
			
			// aapt resource value: 0x7f0201d4
			public const int ic_support_tw = 2130837972;
			
			// aapt resource value: 0x7f0201d5
			public const int ic_support_twitter = 2130837973;
			
			// aapt resource value: 0x7f0201d6
			public const int ic_support_vk = 2130837974;
			
			// aapt resource value: 0x7f0201d7
			public const int ic_support_web = 2130837975;
			
			// aapt resource value: 0x7f0201d8
			public const int ic_tax = 2130837976;
			
			// aapt resource value: 0x7f0201d9
			public const int ic_telegram = 2130837977;
			
			// aapt resource value: 0x7f0201da
			public const int ic_thumbs_up = 2130837978;
			
			// aapt resource value: 0x7f0201db
			public const int ic_traffic = 2130837979;
			
			// aapt resource value: 0x7f0201dc
			public const int ic_up_arrow = 2130837980;
			
			// aapt resource value: 0x7f0201dd
			public const int ic_verification_accept = 2130837981;
			
			// aapt resource value: 0x7f0201de
			public const int ic_verification_error = 2130837982;
			
			// aapt resource value: 0x7f0201df
			public const int ic_verification_time = 2130837983;
			
			// aapt resource value: 0x7f0201e0
			public const int ic_viber_big = 2130837984;
			
			// aapt resource value: 0x7f0201e1
			public const int ic_viber_small = 2130837985;
			
			// aapt resource value: 0x7f0201e2
			public const int ic_vk_big = 2130837986;
			
			// aapt resource value: 0x7f0201e3
			public const int ic_vk_small = 2130837987;
			
			// aapt resource value: 0x7f0201e4
			public const int ic_warning = 2130837988;
			
			// aapt resource value: 0x7f0201e5
			public const int ic_warning_big = 2130837989;
			
			// aapt resource value: 0x7f0201e6
			public const int ic_warning_small = 2130837990;
			
			// aapt resource value: 0x7f0201e7
			public const int ico_cancel = 2130837991;
			
			// aapt resource value: 0x7f0201e8
			public const int ico_doc_question = 2130837992;
			
			// aapt resource value: 0x7f0201e9
			public const int ico_done = 2130837993;
			
			// aapt resource value: 0x7f0201ea
			public const int ico_draft = 2130837994;
			
			// aapt resource value: 0x7f0201eb
			public const int ico_recd = 2130837995;
			
			// aapt resource value: 0x7f0201ec
			public const int ico_small_link = 2130837996;
			
			// aapt resource value: 0x7f0201ed
			public const int ico_waiting = 2130837997;
			
			// aapt resource value: 0x7f0201ee
			public const int icon = 2130837998;
			
			// aapt resource value: 0x7f0201ef
			public const int icon_about_backgroud = 2130837999;
			
			// aapt resource value: 0x7f0201f0
			public const int icon_attach_broken = 2130838000;
			
			// aapt resource value: 0x7f0201f1
			public const int icon_attached_doc = 2130838001;
			
			// aapt resource value: 0x7f0201f2
			public const int icon_bar_newletter = 2130838002;
			
			// aapt resource value: 0x7f0201f3
			public const int icon_bar_search = 2130838003;
			
			// aapt resource value: 0x7f0201f4
			public const int icon_bar_settings = 2130838004;
			
			// aapt resource value: 0x7f0201f5
			public const int icon_beeline_operator = 2130838005;
			
			// aapt resource value: 0x7f0201f6
			public const int icon_blue_point = 2130838006;
			
			// aapt resource value: 0x7f0201f7
			public const int icon_btn_doc = 2130838007;
			
			// aapt resource value: 0x7f0201f8
			public const int icon_camera = 2130838008;
			
			// aapt resource value: 0x7f0201f9
			public const int icon_check_green = 2130838009;
			
			// aapt resource value: 0x7f0201fa
			public const int icon_close = 2130838010;
			
			// aapt resource value: 0x7f0201fb
			public const int icon_driver_license_tip = 2130838011;
			
			// aapt resource value: 0x7f0201fc
			public const int icon_elplat = 2130838012;
			
			// aapt resource value: 0x7f0201fd
			public const int icon_empty_hex = 2130838013;
			
			// aapt resource value: 0x7f0201fe
			public const int icon_empty_portret = 2130838014;
			
			// aapt resource value: 0x7f0201ff
			public const int icon_facebook = 2130838015;
			
			// aapt resource value: 0x7f020200
			public const int icon_geps_attachment = 2130838016;
			
			// aapt resource value: 0x7f020201
			public const int icon_geps_basket = 2130838017;
			
			// aapt resource value: 0x7f020202
			public const int icon_geps_deleted = 2130838018;
			
			// aapt resource value: 0x7f020203
			public const int icon_geps_drafts = 2130838019;
			
			// aapt resource value: 0x7f020204
			public const int icon_geps_empty_list = 2130838020;
			
			// aapt resource value: 0x7f020205
			public const int icon_geps_folder = 2130838021;
			
			// aapt resource value: 0x7f020206
			public const int icon_geps_incoming = 2130838022;
			
			// aapt resource value: 0x7f020207
			public const int icon_geps_incoming_arrow = 2130838023;
			
			// aapt resource value: 0x7f020208
			public const int icon_geps_ok_status = 2130838024;
			
			// aapt resource value: 0x7f020209
			public const int icon_geps_rightarrow = 2130838025;
			
			// aapt resource value: 0x7f02020a
			public const int icon_geps_sended = 2130838026;
			
			// aapt resource value: 0x7f02020b
			public const int icon_geps_sended_arrow = 2130838027;
			
			// aapt resource value: 0x7f02020c
			public const int icon_geps_wating_status = 2130838028;
			
			// aapt resource value: 0x7f02020d
			public const int icon_inn_tip = 2130838029;
			
			// aapt resource value: 0x7f02020e
			public const int icon_list_info = 2130838030;
			
			// aapt resource value: 0x7f02020f
			public const int icon_list_mail = 2130838031;
			
			// aapt resource value: 0x7f020210
			public const int icon_list_telephone = 2130838032;
			
			// aapt resource value: 0x7f020211
			public const int icon_mail = 2130838033;
			
			// aapt resource value: 0x7f020212
			public const int icon_master_card = 2130838034;
			
			// aapt resource value: 0x7f020213
			public const int icon_megafon_operator = 2130838035;
			
			// aapt resource value: 0x7f020214
			public const int icon_menu_map = 2130838036;
			
			// aapt resource value: 0x7f020215
			public const int icon_motiv = 2130838037;
			
			// aapt resource value: 0x7f020216
			public const int icon_mts_operator = 2130838038;
			
			// aapt resource value: 0x7f020217
			public const int icon_next = 2130838039;
			
			// aapt resource value: 0x7f020218
			public const int icon_no_avatar = 2130838040;
			
			// aapt resource value: 0x7f020219
			public const int icon_notifications_done = 2130838041;
			
			// aapt resource value: 0x7f02021a
			public const int icon_notifications_no = 2130838042;
			
			// aapt resource value: 0x7f02021b
			public const int icon_notifications_waiting = 2130838043;
			
			// aapt resource value: 0x7f02021c
			public const int icon_notifications_warning = 2130838044;
			
			// aapt resource value: 0x7f02021d
			public const int icon_phone = 2130838045;
			
			// aapt resource value: 0x7f02021e
			public const int icon_phone_indicator = 2130838046;
			
			// aapt resource value: 0x7f02021f
			public const int icon_pin = 2130838047;
			
			// aapt resource value: 0x7f020220
			public const int icon_point_centers = 2130838048;
			
			// aapt resource value: 0x7f020221
			public const int icon_point_gibdd = 2130838049;
			
			// aapt resource value: 0x7f020222
			public const int icon_print = 2130838050;
			
			// aapt resource value: 0x7f020223
			public const int icon_profile_car = 2130838051;
			
			// aapt resource value: 0x7f020224
			public const int icon_profile_card = 2130838052;
			
			// aapt resource value: 0x7f020225
			public const int icon_profile_card_master = 2130838053;
			
			// aapt resource value: 0x7f020226
			public const int icon_profile_card_visa = 2130838054;
			
			// aapt resource value: 0x7f020227
			public const int icon_profile_docs = 2130838055;
			
			// aapt resource value: 0x7f020228
			public const int icon_profile_maestro = 2130838056;
			
			// aapt resource value: 0x7f020229
			public const int icon_qiwi = 2130838057;
			
			// aapt resource value: 0x7f02022a
			public const int icon_reg_key = 2130838058;
			
			// aapt resource value: 0x7f02022b
			public const int icon_lordarel_operator = 2130838059;
			
			// aapt resource value: 0x7f02022c
			public const int icon_status_draft = 2130838060;
			
			// aapt resource value: 0x7f02022d
			public const int icon_status_varification = 2130838061;
			
			// aapt resource value: 0x7f02022e
			public const int icon_status_warning = 2130838062;
			
			// aapt resource value: 0x7f02022f
			public const int icon_step_checkbox_check = 2130838063;
			
			// aapt resource value: 0x7f020230
			public const int icon_tele2_operator = 2130838064;
			
			// aapt resource value: 0x7f020231
			public const int icon_tinkoff = 2130838065;
			
			// aapt resource value: 0x7f020232
			public const int icon_verification_digital_sign = 2130838066;
			
			// aapt resource value: 0x7f020233
			public const int icon_verification_letter = 2130838067;
			
			// aapt resource value: 0x7f020234
			public const int icon_verification_pasport = 2130838068;
			
			// aapt resource value: 0x7f020235
			public const int icon_visa = 2130838069;
			
			// aapt resource value: 0x7f020236
			public const int icon_vk = 2130838070;
			
			// aapt resource value: 0x7f020237
			public const int icon_web = 2130838071;
			
			// aapt resource value: 0x7f020238
			public const int icon_webmoney = 2130838072;
			
			// aapt resource value: 0x7f020239
			public const int icon_yandex_money = 2130838073;
			
			// aapt resource value: 0x7f02023a
			public const int icon_yota = 2130838074;
			
			// aapt resource value: 0x7f02023b
			public const int image_icon_loading = 2130838075;
			
			// aapt resource value: 0x7f02023c
			public const int image_icon_notice_process = 2130838076;
			
			// aapt resource value: 0x7f02023d
			public const int image_popup_mail = 2130838077;
			
			// aapt resource value: 0x7f02023e
			public const int image_snils_tip = 2130838078;
			
			// aapt resource value: 0x7f02023f
			public const int img_arv = 2130838079;

			// aapt resource value: 0x7f020240
			public const int img_arv_text = 2130838080;

			// aapt resource value: 0x7f020241
			public const int img_election = 2130838081;
			
			// aapt resource value: 0x7f020242
			public const int img_election_deg = 2130838082;
			
			// aapt resource value: 0x7f020243
			public const int img_election_deg_online = 2130838083;
			
			// aapt resource value: 0x7f020244
			public const int img_election_new = 2130838084;
			
			// aapt resource value: 0x7f020245
			public const int img_gerb = 2130838085;
			
			// aapt resource value: 0x7f020246
			public const int img_gerb_big = 2130838086;
			
			// aapt resource value: 0x7f020247
			public const int img_RUSSIA = 2130838087;
			
			// aapt resource value: 0x7f020248
			public const int img_snils_info = 2130838088;
			
			// aapt resource value: 0x7f020249
			public const int info_small = 2130838089;
			
			// aapt resource value: 0x7f02024a
			public const int INN = 2130838090;
			
			// aapt resource value: 0x7f02024b
			public const int item_feed_selected_bg = 2130838091;
			
			// aapt resource value: 0x7f02024c
			public const int item_point = 2130838092;
			
			// aapt resource value: 0x7f02024d
			public const int LightBlueButton = 2130838093;
			
			// aapt resource value: 0x7f02024e
			public const int LightBlueButton2 = 2130838094;
			
			// aapt resource value: 0x7f02024f
			public const int LightGrayButton = 2130838095;
			
			// aapt resource value: 0x7f020250
			public const int LightGrayDivider = 2130838096;
			
			// aapt resource value: 0x7f020251
			public const int LightGrayRoundedButton = 2130838097;
			
			// aapt resource value: 0x7f020252
			public const int location_android_img = 2130838098;
			
			// aapt resource value: 0x7f020253
			public const int logo = 2130838099;
			
			// aapt resource value: 0x7f020254
			public const int logo_privarel_big = 2130838100;
			
			// aapt resource value: 0x7f020255
			public const int M_receive = 2130838101;
			
			// aapt resource value: 0x7f020256
			public const int M_receive_small = 2130838102;
			
			// aapt resource value: 0x7f020257
			public const int M_send = 2130838103;
			
			// aapt resource value: 0x7f020258
			public const int M_send_small = 2130838104;
			
			// aapt resource value: 0x7f020259
			public const int maestro = 2130838105;
			
			// aapt resource value: 0x7f02025a
			public const int male_radiobutton_selector = 2130838106;
			
			// aapt resource value: 0x7f02025b
			public const int map_service_center_info_bgr = 2130838107;
			
			// aapt resource value: 0x7f02025c
			public const int mastercard = 2130838108;
			
			// aapt resource value: 0x7f02025d
			public const int medical_insurance_tip = 2130838109;
			
			// aapt resource value: 0x7f02025e
			public const int Megaphone = 2130838110;
			
			// aapt resource value: 0x7f02025f
			public const int military_id_number_tip = 2130838111;
			
			// aapt resource value: 0x7f020260
			public const int military_id_series_tip = 2130838112;
			
			// aapt resource value: 0x7f020261
			public const int mir = 2130838113;
			
			// aapt resource value: 0x7f020262
			public const int mir_icon = 2130838114;
			
			// aapt resource value: 0x7f020263
			public const int mks = 2130838115;
			
			// aapt resource value: 0x7f020264
			public const int MTC = 2130838116;
			
			// aapt resource value: 0x7f020265
			public const int multipayment_selector = 2130838117;
			
			// aapt resource value: 0x7f020266
			public const int Name = 2130838118;
			
			// aapt resource value: 0x7f020267
			public const int navigation_empty_icon = 2130838119;
			
			// aapt resource value: 0x7f020268
			public const int newWhiteButton = 2130838120;
			
			// aapt resource value: 0x7f020269
			public const int no_avatar_menu = 2130838121;
			
			// aapt resource value: 0x7f02026a
			public const int notification_action_background = 2130838122;
			
			// aapt resource value: 0x7f02026b
			public const int notification_bg = 2130838123;
			
			// aapt resource value: 0x7f02026c
			public const int notification_bg_low = 2130838124;
			
			// aapt resource value: 0x7f02026d
			public const int notification_bg_low_normal = 2130838125;
			
			// aapt resource value: 0x7f02026e
			public const int notification_bg_low_pressed = 2130838126;
			
			// aapt resource value: 0x7f02026f
			public const int notification_bg_normal = 2130838127;
			
			// aapt resource value: 0x7f020270
			public const int notification_bg_normal_pressed = 2130838128;
			
			// aapt resource value: 0x7f020271
			public const int notification_icon_background = 2130838129;
			
			// aapt resource value: 0x7f0202c6
			public const int notification_template_icon_bg = 2130838214;
			
			// aapt resource value: 0x7f0202c7
			public const int notification_template_icon_low_bg = 2130838215;
			
			// aapt resource value: 0x7f020272
			public const int notification_tile_bg = 2130838130;
			
			// aapt resource value: 0x7f020273
			public const int notify_panel_notification_icon_bg = 2130838131;
			
			// aapt resource value: 0x7f020274
			public const int Ok = 2130838132;
			
			// aapt resource value: 0x7f020275
			public const int panel = 2130838133;
			
			// aapt resource value: 0x7f020276
			public const int pb_survey_drawable = 2130838134;
			
			// aapt resource value: 0x7f020277
			public const int pelmen = 2130838135;
			
			// aapt resource value: 0x7f020278
			public const int Pelmen1 = 2130838136;
			
			// aapt resource value: 0x7f020279
			public const int Pelmen2 = 2130838137;
			
			// aapt resource value: 0x7f02027a
			public const int pelmen_sad = 2130838138;
			
			// aapt resource value: 0x7f02027b
			public const int Phone = 2130838139;
			
			// aapt resource value: 0x7f02027c
			public const int Pin = 2130838140;
			
			// aapt resource value: 0x7f02027d
			public const int pin_mask_blue = 2130838141;
			
			// aapt resource value: 0x7f02027e
			public const int pin_mask_gray = 2130838142;
			
			// aapt resource value: 0x7f02027f
			public const int pincode_backspace = 2130838143;
			
			// aapt resource value: 0x7f020280
			public const int pincode_backspace_disabled = 2130838144;
			
			// aapt resource value: 0x7f020281
			public const int pincode_backspace_pressed = 2130838145;
			
			// aapt resource value: 0x7f020282
			public const int PincodePopupLeftButton = 2130838146;
			
			// aapt resource value: 0x7f020283
			public const int PincodePopupRightButton = 2130838147;
			
			// aapt resource value: 0x7f020284
			public const int profile_accepted = 2130838148;
			
			// aapt resource value: 0x7f020285
			public const int profile_error = 2130838149;
			
			// aapt resource value: 0x7f020286
			public const int progress_drawable = 2130838150;
			
			// aapt resource value: 0x7f020287
			public const int read_all = 2130838151;
			
			// aapt resource value: 0x7f020288
			public const int Rectangle = 2130838152;
			
			// aapt resource value: 0x7f020289
			public const int red_circle = 2130838153;
			
			// aapt resource value: 0x7f02028a
			public const int Red_ruble = 2130838154;
			
			// aapt resource value: 0x7f02028b
			public const int Red_ruble_small = 2130838155;
			
			// aapt resource value: 0x7f02028c
			public const int RedCircle = 2130838156;
			
			// aapt resource value: 0x7f02028d
			public const int rgtheme_textfield_default_holo_light = 2130838157;
			
			// aapt resource value: 0x7f02028e
			public const int ripple_bg_tap = 2130838158;
			
			// aapt resource value: 0x7f02028f
			public const int round_gray_button = 2130838159;
			
			// aapt resource value: 0x7f020290
			public const int roundedbg = 2130838160;
			
			// aapt resource value: 0x7f020291
			public const int roundedbgdark = 2130838161;
			
			// aapt resource value: 0x7f020292
			public const int RoundedBlueButton = 2130838162;
			
			// aapt resource value: 0x7f020293
			public const int RoundedRectangleDarkGrey = 2130838163;
			
			// aapt resource value: 0x7f020294
			public const int RoundRectangle = 2130838164;
			
			// aapt resource value: 0x7f020295
			public const int RoundRectangleBlue = 2130838165;
			
			// aapt resource value: 0x7f020296
			public const int privevio = 2130838166;
			
			// aapt resource value: 0x7f020297
			public const int service_centre_info_inset = 2130838167;
			
			// aapt resource value: 0x7f020298
			public const int simple_divider = 2130838168;
			
			// aapt resource value: 0x7f020299
			public const int simple_feed_divider = 2130838169;
			
			// aapt resource value: 0x7f02029a
			public const int sm_empty_star = 2130838170;
			
			// aapt resource value: 0x7f02029b
			public const int sm_full_star = 2130838171;
			
			// aapt resource value: 0x7f02029c
			public const int splash = 2130838172;
			
			// aapt resource value: 0x7f02029d
			public const int switch_thumb = 2130838173;
			
			// aapt resource value: 0x7f02029e
			public const int switch_thumb_turquoise_gray = 2130838174;
			
			// aapt resource value: 0x7f02029f
			public const int switch_track = 2130838175;
			
			// aapt resource value: 0x7f0202a0
			public const int tab_blue_divider_item = 2130838176;
			
			// aapt resource value: 0x7f0202a1
			public const int tab_indicator_ab_gu = 2130838177;
			
			// aapt resource value: 0x7f0202a2
			public const int tab_selected_focused_gu = 2130838178;
			
			// aapt resource value: 0x7f0202a3
			public const int tab_selected_gu = 2130838179;
			
			// aapt resource value: 0x7f0202a4
			public const int tab_selected_pressed_gu = 2130838180;
			
			// aapt resource value: 0x7f0202a5
			public const int tab_unselected_focused_gu = 2130838181;
			
			// aapt resource value: 0x7f0202a6
			public const int tab_unselected_gu = 2130838182;
			
			// aapt resource value: 0x7f0202a7
			public const int tab_unselected_pressed_gu = 2130838183;
			
			// aapt resource value: 0x7f0202a8
			public const int tablayout_indicator = 2130838184;
			
			// aapt resource value: 0x7f0202a9
			public const int TabSelect = 2130838185;
			
			// aapt resource value: 0x7f0202aa
			public const int tele2 = 2130838186;
			
			// aapt resource value: 0x7f0202ab
			public const int text_indicator_ab_gu = 2130838187;
			
			// aapt resource value: 0x7f0202ac
			public const int toolbar_dropshadow = 2130838188;
			
			// aapt resource value: 0x7f0202ad
			public const int toolbar_topshadow = 2130838189;
			
			// aapt resource value: 0x7f0202ae
			public const int tooltip_frame_dark = 2130838190;
			
			// aapt resource value: 0x7f0202af
			public const int tooltip_frame_light = 2130838191;
			
			// aapt resource value: 0x7f0202b0
			public const int track_switchCompat = 2130838192;
			
			// aapt resource value: 0x7f0202b1
			public const int translucent = 2130838193;
			
			// aapt resource value: 0x7f0202b2
			public const int uin_bardcode = 2130838194;
			
			// aapt resource value: 0x7f0202b3
			public const int uin_blue_button_color = 2130838195;
			
			// aapt resource value: 0x7f0202b4
			public const int UIN_icon = 2130838196;
			
			// aapt resource value: 0x7f0202b5
			public const int unauth_banner = 2130838197;
			
			// aapt resource value: 0x7f0202b6
			public const int unauth_disclaimer_background_error = 2130838198;
			
			// aapt resource value: 0x7f0202b7
			public const int unauth_disclaimer_background_info = 2130838199;
			
			// aapt resource value: 0x7f0202b8
			public const int unauth_disclaimer_background_warn = 2130838200;
			
			// aapt resource value: 0x7f0202b9
			public const int User = 2130838201;
			
			// aapt resource value: 0x7f0202ba
			public const int vertical_divider_grey = 2130838202;
			
			// aapt resource value: 0x7f0202bb
			public const int vertical_padding_divider = 2130838203;
			
			// aapt resource value: 0x7f0202bc
			public const int visa = 2130838204;
			
			// aapt resource value: 0x7f0202bd
			public const int webmoney = 2130838205;
			
			// aapt resource value: 0x7f0202be
			public const int white_arrow = 2130838206;
			
			// aapt resource value: 0x7f0202bf
			public const int WhiteButton = 2130838207;
			
			// aapt resource value: 0x7f0202c0
			public const int WhiteButtonPopup = 2130838208;
			
			// aapt resource value: 0x7f0202c1
			public const int WhiteButtonTextColorStates = 2130838209;
			
			// aapt resource value: 0x7f0202c2
			public const int WhiteRoundedButton = 2130838210;
			
			// aapt resource value: 0x7f0202c3
			public const int yandex = 2130838211;
			
			// aapt resource value: 0x7f0202c4
			public const int Yellow_ruble = 2130838212;
			
			// aapt resource value: 0x7f0202c5
			public const int Yellow_ruble_small = 2130838213;
		}
	}
}
#pragma warning restore 1591
