#pragma warning disable 1591

namespace SolnoLor.Business.Droid {
	
	
	public partial class Resource {
		
		public partial class Animation {
			
			// aapt resource value: 0x7f05002f
			public const int bottomsheet_slide_from_bottom = 2131034159;
			
			// aapt resource value: 0x7f050030
			public const int bottomsheet_slide_to_bottom = 2131034160;
			
			// aapt resource value: 0x7f050031
			public const int enter_slide_up = 2131034161;
			
			// aapt resource value: 0x7f050032
			public const int fadein = 2131034162;
			
			// aapt resource value: 0x7f050033
			public const int pincode_fadein = 2131034163;
			
			// aapt resource value: 0x7f050034
			public const int pincode_fadeout = 2131034164;
		}
		
		public partial class Boolean {
			
			// aapt resource value: 0x7f120000
			public const int default_circle_indicator_centered = 2131886080;
			
			// aapt resource value: 0x7f120001
			public const int default_circle_indicator_snap = 2131886081;
			
			// aapt resource value: 0x7f120002
			public const int isLandscape = 2131886082;
			
			// aapt resource value: 0x7f120003
			public const int isTablet = 2131886083;
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f0c013a
			public const int accentTransparent = 2131493178;
			
			// aapt resource value: 0x7f0c013b
			public const int background_gray = 2131493179;
			
			// aapt resource value: 0x7f0c013c
			public const int background_gray_50 = 2131493180;
			
			// aapt resource value: 0x7f0c013d
			public const int blue_500 = 2131493181;
			
			// aapt resource value: 0x7f0c013e
			public const int blue_status_dark_tint = 2131493182;
			
			// aapt resource value: 0x7f0c013f
			public const int brand = 2131493183;
			
			// aapt resource value: 0x7f0c0140
			public const int button_background = 2131493184;
			
			// aapt resource value: 0x7f0c0141
			public const int button_rect_first_level_emphasis_text_color = 2131493185;
			
			// aapt resource value: 0x7f0c0142
			public const int cadmium_green = 2131493186;
			
			// aapt resource value: 0x7f0c0143
			public const int colorAccent = 2131493187;
			
			// aapt resource value: 0x7f0c0144
			public const int colorBlackMedium = 2131493188;
			
			// aapt resource value: 0x7f0c0145
			public const int colorDarkGrey = 2131493189;
			
			// aapt resource value: 0x7f0c0146
			public const int colorGisStatusBarPrimary = 2131493190;
			
			// aapt resource value: 0x7f0c0147
			public const int color_main = 2131493191;
			
			// aapt resource value: 0x7f0c0148
			public const int color_primary = 2131493192;
			
			// aapt resource value: 0x7f0c0149
			public const int color_white = 2131493193;
			
			// aapt resource value: 0x7f0c014a
			public const int dark_cream = 2131493194;
			
			// aapt resource value: 0x7f0c014b
			public const int dark_gray_text = 2131493195;
			
			// aapt resource value: 0x7f0c014c
			public const int darker_gray = 2131493196;
			
			// aapt resource value: 0x7f0c014d
			public const int dirty_white = 2131493197;
			
			// aapt resource value: 0x7f0c014e
			public const int disabledTextColor = 2131493198;
			
			// aapt resource value: 0x7f0c014f
			public const int feedSearchUnderline = 2131493199;
			
			// aapt resource value: 0x7f0c0150
			public const int firstUsageTutorialViewIndicatorFillColor = 2131493200;
			
			// aapt resource value: 0x7f0c0151
			public const int firstUsageTutorialViewIndicatorSelectedFillColor = 2131493201;
			
			// aapt resource value: 0x7f0c0152
			public const int grape2 = 2131493202;
			
			// aapt resource value: 0x7f0c0153
			public const int gray50 = 2131493203;
			
			// aapt resource value: 0x7f0c0154
			public const int gray60 = 2131493204;
			
			// aapt resource value: 0x7f0c0155
			public const int grayPrimary = 2131493205;
			
			// aapt resource value: 0x7f0c0156
			public const int grayText = 2131493206;
			
			// aapt resource value: 0x7f0c0157
			public const int gray_dark_light = 2131493207;
			
			// aapt resource value: 0x7f0c0158
			public const int gray_lightest = 2131493208;
			
			// aapt resource value: 0x7f0c0159
			public const int gray_text = 2131493209;
			
			// aapt resource value: 0x7f0c015a
			public const int grey_transparent = 2131493210;
			
			// aapt resource value: 0x7f0c015b
			public const int grosMain = 2131493211;
			
			// aapt resource value: 0x7f0c015c
			public const int guDarkGray = 2131493212;
			
			// aapt resource value: 0x7f0c015d
			public const int informer_audit_text_current = 2131493213;
			
			// aapt resource value: 0x7f0c015e
			public const int informer_audit_text_upcoming = 2131493214;
			
			// aapt resource value: 0x7f0c015f
			public const int informer_text_color_blank = 2131493215;
			
			// aapt resource value: 0x7f0c0160
			public const int knd_dark_gray_text = 2131493216;
			
			// aapt resource value: 0x7f0c0161
			public const int lib_error = 2131493217;
			
			// aapt resource value: 0x7f0c0162
			public const int lib_success = 2131493218;
			
			// aapt resource value: 0x7f0c0163
			public const int light_gray_text = 2131493219;
			
			// aapt resource value: 0x7f0c0164
			public const int light_grayish_red = 2131493220;
			
			// aapt resource value: 0x7f0c0165
			public const int light_green = 2131493221;
			
			// aapt resource value: 0x7f0c0166
			public const int light_still_gray = 2131493222;
			
			// aapt resource value: 0x7f0c0167
			public const int magenta = 2131493223;
			
			// aapt resource value: 0x7f0c0168
			public const int menu_item_tint_list = 2131493224;
			
			// aapt resource value: 0x7f0c0169
			public const int mercure = 2131493225;
			
			// aapt resource value: 0x7f0c016a
			public const int new_blue_for_text = 2131493226;
			
			// aapt resource value: 0x7f0c016b
			public const int new_green_bg = 2131493227;
			
			// aapt resource value: 0x7f0c016c
			public const int new_red_for_text = 2131493228;
			
			// aapt resource value: 0x7f0c016d
			public const int orangeMainSoft = 2131493229;
			
			// aapt resource value: 0x7f0c016e
			public const int page_indicator_page = 2131493230;
			
			// aapt resource value: 0x7f0c016f
			public const int purpose_control_zsto_color_frist_text = 2131493231;
			
			// aapt resource value: 0x7f0c0170
			public const int purpose_control_zsto_color_second_text = 2131493232;
			
			// aapt resource value: 0x7f0c0171
			public const int red = 2131493233;
			
			// aapt resource value: 0x7f0c0172
			public const int redDark = 2131493234;
			
			// aapt resource value: 0x7f0c0173
			public const int rt_midgray = 2131493235;
			
			// aapt resource value: 0x7f0c0174
			public const int subtitle_default_color = 2131493236;
			
			// aapt resource value: 0x7f0c0175
			public const int subtitle_green_color = 2131493237;
			
			// aapt resource value: 0x7f0c0176
			public const int subtitle_orange_color = 2131493238;
			
			// aapt resource value: 0x7f0c0177
			public const int subtitle_red_color = 2131493239;
			
			// aapt resource value: 0x7f0c0178
			public const int text_blue_color = 2131493240;
			
			// aapt resource value: 0x7f0c0179
			public const int text_color = 2131493241;
			
			// aapt resource value: 0x7f0c017a
			public const int text_green_color = 2131493242;
			
			// aapt resource value: 0x7f0c017b
			public const int text_red_color = 2131493243;
			
			// aapt resource value: 0x7f0c017c
			public const int theme_blue = 2131493244;
			
			// aapt resource value: 0x7f0c017d
			public const int timeline_button_color = 2131493245;
			
			// aapt resource value: 0x7f0c017e
			public const int toolbar_text_color = 2131493246;
			
			// aapt resource value: 0x7f0c017f
			public const int tutorialBackground = 2131493247;
			
			// aapt resource value: 0x7f0c0180
			public const int whitePrimary = 2131493248;
			
			// aapt resource value: 0x7f0c0181
			public const int white_ish = 2131493249;
			
			// aapt resource value: 0x7f0c0182
			public const int white_transparent = 2131493250;
			
			// aapt resource value: 0x7f0c0183
			public const int white_two = 2131493251;
			
			// aapt resource value: 0x7f0c0184
			public const int yellow = 2131493252;
		}
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f0e0160
			public const int base_text_view_head = 2131624288;
			
			// aapt resource value: 0x7f0e0161
			public const int base_text_view_paragraph = 2131624289;
			
			// aapt resource value: 0x7f0e0162
			public const int chat_to_fb_layout_margin = 2131624290;
			
			// aapt resource value: 0x7f0e0163
			public const int dashboard_main_tab_text_size = 2131624291;
			
			// aapt resource value: 0x7f0e0164
			public const int dot_radius = 2131624292;
			
			// aapt resource value: 0x7f0e0165
			public const int dot_stroke = 2131624293;
			
			// aapt resource value: 0x7f0e0166
			public const int indicatorCircleRadius = 2131624294;
			
			// aapt resource value: 0x7f0e0167
			public const int indicatorRRectWidthSmall = 2131624295;
			
			// aapt resource value: 0x7f0e0168
			public const int indicator_bottom_margin = 2131624296;
			
			// aapt resource value: 0x7f0e0169
			public const int informer_blank_info_textsize = 2131624297;
			
			// aapt resource value: 0x7f0e016a
			public const int informer_debt_info_textsize = 2131624298;
			
			// aapt resource value: 0x7f0e016b
			public const int informer_unknown_info_textsize = 2131624299;
			
			// aapt resource value: 0x7f0e016c
			public const int informers_cards_padding = 2131624300;
			
			// aapt resource value: 0x7f0e016d
			public const int item_feed_delete_anchor = 2131624301;
			
			// aapt resource value: 0x7f0e016e
			public const int main_tab_default_size = 2131624302;
			
			// aapt resource value: 0x7f0e016f
			public const int tv_lg_14_sp = 2131624303;
			
			// aapt resource value: 0x7f0e0170
			public const int tv_med_12_sp = 2131624304;
			
			// aapt resource value: 0x7f0e0171
			public const int tv_sm_10_sp = 2131624305;
			
			// aapt resource value: 0x7f0e0172
			public const int vehicle_item_anchor = 2131624306;
			
			// aapt resource value: 0x7f0e0173
			public const int width_15 = 2131624307;
			
			// aapt resource value: 0x7f0e0174
			public const int width_40 = 2131624308;
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020302
			public const int BeelineIco = 2130838274;
			
			// aapt resource value: 0x7f020303
			public const int EMoneyIco = 2130838275;
			
			// aapt resource value: 0x7f020304
			public const int ElPlatIco = 2130838276;
			
			// aapt resource value: 0x7f020305
			public const int ExampleBankCardIco = 2130838277;
			
			// aapt resource value: 0x7f020306
			public const int LordarelMobileIco = 2130838278;
			
			// aapt resource value: 0x7f020307
			public const int MaestroIco = 2130838279;
			
			// aapt resource value: 0x7f020308
			public const int MastercardIco = 2130838280;
			
			// aapt resource value: 0x7f020309
			public const int MegafonIco = 2130838281;
			
			// aapt resource value: 0x7f02030a
			public const int MirIco = 2130838282;
			
			// aapt resource value: 0x7f02030b
			public const int MtsIco = 2130838283;
			
			// aapt resource value: 0x7f02030c
			public const int QiwiIco = 2130838284;
			
			// aapt resource value: 0x7f02030d
			public const int RoseWarning = 2130838285;
			
			// aapt resource value: 0x7f02030e
			public const int Tele2Ico = 2130838286;
			
			// aapt resource value: 0x7f02030f
			public const int VisaIco = 2130838287;
			
			// aapt resource value: 0x7f020310
			public const int WebMoneyIco = 2130838288;
			
			// aapt resource value: 0x7f020311
			public const int YandexIco = 2130838289;
			
			// aapt resource value: 0x7f020312
			public const int app_item_circle_status1 = 2130838290;
			
			// aapt resource value: 0x7f020313
			public const int app_item_circle_status2 = 2130838291;
			
			// aapt resource value: 0x7f020314
			public const int app_item_circle_status3 = 2130838292;
			
			// aapt resource value: 0x7f020315
			public const int app_item_circle_status4 = 2130838293;
			
			// aapt resource value: 0x7f020316
			public const int app_item_circle_status5 = 2130838294;
			
			// aapt resource value: 0x7f020317
			public const int back_arrow = 2130838295;
			
			// aapt resource value: 0x7f020318
			public const int background_data_input = 2130838296;
			
			// aapt resource value: 0x7f020319
			public const int background_data_not_input = 2130838297;
			
			// aapt resource value: 0x7f02031a
			public const int background_item_all = 2130838298;
			
			// aapt resource value: 0x7f02031b
			public const int background_item_bottom = 2130838299;
			
			// aapt resource value: 0x7f02031c
			public const int background_item_top = 2130838300;
			
			// aapt resource value: 0x7f02031d
			public const int baseline_place_black_36 = 2130838301;
			
			// aapt resource value: 0x7f02031e
			public const int bg_gu_flashlight_off = 2130838302;
			
			// aapt resource value: 0x7f02031f
			public const int bg_gu_flashlight_on = 2130838303;
			
			// aapt resource value: 0x7f020320
			public const int bird = 2130838304;
			
			// aapt resource value: 0x7f020321
			public const int bird_warning = 2130838305;
			
			// aapt resource value: 0x7f020322
			public const int button_background_normal = 2130838306;
			
			// aapt resource value: 0x7f020323
			public const int button_first_level_emphasis = 2130838307;
			
			// aapt resource value: 0x7f020324
			public const int certificate_sent_icon = 2130838308;
			
			// aapt resource value: 0x7f020325
			public const int cl_center_marker = 2130838309;
			
			// aapt resource value: 0x7f020326
			public const int cross = 2130838310;
			
			// aapt resource value: 0x7f020327
			public const int dividerItemDecarationDrawable = 2130838311;
			
			// aapt resource value: 0x7f020328
			public const int document_pssports_and_visas = 2130838312;
			
			// aapt resource value: 0x7f020329
			public const int drawable_status_error = 2130838313;
			
			// aapt resource value: 0x7f02032a
			public const int drawable_status_success = 2130838314;
			
			// aapt resource value: 0x7f02032b
			public const int drawable_status_warning = 2130838315;
			
			// aapt resource value: 0x7f02032c
			public const int emailactive = 2130838316;
			
			// aapt resource value: 0x7f02032d
			public const int emailwait = 2130838317;
			
			// aapt resource value: 0x7f02032e
			public const int error_noconnection = 2130838318;
			
			// aapt resource value: 0x7f02032f
			public const int error_servererror = 2130838319;
			
			// aapt resource value: 0x7f020330
			public const int exclamation_mark = 2130838320;
			
			// aapt resource value: 0x7f020331
			public const int expand_menu_down = 2130838321;
			
			// aapt resource value: 0x7f020332
			public const int expand_menu_up = 2130838322;
			
			// aapt resource value: 0x7f020333
			public const int fingerprint_error = 2130838323;
			
			// aapt resource value: 0x7f020334
			public const int fingerprint_success = 2130838324;
			
			// aapt resource value: 0x7f020335
			public const int first_step_arrow_down = 2130838325;
			
			// aapt resource value: 0x7f020336
			public const int first_step_arrow_up = 2130838326;
			
			// aapt resource value: 0x7f020337
			public const int green_background = 2130838327;
			
			// aapt resource value: 0x7f020338
			public const int icSectDown = 2130838328;
			
			// aapt resource value: 0x7f020339
			public const int icSectUp = 2130838329;
			
			// aapt resource value: 0x7f02033a
			public const int ic__ = 2130838330;
			
			// aapt resource value: 0x7f02033b
			public const int ic_action_name = 2130838331;
			
			// aapt resource value: 0x7f02033c
			public const int ic_adomain_logo = 2130838332;
			
			// aapt resource value: 0x7f02033d
			public const int ic_alimony = 2130838333;
			
			// aapt resource value: 0x7f02033e
			public const int ic_aqua_info = 2130838334;
			
			// aapt resource value: 0x7f02033f
			public const int ic_arrow_black_up_d = 2130838335;
			
			// aapt resource value: 0x7f020340
			public const int ic_arrow_down_red = 2130838336;
			
			// aapt resource value: 0x7f020341
			public const int ic_arrow_gray_down_d = 2130838337;
			
			// aapt resource value: 0x7f020342
			public const int ic_arrow_up_red = 2130838338;
			
			// aapt resource value: 0x7f020343
			public const int ic_audit = 2130838339;
			
			// aapt resource value: 0x7f020344
			public const int ic_background_gt = 2130838340;
			
			// aapt resource value: 0x7f020345
			public const int ic_background_ld = 2130838341;
			
			// aapt resource value: 0x7f020346
			public const int ic_banner_error = 2130838342;
			
			// aapt resource value: 0x7f020347
			public const int ic_banner_success = 2130838343;
			
			// aapt resource value: 0x7f020348
			public const int ic_banner_warning = 2130838344;
			
			// aapt resource value: 0x7f020349
			public const int ic_burger = 2130838345;
			
			// aapt resource value: 0x7f02034a
			public const int ic_camera_clip = 2130838346;
			
			// aapt resource value: 0x7f02034b
			public const int ic_check_circle_brand = 2130838347;
			
			// aapt resource value: 0x7f02034c
			public const int ic_check_white = 2130838348;
			
			// aapt resource value: 0x7f02034d
			public const int ic_checkmark = 2130838349;
			
			// aapt resource value: 0x7f02034e
			public const int ic_circle_close_cross = 2130838350;
			
			// aapt resource value: 0x7f02034f
			public const int ic_circle_close_cross_red = 2130838351;
			
			// aapt resource value: 0x7f020350
			public const int ic_down = 2130838352;
			
			// aapt resource value: 0x7f020351
			public const int ic_error = 2130838353;
			
			// aapt resource value: 0x7f020352
			public const int ic_exclamation_red = 2130838354;
			
			// aapt resource value: 0x7f020353
			public const int ic_expectation = 2130838355;
			
			// aapt resource value: 0x7f020354
			public const int ic_faq = 2130838356;
			
			// aapt resource value: 0x7f020355
			public const int ic_file = 2130838357;
			
			// aapt resource value: 0x7f020356
			public const int ic_file_clip = 2130838358;
			
