using AppKit;

namespace Daldevel.Drawing
{
	/// <summary>
	/// An image of the client, carried as the platform's native image.
	/// </summary>
	public class Image
	{
		Image(NSImage nativeImage)
		{
			NativeImage = nativeImage;
		}

		public NSImage NativeImage { get; private set; }

		public static implicit operator Image(NSImage image)
		{
			return image == null ? null : new Image(image);
		}

		public static explicit operator NSImage(Image image)
		{
			return image?.NativeImage;
		}
	}
}
