#pragma warning disable 1591

namespace SolnoLor.Client.Droid {
	
	
	public partial class Resource {
		
		public partial class Animation {
			
			// aapt resource value: 0x7f05002f
			public const int bottomsheet_slide_from_bottom = 2131034159;
			
			// aapt resource value: 0x7f050030
			public const int bottomsheet_slide_to_bottom = 2131034160;
			
			// aapt resource value: 0x7f050031
			public const int fadein = 2131034161;
			
			// aapt resource value: 0x7f050032
			public const int slide_from_left_long = 2131034162;
			
			// aapt resource value: 0x7f050033
			public const int slide_out_to_left = 2131034163;
			
			// aapt resource value: 0x7f050034
			public const int slide_out_to_right = 2131034164;
			
			// aapt resource value: 0x7f050035
			public const int slide_to_left_long = 2131034165;
			
			// aapt resource value: 0x7f050036
			public const int slide_up = 2131034166;
			
			// aapt resource value: 0x7f050037
			public const int slide_v_enter = 2131034167;
			
			// aapt resource value: 0x7f050038
			public const int slide_v_exit = 2131034168;
			
			// aapt resource value: 0x7f050039
			public const int slide_v_pop_enter = 2131034169;
			
			// aapt resource value: 0x7f05003a
			public const int slide_v_pop_exit = 2131034170;
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f0b00ec
			public const int CheckBoxErrorColor = 2131427564;
			
			// aapt resource value: 0x7f0b00ed
			public const int baseline_background_color = 2131427565;
			
			// aapt resource value: 0x7f0b00ee
			public const int black_300 = 2131427566;
			
			// aapt resource value: 0x7f0b00ef
			public const int black_lite = 2131427567;
			
			// aapt resource value: 0x7f0b00f0
			public const int blue_primary = 2131427568;
			
			// aapt resource value: 0x7f0b00f1
			public const int blue_secondary = 2131427569;
			
			// aapt resource value: 0x7f0b00f2
			public const int caldalio_warning = 2131427570;
			
			// aapt resource value: 0x7f0b00f3
			public const int colorAccentAlphaProgressBar = 2131427571;
			
			// aapt resource value: 0x7f0b00f4
			public const int colorPrimary = 2131427572;
			
			// aapt resource value: 0x7f0b00f5
			public const int color_primary = 2131427573;
			
			// aapt resource value: 0x7f0b00f6
			public const int custom_black = 2131427574;
			
			// aapt resource value: 0x7f0b00f7
			public const int dark_font_color = 2131427575;
			
			// aapt resource value: 0x7f0b00f8
			public const int dark_green = 2131427576;
			
			// aapt resource value: 0x7f0b00f9
			public const int dark_grey = 2131427577;
			
			// aapt resource value: 0x7f0b00fa
			public const int darker_gray = 2131427578;
			
			// aapt resource value: 0x7f0b00fb
			public const int grape = 2131427579;
			
			// aapt resource value: 0x7f0b00fc
			public const int gray_with_background = 2131427580;
			
			// aapt resource value: 0x7f0b00fd
			public const int greenBorder = 2131427581;
			
			// aapt resource value: 0x7f0b00fe
			public const int grey_D7 = 2131427582;
			
			// aapt resource value: 0x7f0b00ff
			public const int grey_E5 = 2131427583;
			
			// aapt resource value: 0x7f0b0100
			public const int grey_F7 = 2131427584;
			
			// aapt resource value: 0x7f0b0101
			public const int inputError = 2131427585;
			
			// aapt resource value: 0x7f0b0102
			public const int link_color = 2131427586;
			
			// aapt resource value: 0x7f0b0103
			public const int list_item_background_selector = 2131427587;
			
			// aapt resource value: 0x7f0b0104
			public const int main_controls_blue = 2131427588;
			
			// aapt resource value: 0x7f0b0105
			public const int navyblue_text_color = 2131427589;
			
			// aapt resource value: 0x7f0b0106
			public const int orange = 2131427590;
			
			// aapt resource value: 0x7f0b0107
			public const int orange_selected_bright = 2131427591;
			
			// aapt resource value: 0x7f0b0108
			public const int page_indicator_page = 2131427592;
			
			// aapt resource value: 0x7f0b0109
			public const int primaryText = 2131427593;
			
			// aapt resource value: 0x7f0b010a
			public const int profile_header_background = 2131427594;
			
			// aapt resource value: 0x7f0b010b
			public const int raspberry = 2131427595;
			
			// aapt resource value: 0x7f0b010c
			public const int red = 2131427596;
			
			// aapt resource value: 0x7f0b010d
			public const int rt_midgray = 2131427597;
			
			// aapt resource value: 0x7f0b010e
			public const int service_error = 2131427598;
			
			// aapt resource value: 0x7f0b010f
			public const int text_color_green = 2131427599;
			
			// aapt resource value: 0x7f0b0110
			public const int text_field_success = 2131427600;
			
			// aapt resource value: 0x7f0b0111
			public const int text_white_color = 2131427601;
			
			// aapt resource value: 0x7f0b0112
			public const int textview_blue_white = 2131427602;
			
			// aapt resource value: 0x7f0b0113
			public const int theme_blue = 2131427603;
			
			// aapt resource value: 0x7f0b0114
			public const int theme_color_dark = 2131427604;
			
			// aapt resource value: 0x7f0b0115
			public const int white_gray = 2131427605;
			
			// aapt resource value: 0x7f0b0116
			public const int yioner_state_pressed = 2131427606;
			
			// aapt resource value: 0x7f0b0117
			public const int feedSearchUnderline = 2131427607;
		}
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f0d010c
			public const int CardViewSmallRoundness = 2131558668;
			
			// aapt resource value: 0x7f0d010d
			public const int Dimen8 = 2131558669;
			
			// aapt resource value: 0x7f0d010e
			public const int NotificationPadding = 2131558670;
			
			// aapt resource value: 0x7f0d010f
			public const int _64dp = 2131558671;
			
			// aapt resource value: 0x7f0d0110
			public const int base_margin = 2131558672;
			
			// aapt resource value: 0x7f0d0111
			public const int chat_feedback_height = 2131558673;
			
			// aapt resource value: 0x7f0d0112
			public const int circle_radius = 2131558674;
			
			// aapt resource value: 0x7f0d0113
			public const int default_min_line = 2131558675;
			
			// aapt resource value: 0x7f0d0114
			public const int fin_liab_margin_top = 2131558676;
			
			// aapt resource value: 0x7f0d0115
			public const int image_spacing = 2131558677;
			
			// aapt resource value: 0x7f0d0116
			public const int item_feed_delete_anchor = 2131558678;
			
			// aapt resource value: 0x7f0d0117
			public const int micro_margin = 2131558679;
			
			// aapt resource value: 0x7f0d0118
			public const int pager_min_height = 2131558680;
			
			// aapt resource value: 0x7f0d0119
			public const int permission_button_small_width = 2131558681;
			
			// aapt resource value: 0x7f0d011a
			public const int primary_margin_internal = 2131558682;
			
			// aapt resource value: 0x7f0d011b
			public const int primary_margin_x2 = 2131558683;
			
			// aapt resource value: 0x7f0d011c
			public const int scale_6dp = 2131558684;
			
			// aapt resource value: 0x7f0d011d
			public const int thumb_size = 2131558685;
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f0202ce
			public const int Checked_49px = 2130838222;
			
			// aapt resource value: 0x7f0202cf
			public const int Checked_49pxO = 2130838223;
			
			// aapt resource value: 0x7f0202d0
			public const int Checked_49px_blue = 2130838224;
			
			// aapt resource value: 0x7f0202d1
			public const int Checked_49px_darkorange = 2130838225;
			
			// aapt resource value: 0x7f0202d2
			public const int Checked_49px_grayblue = 2130838226;
			
			// aapt resource value: 0x7f0202d3
			public const int Checked_49px_green = 2130838227;
			
			// aapt resource value: 0x7f0202d4
			public const int Checked_49px_orange = 2130838228;
			
			// aapt resource value: 0x7f0202d5
			public const int Checked_49px_red = 2130838229;
			
			// aapt resource value: 0x7f0202d6
			public const int ContactBubble = 2130838230;
			
			// aapt resource value: 0x7f0202d7
			public const int Deactivated_icon = 2130838231;
			
			// aapt resource value: 0x7f0202d8
			public const int DeleteSmall = 2130838232;
			
			// aapt resource value: 0x7f0202d9
			public const int Icon = 2130838233;
			
			// aapt resource value: 0x7f0202da
			public const int IconPermBiometrics = 2130838234;
			
			// aapt resource value: 0x7f0202db
			public const int IconPermGeo = 2130838235;
			
			// aapt resource value: 0x7f0202dc
			public const int Mail_Banner_Check = 2130838236;
			
			// aapt resource value: 0x7f0202dd
			public const int Missed_29px = 2130838237;
			
			// aapt resource value: 0x7f0202de
			public const int NoResourceStub = 2130838238;
			
			// aapt resource value: 0x7f0202df
			public const int action_close = 2130838239;
			
			// aapt resource value: 0x7f0202e0
			public const int address = 2130838240;
			
			// aapt resource value: 0x7f0202e1
			public const int arrow_down = 2130838241;
			
			// aapt resource value: 0x7f0202e2
			public const int arrow_left = 2130838242;
			
			// aapt resource value: 0x7f0202e3
			public const int arrow_up = 2130838243;
			
			// aapt resource value: 0x7f0202e4
			public const int attached_file_42_px = 2130838244;
			
			// aapt resource value: 0x7f0202e5
			public const int attached_file_42_px_docx = 2130838245;
			
			// aapt resource value: 0x7f0202e6
			public const int attached_file_42_px_jpg = 2130838246;
			
			// aapt resource value: 0x7f0202e7
			public const int attached_file_42_px_pdf = 2130838247;
			
			// aapt resource value: 0x7f0202e8
			public const int attached_file_42_px_png = 2130838248;
			
			// aapt resource value: 0x7f0202e9
			public const int attached_file_42_px_rtf = 2130838249;
			
			// aapt resource value: 0x7f0202ea
			public const int attached_file_42_px_txt = 2130838250;
			
			// aapt resource value: 0x7f0202eb
			public const int attached_file_42_px_xml = 2130838251;
			
			// aapt resource value: 0x7f0202ec
			public const int attachment = 2130838252;
			
			// aapt resource value: 0x7f0202ed
			public const int avatar = 2130838253;
			
			// aapt resource value: 0x7f0202ee
			public const int back_icon = 2130838254;
			
			// aapt resource value: 0x7f0202ef
			public const int background_selector = 2130838255;
			
			// aapt resource value: 0x7f0202f0
			public const int badge_bg = 2130838256;
			
			// aapt resource value: 0x7f0202f1
			public const int baneri_authorities = 2130838257;
			
			// aapt resource value: 0x7f0202f2
			public const int baneri_citizens = 2130838258;
			
			// aapt resource value: 0x7f0202f3
			public const int baneri_correctness_authority = 2130838259;
			
			// aapt resource value: 0x7f0202f4
			public const int baneri_correctness_child = 2130838260;
			
			// aapt resource value: 0x7f0202f5
			public const int baneri_correctness_other = 2130838261;
			
			// aapt resource value: 0x7f0202f6
			public const int baneri_correctness_teenager = 2130838262;
			
			// aapt resource value: 0x7f0202f7
			public const int baneri_disclaimer = 2130838263;
			
			// aapt resource value: 0x7f0202f8
			public const int baneri_expired_testing = 2130838264;
			
			// aapt resource value: 0x7f0202f9
			public const int baneri_technical = 2130838265;
			
			// aapt resource value: 0x7f0202fa
			public const int bank_card = 2130838266;
			
			// aapt resource value: 0x7f0202fb
			public const int bankcard_maestro = 2130838267;
			
			// aapt resource value: 0x7f0202fc
			public const int bankcard_mc = 2130838268;
			
			// aapt resource value: 0x7f0202fd
			public const int bankcard_mir = 2130838269;
			
			// aapt resource value: 0x7f0202fe
			public const int bankcard_visa = 2130838270;
			
			// aapt resource value: 0x7f0202ff
			public const int barsort_down = 2130838271;
			
			// aapt resource value: 0x7f020300
			public const int barsort_up = 2130838272;
			
			// aapt resource value: 0x7f020301
			public const int biometrics_confirmed = 2130838273;
			
			// aapt resource value: 0x7f020302
			public const int biometrics_unconfirmed = 2130838274;
			
			// aapt resource value: 0x7f020303
			public const int birth_certificate = 2130838275;
			
			// aapt resource value: 0x7f020304
			public const int button_green = 2130838276;
			
			// aapt resource value: 0x7f020305
			public const int calendar_not_done = 2130838277;
			
			// aapt resource value: 0x7f020306
			public const int calendar_not_fact_done = 2130838278;
			
			// aapt resource value: 0x7f020307
			public const int calendar_not_fact_failed = 2130838279;
			
			// aapt resource value: 0x7f020308
			public const int calendar_not_fact_passed = 2130838280;
			
			// aapt resource value: 0x7f020309
			public const int calendar_not_fact_rect = 2130838281;
			
			// aapt resource value: 0x7f02030a
			public const int card_mastercard = 2130838282;
			
			// aapt resource value: 0x7f02030b
			public const int card_mir = 2130838283;
			
			// aapt resource value: 0x7f02030c
			public const int card_visa = 2130838284;
			
			// aapt resource value: 0x7f02030d
			public const int chat_mini = 2130838285;
			
			// aapt resource value: 0x7f02030e
			public const int checkbox_off = 2130838286;
			
			// aapt resource value: 0x7f02030f
			public const int checkbox_on = 2130838287;
			
			// aapt resource value: 0x7f020310
			public const int checkbox_time = 2130838288;
			
			// aapt resource value: 0x7f020311
			public const int close = 2130838289;
			
			// aapt resource value: 0x7f020312
			public const int consent = 2130838290;
			
			// aapt resource value: 0x7f020313
			public const int copy_for_future_claims = 2130838291;
			
			// aapt resource value: 0x7f020314
			public const int cross = 2130838292;
			
			// aapt resource value: 0x7f020315
			public const int current_location = 2130838293;
			
			// aapt resource value: 0x7f020316
			public const int debtInCorrespondingStatus = 2130838294;
			
			// aapt resource value: 0x7f020317
			public const int debtInCorrespondingStatusBad = 2130838295;
			
			// aapt resource value: 0x7f020318
			public const int debtInCorrespondingStatusEmpty = 2130838296;
			
			// aapt resource value: 0x7f020319
			public const int defaultImg = 2130838297;
			
			// aapt resource value: 0x7f02031a
			public const int default_government_service = 2130838298;
			
			// aapt resource value: 0x7f02031b
			public const int drawer = 2130838299;
			
			// aapt resource value: 0x7f02031c
			public const int driving_licenses = 2130838300;
			
			// aapt resource value: 0x7f02031d
			public const int election_banner_aggregate = 2130838301;
			
			// aapt resource value: 0x7f02031e
			public const int election_banner_not_vote = 2130838302;
			
			// aapt resource value: 0x7f02031f
			public const int election_banner_voted = 2130838303;
			
			// aapt resource value: 0x7f020320
			public const int elplat_pay = 2130838304;
			
			// aapt resource value: 0x7f020321
			public const int envelope = 2130838305;
			
			// aapt resource value: 0x7f020322
			public const int feedback_card = 2130838306;
			
			// aapt resource value: 0x7f020323
			public const int feedback_dislike = 2130838307;
			
			// aapt resource value: 0x7f020324
			public const int feedback_like = 2130838308;
			
			// aapt resource value: 0x7f020325
			public const int finish_debt = 2130838309;
			
			// aapt resource value: 0x7f020326
			public const int foreign_passport = 2130838310;
			
			// aapt resource value: 0x7f020327
			public const int ic_arrow_black_up_d = 2130838311;
			
			// aapt resource value: 0x7f020328
			public const int ic_arrow_gray_down_d = 2130838312;
			
			// aapt resource value: 0x7f020329
			public const int ic_attention_medium_24dp = 2130838313;
			
			// aapt resource value: 0x7f02032a
			public const int ic_banner_error = 2130838314;
			
			// aapt resource value: 0x7f02032b
			public const int ic_banner_success = 2130838315;
			
			// aapt resource value: 0x7f02032c
			public const int ic_banner_warning = 2130838316;
			
			// aapt resource value: 0x7f02032d
			public const int ic_chat_attachment_24 = 2130838317;
			
			// aapt resource value: 0x7f02032e
			public const int ic_chat_camera_24 = 2130838318;
			
			// aapt resource value: 0x7f02032f
			public const int ic_chat_photo_24 = 2130838319;
			
			// aapt resource value: 0x7f020330
			public const int ic_chevron_down = 2130838320;
			
			// aapt resource value: 0x7f020331
			public const int ic_chevron_right = 2130838321;
			
			// aapt resource value: 0x7f020332
			public const int ic_chevron_up = 2130838322;
			
			// aapt resource value: 0x7f020333
			public const int ic_faq = 2130838323;
			
