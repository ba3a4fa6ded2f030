using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using Cyleno.Backup.Common;
using Cyleno.Backup.EnterpriseCollector.Common;
using Cyleno.Backup.Interaction.Reporting;
using Cyleno.Backup.Model;
using Xunit;

namespace Cyleno.Backup.Tests
{
    /// <summary>
    /// The 6.0 adapter (030) against a server answering as 6.0.
    /// </summary>
    public class Collector6Tests : CollectorTestBase
    {
        private readonly IVbSrvSession m_session;

        public Collector6Tests()
            : base("6.0")
        {
            m_session = Service.OpenSession();
        }

        public override void Dispose()
        {
            m_session.Close();
            base.Dispose();
        }

        [Fact]
        public void OpensASessionThroughThe60Adapter()
        {
            Assert.Equal("Cyleno.Backup.EnterpriseCollector._6", Service.GetType().Namespace);
            Assert.Equal(new Version(6, 0), Service.GetSrvVersion());
            Assert.NotNull(Element("Session", m_session.SessionUID));
            m_session.ClientSponsor.KeepAlive();
            Assert.NotNull(Element("Session", m_session.SessionUID).Attribute("keepAlive"));
        }

        [Fact]
        public void ExportsTheChangesOfATableBetweenTwoUsns()
        {
            IVbSrvDbExporter exporter = m_session.CreateDbExporter();
            Assert.Equal(6UL, exporter.HighestUsn);
            Assert.Equal(TimeSpan.FromHours(3), exporter.UtcOffset);
            Assert.Equal(new Guid("55555555-0000-0000-0000-000000000001"), exporter.DbInstanceUid);
            IVbSrvDbTableExporter feeder = exporter.GetTableDataFeeder("Jobs", new[] { "id", "name" }, new string[0], 1, exporter.HighestUsn);
            Assert.Equal(new[] { "Weekly", "Verify daily" }, feeder.GetUpdatedOrChangedData().Rows.Cast<DataRow>().Select(r => (string)r["name"]));
            Assert.Equal(new[] { new Guid("22222222-0000-0000-0000-0000000000ff") }, feeder.GetDeletedObjects());
            Assert.Equal(new[] { "Daily" }, feeder.GetForceCollectData(new[] { "name" }, true).Rows.Cast<DataRow>().Select(r => (string)r["name"]));
            Assert.Equal(3, feeder.GetForceCollectData(new[] { "name" }, false).Rows.Count);
            ((IDisposable)feeder).Dispose();
            exporter.ClientSponsor.KeepAlive();
            var ex = Assert.Throws<CAppException>(() => exporter.GetMicroChangesFeeder(new[] { "Jobs" }, new[] { new[] { "id" } }, new[] { new string[0] }));
            Assert.Contains("\"6.0\"", ex.Message);
            exporter.Close();
        }

        [Fact]
        public void StartsAndStopsBackupJobsAndTheExportSeesTheirSessions()
        {
            IVbSrvJobManagementService jobs = m_session.GetJobManagementService();
            Assert.True(jobs.IsAvailable);
            Guid session = jobs.StartJob(WeeklyJob);
            Assert.Equal("Working", (string)Element("JobSession", session).Attribute("state"));
            Assert.Throws<InvalidOperationException>(() => jobs.StartFullBackupJob(WeeklyJob));
            jobs.StopJob(WeeklyJob);
            Assert.Equal("Stopped", (string)Element("JobSession", session).Attribute("state"));
            Assert.Throws<InvalidOperationException>(() => jobs.StopJob(WeeklyJob));
            Guid full = jobs.StartFullBackupJob(WeeklyJob);
            jobs.StopSession(full);
            jobs.DisableJobSchedule(WeeklyJob);
            Assert.False((bool)Element("Job", WeeklyJob).Attribute("scheduleEnabled"));

            IVbSrvDbExporter exporter = m_session.CreateDbExporter();
            IVbSrvDbTableExporter feeder = exporter.GetTableDataFeeder("JobSessions", new[] { "id", "kind", "state" }, new string[0], 6, exporter.HighestUsn);
            Assert.Equal(new[] { session + " Stopped", full + " Stopped" }.OrderBy(s => s),
                feeder.GetUpdatedOrChangedData().Rows.Cast<DataRow>().Select(r => r["id"] + " " + r["state"]).OrderBy(s => s));
        }

        [Fact]
        public void RetriesOnlyAFailedJobWhileRetriesAreLeft()
        {
            IVbSrvJobManagementService jobs = m_session.GetJobManagementService();
            Assert.True(jobs.WouldTheFailedJobBeRetried(new Guid("33333333-0000-0000-0000-000000000001")));
            Assert.False(jobs.WouldTheFailedJobBeRetried(new Guid("33333333-0000-0000-0000-000000000002")));
            Guid retry = jobs.RetryJob(DailyJob);
            Assert.Equal(3, (int)Element("JobSession", retry).Attribute("retry"));
            jobs.StopSession(retry);
            Assert.Throws<InvalidOperationException>(() => jobs.RetryJob(DailyJob));
            Assert.Throws<NotSupportedException>(() => jobs.EnableJob(DailyJob));
            Assert.Null(jobs.GetJobs());
        }

