using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Cyleno.Backup.EnterpriseCollector.Common;
using Cyleno.Backup.EnterpriseCollector.Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cyleno.Backup.Tests
{
    /// <summary>
    /// Starts the backup server stand-in on stubs/BackupServer/collector.xml answering as the given version, and
    /// connects to it as the collector host does.
    /// </summary>
    public abstract class CollectorTestBase : IDisposable
    {
        protected static readonly Guid DailyJob = new Guid("22222222-0000-0000-0000-000000000001");
        protected static readonly Guid WeeklyJob = new Guid("22222222-0000-0000-0000-000000000002");
        protected static readonly Guid VerifyJob = new Guid("22222222-0000-0000-0000-000000000003");
        protected static readonly Guid WebPoint = new Guid("aaaaaaaa-0000-0000-0000-000000000001");
        private readonly BackupServerStandIn m_server;

        protected CollectorTestBase(string version)
        {
            XElement data = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "collector.xml"));
            data.SetAttributeValue("version", version);
            m_server = new BackupServerStandIn(data);
            Service = CCollectorHost.Connect("test", "127.0.0.1", (int)m_server.Data.Attribute("port"), null);
        }

        protected IVbSrvService Service { get; private set; }

        protected XElement Data
        {
            get { return m_server.Data; }
        }

        protected XElement Element(string name, Guid id)
        {
            return Data.Elements(name).Single(e => (Guid)e.Attribute("id") == id);
        }

        public virtual void Dispose()
        {
            m_server.Dispose();
        }
    }
}
