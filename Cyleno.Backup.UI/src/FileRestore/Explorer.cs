using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Sources.Sessions;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI.Base;
using Cyleno.Backup.UI.Common;

namespace Cyleno.Backup.UI.Common
{
    /// <summary>
    /// The content of a wizard page that checks its input and shows its data.
    /// </summary>
    public interface IWizardPageControl
    {
        bool Validate(out string error);
        void UpdateView();
    }

    public static partial class CWizardPageHelper
    {
        /// <summary>
        /// Asks the page's content; a refusal with a reason is shown.
        /// </summary>
        public static bool Validate(Control page)
        {
            foreach (IWizardPageControl control in page.Controls.OfType<IWizardPageControl>())
            {
                string error;
                if (!control.Validate(out error))
                {
                    if (!string.IsNullOrEmpty(error))
                        Informer.Error(error);
                    return false;
                }
            }
            return true;
        }

        public static void UpdateView(Control page)
        {
            foreach (IWizardPageControl control in page.Controls.OfType<IWizardPageControl>())
                control.UpdateView();
        }
    }

    public interface IRibbonCommand
    {
        void Execute(object sender);
    }

    public static class RibbonCommandManager
    {
        public static void AddExecutedHandler(C1.Win.C1Ribbon.RibbonItem item, IRibbonCommand command)
        {
            item.Click += (sender, e) => command.Execute(sender);
        }
    }

    /// <summary>
    /// Opens the help page of the active window's topic.
    /// </summary>
    public class OnlineHelpCommand : IRibbonCommand
    {
        internal static readonly Dictionary<Control, string> Topics = new Dictionary<Control, string>();

        public void Execute(object sender)
        {
            string topic;
            Form form = Form.ActiveForm;
            if (form == null || !Topics.TryGetValue(form, out topic))
                return;
            try
            {
                UtilsStarter.AbsoluteUriExecute(string.Format(CUIManager.HelpUrlFormat, topic));
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Failed to open help.");
            }
        }
    }

    /// <summary>
    /// The folder tree of a restore session's browser and the control of the session's end.
    /// </summary>
    public class FlrNavigationController
    {
        public FlrNavigationController(CVirtualTreeListView tree, CRestoreSession session)
        {
            Tree = tree;
            Session = session;
            SessionControl = new CStopSessionControl(session.Id);
        }

        public CVirtualTreeListView Tree { get; private set; }
        public CRestoreSession Session { get; private set; }
        public CStopSessionControl SessionControl { get; private set; }
    }
}

namespace Cyleno.Backup.UI.Explorer
{
    public interface IHpSourceController
    {
        CHpFlrOptions Options { get; }
        Guid CredentialsId { get; set; }
        string VmName { get; }
    }

    /// <summary>
    /// The choice of a VM and its restore point in a restore wizard.
    /// </summary>
    public interface IVEController
    {
        CPlatformFlags Platform { get; }
        CDbBackupJobInfo.ETargetTypeFlags TargetTypeFlags { get; }
        List<CBackup> GetVms(bool includeAll);
        CObjectOibs SelectedVm { get; set; }
        bool IsSanSnapshot { get; }
        bool IsExternalInfrastructureSnapshot { get; }
        List<COib> RestorePoints { get; }
        COib SelectedRestorePoint { get; set; }
        Type CacheType { get; }
        bool RefreshNeeded { get; set; }
        string VmName { get; }
        bool Validate(out string error);
        void SaveOptions();
        bool CustomizeOptions();
        void LoadOptions();
    }

    public class FileUiExplorerCache
    {
    }

    /// <summary>
    /// The backups of the server with their VMs and restore points, and the one chosen.
    /// </summary>
    public class ExplorerController
    {
        private CObjectOibs m_selectedVm;
        private Form m_owner;

