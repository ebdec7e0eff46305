#pragma warning disable 1591

namespace SolnoLor.Business.Droid {
	public partial class Resource {
		
		public partial class Style {
			static Style() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Xml {
			
			// aapt resource value: 0x7f080000
			public const int Empty = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int network_security_config = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int provider_paths = 2131230722;
			
			static Xml() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