			// aapt resource value: 0x7f020334
			public const int ic_file_24dp = 2130838324;
			
			// aapt resource value: 0x7f020335
			public const int ic_fingerprint_error = 2130838325;
			
			// aapt resource value: 0x7f020336
			public const int ic_fingerprint_success = 2130838326;
			
			// aapt resource value: 0x7f020337
			public const int ic_history_medical = 2130838327;
			
			// aapt resource value: 0x7f020338
			public const int ic_ico_typebaner_debts = 2130838328;
			
			// aapt resource value: 0x7f020339
			public const int ic_ico_typebaner_feedsource_balloons = 2130838329;
			
			// aapt resource value: 0x7f02033a
			public const int ic_ico_typebaner_feedsource_feed = 2130838330;
			
			// aapt resource value: 0x7f02033b
			public const int ic_ico_typebaner_feedsource_message = 2130838331;
			
			// aapt resource value: 0x7f02033c
			public const int ic_ico_typebaner_gray = 2130838332;
			
			// aapt resource value: 0x7f02033d
			public const int ic_ico_typebaner_green = 2130838333;
			
			// aapt resource value: 0x7f02033e
			public const int ic_ico_typebaner_main = 2130838334;
			
			// aapt resource value: 0x7f02033f
			public const int ic_ico_typebaner_orange = 2130838335;
			
			// aapt resource value: 0x7f020340
			public const int ic_ico_typebaner_system_maintenance = 2130838336;
			
			// aapt resource value: 0x7f020341
			public const int ic_ico_typebaner_system_notification = 2130838337;
			
			// aapt resource value: 0x7f020342
			public const int ic_ico_warning_gray = 2130838338;
			
			// aapt resource value: 0x7f020343
			public const int ic_ico_warning_gray_blue = 2130838339;
			
			// aapt resource value: 0x7f020344
			public const int ic_ico_warning_green = 2130838340;
			
			// aapt resource value: 0x7f020345
			public const int ic_ico_warning_green_blue = 2130838341;
			
			// aapt resource value: 0x7f020346
			public const int ic_ico_warning_orange = 2130838342;
			
			// aapt resource value: 0x7f020347
			public const int ic_ico_warning_orange_blue = 2130838343;
			
			// aapt resource value: 0x7f020348
			public const int ic_icon_gis_default = 2130838344;
			
			// aapt resource value: 0x7f020349
			public const int ic_icon_gis_paid = 2130838345;
			
			// aapt resource value: 0x7f02034a
			public const int ic_icon_gis_pending = 2130838346;
			
			// aapt resource value: 0x7f02034b
			public const int ic_icon_gis_ready = 2130838347;
			
			// aapt resource value: 0x7f02034c
			public const int ic_icon_gis_sent = 2130838348;
			
			// aapt resource value: 0x7f02034d
			public const int ic_icon_gis_success = 2130838349;
			
			// aapt resource value: 0x7f02034e
			public const int ic_icon_gis_uploading = 2130838350;
			
			// aapt resource value: 0x7f02034f
			public const int ic_icon_order_status_alert = 2130838351;
			
			// aapt resource value: 0x7f020350
			public const int ic_icon_order_status_all = 2130838352;
			
			// aapt resource value: 0x7f020351
			public const int ic_icon_order_status_appointment = 2130838353;
			
			// aapt resource value: 0x7f020352
			public const int ic_icon_order_status_approved = 2130838354;
			
			// aapt resource value: 0x7f020353
			public const int ic_icon_order_status_awaiting = 2130838355;
			
			// aapt resource value: 0x7f020354
			public const int ic_icon_order_status_freeze = 2130838356;
			
			// aapt resource value: 0x7f020355
			public const int ic_icon_order_status_in_proccess = 2130838357;
			
			// aapt resource value: 0x7f020356
			public const int ic_icon_order_status_paid = 2130838358;
			
			// aapt resource value: 0x7f020357
			public const int ic_icon_order_status_ready = 2130838359;
			
			// aapt resource value: 0x7f020358
			public const int ic_icon_order_status_support = 2130838360;
			
			// aapt resource value: 0x7f020359
			public const int ic_icon_order_status_triggered = 2130838361;
			
			// aapt resource value: 0x7f02035a
			public const int ic_info_black = 2130838362;
			
			// aapt resource value: 0x7f02035b
			public const int ic_inform_24dp = 2130838363;
			
			// aapt resource value: 0x7f02035c
			public const int ic_insert_photo_black_24dp = 2130838364;
			
			// aapt resource value: 0x7f02035d
			public const int ic_launcher = 2130838365;
			
			// aapt resource value: 0x7f02035e
			public const int ic_list_status_aeml = 2130838366;
			
			// aapt resource value: 0x7f02035f
			public const int ic_list_status_aezh = 2130838367;
			
			// aapt resource value: 0x7f020360
			public const int ic_list_status_aget = 2130838368;
			
			// aapt resource value: 0x7f020361
			public const int ic_list_status_aggj = 2130838369;
			
			// aapt resource value: 0x7f020362
			public const int ic_list_status_agoj = 2130838370;
			
			// aapt resource value: 0x7f020363
			public const int ic_list_status_ajcj = 2130838371;
			
			// aapt resource value: 0x7f020364
			public const int ic_list_status_ajfg = 2130838372;
			
			// aapt resource value: 0x7f020365
			public const int ic_list_status_ajfh = 2130838373;
			
			// aapt resource value: 0x7f020366
			public const int ic_list_status_ajfi = 2130838374;
			
			// aapt resource value: 0x7f020367
			public const int ic_list_status_ajfj = 2130838375;
			
			// aapt resource value: 0x7f020368
			public const int ic_list_status_ajpj = 2130838376;
			
			// aapt resource value: 0x7f020369
			public const int ic_list_status_apej = 2130838377;
			
			// aapt resource value: 0x7f02036a
			public const int ic_list_status_apel = 2130838378;
			
			// aapt resource value: 0x7f02036b
			public const int ic_list_status_apoh = 2130838379;
			
			// aapt resource value: 0x7f02036c
			public const int ic_mtrl_chip_close_circle = 2130838380;
			
			// aapt resource value: 0x7f02036d
			public const int ic_no_avatar_40 = 2130838381;
			
			// aapt resource value: 0x7f02036e
			public const int ic_offbtn = 2130838382;
			
			// aapt resource value: 0x7f02036f
			public const int ic_onbtn = 2130838383;
			
			// aapt resource value: 0x7f020370
			public const int ic_photo_camera_24dp = 2130838384;
			
			// aapt resource value: 0x7f020371
			public const int ic_region = 2130838385;
			
			// aapt resource value: 0x7f020372
			public const int ic_serv = 2130838386;
			
			// aapt resource value: 0x7f020373
			public const int ic_shield_error = 2130838387;
			
			// aapt resource value: 0x7f020374
			public const int ic_shield_sent = 2130838388;
			
			// aapt resource value: 0x7f020375
			public const int ic_shield_success = 2130838389;
			
			// aapt resource value: 0x7f020376
			public const int ic_skip = 2130838390;
			
			// aapt resource value: 0x7f020377
			public const int ic_small_checked = 2130838391;
			
			// aapt resource value: 0x7f020378
			public const int icon_default = 2130838392;
			
			// aapt resource value: 0x7f020379
			public const int icon_doc1 = 2130838393;
			
			// aapt resource value: 0x7f02037a
			public const int icon_image2 = 2130838394;
			
			// aapt resource value: 0x7f02037b
			public const int icon_jpg1 = 2130838395;
			
			// aapt resource value: 0x7f02037c
			public const int icon_pay_vkpay = 2130838396;
			
			// aapt resource value: 0x7f02037d
			public const int icon_pdf1 = 2130838397;
			
			// aapt resource value: 0x7f02037e
			public const int icon_rtf1 = 2130838398;
			
			// aapt resource value: 0x7f02037f
			public const int icon_txt1 = 2130838399;
			
			// aapt resource value: 0x7f020380
			public const int illustration_placeholder_rectangle = 2130838400;
			
			// aapt resource value: 0x7f020381
			public const int img_placeholder = 2130838401;
			
			// aapt resource value: 0x7f020382
			public const int indicatorSingle = 2130838402;
			
			// aapt resource value: 0x7f020383
			public const int informer_favourite = 2130838403;
			
			// aapt resource value: 0x7f020384
			public const int informer_gai = 2130838404;
			
			// aapt resource value: 0x7f020385
			public const int informer_jkh = 2130838405;
			
			// aapt resource value: 0x7f020386
			public const int informer_nalog = 2130838406;
			
			// aapt resource value: 0x7f020387
			public const int informer_pensionfund = 2130838407;
			
			// aapt resource value: 0x7f020388
			public const int informer_school = 2130838408;
			
			// aapt resource value: 0x7f020389
			public const int inn = 2130838409;
			
			// aapt resource value: 0x7f02038a
			public const int last_payment = 2130838410;
			
			// aapt resource value: 0x7f02038b
			public const int left_arrow = 2130838411;
			
			// aapt resource value: 0x7f02038c
			public const int list_icon_expanded = 2130838412;
			
			// aapt resource value: 0x7f02038d
			public const int list_icon_normal = 2130838413;
			
			// aapt resource value: 0x7f02038e
			public const int logo_beeline = 2130838414;
			
			// aapt resource value: 0x7f02038f
			public const int logo_megafone = 2130838415;
			
			// aapt resource value: 0x7f020390
			public const int logo_mts = 2130838416;
			
			// aapt resource value: 0x7f020391
			public const int logo_tele2 = 2130838417;
			
			// aapt resource value: 0x7f020392
			public const int lordarel = 2130838418;
			
			// aapt resource value: 0x7f020393
			public const int main_menu_ad = 2130838419;
			
			// aapt resource value: 0x7f020394
			public const int main_menu_ad_green = 2130838420;
			
			// aapt resource value: 0x7f020395
			public const int main_menu_attach = 2130838421;
			
			// aapt resource value: 0x7f020396
			public const int main_menu_attach_green = 2130838422;
			
			// aapt resource value: 0x7f020397
			public const int main_menu_catalog = 2130838423;
			
			// aapt resource value: 0x7f020398
			public const int main_menu_catalog_green = 2130838424;
			
			// aapt resource value: 0x7f020399
			public const int main_menu_example = 2130838425;
			
			// aapt resource value: 0x7f02039a
			public const int main_menu_example_green = 2130838426;
			
			// aapt resource value: 0x7f02039b
			public const int main_menu_info = 2130838427;
			
			// aapt resource value: 0x7f02039c
			public const int main_menu_info_green = 2130838428;
			
			// aapt resource value: 0x7f02039d
			public const int main_menu_messages = 2130838429;
			
			// aapt resource value: 0x7f02039e
			public const int main_menu_messages_green = 2130838430;
			
			// aapt resource value: 0x7f02039f
			public const int main_menu_params = 2130838431;
			
			// aapt resource value: 0x7f0203a0
			public const int main_menu_params_green = 2130838432;
			
			// aapt resource value: 0x7f0203a1
			public const int main_menu_reminders = 2130838433;
			
			// aapt resource value: 0x7f0203a2
			public const int main_menu_serv = 2130838434;
			
			// aapt resource value: 0x7f0203a3
			public const int main_menu_serv_green = 2130838435;
			
			// aapt resource value: 0x7f0203a4
			public const int map_error_dialog_icon = 2130838436;
			
			// aapt resource value: 0x7f0203a5
			public const int mapmarker = 2130838437;
			
			// aapt resource value: 0x7f0203a6
			public const int mapmarkerred = 2130838438;
			
			// aapt resource value: 0x7f0203a7
			public const int megafon = 2130838439;
			
			// aapt resource value: 0x7f0203a8
			public const int military_card = 2130838440;
			
			// aapt resource value: 0x7f0203a9
			public const int modal_delete_card = 2130838441;
			
			// aapt resource value: 0x7f0203aa
			public const int moscow = 2130838442;
			
			// aapt resource value: 0x7f0203ab
			public const int motiv = 2130838443;
			
			// aapt resource value: 0x7f0203ac
			public const int mtc = 2130838444;
			
			// aapt resource value: 0x7f0203ad
			public const int no_connection_icon = 2130838445;
			
			// aapt resource value: 0x7f0203ae
			public const int no_data = 2130838446;
			
			// aapt resource value: 0x7f0203af
			public const int notification = 2130838447;
			
			// aapt resource value: 0x7f0203b0
			public const int odnoklassniki = 2130838448;
			
			// aapt resource value: 0x7f0203b1
			public const int odnoklassniki_inactive = 2130838449;
			
			// aapt resource value: 0x7f0203b2
			public const int oops_general_error = 2130838450;
			
			// aapt resource value: 0x7f0203b3
			public const int oops_no_connection = 2130838451;
			
			// aapt resource value: 0x7f0203b4
			public const int paid = 2130838452;
			
			// aapt resource value: 0x7f0203b5
			public const int passport = 2130838453;
			
			// aapt resource value: 0x7f0203b6
			public const int pay_ewallets = 2130838454;
			
			// aapt resource value: 0x7f0203b7
			public const int pincode_dot_filled = 2130838455;
			
			// aapt resource value: 0x7f0203b8
			public const int pincode_dot_hidden = 2130838456;
			
			// aapt resource value: 0x7f0203b9
			public const int placemark_ic = 2130838457;
			
			// aapt resource value: 0x7f0203ba
			public const int polis = 2130838458;
			
			// aapt resource value: 0x7f0203bb
			public const int qiwi_pay = 2130838459;
			
			// aapt resource value: 0x7f0203bc
			public const int receipt_black = 2130838460;
			
			// aapt resource value: 0x7f0203bd
			public const int receipt_ico_black = 2130838461;
			
			// aapt resource value: 0x7f0203be
			public const int receipt_order_ico_desactive = 2130838462;
			
			// aapt resource value: 0x7f0203bf
			public const int reject_link_ico = 2130838463;
			
			// aapt resource value: 0x7f0203c0
			public const int round_background = 2130838464;
			
			// aapt resource value: 0x7f0203c1
			public const int search = 2130838465;
			
			// aapt resource value: 0x7f0203c2
			public const int service_unavailable_icon = 2130838466;
			
			// aapt resource value: 0x7f0203c3
			public const int snils_card = 2130838467;
			
			// aapt resource value: 0x7f0203c4
			public const int stage_debt = 2130838468;
			
			// aapt resource value: 0x7f0203c5
			public const int star_active = 2130838469;
			
			// aapt resource value: 0x7f0203c6
			public const int star_empty = 2130838470;
			
			// aapt resource value: 0x7f0203c7
			public const int star_small_active = 2130838471;
			
			// aapt resource value: 0x7f0203c8
			public const int star_small_empty = 2130838472;
			
			// aapt resource value: 0x7f0203c9
			public const int taxi_card = 2130838473;
			
			// aapt resource value: 0x7f0203ca
			public const int tinkoff = 2130838474;
			
			// aapt resource value: 0x7f0203cb
			public const int top_bottom_accent_border = 2130838475;
			
			// aapt resource value: 0x7f0203cc
			public const int trash = 2130838476;
			
			// aapt resource value: 0x7f0203cd
			public const int viber = 2130838477;
			
			// aapt resource value: 0x7f0203ce
			public const int viber_inactive = 2130838478;
			
			// aapt resource value: 0x7f0203cf
			public const int vk = 2130838479;
			
			// aapt resource value: 0x7f0203d0
			public const int vk_inactive = 2130838480;
			
			// aapt resource value: 0x7f0203d1
			public const int welvarex_Ural = 2130838481;
			
			// aapt resource value: 0x7f0203d2
			public const int yandexdengi_pay = 2130838482;
			
			// aapt resource value: 0x7f0203d3
			public const int yota = 2130838483;
			
			// aapt resource value: 0x7f020e00
			public const int tutorial_slide_one = 2130841088;
			
			// aapt resource value: 0x7f020e01
			public const int tutorial_slide_two = 2130841089;
			
			// aapt resource value: 0x7f020e02
			public const int tutorial_slide_three = 2130841090;
			
			// aapt resource value: 0x7f020e03
			public const int tutorial_slide_four = 2130841091;
			// aapt resource value: 0x7f0203d4
			public const int error_noconnection = 2130838484;
			
			// aapt resource value: 0x7f0203d5
			public const int error_servererror = 2130838485;
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0e05e4
			public const int AccessDataLayout = 2131625444;
			
			// aapt resource value: 0x7f0e05e5
			public const int Amount = 2131625445;
			
			// aapt resource value: 0x7f0e05e6
			public const int ArrowImage = 2131625446;
			
			// aapt resource value: 0x7f0e05e7
			public const int AttachmentThumb = 2131625447;
			
			// aapt resource value: 0x7f0e05e8
			public const int BannerIcon = 2131625448;
			
			// aapt resource value: 0x7f0e05e9
			public const int BannerLayout = 2131625449;
			
			// aapt resource value: 0x7f0e05ea
			public const int BannerRoot = 2131625450;
			
			// aapt resource value: 0x7f0e05eb
			public const int BannerText = 2131625451;
			
