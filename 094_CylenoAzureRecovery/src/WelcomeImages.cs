/*
 * Prepares images for the welcome screen. Images 64 pixels tall are centred on a 110-pixel square
 * filled with the scheme's image background. Images of any other height are copied at their own
 * size onto a new bitmap. Either path returns a new bitmap owned by the caller, or null if drawing
 * throws, after the partial bitmap has been disposed.
 */
namespace Cyleno.Azure.Recovery
{
    using System;
    using System.Drawing;

    internal static class WelcomeImages
    {
        public const int ImageSize = 110;

        public static Image TransformImage(Image image, IWelcomeColorScheme colorScheme)
        {
            // The choice depends only on height. A null image throws here, before either helper's
            // try block.
            if (image.Size.Height == 64)
                return TransformImage64(image, colorScheme);
            else
                return TransformImage34(image);
        }

        static private Image TransformImage34(Image image)
        {
            Bitmap result = null;

            try
            {
                result = new Bitmap(image.Width, image.Height);
                using (Graphics graphics = Graphics.FromImage(result))
                {
                    graphics.DrawImage(image, new Rectangle(Point.Empty, image.Size));
                    // Returning inside the using disposes the Graphics but leaves result alive for
                    // the caller.
                    return result;
                }
            }
            catch (Exception)
            {
                if (result != null)
                    result.Dispose();
                return null;
            }
        }

        static private Image TransformImage64(Image image, IWelcomeColorScheme colorScheme)
        {
            Bitmap result = null;

            try
            {
                result = new Bitmap(ImageSize, ImageSize);
                using (Graphics graphics = Graphics.FromImage(result))
                {
                    using (Brush backgroundBrush = new SolidBrush(colorScheme.ImageBackColor))
                        graphics.FillRectangle(backgroundBrush, new Rectangle(Point.Empty, result.Size));

                    // The height sets both offsets: (110 - 64) / 2 = 23, so a 64-pixel image sits
                    // at 23,23 with 23 pixels of background on each side.
                    int offset = (ImageSize - image.Size.Height) / 2;
                    graphics.DrawImage(image, new Rectangle(new Point(offset, offset), image.Size));

                    return result;
                }
            }
            catch (Exception)
            {
                if (result != null)
                    result.Dispose();
                return null;
            }
        }
    }
}
