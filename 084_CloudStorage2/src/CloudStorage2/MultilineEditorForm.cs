using System.Drawing;
using System.Windows.Forms;

namespace CloudStorage2
{
    /// <summary>The designer's editor for a text property that spans several lines.</summary>
    internal sealed class MultilineEditorForm : Form
    {
        private readonly TextBox text;

        public MultilineEditorForm(string value)
        {
            Text = "Edit";
            ClientSize = new Size(420, 260);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            text = new TextBox();
            text.Multiline = true;
            text.AcceptsReturn = true;
            text.AcceptsTab = true;
            text.ScrollBars = ScrollBars.Both;
            text.WordWrap = false;
            text.SetBounds(8, 8, 404, 208);
            text.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            text.Text = value ?? "";

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(256, 226, 75, 25);
            ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(337, 226, 75, 25);
            cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.Add(text);
            Controls.Add(ok);
            Controls.Add(cancel);
            CancelButton = cancel;
        }

        /// <summary>The edited text.</summary>
        public string GetEditedText()
        {
            return text.Text;
        }
    }
}