        [Fact]
        public void VerifiesRestorePointsInADrvSession()
        {
            IVbSrvJobManagementService jobs = m_session.GetJobManagementService();
            Guid session = jobs.StartDrvJob(VerifyJob, new DateTime(2026, 12, 10));
            Guid task = jobs.StartDrvOib(VerifyJob, session, WebPoint, true, false);
            Assert.Throws<ArgumentException>(() => jobs.StartDrvOib(VerifyJob, session, Guid.NewGuid(), true, false));
            Assert.Throws<InvalidOperationException>(() => jobs.StartDrvJob(DailyJob, DateTime.Today));
            jobs.StopDrvSession(session, "lab is busy");
            Assert.Equal("lab is busy", (string)Element("JobSession", session).Attribute("reason"));
            Assert.Equal("Stopped", (string)Element("JobSession", task).Attribute("state"));
            Assert.Throws<InvalidOperationException>(() => jobs.StopDrvOib(task));
        }

        [Fact]
        public void EditsAndClonesAJobWithItsObjectsConverted()
        {
            IVbSrvJobManagementService jobs = m_session.GetJobManagementService();
            var items = (Cyleno.Backup.Model.CJobItem[])jobs.GetBackupJobObjects(DailyJob);
            Assert.Equal(new[] { EPlatform.EEvteto, EPlatform.EHyperV }, items.Select(i => i.ObjectEntry.Platform).ToArray());
            Assert.True(items[0].VssOptions.Enabled);
            var info = (CDbBackupJobInfo)jobs.EditBackupJob(DailyJob);
            Assert.Equal("Daily", info.Name);
            info.Name = "Daily web";
            jobs.UpdateBackupJob(info, items.Take(1));
            Assert.Equal(new[] { "web01" }, Element("Job", DailyJob).Elements("Object").Select(o => (string)o.Attribute("name")));
            Assert.Throws<InvalidCastException>(() => jobs.UpdateBackupJob(info, new object[] { "web01" }));
            jobs.CloneBackupJob(DailyJob, new CDbBackupJobInfo { Name = "Daily copy" });
            Assert.Equal("web01", (string)Data.Elements("Job").Single(j => (string)j.Attribute("name") == "Daily copy").Element("Object").Attribute("name"));
            Assert.Throws<InvalidOperationException>(() => jobs.CloneBackupJob(DailyJob, new CDbBackupJobInfo { Name = "weekly" }));
        }

        [Fact]
        public void ComputesTheNextRunOfASchedule()
        {
            IVbSrvJobManagementService jobs = m_session.GetJobManagementService();
            var auto = new CAutoScheduleOptions { RunAutomatically = true };
            DateTime next, before = DateTime.Now;
            Assert.True(jobs.TryToComputeNextJobRun(new ScheduleOptions { IsDaily = true, DailyTime = TimeSpan.FromHours(2) }, auto, out next));
            Assert.Equal(TimeSpan.FromHours(2), next.TimeOfDay);
            Assert.InRange(next, before, before.AddDays(1));
            DateTime latest = before.AddHours(-5);
            Assert.True(jobs.TryToComputeNextJobRun(new ScheduleOptions { PeriodHours = 2, LatestRun = latest }, auto, out next));
            Assert.Equal(latest.AddHours(6), next);
            Assert.False(jobs.TryToComputeNextJobRun(new ScheduleOptions { IsDaily = true }, new CAutoScheduleOptions(), out next));
        }

        [Fact]
        public void KeepsTheLicenseAndTheEnterpriseServer()
        {
            IVbSrvLicenseService license = m_session.GetLicenseService();
            Assert.StartsWith("Licensed to: Example Corp", license.GetLicense());
            Assert.Throws<InvalidOperationException>(() => license.SetLicense("Licensed to: anyone"));
            license.RevokeLicense(new[] { "{44444444-0000-0000-0000-000000000001}" });
            Assert.Single(Data.Element("License").Elements("Host"));
            Assert.Throws<ArgumentException>(() => license.RevokeLicense(new[] { "{44444444-0000-0000-0000-000000000001}" }));
            license.SetEnterpriseServer(new CVbSrvEntServerInfo(true, "em01", "https://em01:9443"));
            Assert.Equal("em01", (string)Data.Element("EnterpriseServer").Attribute("name"));
            license.ResetEnterpriseServer();
            Assert.Null(Data.Element("EnterpriseServer"));
        }

        [Fact]
        public void SetsRetentionInWholeMonthsUpToTwelve()
        {
            IVbSrvConfigService config = m_session.GetConfigService();
            Assert.Equal((int)Data.Attribute("catalogPort"), config.GetCatalogPort());
            Assert.Equal(new Version(6, 0), config.GetProductVersion());
            foreach (var days in new[] { Tuple.Create(45, 2), Tuple.Create(400, 12), Tuple.Create(0, -1) })
            {
                config.SetJobSessionsRetention(days.Item1);
                Assert.Equal(days.Item2, (int)Data.Attribute("jobSessionsRetention"));
            }
            config.DisableLicenseExpirationNotification(true);
        }