			// aapt resource value: 0x7f0e05ec
			public const int BannerTitle = 2131625452;
			
			// aapt resource value: 0x7f0e05ed
			public const int BillSumTitle = 2131625453;
			
			// aapt resource value: 0x7f0e05ee
			public const int BottomLayout = 2131625454;
			
			// aapt resource value: 0x7f0e05ef
			public const int ButtonChangePersonData = 2131625455;
			
			// aapt resource value: 0x7f0e05f0
			public const int ButtonContainer = 2131625456;
			
			// aapt resource value: 0x7f0e05f1
			public const int ButtonFingerprintCancel = 2131625457;
			
			// aapt resource value: 0x7f0e05f2
			public const int ButtonFingerprintNo = 2131625458;
			
			// aapt resource value: 0x7f0e05f3
			public const int ButtonFingerprintYes = 2131625459;
			
			// aapt resource value: 0x7f0e05f4
			public const int ButtonSendAgainPincode = 2131625460;
			
			// aapt resource value: 0x7f0e05f5
			public const int CancelButton = 2131625461;
			
			// aapt resource value: 0x7f0e05f6
			public const int CatalogCategorySubcategoryIcon = 2131625462;
			
			// aapt resource value: 0x7f0e05f7
			public const int CatalogCategorySubcategoryTitle = 2131625463;
			
			// aapt resource value: 0x7f0e05f8
			public const int CatalogCategorySubcategoryTitleDescription = 2131625464;
			
			// aapt resource value: 0x7f0e05f9
			public const int CatalogDepartmentsTabLayout = 2131625465;
			
			// aapt resource value: 0x7f0e05fa
			public const int CatalogDepartmentsViewPager = 2131625466;
			
			// aapt resource value: 0x7f0e05fb
			public const int CategoriesRecyclerView = 2131625467;
			
			// aapt resource value: 0x7f0e05fc
			public const int CategoriesSearchNoResultLayout = 2131625468;
			
			// aapt resource value: 0x7f0e05fd
			public const int CloseBage = 2131625469;
			
			// aapt resource value: 0x7f0e05fe
			public const int CloseBannerIcon = 2131625470;
			
			// aapt resource value: 0x7f0e05ff
			public const int CommentText = 2131625471;
			
			// aapt resource value: 0x7f0e0600
			public const int ContentFrame = 2131625472;
			
			// aapt resource value: 0x7f0e0601
			public const int DebtRelativeLayout = 2131625473;
			
			// aapt resource value: 0x7f0e0602
			public const int DebtsProgress = 2131625474;
			
			// aapt resource value: 0x7f0e0603
			public const int DebtsRecyclerView = 2131625475;
			
			// aapt resource value: 0x7f0e0604
			public const int DepartmentHideTip = 2131625476;
			
			// aapt resource value: 0x7f0e0605
			public const int DepartmentShowTip = 2131625477;
			
			// aapt resource value: 0x7f0e0606
			public const int DepartmentsRecyclerView = 2131625478;
			
			// aapt resource value: 0x7f0e0607
			public const int DepartmentsSearchNoResultLayout = 2131625479;
			
			// aapt resource value: 0x7f0e0608
			public const int EmptyStateView = 2131625480;
			
			// aapt resource value: 0x7f0e0609
			public const int FacilityItemCallCenterPhone = 2131625481;
			
			// aapt resource value: 0x7f0e060a
			public const int FacilityItemCallCenterPhoneContainer = 2131625482;
			
			// aapt resource value: 0x7f0e060b
			public const int FacilityItemContactFunctionary = 2131625483;
			
			// aapt resource value: 0x7f0e060c
			public const int FacilityItemContactPhone = 2131625484;
			
			// aapt resource value: 0x7f0e060d
			public const int FacilityItemContactPhoneContainer = 2131625485;
			
			// aapt resource value: 0x7f0e060e
			public const int FacilityItemDirector = 2131625486;
			
			// aapt resource value: 0x7f0e060f
			public const int FacilityItemEmail = 2131625487;
			
			// aapt resource value: 0x7f0e0610
			public const int FacilityItemEmailContainer = 2131625488;
			
			// aapt resource value: 0x7f0e0611
			public const int FacilityItemOfficeAdress = 2131625489;
			
			// aapt resource value: 0x7f0e0612
			public const int FacilityItemOfficeAdressContainer = 2131625490;
			
			// aapt resource value: 0x7f0e0613
			public const int FacilityItemOfficeFax = 2131625491;
			
			// aapt resource value: 0x7f0e0614
			public const int FacilityItemOfficeFaxContainer = 2131625492;
			
			// aapt resource value: 0x7f0e0615
			public const int FacilityItemOfficeWeb = 2131625493;
			
			// aapt resource value: 0x7f0e0616
			public const int FacilityItemOfficeWebContainer = 2131625494;
			
			// aapt resource value: 0x7f0e0617
			public const int FacilityItemSchedule = 2131625495;
			
			// aapt resource value: 0x7f0e0618
			public const int FacilityItemWebSiteUrl = 2131625496;
			
			// aapt resource value: 0x7f0e0619
			public const int FacilityItemWebSiteUrlContainer = 2131625497;
			
			// aapt resource value: 0x7f0e061a
			public const int FeeIssueBody = 2131625498;
			
			// aapt resource value: 0x7f0e061b
			public const int FeeIssueHeader = 2131625499;
			
			// aapt resource value: 0x7f0e061c
			public const int FeeIssueLL = 2131625500;
			
			// aapt resource value: 0x7f0e061d
			public const int FeedbackMessage = 2131625501;
			
			// aapt resource value: 0x7f0e061e
			public const int FileName = 2131625502;
			
			// aapt resource value: 0x7f0e061f
			public const int FineRelativeLayout = 2131625503;
			
			// aapt resource value: 0x7f0e0620
			public const int Get_pdf = 2131625504;
			
			// aapt resource value: 0x7f0e0621
			public const int GibddSaleInfoImage = 2131625505;
			
			// aapt resource value: 0x7f0e0622
			public const int Headse = 2131625506;
			
			// aapt resource value: 0x7f0e0623
			public const int Headset = 2131625507;
			
			// aapt resource value: 0x7f0e0624
			public const int HiddenDebtInfoLayout = 2131625508;
			
			// aapt resource value: 0x7f0e0625
			public const int HiddenFineInfoLayout = 2131625509;
			
			// aapt resource value: 0x7f0e0626
			public const int HiddenPaymentDetailsLayout = 2131625510;
			
			// aapt resource value: 0x7f0e0627
			public const int Icon = 2131625511;
			
			// aapt resource value: 0x7f0e0628
			public const int ImageViewFeedback = 2131625512;
			
			// aapt resource value: 0x7f0e0629
			public const int InfoLayout = 2131625513;
			
			// aapt resource value: 0x7f0e062a
			public const int LayoutFileShortname = 2131625514;
			
			// aapt resource value: 0x7f0e062b
			public const int LinLayRootContainer = 2131625515;
			
			// aapt resource value: 0x7f0e062c
			public const int LinearLayoutPincode = 2131625516;
			
			// aapt resource value: 0x7f0e062d
			public const int LockInfoText = 2131625517;
			
			// aapt resource value: 0x7f0e062e
			public const int MainTitleTextView = 2131625518;
			
			// aapt resource value: 0x7f0e062f
			public const int MenuButton = 2131625519;
			
			// aapt resource value: 0x7f0e0630
			public const int MyRegion = 2131625520;
			
			// aapt resource value: 0x7f0e0631
			public const int OldSumm = 2131625521;
			
			// aapt resource value: 0x7f0e0632
			public const int PFholder = 2131625522;
			
			// aapt resource value: 0x7f0e0633
			public const int PTholder = 2131625523;
			
			// aapt resource value: 0x7f0e0634
			public const int PayButton = 2131625524;
			
			// aapt resource value: 0x7f0e0635
			public const int PaymentDetailsRelativeLayout = 2131625525;
			
			// aapt resource value: 0x7f0e0636
			public const int PersonalData_Edit_BirthDate_Root = 2131625526;
			
			// aapt resource value: 0x7f0e0637
			public const int PersonalData_Edit_Citizineship = 2131625527;
			
			// aapt resource value: 0x7f0e0638
			public const int PhoneText = 2131625528;
			
			// aapt resource value: 0x7f0e0639
			public const int RecyclerListView = 2131625529;
			
			// aapt resource value: 0x7f0e063a
			public const int RegionIndicatorImage = 2131625530;
			
			// aapt resource value: 0x7f0e063b
			public const int RegistrationNextButton = 2131625531;
			
			// aapt resource value: 0x7f0e063c
			public const int ResultIcon = 2131625532;
			
			// aapt resource value: 0x7f0e063d
			public const int ResultSubtitle = 2131625533;
			
			// aapt resource value: 0x7f0e063e
			public const int ResultTitle = 2131625534;
			
			// aapt resource value: 0x7f0e063f
			public const int RootViewLayout = 2131625535;
			
			// aapt resource value: 0x7f0e0640
			public const int Rublsign = 2131625536;
			
			// aapt resource value: 0x7f0e0641
			public const int SaleInfoView = 2131625537;
			
			// aapt resource value: 0x7f0e0642
			public const int SeparatorView = 2131625538;
			
			// aapt resource value: 0x7f0e0643
			public const int SignDocumentsLayout = 2131625539;
			
			// aapt resource value: 0x7f0e0644
			public const int SituationsRecyclerView = 2131625540;
			
			// aapt resource value: 0x7f0e0645
			public const int SituationsSearchNoResultLayout = 2131625541;
			
			// aapt resource value: 0x7f0e0646
			public const int SliderLayout = 2131625542;
			
			// aapt resource value: 0x7f0e0647
			public const int SnackbarLayout = 2131625543;
			
			// aapt resource value: 0x7f0e0648
			public const int SubmitButton = 2131625544;
			
			// aapt resource value: 0x7f0e0649
			public const int TZholder = 2131625545;
			
			// aapt resource value: 0x7f0e064a
			public const int TextViewRateTitle = 2131625546;
			
			// aapt resource value: 0x7f0e064b
			public const int TextView_Debt = 2131625547;
			
			// aapt resource value: 0x7f0e064c
			public const int TextView_Fine = 2131625548;
			
			// aapt resource value: 0x7f0e064d
			public const int TextView_Payment = 2131625549;
			
			// aapt resource value: 0x7f0e064e
			public const int Title = 2131625550;
			
			// aapt resource value: 0x7f0e064f
			public const int TitleLabel = 2131625551;
			
			// aapt resource value: 0x7f0e0650
			public const int TvComment = 2131625552;
			
			// aapt resource value: 0x7f0e0651
			public const int TvEpguComment = 2131625553;
			
			// aapt resource value: 0x7f0e0652
			public const int TvHideDepartmentTip = 2131625554;
			
			// aapt resource value: 0x7f0e0653
			public const int TvHideEpguTip = 2131625555;
			
			// aapt resource value: 0x7f0e0654
			public const int TvShowDepartmentTip = 2131625556;
			
			// aapt resource value: 0x7f0e0655
			public const int TvShowEpguTip = 2131625557;
			
			// aapt resource value: 0x7f0e0656
			public const int UnathorizedMessageText = 2131625558;
			
			// aapt resource value: 0x7f0e0657
			public const int VehicleConfirmation = 2131625559;
			
			// aapt resource value: 0x7f0e0658
			public const int ViewContactFunctionary = 2131625560;
			
			// aapt resource value: 0x7f0e0659
			public const int ViewDirector = 2131625561;
			
			// aapt resource value: 0x7f0e065a
			public const int ViewSchedule = 2131625562;
			
			// aapt resource value: 0x7f0e065b
			public const int ab_button = 2131625563;
			
			// aapt resource value: 0x7f0e065c
			public const int about_application_version = 2131625564;
			
			// aapt resource value: 0x7f0e065d
			public const int act_number_edit = 2131625565;
			
			// aapt resource value: 0x7f0e065e
			public const int act_number_tip_image = 2131625566;
			
			// aapt resource value: 0x7f0e065f
			public const int action_addchild_text = 2131625567;
			
			// aapt resource value: 0x7f0e0660
			public const int action_back_search = 2131625568;
			
			// aapt resource value: 0x7f0e0661
			public const int action_button = 2131625569;
			
			// aapt resource value: 0x7f0e0662
			public const int action_main_search = 2131625570;
			
			// aapt resource value: 0x7f0e0663
			public const int action_print = 2131625571;
			
			// aapt resource value: 0x7f0e0664
			public const int action_repeat = 2131625572;
			
			// aapt resource value: 0x7f0e0665
			public const int action_search = 2131625573;
			
			// aapt resource value: 0x7f0e0666
			public const int action_search_public_places = 2131625574;
			
			// aapt resource value: 0x7f0e0667
			public const int action_search_settings = 2131625575;
			
			// aapt resource value: 0x7f0e0668
			public const int addAttachmentView = 2131625576;
			
			// aapt resource value: 0x7f0e0669
			public const int addCarLayout = 2131625577;
			
			// aapt resource value: 0x7f0e066a
			public const int addInfoLinearLayout = 2131625578;
			
			// aapt resource value: 0x7f0e066b
			public const int addressLiving = 2131625579;
			
			// aapt resource value: 0x7f0e066c
			public const int addressRegistration = 2131625580;
			
			// aapt resource value: 0x7f0e066d
			public const int addressTip = 2131625581;
			
			// aapt resource value: 0x7f0e066e
			public const int addresses_is_same_switch = 2131625582;
			
			// aapt resource value: 0x7f0e066f
			public const int all_content = 2131625583;
			
			// aapt resource value: 0x7f0e0670
			public const int amount = 2131625584;
			
			// aapt resource value: 0x7f0e0671
			public const int app_bar_layout = 2131625585;
			
			// aapt resource value: 0x7f0e0672
			public const int appointment_history_comment_hide_tip = 2131625586;
			
			// aapt resource value: 0x7f0e0673
			public const int appointment_history_comment_show_tip = 2131625587;
			
			// aapt resource value: 0x7f0e0674
			public const int appointment_history_comment_text = 2131625588;
			
			// aapt resource value: 0x7f0e0675
			public const int arrow_back = 2131625589;
			
			// aapt resource value: 0x7f0e0676
			public const int arrow_customers_image = 2131625590;
			
			// aapt resource value: 0x7f0e0677
			public const int arrow_how_to_get_service_image = 2131625591;
			
			// aapt resource value: 0x7f0e0678
			public const int arrow_image = 2131625592;
			
			// aapt resource value: 0x7f0e0679
			public const int arrow_law_acts_image = 2131625593;
			
			// aapt resource value: 0x7f0e067a
			public const int arrow_organization_image = 2131625594;
			
			// aapt resource value: 0x7f0e067b
			public const int arrow_payments_image = 2131625595;
			
			// aapt resource value: 0x7f0e067c
			public const int arrow_reasons_image = 2131625596;
			
			// aapt resource value: 0x7f0e067d
			public const int arrow_results_image = 2131625597;
			
			// aapt resource value: 0x7f0e067e
			public const int arrow_task_order_image = 2131625598;
			
			// aapt resource value: 0x7f0e067f
			public const int arrow_time_limits_image = 2131625599;
			
			// aapt resource value: 0x7f0e0680
			public const int arrowimage = 2131625600;
			
			// aapt resource value: 0x7f0e0681
			public const int attachmentLayout = 2131625601;
			
			// aapt resource value: 0x7f0e0682
			public const int attachments_view = 2131625602;
			
			// aapt resource value: 0x7f0e0683
			public const int attchsLst = 2131625603;
			
			// aapt resource value: 0x7f0e0684
			public const int auth_web_view = 2131625604;
			
			// aapt resource value: 0x7f0e0685
			public const int avatarImageView = 2131625605;
			
			// aapt resource value: 0x7f0e0686
			public const int backButton = 2131625606;
			
			// aapt resource value: 0x7f0e0687
			public const int backSpace2 = 2131625607;
			
			// aapt resource value: 0x7f0e0688
			public const int badge_layout = 2131625608;
			
			// aapt resource value: 0x7f0e0689
			public const int banner = 2131625609;
			
			// aapt resource value: 0x7f0e068a
			public const int bannerContainer = 2131625610;
			
			// aapt resource value: 0x7f0e068b
			public const int bannerIcon = 2131625611;
			
			// aapt resource value: 0x7f0e068c
			public const int bannerShortContainer = 2131625612;
			
			// aapt resource value: 0x7f0e068d
			public const int bannerSubHeader = 2131625613;
			
			// aapt resource value: 0x7f0e068e
			public const int bannerTitle = 2131625614;
			
			// aapt resource value: 0x7f0e068f
			public const int banner_body_txt = 2131625615;
			
			// aapt resource value: 0x7f0e0690
			public const int banner_card_view = 2131625616;
			
			// aapt resource value: 0x7f0e0691
			public const int banner_close_btn = 2131625617;
			
			// aapt resource value: 0x7f0e0692
			public const int banner_header_txt = 2131625618;
			
			// aapt resource value: 0x7f0e0693
			public const int banner_icon_title = 2131625619;
			
