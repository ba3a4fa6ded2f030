using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using C1.Win.C1Ribbon;
using Cyleno.Backup.EsxManager;
using Cyleno.Backup.FileRestore;
using Cyleno.Backup.Model.Linux;
using Cyleno.Backup.Tests;
using Cyleno.Backup.UI.Base;
using Cyleno.Backup.UI.Common;
using Cyleno.Backup.UI.Explorer;
using Cyleno.Backup.UI.Sources.FileSysExplorer;
using Xunit;

namespace Cyleno.Backup.FileRestore.Tests
{
    /// <summary>
    /// The restore client as its Main starts it, against the backup server stand-in and this machine's sshd (the
    /// helper appliance and the original VM). The windows are answered by a timer on the test thread, step by step,
    /// as a user would.
    /// </summary>
    public class FileRestoreTests : IDisposable
    {
        private static readonly Guid PointId = Guid.NewGuid(), HostId = Guid.NewGuid();
        private readonly SshdStandIn m_sshd;
        private readonly BackupServerStandIn m_server;
        private readonly string m_guest, m_out;

        public FileRestoreTests()
        {
            m_sshd = new SshdStandIn();
            m_guest = Path.Combine(m_sshd.Folder, "web01");
            m_out = Path.Combine(m_sshd.Folder, "out");
            Write("etc/motd", "broken\n");
            Write("home/alice/notes.txt", "changed\n");
            Func<string, XElement> endpoint = name => new XElement(name, new XAttribute("address", "127.0.0.1"),
                new XAttribute("port", m_sshd.Port), new XAttribute("user", Environment.UserName), new XAttribute("keyFile", m_sshd.KeyFile));
            XElement guest = endpoint("Guest");
            guest.SetAttributeValue("root", m_guest);
            m_server = new BackupServerStandIn(new XElement("BackupServer",
                new XElement("Host", new XAttribute("id", HostId), new XAttribute("name", "esx01"), new XAttribute("type", "Esx"), new XAttribute("network", "VM Network")),
                endpoint("Appliance"),
                new XElement("Backup", new XAttribute("id", Guid.NewGuid()), new XAttribute("job", "Linux servers"), new XAttribute("platform", "EEsx"),
                    new XElement("Oib", new XAttribute("id", PointId), new XAttribute("object", "web01"), new XAttribute("time", "2026-12-10T22:00:00"),
                        new XAttribute("guest", "Ubuntu_64"), new XAttribute("objectId", "vm-101"), new XAttribute("host", HostId),
                        new XElement("File", new XAttribute("path", "etc/hostname"), "web01\n"),
                        new XElement("File", new XAttribute("path", "etc/motd"), "Welcome\n"),
                        new XElement("File", new XAttribute("path", "home/alice/notes.txt"), "old notes\n"),
                        guest))));
        }

        public void Dispose()
        {
            m_server.Dispose();
            m_sshd.Dispose();
        }

        private void Write(string path, string text)
        {
            string file = Path.Combine(m_guest, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private class Step
        {
            public Func<Form, bool> When;
            public Action<Form> Act;
        }

        private static Step On<T>(Func<T, bool> when, Action<T> act) where T : Form
        {
            return new Step { When = form => form is T && when((T)form), Act = form => act((T)form) };
        }

        /// <summary>
        /// Starts the program's Main with the arguments; each step acts on the first open window it fits, in turn.
        /// Returns how many steps were taken.
        /// </summary>
        private static int Run(string[] args, params Step[] steps)
        {
            int next = 0;
            DateTime end = DateTime.UtcNow.AddSeconds(90);
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form form = next < steps.Length
                        ? Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && steps[next].When(f)) : null;
                    if (form != null)
                    {
                        Action<Form> act = steps[next++].Act;
                        form.BeginInvoke(new Action(() => act(form)));
                    }
                    if (DateTime.UtcNow > end)
                        foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                            open.Close();
                };
                timer.Start();
                typeof(CLinuxRestoreLauncher).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            return next;
        }

