using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Cyleno.Backup.CatalogFsLib;
using Cyleno.Backup.Common;
using Cyleno.Backup.Enterprise.Core;
using Cyleno.Backup.Tests;
using VBRCatalogTools;
using Xunit;

namespace VBRCatalogTools.Tests
{
    /// <summary>
    /// The catalog cleanup as the program runs it: Form1's worker stops the two services, cleans up the
    /// catalog of the backup server stand-in and starts the services again; the enterprise database is
    /// the local PostgreSQL.
    /// </summary>
    public class CatalogToolsTests : IDisposable
    {
        private static readonly string[] Services = { "Cyleno Backup Enterprise Manager", "Cyleno Guest Catalog Service" };
        private static readonly Guid Backup = Guid.NewGuid();
        private static readonly Guid WebOnline = Guid.NewGuid(), WebOffline = Guid.NewGuid(), WebOld = Guid.NewGuid();
        private static readonly Guid DbNotIndexed = Guid.NewGuid(), OtherOffline = Guid.NewGuid();
        private static readonly DateTime Now = DateTime.Now;

        private readonly BackupServerStandIn m_server;
        private readonly string m_log = Path.Combine(LogFactory.LogFolder, "VBRCatalogTools.Tests.log");
        private readonly long m_logStart;

        public CatalogToolsTests()
        {
            RunEnterpriseDbScript();
            BackupServerStandIn.SetValue(CEnterpriseRegistryOptions.KeyName, "SqlServerName", "localhost");
            BackupServerStandIn.SetValue(CEnterpriseRegistryOptions.KeyName, "SqlLogin", "cyleno");
            BackupServerStandIn.SetValue(CEnterpriseRegistryOptions.KeyName, "SqlPassword", "cyleno");
            m_server = new BackupServerStandIn(ServerData());
            foreach (string name in Services)
            {
                string key = @"SYSTEM\CurrentControlSet\Services\" + name;
                BackupServerStandIn.SetValue(key, "ImagePath", BackupServerStandIn.Quote(BackupServerStandIn.Exe) + " service " + BackupServerStandIn.Quote(name));
                BackupServerStandIn.SetValue(key, "Type", 16);
                BackupServerStandIn.SetValue(key, "Start", 3);
                BackupServerStandIn.SetValue(key, "ServiceName", name);
                using (var service = new ServiceController(name))
                {
                    if (service.Status == ServiceControllerStatus.Stopped)
                        service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                }
            }
            LogFactory.InitializeComponentLog("VBRCatalogTools.Tests.log");
            m_logStart = File.Exists(m_log) ? new FileInfo(m_log).Length : 0;
        }

        public void Dispose()
        {
            foreach (string name in Services)
            {
                using (var service = new ServiceController(name))
                {
                    if (service.Status != ServiceControllerStatus.Stopped)
                    {
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                    }
                }
            }
            m_server.Dispose();
        }

        private static void RunEnterpriseDbScript()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            var start = new ProcessStartInfo("bash", BackupServerStandIn.Quote(Path.Combine(folder, "enterprise-db.sh")) + " "
                + BackupServerStandIn.Quote(Path.Combine(folder, "sql", "enterprise.sql"))) { UseShellExecute = false };
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        private static string Folder(DateTime time, Guid id)
        {
            return CVMsRoot.ComposeOibFolderName(time, id);
        }

        private static XElement ServerData()
        {
            return new XElement("BackupServer",
                new XElement("Backup", new XAttribute("id", Backup), new XAttribute("job", "Daily"),
                    new XElement("Oib", new XAttribute("id", WebOnline), new XAttribute("object", "web01"), new XAttribute("time", Now.AddDays(-1).ToString("s")), new XAttribute("indexed", true)),
                    new XElement("Oib", new XAttribute("id", DbNotIndexed), new XAttribute("object", "db01"), new XAttribute("time", Now.AddDays(-2).ToString("s")), new XAttribute("indexed", false))),
                new XElement("Catalog", new XAttribute("server", Environment.MachineName),
                    new XElement("Vm", new XAttribute("name", "web01"),
                        new XElement("Point", new XAttribute("folder", Folder(Now.AddDays(-1), WebOnline))),
                        new XElement("Point", new XAttribute("folder", Folder(Now.AddDays(-10), WebOffline))),
                        new XElement("Point", new XAttribute("folder", Folder(Now.AddDays(-40), WebOld))),
                        new XElement("Point", new XAttribute("folder", "not-a-restore-point"))),
                    new XElement("Vm", new XAttribute("name", "db01"),
                        new XElement("Point", new XAttribute("folder", Folder(Now.AddDays(-2), DbNotIndexed))))),
                new XElement("Catalog", new XAttribute("server", "OTHER-SERVER"),
                    new XElement("Vm", new XAttribute("name", "app01"),
                        new XElement("Point", new XAttribute("folder", Folder(Now.AddDays(-3), OtherOffline))))));
        }

        private string[] CatalogFolders()
        {
            return m_server.Data.Descendants("Point").Select(p => (string)p.Attribute("folder")).ToArray();
        }

