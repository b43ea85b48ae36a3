#pragma warning disable 1591

namespace Solvonix.Droid {
	
	
	public partial class Resource {
		
		/// <summary>Drawable resource container.</summary>
		public partial class Drawable {
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Font {
			
			// aapt resource value: 0x7f090000
			public const int circular_bold = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int circular_bold_italic = 2131296257;
			
			// aapt resource value: 0x7f090002
			public const int circular_book = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int circular_italic = 2131296259;
			
			// aapt resource value: 0x7f090004
			public const int circular_regular = 2131296260;
			
			// aapt resource value: 0x7f090005
			public const int primary = 2131296261;
			
			static Font() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Font() {
			}
		}
	}
}

#pragma warning restore 1591