			// aapt resource value: 0x7f0e0694
			public const int banner_text_title = 2131625620;
			
			// aapt resource value: 0x7f0e0695
			public const int banners_indicator = 2131625621;
			
			// aapt resource value: 0x7f0e0696
			public const int banners_view_pager = 2131625622;
			
			// aapt resource value: 0x7f0e0697
			public const int base_drawer_layout = 2131625623;
			
			// aapt resource value: 0x7f0e0698
			public const int birth_date = 2131625624;
			
			// aapt resource value: 0x7f0e0699
			public const int body = 2131625625;
			
			// aapt resource value: 0x7f0e069a
			public const int body_layout = 2131625626;
			
			// aapt resource value: 0x7f0e069b
			public const int btnDoNotTurnOnMail = 2131625627;
			
			// aapt resource value: 0x7f0e069c
			public const int btnTurnOnMail = 2131625628;
			
			// aapt resource value: 0x7f0e069d
			public const int btn_save = 2131625629;
			
			// aapt resource value: 0x7f0e069e
			public const int btn_view_attachment = 2131625630;
			
			// aapt resource value: 0x7f0e069f
			public const int btn_view_signature = 2131625631;
			
			// aapt resource value: 0x7f0e06a0
			public const int btnremindLater = 2131625632;
			
			// aapt resource value: 0x7f0e06a1
			public const int burger = 2131625633;
			
			// aapt resource value: 0x7f0e06a2
			public const int burgerContainer = 2131625634;
			
			// aapt resource value: 0x7f0e06a3
			public const int button = 2131625635;
			
			// aapt resource value: 0x7f0e06a4
			public const int button1 = 2131625636;
			
			// aapt resource value: 0x7f0e06a5
			public const int buttonLayout = 2131625637;
			
			// aapt resource value: 0x7f0e06a6
			public const int button_back = 2131625638;
			
			// aapt resource value: 0x7f0e06a7
			public const int button_filter = 2131625639;
			
			// aapt resource value: 0x7f0e06a8
			public const int button_more = 2131625640;
			
			// aapt resource value: 0x7f0e06a9
			public const int button_save = 2131625641;
			
			// aapt resource value: 0x7f0e06aa
			public const int button_support = 2131625642;
			
			// aapt resource value: 0x7f0e06ab
			public const int cached_loading_progress = 2131625643;
			
			// aapt resource value: 0x7f0e06ac
			public const int cardViewBanner = 2131625644;
			
			// aapt resource value: 0x7f0e06ad
			public const int catalogDepartmentSearchBlock = 2131625645;
			
			// aapt resource value: 0x7f0e06ae
			public const int catalogDepartmentSearchView = 2131625646;
			
			// aapt resource value: 0x7f0e06af
			public const int catalog_department_address = 2131625647;
			
			// aapt resource value: 0x7f0e06b0
			public const int catalog_department_image = 2131625648;
			
			// aapt resource value: 0x7f0e06b1
			public const int catalog_department_name = 2131625649;
			
			// aapt resource value: 0x7f0e06b2
			public const int catalog_departments_contacts_info_list_view = 2131625650;
			
			// aapt resource value: 0x7f0e06b3
			public const int catalog_fragment = 2131625651;
			
			// aapt resource value: 0x7f0e06b4
			public const int catalogsubservicedocuments_bottom_line = 2131625652;
			
			// aapt resource value: 0x7f0e06b5
			public const int catalogsubservicedocuments_doc_list_for_prepare = 2131625653;
			
			// aapt resource value: 0x7f0e06b6
			public const int catalogsubservicedocuments_doc_list_for_prepare_empty = 2131625654;
			
			// aapt resource value: 0x7f0e06b7
			public const int catalogsubservicedocuments_doc_list_for_result = 2131625655;
			
			// aapt resource value: 0x7f0e06b8
			public const int catalogsubservicedocuments_doc_list_for_result_empty = 2131625656;
			
			// aapt resource value: 0x7f0e06b9
			public const int catalogsubservicedocuments_item_amount = 2131625657;
			
			// aapt resource value: 0x7f0e06ba
			public const int catalogsubservicedocuments_item_arrow = 2131625658;
			
			// aapt resource value: 0x7f0e06bb
			public const int catalogsubservicedocuments_item_doctype = 2131625659;
			
			// aapt resource value: 0x7f0e06bc
			public const int catalogsubservicedocuments_item_relative_layout = 2131625660;
			
			// aapt resource value: 0x7f0e06bd
			public const int catalogsubservicedocuments_item_slider = 2131625661;
			
			// aapt resource value: 0x7f0e06be
			public const int catalogsubservicedocuments_item_web_view = 2131625662;
			
			// aapt resource value: 0x7f0e06bf
			public const int catalogsubservicedocuments_tabhost = 2131625663;
			
			// aapt resource value: 0x7f0e06c0
			public const int categories_recycler_view = 2131625664;
			
			// aapt resource value: 0x7f0e06c1
			public const int category_title = 2131625665;
			
			// aapt resource value: 0x7f0e06c2
			public const int checkBox_reject = 2131625666;
			
			// aapt resource value: 0x7f0e06c3
			public const int child_dep_icon = 2131625667;
			
			// aapt resource value: 0x7f0e06c4
			public const int chosedLabel = 2131625668;
			
			// aapt resource value: 0x7f0e06c5
			public const int cl_lay = 2131625669;
			
			// aapt resource value: 0x7f0e06c6
			public const int close_page = 2131625670;
			
			// aapt resource value: 0x7f0e06c7
			public const int contact_info_header_text = 2131625671;
			
			// aapt resource value: 0x7f0e06c8
			public const int contacts_list = 2131625672;
			
			// aapt resource value: 0x7f0e06c9
			public const int container_frame = 2131625673;
			
			// aapt resource value: 0x7f0e06ca
			public const int content_web_view = 2131625674;
			
			// aapt resource value: 0x7f0e06cb
			public const int controlPanelButton = 2131625675;
			
			// aapt resource value: 0x7f0e06cc
			public const int credit_card_list_item_card_image = 2131625676;
			
			// aapt resource value: 0x7f0e06cd
			public const int credit_card_list_item_number_card = 2131625677;
			
			// aapt resource value: 0x7f0e06ce
			public const int creditcards_list = 2131625678;
			
			// aapt resource value: 0x7f0e06cf
			public const int cross_search_image_view = 2131625679;
			
			// aapt resource value: 0x7f0e06d0
			public const int cross_search_view = 2131625680;
			
			// aapt resource value: 0x7f0e06d1
			public const int custom_text_view = 2131625681;
			
			// aapt resource value: 0x7f0e06d2
			public const int debt_date = 2131625682;
			
			// aapt resource value: 0x7f0e06d3
			public const int debt_group1 = 2131625683;
			
			// aapt resource value: 0x7f0e06d4
			public const int debt_group1_value1 = 2131625684;
			
			// aapt resource value: 0x7f0e06d5
			public const int debt_group1_value2 = 2131625685;
			
			// aapt resource value: 0x7f0e06d6
			public const int debt_originalsum = 2131625686;
			
			// aapt resource value: 0x7f0e06d7
			public const int debt_status = 2131625687;
			
			// aapt resource value: 0x7f0e06d8
			public const int debt_sum = 2131625688;
			
			// aapt resource value: 0x7f0e06d9
			public const int debt_title = 2131625689;
			
			// aapt resource value: 0x7f0e06da
			public const int debts_filter_spinner_title = 2131625690;
			
			// aapt resource value: 0x7f0e06db
			public const int debts_inc_error = 2131625691;
			
			// aapt resource value: 0x7f0e06dc
			public const int debts_spinner_filter = 2131625692;
			
			// aapt resource value: 0x7f0e06dd
			public const int debts_tabs = 2131625693;
			
			// aapt resource value: 0x7f0e06de
			public const int deleteHehicleImage = 2131625694;
			
			// aapt resource value: 0x7f0e06df
			public const int departManenTextView = 2131625695;
			
			// aapt resource value: 0x7f0e06e0
			public const int department_hide_tip_button_text = 2131625696;
			
			// aapt resource value: 0x7f0e06e1
			public const int department_icon = 2131625697;
			
			// aapt resource value: 0x7f0e06e2
			public const int department_name = 2131625698;
			
			// aapt resource value: 0x7f0e06e3
			public const int department_show_tip_button_text = 2131625699;
			
			// aapt resource value: 0x7f0e06e4
			public const int department_text = 2131625700;
			
			// aapt resource value: 0x7f0e06e5
			public const int description_text_view = 2131625701;
			
			// aapt resource value: 0x7f0e06e6
			public const int dialog_rttext_label = 2131625702;
			
			// aapt resource value: 0x7f0e06e7
			public const int dialog_title = 2131625703;
			
			// aapt resource value: 0x7f0e06e8
			public const int digit0 = 2131625704;
			
			// aapt resource value: 0x7f0e06e9
			public const int digit1 = 2131625705;
			
			// aapt resource value: 0x7f0e06ea
			public const int digit2 = 2131625706;
			
			// aapt resource value: 0x7f0e06eb
			public const int digit3 = 2131625707;
			
			// aapt resource value: 0x7f0e06ec
			public const int digit4 = 2131625708;
			
			// aapt resource value: 0x7f0e06ed
			public const int digit5 = 2131625709;
			
			// aapt resource value: 0x7f0e06ee
			public const int digit6 = 2131625710;
			
			// aapt resource value: 0x7f0e06ef
			public const int digit7 = 2131625711;
			
			// aapt resource value: 0x7f0e06f0
			public const int digit8 = 2131625712;
			
			// aapt resource value: 0x7f0e06f1
			public const int digit9 = 2131625713;
			
			// aapt resource value: 0x7f0e06f2
			public const int disclamer_image = 2131625714;
			
			// aapt resource value: 0x7f0e06f3
			public const int divider_view = 2131625715;
			
			// aapt resource value: 0x7f0e06f4
			public const int documentsLinearLayout = 2131625716;
			
			// aapt resource value: 0x7f0e06f5
			public const int driver_license_expire_date = 2131625717;
			
			// aapt resource value: 0x7f0e06f6
			public const int driver_license_help_image = 2131625718;
			
			// aapt resource value: 0x7f0e06f7
			public const int driver_license_issue_date = 2131625719;
			
			// aapt resource value: 0x7f0e06f8
			public const int editAvatarButton = 2131625720;
			
			// aapt resource value: 0x7f0e06f9
			public const int editProfileInputDone = 2131625721;
			
			// aapt resource value: 0x7f0e06fa
			public const int edit_services_info_container = 2131625722;
			
			// aapt resource value: 0x7f0e06fb
			public const int elements_not_found_text_view = 2131625723;
			
			// aapt resource value: 0x7f0e06fc
			public const int elevation = 2131625724;
			
			// aapt resource value: 0x7f0e06fd
			public const int email = 2131625725;
			
			// aapt resource value: 0x7f0e06fe
			public const int email_layout = 2131625726;
			
			// aapt resource value: 0x7f0e06ff
			public const int emptyServiceListView = 2131625727;
			
			// aapt resource value: 0x7f0e0700
			public const int empty_services_block = 2131625728;
			
			// aapt resource value: 0x7f0e0701
			public const int enter_regions = 2131625729;
			
			// aapt resource value: 0x7f0e0702
			public const int epgu_hide_tip_button_text = 2131625730;
			
			// aapt resource value: 0x7f0e0703
			public const int epgu_show_tip_button_text = 2131625731;
			
			// aapt resource value: 0x7f0e0704
			public const int epgu_text = 2131625732;
			
			// aapt resource value: 0x7f0e0705
			public const int errorImageView = 2131625733;
			
			// aapt resource value: 0x7f0e0706
			public const int errorLayout = 2131625734;
			
			// aapt resource value: 0x7f0e0707
			public const int errorRepeatButton = 2131625735;
			
			// aapt resource value: 0x7f0e0708
			public const int error_messages = 2131625736;
			
			// aapt resource value: 0x7f0e0709
			public const int expandButton = 2131625737;
			
			// aapt resource value: 0x7f0e070a
			public const int expandtext = 2131625738;
			
			// aapt resource value: 0x7f0e070b
			public const int expiry_date_edit = 2131625739;
			
			// aapt resource value: 0x7f0e070c
			public const int faqHeaderIcon = 2131625740;
			
			// aapt resource value: 0x7f0e070d
			public const int faq_header_text = 2131625741;
			
			// aapt resource value: 0x7f0e070e
			public const int faq_question_divider_line = 2131625742;
			
			// aapt resource value: 0x7f0e070f
			public const int feed_services_view_pager = 2131625743;
			
			// aapt resource value: 0x7f0e0710
			public const int feedbackStars_starImage = 2131625744;
			
			// aapt resource value: 0x7f0e0711
			public const int feedbacknpsLayout = 2131625745;
			
			// aapt resource value: 0x7f0e0712
			public const int filterList = 2131625746;
			
			// aapt resource value: 0x7f0e0713
			public const int fine_adress_block = 2131625747;
			
			// aapt resource value: 0x7f0e0714
			public const int fine_map_map = 2131625748;
			
			// aapt resource value: 0x7f0e0715
			public const int fine_report_place_text = 2131625749;
			
			// aapt resource value: 0x7f0e0716
			public const int fine_show_in_map_image = 2131625750;
			
			// aapt resource value: 0x7f0e0717
			public const int fine_violation_place_block = 2131625751;
			
			// aapt resource value: 0x7f0e0718
			public const int fine_violation_place_text = 2131625752;
			
			// aapt resource value: 0x7f0e0719
			public const int fingerPrintBtn = 2131625753;
			
			// aapt resource value: 0x7f0e071a
			public const int firstNameEdit = 2131625754;
			
			// aapt resource value: 0x7f0e071b
			public const int fmrItemIcon = 2131625755;
			
			// aapt resource value: 0x7f0e071c
			public const int forgot_password_button = 2131625756;
			
			// aapt resource value: 0x7f0e071d
			public const int formated_text = 2131625757;
			
			// aapt resource value: 0x7f0e071e
			public const int fragment_container = 2131625758;
			
			// aapt resource value: 0x7f0e071f
			public const int fragment_error_btn = 2131625759;
			
			// aapt resource value: 0x7f0e0720
			public const int fragment_error_image = 2131625760;
			
			// aapt resource value: 0x7f0e0721
			public const int fragment_error_subtitle = 2131625761;
			
			// aapt resource value: 0x7f0e0722
			public const int fragment_error_title = 2131625762;
			
			// aapt resource value: 0x7f0e0723
			public const int fragment_root = 2131625763;
			
			// aapt resource value: 0x7f0e0724
			public const int fragment_social_list_recycler_view = 2131625764;
			
			// aapt resource value: 0x7f0e0725
			public const int fragment_support_details_faq_answer_webview = 2131625765;
			
			// aapt resource value: 0x7f0e0726
			public const int fragment_support_details_faq_question_text_view = 2131625766;
			
			// aapt resource value: 0x7f0e0727
			public const int fragment_support_details_faq_write_support = 2131625767;
			
			// aapt resource value: 0x7f0e0728
			public const int fragment_support_details_faq_write_support_view_1 = 2131625768;
			
			// aapt resource value: 0x7f0e0729
			public const int fragment_support_details_faq_write_support_view_2 = 2131625769;
			
			// aapt resource value: 0x7f0e072a
			public const int fragment_support_details_pager = 2131625770;
			
			// aapt resource value: 0x7f0e072b
			public const int fragment_support_details_scroll_anwer = 2131625771;
			
			// aapt resource value: 0x7f0e072c
			public const int fragment_support_feedback_recycler = 2131625772;
			
			// aapt resource value: 0x7f0e072d
			public const int fragment_validate_social_code_text_view = 2131625773;
			
			// aapt resource value: 0x7f0e072e
			public const int fragment_validate_social_short_url = 2131625774;
			
			// aapt resource value: 0x7f0e072f
			public const int fragment_verification_notcoorect_snils_popup = 2131625775;
			
			// aapt resource value: 0x7f0e0730
			public const int frameLayout = 2131625776;
			
			// aapt resource value: 0x7f0e0731
			public const int frame_content = 2131625777;
			
			// aapt resource value: 0x7f0e0732
			public const int frament_support_details_root = 2131625778;
			
			// aapt resource value: 0x7f0e0733
			public const int geolocation_root = 2131625779;
			
			// aapt resource value: 0x7f0e0734
			public const int geolocation_text = 2131625780;
			
			// aapt resource value: 0x7f0e0735
			public const int gibdd_sale_info_image = 2131625781;
			
			// aapt resource value: 0x7f0e0736
			public const int go_to_map = 2131625782;
			
			// aapt resource value: 0x7f0e0737
			public const int groupTitleLayout = 2131625783;
			
			// aapt resource value: 0x7f0e0738
			public const int grp_error = 2131625784;
			
			// aapt resource value: 0x7f0e0739
			public const int grp_title = 2131625785;
			
			// aapt resource value: 0x7f0e073a
			public const int headerTv = 2131625786;
			
