/*
 * Draws a progress bar by hand. Each paint builds an off-screen bitmap the size of the control and
 * draws the themed empty track on it when visual styles are available. It then fills the part
 * given by Value over Maximum with a vertical BackColor-to-ForeColor gradient and copies the
 * finished bitmap to the screen in one call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValdaNor
{
    public class CustomProgressBar : ProgressBar
    {
        public CustomProgressBar()
            : base()
        {
            // With UserPaint set, the control's own OnPaint does the drawing instead of the native
            // progress bar.
            SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Left empty so no background is erased before OnPaint, since the bitmap covers the whole
        /// control anyway.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Image image = new Bitmap(Width, Height))
            {
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    Rectangle rectangle = new Rectangle(0, 0, Width, Height);
                    if (ProgressBarRenderer.IsSupported)
                        ProgressBarRenderer.DrawHorizontalBar(graphics, rectangle);
                    rectangle.Inflate(new Size(-2, -2));
                    // Example: Width 104 shrinks to 100 inside the border, so Value 30 of Maximum
                    // 100 gives a 30-pixel fill.
                    rectangle.Width = (int)(rectangle.Width * ((double)Value / (double)Maximum));
                    // A zero width, as when Value is 0, is raised to 1 because the gradient brush
                    // cannot be built from an empty rectangle.
                    if (rectangle.Width == 0) rectangle.Width = 1;
                    LinearGradientBrush linearGradientBrush = new LinearGradientBrush(rectangle, this.BackColor, this.ForeColor, LinearGradientMode.Vertical);
                    graphics.FillRectangle(linearGradientBrush, 2, 2, rectangle.Width, rectangle.Height);
                    e.Graphics.DrawImage(image, 0, 0);
                    image.Dispose();
                }
            }
        }

    }

}