        private static WizardCtrl Wizard(LinFlrWizard form)
        {
            return Field<WizardCtrl>(form, "_wizard");
        }

        private static CVirtualTreeListView Tree(FileManagerForm form)
        {
            return Field<CVirtualTreeListView>(form, "m_tvDirectory");
        }

        private static CLinFlrListView List(FileManagerForm form)
        {
            return Field<CLinFlrListView>(form, "m_lstDirectory");
        }

        /// <summary>
        /// Opens the folder of the drive by its path below the drive.
        /// </summary>
        private static void Open(FileManagerForm form, params string[] path)
        {
            CVirtualTreeListView tree = Tree(form);
            CVirtualItem node = tree.Items[0].Items[0];
            foreach (string name in path)
            {
                tree.ExpandNode(node);
                node = node.Items.Cast<CVirtualItem>().First(item => item.Text == name);
            }
            tree.SelectedNode = node;
        }

        private static bool Lists(FileManagerForm form, params string[] names)
        {
            return List(form).SourceItems != null && names.All(name => List(form).SourceItems.Any(item => item.Name == name));
        }

        /// <summary>
        /// Selects the list's items of the names and runs the ribbon button.
        /// </summary>
        private static void Act(FileManagerForm form, string button, params string[] names)
        {
            CLinFlrListView list = List(form);
            list.Select(list.SourceItems.Where(item => names.Contains(item.Name)));
            form.GetType().GetMethod("m_lstDirectory_FocusEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { list, EventArgs.Empty });
            Field<RibbonButton>(form, button).PerformClick();
        }

        private static Step Restored()
        {
            return On<LinuxInteractiveRestoreForm>(f => f.Succeeded && ((Button)f.AcceptButton).Enabled, f => f.AcceptButton.PerformClick());
        }

        [Fact]
        public void WizardBrowseCopyRestoreAndClose()
        {
            int steps = Run(new string[0],
                On<LinFlrWizard>(f => Wizard(f).CurrentPageIndex == 0, f =>
                {
                    Field<ExplorerVMPage>(f, "_wpcVirtualMachines").Controls.OfType<ListView>().Single().Items[0].Selected = true;
                    Wizard(f).Next();
                }),
                On<LinFlrWizard>(f => Wizard(f).CurrentPageIndex == 1, f => Wizard(f).Next()),
                On<LinFlrWizard>(f => Wizard(f).CurrentPageIndex == 2, f =>
                {
                    Field<RestoreReasonCtrl>(f, "_wpcRestoreReason").Reason = "lost notes";
                    Wizard(f).Next();
                }),
                On<LinFlrWizard>(f => Wizard(f).CurrentPageIndex == 3, f => Field<AppliancePlatformCtrl>(f, "_wpcAppliancePlatformCtrl").Configure()),
                On<ApplianceSettingsFormNew>(f => f.Host != null, f => f.AcceptButton.PerformClick()),
                On<LinFlrWizard>(f => !Application.OpenForms.OfType<ApplianceSettingsFormNew>().Any(), f => Wizard(f).Next()),
                On<FileManagerForm>(f => Tree(f).Items.Count > 0, f => Open(f, "etc")),
                On<FileManagerForm>(f => Lists(f, "hostname", "motd"), f => Act(f, "_rbtnCopyTo", "hostname", "motd")),
                On<TargetForm>(f => true, f =>
                {
                    f.TargetDir = m_out;
                    f.AcceptButton.PerformClick();
                }),
                On<FileManagerForm>(f => File.Exists(Path.Combine(m_out, "hostname")) && File.Exists(Path.Combine(m_out, "motd")),
                    f => Act(f, "_rmbRestoreOverwrite", "motd")),
                Restored(),
                On<FileManagerForm>(f => true, f => Open(f, "home", "alice")),
                On<FileManagerForm>(f => Lists(f, "notes.txt"), f => Act(f, "_rbmRestorePreserve", "notes.txt")),
                Restored(),
                On<FileManagerForm>(f => true, f => f.Close()));

            Assert.Equal(15, steps);
            Assert.Equal("web01\n", File.ReadAllText(Path.Combine(m_out, "hostname")));
            Assert.Equal("Welcome\n", File.ReadAllText(Path.Combine(m_out, "motd")));
            Assert.Equal("Welcome\n", File.ReadAllText(Path.Combine(m_guest, "etc/motd")));
            Assert.Equal("changed\n", File.ReadAllText(Path.Combine(m_guest, "home/alice/notes.txt")));
            Assert.Equal("old notes\n", File.ReadAllText(Path.Combine(m_guest, "home/alice/RESTORED-notes.txt")));
            XElement session = Assert.Single(m_server.Data.Elements("RestoreSession"));
            Assert.Equal("lost notes", (string)session.Attribute("reason"));
            Assert.Equal("Closed", (string)session.Attribute("state"));
            Assert.Null(session.Attribute("mount"));
            Assert.Contains(session.Elements("Log"), log => log.Value.Contains("(overwrite)"));
            Assert.Contains(session.Elements("Log"), log => log.Value.Contains("(keep)"));
        }

        [Fact]
        public void MissingRestorePointIsShownAndOpensNoSession()
        {
            string message = null;
            int steps = Run(new[] { "VBROibId=" + Guid.NewGuid() }, new Step
            {
                When = form => form.GetType().Name == "MessageBoxForm",
                Act = form =>
                {
                    message = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    form.Close();
                },
            });

            Assert.Equal(1, steps);
            Assert.Contains("does not exist", message);
            Assert.Empty(m_server.Data.Elements("RestoreSession"));
        }

        [Fact]
        public void DefaultEndpointIsThePortOfTheRegistry()
        {
            Assert.Equal(int.Parse((string)m_server.Data.Attribute("port")), CServiceConnectionSpec.Default.Port);
        }
    }

