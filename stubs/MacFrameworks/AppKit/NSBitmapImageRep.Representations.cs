// Stand-in for the macOS bitmap image representations that take no properties (AppKit).
using System.Drawing.Imaging;
using Foundation;

namespace AppKit
{
	public partial class NSBitmapImageRep
	{
		public NSData RepresentationUsingTypeProperties(NSBitmapImageFileType storageType)
		{
			return RepresentationUsingTypeProperties(storageType, null);
		}

		public NSData TiffRepresentation
		{
			get { return Encode(bitmap, ImageFormat.Tiff, null); }
		}
	}
}
