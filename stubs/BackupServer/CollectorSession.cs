// Stand-in for the backup server: the session that the enterprise collector opens (ICylenoBackupService.OpenSession)
// and its services: configuration, licence storage, infrastructure views and the configuration database's change
// export. Everything is read from and written to the server's data file:
//
//   <BackupServer ... version="6.0" jobSessionsRetention="3">
//     <License text="..."><Host uid="..." /></License>       licence installed on the server
//     <EnterpriseServer connected="true" name="em01" url="..." />
//     <Entity name="esx01" reference="host-1" type="Host" parent="vc-1" folder="..." host="..." />
//     <Database uid="{guid}" utcOffset="03:00:00">
//       <Table name="Jobs"><Row id="{guid}" usn="3" name="Daily" /><Deleted id="{guid}" usn="4" /></Table>
//     </Database>
//     <Session id="{guid}" opened="..." keepAlive="..." />  open sessions
//   </BackupServer>
//
// Entity types are HierarchyEntityTypes names; "parent" places an entity in the HostsAndClusters view, "folder" in the
// VmsAndTemplates view, servers are the roots of both. A new licence is never accepted: the server cannot verify one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Xml.Linq;
using Cyleno.Backup.Interaction;
using Cyleno.Backup.Interaction.DataCollector;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Interaction.Reporting;
using Cyleno.Backup.Model;

namespace BackupServer
{
    internal class ServerSession : MarshalByRefObject, ISession
    {
        private readonly List<MarshalByRefObject> m_objects = new List<MarshalByRefObject>();

        public ServerSession(ServerData data)
        {
            Data = data;
            SessionUID = Guid.NewGuid();
            data.Change(root =>
            {
                root.Add(new XElement("Session", new XAttribute("id", SessionUID), new XAttribute("opened", DateTime.Now.ToString("s"))));
                return 0;
            });
            Console.WriteLine("Session {0} opened.", SessionUID);
        }

        public ServerData Data { get; private set; }
        public Guid SessionUID { get; private set; }

        /// <summary>
        /// Keeps the remote object among those that the session's sponsors renew and that Close disconnects.
        /// </summary>
        public T Track<T>(T obj) where T : MarshalByRefObject
        {
            lock (m_objects)
                m_objects.Add(obj);
            return obj;
        }

        public void KeepAlive()
        {
            MarshalByRefObject[] objects;
            lock (m_objects)
                objects = m_objects.Concat(new MarshalByRefObject[] { this }).ToArray();
            foreach (MarshalByRefObject obj in objects)
            {
                var lease = RemotingServices.GetLifetimeService(obj) as ILease;
                if (lease != null && lease.CurrentState == LeaseState.Active)
                    lease.Renew(TimeSpan.FromMinutes(5));
            }
            Data.Change(root => { Element(root, "Session", SessionUID).SetAttributeValue("keepAlive", DateTime.Now.ToString("s")); return 0; });
        }

        public IClientSponsor ClientSponsor
        {
            get { return Track(new ClientSponsor(this)); }
        }

        public void Close()
        {
            Data.Change(root => { Element(root, "Session", SessionUID).Remove(); return 0; });
            lock (m_objects)
            {
                foreach (MarshalByRefObject obj in m_objects)
                    RemotingServices.Disconnect(obj);
                m_objects.Clear();
            }
            Console.WriteLine("Session {0} closed.", SessionUID);
        }

        public IVbDbExporter CreateDbExporter()
        {
            return Track(new DbExporter(this));
        }

        public ILicenseService GetLicenseService()
        {
            return Track(new LicenseService(Data));
        }

        public IConfigService GetConfigService()
        {
            return Track(new ConfigService(Data));
        }

        public IJobManagementService GetJobManagementService()
        {
            return Track(new JobManagementService(Data));
        }

        public IHierarchyBrowserService GetHierarchyBrowserService()
        {
            return Track(new HierarchyBrowserService(Data));
        }

        public IFileRestoreManagementService GetFileRestoreService()
        {
            return Track(new FileRestoreService(Data));
        }