        [Fact]
        public void BrowsesTheInfrastructureWithPlatforms()
        {
            IVbSrvHierarchyBrowserService browser = m_session.GetHierarchyBrowserService();
            Guid hosts = browser.InitView((int)EHierarchyView.HostsAndClusters);
            var servers = browser.GetServers(hosts).Cast<Cyleno.Backup.Model.CHierarchyEntity>().ToArray();
            Assert.Equal(new[] { "vc01 EEvteto", "hv01 EHyperV" }, servers.Select(s => s.Name + " " + s.Platform));
            var cluster = browser.GetChildren(hosts, servers[0]).Cast<Cyleno.Backup.Model.CHierarchyEntity>().Single();
            Assert.Equal("Cluster A", cluster.Name);
            Assert.True(cluster.hasChilds);
            var vms = browser.Filter(hosts, new ArrayList { (int)HierarchyEntityTypes.Vm, (int)HierarchyEntityTypes.HvVm }, "WEB").Cast<Cyleno.Backup.Model.CHierarchyEntity>();
            Assert.Equal(new[] { "web01", "web02" }, vms.Select(v => v.Name));
            Guid folders = browser.InitView((int)EHierarchyView.VmsAndTemplates);
            Assert.Empty(browser.Filter(folders, new ArrayList { (int)HierarchyEntityTypes.HvVm }, null));
            Assert.Throws<NotSupportedException>(() => browser.FindMany(new object[0]));
        }

        [Fact]
        public void RestoresFilesFromAMountHeldByALease()
        {
            IVbSrvFileRestoreManagementService restore = m_session.GetFileRestoreService();
            var leases = (IVbSrvLeaseService)restore;
            Guid session = restore.OpenRestoreSession(new CFileLevelRestoreSpec { OibId = WebPoint, Reason = "audit" });
            Guid lease = leases.CreateLease(TimeSpan.FromMinutes(5), session);
            leases.KeepAlive(lease);
            Assert.InRange(leases.GetTTL(lease), TimeSpan.FromMinutes(4), TimeSpan.FromMinutes(5));
            string mount = (string)restore.Mount(session, lease, WebPoint);
            ulong size;
            Assert.True(restore.LocalPathExists(Path.Combine(mount, "etc/hostname"), false, out size));
            Assert.Equal(5UL, size);
            string login, password;
            int port;
            restore.StartSrvAgent(session, out login, out password, out port);
            Assert.Equal(port, (int)Element("RestoreSession", session).Attribute("agentPort"));
            restore.StopSrvAgent(session);
            string guest;
            Assert.True(restore.IsVssCredsExists(WebPoint, out guest));
            Assert.Equal("web01.corp.local", guest);
            Guid job = restore.StartFileLevelRestoreJob(new CFileLevelRestoreSpec { OibId = WebPoint, Reason = "audit", Items = new[] { "etc/hostname", "etc/passwd" } });
            var jobInfo = (Hashtable)restore.GetRestoreJobInfo(job, 1, 2);
            Assert.Equal("Warning", jobInfo["Result"]);
            Assert.Equal(new[] { "3 etc/passwd Not found" }, (string[])jobInfo["FileLog"]);
            restore.CloseRestoreSession(session, true, "done");
            Assert.False(Directory.Exists(mount));
            Assert.Throws<ArgumentException>(() => leases.KeepAlive(lease));
        }

        [Fact]
        public void RefusesAMountWhoseLeaseHasExpired()
        {
            IVbSrvFileRestoreManagementService restore = m_session.GetFileRestoreService();
            var leases = (IVbSrvLeaseService)restore;
            Guid session = restore.OpenRestoreSession(new CFileLevelRestoreSpec { OibId = WebPoint });
            Guid lease = leases.CreateLease(TimeSpan.FromMilliseconds(1), session);
            System.Threading.Thread.Sleep(50);
            Assert.Equal(TimeSpan.Zero, leases.GetTTL(lease));
            Assert.Throws<InvalidOperationException>(() => restore.Mount(session, lease, WebPoint));
            leases.DestroyLease(lease);
            Assert.Null(Data.Element("Lease"));
        }

        [Fact]
        public void ThrowsForWhatVersion60LacksWithoutCallingTheServer()
        {
            Assert.Contains("\"6.0\"", Assert.Throws<CAppException>(() => m_session.GetSecurityService()).Message);
            Assert.Throws<CAppException>(() => m_session.GetRestoreManagementService());
            Assert.Throws<CAppException>(() => m_session.GetEMInfo());
        }
    }

    /// <summary>
    /// A server whose version has no adapter here gets the 6.0 one, which refuses it.
    /// </summary>
    public class RefusedVersionTests : CollectorTestBase
    {
        public RefusedVersionTests()
            : base("9.5")
        {
        }

        [Fact]
        public void The60AdapterRefusesAVersion95Server()
        {
            Assert.Equal(new Version(9, 5), Service.GetSrvVersion());
            Assert.Contains("[6.0]", Assert.Throws<NotSupportedException>(() => Service.OpenSession()).Message);
        }
    }
}
