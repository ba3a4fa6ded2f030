// Stand-in for the AppKit named colors: the gray levels of the system's fixed colors, and the
// colors of an application's asset catalog, which this program has none of (FromName gives null,
// as for a name the catalog does not hold).
namespace AppKit
{
	public partial class NSColor
	{
		public static NSColor White => new NSColor(1, 1, 1, 1);

		public static NSColor LightGray => new NSColor(2f / 3, 2f / 3, 2f / 3, 1);

		public static NSColor DarkGray => new NSColor(1f / 3, 1f / 3, 1f / 3, 1);

		public static NSColor FromName(string name)
		{
			return null;
		}
	}
}
