using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.Model;
using Cyleno.Backup.Model.CFileLevelRestore;
using Cyleno.Backup.SSH;

namespace Cyleno.Backup.UI.Sources.FileSysExplorer
{
    public enum ECredsProcessingMode
    {
        Linux,
        SSH,
        EDoNotAdd,
    }

    /// <summary>
    /// Asks for a user name with a password or a private key file.
    /// </summary>
    public class GuestVssCredentialsForm : Form
    {
        private readonly TextBox m_user = new TextBox { Name = "User" };
        private readonly TextBox m_password = new TextBox { Name = "Password", UseSystemPasswordChar = true };
        private readonly TextBox m_keyFile = new TextBox { Name = "KeyFile" };
        private readonly Guid m_id;

        public GuestVssCredentialsForm(CDbCredentials credentials, string errorDesc, ECredsProcessingMode mode, bool canSave = true)
        {
            Text = mode == ECredsProcessingMode.EDoNotAdd ? "Credentials" : "Guest Credentials";
            ClientSize = new Size(400, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            m_id = credentials != null ? credentials.Id : Guid.NewGuid();
            if (credentials != null && credentials.Credentials != null)
            {
                m_user.Text = credentials.Credentials.UserName;
                m_keyFile.Text = credentials.Credentials.KeyFile;
            }
            var error = new Label { Text = errorDesc, ForeColor = Color.Firebrick, Bounds = new Rectangle(12, 8, 376, 32) };
            Controls.Add(error);
            AddRow("User name:", m_user, 44);
            AddRow("Password:", m_password, 74);
            if (mode != ECredsProcessingMode.EDoNotAdd)
                AddRow("Private key:", m_keyFile, 104);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(226, 150, 75, 26) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(313, 150, 75, 26) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void AddRow(string label, TextBox box, int top)
        {
            Controls.Add(new Label { Text = label, Bounds = new Rectangle(12, top + 3, 90, 20) });
            box.Bounds = new Rectangle(108, top, 280, 22);
            Controls.Add(box);
        }

        public CDbCredentials Credentials
        {
            get { return new CDbCredentials(m_id, new CCredentials(m_user.Text, m_password.Text, m_keyFile.Text)); }
        }
    }

    /// <summary>
    /// Asks where to copy files: a host and a folder on it.
    /// </summary>
    public class TargetForm : Form
    {
        private readonly ComboBox m_hosts = new ComboBox { Name = "Host", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox m_dir = new TextBox { Name = "Folder" };
        private readonly CheckBox m_preserve = new CheckBox { Name = "PreservePermissions", Text = "Preserve permissions and ownership", Checked = true };

        public TargetForm(CDBHost[] hosts, Guid defaultHostId, string defaultDir)
        {
            Text = "Copy To";
            ClientSize = new Size(420, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            m_hosts.Items.AddRange(hosts);
            m_hosts.SelectedItem = hosts.FirstOrDefault(host => host.Id == defaultHostId) ?? hosts.FirstOrDefault();
            m_dir.Text = defaultDir;
            Controls.Add(new Label { Text = "Server:", Bounds = new Rectangle(12, 15, 70, 20) });
            m_hosts.Bounds = new Rectangle(90, 12, 318, 22);
            Controls.Add(m_hosts);
            Controls.Add(new Label { Text = "Path to folder:", Bounds = new Rectangle(12, 47, 78, 20) });
            m_dir.Bounds = new Rectangle(90, 44, 318, 22);
            Controls.Add(m_dir);
            m_preserve.Bounds = new Rectangle(90, 74, 318, 22);
            Controls.Add(m_preserve);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(246, 112, 75, 26) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(333, 112, 75, 26) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public CDBHost TargetHost
        {
            get { return (CDBHost)m_hosts.SelectedItem; }
        }

        public string TargetDir
        {
            get { return m_dir.Text.Trim(); }
            set { m_dir.Text = value; }
        }

        public bool PreservePermissions
        {
            get { return m_preserve.Checked; }
        }

        public bool IsShareSelected
        {
            get { return PathEx.IsUnc(TargetDir); }
        }

        /// <summary>
        /// The Linux hosts added from this window; hosts are added in the backup console, so none.
        /// </summary>
        public List<Core.Common.CHost> GetAddedLinuxHosts()
        {
            return new List<Core.Common.CHost>();
        }
    }

    /// <summary>
    /// Restores items to the VM's guest and shows the progress; Close ends it.
    /// </summary>
    public class LinuxInteractiveRestoreForm : Form
    {
        private readonly TextBox m_log = new TextBox { Name = "Log", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
        private readonly Button m_close = new Button { Text = "Close", Dock = DockStyle.Bottom, Enabled = false, DialogResult = DialogResult.OK };

        public LinuxInteractiveRestoreForm(CSshConnection connection, CRestoreSession session, CFileLevelRestore.RestoreItem[] items,
            CFLRReadyEventArgs.CFlrRestoreToOriginalDelegate restore, Action updateActivity, bool overwrite, CTargetVmInfo vmInfo)
        {
            Text = "Restore to " + vmInfo.DisplayName;
            ClientSize = new Size(520, 260);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(m_log);
            Controls.Add(m_close);
            AcceptButton = m_close;
            Shown += (sender, e) => new Thread(() => Run(session, items, restore, updateActivity, overwrite, vmInfo)) { IsBackground = true }.Start();
        }

        public bool Succeeded { get; private set; }

        public string LogText
        {
            get { return m_log.Text; }
        }

        private void Run(CRestoreSession session, CFileLevelRestore.RestoreItem[] items, CFLRReadyEventArgs.CFlrRestoreToOriginalDelegate restore,
            Action updateActivity, bool overwrite, CTargetVmInfo vmInfo)
        {
            try
            {
                restore(items, overwrite, vmInfo, Append);
                updateActivity();
                session.Logger.AddSuccess("{0} item(s) restored to {1} ({2})", items.Length, vmInfo.DisplayName, overwrite ? "overwrite" : "keep");
                Append("Restore completed.");
                Succeeded = true;
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Restore to original location failed.");
                session.Logger.AddErr("Restore failed: " + CExceptionUtil.GetRealException(ex).Message);
                Append("Restore failed: " + CExceptionUtil.GetRealException(ex).Message);
            }
            BeginInvoke(new Action(() => m_close.Enabled = true));
        }

        private void Append(string line)
        {
            Log.Message("[Restore] {0}", line);
            BeginInvoke(new Action(() => m_log.AppendText(line + Environment.NewLine)));
        }
    }
}

namespace Cyleno.Backup.UI.HierarchyObjectsSelectors
{
    /// <summary>
    /// Pickers of a VM of the infrastructure. The stand-in backup server reports hosts but no VMs, so the pickers
    /// offer none and the user picks nothing.
    /// </summary>
    public static class CViItemsSelector
    {
        public static bool GetChildVmItem(ViSoap.CViCache cache, IWin32Window owner, out ViSoap.CViVmItem item)
        {
            item = null;
            Informer.Warning("The backup server reports no virtual machines to restore to.");
            return false;
        }
    }

    public static class CVcdObjectSelector
    {
        public static Interaction.EvteTo.CVcdVmItem[] GetVmItems(Interaction.EvteTo.CVcdCache cache, bool multiSelect)
        {
            return new Interaction.EvteTo.CVcdVmItem[0];
        }
    }

    public static class CHvItemsSelector
    {
        public static Core.HyperV.IVmItem[] GetVmItems(Core.HyperV.Infrastructure.CHvCache2 cache, bool multiSelect)
        {
            return new Core.HyperV.IVmItem[0];
        }
    }
}

namespace Cyleno.Backup.UI.HierarchyObjectsSelectors.Host
{
    public static class CServerValidator
    {
        public static bool ValidateEvteToServer(CDBHost server, out string error)
        {
            error = server.IsConnected ? null : string.Format("Host '{0}' is not available.", server.Name);
            return error == null;
        }
    }
}

namespace Cyleno.Backup.UI.AddIns
{
    public class CAddInsHost
    {
    }

    /// <summary>
    /// The add-ins of the console; this program ships none.
    /// </summary>
    public class CAddInsManager
    {
        public CAddInsManager(CAddInsHost host)
        {
            Host = host;
        }

        public CAddInsHost Host { get; private set; }

        public void LoadAll(object filter)
        {
            Log.Message("No add-ins to load.");
        }
    }
}

namespace Cyleno.Backup.UI.FileLevelRestore
{
    /// <summary>
    /// The backup server that a UI program connects to.
    /// </summary>
    [Serializable]
    public class CUiConnectionSpec : Cyleno.Backup.FileRestore.CServiceConnectionSpec
    {
        public CUiConnectionSpec(string hostName, int port, string userName, string domainName, string password, bool logAsCurrent)
            : base(hostName, port, userName, domainName, password, logAsCurrent)
        {
        }

        public new static CUiConnectionSpec Default
        {
            get
            {
                var spec = Cyleno.Backup.FileRestore.CServiceConnectionSpec.Default;
                return new CUiConnectionSpec(spec.HostName, spec.Port, spec.UserName, spec.DomainName, spec.Password, spec.LogAsCurrent);
            }
        }
    }
}

namespace Cyleno.Backup.Presentation
{
    public class CCustomThemePresentationManager
    {
        public CCustomThemePresentationManager(int theme)
        {
            Theme = theme;
        }

        public int Theme { get; private set; }
    }

    public static class UIOptionsController
    {
        public static CCustomThemePresentationManager PresentationManager { get; private set; }

        public static void InitInstance(Base.Common.CRegistryConfigurationControllerProvider provider, CCustomThemePresentationManager manager)
        {
            PresentationManager = manager;
        }
    }
}

namespace Cyleno.Backup.Presentation.Base.Common
{
    public class CRegistryConfigurationControllerProvider
    {
    }
}

namespace Cyleno.Backup.Presentation.View
{
    /// <summary>
    /// The WPF browser window of a restore session (WPF does not run on this machine).
    /// </summary>
    public class BrowserWindow : System.Windows.Window
    {
    }
}

namespace Cyleno.Backup.UI.Browser
{
    public class CLinFlrBrowserViewModel
    {
        public CLinFlrBrowserViewModel(COib oib, CLinInteractiveRestorer restorer, CRestoreSession session,
            Presentation.View.BrowserWindow window, AddIns.CAddInsManager addInsManager, object parent)
        {
            Oib = oib;
            Restorer = restorer;
            Session = session;
        }

        public COib Oib { get; private set; }
        public CLinInteractiveRestorer Restorer { get; private set; }
        public CRestoreSession Session { get; private set; }
    }
}
