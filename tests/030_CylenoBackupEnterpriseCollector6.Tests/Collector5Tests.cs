using System;
using System.Data;
using System.Linq;
using Cyleno.Backup.Common;
using Cyleno.Backup.EnterpriseCollector.Common;
using Xunit;

namespace Cyleno.Backup.Tests
{
    /// <summary>
    /// The 5.0 adapter (032) against a server answering as 5.0. Every call goes through the host's client channel,
    /// built on the adapter's CreateClientSinkProvider.
    /// </summary>
    public class Collector5Tests : CollectorTestBase
    {
        private readonly IVbSrvSession m_session;

        public Collector5Tests()
            : base("5.0")
        {
            m_session = Service.OpenSession();
        }

        public override void Dispose()
        {
            m_session.Close();
            base.Dispose();
        }

        [Fact]
        public void OpensASessionThroughThe50Adapter()
        {
            Assert.Equal("Cyleno.Backup.EnterpriseCollector._5", Service.GetType().Namespace);
            Assert.Equal(new Version(5, 0), Service.GetSrvVersion());
            m_session.ClientSponsor.KeepAlive();
            Assert.NotNull(Element("Session", m_session.SessionUID).Attribute("keepAlive"));
        }

        [Fact]
        public void ExportsChangesButNoForcedCollection()
        {
            IVbSrvDbExporter exporter = m_session.CreateDbExporter();
            IVbSrvDbTableExporter feeder = exporter.GetTableDataFeeder("JobSessions", new[] { "id", "kind" }, new string[0], 0, exporter.HighestUsn);
            Assert.Equal(new[] { "Increment", "Retry" }, feeder.GetUpdatedOrChangedData().Rows.Cast<DataRow>().Select(r => (string)r["kind"]));
            DataTable forced = feeder.GetForceCollectData(new[] { "kind" }, false);
            Assert.Equal(0, forced.Columns.Count + forced.Rows.Count);
            ((IDisposable)feeder).Dispose();
            Assert.Contains("\"5.0\"", Assert.Throws<CAppException>(() => exporter.GetMicroChangesFeeder(new[] { "Jobs" }, null, null)).Message);
            exporter.ClientSponsor.KeepAlive();
            exporter.Close();
        }

        [Fact]
        public void ControlsJobsButDoesNotEditThem()
        {
            IVbSrvJobManagementService jobs = m_session.GetJobManagementService();
            Guid session = jobs.StartJob(WeeklyJob);
            jobs.StopSession(session);
            Assert.Equal("Stopped", (string)Element("JobSession", session).Attribute("state"));
            Assert.True(jobs.WouldTheFailedJobBeRetried(new Guid("33333333-0000-0000-0000-000000000001")));
            Assert.Throws<NotImplementedException>(() => jobs.EditBackupJob(DailyJob));
            Assert.Throws<NotSupportedException>(() => jobs.GetJobs());
        }

        [Fact]
        public void KeepsTheLicenseAndTheEnterpriseServer()
        {
            IVbSrvLicenseService license = m_session.GetLicenseService();
            Assert.StartsWith("Licensed to: Example Corp", license.GetLicense());
            license.SetEnterpriseServer(new CVbSrvEntServerInfo(false, "em02", ""));
            Assert.False((bool)Data.Element("EnterpriseServer").Attribute("connected"));
        }

        [Fact]
        public void ReadsTheConfigAndLeavesRetentionAlone()
        {
            IVbSrvConfigService config = m_session.GetConfigService();
            Assert.Equal(new Version(5, 0), config.GetProductVersion());
            Assert.Equal((int)Data.Attribute("catalogPort"), config.GetCatalogPort());
            config.SetJobSessionsRetention(45);
            Assert.Null(Data.Attribute("jobSessionsRetention"));
        }

        [Fact]
        public void ThrowsForWhatVersion50Lacks()
        {
            Assert.Contains("\"5.0\"", Assert.Throws<CAppException>(() => m_session.GetHierarchyBrowserService()).Message);
            Assert.Throws<CAppException>(() => m_session.GetFileRestoreService());
            Assert.Throws<CAppException>(() => m_session.GetSecurityService());
            Assert.Throws<CAppException>(() => m_session.UpdateEMInfo(null));
        }
    }
}