        /// <summary>
        /// The element of the given name and id, or an error naming what is missing.
        /// </summary>
        public static XElement Element(XElement root, string name, Guid id)
        {
            XElement element = root.Elements(name).FirstOrDefault(e => (Guid)e.Attribute("id") == id);
            if (element == null)
                throw new ArgumentException(string.Format("{0} {1} does not exist.", name, id));
            return element;
        }
    }

    /// <summary>
    /// Renews the leases of every remote object of its session and notes the time on the session.
    /// </summary>
    internal class ClientSponsor : MarshalByRefObject, IClientSponsor
    {
        private readonly ServerSession m_session;

        public ClientSponsor(ServerSession session)
        {
            m_session = session;
        }

        public void KeepAlive()
        {
            m_session.KeepAlive();
        }
    }

    internal class ConfigService : MarshalByRefObject, IConfigService
    {
        private readonly ServerData m_data;

        public ConfigService(ServerData data)
        {
            m_data = data;
        }

        public int GetCatalogPort()
        {
            return m_data.CatalogPort;
        }

        public Version GetProductVersion()
        {
            return new Version(m_data.Version);
        }

        public void SetJobSessionsRetention(int jobSessionsRetentionInMonth)
        {
            m_data.Change(root => { root.SetAttributeValue("jobSessionsRetention", jobSessionsRetentionInMonth); return 0; });
        }
    }

    internal class LicenseService : MarshalByRefObject, ILicenseService
    {
        private readonly ServerData m_data;

        public LicenseService(ServerData data)
        {
            m_data = data;
        }

        public void SetLicense(string serializedLicense)
        {
            throw new InvalidOperationException("The license cannot be verified: it is not installed.");
        }

        /// <summary>
        /// Takes the hosts off the installed licence; a host the licence does not hold is an error.
        /// </summary>
        public void RevokeLicense(string[] licenseHostsUids)
        {
            m_data.Change(root =>
            {
                XElement license = InstalledLicense(root);
                foreach (string uid in licenseHostsUids)
                {
                    XElement host = license.Elements("Host").FirstOrDefault(h => string.Equals((string)h.Attribute("uid"), uid, StringComparison.OrdinalIgnoreCase));
                    if (host == null)
                        throw new ArgumentException(string.Format("Host {0} is not licensed.", uid));
                    host.Remove();
                }
                return 0;
            });
        }

        public string GetLicense()
        {
            return m_data.Read(root => (string)InstalledLicense(root).Attribute("text"));
        }

        private static XElement InstalledLicense(XElement root)
        {
            XElement license = root.Element("License");
            if (license == null)
                throw new InvalidOperationException("No license is installed.");
            return license;
        }

        public void SetEnterpriseServer(CEnterpriseServerInfo enterpriseServerInfo)
        {
            m_data.Change(root =>
            {
                root.Elements("EnterpriseServer").Remove();
                root.Add(new XElement("EnterpriseServer", new XAttribute("connected", enterpriseServerInfo.IsConnected),
                    new XAttribute("name", enterpriseServerInfo.ServerName), new XAttribute("url", enterpriseServerInfo.Url ?? "")));
                return 0;
            });
        }

        public void ResetEnterpriseServer()
        {
            m_data.Change(root => { root.Elements("EnterpriseServer").Remove(); return 0; });
        }
    }

    internal class HierarchyBrowserService : MarshalByRefObject, IHierarchyBrowserService
    {
        private readonly ServerData m_data;
        private readonly Dictionary<Guid, EHierarchyView> m_views = new Dictionary<Guid, EHierarchyView>();

        public HierarchyBrowserService(ServerData data)
        {
            m_data = data;
        }

        public Guid InitView(EHierarchyView viewType)
        {
            Guid id = Guid.NewGuid();
            lock (m_views)
                m_views.Add(id, viewType);
            return id;
        }

        public IEnumerable GetServers(Guid viewId)
        {
            string parent = ParentAttribute(viewId);
            return m_data.Read(root => root.Elements("Entity").Where(e => IsServer(e)).Select(e => ToEntity(root, e, parent)).ToArray());
        }

