using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;

namespace Cyleno.Backup.UI
{
    /// <summary>
    /// Restore of a VM's restore point to a cloud VM: the user picks the point and the VM name, the
    /// backup service runs the restore.
    /// </summary>
    public static class CAzureRestoreManager
    {
        /// <summary>
        /// Returns true when a restore was started; false when there is nothing to restore or the user
        /// cancelled.
        /// </summary>
        public static bool TryToFreeRestore()
        {
            COib[] oibs = CBackup.GetAll().SelectMany(backup => backup.GetOibs())
                .OrderBy(oib => oib.GetObjectName()).ThenByDescending(oib => oib.CreationTime).ToArray();
            Log.Message("[{0}] restore points are available for restore.", oibs.Length);
            if (oibs.Length == 0)
            {
                Informer.Message("There are no restore points to restore.");
                return false;
            }

            using (var dlg = new CAzureRestoreDlg(oibs))
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;

                Guid sessionId = SCylenoBackupService.Instance.Service.StartAzureRestore(dlg.SelectedOib.Id, dlg.TargetVmName);
                Log.Message("Restore of [{0}] ({1}) to VM [{2}] was started, session [{3}].",
                    dlg.SelectedOib.GetObjectName(), dlg.SelectedOib.CreationTime, dlg.TargetVmName, sessionId);
                return true;
            }
        }
    }

    public class CAzureRestoreDlg : Form
    {
        private readonly COib[] m_oibs;
        private readonly ListView m_list = new ListView();
        private readonly TextBox m_txtVmName = new TextBox();
        private readonly Button m_btnRestore = new Button();

        public CAzureRestoreDlg(COib[] oibs)
        {
            m_oibs = oibs;
            Text = "Restore to Microsoft Azure";
            ClientSize = new Size(480, 330);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;

            m_list.View = View.Details;
            m_list.FullRowSelect = true;
            m_list.MultiSelect = false;
            m_list.HideSelection = false;
            m_list.Bounds = new Rectangle(12, 12, 456, 230);
            m_list.Columns.Add("VM", 200);
            m_list.Columns.Add("Restore point", 230);
            foreach (COib oib in oibs)
                m_list.Items.Add(new ListViewItem(new[] { oib.GetObjectName(), oib.CreationTime.ToString("g") }));
            m_list.SelectedIndexChanged += (sender, e) =>
            {
                if (SelectedOib != null)
                    m_txtVmName.Text = SelectedOib.GetObjectName();
                UpdateState();
            };

            var lblVmName = new Label { Text = "Azure VM name:", AutoSize = true, Location = new Point(12, 258) };
            m_txtVmName.Bounds = new Rectangle(120, 254, 348, 22);
            m_txtVmName.TextChanged += (sender, e) => UpdateState();

            m_btnRestore.Text = "Restore";
            m_btnRestore.Bounds = new Rectangle(300, 292, 80, 26);
            m_btnRestore.DialogResult = DialogResult.OK;
            var btnCancel = new Button { Text = "Cancel", Bounds = new Rectangle(388, 292, 80, 26), DialogResult = DialogResult.Cancel };

            Controls.AddRange(new Control[] { m_list, lblVmName, m_txtVmName, m_btnRestore, btnCancel });
            AcceptButton = m_btnRestore;
            CancelButton = btnCancel;
            if (m_list.Items.Count > 0)
                m_list.Items[0].Selected = true;
            UpdateState();
        }

        public COib SelectedOib
        {
            get { return m_list.SelectedIndices.Count == 0 ? null : m_oibs[m_list.SelectedIndices[0]]; }
        }

        public string TargetVmName
        {
            get { return m_txtVmName.Text.Trim(); }
            set { m_txtVmName.Text = value; }
        }

        private void UpdateState()
        {
            m_btnRestore.Enabled = SelectedOib != null && TargetVmName.Length > 0;
        }
    }
}
