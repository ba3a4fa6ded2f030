using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Daldevel.Utils;
using Xunit;

namespace Daldevel.Tests
{
    public class ImageUtilsTests
    {
        static byte[] RedBluePng()
        {
            using (var bitmap = new Bitmap(100, 50))
            using (var stream = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.FillRectangle(Brushes.Red, 0, 0, 50, 50);
                    g.FillRectangle(Brushes.Blue, 50, 0, 50, 50);
                }
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        [Fact]
        public void ResizeImageStretchesACopyToTheNewSize()
        {
            var source = ImageUtils.GetImageFromBytes(RedBluePng());

            var resized = ImageUtils.ResizeImage(source, 64, 64);

            using (var result = new Bitmap(new MemoryStream(ImageUtils.ToBytes(resized, ImageFormat.Png))))
            {
                Assert.Equal(new Size(64, 64), result.Size);
                Assert.Equal(Color.Red.ToArgb(), result.GetPixel(4, 32).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), result.GetPixel(60, 32).ToArgb());
            }
            Assert.Equal(100, source.NativeImage.Size.Width);
            Assert.Equal(50, source.NativeImage.Size.Height);
            Assert.Null(ImageUtils.ResizeImage(null, 64, 64));
        }

        [Fact]
        public void ImagesAreEncodedInTheAskedFormatAndOthersAsBmp()
        {
            var image = ImageUtils.GetImageFromBytes(RedBluePng());

            var jpeg = Convert.FromBase64String(ImageUtils.ImageToBase64(image, ImageFormat.Jpeg));
            var gif = ImageUtils.ToBytes(image, ImageFormat.Gif);
            var other = ImageUtils.ToBytes(image, ImageFormat.Icon);

            Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { jpeg[0], jpeg[1] });
            Assert.Equal("GIF8", System.Text.Encoding.ASCII.GetString(gif, 0, 4));
            Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(other, 0, 2));
            Assert.Null(ImageUtils.ImageToBase64(null, ImageFormat.Png));
            Assert.Empty(ImageUtils.ToBytes(null, ImageFormat.Png));
        }
    }
}