        public IEnumerable GetChildren(Guid viewId, object rootObject)
        {
            string parent = ParentAttribute(viewId);
            var entity = rootObject as Cyleno.Backup.Interaction.Reporting.CHierarchyEntity;
            if (entity == null)
                throw new ArgumentException("The root object is not an entity.");
            string reference = entity.Reference;
            return m_data.Read(root => root.Elements("Entity").Where(e => (string)e.Attribute(parent) == reference)
                .Select(e => ToEntity(root, e, parent)).ToArray());
        }

        public IEnumerable Filter(Guid viewId, ArrayList types, string name)
        {
            string parent = ParentAttribute(viewId);
            var wanted = new HashSet<HierarchyEntityTypes>(types.Cast<HierarchyEntityTypes>());
            return m_data.Read(root => root.Elements("Entity")
                .Where(e => (IsServer(e) || e.Attribute(parent) != null) && wanted.Contains(TypeOf(e))
                    && (string.IsNullOrEmpty(name) || ((string)e.Attribute("name")).IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0))
                .Select(e => ToEntity(root, e, parent)).ToArray());
        }

        private string ParentAttribute(Guid viewId)
        {
            EHierarchyView view;
            lock (m_views)
            {
                if (!m_views.TryGetValue(viewId, out view))
                    throw new ArgumentException(string.Format("View {0} is not initialized.", viewId));
            }
            return view == EHierarchyView.VmsAndTemplates ? "folder" : "parent";
        }

        private static HierarchyEntityTypes TypeOf(XElement entity)
        {
            return (HierarchyEntityTypes)Enum.Parse(typeof(HierarchyEntityTypes), (string)entity.Attribute("type"));
        }

        private static bool IsServer(XElement entity)
        {
            HierarchyEntityTypes type = TypeOf(entity);
            return type == HierarchyEntityTypes.Server || type == HierarchyEntityTypes.HvServer;
        }

        private static Cyleno.Backup.Interaction.Reporting.CHierarchyEntity ToEntity(XElement root, XElement entity, string parent)
        {
            string reference = (string)entity.Attribute("reference");
            bool hasChilds = root.Elements("Entity").Any(e => (string)e.Attribute(parent) == reference);
            return new Cyleno.Backup.Interaction.Reporting.CHierarchyEntity((string)entity.Attribute("name"), reference, TypeOf(entity),
                hasChilds, (string)entity.Attribute(parent), (string)entity.Attribute("host"));
        }
    }

    /// <summary>
    /// The configuration database's changes since a USN, for the collector.
    /// </summary>
    internal class DbExporter : MarshalByRefObject, IVbDbExporter
    {
        private readonly ServerSession m_session;
        private readonly List<MarshalByRefObject> m_feeders = new List<MarshalByRefObject>();

        public DbExporter(ServerSession session)
        {
            m_session = session;
            m_session.Data.Read(root => Database(root));
        }

        private static XElement Database(XElement root)
        {
            XElement db = root.Element("Database");
            if (db == null)
                throw new InvalidOperationException("The server has no configuration database.");
            return db;
        }

        public static ulong Highest(XElement root)
        {
            return Database(root).Descendants().Select(e => (ulong?)e.Attribute("usn") ?? 0).DefaultIfEmpty(0UL).Max();
        }

        /// <summary>
        /// Writes a row of a table with the next USN, for the changes that the server's own services make.
        /// </summary>
        public static void WriteRow(XElement root, string table, Guid id, params XAttribute[] values)
        {
            XElement db = root.Element("Database");
            if (db == null)
                return;
            ulong usn = Highest(root) + 1;
            XElement tableElement = db.Elements("Table").FirstOrDefault(t => (string)t.Attribute("name") == table);
            if (tableElement == null)
                db.Add(tableElement = new XElement("Table", new XAttribute("name", table)));
            XElement row = tableElement.Elements("Row").FirstOrDefault(r => (Guid)r.Attribute("id") == id);
            if (row == null)
                tableElement.Add(row = new XElement("Row", new XAttribute("id", id)));
            row.SetAttributeValue("usn", usn);
            foreach (XAttribute value in values)
                row.SetAttributeValue(value.Name, value.Value);
        }