			// aapt resource value: 0x7f020357
			public const int ic_filterlist = 2130838359;
			
			// aapt resource value: 0x7f020358
			public const int ic_filterlist_circled_positive = 2130838360;
			
			// aapt resource value: 0x7f020359
			public const int ic_fin = 2130838361;
			
			// aapt resource value: 0x7f02035a
			public const int ic_ico_warning_gray = 2130838362;
			
			// aapt resource value: 0x7f02035b
			public const int ic_ico_warning_green = 2130838363;
			
			// aapt resource value: 0x7f02035c
			public const int ic_ico_warning_orange = 2130838364;
			
			// aapt resource value: 0x7f02035d
			public const int ic_icon_order_status_alert = 2130838365;
			
			// aapt resource value: 0x7f02035e
			public const int ic_icon_order_status_all = 2130838366;
			
			// aapt resource value: 0x7f02035f
			public const int ic_icon_order_status_appointment = 2130838367;
			
			// aapt resource value: 0x7f020360
			public const int ic_icon_order_status_approved = 2130838368;
			
			// aapt resource value: 0x7f020361
			public const int ic_icon_order_status_awaiting = 2130838369;
			
			// aapt resource value: 0x7f020362
			public const int ic_icon_order_status_freeze = 2130838370;
			
			// aapt resource value: 0x7f020363
			public const int ic_icon_order_status_in_proccess = 2130838371;
			
			// aapt resource value: 0x7f020364
			public const int ic_icon_order_status_paid = 2130838372;
			
			// aapt resource value: 0x7f020365
			public const int ic_icon_order_status_ready = 2130838373;
			
			// aapt resource value: 0x7f020366
			public const int ic_icon_order_status_support = 2130838374;
			
			// aapt resource value: 0x7f020367
			public const int ic_icon_order_status_triggered = 2130838375;
			
			// aapt resource value: 0x7f020368
			public const int ic_image_clip = 2130838376;
			
			// aapt resource value: 0x7f020369
			public const int ic_knd_arrow = 2130838377;
			
			// aapt resource value: 0x7f02036a
			public const int ic_knd_link = 2130838378;
			
			// aapt resource value: 0x7f02036b
			public const int ic_knd_request_item_green = 2130838379;
			
			// aapt resource value: 0x7f02036c
			public const int ic_knd_request_item_red = 2130838380;
			
			// aapt resource value: 0x7f02036d
			public const int ic_list_center_location_selected = 2130838381;
			
			// aapt resource value: 0x7f02036e
			public const int ic_list_status_aezh = 2130838382;
			
			// aapt resource value: 0x7f02036f
			public const int ic_list_status_aggj = 2130838383;
			
			// aapt resource value: 0x7f020370
			public const int ic_list_status_agoj = 2130838384;
			
			// aapt resource value: 0x7f020371
			public const int ic_list_status_ajfg = 2130838385;
			
			// aapt resource value: 0x7f020372
			public const int ic_list_status_ajfh = 2130838386;
			
			// aapt resource value: 0x7f020373
			public const int ic_list_status_ajfi = 2130838387;
			
			// aapt resource value: 0x7f020374
			public const int ic_list_status_ajfj = 2130838388;
			
			// aapt resource value: 0x7f020375
			public const int ic_list_status_ajpj = 2130838389;
			
			// aapt resource value: 0x7f020376
			public const int ic_list_status_apej = 2130838390;
			
			// aapt resource value: 0x7f020377
			public const int ic_list_status_apel = 2130838391;
			
			// aapt resource value: 0x7f020378
			public const int ic_list_status_apoh = 2130838392;
			
			// aapt resource value: 0x7f020379
			public const int ic_logout = 2130838393;
			
			// aapt resource value: 0x7f02037a
			public const int ic_oval_s_gray = 2130838394;
			
			// aapt resource value: 0x7f02037b
			public const int ic_oval_s_green = 2130838395;
			
			// aapt resource value: 0x7f02037c
			public const int ic_oval_s_orange = 2130838396;
			
			// aapt resource value: 0x7f02037d
			public const int ic_oval_s_red = 2130838397;
			
			// aapt resource value: 0x7f02037e
			public const int ic_transfer = 2130838398;
			
			// aapt resource value: 0x7f02037f
			public const int ic_up = 2130838399;
			
			// aapt resource value: 0x7f020380
			public const int icn_knd_any = 2130838400;
			
			// aapt resource value: 0x7f020381
			public const int icn_knd_doc = 2130838401;
			
			// aapt resource value: 0x7f020382
			public const int icn_knd_document_back = 2130838402;
			
			// aapt resource value: 0x7f020383
			public const int icn_knd_document_cross = 2130838403;
			
			// aapt resource value: 0x7f020384
			public const int icn_knd_document_ok = 2130838404;
			
			// aapt resource value: 0x7f020385
			public const int icn_knd_document_work = 2130838405;
			
			// aapt resource value: 0x7f020386
			public const int icn_knd_pdf = 2130838406;
			
			// aapt resource value: 0x7f020387
			public const int icn_knd_ppt = 2130838407;
			
			// aapt resource value: 0x7f020388
			public const int icn_knd_xls = 2130838408;
			
			// aapt resource value: 0x7f020389
			public const int icn_knd_xml = 2130838409;
			
			// aapt resource value: 0x7f02038a
			public const int ico_warning = 2130838410;
			
			// aapt resource value: 0x7f02038b
			public const int img_placeholder = 2130838411;
			
			// aapt resource value: 0x7f02038c
			public const int info_icon = 2130838412;
			
			// aapt resource value: 0x7f02038d
			public const int informer_card_background = 2130838413;
			
			// aapt resource value: 0x7f02038e
			public const int informer_card_background_pay = 2130838414;
			
			// aapt resource value: 0x7f02038f
			public const int kommersant = 2130838415;
			
			// aapt resource value: 0x7f020390
			public const int law = 2130838416;
			
			// aapt resource value: 0x7f020391
			public const int list_icon_expanded = 2130838417;
			
			// aapt resource value: 0x7f020392
			public const int list_icon_normal = 2130838418;
			
			// aapt resource value: 0x7f020393
			public const int list_selector = 2130838419;
			
			// aapt resource value: 0x7f020394
			public const int loading = 2130838420;
			
			// aapt resource value: 0x7f020395
			public const int map_pointer = 2130838421;
			
			// aapt resource value: 0x7f020396
			public const int moex = 2130838422;
			
			// aapt resource value: 0x7f020397
			public const int moscow = 2130838423;
			
			// aapt resource value: 0x7f020398
			public const int no_status = 2130838424;
			
			// aapt resource value: 0x7f020399
			public const int noconfirmemail = 2130838425;
			
			// aapt resource value: 0x7f02039a
			public const int nophoto = 2130838426;
			
			// aapt resource value: 0x7f02039b
			public const int nophoto_vimedium_80x80_logo = 2130838427;
			
			// aapt resource value: 0x7f02039c
			public const int not_available_error = 2130838428;
			
			// aapt resource value: 0x7f02039d
			public const int not_available_mail = 2130838429;
			
			// aapt resource value: 0x7f02039e
			public const int not_available_payment = 2130838430;
			
			// aapt resource value: 0x7f02039f
			public const int payment_cancel = 2130838431;
			
			// aapt resource value: 0x7f0203a0
			public const int pension_services_manage_pension_payout_icon = 2130838432;
			
			// aapt resource value: 0x7f0203a1
			public const int pension_services_manage_small_kids_card_icon = 2130838433;
			
			// aapt resource value: 0x7f0203a2
			public const int pension_services_organization_pension_payout_icon = 2130838434;
			
			// aapt resource value: 0x7f0203a3
			public const int profile_check = 2130838435;
			
			// aapt resource value: 0x7f0203a4
			public const int rater_nps = 2130838436;
			
			// aapt resource value: 0x7f0203a5
			public const int rater_service_incoming = 2130838437;
			
			// aapt resource value: 0x7f0203a6
			public const int rater_service_outgoing = 2130838438;
			
			// aapt resource value: 0x7f0203a7
			public const int rf_avatar_40 = 2130838439;
			
			// aapt resource value: 0x7f0203a8
			public const int rounded_corners_counter = 2130838440;
			
			// aapt resource value: 0x7f0203a9
			public const int selected_list_selector = 2130838441;
			
			// aapt resource value: 0x7f0203aa
			public const int service_mob_operator_telephone_transfer_icon = 2130838442;
			
			// aapt resource value: 0x7f0203ab
			public const int services_beeline = 2130838443;
			
			// aapt resource value: 0x7f0203ac
			public const int services_catalog_kud_icon = 2130838444;
			
			// aapt resource value: 0x7f0203ad
			public const int services_driver_license_icon = 2130838445;
			
			// aapt resource value: 0x7f0203ae
			public const int services_filings_item_error_icon = 2130838446;
			
			// aapt resource value: 0x7f0203af
			public const int services_fines_icon = 2130838447;
			
			// aapt resource value: 0x7f0203b0
			public const int services_guest_and_home_registration_icon = 2130838448;
			
			// aapt resource value: 0x7f0203b1
			public const int services_judicial_debts_icon = 2130838449;
			
			// aapt resource value: 0x7f0203b2
			public const int services_megafon = 2130838450;
			
			// aapt resource value: 0x7f0203b3
			public const int services_mts = 2130838451;
			
			// aapt resource value: 0x7f0203b4
			public const int services_order_kind_arrow_down_icon = 2130838452;
			
			// aapt resource value: 0x7f0203b5
			public const int services_order_kind_arrow_up_icon = 2130838453;
			
			// aapt resource value: 0x7f0203b6
			public const int services_taxes_icon = 2130838454;
			
			// aapt resource value: 0x7f0203b7
			public const int services_tele2 = 2130838455;
			
			// aapt resource value: 0x7f0203b8
			public const int skip = 2130838456;
			
			// aapt resource value: 0x7f0203b9
			public const int small_checked = 2130838457;
			
			// aapt resource value: 0x7f0203ba
			public const int small_checked_green = 2130838458;
			
			// aapt resource value: 0x7f0203bb
			public const int sr_about_selected_24dp = 2130838459;
			
			// aapt resource value: 0x7f0203bc
			public const int sr_about_unselected_24dp = 2130838460;
			
			// aapt resource value: 0x7f0203bd
			public const int sr_checkup_selected_24dp = 2130838461;
			
			// aapt resource value: 0x7f0203be
			public const int sr_checkup_unselected_24dp = 2130838462;
			
			// aapt resource value: 0x7f0203bf
			public const int sr_debt_selected_24dp = 2130838463;
			
			// aapt resource value: 0x7f0203c0
			public const int sr_debt_unselected_24dp = 2130838464;
			
			// aapt resource value: 0x7f0203c1
			public const int sr_mgkh_selected_24dp = 2130838465;
			
			// aapt resource value: 0x7f0203c2
			public const int sr_mgkh_unselected_24dp = 2130838466;
			
			// aapt resource value: 0x7f0203c3
			public const int sr_notification_selected_24dp = 2130838467;
			
			// aapt resource value: 0x7f0203c4
			public const int sr_settings_selected_24dp = 2130838468;
			
			// aapt resource value: 0x7f0203c5
			public const int sr_settings_unselected_24dp = 2130838469;
			
			// aapt resource value: 0x7f0203c6
			public const int sr_states_selected_24dp = 2130838470;
			
			// aapt resource value: 0x7f0203c7
			public const int sr_states_unselected_24dp = 2130838471;
			
			// aapt resource value: 0x7f0203c8
			public const int sr_tax_selected_24dp = 2130838472;
			
			// aapt resource value: 0x7f0203c9
			public const int sr_tax_unselected_24dp = 2130838473;
			
			// aapt resource value: 0x7f0203ca
			public const int sr_transport_selected_24dp = 2130838474;
			
			// aapt resource value: 0x7f0203cb
			public const int sr_transport_unselected_24dp = 2130838475;
			
			// aapt resource value: 0x7f0203cc
			public const int star_big_gray = 2130838476;
			
			// aapt resource value: 0x7f0203cd
			public const int star_big_orange = 2130838477;
			
			// aapt resource value: 0x7f0203ce
			public const int star_small_gray = 2130838478;
			
			// aapt resource value: 0x7f0203cf
			public const int star_small_orange = 2130838479;
			
			// aapt resource value: 0x7f0203d0
			public const int transferal_informer_background = 2130838480;
			
			// aapt resource value: 0x7f0203d1
			public const int transparent = 2130838481;
			
			// aapt resource value: 0x7f0203d2
			public const int tutorial_slide_four = 2130838482;
			
			// aapt resource value: 0x7f0203d3
			public const int tutorial_slide_one = 2130838483;
			
			// aapt resource value: 0x7f0203d4
			public const int tutorial_slide_three = 2130838484;
			
			// aapt resource value: 0x7f0203d5
			public const int tutorial_slide_two = 2130838485;
			
			// aapt resource value: 0x7f0203d6
			public const int url_blue_button_background_selector = 2130838486;
			
			// aapt resource value: 0x7f0203d7
			public const int url_grey_button_background_selector = 2130838487;
			
			// aapt resource value: 0x7f0203d8
			public const int user_photo_circle_border = 2130838488;
			
			// aapt resource value: 0x7f0203d9
			public const int white_drawing_exclamation = 2130838489;
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0f06e8
			public const int BannerRecyclerView = 2131691240;
			
			// aapt resource value: 0x7f0f06e9
			public const int BannerViewPager = 2131691241;
			
			// aapt resource value: 0x7f0f06ea
			public const int BannersIndicator = 2131691242;
			
			// aapt resource value: 0x7f0f06eb
			public const int BottomAppealLayout = 2131691243;
			
			// aapt resource value: 0x7f0f06ec
			public const int BottomButton = 2131691244;
			
			// aapt resource value: 0x7f0f06ed
			public const int ContentFrame = 2131691245;
			
			// aapt resource value: 0x7f0f06ee
			public const int DebtDate = 2131691246;
			
			// aapt resource value: 0x7f0f06ef
			public const int EmptyState = 2131691247;
			
			// aapt resource value: 0x7f0f06f0
			public const int EmptypymentDebtMessage = 2131691248;
			
			// aapt resource value: 0x7f0f06f1
			public const int EventDivider = 2131691249;
			
			// aapt resource value: 0x7f0f06f2
			public const int FacilityItemCallCenterPhone = 2131691250;
			
			// aapt resource value: 0x7f0f06f3
			public const int FacilityItemCallCenterPhoneContainer = 2131691251;
			
			// aapt resource value: 0x7f0f06f4
			public const int FacilityItemContactFunctionary = 2131691252;
			
			// aapt resource value: 0x7f0f06f5
			public const int FacilityItemContactPhone = 2131691253;
			
			// aapt resource value: 0x7f0f06f6
			public const int FacilityItemContactPhoneContainer = 2131691254;
			
			// aapt resource value: 0x7f0f06f7
			public const int FacilityItemDirector = 2131691255;
			
			// aapt resource value: 0x7f0f06f8
			public const int FacilityItemEmail = 2131691256;
			
			// aapt resource value: 0x7f0f06f9
			public const int FacilityItemEmailContainer = 2131691257;
			
			// aapt resource value: 0x7f0f06fa
			public const int FacilityItemOfficeAdress = 2131691258;
			
			// aapt resource value: 0x7f0f06fb
			public const int FacilityItemOfficeAdressContainer = 2131691259;
			
			// aapt resource value: 0x7f0f06fc
			public const int FacilityItemOfficeFax = 2131691260;
			
			// aapt resource value: 0x7f0f06fd
			public const int FacilityItemOfficeFaxContainer = 2131691261;
			
			// aapt resource value: 0x7f0f06fe
			public const int FacilityItemOfficeWeb = 2131691262;
			
			// aapt resource value: 0x7f0f06ff
			public const int FacilityItemOfficeWebContainer = 2131691263;
			
			// aapt resource value: 0x7f0f0700
			public const int FacilityItemSchedule = 2131691264;
			
			// aapt resource value: 0x7f0f0701
			public const int FacilityItemWebSiteUrl = 2131691265;
			
			// aapt resource value: 0x7f0f0702
			public const int FacilityItemWebSiteUrlContainer = 2131691266;
			
			// aapt resource value: 0x7f0f0703
			public const int FeeIssueLL = 2131691267;
			
			// aapt resource value: 0x7f0f0704
			public const int Feed_Tab_Fragment = 2131691268;
			
			// aapt resource value: 0x7f0f0705
			public const int FilterTitle = 2131691269;
			
			// aapt resource value: 0x7f0f0706
			public const int FirstUsTut_LoginButton = 2131691270;
			
			// aapt resource value: 0x7f0f0707
			public const int FirstUsTut_MainImage = 2131691271;
			
			// aapt resource value: 0x7f0f0708
			public const int Head = 2131691272;
			
			// aapt resource value: 0x7f0f0709
			public const int Icon = 2131691273;
			
			// aapt resource value: 0x7f0f070a
			public const int IndexTabLayout = 2131691274;
			
			// aapt resource value: 0x7f0f070b
			public const int InformerCard = 2131691275;
			
			// aapt resource value: 0x7f0f070c
			public const int InformerIcon = 2131691276;
			
			// aapt resource value: 0x7f0f070d
			public const int InformerInfo = 2131691277;
			
			// aapt resource value: 0x7f0f070e
			public const int InformerProgress = 2131691278;
			
			// aapt resource value: 0x7f0f070f
			public const int InformerSubTitle = 2131691279;
			
			// aapt resource value: 0x7f0f0710
			public const int InformerTitle = 2131691280;
			
			// aapt resource value: 0x7f0f0711
			public const int KndDetailTabs = 2131691281;
			
			// aapt resource value: 0x7f0f0712
			public const int KnoList = 2131691282;
			
			// aapt resource value: 0x7f0f0713
			public const int LifeEventsTabMenuChangeRegionItem = 2131691283;
			
			// aapt resource value: 0x7f0f0714
			public const int LifeEventsTabMenuSelectRegionItem = 2131691284;
			
			// aapt resource value: 0x7f0f0715
			public const int ListView = 2131691285;
			
			// aapt resource value: 0x7f0f0716
			public const int MenuNavigationView = 2131691286;
			
			// aapt resource value: 0x7f0f0717
			public const int NotificationsBadge = 2131691287;
			
			// aapt resource value: 0x7f0f0718
			public const int RecyclerInformers = 2131691288;
			
			// aapt resource value: 0x7f0f0719
			public const int RegionalDepartmentRecyclerView = 2131691289;
			
			// aapt resource value: 0x7f0f071a
			public const int RiskReason = 2131691290;
			
