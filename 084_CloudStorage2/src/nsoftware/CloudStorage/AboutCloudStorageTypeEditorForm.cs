using System.Drawing;
using System.Windows.Forms;

namespace nsoftware.CloudStorage {
	/// <summary>The about box that the components' About property opens in the designer.</summary>
	internal sealed class AboutCloudStorageTypeEditorForm : Form {
		public AboutCloudStorageTypeEditorForm() {
			Text = "About";
			ClientSize = new Size(320, 110);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;

			Label product = new Label();
			product.Text = "Cloud Storage 2024 [Build 9046]";
			product.TextAlign = ContentAlignment.MiddleCenter;
			product.SetBounds(10, 15, 300, 40);

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(122, 70, 75, 25);

			Controls.Add(product);
			Controls.Add(ok);
			AcceptButton = ok;
			CancelButton = ok;
		}
	}
}