			// aapt resource value: 0x7f0e073b
			public const int header_contact_label = 2131625787;
			
			// aapt resource value: 0x7f0e073c
			public const int header_fio = 2131625788;
			
			// aapt resource value: 0x7f0e073d
			public const int header_first_name = 2131625789;
			
			// aapt resource value: 0x7f0e073e
			public const int headset = 2131625790;
			
			// aapt resource value: 0x7f0e073f
			public const int headset_menu_item = 2131625791;
			
			// aapt resource value: 0x7f0e0740
			public const int hint_avatar = 2131625792;
			
			// aapt resource value: 0x7f0e0741
			public const int history_expandable = 2131625793;
			
			// aapt resource value: 0x7f0e0742
			public const int hyperLinkButton = 2131625794;
			
			// aapt resource value: 0x7f0e0743
			public const int ibtn_banner_close = 2131625795;
			
			// aapt resource value: 0x7f0e0744
			public const int iconInn = 2131625796;
			
			// aapt resource value: 0x7f0e0745
			public const int iconInnLockInfoBlock = 2131625797;
			
			// aapt resource value: 0x7f0e0746
			public const int iconSniils = 2131625798;
			
			// aapt resource value: 0x7f0e0747
			public const int imageThumb = 2131625799;
			
			// aapt resource value: 0x7f0e0748
			public const int imageView = 2131625800;
			
			// aapt resource value: 0x7f0e0749
			public const int imageView1 = 2131625801;
			
			// aapt resource value: 0x7f0e074a
			public const int imageView3 = 2131625802;
			
			// aapt resource value: 0x7f0e074b
			public const int imageView_icon = 2131625803;
			
			// aapt resource value: 0x7f0e074c
			public const int image_fingerprint = 2131625804;
			
			// aapt resource value: 0x7f0e074d
			public const int image_view_src = 2131625805;
			
			// aapt resource value: 0x7f0e074e
			public const int imgDeleteStar = 2131625806;
			
			// aapt resource value: 0x7f0e074f
			public const int imgOpen = 2131625807;
			
			// aapt resource value: 0x7f0e0750
			public const int imgViewFirstUsageDescription = 2131625808;
			
			// aapt resource value: 0x7f0e0751
			public const int infoBanner = 2131625809;
			
			// aapt resource value: 0x7f0e0752
			public const int infoBlockHeader = 2131625810;
			
			// aapt resource value: 0x7f0e0753
			public const int infoBlockIcon = 2131625811;
			
			// aapt resource value: 0x7f0e0754
			public const int infoBlockText = 2131625812;
			
			// aapt resource value: 0x7f0e0755
			public const int infoImageView = 2131625813;
			
			// aapt resource value: 0x7f0e0756
			public const int info_desc = 2131625814;
			
			// aapt resource value: 0x7f0e0757
			public const int informer_card = 2131625815;
			
			// aapt resource value: 0x7f0e0758
			public const int informer_subtitle = 2131625816;
			
			// aapt resource value: 0x7f0e0759
			public const int informer_title = 2131625817;
			
			// aapt resource value: 0x7f0e075a
			public const int inn = 2131625818;
			
			// aapt resource value: 0x7f0e075b
			public const int inn_edit_text = 2131625819;
			
			// aapt resource value: 0x7f0e075c
			public const int issue_date = 2131625820;
			
			// aapt resource value: 0x7f0e075d
			public const int itemMapFilter = 2131625821;
			
			// aapt resource value: 0x7f0e075e
			public const int itemView = 2131625822;
			
			// aapt resource value: 0x7f0e075f
			public const int item_amount = 2131625823;
			
			// aapt resource value: 0x7f0e0760
			public const int item_badge = 2131625824;
			
			// aapt resource value: 0x7f0e0761
			public const int item_banner_notification = 2131625825;
			
			// aapt resource value: 0x7f0e0762
			public const int item_banner_notification_body = 2131625826;
			
			// aapt resource value: 0x7f0e0763
			public const int item_banner_notification_title = 2131625827;
			
			// aapt resource value: 0x7f0e0764
			public const int item_banner_notification_triangle = 2131625828;
			
			// aapt resource value: 0x7f0e0765
			public const int item_checkbox = 2131625829;
			
			// aapt resource value: 0x7f0e0766
			public const int item_delete = 2131625830;
			
			// aapt resource value: 0x7f0e0767
			public const int item_feed_date = 2131625831;
			
			// aapt resource value: 0x7f0e0768
			public const int item_feed_red_flag = 2131625832;
			
			// aapt resource value: 0x7f0e0769
			public const int item_feed_status_image = 2131625833;
			
			// aapt resource value: 0x7f0e076a
			public const int item_feed_subTitle = 2131625834;
			
			// aapt resource value: 0x7f0e076b
			public const int item_feed_swipedview_layout = 2131625835;
			
			// aapt resource value: 0x7f0e076c
			public const int item_feed_title = 2131625836;
			
			// aapt resource value: 0x7f0e076d
			public const int iv_banner_icon = 2131625837;
			
			// aapt resource value: 0x7f0e076e
			public const int iv_map_search_clear = 2131625838;
			
			// aapt resource value: 0x7f0e076f
			public const int kids_container = 2131625839;
			
			// aapt resource value: 0x7f0e0770
			public const int lastNameEdit = 2131625840;
			
			// aapt resource value: 0x7f0e0771
			public const int layoutAddMailSettButton = 2131625841;
			
			// aapt resource value: 0x7f0e0772
			public const int layout_menu_item = 2131625842;
			
			// aapt resource value: 0x7f0e0773
			public const int layout_preview = 2131625843;
			
			// aapt resource value: 0x7f0e0774
			public const int linear_birth_certificate_act_number_issued_date = 2131625844;
			
			// aapt resource value: 0x7f0e0775
			public const int linearlayout_yesno = 2131625845;
			
			// aapt resource value: 0x7f0e0776
			public const int listView = 2131625846;
			
			// aapt resource value: 0x7f0e0777
			public const int listitem_pay_bill_additional_information = 2131625847;
			
			// aapt resource value: 0x7f0e0778
			public const int listitem_pay_bill_amount = 2131625848;
			
			// aapt resource value: 0x7f0e0779
			public const int listitem_pay_bill_discount = 2131625849;
			
			// aapt resource value: 0x7f0e077a
			public const int listitem_pay_bill_icon = 2131625850;
			
			// aapt resource value: 0x7f0e077b
			public const int listitem_pay_bill_label = 2131625851;
			
			// aapt resource value: 0x7f0e077c
			public const int listitem_pay_bill_price = 2131625852;
			
			// aapt resource value: 0x7f0e077d
			public const int listitem_pay_bill_question = 2131625853;
			
			// aapt resource value: 0x7f0e077e
			public const int localImg = 2131625854;
			
			// aapt resource value: 0x7f0e077f
			public const int lockInfoBlock = 2131625855;
			
			// aapt resource value: 0x7f0e0780
			public const int login_button = 2131625856;
			
			// aapt resource value: 0x7f0e0781
			public const int login_title = 2131625857;
			
			// aapt resource value: 0x7f0e0782
			public const int mailSettingDescriptionBlock = 2131625858;
			
			// aapt resource value: 0x7f0e0783
			public const int mailSettingTitle = 2131625859;
			
			// aapt resource value: 0x7f0e0784
			public const int mailSettingsAddress_AddressText = 2131625860;
			
			// aapt resource value: 0x7f0e0785
			public const int mailSettingsAddress_DeleteButton = 2131625861;
			
			// aapt resource value: 0x7f0e0786
			public const int mailSettingsAddress_EditButton = 2131625862;
			
			// aapt resource value: 0x7f0e0787
			public const int mailSettingsBanner = 2131625863;
			
			// aapt resource value: 0x7f0e0788
			public const int mailSettingsBannerImageContainer = 2131625864;
			
			// aapt resource value: 0x7f0e0789
			public const int mailSettingsDescription = 2131625865;
			
			// aapt resource value: 0x7f0e078a
			public const int mailSettingsList = 2131625866;
			
			// aapt resource value: 0x7f0e078b
			public const int mailSettingsOnlineDeliveryButton = 2131625867;
			
			// aapt resource value: 0x7f0e078c
			public const int mailSettingsSubTitle = 2131625868;
			
			// aapt resource value: 0x7f0e078d
			public const int mailSettings_AddLivAddrButton = 2131625869;
			
			// aapt resource value: 0x7f0e078e
			public const int mailSettings_AddRegAddrButton = 2131625870;
			
			// aapt resource value: 0x7f0e078f
			public const int mailSettings_DeleteLivAddrButton = 2131625871;
			
			// aapt resource value: 0x7f0e0790
			public const int mailSettings_DeleteRegAddrButton = 2131625872;
			
			// aapt resource value: 0x7f0e0791
			public const int mailSettings_EditLivAddrButton = 2131625873;
			
			// aapt resource value: 0x7f0e0792
			public const int mailSettings_EditRegAddrButton = 2131625874;
			
			// aapt resource value: 0x7f0e0793
			public const int mailSettings_LivingLayout = 2131625875;
			
			// aapt resource value: 0x7f0e0794
			public const int mailSettings_LivingText = 2131625876;
			
			// aapt resource value: 0x7f0e0795
			public const int mailSettings_NoLivingLayout = 2131625877;
			
			// aapt resource value: 0x7f0e0796
			public const int mailSettings_NoRegistrationLayout = 2131625878;
			
			// aapt resource value: 0x7f0e0797
			public const int mailSettings_RegistrationLayout = 2131625879;
			
			// aapt resource value: 0x7f0e0798
			public const int mailSettings_RegistrationText = 2131625880;
			
			// aapt resource value: 0x7f0e0799
			public const int mailSettings_regAddLiv = 2131625881;
			
			// aapt resource value: 0x7f0e079a
			public const int mainCoordinatorLayout = 2131625882;
			
			// aapt resource value: 0x7f0e079b
			public const int main_info = 2131625883;
			
			// aapt resource value: 0x7f0e079c
			public const int manually_switch = 2131625884;
			
			// aapt resource value: 0x7f0e079d
			public const int map_button = 2131625885;
			
			// aapt resource value: 0x7f0e079e
			public const int map_layout = 2131625886;
			
			// aapt resource value: 0x7f0e079f
			public const int map_search_addres_recyclerview = 2131625887;
			
			// aapt resource value: 0x7f0e07a0
			public const int map_search_address_edittext = 2131625888;
			
			// aapt resource value: 0x7f0e07a1
			public const int map_service_centre_details_mapview = 2131625889;
			
			// aapt resource value: 0x7f0e07a2
			public const int medicalInsuranceExpiryDate = 2131625890;
			
			// aapt resource value: 0x7f0e07a3
			public const int medicalInsuranceExpiryDateEdit = 2131625891;
			
			// aapt resource value: 0x7f0e07a4
			public const int medicalInsuranceNumber = 2131625892;
			
			// aapt resource value: 0x7f0e07a5
			public const int medicalInsuranceNumberTip = 2131625893;
			
			// aapt resource value: 0x7f0e07a6
			public const int medicalInsuranceNumberTip_image = 2131625894;
			
			// aapt resource value: 0x7f0e07a7
			public const int medical_insurance_expire_date = 2131625895;
			
			// aapt resource value: 0x7f0e07a8
			public const int medical_insurance_expire_date_edit = 2131625896;
			
			// aapt resource value: 0x7f0e07a9
			public const int medical_insurance_number_tip = 2131625897;
			
			// aapt resource value: 0x7f0e07aa
			public const int medical_insurance_number_tip_image = 2131625898;
			
			// aapt resource value: 0x7f0e07ab
			public const int menuSave = 2131625899;
			
			// aapt resource value: 0x7f0e07ac
			public const int menu_action_explore = 2131625900;
			
			// aapt resource value: 0x7f0e07ad
			public const int menu_add = 2131625901;
			
			// aapt resource value: 0x7f0e07ae
			public const int menu_appointment_history_drive = 2131625902;
			
			// aapt resource value: 0x7f0e07af
			public const int menu_item_text_view = 2131625903;
			
			// aapt resource value: 0x7f0e07b0
			public const int menu_speech_search = 2131625904;
			
			// aapt resource value: 0x7f0e07b1
			public const int messageDone = 2131625905;
			
			// aapt resource value: 0x7f0e07b2
			public const int message_list = 2131625906;
			
			// aapt resource value: 0x7f0e07b3
			public const int messagedetails_payment_discount_tip_image = 2131625907;
			
			// aapt resource value: 0x7f0e07b4
			public const int messagedetails_payment_discount_tip_text = 2131625908;
			
			// aapt resource value: 0x7f0e07b5
			public const int messagedetails_payment_info_block = 2131625909;
			
			// aapt resource value: 0x7f0e07b6
			public const int messagedetails_payment_status_text = 2131625910;
			
			// aapt resource value: 0x7f0e07b7
			public const int middlename = 2131625911;
			
			// aapt resource value: 0x7f0e07b8
			public const int militaryIdIssueDateEdit = 2131625912;
			
			// aapt resource value: 0x7f0e07b9
			public const int mobilePhoneEdit = 2131625913;
			
			// aapt resource value: 0x7f0e07ba
			public const int multi_targeted_scroll = 2131625914;
			
			// aapt resource value: 0x7f0e07bb
			public const int multipayment_check = 2131625915;
			
			// aapt resource value: 0x7f0e07bc
			public const int multipayment_total = 2131625916;
			
			// aapt resource value: 0x7f0e07bd
			public const int my_region = 2131625917;
			
			// aapt resource value: 0x7f0e07be
			public const int myaddtext = 2131625918;
			
			// aapt resource value: 0x7f0e07bf
			public const int nameUserLayout = 2131625919;
			
			// aapt resource value: 0x7f0e07c0
			public const int nav_host = 2131625920;
			
			// aapt resource value: 0x7f0e07c1
			public const int navigationRv = 2131625921;
			
			// aapt resource value: 0x7f0e07c2
			public const int navigation_appeal = 2131625922;
			
			// aapt resource value: 0x7f0e07c3
			public const int navigation_location = 2131625923;
			
			// aapt resource value: 0x7f0e07c4
			public const int noFlatSwitch = 2131625924;
			
			// aapt resource value: 0x7f0e07c5
			public const int no_data_image = 2131625925;
			
			// aapt resource value: 0x7f0e07c6
			public const int no_data_message = 2131625926;
			
			// aapt resource value: 0x7f0e07c7
			public const int no_data_title = 2131625927;
			
			// aapt resource value: 0x7f0e07c8
			public const int notReady = 2131625928;
			
			// aapt resource value: 0x7f0e07c9
			public const int oktmo = 2131625929;
			
			// aapt resource value: 0x7f0e07ca
			public const int oktmo_layout = 2131625930;
			
			// aapt resource value: 0x7f0e07cb
			public const int oldSummValue = 2131625931;
			
			// aapt resource value: 0x7f0e07cc
			public const int onlyOnlineServices = 2131625932;
			
			// aapt resource value: 0x7f0e07cd
			public const int orderNumberTip = 2131625933;
			
			// aapt resource value: 0x7f0e07ce
			public const int orderNumberTip_image = 2131625934;
			
			// aapt resource value: 0x7f0e07cf
			public const int orderPaymentListRecycler = 2131625935;
			
			// aapt resource value: 0x7f0e07d0
			public const int orderPayment_paid_container = 2131625936;
			
			// aapt resource value: 0x7f0e07d1
			public const int orderPayment_sale_info_view = 2131625937;
			
			// aapt resource value: 0x7f0e07d2
			public const int orderPayment_unpaid_container = 2131625938;
			
			// aapt resource value: 0x7f0e07d3
			public const int orderSeriesTip = 2131625939;
			
			// aapt resource value: 0x7f0e07d4
			public const int orderSeriesTip_image = 2131625940;
			
			// aapt resource value: 0x7f0e07d5
			public const int order_interaction_date = 2131625941;
			
			// aapt resource value: 0x7f0e07d6
			public const int order_interaction_edit_text_root = 2131625942;
			
			// aapt resource value: 0x7f0e07d7
			public const int order_interaction_message = 2131625943;
			
			// aapt resource value: 0x7f0e07d8
			public const int order_result_mail_edittext = 2131625944;
			
			// aapt resource value: 0x7f0e07d9
			public const int original_sum = 2131625945;
			
			// aapt resource value: 0x7f0e07da
			public const int other_issue_date_edit = 2131625946;
			
			// aapt resource value: 0x7f0e07db
			public const int page_indicator = 2131625947;
			
			// aapt resource value: 0x7f0e07dc
			public const int pager = 2131625948;
			
			// aapt resource value: 0x7f0e07dd
			public const int parent_layout = 2131625949;
			
			// aapt resource value: 0x7f0e07de
			public const int passportTextView = 2131625950;
			
			// aapt resource value: 0x7f0e07df
			public const int payment_button = 2131625951;
			
			// aapt resource value: 0x7f0e07e0
			public const int payment_description = 2131625952;
			
			// aapt resource value: 0x7f0e07e1
			public const int payment_detail_PayButton = 2131625953;
			