			// aapt resource value: 0x7f0f071b
			public const int RiskReasonDate = 2131691291;
			
			// aapt resource value: 0x7f0f071c
			public const int RiskReasonFooter = 2131691292;
			
			// aapt resource value: 0x7f0f071d
			public const int RiskReasonTitle = 2131691293;
			
			// aapt resource value: 0x7f0f071e
			public const int RootFrame = 2131691294;
			
			// aapt resource value: 0x7f0f071f
			public const int RootView = 2131691295;
			
			// aapt resource value: 0x7f0f0720
			public const int SearchText = 2131691296;
			
			// aapt resource value: 0x7f0f0721
			public const int SendButton = 2131691297;
			
			// aapt resource value: 0x7f0f0722
			public const int SeparatorView = 2131691298;
			
			// aapt resource value: 0x7f0f0723
			public const int ServiceCenterAddressItem = 2131691299;
			
			// aapt resource value: 0x7f0f0724
			public const int ServiceCenterDistanceItem = 2131691300;
			
			// aapt resource value: 0x7f0f0725
			public const int ServiceCenterNameItem = 2131691301;
			
			// aapt resource value: 0x7f0f0726
			public const int ServiceCenterTimeItem = 2131691302;
			
			// aapt resource value: 0x7f0f0727
			public const int ServicesLinearLayout = 2131691303;
			
			// aapt resource value: 0x7f0f0728
			public const int ServicesRecyclerView = 2131691304;
			
			// aapt resource value: 0x7f0f0729
			public const int ServicesViewPager = 2131691305;
			
			// aapt resource value: 0x7f0f072a
			public const int SituationsRecyclerView = 2131691306;
			
			// aapt resource value: 0x7f0f072b
			public const int SliderLayout = 2131691307;
			
			// aapt resource value: 0x7f0f072c
			public const int SubTitleView = 2131691308;
			
			// aapt resource value: 0x7f0f072d
			public const int Subhead = 2131691309;
			
			// aapt resource value: 0x7f0f072e
			public const int TabIndicator = 2131691310;
			
			// aapt resource value: 0x7f0f072f
			public const int TabServices_ItemContainer = 2131691311;
			
			// aapt resource value: 0x7f0f0730
			public const int TabsViewPager = 2131691312;
			
			// aapt resource value: 0x7f0f0731
			public const int TitleLabel = 2131691313;
			
			// aapt resource value: 0x7f0f0732
			public const int TitleView = 2131691314;
			
			// aapt resource value: 0x7f0f0733
			public const int ToolbarTitle = 2131691315;
			
			// aapt resource value: 0x7f0f0734
			public const int Value = 2131691316;
			
			// aapt resource value: 0x7f0f0735
			public const int ViewContactFunctionary = 2131691317;
			
			// aapt resource value: 0x7f0f0736
			public const int ViewDirector = 2131691318;
			
			// aapt resource value: 0x7f0f0737
			public const int ViewPager = 2131691319;
			
			// aapt resource value: 0x7f0f0738
			public const int ViewSchedule = 2131691320;
			
			// aapt resource value: 0x7f0f0739
			public const int WebView = 2131691321;
			
			// aapt resource value: 0x7f0f073a
			public const int actionSaveTextView = 2131691322;
			
			// aapt resource value: 0x7f0f073b
			public const int action_buttons = 2131691323;
			
			// aapt resource value: 0x7f0f073c
			public const int action_employee_filter = 2131691324;
			
			// aapt resource value: 0x7f0f073d
			public const int action_employee_filter_all = 2131691325;
			
			// aapt resource value: 0x7f0f073e
			public const int action_employee_filter_power_of_attorney_all = 2131691326;
			
			// aapt resource value: 0x7f0f073f
			public const int action_employee_filter_without_power_of_attorney = 2131691327;
			
			// aapt resource value: 0x7f0f0740
			public const int action_filter = 2131691328;
			
			// aapt resource value: 0x7f0f0741
			public const int action_headset = 2131691329;
			
			// aapt resource value: 0x7f0f0742
			public const int action_order_details_call_to_admin = 2131691330;
			
			// aapt resource value: 0x7f0f0743
			public const int action_search = 2131691331;
			
			// aapt resource value: 0x7f0f0744
			public const int addOrDeleteVehicleTv = 2131691332;
			
			// aapt resource value: 0x7f0f0745
			public const int add_new_vehicle_image = 2131691333;
			
			// aapt resource value: 0x7f0f0746
			public const int anonymous_faq_body_layout = 2131691334;
			
			// aapt resource value: 0x7f0f0747
			public const int answer = 2131691335;
			
			// aapt resource value: 0x7f0f0748
			public const int answerLabel = 2131691336;
			
			// aapt resource value: 0x7f0f0749
			public const int appBullet = 2131691337;
			
			// aapt resource value: 0x7f0f074a
			public const int app_bar_layout = 2131691338;
			
			// aapt resource value: 0x7f0f074b
			public const int applyButton = 2131691339;
			
			// aapt resource value: 0x7f0f074c
			public const int arrow_img = 2131691340;
			
			// aapt resource value: 0x7f0f074d
			public const int attaches_list = 2131691341;
			
			// aapt resource value: 0x7f0f074e
			public const int author_name = 2131691342;
			
			// aapt resource value: 0x7f0f074f
			public const int authority_contacts_list = 2131691343;
			
			// aapt resource value: 0x7f0f0750
			public const int back_arrow = 2131691344;
			
			// aapt resource value: 0x7f0f0751
			public const int back_arrow_container = 2131691345;
			
			// aapt resource value: 0x7f0f0752
			public const int back_space_pin_2 = 2131691346;
			
			// aapt resource value: 0x7f0f0753
			public const int banner = 2131691347;
			
			// aapt resource value: 0x7f0f0754
			public const int bannerContainerRoot = 2131691348;
			
			// aapt resource value: 0x7f0f0755
			public const int bannerContainer_CloseBtn = 2131691349;
			
			// aapt resource value: 0x7f0f0756
			public const int bannerContainer_Textblock = 2131691350;
			
			// aapt resource value: 0x7f0f0757
			public const int bannerContainer_icn = 2131691351;
			
			// aapt resource value: 0x7f0f0758
			public const int bannerContainer_title = 2131691352;
			
			// aapt resource value: 0x7f0f0759
			public const int bannerHeader = 2131691353;
			
			// aapt resource value: 0x7f0f075a
			public const int bannerIcon = 2131691354;
			
			// aapt resource value: 0x7f0f075b
			public const int banner_info = 2131691355;
			
			// aapt resource value: 0x7f0f075c
			public const int banners = 2131691356;
			
			// aapt resource value: 0x7f0f075d
			public const int banners2 = 2131691357;
			
			// aapt resource value: 0x7f0f075e
			public const int barcode_scanner_flashlight = 2131691358;
			
			// aapt resource value: 0x7f0f075f
			public const int barcode_scanner_toolbar = 2131691359;
			
			// aapt resource value: 0x7f0f0760
			public const int bill_amount = 2131691360;
			
			// aapt resource value: 0x7f0f0761
			public const int bill_amount_image_view = 2131691361;
			
			// aapt resource value: 0x7f0f0762
			public const int bill_amount_old_tv = 2131691362;
			
			// aapt resource value: 0x7f0f0763
			public const int bill_amount_rubble_tv = 2131691363;
			
			// aapt resource value: 0x7f0f0764
			public const int bill_amount_short_info_image_view = 2131691364;
			
			// aapt resource value: 0x7f0f0765
			public const int bill_amount_title = 2131691365;
			
			// aapt resource value: 0x7f0f0766
			public const int bill_expandable_layout = 2131691366;
			
			// aapt resource value: 0x7f0f0767
			public const int bill_fee_view = 2131691367;
			
			// aapt resource value: 0x7f0f0768
			public const int bill_hidden_layout = 2131691368;
			
			// aapt resource value: 0x7f0f0769
			public const int bill_sender_pdf_btn = 2131691369;
			
			// aapt resource value: 0x7f0f076a
			public const int birthDateValue = 2131691370;
			
			// aapt resource value: 0x7f0f076b
			public const int birthPlaceValue = 2131691371;
			
			// aapt resource value: 0x7f0f076c
			public const int birth_date_label = 2131691372;
			
			// aapt resource value: 0x7f0f076d
			public const int block_view = 2131691373;
			
			// aapt resource value: 0x7f0f076e
			public const int bodyWrapper = 2131691374;
			
			// aapt resource value: 0x7f0f076f
			public const int bottom_appealLayout = 2131691375;
			
			// aapt resource value: 0x7f0f0770
			public const int bottom_button = 2131691376;
			
			// aapt resource value: 0x7f0f0771
			public const int btnActionBarButtonText = 2131691377;
			
			// aapt resource value: 0x7f0f0772
			public const int btnClose = 2131691378;
			
			// aapt resource value: 0x7f0f0773
			public const int btn_send = 2131691379;
			
			// aapt resource value: 0x7f0f0774
			public const int buttonDelete = 2131691380;
			
			// aapt resource value: 0x7f0f0775
			public const int buttonPincodePopupCancel = 2131691381;
			
			// aapt resource value: 0x7f0f0776
			public const int buttonPincodePopupEdit = 2131691382;
			
			// aapt resource value: 0x7f0f0777
			public const int buttonRepeat = 2131691383;
			
			// aapt resource value: 0x7f0f0778
			public const int button_mail_settings_add = 2131691384;
			
			// aapt resource value: 0x7f0f0779
			public const int button_mail_settings_item_delete = 2131691385;
			
			// aapt resource value: 0x7f0f077a
			public const int button_mail_settings_item_edit = 2131691386;
			
			// aapt resource value: 0x7f0f077b
			public const int buttonsContainer = 2131691387;
			
			// aapt resource value: 0x7f0f077c
			public const int call_link_button = 2131691388;
			
			// aapt resource value: 0x7f0f077d
			public const int caption_label = 2131691389;
			
			// aapt resource value: 0x7f0f077e
			public const int card_view = 2131691390;
			
			// aapt resource value: 0x7f0f077f
			public const int catalogDepartmentSearchBlock = 2131691391;
			
			// aapt resource value: 0x7f0f0780
			public const int catalogDepartmentSearchView = 2131691392;
			
			// aapt resource value: 0x7f0f0781
			public const int categories_recycler_view = 2131691393;
			
			// aapt resource value: 0x7f0f0782
			public const int categories_search_no_result_layout = 2131691394;
			
			// aapt resource value: 0x7f0f0783
			public const int checkBox = 2131691395;
			
			// aapt resource value: 0x7f0f0784
			public const int checkMobileButton = 2131691396;
			
			// aapt resource value: 0x7f0f0785
			public const int check_froup = 2131691397;
			
			// aapt resource value: 0x7f0f0786
			public const int child_content_frame = 2131691398;
			
			// aapt resource value: 0x7f0f0787
			public const int closeLinkTipTextView = 2131691399;
			
			// aapt resource value: 0x7f0f0788
			public const int closeLinkTipTextView2 = 2131691400;
			
			// aapt resource value: 0x7f0f0789
			public const int complex_icon_view = 2131691401;
			
			// aapt resource value: 0x7f0f078a
			public const int complex_search_results_list_view = 2131691402;
			
			// aapt resource value: 0x7f0f078b
			public const int confirmButton = 2131691403;
			
			// aapt resource value: 0x7f0f078c
			public const int constraint_layout_collapsed_banner = 2131691404;
			
			// aapt resource value: 0x7f0f078d
			public const int contact_info_header_text = 2131691405;
			
			// aapt resource value: 0x7f0f078e
			public const int contacts_listView = 2131691406;
			
			// aapt resource value: 0x7f0f078f
			public const int containerLinearLayout = 2131691407;
			
			// aapt resource value: 0x7f0f0790
			public const int contents = 2131691408;
			
			// aapt resource value: 0x7f0f0791
			public const int cover_photo_image = 2131691409;
			
			// aapt resource value: 0x7f0f0792
			public const int customer_arrow = 2131691410;
			
			// aapt resource value: 0x7f0f0793
			public const int customer_slider_layout = 2131691411;
			
			// aapt resource value: 0x7f0f0794
			public const int customer_switcher = 2131691412;
			
			// aapt resource value: 0x7f0f0795
			public const int dashboard_region_title = 2131691413;
			
			// aapt resource value: 0x7f0f0796
			public const int dashboard_services_region_title = 2131691414;
			
			// aapt resource value: 0x7f0f0797
			public const int date_container = 2131691415;
			
			// aapt resource value: 0x7f0f0798
			public const int debt_text_divider = 2131691416;
			
			// aapt resource value: 0x7f0f0799
			public const int debtin_group_header_value = 2131691417;
			
			// aapt resource value: 0x7f0f079a
			public const int debts_date = 2131691418;
			
			// aapt resource value: 0x7f0f079b
			public const int debts_group_header_title = 2131691419;
			
			// aapt resource value: 0x7f0f079c
			public const int debts_group_warning = 2131691420;
			
			// aapt resource value: 0x7f0f079d
			public const int debts_header_item_id = 2131691421;
			
			// aapt resource value: 0x7f0f079e
			public const int debts_menu_group = 2131691422;
			
			// aapt resource value: 0x7f0f079f
			public const int debts_menu_group_without = 2131691423;
			
			// aapt resource value: 0x7f0f07a0
			public const int debts_options_menu_group = 2131691424;
			
			// aapt resource value: 0x7f0f07a1
			public const int debts_options_menu_group_wrapper = 2131691425;
			
			// aapt resource value: 0x7f0f07a2
			public const int debts_original_summ = 2131691426;
			
			// aapt resource value: 0x7f0f07a3
			public const int debts_recycler_view_divider = 2131691427;
			
			// aapt resource value: 0x7f0f07a4
			public const int debts_single_title = 2131691428;
			
			// aapt resource value: 0x7f0f07a5
			public const int debts_summ = 2131691429;
			
			// aapt resource value: 0x7f0f07a6
			public const int debts_toolbar = 2131691430;
			
			// aapt resource value: 0x7f0f07a7
			public const int delete_vehicle_image = 2131691431;
			
			// aapt resource value: 0x7f0f07a8
			public const int departmentPartTextView = 2131691432;
			
			// aapt resource value: 0x7f0f07a9
			public const int department_hide_tip_tv = 2131691433;
			
			// aapt resource value: 0x7f0f07aa
			public const int department_show_tip_tv = 2131691434;
			
			// aapt resource value: 0x7f0f07ab
			public const int departments_search_no_result_layout = 2131691435;
			
			// aapt resource value: 0x7f0f07ac
			public const int details_frame = 2131691436;
			
			// aapt resource value: 0x7f0f07ad
			public const int digit_0 = 2131691437;
			
			// aapt resource value: 0x7f0f07ae
			public const int digit_1 = 2131691438;
			
			// aapt resource value: 0x7f0f07af
			public const int digit_2 = 2131691439;
			
			// aapt resource value: 0x7f0f07b0
			public const int digit_3 = 2131691440;
			
			// aapt resource value: 0x7f0f07b1
			public const int digit_4 = 2131691441;
			
			// aapt resource value: 0x7f0f07b2
			public const int digit_5 = 2131691442;
			
			// aapt resource value: 0x7f0f07b3
			public const int digit_6 = 2131691443;
			
			// aapt resource value: 0x7f0f07b4
			public const int digit_7 = 2131691444;
			
			// aapt resource value: 0x7f0f07b5
			public const int digit_8 = 2131691445;
			
			// aapt resource value: 0x7f0f07b6
			public const int digit_9 = 2131691446;
			
			// aapt resource value: 0x7f0f07b7
			public const int disclamerWebView = 2131691447;
			
			// aapt resource value: 0x7f0f07b8
			public const int disclamer_Img = 2131691448;
			
			// aapt resource value: 0x7f0f07b9
			public const int discount_image = 2131691449;
			
			// aapt resource value: 0x7f0f07ba
			public const int done_icon = 2131691450;
			
			// aapt resource value: 0x7f0f07bb
			public const int duty_paid_2 = 2131691451;
			
			// aapt resource value: 0x7f0f07bc
			public const int editCitizenship = 2131691452;
			
			// aapt resource value: 0x7f0f07bd
			public const int editDate = 2131691453;
			
			// aapt resource value: 0x7f0f07be
			public const int editGender = 2131691454;
			
			// aapt resource value: 0x7f0f07bf
			public const int email = 2131691455;
			
			// aapt resource value: 0x7f0f07c0
			public const int emailDescription = 2131691456;
			
			// aapt resource value: 0x7f0f07c1
			public const int emailDescriptionConfirmed = 2131691457;
			
			// aapt resource value: 0x7f0f07c2
			public const int emailTextEt = 2131691458;
			
			// aapt resource value: 0x7f0f07c3
			public const int emailTextInputLayout = 2131691459;
			
			// aapt resource value: 0x7f0f07c4
			public const int email_layout = 2131691460;
			
			// aapt resource value: 0x7f0f07c5
			public const int employeeCorporateContactEt = 2131691461;
			
			// aapt resource value: 0x7f0f07c6
			public const int employeeLastNameEt = 2131691462;
			
			// aapt resource value: 0x7f0f07c7
			public const int employee_email = 2131691463;
			
			// aapt resource value: 0x7f0f07c8
			public const int employee_fio = 2131691464;
			
			// aapt resource value: 0x7f0f07c9
			public const int employeefirstNameEt = 2131691465;
			
			// aapt resource value: 0x7f0f07ca
			public const int employeepatronymicEt = 2131691466;
			
			// aapt resource value: 0x7f0f07cb
			public const int employes_access_view = 2131691467;
			
			// aapt resource value: 0x7f0f07cc
			public const int emptyDebtTextView = 2131691468;
			
			// aapt resource value: 0x7f0f07cd
			public const int emptyServiceListView = 2131691469;
			
			// aapt resource value: 0x7f0f07ce
			public const int empty_debts_layout = 2131691470;
			
			// aapt resource value: 0x7f0f07cf
			public const int empty_info_layout = 2131691471;
			
			// aapt resource value: 0x7f0f07d0
			public const int empty_layout = 2131691472;
			
			// aapt resource value: 0x7f0f07d1
			public const int epguPartTextView = 2131691473;
			
			// aapt resource value: 0x7f0f07d2
			public const int epgu_hide_tip_tv = 2131691474;
			
			// aapt resource value: 0x7f0f07d3
			public const int epgu_show_tip_tv = 2131691475;
			
			// aapt resource value: 0x7f0f07d4
			public const int errorLayout = 2131691476;
			
