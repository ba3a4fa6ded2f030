/*
 * Converts between byte arrays, Base64 strings and the library's Image type by going through
 * AppKit's NSImage and NSBitmapImageRep. Each encoding path renders the image as TIFF, wraps it in
 * a bitmap representation and re-encodes it in the format chosen by GetFileType. ImageToBase64
 * does this work on the main thread through the shared invoker object. ResizeImage draws a copy of
 * the source into a fresh NSImage of the target size.
 */
using Daldevel.Drawing;
using Foundation;
using System;
using AppKit;
using CoreGraphics;
using System.IO;

namespace Daldevel.Utils
{
	public static class ImageUtils
	{
		/// <summary>
		/// The NSImage built from the bytes is returned as Image, which compiles only because a
		/// conversion from NSImage to Image exists.
		/// </summary>
		public static Image GetImageFromBytes(byte[] bytes)
		{
			return new NSImage(NSData.FromArray(bytes));
		}

		public static string ImageToBase64(Image image, System.Drawing.Imaging.ImageFormat format)
		{
			if (image == null)
			{
				return null;
			}

			// A compression factor of 1.0 asks AppKit for the least lossy output, which matters
			// for JPEG.
			var properties = NSDictionary.FromObjectAndKey(new NSNumber(1.0), new NSString("NSImageCompressionFactor"));
			var result = string.Empty;

			// InvokeOnMainThread waits for the delegate to finish, so result holds the encoded
			// string by the time it is returned; if the native image is not an NSImage the
			// delegate exits early and an empty string comes back.
			invoker.InvokeOnMainThread(delegate
			{
				var tempImage = (image.NativeImage as NSImage);

				if (tempImage == null)
				{
					return;
				}

				using (var imgData = new NSBitmapImageRep(tempImage.AsTiff()))
				{
					using (var rep = imgData.RepresentationUsingTypeProperties(GetFileType(format), properties))
					{
						byte[] pngData;

						using (var stream = new MemoryStream())
						{
							// The bytes are in whichever format GetFileType picked, not only PNG.
							rep.AsStream().CopyTo(stream);

							pngData = stream.ToArray();
						}

						result = Convert.ToBase64String(pngData);
					}
				}
			});

			return result;
		}

		public static Image ResizeImage(Image srcImage, int newWidth, int newHeight)
		{
			if (srcImage == null)
			{
				return null;
			}

			// Drawing sets Size on the image, so a copy is used to leave the caller's image
			// unchanged.
			var image = (srcImage.NativeImage as NSImage)?.Copy() as NSImage;

			if (image == null)
			{
				return srcImage;
			}

			// Aspect ratio is not kept: a 400x200 source resized to 100x100 is stretched to fill
			// the square.
			var imgSize = new CGSize(newWidth, newHeight);
			var resized = new NSImage(imgSize);

			resized.LockFocus();

			image.Size = imgSize;
			NSGraphicsContext.CurrentContext.ImageInterpolation = NSImageInterpolation.Medium;
			// An empty source rectangle makes AppKit draw the whole image into the destination
			// rectangle.
			image.Draw(new CGRect(0, 0, imgSize.Width, imgSize.Height), CGRect.Empty, NSCompositingOperation.SourceOver, 1.0F);

			resized.UnlockFocus();

			return resized;
		}

		public static byte[] ToBytes(Image image, System.Drawing.Imaging.ImageFormat format)
		{
			if (image == null)
			{
				return new byte[0];
			}

			// An empty dictionary passes no encoding properties, unlike the explicit compression
			// factor used for Base64.
			using (var imageData = image.NativeImage.AsTiff())
			{
				return (NSBitmapImageRep.ImageRepFromData(imageData) as NSBitmapImageRep).RepresentationUsingTypeProperties(GetFileType(format), new NSDictionary()).ToArray();
			}
		}

		#region Private Methods

		/// <summary>
		/// The format must not be null, since Equals is called on it; a format not listed here,
		/// such as Icon, falls back to BMP.
		/// </summary>
		static NSBitmapImageFileType GetFileType(System.Drawing.Imaging.ImageFormat imageFormat)
		{
			if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp))
				return NSBitmapImageFileType.Bmp;
			if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif))
				return NSBitmapImageFileType.Gif;
			if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg))
				return NSBitmapImageFileType.Jpeg;
			if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Png))
				return NSBitmapImageFileType.Png;
			if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Tiff))
				return NSBitmapImageFileType.Tiff;
			return NSBitmapImageFileType.Bmp;
		}

		#endregion Private Methods

		/// <summary>
		/// Shared NSObject used only to reach the main thread from ImageToBase64.
		/// </summary>
		static NSObject invoker = new NSObject();
	}
}
