using System.Drawing;
using System.Windows.Forms;

namespace Cyleno.HotFix.Dialogs
{
    /// <summary>
    /// The welcome and finish page: the wizard's side image on the left, the title and the
    /// description on a white field beside it.
    /// </summary>
    public class CustomDialogLogo : CustomDialogBase
    {
        private const int SideWidth = 164;

        public Image WelcomeImage { get; set; }

        public CustomDialogLogo()
        {
            BackColor = Color.White;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle side = new Rectangle(0, 0, SideWidth, Height);
            if (WelcomeImage != null)
            {
                e.Graphics.DrawImage(WelcomeImage, side);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, side);
            }
            using (Font titleFont = new Font(Font.FontFamily, 12F, FontStyle.Bold))
            {
                RectangleF title = new RectangleF(SideWidth + 12, 12, Width - SideWidth - 24, 60);
                e.Graphics.DrawString(Title, titleFont, Brushes.Black, title);
                RectangleF text = new RectangleF(title.Left, title.Bottom + 8, title.Width, Height - title.Bottom - 20);
                e.Graphics.DrawString(Description, Font, Brushes.Black, text);
            }
        }
    }
}