        /// <summary>
        /// A restore point given by id is chosen with its VM; it must exist.
        /// </summary>
        public ExplorerController(CPlatformFlags platform, Guid backupId, Guid oibId, Guid credentialsId)
        {
            Platform = platform;
            CredentialsId = credentialsId;
            Options = new CHpFlrOptions { CredentialsId = credentialsId };
            RestorePoints = new List<COib>();
            if (oibId != Guid.Empty)
            {
                COib oib = COib.Find(oibId);
                if (oib == null)
                    throw ExceptionFactory.Create(string.Format("Restore point {0} does not exist.", oibId));
                SelectedVm = CBackup.Find(oib.BackupId).GetObjects().First(vm => vm.Oibs.Any(point => point.Id == oibId));
                SelectedRestorePoint = RestorePoints.First(point => point.Id == oibId);
            }
            else if (backupId != Guid.Empty)
            {
                CBackup backup = CBackup.Find(backupId);
                if (backup == null)
                    throw ExceptionFactory.Create(string.Format("Backup {0} does not exist.", backupId));
            }
        }

        public CPlatformFlags Platform { get; private set; }

        public CDbBackupJobInfo.ETargetTypeFlags TargetTypeFlags
        {
            get { return CDbBackupJobInfo.ETargetTypeFlags.None; }
        }

        public List<CBackup> GetVms(bool includeAll)
        {
            return CBackup.GetAll().ToList();
        }

        public CObjectOibs SelectedVm
        {
            get { return m_selectedVm; }
            set
            {
                m_selectedVm = value;
                RestorePoints = value == null ? new List<COib>() : value.Oibs.OrderByDescending(oib => oib.CreationTime).ToList();
                SelectedRestorePoint = null;
            }
        }

        public bool IsSanSnapshot
        {
            get { return SelectedRestorePoint != null && SelectedRestorePoint.IsSanSnapshot(); }
        }

        public bool IsExternalInfrastructureSnapshot
        {
            get { return false; }
        }

        public List<COib> RestorePoints { get; private set; }
        public COib SelectedRestorePoint { get; set; }
        public bool RefreshNeeded { get; set; }
        public CHpFlrOptions Options { get; private set; }
        public Guid CredentialsId { get; set; }

        public string VmName
        {
            get { return SelectedVm == null ? string.Empty : SelectedVm.Name; }
        }

        public bool Validate(out string error)
        {
            error = SelectedRestorePoint == null ? "Select a restore point." : null;
            return error == null;
        }

        public void SaveOptions()
        {
            Options.CredentialsId = CredentialsId;
        }

        public bool CustomizeOptions()
        {
            return false;
        }

        public void LoadOptions()
        {
            CredentialsId = Options.CredentialsId;
        }

        public void SetOwner(Form owner)
        {
            m_owner = owner;
        }
    }

    /// <summary>
    /// The wizard page that lists the VMs of the backups.
    /// </summary>
    public class ExplorerVMPage : UserControl, IWizardPageControl
    {
        private readonly Label m_title = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly ListView m_list = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Dock = DockStyle.Fill };
        private IVEController m_controller;
        private List<CObjectOibs> m_vms = new List<CObjectOibs>();

        public ExplorerVMPage()
        {
            m_list.Columns.Add("Name", 200);
            m_list.Columns.Add("Job", 150);
            m_list.Columns.Add("Last restore point", 150);
            Controls.Add(m_list);
            Controls.Add(m_title);
            m_list.SelectedIndexChanged += (sender, e) =>
            {
                if (m_controller == null || m_list.SelectedIndices.Count == 0)
                    return;
                m_controller.SelectedVm = m_vms[m_list.SelectedIndices[0]];
                if (OnSelectedBackuoChanged != null)
                    OnSelectedBackuoChanged(this, EventArgs.Empty);
            };
        }

        public event EventHandler OnSelectedBackuoChanged;

        public bool ApplicationVmsEnabled { get; set; }

        public string Title
        {
            get { return m_title.Text; }
            set { m_title.Text = value; }
        }

        public void Init(IVEController controller, WizardCtrl wizard)
        {
            m_controller = controller;
            UpdateView();
        }

        public void UpdateView()
        {
            if (m_controller == null)
                return;
            m_vms = m_controller.GetVms(true).SelectMany(backup => backup.GetObjects()).OrderBy(vm => vm.Name).ToList();
            m_list.Items.Clear();
            foreach (CObjectOibs vm in m_vms)
                m_list.Items.Add(new ListViewItem(new[] { vm.Name, vm.Backup.Name, vm.LastOib.FormatCreationTime() }));
        }