			// aapt resource value: 0x7f0e07e2
			public const int payment_details_root = 2131625954;
			
			// aapt resource value: 0x7f0e07e3
			public const int permissionViewGroup = 2131625955;
			
			// aapt resource value: 0x7f0e07e4
			public const int persik_text = 2131625956;
			
			// aapt resource value: 0x7f0e07e5
			public const int personalDataAvatar = 2131625957;
			
			// aapt resource value: 0x7f0e07e6
			public const int phone_layout = 2131625958;
			
			// aapt resource value: 0x7f0e07e7
			public const int photo_background = 2131625959;
			
			// aapt resource value: 0x7f0e07e8
			public const int photo_edit_field = 2131625960;
			
			// aapt resource value: 0x7f0e07e9
			public const int pin_text1 = 2131625961;
			
			// aapt resource value: 0x7f0e07ea
			public const int pin_text2 = 2131625962;
			
			// aapt resource value: 0x7f0e07eb
			public const int pincode_text_invalid_code = 2131625963;
			
			// aapt resource value: 0x7f0e07ec
			public const int placeholderData = 2131625964;
			
			// aapt resource value: 0x7f0e07ed
			public const int popupHintText = 2131625965;
			
			// aapt resource value: 0x7f0e07ee
			public const int popupLeftButton = 2131625966;
			
			// aapt resource value: 0x7f0e07ef
			public const int popupRightButton = 2131625967;
			
			// aapt resource value: 0x7f0e07f0
			public const int pref_gender_radio_group = 2131625968;
			
			// aapt resource value: 0x7f0e07f1
			public const int previousSearch = 2131625969;
			
			// aapt resource value: 0x7f0e07f2
			public const int profilePermissionListDescription = 2131625970;
			
			// aapt resource value: 0x7f0e07f3
			public const int profile_container = 2131625971;
			
			// aapt resource value: 0x7f0e07f4
			public const int profile_department_code_edit_text = 2131625972;
			
			// aapt resource value: 0x7f0e07f5
			public const int profile_document_number__edit_text = 2131625973;
			
			// aapt resource value: 0x7f0e07f6
			public const int profile_etSnils = 2131625974;
			
			// aapt resource value: 0x7f0e07f7
			public const int profile_firstname = 2131625975;
			
			// aapt resource value: 0x7f0e07f8
			public const int profile_issue_by_edit_text = 2131625976;
			
			// aapt resource value: 0x7f0e07f9
			public const int profile_lastname = 2131625977;
			
			// aapt resource value: 0x7f0e07fa
			public const int profile_middleName = 2131625978;
			
			// aapt resource value: 0x7f0e07fb
			public const int profile_passport_issue_date_text_view = 2131625979;
			
			// aapt resource value: 0x7f0e07fc
			public const int profile_passport_layout = 2131625980;
			
			// aapt resource value: 0x7f0e07fd
			public const int progress = 2131625981;
			
			// aapt resource value: 0x7f0e07fe
			public const int progressBar = 2131625982;
			
			// aapt resource value: 0x7f0e07ff
			public const int progress_loading = 2131625983;
			
			// aapt resource value: 0x7f0e0800
			public const int qrFileAttachment = 2131625984;
			
			// aapt resource value: 0x7f0e0801
			public const int qrImage = 2131625985;
			
			// aapt resource value: 0x7f0e0802
			public const int recyclerBanner = 2131625986;
			
			// aapt resource value: 0x7f0e0803
			public const int recyclerBannerConteiner = 2131625987;
			
			// aapt resource value: 0x7f0e0804
			public const int recyclerSuggest = 2131625988;
			
			// aapt resource value: 0x7f0e0805
			public const int recyclerView = 2131625989;
			
			// aapt resource value: 0x7f0e0806
			public const int recycler_view_regional_department = 2131625990;
			
			// aapt resource value: 0x7f0e0807
			public const int region_title = 2131625991;
			
			// aapt resource value: 0x7f0e0808
			public const int registration_I_am_done = 2131625992;
			
			// aapt resource value: 0x7f0e0809
			public const int registration_button = 2131625993;
			
			// aapt resource value: 0x7f0e080a
			public const int registration_close = 2131625994;
			
			// aapt resource value: 0x7f0e080b
			public const int registration_popover = 2131625995;
			
			// aapt resource value: 0x7f0e080c
			public const int removeSearchHistory = 2131625996;
			
			// aapt resource value: 0x7f0e080d
			public const int resetpincode_link = 2131625997;
			
			// aapt resource value: 0x7f0e080e
			public const int right_drawer_layout = 2131625998;
			
			// aapt resource value: 0x7f0e080f
			public const int rootScroll = 2131625999;
			
			// aapt resource value: 0x7f0e0810
			public const int root_container = 2131626000;
			
			// aapt resource value: 0x7f0e0811
			public const int root_content = 2131626001;
			
			// aapt resource value: 0x7f0e0812
			public const int root_fragment_holder = 2131626002;
			
			// aapt resource value: 0x7f0e0813
			public const int row_body = 2131626003;
			
			// aapt resource value: 0x7f0e0814
			public const int row_body_accessory_arrow = 2131626004;
			
			// aapt resource value: 0x7f0e0815
			public const int rv_banner = 2131626005;
			
			// aapt resource value: 0x7f0e0816
			public const int rv_informers = 2131626006;
			
			// aapt resource value: 0x7f0e0817
			public const int sales_date = 2131626007;
			
			// aapt resource value: 0x7f0e0818
			public const int saveInfoButton = 2131626008;
			
			// aapt resource value: 0x7f0e0819
			public const int schedule_title = 2131626009;
			
			// aapt resource value: 0x7f0e081a
			public const int searchAddressEditLayout = 2131626010;
			
			// aapt resource value: 0x7f0e081b
			public const int searchAddressEditText = 2131626011;
			
			// aapt resource value: 0x7f0e081c
			public const int searchClearContainer = 2131626012;
			
			// aapt resource value: 0x7f0e081d
			public const int searchTabs = 2131626013;
			
			// aapt resource value: 0x7f0e081e
			public const int searchZipEditLayout = 2131626014;
			
			// aapt resource value: 0x7f0e081f
			public const int searchZipEditText = 2131626015;
			
			// aapt resource value: 0x7f0e0820
			public const int search_block = 2131626016;
			
			// aapt resource value: 0x7f0e0821
			public const int search_corrected_text = 2131626017;
			
			// aapt resource value: 0x7f0e0822
			public const int search_no_data = 2131626018;
			
			// aapt resource value: 0x7f0e0823
			public const int section_text = 2131626019;
			
			// aapt resource value: 0x7f0e0824
			public const int select_own_address_text_view = 2131626020;
			
			// aapt resource value: 0x7f0e0825
			public const int selected = 2131626021;
			
			// aapt resource value: 0x7f0e0826
			public const int send_button = 2131626022;
			
			// aapt resource value: 0x7f0e0827
			public const int series_and_num = 2131626023;
			
			// aapt resource value: 0x7f0e0828
			public const int series_latin = 2131626024;
			
			// aapt resource value: 0x7f0e0829
			public const int series_latin_edit_text = 2131626025;
			
			// aapt resource value: 0x7f0e082a
			public const int service_center_address = 2131626026;
			
			// aapt resource value: 0x7f0e082b
			public const int service_center_schedule = 2131626027;
			
			// aapt resource value: 0x7f0e082c
			public const int service_center_title = 2131626028;
			
			// aapt resource value: 0x7f0e082d
			public const int service_description = 2131626029;
			
			// aapt resource value: 0x7f0e082e
			public const int service_icon = 2131626030;
			
			// aapt resource value: 0x7f0e082f
			public const int service_search_edit = 2131626031;
			
			// aapt resource value: 0x7f0e0830
			public const int service_text_description = 2131626032;
			
			// aapt resource value: 0x7f0e0831
			public const int services_linear_layout = 2131626033;
			
			// aapt resource value: 0x7f0e0832
			public const int services_recycler_view = 2131626034;
			
			// aapt resource value: 0x7f0e0833
			public const int services_recyclerview = 2131626035;
			
			// aapt resource value: 0x7f0e0834
			public const int services_tab_layout = 2131626036;
			
			// aapt resource value: 0x7f0e0835
			public const int services_view_pager = 2131626037;
			
			// aapt resource value: 0x7f0e0836
			public const int shared_group_element_pays_bill_title = 2131626038;
			
			// aapt resource value: 0x7f0e0837
			public const int shared_item_pays_bill_underline = 2131626039;
			
			// aapt resource value: 0x7f0e0838
			public const int showTip = 2131626040;
			
			// aapt resource value: 0x7f0e0839
			public const int slider_customers_layout = 2131626041;
			
			// aapt resource value: 0x7f0e083a
			public const int slider_how_to_get_service_layout = 2131626042;
			
			// aapt resource value: 0x7f0e083b
			public const int slider_law_acts_layout = 2131626043;
			
			// aapt resource value: 0x7f0e083c
			public const int slider_layout = 2131626044;
			
			// aapt resource value: 0x7f0e083d
			public const int slider_organization_layout = 2131626045;
			
			// aapt resource value: 0x7f0e083e
			public const int slider_payments_layout = 2131626046;
			
			// aapt resource value: 0x7f0e083f
			public const int slider_reasons_layout = 2131626047;
			
			// aapt resource value: 0x7f0e0840
			public const int slider_results_layout = 2131626048;
			
			// aapt resource value: 0x7f0e0841
			public const int slider_task_order_layout = 2131626049;
			
			// aapt resource value: 0x7f0e0842
			public const int slider_time_limits_layout = 2131626050;
			
			// aapt resource value: 0x7f0e0843
			public const int spinner_text = 2131626051;
			
			// aapt resource value: 0x7f0e0844
			public const int sssr_issue_date_edit = 2131626052;
			
			// aapt resource value: 0x7f0e0845
			public const int status_date = 2131626053;
			
			// aapt resource value: 0x7f0e0846
			public const int stub_order_withdrawal_desc = 2131626054;
			
			// aapt resource value: 0x7f0e0847
			public const int subservices_list = 2131626055;
			
			// aapt resource value: 0x7f0e0848
			public const int suggestions_recycler = 2131626056;
			
			// aapt resource value: 0x7f0e0849
			public const int supplierBillIdValueImage = 2131626057;
			
			// aapt resource value: 0x7f0e084a
			public const int supportTakePhotoButton = 2131626058;
			
			// aapt resource value: 0x7f0e084b
			public const int support_feedback_comment = 2131626059;
			
			// aapt resource value: 0x7f0e084c
			public const int support_item_text = 2131626060;
			
			// aapt resource value: 0x7f0e0d40
			public const int survey_rating = 2131627328;
			
			// aapt resource value: 0x7f0e084d
			public const int tab_host = 2131626061;
			
			// aapt resource value: 0x7f0e084e
			public const int tab_list = 2131626062;
			
			// aapt resource value: 0x7f0e084f
			public const int tab_map = 2131626063;
			
			// aapt resource value: 0x7f0e0850
			public const int targetTextView = 2131626064;
			
			// aapt resource value: 0x7f0e0851
			public const int templateBanner = 2131626065;
			
			// aapt resource value: 0x7f0e0852
			public const int textView_desc = 2131626066;
			
			// aapt resource value: 0x7f0e0853
			public const int textView_title = 2131626067;
			
			// aapt resource value: 0x7f0e0854
			public const int text_image_counter = 2131626068;
			
			// aapt resource value: 0x7f0e0855
			public const int text_image_info = 2131626069;
			
			// aapt resource value: 0x7f0e0856
			public const int text_link = 2131626070;
			
			// aapt resource value: 0x7f0e0857
			public const int text_view_progress_bar_percent = 2131626071;
			
			// aapt resource value: 0x7f0e0858
			public const int textview_error = 2131626072;
			
			// aapt resource value: 0x7f0e0859
			public const int tipCard = 2131626073;
			
			// aapt resource value: 0x7f0e085a
			public const int tip_holder = 2131626074;
			
			// aapt resource value: 0x7f0e085b
			public const int tip_image = 2131626075;
			
			// aapt resource value: 0x7f0e085c
			public const int titleAsLogo = 2131626076;
			
			// aapt resource value: 0x7f0e085d
			public const int titleSituation = 2131626077;
			
			// aapt resource value: 0x7f0e085e
			public const int titleTextView2 = 2131626078;
			
			// aapt resource value: 0x7f0e085f
			public const int title_customers_layout = 2131626079;
			
			// aapt resource value: 0x7f0e0860
			public const int title_how_to_get_service_layout = 2131626080;
			
			// aapt resource value: 0x7f0e0861
			public const int title_law_acts_layout = 2131626081;
			
			// aapt resource value: 0x7f0e0862
			public const int title_layout = 2131626082;
			
			// aapt resource value: 0x7f0e0863
			public const int title_organization_layout = 2131626083;
			
			// aapt resource value: 0x7f0e0864
			public const int title_payments_layout = 2131626084;
			
			// aapt resource value: 0x7f0e0865
			public const int title_reasons_layout = 2131626085;
			
			// aapt resource value: 0x7f0e0866
			public const int title_results_layout = 2131626086;
			
			// aapt resource value: 0x7f0e0867
			public const int title_task_order_layout = 2131626087;
			
			// aapt resource value: 0x7f0e0868
			public const int title_text_view = 2131626088;
			
			// aapt resource value: 0x7f0e0869
			public const int title_time_limits_layout = 2131626089;
			
			// aapt resource value: 0x7f0e086a
			public const int toolbar_action_item_text = 2131626090;
			
			// aapt resource value: 0x7f0e086b
			public const int toolbar_faq = 2131626091;
			
			// aapt resource value: 0x7f0e086c
			public const int toolbar_main = 2131626092;
			
			// aapt resource value: 0x7f0e086d
			public const int toolbar_scanner = 2131626093;
			
			// aapt resource value: 0x7f0e086e
			public const int toolbar_title_text_view = 2131626094;
			
			// aapt resource value: 0x7f0e086f
			public const int top_message_body = 2131626095;
			
			// aapt resource value: 0x7f0e0870
			public const int torchbutton = 2131626096;
			
			// aapt resource value: 0x7f0e0871
			public const int tourLoginButton = 2131626097;
			
			// aapt resource value: 0x7f0e0872
			public const int tvDemandedDocuments = 2131626098;
			
			// aapt resource value: 0x7f0e0873
			public const int tvHeader = 2131626099;
			
			// aapt resource value: 0x7f0e0874
			public const int tvRegionTitle = 2131626100;
			
			// aapt resource value: 0x7f0e0875
			public const int tv_badge = 2131626101;
			
			// aapt resource value: 0x7f0e0876
			public const int tv_banner_action = 2131626102;
			
			// aapt resource value: 0x7f0e0877
			public const int tv_banner_msg = 2131626103;
			
			// aapt resource value: 0x7f0e0878
			public const int tv_banner_title = 2131626104;
			
			// aapt resource value: 0x7f0e0879
			public const int tv_exit = 2131626105;
			
			// aapt resource value: 0x7f0e087a
			public const int tv_info_number = 2131626106;
			
			// aapt resource value: 0x7f0e087b
			public const int tv_info_text = 2131626107;
			
			// aapt resource value: 0x7f0e087c
			public const int tv_popupPermission_description = 2131626108;
			
			// aapt resource value: 0x7f0e087d
			public const int tv_popupPermission_header = 2131626109;
			
			// aapt resource value: 0x7f0e087e
			public const int tv_popupPermission_stepone = 2131626110;
			
			// aapt resource value: 0x7f0e087f
			public const int tv_popupPermission_stepthree = 2131626111;
			
			// aapt resource value: 0x7f0e0880
			public const int tv_popupPermission_steptwo = 2131626112;
			
			// aapt resource value: 0x7f0e0881
			public const int txtDistance = 2131626113;
			
			// aapt resource value: 0x7f0e0882
			public const int unathorized_message_containter = 2131626114;
			
			// aapt resource value: 0x7f0e0883
			public const int unathorized_message_email = 2131626115;
			
			// aapt resource value: 0x7f0e0884
			public const int unathorized_message_fio = 2131626116;
			
			// aapt resource value: 0x7f0e0885
			public const int unathorized_message_layout = 2131626117;
			
			// aapt resource value: 0x7f0e0886
			public const int unathorized_message_phone = 2131626118;
			
			// aapt resource value: 0x7f0e0887
			public const int userProfileRootView = 2131626119;
			
			// aapt resource value: 0x7f0e0888
			public const int user_singin_hyperlink = 2131626120;
			
			// aapt resource value: 0x7f0e0889
			public const int vBanner = 2131626121;
			
			// aapt resource value: 0x7f0e088a
			public const int vIcon = 2131626122;
			
			// aapt resource value: 0x7f0e088b
			public const int vSubTitle = 2131626123;
			
			// aapt resource value: 0x7f0e088c
			public const int vTitle = 2131626124;
			
			// aapt resource value: 0x7f0e088d
			public const int vehicleNameEditText = 2131626125;
			
			// aapt resource value: 0x7f0e088e
			public const int vehicleRegNumberEditText = 2131626126;
			