        public ulong HighestUsn
        {
            get { return m_session.Data.Read(root => Highest(root)); }
        }

        public Guid DbInstanceUid
        {
            get { return m_session.Data.Read(root => (Guid)Database(root).Attribute("uid")); }
        }

        public TimeSpan UtcOffset
        {
            get { return m_session.Data.Read(root => TimeSpan.Parse((string)Database(root).Attribute("utcOffset") ?? "00:00:00")); }
        }

        public IClientSponsor ClientSponsor
        {
            get { return m_session.Track(new ClientSponsor(m_session)); }
        }

        public IVbDbTableExporter GetTableDataFeeder(string tableName, string[] fields, string[] computeFields, ulong startUsn, ulong endUsn)
        {
            m_session.Data.Read(root =>
            {
                if (!Database(root).Elements("Table").Any(t => (string)t.Attribute("name") == tableName))
                    throw new ArgumentException(string.Format("Table [{0}] does not exist.", tableName));
                return 0;
            });
            var feeder = new TableFeeder(m_session.Data, tableName, fields.Concat(computeFields ?? new string[0]).ToArray(), startUsn, endUsn);
            lock (m_feeders)
                m_feeders.Add(feeder);
            return m_session.Track(feeder);
        }

        public void Close()
        {
            lock (m_feeders)
            {
                foreach (MarshalByRefObject feeder in m_feeders)
                    RemotingServices.Disconnect(feeder);
            }
            RemotingServices.Disconnect(this);
        }
    }

    /// <summary>
    /// One table's rows with a USN after startUsn up to endUsn. Columns are the row's attributes of the field names.
    /// </summary>
    internal class TableFeeder : MarshalByRefObject, IVbDbTableExporter
    {
        private readonly ServerData m_data;
        private readonly string m_table;
        private readonly string[] m_fields;
        private readonly ulong m_startUsn, m_endUsn;

        public TableFeeder(ServerData data, string table, string[] fields, ulong startUsn, ulong endUsn)
        {
            m_data = data;
            m_table = table;
            m_fields = fields;
            m_startUsn = startUsn;
            m_endUsn = endUsn;
        }

        private IEnumerable<XElement> Table(XElement root, string name)
        {
            return root.Element("Database").Elements("Table").Where(t => (string)t.Attribute("name") == m_table).Elements(name);
        }

        private bool InRange(XElement element)
        {
            ulong usn = (ulong)element.Attribute("usn");
            return usn > m_startUsn && usn <= m_endUsn;
        }

        private DataTable ToTable(IEnumerable<XElement> rows, string[] columns)
        {
            var table = new DataTable(m_table);
            foreach (string column in columns)
                table.Columns.Add(column, typeof(string));
            foreach (XElement row in rows)
                table.Rows.Add(columns.Select(c => (object)(string)row.Attribute(c) ?? DBNull.Value).ToArray());
            return table;
        }

        public DataTable GetUpdatedOrChangedData()
        {
            return m_data.Read(root => ToTable(Table(root, "Row").Where(InRange), m_fields));
        }

        public Guid[] GetDeletedObjects()
        {
            return m_data.Read(root => Table(root, "Deleted").Where(InRange).Select(d => (Guid)d.Attribute("id")).ToArray());
        }

        /// <summary>
        /// The given columns of every row of the table; with collectWithoutUpdatedRows the rows changed in the
        /// feeder's range (which GetUpdatedOrChangedData hands out) are left out.
        /// </summary>
        public DataTable GetForceCollectData(string[] needCollectColumns, bool collectWithoutUpdatedRows)
        {
            return m_data.Read(root => ToTable(Table(root, "Row").Where(r => !collectWithoutUpdatedRows || !InRange(r)), needCollectColumns));
        }

        public void Dispose()
        {
            RemotingServices.Disconnect(this);
        }
    }
}
