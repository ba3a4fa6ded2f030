using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI.Base;
using Cyleno.Backup.UI.Common;
using Cyleno.Backup.FileRestore.Properties;

namespace Cyleno.Backup.FileRestore
{
    /// <summary>
    /// The wizard page of the helper appliance: its settings and the button that changes them.
    /// </summary>
    public class AppliancePlatformCtrl : UserControl, IWizardPageControl
    {
        private readonly Label m_summary = new Label { Name = "Summary", Bounds = new Rectangle(8, 8, 500, 120) };
        private readonly Button m_configure = new Button { Name = "Configure", Text = "&Customize...", Bounds = new Rectangle(8, 136, 110, 26) };
        private IApplienceConfigControler m_controller;

        public AppliancePlatformCtrl()
        {
            Controls.Add(m_summary);
            Controls.Add(m_configure);
            m_configure.Click += (sender, e) => Configure();
        }

        public void Init(IApplienceConfigControler controller, WizardCtrl wizard)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Shows the dialog of the settings; accepted settings are saved for the next restore.
        /// </summary>
        public void Configure()
        {
            if (ApplianceSettingsFormManager.TrySetSettings(m_controller))
            {
                m_controller.SaveSettings();
                ShowSettings();
            }
        }

        public void UpdateView()
        {
            if (m_controller == null)
                return;
            m_controller.LoadApplianceSettings(m_controller.FlrType);
            ShowSettings();
        }

        private void ShowSettings()
        {
            CDBHost host = m_controller.ApplianceHost;
            m_summary.Text = string.Format("Host: {0}{5}Resource pool: {1}{5}Network: {2}{5}IP address: {3}{5}FTP server: {4}",
                host == null ? "<not set>" : host.Name,
                m_controller.GetResourcePoolName,
                m_controller.ApplianceNetworkInfo == null ? string.Empty : m_controller.ApplianceNetworkInfo.NetworkName,
                m_controller.UseStaticIp ? m_controller.StaticIp + " / " + m_controller.SubnetworkMask + ", gateway " + m_controller.DefaultGateway : "obtained automatically",
                m_controller.StartFtp ? "enabled" : "disabled",
                Environment.NewLine);
        }

        public bool Validate(out string error)
        {
            error = m_controller != null && m_controller.ApplianceHost == null
                ? "Choose the host of the helper appliance (Customize)." : null;
            return error == null;
        }
    }

