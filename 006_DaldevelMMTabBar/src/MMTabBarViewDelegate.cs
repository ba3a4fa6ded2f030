using Foundation;

namespace Daldevel.MMTabBar {
	/// <summary>
	/// The tab bar's delegate protocol; the tab bar holds it as its weak delegate.
	/// </summary>
	[Register ("MMTabBarViewDelegate", false)]
	public class MMTabBarViewDelegate : NSObject {
	}

	/// <summary>
	/// The native tab bar's tear-off styles, passed to and from it as int.
	/// </summary>
	public enum MMTabBarTearOffStyle {
	}
}
