using System.Drawing;
using System.Windows.Forms;

namespace Cyleno.HotFix.Dialogs
{
    /// <summary>
    /// An inner page: a white header with the title, the description and the wizard's header
    /// image at its right, a separator line, and the page's controls below.
    /// </summary>
    public class CustomDialogStandart : CustomDialogBase
    {
        private const int HeaderHeight = 58;

        public Image HeaderImage { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillRectangle(Brushes.White, 0, 0, Width, HeaderHeight);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, HeaderHeight, Width, HeaderHeight);
            if (HeaderImage != null)
            {
                e.Graphics.DrawImage(HeaderImage, Width - HeaderHeight, 0, HeaderHeight, HeaderHeight);
            }
            using (Font titleFont = new Font(Font, FontStyle.Bold))
            {
                int width = Width - HeaderHeight - 24;
                e.Graphics.DrawString(Title, titleFont, Brushes.Black, new RectangleF(12, 8, width, 18));
                e.Graphics.DrawString(Description, Font, Brushes.Black, new RectangleF(24, 28, width - 12, 28));
            }
        }
    }
}
