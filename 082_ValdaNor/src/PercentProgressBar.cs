/*
 * A progress bar that paints itself and overlays a centered caption. When visual styles are
 * available it draws the themed track and chunks scaled to Value over Maximum. Otherwise it falls
 * back to a gradient bitmap drawn in the same way as CustomProgressBar. The caption is CustomText
 * when DisplayStyle selects it, and otherwise Value followed by a percent sign, drawn in black
 * 9-point sans serif.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
   
namespace ValdaNor
{
    public class PercentProgressBar : ProgressBar
    {

        public ProgressBarDisplayText DisplayStyle
        {
            get;
            set;
        }
        public string CustomText
        {
            get;
            set;
        }

        public PercentProgressBar()
            : base()
        {
            // AllPaintingInWmPaint together with UserPaint skips the separate background erase, so
            // all drawing happens in OnPaint and the bar does not flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = this.ClientRectangle;
            Graphics g = e.Graphics;
            string finalText;
            if (ProgressBarRenderer.IsSupported)
            {
                ProgressBarRenderer.DrawHorizontalBar(g, rect);

                rect.Inflate(-3, -3);
                // At Value 0 no chunks are drawn and the track stays empty.
                if (Value > 0)
                {
                    // As we doing this ourselves we need to draw the chunks on the progress bar
                    Rectangle clip = new Rectangle(rect.X, rect.Y, (int)Math.Round(((float)Value / Maximum) * rect.Width), rect.Height);
                    // Example: a 206-pixel-wide control leaves 200 pixels after the inset, so
                    // Value 25 of Maximum 100 rounds to a 50-pixel chunk area.
                    ProgressBarRenderer.DrawHorizontalChunks(g, clip);
                }
            }
            else
            {
                using (Image image = new Bitmap(Width, Height))
                {
                    using (Graphics graphics = Graphics.FromImage(image))
                    {
                        rect.Inflate(new Size(-3, -3));
                        rect.Width = (int)(rect.Width * ((double)Value / (double)Maximum));
                        if (rect.Width == 0) rect.Width = 1;

                        LinearGradientBrush linearGradientBrush = new LinearGradientBrush
                            (rect, this.BackColor, this.ForeColor, LinearGradientMode.Vertical);

                        graphics.FillRectangle(linearGradientBrush, 3, 3, rect.Width, rect.Height);
                        e.Graphics.DrawImage(image, 0, 0);
                        image.Dispose();
                    }
                }
            }

            //Calculate the percentage
            // And display it in the middle of the bar

            // Check what type of display we should use
            if (this.DisplayStyle == ProgressBarDisplayText.CustomText)
            {
                finalText = this.CustomText;
            }
            else
            {
                // Value is shown as is, so the text is a true percentage only when Maximum is 100;
                // for example, Value 5 of Maximum 10 shows "5%".
                finalText = this.Value.ToString() + "%";
            }

            using (Font myFont = new Font(FontFamily.GenericSansSerif, 9f))
            {
                // Example: Width 200 and text 30 pixels wide give x = 100 - 15 = 85, which centers
                // the caption.
                SizeF len = g.MeasureString(finalText, myFont);
                // Calculate the location of the text (the middle of progress bar)
                Point startPoint = new Point(Convert.ToInt32(Width / 2 - len.Width / 2),
                    Convert.ToInt32(Height / 2 - len.Height / 2));

                // Draw the text
                g.DrawString(finalText, myFont, Brushes.Black, startPoint);
            }
        }
    }
}