    /// <summary>
    /// The settings of the helper appliance: its host, resource pool, network and address.
    /// </summary>
    public class ApplianceSettingsFormNew : Form
    {
        private readonly ComboBox m_hosts = new ComboBox { Name = "Host", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox m_pool = new TextBox { Name = "ResourcePool" };
        private readonly Label m_network = new Label { Name = "Network" };
        private readonly CheckBox m_staticIp = new CheckBox { Name = "UseStaticIP", Text = "Use the following IP address:" };
        private readonly TextBox m_ip = new TextBox { Name = "StaticIP" };
        private readonly TextBox m_mask = new TextBox { Name = "SubnetworkMask" };
        private readonly TextBox m_gateway = new TextBox { Name = "DefaultGateway" };
        private readonly CheckBox m_ftp = new CheckBox { Name = "StartFTP", Text = "Enable FTP server on the appliance" };
        private readonly CheckBox m_novell = new CheckBox { Name = "UseNovellAppliance", Text = "Restore from a Novell storage services file system" };
        private EPlatform m_platform;

        public ApplianceSettingsFormNew()
        {
            ClientSize = new Size(440, 330);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            AddRow("Host:", m_hosts, 12);
            AddRow("Resource pool:", m_pool, 42);
            AddRow("Network:", m_network, 72);
            m_staticIp.Bounds = new Rectangle(12, 100, 410, 22);
            Controls.Add(m_staticIp);
            AddRow("IP address:", m_ip, 128);
            AddRow("Subnet mask:", m_mask, 158);
            AddRow("Default gateway:", m_gateway, 188);
            m_ftp.Bounds = new Rectangle(12, 218, 410, 22);
            m_novell.Bounds = new Rectangle(12, 244, 410, 22);
            Controls.Add(m_ftp);
            Controls.Add(m_novell);
            var ok = new Button { Name = "OK", Text = "OK", Bounds = new Rectangle(266, 292, 75, 26) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(353, 292, 75, 26) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ok.Click += (sender, e) => Accept();
            m_hosts.SelectedIndexChanged += (sender, e) => ResolveNetwork();
            m_staticIp.CheckedChanged += (sender, e) => m_ip.Enabled = m_mask.Enabled = m_gateway.Enabled = m_staticIp.Checked;
        }

        private void AddRow(string label, Control control, int top)
        {
            Controls.Add(new Label { Text = label, Bounds = new Rectangle(12, top + 3, 100, 20) });
            control.Bounds = new Rectangle(118, top, 310, 22);
            Controls.Add(control);
        }

        /// <summary>
        /// The hosts of the platform that can run the appliance, the controller's settings chosen.
        /// </summary>
        public void Init(IApplienceConfigControler controler, EPlatform platform)
        {
            m_platform = platform;
            Text = platform == EPlatform.EHyperV ? Resources.HvFlrApplianceSettingsCaption : Resources.ViFlrApplianceSettingsCaption;
            m_pool.Enabled = platform != EPlatform.EHyperV;
            CDBHost[] hosts = LinuxFlrHelper.ViHierarchyCache.GetHosts()
                .Where(host => platform == EPlatform.EHyperV ? host.Type == CDBHost.EType.EHypervHost : host.IsEsxOrEsxi()).ToArray();
            m_hosts.Items.AddRange(hosts);
            CDBHost current = controler.ApplianceHost;
            m_hosts.SelectedItem = hosts.FirstOrDefault(host => current != null && host.Id == current.Id) ?? hosts.FirstOrDefault();
            m_pool.Text = controler.ApplianceResourcePoolRef;
            m_ftp.Checked = controler.StartFtp;
            m_novell.Checked = controler.UseNovell;
            m_staticIp.Checked = false;
            m_ip.Enabled = m_mask.Enabled = m_gateway.Enabled = false;
        }

        public void InitIPSettings(IApplienceConfigControler controler)
        {
            m_staticIp.Checked = controler.UseStaticIp;
            m_ip.Text = controler.StaticIp;
            m_mask.Text = controler.SubnetworkMask;
            m_gateway.Text = controler.DefaultGateway;
        }

        public CDBHost Host
        {
            get { return (CDBHost)m_hosts.SelectedItem; }
        }

        public INetInfo NetInfo { get; private set; }

        public string ResourcePoolRef
        {
            get { return m_pool.Text.Trim(); }
        }

        public bool StartFTP { get { return m_ftp.Checked; } }
        public bool UseStaticIP { get { return m_staticIp.Checked; } }
        public string StaticIP { get { return m_ip.Text.Trim(); } }
        public string SubnetworkMask { get { return m_mask.Text.Trim(); } }
        public string DefaultGateway { get { return m_gateway.Text.Trim(); } }
        public bool UseNovellAppliance { get { return m_novell.Checked; } }

        private void ResolveNetwork()
        {
            NetInfo = null;
            m_network.Text = string.Empty;
            if (Host == null)
                return;
            try
            {
                NetInfo = CNetworkResolver.Resolve(new Core.Common.CHost(Host));
                m_network.Text = NetInfo.NetworkName;
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Failed to resolve the network of host {0}.", Host.Name);
            }
        }

        /// <summary>
        /// Closes with OK once the host answers and a static address is complete.
        /// </summary>
        private void Accept()
        {
            string error;
            if (Host == null)
                error = "Choose a host.";
            else if (!MultiServerValidator.ValidateServer(Host, out error) || error != null)
                error = error ?? string.Format("Host '{0}' is not available.", Host.Name);
            else if (UseStaticIP && (StaticIP.Length == 0 || SubnetworkMask.Length == 0))
                error = "Enter the IP address and the subnet mask.";
            if (error != null)
            {
                Informer.Error(error);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
