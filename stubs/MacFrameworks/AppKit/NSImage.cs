// Stand-in for the macOS AppKit images (NSImage, NSImageRep, NSBitmapImageRep, NSGraphicsContext):
// pixels are System.Drawing bitmaps, encoded and decoded by System.Drawing. AppKit's drawing
// space has its origin at the bottom left, so drawing flips the y axis onto the bitmap.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using CoreGraphics;
using Foundation;

namespace AppKit
{
	public enum NSBitmapImageFileType
	{
		Tiff,
		Bmp,
		Gif,
		Jpeg,
		Png,
	}

	public enum NSImageInterpolation
	{
		Default,
		None,
		Low,
		Medium,
		High,
	}

	public enum NSCompositingOperation
	{
		Clear,
		Copy,
		SourceOver,
	}

	public class NSImage : NSObject
	{
		Bitmap bitmap;

		public static NSImage FromStream(Stream stream)
		{
			using (var buffer = new MemoryStream())
			{
				stream.CopyTo(buffer);
				return new NSImage(NSData.FromArray(buffer.ToArray()));
			}
		}

		public NSImage(NSData data)
		{
			bitmap = NSImageRep.Decode(data);
			Size = new CGSize(bitmap.Width, bitmap.Height);
		}

		public NSImage(CGSize aSize)
		{
			bitmap = new Bitmap(Math.Max(1, (int)Math.Round(aSize.Width)), Math.Max(1, (int)Math.Round(aSize.Height)), PixelFormat.Format32bppArgb);
			Size = aSize;
		}

		public CGSize Size { get; set; }

		public NSData AsTiff()
		{
			return NSImageRep.Encode(bitmap, ImageFormat.Tiff, null);
		}

		public void LockFocus()
		{
			NSGraphicsContext.Push(new NSGraphicsContext(Graphics.FromImage(bitmap), bitmap.Height));
		}

		public void UnlockFocus()
		{
			NSGraphicsContext.Pop();
		}

		/// <summary>
		/// Draws the part fromRect of this image (in its own Size; an empty rect is the whole image)
		/// into rect of the focused image, at the opacity delta.
		/// </summary>
		public void Draw(CGRect rect, CGRect fromRect, NSCompositingOperation op, double delta)
		{
			var context = NSGraphicsContext.CurrentContext;
			if (context == null)
			{
				return;
			}

			var scaleX = bitmap.Width / Size.Width;
			var scaleY = bitmap.Height / Size.Height;
			var source = fromRect.IsEmpty
				? new RectangleF(0, 0, bitmap.Width, bitmap.Height)
				: new RectangleF((float)(fromRect.X * scaleX), (float)(bitmap.Height - (fromRect.Y + fromRect.Height) * scaleY), (float)(fromRect.Width * scaleX), (float)(fromRect.Height * scaleY));
			var target = new Rectangle((int)Math.Round(rect.X), (int)Math.Round(context.Height - rect.Y - rect.Height), (int)Math.Round(rect.Width), (int)Math.Round(rect.Height));

			using (var attributes = new ImageAttributes())
			{
				attributes.SetColorMatrix(new ColorMatrix { Matrix33 = (float)delta });
				context.Graphics.CompositingMode = op == NSCompositingOperation.SourceOver ? CompositingMode.SourceOver : CompositingMode.SourceCopy;
				context.Graphics.DrawImage(bitmap, target, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		public override NSObject Copy()
		{
			var copy = (NSImage)base.Copy();
			copy.bitmap = new Bitmap(bitmap);
			return copy;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				bitmap.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	public partial class NSImageRep : NSObject
	{
		internal static Bitmap Decode(NSData data)
		{
			using (var stream = data.AsStream())
			using (var image = Image.FromStream(stream))
			{
				return new Bitmap(image);
			}
		}

		internal static NSData Encode(Bitmap bitmap, ImageFormat format, EncoderParameters parameters)
		{
			using (var stream = new MemoryStream())
			{
				var codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == format.Guid);
				if (codec != null && parameters != null)
				{
					bitmap.Save(stream, codec, parameters);
				}
				else
				{
					bitmap.Save(stream, format);
				}
				return NSData.FromArray(stream.ToArray());
			}
		}
	}

	public partial class NSBitmapImageRep : NSImageRep
	{
		static readonly Dictionary<NSBitmapImageFileType, ImageFormat> formats = new Dictionary<NSBitmapImageFileType, ImageFormat>
		{
			{ NSBitmapImageFileType.Tiff, ImageFormat.Tiff },
			{ NSBitmapImageFileType.Bmp, ImageFormat.Bmp },
			{ NSBitmapImageFileType.Gif, ImageFormat.Gif },
			{ NSBitmapImageFileType.Jpeg, ImageFormat.Jpeg },
			{ NSBitmapImageFileType.Png, ImageFormat.Png },
		};

		readonly Bitmap bitmap;

		public NSBitmapImageRep(NSData data)
		{
			bitmap = Decode(data);
		}

		public static NSImageRep ImageRepFromData(NSData data)
		{
			return new NSBitmapImageRep(data);
		}

		/// <summary>
		/// Encodes the pixels in the given file type; the property NSImageCompressionFactor (0 to 1)
		/// sets the JPEG quality.
		/// </summary>
		public NSData RepresentationUsingTypeProperties(NSBitmapImageFileType storageType, NSDictionary properties)
		{
			EncoderParameters parameters = null;
			if (storageType == NSBitmapImageFileType.Jpeg && properties?[new NSString("NSImageCompressionFactor")] is NSNumber factor)
			{
				parameters = new EncoderParameters(1);
				parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)Math.Round(factor.DoubleValue * 100));
			}
			return Encode(bitmap, formats[storageType], parameters);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				bitmap.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	public class NSGraphicsContext
	{
		[ThreadStatic]
		static Stack<NSGraphicsContext> focused;

		internal NSGraphicsContext(Graphics graphics, int height)
		{
			Graphics = graphics;
			Height = height;
		}

		internal Graphics Graphics { get; }
		internal int Height { get; }

		public static NSGraphicsContext CurrentContext
		{
			get { return focused != null && focused.Count > 0 ? focused.Peek() : null; }
		}

		public NSImageInterpolation ImageInterpolation
		{
			set
			{
				switch (value)
				{
					case NSImageInterpolation.None:
						Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
						break;
					case NSImageInterpolation.Low:
						Graphics.InterpolationMode = InterpolationMode.Low;
						break;
					case NSImageInterpolation.Medium:
						Graphics.InterpolationMode = InterpolationMode.Bilinear;
						break;
					case NSImageInterpolation.High:
						Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
						break;
					default:
						Graphics.InterpolationMode = InterpolationMode.Default;
						break;
				}
			}
		}

		internal static void Push(NSGraphicsContext context)
		{
			(focused ?? (focused = new Stack<NSGraphicsContext>())).Push(context);
		}

		internal static void Pop()
		{
			if (CurrentContext != null)
			{
				focused.Pop().Graphics.Dispose();
			}
		}
	}
}
