#pragma warning disable 1591

namespace SwipeOutView {
	
	
	/// <summary>
	///  Resource's Designer
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public Resource() {
		}
		
		public partial class Attribute {
			
			// aapt resource value: 0x7f010000
			public static int clickThreshold = 2130771968;
			
			// aapt resource value: 0x7f010001
			public static int dismissThreshold = 2130771969;
			
			// aapt resource value: 0x7f010002
			public static int negativeDirection = 2130771970;
			
			// aapt resource value: 0x7f010003
			public static int positiveDirection = 2130771971;
			
			// aapt resource value: 0x7f010004
			public static int resistance = 2130771972;
			
			// aapt resource value: 0x7f010005
			public static int swipeOrientation = 2130771973;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f030000
			public static int horizontal = 2130903040;
			
			// aapt resource value: 0x7f030001
			public static int vertical = 2130903041;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f020000
			public static int library_name = 2130837504;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Styleable {
			
			public static int[] SimpleSwipeOutView = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973};
			
			// aapt resource value: 0
			public static int SimpleSwipeOutView_clickThreshold = 0;
			
			// aapt resource value: 1
			public static int SimpleSwipeOutView_dismissThreshold = 1;
			
			// aapt resource value: 2
			public static int SimpleSwipeOutView_negativeDirection = 2;
			
			// aapt resource value: 3
			public static int SimpleSwipeOutView_positiveDirection = 3;
			
			// aapt resource value: 4
			public static int SimpleSwipeOutView_resistance = 4;
			
			// aapt resource value: 5
			public static int SimpleSwipeOutView_swipeOrientation = 5;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