			// aapt resource value: 0x7f0f07d5
			public const int error_image = 2131691477;
			
			// aapt resource value: 0x7f0f07d6
			public const int error_message = 2131691478;
			
			// aapt resource value: 0x7f0f07d7
			public const int error_title = 2131691479;
			
			// aapt resource value: 0x7f0f07d8
			public const int et_comment = 2131691480;
			
			// aapt resource value: 0x7f0f07d9
			public const int et_first_name = 2131691481;
			
			// aapt resource value: 0x7f0f07da
			public const int et_last_name = 2131691482;
			
			// aapt resource value: 0x7f0f07db
			public const int et_mobile_phone = 2131691483;
			
			// aapt resource value: 0x7f0f07dc
			public const int expand_text = 2131691484;
			
			// aapt resource value: 0x7f0f07dd
			public const int expandableIconImageView = 2131691485;
			
			// aapt resource value: 0x7f0f07de
			public const int expandingVariant = 2131691486;
			
			// aapt resource value: 0x7f0f07df
			public const int externalBurgerMenu = 2131691487;
			
			// aapt resource value: 0x7f0f07e0
			public const int faqHeaderIcon = 2131691488;
			
			// aapt resource value: 0x7f0f07e1
			public const int faq_header_text = 2131691489;
			
			// aapt resource value: 0x7f0f07e2
			public const int fb_stars = 2131691490;
			
			// aapt resource value: 0x7f0f07e3
			public const int fee_issue_body = 2131691491;
			
			// aapt resource value: 0x7f0f07e4
			public const int fee_issue_header = 2131691492;
			
			// aapt resource value: 0x7f0f07e5
			public const int feedList = 2131691493;
			
			// aapt resource value: 0x7f0f07e6
			public const int feed_filter_spinner = 2131691494;
			
			// aapt resource value: 0x7f0f07e7
			public const int feed_toolbar = 2131691495;
			
			// aapt resource value: 0x7f0f07e8
			public const int feedback_layout = 2131691496;
			
			// aapt resource value: 0x7f0f07e9
			public const int fineAdress = 2131691497;
			
			// aapt resource value: 0x7f0f07ea
			public const int fingerprint_button = 2131691498;
			
			// aapt resource value: 0x7f0f07eb
			public const int fizDocAttDocLinkInfo = 2131691499;
			
			// aapt resource value: 0x7f0f07ec
			public const int fizDocAttDocLinkTitle = 2131691500;
			
			// aapt resource value: 0x7f0f07ed
			public const int fmrItemIcon = 2131691501;
			
			// aapt resource value: 0x7f0f07ee
			public const int footer_view = 2131691502;
			
			// aapt resource value: 0x7f0f07ef
			public const int forgot_password_button = 2131691503;
			
			// aapt resource value: 0x7f0f07f0
			public const int fragmentToolbar = 2131691504;
			
			// aapt resource value: 0x7f0f07f1
			public const int fragment_bill_charge_container = 2131691505;
			
			// aapt resource value: 0x7f0f07f2
			public const int fragment_debt_empty_verification_debts = 2131691506;
			
			// aapt resource value: 0x7f0f07f3
			public const int fragment_fingerprint_cancel = 2131691507;
			
			// aapt resource value: 0x7f0f07f4
			public const int fragment_fingerprint_icon = 2131691508;
			
			// aapt resource value: 0x7f0f07f5
			public const int fragment_fingerprint_layout = 2131691509;
			
			// aapt resource value: 0x7f0f07f6
			public const int fragment_fingerprint_no = 2131691510;
			
			// aapt resource value: 0x7f0f07f7
			public const int fragment_fingerprint_status = 2131691511;
			
			// aapt resource value: 0x7f0f07f8
			public const int fragment_fingerprint_yes = 2131691512;
			
			// aapt resource value: 0x7f0f07f9
			public const int fskNsiSignFileDocumentsSignCheckLink = 2131691513;
			
			// aapt resource value: 0x7f0f07fa
			public const int fskNsiVersionStarRefreshLink = 2131691514;
			
			// aapt resource value: 0x7f0f07fb
			public const int geps_details_webview = 2131691515;
			
			// aapt resource value: 0x7f0f07fc
			public const int gps_print_dialog_webview = 2131691516;
			
			// aapt resource value: 0x7f0f07fd
			public const int group_crit_back_gr = 2131691517;
			
			// aapt resource value: 0x7f0f07fe
			public const int group_crit_icon = 2131691518;
			
			// aapt resource value: 0x7f0f07ff
			public const int group_crit_text = 2131691519;
			
			// aapt resource value: 0x7f0f0800
			public const int guestWarningWrappper = 2131691520;
			
			// aapt resource value: 0x7f0f0801
			public const int headerConstraintLayout = 2131691521;
			
			// aapt resource value: 0x7f0f0802
			public const int header_action_speech = 2131691522;
			
			// aapt resource value: 0x7f0f0803
			public const int header_burger_container = 2131691523;
			
			// aapt resource value: 0x7f0f0804
			public const int header_subtitle = 2131691524;
			
			// aapt resource value: 0x7f0f0805
			public const int help_layout = 2131691525;
			
			// aapt resource value: 0x7f0f0806
			public const int hierarchy_fragment = 2131691526;
			
			// aapt resource value: 0x7f0f0807
			public const int how_to_get_service_arrow = 2131691527;
			
			// aapt resource value: 0x7f0f0808
			public const int how_to_get_service_slider_layout = 2131691528;
			
			// aapt resource value: 0x7f0f0809
			public const int how_to_get_service_switcher = 2131691529;
			
			// aapt resource value: 0x7f0f080a
			public const int hyperlinkButtton = 2131691530;
			
			// aapt resource value: 0x7f0f080b
			public const int ibtn_banner_close = 2131691531;
			
			// aapt resource value: 0x7f0f080c
			public const int ico = 2131691532;
			
			// aapt resource value: 0x7f0f080d
			public const int idIndicator_1 = 2131691533;
			
			// aapt resource value: 0x7f0f080e
			public const int imageStatus = 2131691534;
			
			// aapt resource value: 0x7f0f080f
			public const int imageViewErrorImage = 2131691535;
			
			// aapt resource value: 0x7f0f0810
			public const int image_button = 2131691536;
			
			// aapt resource value: 0x7f0f0811
			public const int image_view_banner = 2131691537;
			
			// aapt resource value: 0x7f0f0812
			public const int imgLeft = 2131691538;
			
			// aapt resource value: 0x7f0f0813
			public const int imgOpen = 2131691539;
			
			// aapt resource value: 0x7f0f0814
			public const int imgRight = 2131691540;
			
			// aapt resource value: 0x7f0f0815
			public const int img_sel = 2131691541;
			
			// aapt resource value: 0x7f0f0816
			public const int img_text_layout = 2131691542;
			
			// aapt resource value: 0x7f0f0817
			public const int impossible_to_pay = 2131691543;
			
			// aapt resource value: 0x7f0f0818
			public const int indicator = 2131691544;
			
			// aapt resource value: 0x7f0f0819
			public const int infoText = 2131691545;
			
			// aapt resource value: 0x7f0f081a
			public const int info_desc = 2131691546;
			
			// aapt resource value: 0x7f0f081b
			public const int info_snils = 2131691547;
			
			// aapt resource value: 0x7f0f081c
			public const int inn_edit = 2131691548;
			
			// aapt resource value: 0x7f0f081d
			public const int inn_error = 2131691549;
			
			// aapt resource value: 0x7f0f081e
			public const int input_inn = 2131691550;
			
			// aapt resource value: 0x7f0f081f
			public const int input_layout_question = 2131691551;
			
			// aapt resource value: 0x7f0f0820
			public const int input_ogrnip = 2131691552;
			
			// aapt resource value: 0x7f0f0821
			public const int isNewStatus = 2131691553;
			
			// aapt resource value: 0x7f0f0822
			public const int is_selected = 2131691554;
			
			// aapt resource value: 0x7f0f0823
			public const int issueDateValue = 2131691555;
			
			// aapt resource value: 0x7f0f0824
			public const int itemDecsription = 2131691556;
			
			// aapt resource value: 0x7f0f0825
			public const int itemDescriptionView = 2131691557;
			
			// aapt resource value: 0x7f0f0826
			public const int itemIcon = 2131691558;
			
			// aapt resource value: 0x7f0f0827
			public const int itemIconView = 2131691559;
			
			// aapt resource value: 0x7f0f0828
			public const int itemImage = 2131691560;
			
			// aapt resource value: 0x7f0f0829
			public const int itemProfileEmployeePoaRowOrg = 2131691561;
			
			// aapt resource value: 0x7f0f082a
			public const int itemProfileEmployeePoaRowStatus = 2131691562;
			
			// aapt resource value: 0x7f0f082b
			public const int itemProfileEmployeePoaRowTitle = 2131691563;
			
			// aapt resource value: 0x7f0f082c
			public const int itemProfileEmployeePoaRowValidityPeriod = 2131691564;
			
			// aapt resource value: 0x7f0f082d
			public const int itemText = 2131691565;
			
			// aapt resource value: 0x7f0f082e
			public const int itemTitle = 2131691566;
			
			// aapt resource value: 0x7f0f082f
			public const int itemTitleView = 2131691567;
			
			// aapt resource value: 0x7f0f0830
			public const int itemValue = 2131691568;
			
			// aapt resource value: 0x7f0f0831
			public const int item_amount = 2131691569;
			
			// aapt resource value: 0x7f0f0832
			public const int item_banner_notification = 2131691570;
			
			// aapt resource value: 0x7f0f0833
			public const int item_banner_notification_body = 2131691571;
			
			// aapt resource value: 0x7f0f0834
			public const int item_banner_notification_title = 2131691572;
			
			// aapt resource value: 0x7f0f0835
			public const int item_banner_notification_triangle = 2131691573;
			
			// aapt resource value: 0x7f0f0836
			public const int item_delete = 2131691574;
			
			// aapt resource value: 0x7f0f0837
			public const int item_department_root = 2131691575;
			
			// aapt resource value: 0x7f0f0838
			public const int item_feed_date = 2131691576;
			
			// aapt resource value: 0x7f0f0839
			public const int item_feed_red_flag = 2131691577;
			
			// aapt resource value: 0x7f0f083a
			public const int item_feed_status_image = 2131691578;
			
			// aapt resource value: 0x7f0f083b
			public const int item_feed_subTitle = 2131691579;
			
			// aapt resource value: 0x7f0f083c
			public const int item_feed_swipedview_layout = 2131691580;
			
			// aapt resource value: 0x7f0f083d
			public const int item_feed_title = 2131691581;
			
			// aapt resource value: 0x7f0f083e
			public const int ivBurger = 2131691582;
			
			// aapt resource value: 0x7f0f083f
			public const int ivHelpIco = 2131691583;
			
			// aapt resource value: 0x7f0f0840
			public const int ivPaymentIco = 2131691584;
			
			// aapt resource value: 0x7f0f0841
			public const int iv_banner_icon = 2131691585;
			
			// aapt resource value: 0x7f0f0842
			public const int iv_knditem_status_marker = 2131691586;
			
			// aapt resource value: 0x7f0f0843
			public const int iv_user_photo_pincode = 2131691587;
			
			// aapt resource value: 0x7f0f0844
			public const int keyboardInput_editField = 2131691588;
			
			// aapt resource value: 0x7f0f0845
			public const int keyboard_text = 2131691589;
			
			// aapt resource value: 0x7f0f0846
			public const int keyboard_warning_text = 2131691590;
			
			// aapt resource value: 0x7f0f0847
			public const int knd_item_detail_empty_layer = 2131691591;
			
			// aapt resource value: 0x7f0f0848
			public const int knd_item_detail_empty_text = 2131691592;
			
			// aapt resource value: 0x7f0f0849
			public const int knd_sanctioned_validation_erpid_edt = 2131691593;
			
			// aapt resource value: 0x7f0f084a
			public const int knd_sanctioned_validation_qr_tv = 2131691594;
			
			// aapt resource value: 0x7f0f084b
			public const int knd_tabs = 2131691595;
			
			// aapt resource value: 0x7f0f084c
			public const int knd_toolbar = 2131691596;
			
			// aapt resource value: 0x7f0f084d
			public const int knd_view_pager = 2131691597;
			
			// aapt resource value: 0x7f0f084e
			public const int kndlinkedview_number_tv = 2131691598;
			
			// aapt resource value: 0x7f0f084f
			public const int kndlinkedview_type_tv = 2131691599;
			
			// aapt resource value: 0x7f0f0850
			public const int knoEmptyLayout = 2131691600;
			
			// aapt resource value: 0x7f0f0851
			public const int knoListAgencyList = 2131691601;
			
			// aapt resource value: 0x7f0f0852
			public const int kno_admin_cases = 2131691602;
			
			// aapt resource value: 0x7f0f0853
			public const int kno_letter_btn = 2131691603;
			
			// aapt resource value: 0x7f0f0854
			public const int law_acts_arrow = 2131691604;
			
			// aapt resource value: 0x7f0f0855
			public const int law_acts_slider_layout = 2131691605;
			
			// aapt resource value: 0x7f0f0856
			public const int law_acts_switcher = 2131691606;
			
			// aapt resource value: 0x7f0f0857
			public const int layout_container_root = 2131691607;
			
			// aapt resource value: 0x7f0f0858
			public const int layout_knd_linked_inspection = 2131691608;
			
			// aapt resource value: 0x7f0f0859
			public const int lib_detail_page_list_view = 2131691609;
			
			// aapt resource value: 0x7f0f085a
			public const int life_situation_item_click_area = 2131691610;
			
			// aapt resource value: 0x7f0f085b
			public const int life_situation_item_descr = 2131691611;
			
			// aapt resource value: 0x7f0f085c
			public const int life_situation_item_grp_divider = 2131691612;
			
			// aapt resource value: 0x7f0f085d
			public const int life_situation_item_grp_title = 2131691613;
			
			// aapt resource value: 0x7f0f085e
			public const int life_situation_item_icon = 2131691614;
			
			// aapt resource value: 0x7f0f085f
			public const int life_situation_item_title = 2131691615;
			
			// aapt resource value: 0x7f0f0860
			public const int linearLayoutPincodePopupCancel = 2131691616;
			
			// aapt resource value: 0x7f0f0861
			public const int linear_layout_language_switch = 2131691617;
			
			// aapt resource value: 0x7f0f0862
			public const int linear_layout_mail_settings_collapsed_banner = 2131691618;
			
			// aapt resource value: 0x7f0f0863
			public const int linear_layout_online_description_block = 2131691619;
			
			// aapt resource value: 0x7f0f0864
			public const int linear_layout_question_stars = 2131691620;
			
			// aapt resource value: 0x7f0f0865
			public const int linnerLayoutErrorMessage = 2131691621;
			
			// aapt resource value: 0x7f0f0866
			public const int list_search_results = 2131691622;
			
			// aapt resource value: 0x7f0f0867
			public const int list_view = 2131691623;
			
			// aapt resource value: 0x7f0f0868
			public const int listview = 2131691624;
			
			// aapt resource value: 0x7f0f0869
			public const int ll_warning_container = 2131691625;
			
			// aapt resource value: 0x7f0f086a
			public const int login_button = 2131691626;
			
			// aapt resource value: 0x7f0f086b
			public const int login_title = 2131691627;
			
			// aapt resource value: 0x7f0f086c
			public const int mailResultTitle = 2131691628;
			
			// aapt resource value: 0x7f0f086d
			public const int mail_settings_recycle_view = 2131691629;
			
			// aapt resource value: 0x7f0f086e
			public const int mainContent = 2131691630;
			
			// aapt resource value: 0x7f0f086f
			public const int mainView = 2131691631;
			
			// aapt resource value: 0x7f0f0870
			public const int main_content_frame = 2131691632;
			
			// aapt resource value: 0x7f0f0871
			public const int many_children_dialog_next_button = 2131691633;
			
			// aapt resource value: 0x7f0f0872
			public const int map = 2131691634;
			
			// aapt resource value: 0x7f0f0873
			public const int map_button = 2131691635;
			
			// aapt resource value: 0x7f0f0874
			public const int mapaddress = 2131691636;
			
			// aapt resource value: 0x7f0f0875
			public const int maplink = 2131691637;
			
			// aapt resource value: 0x7f0f0876
			public const int menuItemHeader_avatarImageView = 2131691638;
			
			// aapt resource value: 0x7f0f0877
			public const int menuItemHeader_firstName = 2131691639;
			
			// aapt resource value: 0x7f0f0878
			public const int menuItemHeader_lastName = 2131691640;
			
			// aapt resource value: 0x7f0f0879
			public const int menuItemHeader_organisationName = 2131691641;
			
			// aapt resource value: 0x7f0f087a
			public const int menuItemRegular_badgeLayout = 2131691642;
			
			// aapt resource value: 0x7f0f087b
			public const int menuItemRegular_badgeText = 2131691643;
			
			// aapt resource value: 0x7f0f087c
			public const int menuItemRegular_divider = 2131691644;
			
			// aapt resource value: 0x7f0f087d
			public const int menuItemRegular_menuIcon = 2131691645;
			
			// aapt resource value: 0x7f0f087e
			public const int menuItemRegular_menuItemLayout = 2131691646;
			
			// aapt resource value: 0x7f0f087f
			public const int menuItemRegular_sectionText = 2131691647;
			
			// aapt resource value: 0x7f0f0880
			public const int menuSetting = 2131691648;
			
			// aapt resource value: 0x7f0f0881
			public const int menu_badge = 2131691649;
			
			// aapt resource value: 0x7f0f0882
			public const int menu_feedback = 2131691650;
			
			// aapt resource value: 0x7f0f0883
			public const int menu_headset = 2131691651;
			
			// aapt resource value: 0x7f0f0884
			public const int menu_item_text = 2131691652;
			
			// aapt resource value: 0x7f0f0885
			public const int menu_save = 2131691653;
			
			// aapt resource value: 0x7f0f0886
			public const int menu_search_employees = 2131691654;
			
			// aapt resource value: 0x7f0f0887
			public const int message_add_view = 2131691655;
			
			// aapt resource value: 0x7f0f0888
			public const int message_text = 2131691656;
			
			// aapt resource value: 0x7f0f0889
			public const int messages_layout = 2131691657;
			
			// aapt resource value: 0x7f0f088a
			public const int no = 2131691658;
			
			// aapt resource value: 0x7f0f088b
			public const int normalizationConfirmInfoText = 2131691659;
			
			// aapt resource value: 0x7f0f088c
			public const int notifications_badge_text = 2131691660;
			
