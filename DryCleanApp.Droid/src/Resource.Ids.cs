#pragma warning disable 1591

namespace DryCleanApp.Droid {
	
	// The ids the code reads, with the values aapt gives them from AndroidManifest.xml and
	// Resources/ (aapt package -M AndroidManifest.xml -S Resources -I framework-res.apk).
	public partial class Resource {
		public partial class Drawable {
			public const int ic_stat_ios = 2130837515;
			
			public const int siglaspiagg = 2130837520;
			
			private Drawable() {
			}
		}
		
		public partial class Layout {
			public const int Tabbar = 2130968576;
			
			public const int Toolbar = 2130968577;
			
			private Layout() {
			}
		}
	}
}
#pragma warning restore 1591
