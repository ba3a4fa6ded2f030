using System.Drawing;
using System.Windows.Forms;

namespace Cyleno.Backup.Common
{
    /// <summary>
    /// A small window that asks the user to wait while it is shown; disposing closes it.
    /// </summary>
    public class PleaseWaitForm : Form
    {
        public PleaseWaitForm()
        {
            Text = Informer.DefaultCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 70);
            var bar = new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new Point(12, 36), Size = new Size(236, 18) };
            Controls.Add(new Label { Text = "Please wait...", AutoSize = true, Location = new Point(12, 12) });
            Controls.Add(bar);
        }

        public static new PleaseWaitForm Show(IWin32Window owner)
        {
            var form = new PleaseWaitForm();
            ((Form)form).Show(owner);
            form.Refresh();
            return form;
        }
    }
}
