using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Cyleno.Azure.Recovery.Controls;
using Cyleno.Backup.Core;
using Cyleno.Backup.Tests;
using Cyleno.Backup.UI;
using Xunit;

namespace Cyleno.Azure.Recovery.Tests
{
    /// <summary>
    /// The recovery launcher as Program.Main starts it, against the backup server stand-in. The windows
    /// are answered by a timer on the test thread, as a user would.
    /// </summary>
    public class AzureRecoveryTests : IDisposable
    {
        private static readonly Guid WebPoint = Guid.NewGuid(), DbPoint = Guid.NewGuid();
        private readonly BackupServerStandIn m_server;

        public AzureRecoveryTests()
        {
            m_server = new BackupServerStandIn(new XElement("BackupServer",
                new XElement("Backup", new XAttribute("id", Guid.NewGuid()), new XAttribute("job", "Daily"),
                    new XElement("Oib", new XAttribute("id", WebPoint), new XAttribute("object", "web01"), new XAttribute("time", "2026-12-01T22:00:00"), new XAttribute("indexed", true)),
                    new XElement("Oib", new XAttribute("id", DbPoint), new XAttribute("object", "db01"), new XAttribute("time", "2026-12-02T22:00:00"), new XAttribute("indexed", true)))));
        }

        public void Dispose()
        {
            m_server.Dispose();
        }

        private static CLaunchPreparation InitApplication(CShellCmdLine commandLine)
        {
            return (CLaunchPreparation)typeof(Program).GetMethod("InitApplication", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { commandLine });
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Runs the starter as Main does; each window that opens is handed to answer once. Returns the
        /// windows in the order they were answered.
        /// </summary>
        private static List<Form> Run(string[] args, Action<Form> answer)
        {
            var answered = new List<Form>();
            DateTime end = DateTime.UtcNow.AddSeconds(60);
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !answered.Contains(f)).ToArray())
                    {
                        answered.Add(form);
                        answer(form);
                    }
                    if (DateTime.UtcNow > end)
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                            form.Close();
                };
                timer.Start();
                var commandLine = new CShellCmdLine(args);
                using (CLaunchPreparation preparation = InitApplication(commandLine))
                    SRecoverStarter.Run(commandLine, preparation);
            }
            return answered;
        }

        private static void Restore(Form form, int row, string vmName)
        {
            var dlg = (CAzureRestoreDlg)form;
            var list = dlg.Controls.OfType<ListView>().Single();
            list.Items[row].Selected = true;
            dlg.TargetVmName = vmName;
            dlg.Controls.OfType<Button>().Single(b => b.Text == "Restore").PerformClick();
        }

        [Fact]
        public void StartReportsTheDeploymentAndConnects()
        {
            var commandLine = new CShellCmdLine(new[] { "/menu" });
            using (CLaunchPreparation preparation = InitApplication(commandLine))
            {
                Assert.True(commandLine.IsMenu);
                Assert.Equal(Environment.MachineName, (string)m_server.Data.Element("DeployStatistic").Attribute("appliance"));
                preparation.Connect();
                preparation.Prepare(false, false);
                Assert.True(preparation.Success);
            }
        }

        [Fact]
        public void RecoveryRestoresTheChosenPointToACloudVm()
        {
            List<Form> forms = Run(new string[0], form => Restore(form, 1, "web01-cloud"));

            Assert.IsType<CAzureRestoreDlg>(Assert.Single(forms));
            XElement restore = Assert.Single(m_server.Data.Elements("AzureRestore"));
            Assert.Equal(WebPoint, (Guid)restore.Attribute("oib"));
            Assert.Equal("web01-cloud", (string)restore.Attribute("vm"));
        }

        [Fact]
        public void MenuRunsTheRecoveryTileAndEndsOnCtrlAltX()
        {
            int welcomes = 0;
            List<Form> forms = Run(new[] { "/menu" }, form =>
            {
                if (form is WelcomeDlg && ++welcomes == 1)
                {
                    CommandButton tile = Field<CommandButton>(Field<WelcomeCtrl>(form, "_wpWelcome"), "_cmdRecovery");
                    Call(tile, "CommandButton_KeyPress", tile, new KeyPressEventArgs('\r'));
                }
                else if (form is WelcomeDlg)
                    Call(form, "WelcomeDlg_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.Alt | Keys.X));
                else
                    Restore(form, 0, "db01-cloud");
            });

            Assert.Equal(new[] { typeof(WelcomeDlg), typeof(CAzureRestoreDlg), typeof(WelcomeDlg) }, forms.Select(f => f.GetType()));
            Assert.Equal(DbPoint, (Guid)Assert.Single(m_server.Data.Elements("AzureRestore")).Attribute("oib"));
        }

        [Fact]
        public void ConfigurationTileStartsTheToolThatTheInstallerCatalogueNames()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());
            System.IO.Directory.CreateDirectory(folder);
            string tool = System.IO.Path.Combine(folder, "configure.sh"), marker = System.IO.Path.Combine(folder, "ran");
            System.IO.File.WriteAllText(tool, "#!/bin/sh\ntouch '" + marker + "'\n");
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("chmod", "+x " + tool) { UseShellExecute = false }).WaitForExit();
            string catalogue = System.IO.Path.Combine(folder, "catalogue");
            System.IO.File.WriteAllText(catalogue,
                "related\t{244542A1-3758-44A6-B443-3FC60BA12807}\t{11111111-2222-3333-4444-555555555555}\n" +
                "component\t{11111111-2222-3333-4444-555555555555}\t{74CB87F4-2730-4213-B161-E6F3C25C7726}\t" + tool + "\n");
            Environment.SetEnvironmentVariable("MSI_CATALOGUE", catalogue);
            try
            {
                Type tools = typeof(Program).Assembly.GetType("Cyleno.Azure.Recovery.CCommandTools");
                Type kind = typeof(Program).Assembly.GetType("Cyleno.Azure.Recovery.ECommandTools");
                tools.GetMethod("RunTool", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { Enum.ToObject(kind, 0), null });

                Assert.True(System.IO.File.Exists(marker));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MSI_CATALOGUE", null);
                System.IO.Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void CancelledRestoreStartsNothing()
        {
            Run(new string[0], form => ((Form)form).CancelButton.PerformClick());

            Assert.Empty(m_server.Data.Elements("AzureRestore"));
        }
    }
}