    public class CommandLineTests
    {
        [Fact]
        public void ArgumentsAreNameValuePairs()
        {
            Guid oib = Guid.NewGuid();
            CStartupParams startup = CCommandLine.Parse(new[] { "VBRServer=srv=01", "VBRPort=x", "VBROibId=" + oib, "VBRFreeContext=maybe", "VBRColorTheme=2" });

            Assert.Equal("srv=01", startup.BackupServer);
            Assert.Equal(0, startup.BackupServerPort);
            Assert.Equal(oib, startup.OibId);
            Assert.False(startup.IsFreeContext);
            Assert.Equal(2, startup.ColorTheme);
            Assert.False(startup.InExistingSession);
        }
    }

    public class SortTests
    {
        [Fact]
        public void DisksComeBeforeTheLogAndOtherRootsSortByText()
        {
            var log = new CVirtualItem("Log") { Tag = "/var/log/" };
            var disk = new CVirtualItem("web01.vmdk") { Tag = new HardDisk("web01.vmdk") };
            var zfs = new CVirtualItem("ZFS") { Tag = "ZFS" };
            var nodes = new List<CVirtualItem> { log, zfs, disk };

            nodes.Sort(new NodeSorter().Compare);

            Assert.Equal(new[] { disk, log, zfs }, nodes);
        }

        [Fact]
        public void FoldersComeBeforeFilesAndTwoFilesAreLeftToTheCaller()
        {
            var folder = new ESXDirectoryInfo { Name = "b" };
            var file = new ESXFileInfo { Name = "a" };
            int result = 0;

            Assert.True(SSortHelper.TryCompare(folder, file, ref result));
            Assert.Equal(-1, result);
            Assert.False(SSortHelper.TryCompare(file, new ESXFileInfo { Name = "c" }, ref result));
            Assert.True(SSortHelper.TryCompareWithName(folder, new ESXDirectoryInfo { Name = "A" }, ref result));
            Assert.Equal(1, result);
        }
    }
}