			// aapt resource value: 0x7f0f088d
			public const int ogrnip_error = 2131691661;
			
			// aapt resource value: 0x7f0f088e
			public const int oktmo = 2131691662;
			
			// aapt resource value: 0x7f0f088f
			public const int oktmo_layout = 2131691663;
			
			// aapt resource value: 0x7f0f0890
			public const int old_cost = 2131691664;
			
			// aapt resource value: 0x7f0f0891
			public const int old_summ = 2131691665;
			
			// aapt resource value: 0x7f0f0892
			public const int order_interactions_sign_docs_recyclerview = 2131691666;
			
			// aapt resource value: 0x7f0f0893
			public const int orgEmployeeSnilsEt = 2131691667;
			
			// aapt resource value: 0x7f0f0894
			public const int organization_arrow = 2131691668;
			
			// aapt resource value: 0x7f0f0895
			public const int organization_slider_layout = 2131691669;
			
			// aapt resource value: 0x7f0f0896
			public const int organization_switcher = 2131691670;
			
			// aapt resource value: 0x7f0f0897
			public const int orgs_link_container = 2131691671;
			
			// aapt resource value: 0x7f0f0898
			public const int pageIndicatorUsageTutorial = 2131691672;
			
			// aapt resource value: 0x7f0f0899
			public const int page_title = 2131691673;
			
			// aapt resource value: 0x7f0f089a
			public const int pager = 2131691674;
			
			// aapt resource value: 0x7f0f089b
			public const int paidOrderPaymentContainer = 2131691675;
			
			// aapt resource value: 0x7f0f089c
			public const int pasport_issue_date = 2131691676;
			
			// aapt resource value: 0x7f0f089d
			public const int payButtonTextView = 2131691677;
			
			// aapt resource value: 0x7f0f089e
			public const int pay_text = 2131691678;
			
			// aapt resource value: 0x7f0f089f
			public const int paymentDetailsRecyclerView = 2131691679;
			
			// aapt resource value: 0x7f0f08a0
			public const int payment_arrow = 2131691680;
			
			// aapt resource value: 0x7f0f08a1
			public const int payment_bill_notification_formatted_text = 2131691681;
			
			// aapt resource value: 0x7f0f08a2
			public const int payment_bill_sale_information_image = 2131691682;
			
			// aapt resource value: 0x7f0f08a3
			public const int payment_debt_info_layout = 2131691683;
			
			// aapt resource value: 0x7f0f08a4
			public const int payment_details_debt_info = 2131691684;
			
			// aapt resource value: 0x7f0f08a5
			public const int payment_details_expand_debt_info = 2131691685;
			
			// aapt resource value: 0x7f0f08a6
			public const int payment_details_expand_fine_info = 2131691686;
			
			// aapt resource value: 0x7f0f08a7
			public const int payment_details_expand_main_info = 2131691687;
			
			// aapt resource value: 0x7f0f08a8
			public const int payment_details_fines_info = 2131691688;
			
			// aapt resource value: 0x7f0f08a9
			public const int payment_details_main_info = 2131691689;
			
			// aapt resource value: 0x7f0f08aa
			public const int payment_details_phone = 2131691690;
			
			// aapt resource value: 0x7f0f08ab
			public const int payment_fee_view = 2131691691;
			
			// aapt resource value: 0x7f0f08ac
			public const int payment_fines_info_layout = 2131691692;
			
			// aapt resource value: 0x7f0f08ad
			public const int payment_hyper_link_button = 2131691693;
			
			// aapt resource value: 0x7f0f08ae
			public const int payment_main_info_layout = 2131691694;
			
			// aapt resource value: 0x7f0f08af
			public const int payment_root_view = 2131691695;
			
			// aapt resource value: 0x7f0f08b0
			public const int payments_arrow = 2131691696;
			
			// aapt resource value: 0x7f0f08b1
			public const int payments_slider_layout = 2131691697;
			
			// aapt resource value: 0x7f0f08b2
			public const int payments_switcher = 2131691698;
			
			// aapt resource value: 0x7f0f08b3
			public const int pf_po = 2131691699;
			
			// aapt resource value: 0x7f0f08b4
			public const int phone_layout = 2131691700;
			
			// aapt resource value: 0x7f0f08b5
			public const int pin_text_1 = 2131691701;
			
			// aapt resource value: 0x7f0f08b6
			public const int pin_text_2 = 2131691702;
			
			// aapt resource value: 0x7f0f08b7
			public const int pointMapContainer = 2131691703;
			
			// aapt resource value: 0x7f0f08b8
			public const int points = 2131691704;
			
			// aapt resource value: 0x7f0f08b9
			public const int popup_textview = 2131691705;
			
			// aapt resource value: 0x7f0f08ba
			public const int position = 2131691706;
			
			// aapt resource value: 0x7f0f08bb
			public const int previous_page_btn = 2131691707;
			
			// aapt resource value: 0x7f0f08bc
			public const int print_receipt = 2131691708;
			
			// aapt resource value: 0x7f0f08bd
			public const int procedure_title_arrow = 2131691709;
			
			// aapt resource value: 0x7f0f08be
			public const int procedure_title_slider_layout = 2131691710;
			
			// aapt resource value: 0x7f0f08bf
			public const int procedure_title_switcher = 2131691711;
			
			// aapt resource value: 0x7f0f08c0
			public const int profileBirthday = 2131691712;
			
			// aapt resource value: 0x7f0f08c1
			public const int profileEmail = 2131691713;
			
			// aapt resource value: 0x7f0f08c2
			public const int profileEmployeeEditContactEtCorporate = 2131691714;
			
			// aapt resource value: 0x7f0f08c3
			public const int profileEmployeeEditPhoneEtCorporate = 2131691715;
			
			// aapt resource value: 0x7f0f08c4
			public const int profileEmployeeEditPostEt = 2131691716;
			
			// aapt resource value: 0x7f0f08c5
			public const int profileEmployeeEditPowerOfAttorneyLayout = 2131691717;
			
			// aapt resource value: 0x7f0f08c6
			public const int profileEmployeeListBottomButton = 2131691718;
			
			// aapt resource value: 0x7f0f08c7
			public const int profileEmployeeListEmpty = 2131691719;
			
			// aapt resource value: 0x7f0f08c8
			public const int profileEmployeeListItems = 2131691720;
			
			// aapt resource value: 0x7f0f08c9
			public const int profileFirstName = 2131691721;
			
			// aapt resource value: 0x7f0f08ca
			public const int profileGender = 2131691722;
			
			// aapt resource value: 0x7f0f08cb
			public const int profileHomePhone = 2131691723;
			
			// aapt resource value: 0x7f0f08cc
			public const int profileLastName = 2131691724;
			
			// aapt resource value: 0x7f0f08cd
			public const int profileMiddleName = 2131691725;
			
			// aapt resource value: 0x7f0f08ce
			public const int profileMobile = 2131691726;
			
			// aapt resource value: 0x7f0f08cf
			public const int profileSitizenship = 2131691727;
			
			// aapt resource value: 0x7f0f08d0
			public const int profile_birthplace = 2131691728;
			
			// aapt resource value: 0x7f0f08d1
			public const int profile_department_code_text_view = 2131691729;
			
			// aapt resource value: 0x7f0f08d2
			public const int profile_gender = 2131691730;
			
			// aapt resource value: 0x7f0f08d3
			public const int profile_id_document_number = 2131691731;
			
			// aapt resource value: 0x7f0f08d4
			public const int profile_information_banner = 2131691732;
			
			// aapt resource value: 0x7f0f08d5
			public const int profile_information_banner_header = 2131691733;
			
			// aapt resource value: 0x7f0f08d6
			public const int profile_information_banner_icon = 2131691734;
			
			// aapt resource value: 0x7f0f08d7
			public const int profile_information_banner_template = 2131691735;
			
			// aapt resource value: 0x7f0f08d8
			public const int profile_information_banner_text = 2131691736;
			
			// aapt resource value: 0x7f0f08d9
			public const int profile_inn_tip_button = 2131691737;
			
			// aapt resource value: 0x7f0f08da
			public const int profile_inn_tip_image = 2131691738;
			
			// aapt resource value: 0x7f0f08db
			public const int profile_inn_tip_image_layout = 2131691739;
			
			// aapt resource value: 0x7f0f08dc
			public const int profile_issue_by = 2131691740;
			
			// aapt resource value: 0x7f0f08dd
			public const int profile_lastname = 2131691741;
			
			// aapt resource value: 0x7f0f08de
			public const int profile_logout_button = 2131691742;
			
			// aapt resource value: 0x7f0f08df
			public const int profile_middlename = 2131691743;
			
			// aapt resource value: 0x7f0f08e0
			public const int profile_name = 2131691744;
			
			// aapt resource value: 0x7f0f08e1
			public const int profile_personaldata_avatar = 2131691745;
			
			// aapt resource value: 0x7f0f08e2
			public const int profile_toolbar = 2131691746;
			
			// aapt resource value: 0x7f0f08e3
			public const int pt_po = 2131691747;
			
			// aapt resource value: 0x7f0f08e4
			public const int question_stars_recyclerview = 2131691748;
			
			// aapt resource value: 0x7f0f08e5
			public const int radio_button_list_dialog_items = 2131691749;
			
			// aapt resource value: 0x7f0f08e6
			public const int radio_button_list_dialog_save_button = 2131691750;
			
			// aapt resource value: 0x7f0f08e7
			public const int radio_button_list_dialog_title = 2131691751;
			
			// aapt resource value: 0x7f0f08e8
			public const int rate_dialog_buttons = 2131691752;
			
			// aapt resource value: 0x7f0f08e9
			public const int rate_dialog_image_view = 2131691753;
			
			// aapt resource value: 0x7f0f08ea
			public const int rate_option_title = 2131691754;
			
			// aapt resource value: 0x7f0f08eb
			public const int reason_arrow = 2131691755;
			
			// aapt resource value: 0x7f0f08ec
			public const int reason_slider_layout = 2131691756;
			
			// aapt resource value: 0x7f0f08ed
			public const int reason_switcher = 2131691757;
			
			// aapt resource value: 0x7f0f08ee
			public const int recyclerView = 2131691758;
			
			// aapt resource value: 0x7f0f08ef
			public const int recyclerView_main = 2131691759;
			
			// aapt resource value: 0x7f0f08f0
			public const int recycler_debts = 2131691760;
			
			// aapt resource value: 0x7f0f08f1
			public const int recycler_view = 2131691761;
			
			// aapt resource value: 0x7f0f08f2
			public const int recyclerview = 2131691762;
			
			// aapt resource value: 0x7f0f08f3
			public const int region_tip = 2131691763;
			
			// aapt resource value: 0x7f0f08f4
			public const int registration_button = 2131691764;
			
			// aapt resource value: 0x7f0f08f5
			public const int registration_layout = 2131691765;
			
			// aapt resource value: 0x7f0f08f6
			public const int registrationcomplete_ok_button = 2131691766;
			
			// aapt resource value: 0x7f0f08f7
			public const int repeat_btn = 2131691767;
			
			// aapt resource value: 0x7f0f08f8
			public const int repeat_payment = 2131691768;
			
			// aapt resource value: 0x7f0f08f9
			public const int requisites_inn_descr = 2131691769;
			
			// aapt resource value: 0x7f0f08fa
			public const int requisites_inn_img_question = 2131691770;
			
			// aapt resource value: 0x7f0f08fb
			public const int requisites_snils_img_question = 2131691771;
			
			// aapt resource value: 0x7f0f08fc
			public const int resetButton = 2131691772;
			
			// aapt resource value: 0x7f0f08fd
			public const int result_arrow = 2131691773;
			
			// aapt resource value: 0x7f0f08fe
			public const int result_slider_layout = 2131691774;
			
			// aapt resource value: 0x7f0f08ff
			public const int result_switcher = 2131691775;
			
			// aapt resource value: 0x7f0f0900
			public const int retryButton = 2131691776;
			
			// aapt resource value: 0x7f0f0901
			public const int root_toolbar = 2131691777;
			
			// aapt resource value: 0x7f0f0902
			public const int routeMap = 2131691778;
			
			// aapt resource value: 0x7f0f0903
			public const int routeSpinnerItemTextView = 2131691779;
			
			// aapt resource value: 0x7f0f0904
			public const int routeTimeDistance = 2131691780;
			
			// aapt resource value: 0x7f0f0905
			public const int rv_list_items = 2131691781;
			
			// aapt resource value: 0x7f0f0906
			public const int sale_info_holder = 2131691782;
			
			// aapt resource value: 0x7f0f0907
			public const int sale_info_view = 2131691783;
			
			// aapt resource value: 0x7f0f0908
			public const int sales_date = 2131691784;
			
			// aapt resource value: 0x7f0f0909
			public const int saveMenuItem = 2131691785;
			
			// aapt resource value: 0x7f0f090a
			public const int saveMenuText = 2131691786;
			
			// aapt resource value: 0x7f0f090b
			public const int save_menu_item = 2131691787;
			
			// aapt resource value: 0x7f0f090c
			public const int schedule_title = 2131691788;
			
			// aapt resource value: 0x7f0f090d
			public const int scrollViewRoot = 2131691789;
			
			// aapt resource value: 0x7f0f090e
			public const int scrollview_categories = 2131691790;
			
			// aapt resource value: 0x7f0f090f
			public const int scrollview_departments = 2131691791;
			
			// aapt resource value: 0x7f0f0910
			public const int scrollview_situations = 2131691792;
			
			// aapt resource value: 0x7f0f0911
			public const int search = 2131691793;
			
			// aapt resource value: 0x7f0f0912
			public const int searchClearContainer = 2131691794;
			
			// aapt resource value: 0x7f0f0913
			public const int search_regions_enter_regions = 2131691795;
			
			// aapt resource value: 0x7f0f0914
			public const int search_regions_progress = 2131691796;
			
			// aapt resource value: 0x7f0f0915
			public const int second_text_hint = 2131691797;
			
			// aapt resource value: 0x7f0f0916
			public const int sendMessageButton = 2131691798;
			
			// aapt resource value: 0x7f0f0917
			public const int separator123 = 2131691799;
			
			// aapt resource value: 0x7f0f0918
			public const int separatorView = 2131691800;
			
			// aapt resource value: 0x7f0f0919
			public const int serviceCenterAddressTextView = 2131691801;
			
			// aapt resource value: 0x7f0f091a
			public const int serviceCenterDistanceTextView = 2131691802;
			
			// aapt resource value: 0x7f0f091b
			public const int serviceCenterNameTextView = 2131691803;
			
			// aapt resource value: 0x7f0f091c
			public const int serviceCenterTimeTextView = 2131691804;
			
			// aapt resource value: 0x7f0f091d
			public const int service_img = 2131691805;
			
			// aapt resource value: 0x7f0f091e
			public const int services_list = 2131691806;
			
			// aapt resource value: 0x7f0f091f
			public const int showLinkTipTextView = 2131691807;
			
			// aapt resource value: 0x7f0f0920
			public const int showLinkTipTextView2 = 2131691808;
			
			// aapt resource value: 0x7f0f0921
			public const int show_feedback = 2131691809;
			
			// aapt resource value: 0x7f0f0922
			public const int situations_recycler_view = 2131691810;
			
			// aapt resource value: 0x7f0f0923
			public const int situations_search_no_result_layout = 2131691811;
			
			// aapt resource value: 0x7f0f0924
			public const int smartServicesItemImageView = 2131691812;
			
			// aapt resource value: 0x7f0f0925
			public const int snackbarCoordinatorLayout = 2131691813;
			
			// aapt resource value: 0x7f0f0926
			public const int snils_edit = 2131691814;
			
			// aapt resource value: 0x7f0f0927
			public const int spinner_debts_type = 2131691815;
			
			// aapt resource value: 0x7f0f0928
			public const int star_image_view = 2131691816;
			
			// aapt resource value: 0x7f0f0929
			public const int stars_recycler = 2131691817;
			
			// aapt resource value: 0x7f0f092a
			public const int stateDateTextView = 2131691818;
			
			// aapt resource value: 0x7f0f092b
			public const int statusEditText = 2131691819;
			
			// aapt resource value: 0x7f0f092c
			public const int statusInputLayout = 2131691820;
			
			// aapt resource value: 0x7f0f092d
			public const int statusMarker = 2131691821;
			
			// aapt resource value: 0x7f0f092e
			public const int status_view = 2131691822;
			
			// aapt resource value: 0x7f0f092f
			public const int street_search_suggestions_recycler = 2131691823;
			
			// aapt resource value: 0x7f0f0930
			public const int subTitle = 2131691824;
			
			// aapt resource value: 0x7f0f0931
			public const int subtitle1_tv = 2131691825;
			
			// aapt resource value: 0x7f0f0932
			public const int subtitle_tv = 2131691826;
			
			// aapt resource value: 0x7f0f0933
			public const int supportBarMessageTitleTextLayout = 2131691827;
			
			// aapt resource value: 0x7f0f0934
			public const int supportSubjectText = 2131691828;
			
			// aapt resource value: 0x7f0f0935
			public const int support_message = 2131691829;
			
			// aapt resource value: 0x7f0f0936
			public const int support_message_attachements_container = 2131691830;
			
			// aapt resource value: 0x7f0f0937
			public const int support_message_attachments_delete_bage = 2131691831;
			
			// aapt resource value: 0x7f0f0938
			public const int support_message_attachments_image = 2131691832;
			
			// aapt resource value: 0x7f0f0939
			public const int support_message_attachments_thumb = 2131691833;
			
			// aapt resource value: 0x7f0f093a
			public const int support_message_attachments_update_progress = 2131691834;
			
			// aapt resource value: 0x7f0f093b
			public const int support_message_date = 2131691835;
			
			// aapt resource value: 0x7f0f093c
			public const int support_messsage_done_icon = 2131691836;
			
			// aapt resource value: 0x7f0f0b90
			public const int survey_rating = 2131692432;
			
			// aapt resource value: 0x7f0f093d
			public const int swipeRefreshLayout = 2131691837;
			
			// aapt resource value: 0x7f0f093e
			public const int switch_online_delivery = 2131691838;
			
			// aapt resource value: 0x7f0f093f
			public const int switcher = 2131691839;
			
			// aapt resource value: 0x7f0f0940
			public const int swithRegion = 2131691840;
			
			// aapt resource value: 0x7f0f0941
			public const int tabHost = 2131691841;
			
			// aapt resource value: 0x7f0f0942
			public const int tabServices_toolbar = 2131691842;
			
			// aapt resource value: 0x7f0f0943
			public const int tab_fixed_0 = 2131691843;
			
