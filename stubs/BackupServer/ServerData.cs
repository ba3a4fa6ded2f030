// Stand-in for the backup server: its data (backups, restore points, catalog, restores) in one XML file.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Cyleno.Backup.Interaction.CatalogClient;
using Cyleno.Backup.Interaction.Management;

namespace BackupServer
{
    internal class ServerData
    {
        private readonly string m_fileName;
        private readonly XDocument m_doc;

        public ServerData(string fileName)
        {
            m_fileName = fileName;
            m_doc = XDocument.Load(fileName);
        }

        public int Port { get { return (int)m_doc.Root.Attribute("port"); } }
        public int CatalogPort { get { return (int)m_doc.Root.Attribute("catalogPort"); } }

        public string Version
        {
            get { return (string)m_doc.Root.Attribute("version") ?? "9.5"; }
        }

        /// <summary>
        /// Runs a change under the lock and writes the file.
        /// </summary>
        public T Change<T>(Func<XElement, T> change)
        {
            lock (m_doc)
            {
                T result = change(m_doc.Root);
                m_doc.Save(m_fileName);
                return result;
            }
        }

        public T Read<T>(Func<XElement, T> read)
        {
            lock (m_doc)
            {
                return read(m_doc.Root);
            }
        }
    }

    internal class BackupService : MarshalByRefObject, ICylenoBackupService
    {
        private readonly ServerData m_data;

        public BackupService(ServerData data)
        {
            m_data = data;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public Version GetSrvVersion()
        {
            return new Version(m_data.Version);
        }

        public ISession OpenSession()
        {
            return new ServerSession(m_data);
        }

        public CBackupInfo[] GetBackups()
        {
            return m_data.Read(root => root.Elements("Backup")
                .Select(b => new CBackupInfo
                {
                    Id = (Guid)b.Attribute("id"),
                    JobName = (string)b.Attribute("job"),
                    Platform = (Cyleno.Backup.Model.EPlatform)Enum.Parse(typeof(Cyleno.Backup.Model.EPlatform), (string)b.Attribute("platform") ?? "EEvteto"),
                }).ToArray());
        }

        public COibInfo[] GetOibs(Guid backupId)
        {
            return m_data.Read(root => root.Elements("Backup").Where(b => (Guid)b.Attribute("id") == backupId)
                .Elements("Oib").Select(o => new COibInfo
                {
                    Id = (Guid)o.Attribute("id"),
                    BackupId = backupId,
                    ObjectName = (string)o.Attribute("object"),
                    CreationTime = DateTime.Parse((string)o.Attribute("time"), CultureInfo.InvariantCulture),
                    HasIndex = (bool?)o.Attribute("indexed") ?? false,
                    GuestOs = (string)o.Attribute("guest"),
                    ObjectId = (string)o.Attribute("objectId"),
                    HostId = (Guid?)o.Attribute("host") ?? Guid.Empty,
                }).ToArray());
        }

        public Guid StartAzureRestore(Guid oibId, string targetVmName)
        {
            if (!m_data.Read(root => root.Elements("Backup").Elements("Oib").Any(o => (Guid)o.Attribute("id") == oibId)))
                throw new InvalidOperationException(string.Format("Restore point {0} does not exist.", oibId));
            Guid sessionId = Guid.NewGuid();
            m_data.Change(root =>
            {
                root.Add(new XElement("AzureRestore", new XAttribute("session", sessionId), new XAttribute("oib", oibId),
                    new XAttribute("vm", targetVmName), new XAttribute("time", DateTime.Now.ToString("s"))));
                return 0;
            });
            Console.WriteLine("Restore of {0} to cloud VM [{1}] started, session {2}.", oibId, targetVmName, sessionId);
            return sessionId;
        }

        public void UpdateAzureDeployStatistic(string applianceName)
        {
            m_data.Change(root =>
            {
                root.Add(new XElement("DeployStatistic", new XAttribute("appliance", applianceName), new XAttribute("time", DateTime.Now.ToString("s"))));
                return 0;
            });
        }
    }

    internal class CatalogManager : MarshalByRefObject, ICatalogManager
    {
        private readonly ServerData m_data;

        public CatalogManager(ServerData data)
        {
            m_data = data;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// A catalog whose server is "." is this machine's.
        /// </summary>
        public string[] EnumBackupServers()
        {
            return m_data.Read(root => root.Elements("Catalog").Select(c => ServerName(c)).ToArray());
        }

        private static string ServerName(XElement catalog)
        {
            string name = (string)catalog.Attribute("server");
            return name == "." ? Environment.MachineName : name;
        }

        public string[] EnumVmNames(string backupServerName)
        {
            return m_data.Read(root => Vms(root, backupServerName).Select(v => (string)v.Attribute("name")).ToArray());
        }

        public string[] EnumVmRestorePointFolders(string backupServerName, string vmName)
        {
            return m_data.Read(root => Points(root, backupServerName, vmName).Select(p => (string)p.Attribute("folder")).ToArray());
        }

        public bool RemoveVmRestorePoint(string backupServerName, string vmName, string oibFolderName)
        {
            return m_data.Change(root =>
            {
                XElement point = Points(root, backupServerName, vmName)
                    .FirstOrDefault(p => string.Equals((string)p.Attribute("folder"), oibFolderName, StringComparison.OrdinalIgnoreCase));
                if (point == null)
                    return false;
                point.Remove();
                Console.WriteLine("Catalog point [{0}] of VM [{1}] removed.", oibFolderName, vmName);
                return true;
            });
        }

        private static System.Collections.Generic.IEnumerable<XElement> Vms(XElement root, string server)
        {
            return root.Elements("Catalog")
                .Where(c => string.Equals(ServerName(c), server, StringComparison.OrdinalIgnoreCase))
                .Elements("Vm");
        }

        private static System.Collections.Generic.IEnumerable<XElement> Points(XElement root, string server, string vm)
        {
            return Vms(root, server).Where(v => (string)v.Attribute("name") == vm).Elements("Point");
        }
    }
}