        private string NewLog()
        {
            using (var stream = new FileStream(m_log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Position = m_logStart;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static ServiceControllerStatus Status(string name)
        {
            using (var service = new ServiceController(name))
                return service.Status;
        }

        /// <summary>
        /// Runs the Cleanup button's worker as Form1 starts it, with the day limit given (null: the box is
        /// not checked), pumping the window's messages meanwhile; returns the text of the message boxes it closed.
        /// </summary>
        private static string RunCleanup(string dayLimit)
        {
            string shown = "";
            using (var form = new Form1())
            {
                form.Show();
                if (dayLimit != null)
                {
                    Field<CheckBox>(form, "m_chkDeleteLimit").Checked = true;
                    Field<TextBox>(form, "m_txtDeleteLimit").Text = dayLimit;
                }
                MethodInfo callback = typeof(Form1).GetMethod("CleanupOfflineRestorePointsCallback", BindingFlags.NonPublic | BindingFlags.Instance);
                var worker = new Thread(() => callback.Invoke(form, null));
                worker.Start();
                while (worker.IsAlive)
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToArray())
                    {
                        shown += box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        box.BeginInvoke(new MethodInvoker(box.Close));
                    }
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                CStatTracker tracker = Field<CStatTracker>(form, "m_statTracker");
                tracker.Stop();
                while (tracker.IsRunning)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            return shown;
        }

        [Fact]
        public void CleanupRemovesOfflinePointsSinceTheDayLimitAndKeepsTheRest()
        {
            RunCleanup("30");

            string[] folders = CatalogFolders();
            Assert.DoesNotContain(Folder(Now.AddDays(-10), WebOffline), folders);
            Assert.DoesNotContain(Folder(Now.AddDays(-2), DbNotIndexed), folders);
            Assert.Contains(Folder(Now.AddDays(-1), WebOnline), folders);
            Assert.Contains(Folder(Now.AddDays(-40), WebOld), folders);
            Assert.Contains("not-a-restore-point", folders);
            Assert.Contains(Folder(Now.AddDays(-3), OtherOffline), folders);
            string log = NewLog();
            Assert.True(log.IndexOf("Stopping service [CatalogDataSvc]") < log.IndexOf("Oib " + WebOffline + " was removed."));
            Assert.True(log.IndexOf("Oib " + WebOffline + " was removed.") < log.IndexOf("Starting service [CatalogDataSvc]"));
            Assert.Contains("Skipping remote backup server [OTHER-SERVER]", log);
            Assert.All(Services, name => Assert.Equal(ServiceControllerStatus.Running, Status(name)));
        }

        [Fact]
        public void RejectedDayCountRemovesNothingRestartsServicesAndTellsTheUser()
        {
            string[] before = CatalogFolders();

            string shown = RunCleanup("thirty");

            Assert.Equal(before, CatalogFolders());
            string log = NewLog();
            Assert.Contains("System.FormatException", log);
            Assert.Contains("Starting service", log);
            Assert.All(Services, name => Assert.Equal(ServiceControllerStatus.Running, Status(name)));
            Assert.Contains("format", shown);
        }

        [Fact]
        public void StopRequestEndsTheRunBeforeTheFirstRemoval()
        {
            string[] before = CatalogFolders();
            using (var tools = new CVBRCatalogTools())
            {
                COfflinePointsCleanuper cleanuper = tools.CreateOfflinePointsCleanuper();
                cleanuper.SetStopRequest();

                cleanuper.CleanupOfflineRestorePoints(DateTime.MinValue);

                Assert.False(cleanuper.IsStopRequested);
                cleanuper.WaitForStop();
                Assert.Equal(before, CatalogFolders());
                Assert.Contains("Restore points cleanup was stopped.", NewLog());
            }
        }

        private class RecordingView : ICatalogToolsView
        {
            public string Vm, Vms, Points;
            public void SetCurerntProcessedVm(string vmName) { Vm = vmName; }
            public void SetProcessedVms(int vmsCount, int processedVmsCount) { Vms = processedVmsCount + "/" + vmsCount; }
            public void SetProcessedRestorePoints(int totalPointsCount, int processedPointsCount) { Points = processedPointsCount + "/" + totalPointsCount; }
        }

        [Fact]
        public void TrackerShowsTheLastCountsWhenStopped()
        {
            var view = new RecordingView();
            using (var tools = new CVBRCatalogTools())
            {
                COfflinePointsCleanuper cleanuper = tools.CreateOfflinePointsCleanuper();
                var tracker = new CStatTracker(view);
                tracker.StartTracking(cleanuper);
                cleanuper.CleanupOfflineRestorePoints(Now.AddDays(-30));
                tracker.Stop();
                tracker.WaitForStop();
            }

            Assert.Equal("db01", view.Vm);
            Assert.Equal("2/2", view.Vms);
            Assert.Equal("1/1", view.Points);
        }

        [Fact]
        public void WrongDatabasePasswordFailsAtStart()
        {
            BackupServerStandIn.SetValue(CEnterpriseRegistryOptions.KeyName, "SqlPassword", "wrong");

            Assert.ThrowsAny<Exception>(() => new CVBRCatalogTools());
            Assert.Contains("Failed to open enterprise DB.", NewLog());
        }
    }
}