			// aapt resource value: 0x7f0f0944
			public const int tab_fixed_1 = 2131691844;
			
			// aapt resource value: 0x7f0f0945
			public const int tabhost = 2131691845;
			
			// aapt resource value: 0x7f0f0946
			public const int tabs = 2131691846;
			
			// aapt resource value: 0x7f0f0947
			public const int tabs_layout = 2131691847;
			
			// aapt resource value: 0x7f0f0948
			public const int task_order_arrow = 2131691848;
			
			// aapt resource value: 0x7f0f0949
			public const int task_order_slider_layout = 2131691849;
			
			// aapt resource value: 0x7f0f094a
			public const int task_order_switcher = 2131691850;
			
			// aapt resource value: 0x7f0f094b
			public const int tb_title = 2131691851;
			
			// aapt resource value: 0x7f0f094c
			public const int text1 = 2131691852;
			
			// aapt resource value: 0x7f0f094d
			public const int textCategoryKey = 2131691853;
			
			// aapt resource value: 0x7f0f094e
			public const int textCategoryValue = 2131691854;
			
			// aapt resource value: 0x7f0f094f
			public const int textKey = 2131691855;
			
			// aapt resource value: 0x7f0f0950
			public const int textKnoLink = 2131691856;
			
			// aapt resource value: 0x7f0f0951
			public const int textMapErrorSettings = 2131691857;
			
			// aapt resource value: 0x7f0f0952
			public const int textRisk = 2131691858;
			
			// aapt resource value: 0x7f0f0953
			public const int textStatusDescription = 2131691859;
			
			// aapt resource value: 0x7f0f0954
			public const int textStatusTitle = 2131691860;
			
			// aapt resource value: 0x7f0f0955
			public const int textValue = 2131691861;
			
			// aapt resource value: 0x7f0f0956
			public const int textView = 2131691862;
			
			// aapt resource value: 0x7f0f0957
			public const int textViewErrorMessage = 2131691863;
			
			// aapt resource value: 0x7f0f0958
			public const int textViewErrorMessageTitle = 2131691864;
			
			// aapt resource value: 0x7f0f0959
			public const int textViewHide = 2131691865;
			
			// aapt resource value: 0x7f0f095a
			public const int text_view_banner_letter = 2131691866;
			
			// aapt resource value: 0x7f0f095b
			public const int text_view_collapsed_banner_text = 2131691867;
			
			// aapt resource value: 0x7f0f095c
			public const int text_view_date = 2131691868;
			
			// aapt resource value: 0x7f0f095d
			public const int text_view_department = 2131691869;
			
			// aapt resource value: 0x7f0f095e
			public const int text_view_mail_address = 2131691870;
			
			// aapt resource value: 0x7f0f095f
			public const int text_view_online_delivery_annotation = 2131691871;
			
			// aapt resource value: 0x7f0f0960
			public const int text_view_online_delivery_description = 2131691872;
			
			// aapt resource value: 0x7f0f0961
			public const int text_view_pass = 2131691873;
			
			// aapt resource value: 0x7f0f0962
			public const int text_view_passport = 2131691874;
			
			// aapt resource value: 0x7f0f0963
			public const int text_view_question = 2131691875;
			
			// aapt resource value: 0x7f0f0964
			public const int text_view_question_number = 2131691876;
			
			// aapt resource value: 0x7f0f0965
			public const int text_view_target = 2131691877;
			
			// aapt resource value: 0x7f0f0966
			public const int thirdPartyOrderRejectionDesc = 2131691878;
			
			// aapt resource value: 0x7f0f0967
			public const int timeZoneList = 2131691879;
			
			// aapt resource value: 0x7f0f0968
			public const int time_limits_arrow = 2131691880;
			
			// aapt resource value: 0x7f0f0969
			public const int time_limits_slider_layout = 2131691881;
			
			// aapt resource value: 0x7f0f096a
			public const int time_limits_switcher = 2131691882;
			
			// aapt resource value: 0x7f0f096b
			public const int tip_image = 2131691883;
			
			// aapt resource value: 0x7f0f096c
			public const int titleAsLogo = 2131691884;
			
			// aapt resource value: 0x7f0f096d
			public const int titleValueRelativeLayout = 2131691885;
			
			// aapt resource value: 0x7f0f096e
			public const int title_layout = 2131691886;
			
			// aapt resource value: 0x7f0f096f
			public const int toOrderServiceCenterButton = 2131691887;
			
			// aapt resource value: 0x7f0f0970
			public const int toolbarBackArrow = 2131691888;
			
			// aapt resource value: 0x7f0f0971
			public const int toolbarBackBtn = 2131691889;
			
			// aapt resource value: 0x7f0f0972
			public const int toolbarOrgEmployee = 2131691890;
			
			// aapt resource value: 0x7f0f0973
			public const int toolbarTitle = 2131691891;
			
			// aapt resource value: 0x7f0f0974
			public const int transport_debt_header_text = 2131691892;
			
			// aapt resource value: 0x7f0f0975
			public const int tutorial_active_progressbar_text = 2131691893;
			
			// aapt resource value: 0x7f0f0976
			public const int tutorial_help_item = 2131691894;
			
			// aapt resource value: 0x7f0f0977
			public const int tutorial_item_sub_level_individual_account = 2131691895;
			
			// aapt resource value: 0x7f0f0978
			public const int tutorial_item_sub_level_subholder_arrow = 2131691896;
			
			// aapt resource value: 0x7f0f0979
			public const int tutorial_item_sub_level_subholder_expandable = 2131691897;
			
			// aapt resource value: 0x7f0f097a
			public const int tutorial_item_sub_level_subholder_expandable_body = 2131691898;
			
			// aapt resource value: 0x7f0f097b
			public const int tutorial_item_sub_level_subholder_expandable_link = 2131691899;
			
			// aapt resource value: 0x7f0f097c
			public const int tutorial_item_sub_level_subholder_header = 2131691900;
			
			// aapt resource value: 0x7f0f097d
			public const int tutorial_item_sub_level_subholder_title = 2131691901;
			
			// aapt resource value: 0x7f0f097e
			public const int tutorial_pager = 2131691902;
			
			// aapt resource value: 0x7f0f097f
			public const int tutotial_item_first_level = 2131691903;
			
			// aapt resource value: 0x7f0f0980
			public const int tutotial_item_first_level_btn_download = 2131691904;
			
			// aapt resource value: 0x7f0f0981
			public const int tutotial_item_first_level_info_title = 2131691905;
			
			// aapt resource value: 0x7f0f0982
			public const int tutotial_item_first_level_number = 2131691906;
			
			// aapt resource value: 0x7f0f0983
			public const int tutotial_item_first_level_number_space = 2131691907;
			
			// aapt resource value: 0x7f0f0984
			public const int tutotial_item_first_level_subbody = 2131691908;
			
			// aapt resource value: 0x7f0f0985
			public const int tutotial_item_first_level_subtitle = 2131691909;
			
			// aapt resource value: 0x7f0f0986
			public const int tutotial_item_stnd_arrow = 2131691910;
			
			// aapt resource value: 0x7f0f0987
			public const int tutotial_item_sub_layout = 2131691911;
			
			// aapt resource value: 0x7f0f0988
			public const int tutotial_item_sub_level_subholder_1 = 2131691912;
			
			// aapt resource value: 0x7f0f0989
			public const int tutotial_item_sub_level_subholder_2 = 2131691913;
			
			// aapt resource value: 0x7f0f098a
			public const int tvBannerAction = 2131691914;
			
			// aapt resource value: 0x7f0f098b
			public const int tvCommissionSize = 2131691915;
			
			// aapt resource value: 0x7f0f098c
			public const int tvDepartment = 2131691916;
			
			// aapt resource value: 0x7f0f098d
			public const int tvExpandable = 2131691917;
			
			// aapt resource value: 0x7f0f098e
			public const int tvExpandable_epgu = 2131691918;
			
			// aapt resource value: 0x7f0f098f
			public const int tvGroupName = 2131691919;
			
			// aapt resource value: 0x7f0f0990
			public const int tvHeader = 2131691920;
			
			// aapt resource value: 0x7f0f0991
			public const int tvLabel = 2131691921;
			
			// aapt resource value: 0x7f0f0992
			public const int tvMessage = 2131691922;
			
			// aapt resource value: 0x7f0f0993
			public const int tvMobileBeelineGroupInfo = 2131691923;
			
			// aapt resource value: 0x7f0f0994
			public const int tvName = 2131691924;
			
			// aapt resource value: 0x7f0f0995
			public const int tvPaymentAmount = 2131691925;
			
			// aapt resource value: 0x7f0f0996
			public const int tvRegionTitle = 2131691926;
			
			// aapt resource value: 0x7f0f0997
			public const int tvTitle = 2131691927;
			
			// aapt resource value: 0x7f0f0998
			public const int tv_action_link = 2131691928;
			
			// aapt resource value: 0x7f0f0999
			public const int tv_add = 2131691929;
			
			// aapt resource value: 0x7f0f099a
			public const int tv_banner_action = 2131691930;
			
			// aapt resource value: 0x7f0f099b
			public const int tv_banner_msg = 2131691931;
			
			// aapt resource value: 0x7f0f099c
			public const int tv_banner_title = 2131691932;
			
			// aapt resource value: 0x7f0f099d
			public const int tv_cat = 2131691933;
			
			// aapt resource value: 0x7f0f099e
			public const int tv_dialog_title = 2131691934;
			
			// aapt resource value: 0x7f0f099f
			public const int tv_help_toggle_icon = 2131691935;
			
			// aapt resource value: 0x7f0f09a0
			public const int tv_id = 2131691936;
			
			// aapt resource value: 0x7f0f09a1
			public const int tv_info = 2131691937;
			
			// aapt resource value: 0x7f0f09a2
			public const int tv_knditem_comment = 2131691938;
			
			// aapt resource value: 0x7f0f09a3
			public const int tv_knditem_detail = 2131691939;
			
			// aapt resource value: 0x7f0f09a4
			public const int tv_knditem_insp_date = 2131691940;
			
			// aapt resource value: 0x7f0f09a5
			public const int tv_knditem_status = 2131691941;
			
			// aapt resource value: 0x7f0f09a6
			public const int tv_knditem_title = 2131691942;
			
			// aapt resource value: 0x7f0f09a7
			public const int tv_knditem_type = 2131691943;
			
			// aapt resource value: 0x7f0f09a8
			public const int tv_more_options = 2131691944;
			
			// aapt resource value: 0x7f0f09a9
			public const int tv_order_interaction_message = 2131691945;
			
			// aapt resource value: 0x7f0f09aa
			public const int tv_payment_instrument_description = 2131691946;
			
			// aapt resource value: 0x7f0f09ab
			public const int tv_popupPermission_description = 2131691947;
			
			// aapt resource value: 0x7f0f09ac
			public const int tv_popupPermission_header = 2131691948;
			
			// aapt resource value: 0x7f0f09ad
			public const int tv_popupPermission_stepone = 2131691949;
			
			// aapt resource value: 0x7f0f09ae
			public const int tv_popupPermission_stepthree = 2131691950;
			
			// aapt resource value: 0x7f0f09af
			public const int tv_popupPermission_steptwo = 2131691951;
			
			// aapt resource value: 0x7f0f09b0
			public const int tv_question_title = 2131691952;
			
			// aapt resource value: 0x7f0f09b1
			public const int tv_toolbar_title = 2131691953;
			
			// aapt resource value: 0x7f0f09b2
			public const int tv_warning_text = 2131691954;
			
			// aapt resource value: 0x7f0f09b3
			public const int tv_warning_title = 2131691955;
			
			// aapt resource value: 0x7f0f09b4
			public const int tz_po = 2131691956;
			
			// aapt resource value: 0x7f0f09b5
			public const int unauthorizedChatMessageTextInput = 2131691957;
			
			// aapt resource value: 0x7f0f09b6
			public const int unauthorizedChatMessageTextInputLayout = 2131691958;
			
			// aapt resource value: 0x7f0f09b7
			public const int unauthorizedMessageEmail = 2131691959;
			
			// aapt resource value: 0x7f0f09b8
			public const int unauthorizedMessageFio = 2131691960;
			
			// aapt resource value: 0x7f0f09b9
			public const int unauthorizedMessagePhone = 2131691961;
			
			// aapt resource value: 0x7f0f09ba
			public const int unpaidOrderPaymentContainer = 2131691962;
			
			// aapt resource value: 0x7f0f09bb
			public const int user_singin_hyperlink = 2131691963;
			
			// aapt resource value: 0x7f0f09bc
			public const int vBanner = 2131691964;
			
			// aapt resource value: 0x7f0f09bd
			public const int vIcon = 2131691965;
			
			// aapt resource value: 0x7f0f09be
			public const int vSubTitle = 2131691966;
			
			// aapt resource value: 0x7f0f09bf
			public const int vTitle = 2131691967;
			
			// aapt resource value: 0x7f0f09c0
			public const int valueTextView = 2131691968;
			
			// aapt resource value: 0x7f0f09c1
			public const int vehicle_ctc = 2131691969;
			
			// aapt resource value: 0x7f0f09c2
			public const int vehicle_name = 2131691970;
			
			// aapt resource value: 0x7f0f09c3
			public const int vehicle_number_reg = 2131691971;
			
			// aapt resource value: 0x7f0f09c4
			public const int vehicle_recyclerView = 2131691972;
			
			// aapt resource value: 0x7f0f09c5
			public const int vehicle_sts = 2131691973;
			
			// aapt resource value: 0x7f0f09c6
			public const int veil_info_header = 2131691974;
			
			// aapt resource value: 0x7f0f09c7
			public const int versionAppValue = 2131691975;
			
			// aapt resource value: 0x7f0f09c8
			public const int versionTV = 2131691976;
			
			// aapt resource value: 0x7f0f09c9
			public const int viewPagerSection = 2131691977;
			
			// aapt resource value: 0x7f0f09ca
			public const int view_payment_separator = 2131691978;
			
			// aapt resource value: 0x7f0f09cb
			public const int viewpager = 2131691979;
			
			// aapt resource value: 0x7f0f09cc
			public const int violationBlock = 2131691980;
			
			// aapt resource value: 0x7f0f09cd
			public const int violation_date_ll = 2131691981;
			
			// aapt resource value: 0x7f0f09ce
			public const int warning_title = 2131691982;
			
			// aapt resource value: 0x7f0f09cf
			public const int web = 2131691983;
			
			// aapt resource value: 0x7f0f09d0
			public const int webFormContentContainer = 2131691984;
			
			// aapt resource value: 0x7f0f09d1
			public const int web_view = 2131691985;
			
			// aapt resource value: 0x7f0f09d2
			public const int what_is_snils = 2131691986;
			
			// aapt resource value: 0x7f0f09d3
			public const int whiteView = 2131691987;
			
			// aapt resource value: 0x7f0f09d4
			public const int write_to_support_layout = 2131691988;
			
			// aapt resource value: 0x7f0f09d5
			public const int wv_answer = 2131691989;
			
			// aapt resource value: 0x7f0f09d6
			public const int yes = 2131691990;
			
			// aapt resource value: 0x7f0f09d7
			public const int custom_base_gu_url = 2131691991;
			
			// aapt resource value: 0x7f0f09d8
			public const int custom_beta_portal_url = 2131691992;
			
			// aapt resource value: 0x7f0f09d9
			public const int custom_lk_portal_url = 2131691993;
			
			// aapt resource value: 0x7f0f09da
			public const int custom_base_valnozo = 2131691994;
			
			// aapt resource value: 0x7f0f0a7a
			public const int meta_services_list = 2131692154;
			
			// aapt resource value: 0x7f0f0a7b
			public const int subservice_item_title = 2131692155;
			
			// aapt resource value: 0x7f0f0a7c
			public const int meta_service_title = 2131692156;
			
			// aapt resource value: 0x7f0f0b70
			public const int bill_phone_input = 2131692400;
			
			// aapt resource value: 0x7f0f0b71
			public const int requisites_inn = 2131692401;
			
			// aapt resource value: 0x7f0f0b72
			public const int requisites_snils = 2131692402;
			
			// aapt resource value: 0x7f0f0b73
			public const int requisites_passport = 2131692403;
			
			// aapt resource value: 0x7f0f0b74
			public const int requisites_next = 2131692404;
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f0401e0
			public const int BrunchFragment = 2130969056;
			
			// aapt resource value: 0x7f0401e1
			public const int CatalogDepartmentServicesView = 2130969057;
			
			// aapt resource value: 0x7f0401e2
			public const int CatalogDepartments = 2130969058;
			
			// aapt resource value: 0x7f0401e3
			public const int CertificationCentersTutorialView = 2130969059;
			
			// aapt resource value: 0x7f0401e4
			public const int DebtGroupItem = 2130969060;
			
			// aapt resource value: 0x7f0401e5
			public const int DebtListItem = 2130969061;
			
			// aapt resource value: 0x7f0401e6
			public const int DebtsFilterSpinerLayout = 2130969062;
			
			// aapt resource value: 0x7f0401e7
			public const int Debts_Layout = 2130969063;
			
			// aapt resource value: 0x7f0401e8
			public const int DividerRowLayout = 2130969064;
			
			// aapt resource value: 0x7f0401e9
			public const int FeedTabFragment = 2130969065;
			
			// aapt resource value: 0x7f0401ea
			public const int FirstUsageTutorialContent = 2130969066;
			
			// aapt resource value: 0x7f0401eb
			public const int First_usage_tutorial_page = 2130969067;
			
			// aapt resource value: 0x7f0401ec
			public const int GIBDD_DebtEmptyHeader = 2130969068;
			
			// aapt resource value: 0x7f0401ed
			public const int GIBDD_DebtHeader = 2130969069;
			
			// aapt resource value: 0x7f0401ee
			public const int KeyboardInputView = 2130969070;
			
			// aapt resource value: 0x7f0401ef
			public const int KndFilterSectionHolderView = 2130969071;
			
			// aapt resource value: 0x7f0401f0
			public const int KndFilterSectionItemHolderView = 2130969072;
			
			// aapt resource value: 0x7f0401f1
			public const int KndRequestDetailsLinkHolderView = 2130969073;
			
			// aapt resource value: 0x7f0401f2
			public const int KndRequestDocumentHolderView = 2130969074;
			
			// aapt resource value: 0x7f0401f3
			public const int KndRequestHeadHolderView = 2130969075;
			
			// aapt resource value: 0x7f0401f4
			public const int KndRequestStatusHolderView = 2130969076;
			