			// aapt resource value: 0x7f0e088f
			public const int vehicleStsEditText = 2131626127;
			
			// aapt resource value: 0x7f0e0890
			public const int vehicle_registration_number_help_image = 2131626128;
			
			// aapt resource value: 0x7f0e0891
			public const int vehiclesRecycler = 2131626129;
			
			// aapt resource value: 0x7f0e0892
			public const int verification_root = 2131626130;
			
			// aapt resource value: 0x7f0e0893
			public const int verification_value = 2131626131;
			
			// aapt resource value: 0x7f0e0894
			public const int verifyBlockingDialog = 2131626132;
			
			// aapt resource value: 0x7f0e0895
			public const int versionTV = 2131626133;
			
			// aapt resource value: 0x7f0e0896
			public const int veryfy = 2131626134;
			
			// aapt resource value: 0x7f0e0897
			public const int web = 2131626135;
			
			// aapt resource value: 0x7f0e0898
			public const int webView1 = 2131626136;
			
			// aapt resource value: 0x7f0e0899
			public const int web_content = 2131626137;
			
			// aapt resource value: 0x7f0e089a
			public const int web_view = 2131626138;
			
			// aapt resource value: 0x7f0e089b
			public const int web_wiw = 2131626139;
			
			// aapt resource value: 0x7f0e089c
			public const int webview_routes = 2131626140;
			
			// aapt resource value: 0x7f0e089d
			public const int base_gu_url = 2131626141;
			
			// aapt resource value: 0x7f0e089e
			public const int beta_portal_url = 2131626142;
			
			// aapt resource value: 0x7f0e089f
			public const int lk_portal_url = 2131626143;
			
			// aapt resource value: 0x7f0e08a0
			public const int base_valnozo_url = 2131626144;
			
			// aapt resource value: 0x7f0e08a1
			public const int choose_server_button = 2131626145;
			
			// aapt resource value: 0x7f0e09a0
			public const int uin_input = 2131626400;
			
			// aapt resource value: 0x7f0e09a1
			public const int uin_pay_button = 2131626401;
			
			// aapt resource value: 0x7f0e09a2
			public const int uin_scan_button = 2131626402;
			
			// aapt resource value: 0x7f0e09a3
			public const int uin_about = 2131626403;
			
			// aapt resource value: 0x7f0e09a4
			public const int bill_phone_input = 2131626404;
			
			// aapt resource value: 0x7f0e09a5
			public const int bills_list = 2131626405;
			
			// aapt resource value: 0x7f0e09a6
			public const int bill_short_pdf = 2131626406;
			
			// aapt resource value: 0x7f0e09a7
			public const int requisites_passport = 2131626407;
			
			// aapt resource value: 0x7f0e09a8
			public const int fine_photos = 2131626408;
			// aapt resource value: 0x7f0e08a2
			public const int back_arrow = 2131626146;
			
			// aapt resource value: 0x7f0e08a3
			public const int employes_access_view = 2131626147;
			
			// aapt resource value: 0x7f0e08a4
			public const int feedList = 2131626148;
			
			// aapt resource value: 0x7f0e08a5
			public const int feed_filter_spinner = 2131626149;
			
			// aapt resource value: 0x7f0e08a6
			public const int feed_toolbar = 2131626150;
			
			// aapt resource value: 0x7f0e08a7
			public const int header_burger_container = 2131626151;
			
			// aapt resource value: 0x7f0e08a8
			public const int img_sel = 2131626152;
			
			// aapt resource value: 0x7f0e08a9
			public const int swipeRefreshLayout = 2131626153;
			
			// aapt resource value: 0x7f0e08aa
			public const int tv_cat = 2131626154;
			
			// aapt resource value: 0x7f0e094a
			public const int meta_services_list = 2131626314;
			
			// aapt resource value: 0x7f0e094b
			public const int catalog_service_subservices = 2131626315;
			
			// aapt resource value: 0x7f0e094c
			public const int meta_service_title = 2131626316;
			
			// aapt resource value: 0x7f0e094d
			public const int subservice_item_title = 2131626317;
			
			// aapt resource value: 0x7f0e0c00
			public const int map_service_centre_details_contacts = 2131627008;
			
			// aapt resource value: 0x7f0e0d20
			public const int manual_region_edit = 2131627296;
			
			// aapt resource value: 0x7f0e0d21
			public const int manual_city_edit = 2131627297;
			
			// aapt resource value: 0x7f0e0d22
			public const int manual_street_edit = 2131627298;
			
			// aapt resource value: 0x7f0e0d23
			public const int manual_house_edit = 2131627299;
			
			// aapt resource value: 0x7f0e0d24
			public const int manual_flat_edit = 2131627300;
			
			// aapt resource value: 0x7f0e0d25
			public const int manual_zip_edit = 2131627301;
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f04017e
			public const int ActionbarView = 2130968958;
			
			// aapt resource value: 0x7f04017f
			public const int AppointmentDetailsView = 2130968959;
			
			// aapt resource value: 0x7f040180
			public const int BillDebtDetailsView = 2130968960;
			
			// aapt resource value: 0x7f040181
			public const int BillShortInfoView = 2130968961;
			
			// aapt resource value: 0x7f040182
			public const int BillView = 2130968962;
			
			// aapt resource value: 0x7f040183
			public const int CatalogCategoryRegionInfoHeaderView = 2130968963;
			
			// aapt resource value: 0x7f040184
			public const int CatalogCategoryRegionsHeaderView = 2130968964;
			
			// aapt resource value: 0x7f040185
			public const int CatalogCategoryServiceCardview = 2130968965;
			
			// aapt resource value: 0x7f040186
			public const int CatalogCategorySubcategoryCardview = 2130968966;
			
			// aapt resource value: 0x7f040187
			public const int CatalogDepartmentServicesView = 2130968967;
			
			// aapt resource value: 0x7f040188
			public const int DebtsTabFragment = 2130968968;
			
			// aapt resource value: 0x7f040189
			public const int Feed_mail = 2130968969;
			
			// aapt resource value: 0x7f04018a
			public const int Feed_signature_details = 2130968970;
			
			// aapt resource value: 0x7f04018b
			public const int FragmentCatalogService = 2130968971;
			
			// aapt resource value: 0x7f04018c
			public const int FragmentOrderDetails = 2130968972;
			
			// aapt resource value: 0x7f04018d
			public const int FragmentUINPayment = 2130968973;
			
			// aapt resource value: 0x7f04018e
			public const int FragmentUINPaymentAbout = 2130968974;
			
			// aapt resource value: 0x7f04018f
			public const int Geps_mail_settings_list = 2130968975;
			
			// aapt resource value: 0x7f040190
			public const int Geps_message_details = 2130968976;
			
			// aapt resource value: 0x7f040191
			public const int HelpfulnessBanner = 2130968977;
			
			// aapt resource value: 0x7f040192
			public const int Map = 2130968978;
			
			// aapt resource value: 0x7f040193
			public const int Order_Interaction = 2130968979;
			
			// aapt resource value: 0x7f040194
			public const int Order_Interaction_Row = 2130968980;
			
			// aapt resource value: 0x7f040195
			public const int Order_Interaction_Row2 = 2130968981;
			
			// aapt resource value: 0x7f040196
			public const int Order_Interaction_Unread_View = 2130968982;
			
			// aapt resource value: 0x7f040197
			public const int PrintDialog = 2130968983;
			
			// aapt resource value: 0x7f040198
			public const int Profile_Documents = 2130968984;
			
			// aapt resource value: 0x7f040199
			public const int Profile_VehicleAdapterFooter = 2130968985;
			
			// aapt resource value: 0x7f04019a
			public const int Profile_VehiclesAdapterView = 2130968986;
			
			// aapt resource value: 0x7f04019b
			public const int Profile_VehiclesView = 2130968987;
			
			// aapt resource value: 0x7f04019c
			public const int RadioButtonListDialog = 2130968988;
			
			// aapt resource value: 0x7f04019d
			public const int RoundWebFormServiceView = 2130968989;
			
			// aapt resource value: 0x7f04019e
			public const int SplashScreen = 2130968990;
			
			// aapt resource value: 0x7f04019f
			public const int SubjectSelectorDialog = 2130968991;
			
			// aapt resource value: 0x7f0401a0
			public const int SupportMessageDetailsView = 2130968992;
			
			// aapt resource value: 0x7f0401a1
			public const int TZDialog = 2130968993;
			
			// aapt resource value: 0x7f0401a2
			public const int TimeZonePickerDialog = 2130968994;
			
			// aapt resource value: 0x7f0401a3
			public const int UserPincodeView = 2130968995;
			
			// aapt resource value: 0x7f0401a4
			public const int W_LocalImageView = 2130968996;
			
			// aapt resource value: 0x7f0401a5
			public const int ab_menu_add = 2130968997;
			
			// aapt resource value: 0x7f0401a6
			public const int about_application = 2130968998;
			
			// aapt resource value: 0x7f0401a7
			public const int address_edit_view_layout = 2130968999;
			
			// aapt resource value: 0x7f0401a8
			public const int address_tips_footer = 2130969000;
			
			// aapt resource value: 0x7f0401a9
			public const int applock_layout = 2130969001;
			
			// aapt resource value: 0x7f0401aa
			public const int appointment_details_history_view = 2130969002;
			
			// aapt resource value: 0x7f0401ab
			public const int attachment_thumb = 2130969003;
			
			// aapt resource value: 0x7f0401ac
			public const int avatar_edit = 2130969004;
			
			// aapt resource value: 0x7f0401ad
			public const int banner_template = 2130969005;
			
			// aapt resource value: 0x7f0401ae
			public const int base_drawer_layout = 2130969006;
			
			// aapt resource value: 0x7f0401af
			public const int bill_ps_payment = 2130969007;
			
			// aapt resource value: 0x7f0401b0
			public const int biomethric = 2130969008;
			
			// aapt resource value: 0x7f0401b1
			public const int birth_certificate = 2130969009;
			
			// aapt resource value: 0x7f0401b2
			public const int block_banner = 2130969010;
			
			// aapt resource value: 0x7f0401b3
			public const int catalog_category_services_view = 2130969011;
			
			// aapt resource value: 0x7f0401b4
			public const int catalog_department_contact_info_expandable_item_layout = 2130969012;
			
			// aapt resource value: 0x7f0401b5
			public const int catalog_department_contact_info_header_item_layout = 2130969013;
			
			// aapt resource value: 0x7f0401b6
			public const int catalog_department_contact_info_item_layout = 2130969014;
			
			// aapt resource value: 0x7f0401b7
			public const int catalog_department_contact_info_layout = 2130969015;
			
			// aapt resource value: 0x7f0401b8
			public const int catalog_department_contact_info_top_header_layout = 2130969016;
			
			// aapt resource value: 0x7f0401b9
			public const int catalog_department_contact_office_item_layout = 2130969017;
			
			// aapt resource value: 0x7f0401ba
			public const int catalog_department_list_item = 2130969018;
			
			// aapt resource value: 0x7f0401bb
			public const int catalog_subservice_fragment_layout = 2130969019;
			
			// aapt resource value: 0x7f0401bc
			public const int catalog_subservice_item_contacts = 2130969020;
			
			// aapt resource value: 0x7f0401bd
			public const int catalogsubservicedocuments_fragment = 2130969021;
			
			// aapt resource value: 0x7f0401be
			public const int chat_incoming_message_view_item = 2130969022;
			
			// aapt resource value: 0x7f0401bf
			public const int chat_sended_message_view_item = 2130969023;
			
			// aapt resource value: 0x7f0401c0
			public const int child_layout = 2130969024;
			
			// aapt resource value: 0x7f0401c1
			public const int consents_archive_layout = 2130969025;
			
			// aapt resource value: 0x7f0401c2
			public const int consents_avaliable_layout = 2130969026;
			
			// aapt resource value: 0x7f0401c3
			public const int consents_fragment_details_layout = 2130969027;
			
			// aapt resource value: 0x7f0401c4
			public const int contacts = 2130969028;
			
			// aapt resource value: 0x7f0401c5
			public const int credit_card_list_item = 2130969029;
			
			// aapt resource value: 0x7f0401c6
			public const int creditcards_fragment = 2130969030;
			
			// aapt resource value: 0x7f0401c7
			public const int custom_env_settings_fragment = 2130969031;
			
			// aapt resource value: 0x7f0401c8
			public const int custom_menu_action_view = 2130969032;
			
			// aapt resource value: 0x7f0401c9
			public const int custom_service_list = 2130969033;
			
			// aapt resource value: 0x7f0401ca
			public const int custom_service_tax_debt_inn_request_screen = 2130969034;
			
			// aapt resource value: 0x7f0401cb
			public const int custom_service_tax_debt_inn_response_screen = 2130969035;
			
			// aapt resource value: 0x7f0401cc
			public const int debts_filter_spinner = 2130969036;
			
			// aapt resource value: 0x7f0401cd
			public const int debts_list = 2130969037;
			
			// aapt resource value: 0x7f0401ce
			public const int dept_template = 2130969038;
			
			// aapt resource value: 0x7f0401cf
			public const int dialog_masked_long_press = 2130969039;
			
			// aapt resource value: 0x7f0401d0
			public const int dialog_rate = 2130969040;
			
			// aapt resource value: 0x7f0401d1
			public const int edit_contact_info_layout = 2130969041;
			
			// aapt resource value: 0x7f0401d2
			public const int edit_done_action_layout = 2130969042;
			
			// aapt resource value: 0x7f0401d3
			public const int error_layout = 2130969043;
			
			// aapt resource value: 0x7f0401d4
			public const int expandable_faq_faq_item = 2130969044;
			
			// aapt resource value: 0x7f0401d5
			public const int expandable_faq_item = 2130969045;
			
			// aapt resource value: 0x7f0401d6
			public const int feedback_dialog = 2130969046;
			
			// aapt resource value: 0x7f0401d7
			public const int feedback_star_view = 2130969047;
			
			// aapt resource value: 0x7f0401d8
			public const int feedback_star_view_small = 2130969048;
			
			// aapt resource value: 0x7f0401d9
			public const int finger_print_dialog = 2130969049;
			
			// aapt resource value: 0x7f0401da
			public const int foreign_passport = 2130969050;
			
			// aapt resource value: 0x7f0401db
			public const int fragment_auth_web = 2130969051;
			
			// aapt resource value: 0x7f0401dc
			public const int fragment_auto_verification = 2130969052;
			
			// aapt resource value: 0x7f0401dd
			public const int fragment_catalog_categories = 2130969053;
			
			// aapt resource value: 0x7f0401de
			public const int fragment_catalog_department = 2130969054;
			
			// aapt resource value: 0x7f0401df
			public const int fragment_catalog_departments = 2130969055;
			
			// aapt resource value: 0x7f0401e0
			public const int fragment_catalog_situations = 2130969056;
			
			// aapt resource value: 0x7f0401e1
			public const int fragment_catalog_subservice_contacts = 2130969057;
			
			// aapt resource value: 0x7f0401e2
			public const int fragment_catalog_subservice_description = 2130969058;
			
			// aapt resource value: 0x7f0401e3
			public const int fragment_login = 2130969059;
			
			// aapt resource value: 0x7f0401e4
			public const int fragment_omni_chat = 2130969060;
			
			// aapt resource value: 0x7f0401e5
			public const int fragment_online_services_catalog = 2130969061;
			
			// aapt resource value: 0x7f0401e6
			public const int fragment_profile_verification_end = 2130969062;
			
			// aapt resource value: 0x7f0401e7
			public const int fragment_regional_department_detail = 2130969063;
			
			// aapt resource value: 0x7f0401e8
			public const int fragment_service_info_bottom_sheet = 2130969064;
			
			// aapt resource value: 0x7f0401e9
			public const int fragment_services_detail_complex = 2130969065;
			
			// aapt resource value: 0x7f0401ea
			public const int fragment_show_attachment_photo = 2130969066;
			
			// aapt resource value: 0x7f0401eb
			public const int fragment_social_details = 2130969067;
			
			// aapt resource value: 0x7f0401ec
			public const int fragment_social_list = 2130969068;
			
			// aapt resource value: 0x7f0401ed
			public const int fragment_social_validate_code = 2130969069;
			
			// aapt resource value: 0x7f0401ee
			public const int fragment_subservice_additional = 2130969070;
			
			// aapt resource value: 0x7f0401ef
			public const int fragment_support_contacts = 2130969071;
			
			// aapt resource value: 0x7f0401f0
			public const int fragment_support_feedback = 2130969072;
			
			// aapt resource value: 0x7f0401f1
			public const int fragment_support_question_details = 2130969073;
			
			// aapt resource value: 0x7f0401f2
			public const int fragment_support_question_details_new = 2130969074;
			
			// aapt resource value: 0x7f0401f3
			public const int gibdd_fine_details_fragment = 2130969075;
			
			// aapt resource value: 0x7f0401f4
			public const int gibdd_fine_details_fragment_child = 2130969076;
			
			// aapt resource value: 0x7f0401f5
			public const int gibdd_fine_violation_reason_fragment = 2130969077;
			
