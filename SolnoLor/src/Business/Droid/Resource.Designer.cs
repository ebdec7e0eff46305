#pragma warning disable 1591

namespace SolnoLor.Business.Droid {
	
	
	/// <summary>Вспомогательный класс генерации ресурсов.</summary>
	public partial class Resource {
		
		public Resource() {
		}
		
		public partial class Animation {
			
			// aapt resource value: 0x7f040000
			public const int abc_fade_in = 2131034112;
			
			// aapt resource value: 0x7f040001
			public const int abc_fade_out = 2131034113;
			
			// aapt resource value: 0x7f040002
			public const int abc_grow_fade_in_from_bottom = 2131034114;
			
			// aapt resource value: 0x7f040003
			public const int abc_popup_enter = 2131034115;
			
			// aapt resource value: 0x7f040004
			public const int abc_popup_exit = 2131034116;
			
			// aapt resource value: 0x7f040005
			public const int abc_shrink_fade_out_from_bottom = 2131034117;
			
			// aapt resource value: 0x7f040006
			public const int abc_slide_in_bottom = 2131034118;
			
			// aapt resource value: 0x7f040007
			public const int abc_slide_in_top = 2131034119;
			
			// aapt resource value: 0x7f040008
			public const int abc_slide_out_bottom = 2131034120;
			
			// aapt resource value: 0x7f040009
			public const int abc_slide_out_top = 2131034121;
			
			// aapt resource value: 0x7f04000a
			public const int abc_tooltip_enter = 2131034122;
			
			// aapt resource value: 0x7f04000b
			public const int abc_tooltip_exit = 2131034123;
			
			// aapt resource value: 0x7f04000c
			public const int anim_alpha = 2131034124;
			
			// aapt resource value: 0x7f04000d
			public const int attach_born_anim = 2131034125;
			
			// aapt resource value: 0x7f04000e
			public const int button_elevation = 2131034126;
			
			// aapt resource value: 0x7f04000f
			public const int design_bottom_sheet_slide_in = 2131034127;
			
			// aapt resource value: 0x7f040010
			public const int design_bottom_sheet_slide_out = 2131034128;
			
			// aapt resource value: 0x7f040011
			public const int design_snackbar_in = 2131034129;
			
			// aapt resource value: 0x7f040012
			public const int design_snackbar_out = 2131034130;
			
			// aapt resource value: 0x7f040013
			public const int fade_in_anim = 2131034131;
			
			// aapt resource value: 0x7f040014
			public const int fade_out_anim = 2131034132;
			
			// aapt resource value: 0x7f040015
			public const int layout_attach_anim = 2131034133;
			
			// aapt resource value: 0x7f040016
			public const int layout_item_anim = 2131034134;
			
			// aapt resource value: 0x7f040017
			public const int layout_vertical_collapse_anim = 2131034135;
			
			// aapt resource value: 0x7f040018
			public const int layout_vertical_expand_anim = 2131034136;
			
			// aapt resource value: 0x7f040019
			public const int little_zoom_in = 2131034137;
			
			// aapt resource value: 0x7f04001a
			public const int nothing = 2131034138;
			
			// aapt resource value: 0x7f04001b
			public const int row_item_anim = 2131034139;
			
			// aapt resource value: 0x7f04001c
			public const int slide_in_bottom = 2131034140;
			
			// aapt resource value: 0x7f04001d
			public const int slide_in_left = 2131034141;
			
			// aapt resource value: 0x7f04001e
			public const int slide_in_left_with_alpha = 2131034142;
			
			// aapt resource value: 0x7f04001f
			public const int slide_in_right = 2131034143;
			
			// aapt resource value: 0x7f040020
			public const int slide_in_right_with_alpha = 2131034144;
			
			// aapt resource value: 0x7f040021
			public const int slide_out_bottom = 2131034145;
			
			// aapt resource value: 0x7f040022
			public const int slide_out_left = 2131034146;
			
			// aapt resource value: 0x7f040023
			public const int slide_out_left_with_alpha = 2131034147;
			
			// aapt resource value: 0x7f040024
			public const int slide_out_right = 2131034148;
			
			// aapt resource value: 0x7f040025
			public const int slide_out_right_with_alpha = 2131034149;
			
			// aapt resource value: 0x7f040026
			public const int vertical_collapse_anim = 2131034150;
			
			// aapt resource value: 0x7f040027
			public const int vertical_expand_anim = 2131034151;
			
			// aapt resource value: 0x7f040028
			public const int zoom_bounce_anim = 2131034152;
			
			// aapt resource value: 0x7f040029
			public const int zoom_in_from_bottom_anim = 2131034153;
			
			// aapt resource value: 0x7f04002a
			public const int zoom_in_from_center_anim = 2131034154;
			
			// aapt resource value: 0x7f04002b
			public const int zoom_in_from_top_anim = 2131034155;
			
			// aapt resource value: 0x7f04002c
			public const int zoom_out_from_bottom_anim = 2131034156;
			
			// aapt resource value: 0x7f04002d
			public const int zoom_out_from_center_anim = 2131034157;
			
			// aapt resource value: 0x7f04002e
			public const int zoom_out_from_top_anim = 2131034158;
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		public partial class Animator {
			
			// aapt resource value: 0x7f060000
			public const int design_appbar_state_list_animator = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int design_fab_hide_motion_spec = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int design_fab_show_motion_spec = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int mtrl_btn_state_list_anim = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int mtrl_btn_unelevated_state_list_anim = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int mtrl_chip_state_list_anim = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int mtrl_fab_hide_motion_spec = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int mtrl_fab_show_motion_spec = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int mtrl_fab_transformation_sheet_collapse_spec = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int mtrl_fab_transformation_sheet_expand_spec = 2131099657;
			
			static Animator() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			Animator() {
			}
		}
	}
}
#pragma warning restore 1591