			// aapt resource value: 0x7f0401f5
			public const int KndRequestsHeadHolderView = 2130969077;
			
			// aapt resource value: 0x7f0401f6
			public const int KndSectionButtonHolderView = 2130969078;
			
			// aapt resource value: 0x7f0401f7
			public const int KndSectionExpandableRowHolderView = 2130969079;
			
			// aapt resource value: 0x7f0401f8
			public const int KndSectionMainTitleHolderView = 2130969080;
			
			// aapt resource value: 0x7f0401f9
			public const int KndSectionOnlyTitleHolderView = 2130969081;
			
			// aapt resource value: 0x7f0401fa
			public const int KndSectionSelectHolderView = 2130969082;
			
			// aapt resource value: 0x7f0401fb
			public const int KndSectionSeparatorHolderView = 2130969083;
			
			// aapt resource value: 0x7f0401fc
			public const int KndSectionSpaceHolderView = 2130969084;
			
			// aapt resource value: 0x7f0401fd
			public const int KndSectionTitleValueHolderView = 2130969085;
			
			// aapt resource value: 0x7f0401fe
			public const int KndSectionTitleValueWrappingHolderView = 2130969086;
			
			// aapt resource value: 0x7f0401ff
			public const int KndSigVerifyItemHeadHolderView = 2130969087;
			
			// aapt resource value: 0x7f040200
			public const int KndSigVerifyItemHolderView = 2130969088;
			
			// aapt resource value: 0x7f040201
			public const int KndSigVerifyItemStatusHolderView = 2130969089;
			
			// aapt resource value: 0x7f040202
			public const int KnoAgencyDetailLayout = 2130969090;
			
			// aapt resource value: 0x7f040203
			public const int KnoAgencyListLayout = 2130969091;
			
			// aapt resource value: 0x7f040204
			public const int KnoButtonRowLayout = 2130969092;
			
			// aapt resource value: 0x7f040205
			public const int KnoDetectedViolationRowLayout = 2130969093;
			
			// aapt resource value: 0x7f040206
			public const int KnoDisclosureRowLayout = 2130969094;
			
			// aapt resource value: 0x7f040207
			public const int KnoExpandableRowAnswerLayout = 2130969095;
			
			// aapt resource value: 0x7f040208
			public const int KnoExpandableRowLayout = 2130969096;
			
			// aapt resource value: 0x7f040209
			public const int KnoExpandableRowQuestionLayout = 2130969097;
			
			// aapt resource value: 0x7f04020a
			public const int KnoExpandableSectionHeaderRowLayout = 2130969098;
			
			// aapt resource value: 0x7f04020b
			public const int KnoGroupHeaderRowLayout = 2130969099;
			
			// aapt resource value: 0x7f04020c
			public const int KnoGroupTextBlockRowLayout = 2130969100;
			
			// aapt resource value: 0x7f04020d
			public const int KnoHtmlTextRowLayout = 2130969101;
			
			// aapt resource value: 0x7f04020e
			public const int KnoKeyValueRowLayout = 2130969102;
			
			// aapt resource value: 0x7f04020f
			public const int KnoLinkRowLayout = 2130969103;
			
			// aapt resource value: 0x7f040210
			public const int KnoRequirementDetailLayout = 2130969104;
			
			// aapt resource value: 0x7f040211
			public const int KnoRequirementsRowLayout = 2130969105;
			
			// aapt resource value: 0x7f040212
			public const int KnoReversedKeyValueRowLayout = 2130969106;
			
			// aapt resource value: 0x7f040213
			public const int KnoRiskRowLayout = 2130969107;
			
			// aapt resource value: 0x7f040214
			public const int KnoStatusRowLayout = 2130969108;
			
			// aapt resource value: 0x7f040215
			public const int KnoTextBlockRowLayout = 2130969109;
			
			// aapt resource value: 0x7f040216
			public const int KnoTitleRowLayout = 2130969110;
			
			// aapt resource value: 0x7f040217
			public const int KnoTwoButtonRowLayout = 2130969111;
			
			// aapt resource value: 0x7f040218
			public const int KnoWaitingRowLayout = 2130969112;
			
			// aapt resource value: 0x7f040219
			public const int LifeSituationsCatalogView = 2130969113;
			
			// aapt resource value: 0x7f04021a
			public const int ListGroupPaymentOption = 2130969114;
			
			// aapt resource value: 0x7f04021b
			public const int ListItemPaymentOption = 2130969115;
			
			// aapt resource value: 0x7f04021c
			public const int MGKH_DebtDetailItem = 2130969116;
			
			// aapt resource value: 0x7f04021d
			public const int MainMenu_HeaderItem = 2130969117;
			
			// aapt resource value: 0x7f04021e
			public const int MainMenu_RegularItem = 2130969118;
			
			// aapt resource value: 0x7f04021f
			public const int MapErrorFragment = 2130969119;
			
			// aapt resource value: 0x7f040220
			public const int MapRouteFragment = 2130969120;
			
			// aapt resource value: 0x7f040221
			public const int MapView = 2130969121;
			
			// aapt resource value: 0x7f040222
			public const int OnlineServicesCatalogView = 2130969122;
			
			// aapt resource value: 0x7f040223
			public const int OrderMailResultLayout = 2130969123;
			
			// aapt resource value: 0x7f040224
			public const int OrderPaymentItemViewLayout = 2130969124;
			
			// aapt resource value: 0x7f040225
			public const int PersonalFragment = 2130969125;
			
			// aapt resource value: 0x7f040226
			public const int PincodePopupLayout = 2130969126;
			
			// aapt resource value: 0x7f040227
			public const int RadioButtonListDialogTemplate = 2130969127;
			
			// aapt resource value: 0x7f040228
			public const int RegionalDepartmentDetailsView = 2130969128;
			
			// aapt resource value: 0x7f040229
			public const int RegistrationIpView = 2130969129;
			
			// aapt resource value: 0x7f04022a
			public const int RegistrationTutorialItemsView = 2130969130;
			
			// aapt resource value: 0x7f04022b
			public const int RegistrationTutorialTabsView = 2130969131;
			
			// aapt resource value: 0x7f04022c
			public const int RouteSpinnerItem = 2130969132;
			
			// aapt resource value: 0x7f04022d
			public const int Row_RegionalService = 2130969133;
			
			// aapt resource value: 0x7f04022e
			public const int SaveActionLayout = 2130969134;
			
			// aapt resource value: 0x7f04022f
			public const int SaveMenuActionView = 2130969135;
			
			// aapt resource value: 0x7f040230
			public const int ServiceCenterInfoBottomSheet = 2130969136;
			
			// aapt resource value: 0x7f040231
			public const int ServiceCenterItem = 2130969137;
			
			// aapt resource value: 0x7f040232
			public const int ServiceFragment = 2130969138;
			
			// aapt resource value: 0x7f040233
			public const int ServicesTabFragment = 2130969139;
			
			// aapt resource value: 0x7f040234
			public const int ServicesTabListView = 2130969140;
			
			// aapt resource value: 0x7f040235
			public const int ServicesView = 2130969141;
			
			// aapt resource value: 0x7f040236
			public const int SplashScreen = 2130969142;
			
			// aapt resource value: 0x7f040237
			public const int SupportView = 2130969143;
			
			// aapt resource value: 0x7f040238
			public const int ThirdPartyOrderRejectionLayout = 2130969144;
			
			// aapt resource value: 0x7f040239
			public const int TimeZonePicker = 2130969145;
			
			// aapt resource value: 0x7f04023a
			public const int TutorialTabLayout = 2130969146;
			
			// aapt resource value: 0x7f04023b
			public const int UserContextContainerView = 2130969147;
			
			// aapt resource value: 0x7f04023c
			public const int VehicleSpinnerItem = 2130969148;
			
			// aapt resource value: 0x7f04023d
			public const int WebFormService = 2130969149;
			
			// aapt resource value: 0x7f04023e
			public const int action_link = 2130969150;
			
			// aapt resource value: 0x7f04023f
			public const int actionbar_button = 2130969151;
			
			// aapt resource value: 0x7f040240
			public const int activity_geps_detail = 2130969152;
			
			// aapt resource value: 0x7f040241
			public const int activity_host_unauthorized = 2130969153;
			
			// aapt resource value: 0x7f040242
			public const int activity_knd_additional_detail = 2130969154;
			
			// aapt resource value: 0x7f040243
			public const int activity_knd_list = 2130969155;
			
			// aapt resource value: 0x7f040244
			public const int activity_knd_requests_list = 2130969156;
			
			// aapt resource value: 0x7f040245
			public const int activity_knd_verify_sign = 2130969157;
			
			// aapt resource value: 0x7f040246
			public const int adapter_support_message_attachment = 2130969158;
			
			// aapt resource value: 0x7f040247
			public const int adapter_support_message_item = 2130969159;
			
			// aapt resource value: 0x7f040248
			public const int adapter_support_message_reply = 2130969160;
			
			// aapt resource value: 0x7f040249
			public const int add_employee = 2130969161;
			
			// aapt resource value: 0x7f04024a
			public const int addressMapPoint_view = 2130969162;
			
			// aapt resource value: 0x7f04024b
			public const int app_item_knd = 2130969163;
			
			// aapt resource value: 0x7f04024c
			public const int app_knd_documents_introduce_list_file_item = 2130969164;
			
			// aapt resource value: 0x7f04024d
			public const int app_knd_documents_introduce_list_head_item = 2130969165;
			
			// aapt resource value: 0x7f04024e
			public const int app_knd_documents_introduce_list_head_loading_item = 2130969166;
			
			// aapt resource value: 0x7f04024f
			public const int app_knd_documents_introduce_list_separator_item = 2130969167;
			
			// aapt resource value: 0x7f040250
			public const int app_knd_linked_inspection = 2130969168;
			
			// aapt resource value: 0x7f040251
			public const int appointment_details_view = 2130969169;
			
			// aapt resource value: 0x7f040252
			public const int bill_payment_view = 2130969170;
			
			// aapt resource value: 0x7f040253
			public const int block_banner = 2130969171;
			
			// aapt resource value: 0x7f040254
			public const int catalog_department_contact_info_expandable_item_layout = 2130969172;
			
			// aapt resource value: 0x7f040255
			public const int catalog_department_contact_info_header_item_layout = 2130969173;
			
			// aapt resource value: 0x7f040256
			public const int catalog_department_contact_info_item_layout = 2130969174;
			
			// aapt resource value: 0x7f040257
			public const int catalog_department_contact_info_top_header_layout = 2130969175;
			
			// aapt resource value: 0x7f040258
			public const int catalog_department_contact_office_item_layout = 2130969176;
			
			// aapt resource value: 0x7f040259
			public const int catalog_department_services_item = 2130969177;
			
			// aapt resource value: 0x7f04025a
			public const int catalog_subservice_item_contacts = 2130969178;
			
			// aapt resource value: 0x7f04025b
			public const int cell_question_checkbox = 2130969179;
			
			// aapt resource value: 0x7f04025c
			public const int cell_question_radio = 2130969180;
			
			// aapt resource value: 0x7f04025d
			public const int cell_question_str = 2130969181;
			
			// aapt resource value: 0x7f04025e
			public const int cell_star_rating = 2130969182;
			
			// aapt resource value: 0x7f04025f
			public const int control_informer_card = 2130969183;
			
			// aapt resource value: 0x7f040260
			public const int cover_photo = 2130969184;
			
			// aapt resource value: 0x7f040261
			public const int custom_services_uin_about = 2130969185;
			
			// aapt resource value: 0x7f040262
			public const int custom_services_uin_input = 2130969186;
			
			// aapt resource value: 0x7f040263
			public const int disclamer_view = 2130969187;
			
			// aapt resource value: 0x7f040264
			public const int edit_inn = 2130969188;
			
			// aapt resource value: 0x7f040265
			public const int edit_org_email = 2130969189;
			
			// aapt resource value: 0x7f040266
			public const int error_view = 2130969190;
			
			// aapt resource value: 0x7f040267
			public const int feed_view = 2130969191;
			
			// aapt resource value: 0x7f040268
			public const int fragment_about_application = 2130969192;
			
			// aapt resource value: 0x7f040269
			public const int fragment_auto_verification = 2130969193;
			
			// aapt resource value: 0x7f04026a
			public const int fragment_bill_info = 2130969194;
			
			// aapt resource value: 0x7f04026b
			public const int fragment_bill_phone_payment = 2130969195;
			
			// aapt resource value: 0x7f04026c
			public const int fragment_bill_short_info = 2130969196;
			
			// aapt resource value: 0x7f04026d
			public const int fragment_catalog_subservice = 2130969197;
			
			// aapt resource value: 0x7f04026e
			public const int fragment_catalog_subservice_additional = 2130969198;
			
			// aapt resource value: 0x7f04026f
			public const int fragment_catalog_subservice_contacts = 2130969199;
			
			// aapt resource value: 0x7f040270
			public const int fragment_catalog_subservice_description = 2130969200;
			
			// aapt resource value: 0x7f040271
			public const int fragment_fine_details = 2130969201;
			
			// aapt resource value: 0x7f040272
			public const int fragment_fine_details_child = 2130969202;
			
			// aapt resource value: 0x7f040273
			public const int fragment_fine_violation_reason = 2130969203;
			
			// aapt resource value: 0x7f040274
			public const int fragment_fingerprint = 2130969204;
			
			// aapt resource value: 0x7f040275
			public const int fragment_judicial_debt_details = 2130969205;
			
			// aapt resource value: 0x7f040276
			public const int fragment_knd_item_detail = 2130969206;
			
			// aapt resource value: 0x7f040277
			public const int fragment_life_situation_detail = 2130969207;
			
			// aapt resource value: 0x7f040278
			public const int fragment_login = 2130969208;
			
			// aapt resource value: 0x7f040279
			public const int fragment_mail_settings = 2130969209;
			
			// aapt resource value: 0x7f04027a
			public const int fragment_new_order_organization = 2130969210;
			
			// aapt resource value: 0x7f04027b
			public const int fragment_order_interactions = 2130969211;
			
			// aapt resource value: 0x7f04027c
			public const int fragment_profile_save = 2130969212;
			
			// aapt resource value: 0x7f04027d
			public const int fragment_region_details = 2130969213;
			
			// aapt resource value: 0x7f04027e
			public const int fragment_search_regions = 2130969214;
			
			// aapt resource value: 0x7f04027f
			public const int fragment_service_not_available = 2130969215;
			
			// aapt resource value: 0x7f040280
			public const int fragment_subdepartments_contacts_info = 2130969216;
			
			// aapt resource value: 0x7f040281
			public const int fragment_support_message_detail = 2130969217;
			
			// aapt resource value: 0x7f040282
			public const int fragment_tax_debt_details = 2130969218;
			
			// aapt resource value: 0x7f040283
			public const int fragment_tax_debt_inn_request = 2130969219;
			
			// aapt resource value: 0x7f040284
			public const int fragment_tax_debt_inn_response = 2130969220;
			
			// aapt resource value: 0x7f040285
			public const int fragment_tutorial_items = 2130969221;
			
			// aapt resource value: 0x7f040286
			public const int fragment_tutorial_tabs = 2130969222;
			
			// aapt resource value: 0x7f040287
			public const int gps_print_dialog_activity = 2130969223;
			
			// aapt resource value: 0x7f040288
			public const int html_view = 2130969224;
			
			// aapt resource value: 0x7f040289
			public const int include_asmall_star = 2130969225;
			
			// aapt resource value: 0x7f04028a
			public const int include_bbig_star = 2130969226;
			
			// aapt resource value: 0x7f04028b
			public const int include_mail_settings_footer = 2130969227;
			
			// aapt resource value: 0x7f04028c
			public const int include_mail_settings_header = 2130969228;
			
			// aapt resource value: 0x7f04028d
			public const int include_survey_header = 2130969229;
			
			// aapt resource value: 0x7f04028e
			public const int item_appointment_details_history = 2130969230;
			
			// aapt resource value: 0x7f04028f
			public const int item_attorney = 2130969231;
			
			// aapt resource value: 0x7f040290
			public const int item_banner_notification = 2130969232;
			
			// aapt resource value: 0x7f040291
			public const int item_catalog_category = 2130969233;
			
			// aapt resource value: 0x7f040292
			public const int item_catalog_department = 2130969234;
			
			// aapt resource value: 0x7f040293
			public const int item_catalog_region = 2130969235;
			
			// aapt resource value: 0x7f040294
			public const int item_catalog_regions = 2130969236;
			
			// aapt resource value: 0x7f040295
			public const int item_debts_header_expandable = 2130969237;
			
			// aapt resource value: 0x7f040296
			public const int item_debts_list = 2130969238;
			
			// aapt resource value: 0x7f040297
			public const int item_debts_list_empty_data_expandable = 2130969239;
			
			// aapt resource value: 0x7f040298
			public const int item_edit_personal_data = 2130969240;
			
			// aapt resource value: 0x7f040299
			public const int item_feed = 2130969241;
			
			// aapt resource value: 0x7f04029a
			public const int item_general_with_arrow = 2130969242;
			
			// aapt resource value: 0x7f04029b
			public const int item_knd_detail_data_section = 2130969243;
			
			// aapt resource value: 0x7f04029c
			public const int item_knd_detail_status_section = 2130969244;
			
			// aapt resource value: 0x7f04029d
			public const int item_mail_settings = 2130969245;
			
			// aapt resource value: 0x7f04029e
			public const int item_profile_employee_poa_row = 2130969246;
			
			// aapt resource value: 0x7f04029f
			public const int item_selector = 2130969247;
			
			// aapt resource value: 0x7f0402a0
			public const int item_support_contacts = 2130969248;
			
			// aapt resource value: 0x7f0402a1
			public const int item_support_feedback = 2130969249;
			
			// aapt resource value: 0x7f0402a2
			public const int item_support_question_details = 2130969250;
			
			// aapt resource value: 0x7f0402a3
			public const int item_survey = 2130969251;
			
			// aapt resource value: 0x7f0402a4
			public const int item_text_block = 2130969252;
			
			// aapt resource value: 0x7f0402a5
			public const int knd_act_documents = 2130969253;
			
			// aapt resource value: 0x7f0402a6
			public const int knd_act_list_linked = 2130969254;
			
			// aapt resource value: 0x7f0402a7
			public const int knd_additional_detail_info = 2130969255;
			
			// aapt resource value: 0x7f0402a8
			public const int knd_detail_page = 2130969256;
			
			// aapt resource value: 0x7f0402a9
			public const int knd_sanctioned_validation = 2130969257;
			