        public bool Validate(out string error)
        {
            error = m_controller != null && m_controller.SelectedVm == null ? "Select a virtual machine." : null;
            return error == null;
        }
    }

    /// <summary>
    /// The wizard page that lists the restore points of the chosen VM.
    /// </summary>
    public class FexRestorePointPage : UserControl, IWizardPageControl
    {
        private readonly ListView m_list = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Dock = DockStyle.Fill };
        private IVEController m_controller;
        private List<COib> m_points = new List<COib>();

        public FexRestorePointPage()
        {
            m_list.Columns.Add("Created", 200);
            m_list.Columns.Add("VM", 150);
            m_list.Columns.Add("Backup", 150);
            Controls.Add(m_list);
        }

        public void Init(IVEController controller)
        {
            m_controller = controller;
        }

        public void UpdateView()
        {
            if (m_controller == null)
                return;
            COib selected = m_controller.SelectedRestorePoint;
            m_points = m_controller.RestorePoints;
            m_list.Items.Clear();
            foreach (COib oib in m_points)
            {
                var item = new ListViewItem(new[] { oib.FormatCreationTime(), oib.VmName, m_controller.SelectedVm.Backup.Name });
                m_list.Items.Add(item);
                item.Selected = selected != null ? oib.Id == selected.Id : m_list.Items.Count == 1;
            }
        }

        /// <summary>
        /// The selected row becomes the controller's restore point.
        /// </summary>
        public bool Validate(out string error)
        {
            error = null;
            if (m_list.SelectedIndices.Count == 0)
            {
                error = "Select a restore point.";
                return false;
            }
            m_controller.SelectedRestorePoint = m_points[m_list.SelectedIndices[0]];
            return m_controller.Validate(out error);
        }
    }

    /// <summary>
    /// The reason of a restore, for the session's history.
    /// </summary>
    public class RestoreReasonCtrl : UserControl
    {
        private readonly TextBox m_reason = new TextBox { Multiline = true, Dock = DockStyle.Fill, Name = "Reason" };
        private readonly CheckBox m_hide = new CheckBox { Text = "Do not show me this page again", Dock = DockStyle.Bottom };

        public RestoreReasonCtrl()
        {
            Controls.Add(m_reason);
            Controls.Add(m_hide);
            Controls.Add(new Label { Text = "Restore reason:", Dock = DockStyle.Top });
        }

        public string Reason
        {
            get { return m_reason.Text; }
            set { m_reason.Text = value; }
        }

        public bool ShowPage
        {
            get { return !m_hide.Checked; }
        }
    }

    /// <summary>
    /// The log of a backup's mount from a storage snapshot.
    /// </summary>
    public class MountLogPage : UserControl
    {
        public delegate CLinuxFlrSpec GetSpecFlr();

        private readonly TextBox m_log = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill };

        public MountLogPage()
        {
            Controls.Add(m_log);
        }

        public event EventHandler StartingRestore;
        public event EventHandler RestoreDone;

        public void Init(GetSpecFlr specProvider)
        {
            if (StartingRestore != null)
                StartingRestore(this, EventArgs.Empty);
            CLinuxFlrSpec spec = specProvider();
            m_log.AppendText(string.Format("Restore point {0} is ready to be mounted.{1}", spec.RestorePointId, Environment.NewLine));
            if (RestoreDone != null)
                RestoreDone(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The summary of a restore from a storage snapshot.
    /// </summary>
    public class HpReadyToApplyPage : UserControl, IWizardPageControl
    {
        private readonly Label m_summary = new Label { Dock = DockStyle.Fill };
        private IHpSourceController m_controller;

        public HpReadyToApplyPage()
        {
            Controls.Add(m_summary);
        }

        public string VmName { get; set; }

        public void Init(IHpSourceController controller)
        {
            m_controller = controller;
        }

        public void Init(string vmName)
        {
            VmName = vmName;
            UpdateView();
        }

        public void UpdateView()
        {
            m_summary.Text = "Virtual machine: " + (VmName ?? (m_controller == null ? string.Empty : m_controller.VmName));
        }

        public bool Validate(out string error)
        {
            error = null;
            return true;
        }
    }
}