			// aapt resource value: 0x7f0401f6
			public const int header_template = 2130969078;
			
			// aapt resource value: 0x7f0401f7
			public const int htmlview_layout = 2130969079;
			
			// aapt resource value: 0x7f0401f8
			public const int informer_card = 2130969080;
			
			// aapt resource value: 0x7f0401f9
			public const int item_address_tip = 2130969081;
			
			// aapt resource value: 0x7f0401fa
			public const int item_banner_notification = 2130969082;
			
			// aapt resource value: 0x7f0401fb
			public const int item_catalog = 2130969083;
			
			// aapt resource value: 0x7f0401fc
			public const int item_danger_button = 2130969084;
			
			// aapt resource value: 0x7f0401fd
			public const int item_department = 2130969085;
			
			// aapt resource value: 0x7f0401fe
			public const int item_feed = 2130969086;
			
			// aapt resource value: 0x7f0401ff
			public const int item_header = 2130969087;
			
			// aapt resource value: 0x7f040200
			public const int item_question = 2130969088;
			
			// aapt resource value: 0x7f040201
			public const int item_regional_departments = 2130969089;
			
			// aapt resource value: 0x7f040202
			public const int item_register_regions_info = 2130969090;
			
			// aapt resource value: 0x7f040203
			public const int item_search_suggestion = 2130969091;
			
			// aapt resource value: 0x7f040204
			public const int item_situation = 2130969092;
			
			// aapt resource value: 0x7f040205
			public const int item_situation_grp = 2130969093;
			
			// aapt resource value: 0x7f040206
			public const int item_support_child_faq = 2130969094;
			
			// aapt resource value: 0x7f040207
			public const int item_support_faq = 2130969095;
			
			// aapt resource value: 0x7f040208
			public const int item_surveyheader = 2130969096;
			
			// aapt resource value: 0x7f040209
			public const int item_text_only = 2130969097;
			
			// aapt resource value: 0x7f04020a
			public const int judical_debt_details_fragment = 2130969098;
			
			// aapt resource value: 0x7f04020b
			public const int kids_list = 2130969099;
			
			// aapt resource value: 0x7f04020c
			public const int layout_banner = 2130969100;
			
			// aapt resource value: 0x7f04020d
			public const int list_view_entity_search_autocomplete_item = 2130969101;
			
			// aapt resource value: 0x7f04020e
			public const int listitem_info_point = 2130969102;
			
			// aapt resource value: 0x7f04020f
			public const int mail_settings_footer = 2130969103;
			
			// aapt resource value: 0x7f040210
			public const int mail_settings_header = 2130969104;
			
			// aapt resource value: 0x7f040211
			public const int mail_settings_item = 2130969105;
			
			// aapt resource value: 0x7f040212
			public const int map_routes = 2130969106;
			
			// aapt resource value: 0x7f040213
			public const int maplayersfilter_fragment = 2130969107;
			
			// aapt resource value: 0x7f040214
			public const int mapsearchaddress_fragment = 2130969108;
			
			// aapt resource value: 0x7f040215
			public const int mapservicecentredetails_fragment = 2130969109;
			
			// aapt resource value: 0x7f040216
			public const int medical_insurance_view = 2130969110;
			
			// aapt resource value: 0x7f040217
			public const int menu_item = 2130969111;
			
			// aapt resource value: 0x7f040218
			public const int menu_list_item_action_text = 2130969112;
			
			// aapt resource value: 0x7f040219
			public const int meta_services_all = 2130969113;
			
			// aapt resource value: 0x7f04021a
			public const int military_id_view = 2130969114;
			
			// aapt resource value: 0x7f04021b
			public const int options_persik = 2130969115;
			
			// aapt resource value: 0x7f04021c
			public const int order_details_history_view = 2130969116;
			
			// aapt resource value: 0x7f04021d
			public const int order_mail_view = 2130969117;
			
			// aapt resource value: 0x7f04021e
			public const int order_withdrawal_view = 2130969118;
			
			// aapt resource value: 0x7f04021f
			public const int payment_details_view = 2130969119;
			
			// aapt resource value: 0x7f040220
			public const int permissions_options_view = 2130969120;
			
			// aapt resource value: 0x7f040221
			public const int personaldata_layout = 2130969121;
			
			// aapt resource value: 0x7f040222
			public const int point_info_frame = 2130969122;
			
			// aapt resource value: 0x7f040223
			public const int popup_permission = 2130969123;
			
			// aapt resource value: 0x7f040224
			public const int popup_window_pincode_resend = 2130969124;
			
			// aapt resource value: 0x7f040225
			public const int profile_view = 2130969125;
			
			// aapt resource value: 0x7f040226
			public const int question_card_checkbox_selector = 2130969126;
			
			// aapt resource value: 0x7f040227
			public const int question_card_input_textarea = 2130969127;
			
			// aapt resource value: 0x7f040228
			public const int question_card_simple_rater = 2130969128;
			
			// aapt resource value: 0x7f040229
			public const int question_card_simple_selector = 2130969129;
			
			// aapt resource value: 0x7f04022a
			public const int reg_fragment = 2130969130;
			
			// aapt resource value: 0x7f04022b
			public const int region_details_layout = 2130969131;
			
			// aapt resource value: 0x7f04022c
			public const int region_row = 2130969132;
			
			// aapt resource value: 0x7f04022d
			public const int regions_fragment_layout_v2 = 2130969133;
			
			// aapt resource value: 0x7f04022e
			public const int requisites_layout = 2130969134;
			
			// aapt resource value: 0x7f04022f
			public const int row_catalog_departments_services = 2130969135;
			
			// aapt resource value: 0x7f040230
			public const int row_hint = 2130969136;
			
			// aapt resource value: 0x7f040231
			public const int save_action_view = 2130969137;
			
			// aapt resource value: 0x7f040232
			public const int search_section_for_header_regular = 2130969138;
			
			// aapt resource value: 0x7f040233
			public const int search_section_header = 2130969139;
			
			// aapt resource value: 0x7f040234
			public const int search_settings__layout = 2130969140;
			
			// aapt resource value: 0x7f040235
			public const int search_view__layout = 2130969141;
			
			// aapt resource value: 0x7f040236
			public const int search_view_item = 2130969142;
			
			// aapt resource value: 0x7f040237
			public const int selected_attachment_item = 2130969143;
			
			// aapt resource value: 0x7f040238
			public const int send_button_layout = 2130969144;
			
			// aapt resource value: 0x7f040239
			public const int service_build_items = 2130969145;
			
			// aapt resource value: 0x7f04023a
			public const int service_row = 2130969146;
			
			// aapt resource value: 0x7f04023b
			public const int shared_group_element_pays_bill = 2130969147;
			
			// aapt resource value: 0x7f04023c
			public const int shared_item_pays_bill = 2130969148;
			
			// aapt resource value: 0x7f04023d
			public const int show_mail_popup = 2130969149;
			
			// aapt resource value: 0x7f04023e
			public const int situation_layout = 2130969150;
			
			// aapt resource value: 0x7f04023f
			public const int snils_layout = 2130969151;
			
			// aapt resource value: 0x7f040240
			public const int spiner_text_item = 2130969152;
			
			// aapt resource value: 0x7f040241
			public const int state_fee_details_fragment = 2130969153;
			
			// aapt resource value: 0x7f040242
			public const int support_message_unauthorized_view = 2130969154;
			
			// aapt resource value: 0x7f040243
			public const int tax_debt = 2130969155;
			
			// aapt resource value: 0x7f040244
			public const int text_title_item = 2130969156;
			
			// aapt resource value: 0x7f040245
			public const int toolbar_action_item = 2130969157;
			
			// aapt resource value: 0x7f040246
			public const int toolbar_save_item = 2130969158;
			
			// aapt resource value: 0x7f040247
			public const int unauthorizedhost_layout = 2130969159;
			
			// aapt resource value: 0x7f040248
			public const int vehicle_types_spinner_layout = 2130969160;
			
			// aapt resource value: 0x7f040249
			public const int verification_contact_info_layout = 2130969161;
			
			// aapt resource value: 0x7f04024a
			public const int verification_passport_layout = 2130969162;
			
			// aapt resource value: 0x7f04024b
			public const int view_bind_dashboard_services = 2130969163;
			
			// aapt resource value: 0x7f04024c
			public const int view_bind_edit_info = 2130969164;
			
			// aapt resource value: 0x7f04024d
			public const int view_bind_services = 2130969165;
			
			// aapt resource value: 0x7f04024e
			public const int view_fine_location = 2130969166;
			
			// aapt resource value: 0x7f04024f
			public const int view_first_usage_tutorial_content = 2130969167;
			
			// aapt resource value: 0x7f040250
			public const int view_scanner_custom_overlay = 2130969168;
			
			// aapt resource value: 0x7f040251
			public const int view_search_detailed = 2130969169;
			
			// aapt resource value: 0x7f040252
			public const int view_service_tab_feed = 2130969170;
			
			// aapt resource value: 0x7f040253
			public const int view_support_fragment = 2130969171;
			
			// aapt resource value: 0x7f040254
			public const int viewpager_view = 2130969172;
			
			// aapt resource value: 0x7f040255
			public const int web_content_layout = 2130969173;
			
			// aapt resource value: 0x7f040338
			public const int item_bill_to_pay = 2130969400;
			
			// aapt resource value: 0x7f040339
			public const int item_fine_photo = 2130969401;
			// aapt resource value: 0x7f040256
			public const int feed_view = 2130969174;
			
			// aapt resource value: 0x7f040257
			public const int item_selector = 2130969175;
			// aapt resource value: 0x7f040370
			public const int item_order_file = 2130969456;
			
			// aapt resource value: 0x7f040371
			public const int item_geps_attachment = 2130969457;
			
			// aapt resource value: 0x7f040373
			public const int item_geps_message = 2130969459;
			
			// aapt resource value: 0x7f040374
			public const int item_survey_block = 2130969460;
			
			// aapt resource value: 0x7f040376
			public const int item_survey_answer = 2130969462;
			
			// aapt resource value: 0x7f040377
			public const int item_appointment_details_history = 2130969463;
			
			// aapt resource value: 0x7f040378
			public const int item_order_details_history = 2130969464;
			
			// aapt resource value: 0x7f040418
			public const int item_meta_service = 2130969624;
			
			// aapt resource value: 0x7f040419
			public const int item_complex_subservice = 2130969625;
			
			// aapt resource value: 0x7f04041a
			public const int catalogsubservicedocuments_item = 2130969626;
			// aapt resource value: 0x7f0404b1
			public const int item_map_service_centre = 2130969777;
			
			// aapt resource value: 0x7f0404b2
			public const int item_map_contact = 2130969778;
			
			// aapt resource value: 0x7f0404b3
			public const int item_map_layer = 2130969779;
			
			// aapt resource value: 0x7f0404b4
			public const int item_map_filter = 2130969780;
			
			// aapt resource value: 0x7f0404b5
			public const int item_map_filter_constant = 2130969781;
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f100012
			public const int action_explore_menu = 2131755026;
			
			// aapt resource value: 0x7f100013
			public const int add_item = 2131755027;
			
			// aapt resource value: 0x7f100014
			public const int appointment_details_history_menu = 2131755028;
			
			// aapt resource value: 0x7f100015
			public const int bill_requisites_menu = 2131755029;
			
			// aapt resource value: 0x7f100016
			public const int catalogDepartments = 2131755030;
			
			// aapt resource value: 0x7f100017
			public const int catalog_department_menu = 2131755031;
			
			// aapt resource value: 0x7f100018
			public const int debt_grouping = 2131755032;
			
			// aapt resource value: 0x7f100019
			public const int gs_support_menu_new = 2131755033;
			
			// aapt resource value: 0x7f10001a
			public const int headset_menu = 2131755034;
			
			// aapt resource value: 0x7f10001b
			public const int headsetonly = 2131755035;
			
			// aapt resource value: 0x7f10001c
			public const int map_filters = 2131755036;
			
			// aapt resource value: 0x7f10001d
			public const int menu_search = 2131755037;
			
			// aapt resource value: 0x7f10001e
			public const int navigation_no_location = 2131755038;
			
			// aapt resource value: 0x7f10001f
			public const int navigation_world = 2131755039;
			
			// aapt resource value: 0x7f100020
			public const int order_details_menu = 2131755040;
			
			// aapt resource value: 0x7f100021
			public const int refresh = 2131755041;
			
			// aapt resource value: 0x7f100022
			public const int search_menu_top = 2131755042;
			
			// aapt resource value: 0x7f100023
			public const int search_view_menu = 2131755043;
			
			// aapt resource value: 0x7f100024
			public const int textsearch_menu = 2131755044;
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f080789
			public const int Action_Save = 2131232649;
			
			// aapt resource value: 0x7f08078a
			public const int Carnumber_Info_Link_Text = 2131232650;
			
			// aapt resource value: 0x7f08078b
			public const int Catalog_Search_Text = 2131232651;
			
			// aapt resource value: 0x7f08078c
			public const int Done = 2131232652;
			
			// aapt resource value: 0x7f08078d
			public const int SearchQueryHint = 2131232653;
			
			// aapt resource value: 0x7f08078e
			public const int SharedContentLegal = 2131232654;
			
			// aapt resource value: 0x7f08078f
			public const int SharedContentPhys = 2131232655;
			
			// aapt resource value: 0x7f080790
			public const int action_save = 2131232656;
			
			// aapt resource value: 0x7f080791
			public const int action_support_search_placeholder = 2131232657;
			
			// aapt resource value: 0x7f080792
			public const int back = 2131232658;
			
			// aapt resource value: 0x7f080793
			public const int banners_subscribe = 2131232659;
			
			// aapt resource value: 0x7f080794
			public const int btnSave = 2131232660;
			
			// aapt resource value: 0x7f080795
			public const int close_drawer = 2131232661;
			
			// aapt resource value: 0x7f080796
			public const int contentprovider_appauthority = 2131232662;
			
			// aapt resource value: 0x7f080797
			public const int fingerprint_confirmation_title = 2131232663;
			
			// aapt resource value: 0x7f080798
			public const int fingerprint_description_success = 2131232664;
			
			// aapt resource value: 0x7f080799
			public const int menu_save = 2131232665;
			
			// aapt resource value: 0x7f08079a
			public const int navigation_drawer_close = 2131232666;
			
			// aapt resource value: 0x7f08079b
			public const int navigation_drawer_open = 2131232667;
			
			// aapt resource value: 0x7f08079c
			public const int news_feed_all_events = 2131232668;
			
			// aapt resource value: 0x7f08079d
			public const int open_drawer = 2131232669;
			
			// aapt resource value: 0x7f08079e
			public const int pref_authority = 2131232670;
			
			// aapt resource value: 0x7f08079f
			public const int save_form = 2131232671;
			
			// aapt resource value: 0x7f0807a0
			public const int search_no_query_title = 2131232672;
			
			// aapt resource value: 0x7f0807a1
			public const int search_query_hint = 2131232673;
			
			// aapt resource value: 0x7f0807a2
			public const int support_faq_next = 2131232674;
			
			// aapt resource value: 0x7f0807a3
			public const int menu_burger_close = 2131232675;
			
			// aapt resource value: 0x7f0807a4
			public const int menu_burger_open = 2131232676;
			
			// aapt resource value: 0x7f0807a5
			public const int searchHint = 2131232677;
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f0c01d2
			public const int AlertDialogTheme = 2131493330;
			
			// aapt resource value: 0x7f0c01d3
			public const int DialogAnimation = 2131493331;
			
			// aapt resource value: 0x7f0c01d4
			public const int TealAppTheme = 2131493332;
			
			// aapt resource value: 0x7f0c01d5
			public const int TransparentBottomSheetDialog = 2131493333;
			
			// aapt resource value: 0x7f0c01d6
			public const int caldalio_TextStleInputLayoutOfSearchAddressFillHint = 2131493334;
			
			// aapt resource value: 0x7f0c01d7
			public const int caldalio_TextStleInputLayoutOfSearchAddressHint = 2131493335;
		}
		
		public partial class Styleable {
			
			public static int[] CirclePageIndicator = new int[] {
					16842948,
					2130772453,
					2130772454,
					2130772455,
					2130772457,
					2130772458,
					2130772459,
					2130772460};
			
			public const int CirclePageIndicator_android_orientation = 0;
			
			public const int CirclePageIndicator_centered = 1;
			
			public const int CirclePageIndicator_fillColor = 2;
			
			public const int CirclePageIndicator_pageColor = 3;
			
			public const int CirclePageIndicator_radius = 4;
			
			public const int CirclePageIndicator_snap = 5;
			
			public const int CirclePageIndicator_strokeColor = 6;
			
			public const int CirclePageIndicator_strokeWidth = 7;
			
			public static int[] MaxHeightScrollView = new int[] {
					2130772446};
			
			public const int MaxHeightScrollView_maxHeight = 0;
			
			public static int[] RobotoTextView = new int[] {
					2130772447};
			
			public const int RobotoTextView_typeface = 0;
		}
	}
}
#pragma warning restore 1591