			// aapt resource value: 0x7f0402aa
			public const int kndentityinfoottable_adapter_item_main_title = 2130969258;
			
			// aapt resource value: 0x7f0402ab
			public const int kndentityinfoottable_adapter_item_onyl_title = 2130969259;
			
			// aapt resource value: 0x7f0402ac
			public const int kndentityinfoottable_adapter_item_select = 2130969260;
			
			// aapt resource value: 0x7f0402ad
			public const int kndentityinfoottable_adapter_item_title_value = 2130969261;
			
			// aapt resource value: 0x7f0402ae
			public const int kndentityinfoottable_adapter_item_title_value_common = 2130969262;
			
			// aapt resource value: 0x7f0402af
			public const int kndentityinfoottable_adapter_item_title_value_swap = 2130969263;
			
			// aapt resource value: 0x7f0402b0
			public const int kndentityinfooverview_adapter_item_button = 2130969264;
			
			// aapt resource value: 0x7f0402b1
			public const int kndentityinfooverview_adapter_item_separator = 2130969265;
			
			// aapt resource value: 0x7f0402b2
			public const int kndentityinfooverview_adapter_item_space = 2130969266;
			
			// aapt resource value: 0x7f0402b3
			public const int kndetailefficacyoverview_adapter_item_expandable = 2130969267;
			
			// aapt resource value: 0x7f0402b4
			public const int kud_title_value_item = 2130969268;
			
			// aapt resource value: 0x7f0402b5
			public const int layout_banner = 2130969269;
			
			// aapt resource value: 0x7f0402b6
			public const int layout_dialog_title = 2130969270;
			
			// aapt resource value: 0x7f0402b7
			public const int leadBannerItem = 2130969271;
			
			// aapt resource value: 0x7f0402b8
			public const int manual_address_edit = 2130969272;
			
			// aapt resource value: 0x7f0402b9
			public const int menu_save = 2130969273;
			
			// aapt resource value: 0x7f0402ba
			public const int menu_setting = 2130969274;
			
			// aapt resource value: 0x7f0402bb
			public const int menu_text_button = 2130969275;
			
			// aapt resource value: 0x7f0402bc
			public const int order_details_view = 2130969276;
			
			// aapt resource value: 0x7f0402bd
			public const int org_contacts = 2130969277;
			
			// aapt resource value: 0x7f0402be
			public const int org_info = 2130969278;
			
			// aapt resource value: 0x7f0402bf
			public const int pass_view = 2130969279;
			
			// aapt resource value: 0x7f0402c0
			public const int payment_requisites_view = 2130969280;
			
			// aapt resource value: 0x7f0402c1
			public const int popup_permission = 2130969281;
			
			// aapt resource value: 0x7f0402c2
			public const int popup_textview = 2130969282;
			
			// aapt resource value: 0x7f0402c3
			public const int post_new_account_attachment_adapter = 2130969283;
			
			// aapt resource value: 0x7f0402c4
			public const int profile = 2130969284;
			
			// aapt resource value: 0x7f0402c5
			public const int profile_employee_edit = 2130969285;
			
			// aapt resource value: 0x7f0402c6
			public const int profile_employee_list = 2130969286;
			
			// aapt resource value: 0x7f0402c7
			public const int profile_employee_power_of_attorney_detail = 2130969287;
			
			// aapt resource value: 0x7f0402c8
			public const int profile_services = 2130969288;
			
			// aapt resource value: 0x7f0402c9
			public const int profile_vehicle_detail = 2130969289;
			
			// aapt resource value: 0x7f0402ca
			public const int profile_vehicles = 2130969290;
			
			// aapt resource value: 0x7f0402cb
			public const int push_options = 2130969291;
			
			// aapt resource value: 0x7f0402cc
			public const int rate_dialog = 2130969292;
			
			// aapt resource value: 0x7f0402cd
			public const int rate_dialog_button = 2130969293;
			
			// aapt resource value: 0x7f0402ce
			public const int recycler_order_signdoc_interaction_chat_incoming_message = 2130969294;
			
			// aapt resource value: 0x7f0402cf
			public const int recycler_order_signdoc_interaction_chat_sended_message = 2130969295;
			
			// aapt resource value: 0x7f0402d0
			public const int region_row = 2130969296;
			
			// aapt resource value: 0x7f0402d1
			public const int row_catalog_departments_services = 2130969297;
			
			// aapt resource value: 0x7f0402d2
			public const int row_hint = 2130969298;
			
			// aapt resource value: 0x7f0402d3
			public const int save_menu_item = 2130969299;
			
			// aapt resource value: 0x7f0402d4
			public const int service_list_fragment = 2130969300;
			
			// aapt resource value: 0x7f0402d5
			public const int service_list_view = 2130969301;
			
			// aapt resource value: 0x7f0402d6
			public const int service_row = 2130969302;
			
			// aapt resource value: 0x7f0402d7
			public const int support_unauthorized_message_item = 2130969303;
			
			// aapt resource value: 0x7f0402d8
			public const int user_profile_normalization_confirm = 2130969304;
			
			// aapt resource value: 0x7f0402d9
			public const int vehicle_add_item = 2130969305;
			
			// aapt resource value: 0x7f0402da
			public const int vehicle_banner_item = 2130969306;
			
			// aapt resource value: 0x7f0402db
			public const int vehicle_item = 2130969307;
			
			// aapt resource value: 0x7f0402dc
			public const int veil_car_number_info = 2130969308;
			
			// aapt resource value: 0x7f0402dd
			public const int verification_passport = 2130969309;
			
			// aapt resource value: 0x7f0402de
			public const int verification_personal_data = 2130969310;
			
			// aapt resource value: 0x7f0402df
			public const int verification_snils_green = 2130969311;
			
			// aapt resource value: 0x7f0402e0
			public const int view_custom_settings = 2130969312;
			
			// aapt resource value: 0x7f0402e1
			public const int view_customenv_setings = 2130969313;
			
			// aapt resource value: 0x7f0402e2
			public const int view_geps_details_item = 2130969314;
			
			// aapt resource value: 0x7f0402e3
			public const int view_knd_filter = 2130969315;
			
			// aapt resource value: 0x7f0402e4
			public const int view_knd_list = 2130969316;
			
			// aapt resource value: 0x7f0402e5
			public const int view_kno_sanctioned_result = 2130969317;
			
			// aapt resource value: 0x7f0402e6
			public const int view_lifesituation_card = 2130969318;
			
			// aapt resource value: 0x7f0402e7
			public const int view_lifesituation_item_grp = 2130969319;
			
			// aapt resource value: 0x7f0402e8
			public const int view_pincode = 2130969320;
			
			// aapt resource value: 0x7f0402e9
			public const int view_regions_list_item = 2130969321;
			
			// aapt resource value: 0x7f0402ea
			public const int view_registration_form = 2130969322;
			
			// aapt resource value: 0x7f0402eb
			public const int view_root = 2130969323;
			
			// aapt resource value: 0x7f0402ec
			public const int view_vehicle_item = 2130969324;
			
			// aapt resource value: 0x7f0402ed
			public const int view_vehicles_new = 2130969325;
			
			// aapt resource value: 0x7f0402ee
			public const int web_auth_view = 2130969326;
			
			// aapt resource value: 0x7f0402ef
			public const int zxing_barcode_overlay = 2130969327;
			
			// aapt resource value: 0x7f04038f
			public const int item_complex_subservice = 2130969487;
			
			// aapt resource value: 0x7f040390
			public const int item_meta_service = 2130969488;
			// aapt resource value: 0x7f040370
			public const int item_order_file = 2130969456;
			
			// aapt resource value: 0x7f040374
			public const int item_survey_block = 2130969460;
			
			// aapt resource value: 0x7f040376
			public const int item_survey_answer = 2130969462;
			
			// aapt resource value: 0x7f040378
			public const int item_order_details_history = 2130969464;
			
			// aapt resource value: 0x7f0403b0
			public const int item_geps_attachment = 2130969520;
			// aapt resource value: 0x7f040400
			public const int item_fine_photo = 2130969600;
			
			// aapt resource value: 0x7f040401
			
			// aapt resource value: 0x7f0404b1
			public const int item_push_options_business_line = 2130969777;
			
			// aapt resource value: 0x7f0404c8
			public const int item_appointment_history_status = 2130969800;
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f110011
			public const int RegionalDepartamentRegionNotSelected = 2131820561;
			
			// aapt resource value: 0x7f110012
			public const int RegionalDepartamentRegionSelected = 2131820562;
			
			// aapt resource value: 0x7f110013
			public const int SearchMenu = 2131820563;
			
			// aapt resource value: 0x7f110014
			public const int browser_toolbar_search_employees = 2131820564;
			
			// aapt resource value: 0x7f110015
			public const int fragment_debts = 2131820565;
			
			// aapt resource value: 0x7f110016
			public const int header_landing_activity = 2131820566;
			
			// aapt resource value: 0x7f110017
			public const int headsetMenu = 2131820567;
			
			// aapt resource value: 0x7f110018
			public const int knd_dash_bar_menu = 2131820568;
			
			// aapt resource value: 0x7f110019
			public const int menu_book_appoinment_headset = 2131820569;
			
			// aapt resource value: 0x7f11001a
			public const int nav_menu = 2131820570;
			
			// aapt resource value: 0x7f11001b
			public const int order_details_menu = 2131820571;
			
			// aapt resource value: 0x7f11001c
			public const int payment_options_menu = 2131820572;
			
			// aapt resource value: 0x7f11001d
			public const int search = 2131820573;
			
			// aapt resource value: 0x7f11001e
			public const int textsearch_menu = 2131820574;
			
			// aapt resource value: 0x7f11001f
			public const int toolbar_catalog_subservice = 2131820575;
			
			// aapt resource value: 0x7f110020
			public const int toolbar_spring_search = 2131820576;
		}
		
		public partial class Mipmap {
			
			// aapt resource value: 0x7f030004
			public const int check_mark = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int empty_case = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int error = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int ic_error = 2130903047;
		}
		
		public partial class Plurals {
			
			// aapt resource value: 0x7f100002
			public const int powers = 2131755010;
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f0907c6
			public const int FingerQuestion = 2131298246;
			
			// aapt resource value: 0x7f0907c7
			public const int FingerprintCorrect = 2131298247;
			
			// aapt resource value: 0x7f0907c8
			public const int acceptance_ok = 2131298248;
			
			// aapt resource value: 0x7f0907c9
			public const int action_search_employees = 2131298249;
			
			// aapt resource value: 0x7f0907ca
			public const int authority_business_sharedpreferences = 2131298250;
			
			// aapt resource value: 0x7f0907cb
			public const int authority_physical_sharedpreferences = 2131298251;
			
			// aapt resource value: 0x7f0907cc
			public const int banners_subscribe = 2131298252;
			
			// aapt resource value: 0x7f0907cd
			public const int burger_menu_is_closed = 2131298253;
			
			// aapt resource value: 0x7f0907ce
			public const int burger_menu_is_opened = 2131298254;
			
			// aapt resource value: 0x7f0907cf
			public const int closeDrawer = 2131298255;
			
			// aapt resource value: 0x7f0907d0
			public const int close_drawer = 2131298256;
			
			// aapt resource value: 0x7f0907d1
			public const int drawer_open = 2131298257;
			
			// aapt resource value: 0x7f0907d2
			public const int generalCancel = 2131298258;
			
			// aapt resource value: 0x7f0907d3
			public const int kndFilterAllStatuses = 2131298259;
			
			// aapt resource value: 0x7f0907d4
			public const int kndTab_search = 2131298260;
			
			// aapt resource value: 0x7f0907d5
			public const int knd_requests_empty_view = 2131298261;
			
			// aapt resource value: 0x7f0907d6
			public const int main_save_string = 2131298262;
			
			// aapt resource value: 0x7f0907d7
			public const int menu_burger_close = 2131298263;
			
			// aapt resource value: 0x7f0907d8
			public const int menu_burger_open = 2131298264;
			
			// aapt resource value: 0x7f0907d9
			public const int menu_close = 2131298265;
			
			// aapt resource value: 0x7f0907da
			public const int navigation_drawer_close = 2131298266;
			
			// aapt resource value: 0x7f0907db
			public const int news_feed_all_events = 2131298267;
			
			// aapt resource value: 0x7f0907dc
			public const int next = 2131298268;
			
			// aapt resource value: 0x7f0907dd
			public const int no_longer_works = 2131298269;
			
			// aapt resource value: 0x7f0907de
			public const int openDrawer = 2131298270;
			
			// aapt resource value: 0x7f0907df
			public const int open_drawer = 2131298271;
			
			// aapt resource value: 0x7f0907e0
			public const int prefServer = 2131298272;
			
			// aapt resource value: 0x7f0907e1
			public const int save = 2131298273;
			
			// aapt resource value: 0x7f0907e2
			public const int save_abbrevation = 2131298274;
			
			// aapt resource value: 0x7f0907e3
			public const int searchHint = 2131298275;
			
			// aapt resource value: 0x7f0907e4
			public const int send = 2131298276;
			
			// aapt resource value: 0x7f0907e5
			public const int update = 2131298277;
			
			// aapt resource value: 0x7f0907e6
			public const int veil_user_form_car_plate_number_info_text = 2131298278;
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f130000
			public const int AlertDialogTheme = 2131951616;
			
			// aapt resource value: 0x7f130001
			public const int AppTheme = 2131951617;
			
			// aapt resource value: 0x7f130002
			public const int AppTheme_NoActionBar = 2131951618;
			
			// aapt resource value: 0x7f130003
			public const int AppTheme_Toolbar = 2131951619;
			
			// aapt resource value: 0x7f130004
			public const int DialogAnimation = 2131951620;
			
			// aapt resource value: 0x7f130005
			public const int DialogStyle = 2131951621;
			
			// aapt resource value: 0x7f130006
			public const int Widget_CirclePageIndicator = 2131951622;
		}
		
		public partial class Styleable {
			
			public static int[] ActionBar;
			
			public static int[] ActionBarLayout;
			
			public static int[] ActionMenuItemView;
			
			public static int[] ActionMode;
			
			public static int[] ActivityChooserView;
			
			public static int[] AdsAttrs;
			
			public static int[] AlertDialog;
			
			public static int[] AnimatedStateListDrawableCompat;
			
			public static int[] AnimatedStateListDrawableItem;
			
			public static int[] AnimatedStateListDrawableTransition;
			
			public static int[] AppBarLayout;
			
			public static int[] AppBarLayoutStates;
			
			public static int[] AppBarLayout_Layout;
			
			public static int[] AppCompatImageView;
			
			public static int[] AppCompatSeekBar;
			
			public static int[] AppCompatTextHelper;
			
			public static int[] AppCompatTextView;
			
			public static int[] AppCompatTheme;
			
			public static int[] BottomAppBar;
			
			public static int[] BottomNavigationView;
			
			public static int[] BottomSheetBehavior_Layout;
			
			public static int[] ButtonBarLayout;
			
			public static int[] CardView;
			
			public static int[] Chip;
			
			public static int[] ChipGroup;
			
			public static int[] CircleImageView;
			
			public static int[] CirclePageIndicator;
			
			public static int[] CollapsingToolbarLayout;
			
			public static int[] CollapsingToolbarLayout_Layout;
			
			public static int[] ColorStateListItem;
			
			public static int[] CompoundButton;
			
			public static int[] ContextableEditText;
			
			public static int[] CoordinatorLayout;
			
			public static int[] CoordinatorLayout_Layout;
			
			public static int[] DesignTheme;
			
			public static int[] DrawerArrowToggle;
			
			public static int[] FlexboxLayout;
			
			public static int[] FlexboxLayout_Layout;
			
			public static int[] FloatingActionButton;
			
			public static int[] FloatingActionButton_Behavior_Layout;
			
			public static int[] FlowLayout;
			
			public static int[] FontFamily;
			
			public static int[] FontFamilyFont;
			
			public static int[] ForegroundLinearLayout;
			
			public static int[] GradientColor;
			
			public static int[] GradientColorItem;
			
			public static int[] LinearLayoutCompat;
			
			public static int[] LinearLayoutCompat_Layout;
			
			public static int[] ListPopupWindow;
			
			public static int[] LoadingImageView;
			
			public static int[] MapAttrs;
			
			public static int[] MaskedEditText;
			
			public static int[] MaterialButton;
			
			public static int[] MaterialCardView;
			
			public static int[] MaterialComponentsTheme;
			
			public static int[] MaxHeightScrollView;
			
			public static int[] MenuGroup;
			
			public static int[] MenuItem;
			
			public static int[] MenuView;
			
			public static int[] MvxBinding;
			
			public static int[] MvxControl;
			
			public static int[] MvxExpandableListView;
			
			public static int[] MvxImageView;
			
			public static int[] MvxListView;
			
			public static int[] MvxRecyclerView;
			
			public static int[] NavigationView;
			
			public static int[] PopupWindow;
			
			public static int[] PopupWindowBackgroundState;
			
			public static int[] ProgressWheel;
			
			public static int[] RecycleListView;
			
			public static int[] RecyclerView;
			
			public static int[] RobotoTextView;
			
			public static int[] ScrimInsetsFrameLayout;
			
			public static int[] ScrollingViewBehavior_Layout;
			
			public static int[] SearchView;
			
			public static int[] SignInButton;
			
			public static int[] SimpleSwipeOutView;
			
			public static int[] Snackbar;
			
			public static int[] SnackbarLayout;
			
			public static int[] Spinner;
			
			public static int[] StateListDrawable;
			
			public static int[] StateListDrawableItem;
			
			public static int[] SwitchCompat;
			
			public static int[] TabItem;
			
			public static int[] TabLayout;
			
			public static int[] TextAppearance;
			
			public static int[] TextInputLayout;
			
			public static int[] TextViewCustomFont;
			
			public static int[] ThemeEnforcement;
			
			public static int[] TitlePageIndicator;
			
			public static int[] Toolbar;
			
			public static int[] View;
			
			public static int[] ViewBackgroundHelper;
			
			public static int[] ViewPagerIndicator;
			
			public static int[] ViewStubCompat;
			
			public const int CirclePageIndicator_android_orientation = 0;
			
			public const int CirclePageIndicator_centered = 1;
			
			public const int CirclePageIndicator_fillColor = 2;
			
			public const int CirclePageIndicator_pageColor = 3;
			
			public const int CirclePageIndicator_radius = 4;
			
			public const int CirclePageIndicator_snap = 5;
			
			public const int CirclePageIndicator_strokeColor = 6;
			
			public const int CirclePageIndicator_strokeWidth = 7;
		}
	}
}
