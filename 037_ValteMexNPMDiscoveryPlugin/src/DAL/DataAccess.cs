using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ValteMex.Logging;
using ValteMex.NPM.BusinessLayer.DAL;
using ValteMex.NPM.Common.Models.Discovery;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Common.DALs;
using ValteMex.Orion.Core.Models.Discovery;

namespace ValteMex.NPM.BusinessLayer
{
    using ValteMex.Orion.Core.Common.Models;

    public static class NodeDAL
    {
        /// <summary>The monitored node; null when there is none of that id.</summary>
        public static Node GetNode(int nodeID)
        {
            var table = SqlHelper.ExecuteDataTable("SELECT NodeID, EngineID, IPAddress FROM Nodes WHERE NodeID = @NodeID", new SqlParameter("@NodeID", nodeID));
            return table.Rows.Cast<DataRow>().Select(r => new Node { ID = (int)r["NodeID"], EngineID = (int)r["EngineID"], IPAddress = (string)r["IPAddress"] }).FirstOrDefault();
        }
    }
}

namespace ValteMex.NPM.BusinessLayer.DAL
{
    using ValteMex.NPM.DiscoveryPlugin.DAL;

    /// <summary>Writes the interfaces and technology pollings that an import adds.</summary>
    public interface IImportDAL
    {
        void AddInterface(DiscoveredInterface discoveredInterface, IInterfaceDAL interfaceDAL, IPollersDAL pollersDAL, int pollInterval, short statCollection,
            int rediscoveryInterval, string nodeName, string caption);

        Dictionary<int, List<string>> InterfacePollersForNode(int nodeID);

        void SetStatisticsToUnknown(Interface monitoredInterface);

        void UpdateTechnologyPolling(int? nodeID, IFiberChannelDAL fiberChannelDAL, int engineID);

        Dictionary<string, int> GetAlreadyManagedNPMElements(List<DiscoveryResultBase> results);
    }

    /// <summary>The monitored interfaces of the module.</summary>
    public interface IInterfaceDAL
    {
        Interfaces GetNodeInterfaces(int nodeID);
        void UpdateInterface(Interface monitoredInterface);
        void DeleteInterface(Interface monitoredInterface);
        int GetInterfaceCount();
        void RecomputeNodeChildStatus(int nodeID);
    }

    /// <summary>The fibre-channel tables of the module, written through its SQL helper.</summary>
    public interface IFiberChannelDAL
    {
        ISqlHelper SqlHelper { get; set; }

        /// <summary>Removes the fibre-channel data of nodes that have no fibre-channel poller any more; the count removed.</summary>
        int DeleteUnpolledUnits(IEnumerable<int> polledNodeIDs);
    }
}

namespace ValteMex.NPM.DiscoveryPlugin.DAL
{
    using ValteMex.NPM.BusinessLayer.DAL;

    /// <summary>Runs the module's SQL.</summary>
    public interface ISqlHelper
    {
        int ExecuteNonQuery(string query, params SqlParameter[] parameters);
    }

    /// <summary>The SQL helper that discovery hands the fibre-channel DAL: the product's database through SqlHelper.</summary>
    public class SqlHelperStub : ISqlHelper
    {
        public int ExecuteNonQuery(string query, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteNonQuery(query, parameters);
        }
    }

    public class FiberChannelDAL : IFiberChannelDAL
    {
        public ISqlHelper SqlHelper { get; set; }

        public int DeleteUnpolledUnits(IEnumerable<int> polledNodeIDs)
        {
            var ids = polledNodeIDs.ToList();
            return SqlHelper.ExecuteNonQuery("DELETE FROM FibreChannelUnits WHERE NOT (NodeID = ANY(@NodeIDs))", new SqlParameter("@NodeIDs", ids.ToArray()));
        }
    }

    /// <summary>Interfaces a discovery found, kept per profile in DiscoveredInterfaces until they are imported.</summary>
    public class DiscoveredInterfacesDAL
    {
        public void InsertDiscoveredInterfaces(List<DiscoveredInterface> interfaces, int profileID)
        {
            foreach (var i in interfaces)
                SqlHelper.ExecuteNonQuery("INSERT INTO DiscoveredInterfaces (ProfileID, DiscoveredNodeID, DiscoveredInterfaceID, InterfaceIndex, InterfaceName, IfName, " +
                    "InterfaceAlias, InterfaceType, InterfaceSubType, PhysicalAddress, AdminStatus, OperStatus, Pollers, IsSelected) VALUES (@ProfileID, @NodeID, @ID, " +
                    "@Index, @Name, @IfName, @Alias, @Type, @SubType, @Mac, @Admin, @Oper, @Pollers, @IsSelected)",
                    new SqlParameter("@ProfileID", profileID), new SqlParameter("@NodeID", i.DiscoveredNodeID), new SqlParameter("@ID", i.DiscoveredInterfaceID),
                    new SqlParameter("@Index", i.InterfaceIndex), new SqlParameter("@Name", (object)i.InterfaceName ?? DBNull.Value),
                    new SqlParameter("@IfName", (object)i.IfName ?? DBNull.Value), new SqlParameter("@Alias", (object)i.InterfaceAlias ?? DBNull.Value),
                    new SqlParameter("@Type", i.InterfaceType), new SqlParameter("@SubType", i.InterfaceSubType), new SqlParameter("@Mac", (object)i.PhysicalAddress ?? DBNull.Value),
                    new SqlParameter("@Admin", i.AdminStatus), new SqlParameter("@Oper", i.OperStatus), new SqlParameter("@Pollers", string.Join(",", i.Pollers ?? new List<string>())),
                    new SqlParameter("@IsSelected", i.IsSelected));
        }

        public void DeleteDiscoveredInterfaces(int profileID)
        {
            SqlHelper.ExecuteNonQuery("DELETE FROM DiscoveredInterfaces WHERE ProfileID = @ProfileID", new SqlParameter("@ProfileID", profileID));
        }

        public List<DiscoveredInterface> GetDiscoveredInterfacesByProfile(int profileID)
        {
            var table = SqlHelper.ExecuteDataTable("SELECT DI.*, T.Name AS TypeName, T.Description AS TypeDescription FROM DiscoveredInterfaces DI " +
                "LEFT JOIN InterfaceTypes T ON T.IfType = DI.InterfaceType WHERE DI.ProfileID = @ProfileID ORDER BY DI.DiscoveredInterfaceID", new SqlParameter("@ProfileID", profileID));
            return table.Rows.Cast<DataRow>().Select(r => new DiscoveredInterface
            {
                DiscoveredNodeID = (int)r["DiscoveredNodeID"], DiscoveredInterfaceID = (int)r["DiscoveredInterfaceID"], InterfaceIndex = (int)r["InterfaceIndex"],
                InterfaceName = r["InterfaceName"] as string, IfName = r["IfName"] as string, InterfaceAlias = r["InterfaceAlias"] as string,
                InterfaceType = (int)r["InterfaceType"], InterfaceSubType = (int)r["InterfaceSubType"], PhysicalAddress = r["PhysicalAddress"] as string,
                AdminStatus = (int)r["AdminStatus"], OperStatus = (int)r["OperStatus"], IsSelected = (bool)r["IsSelected"],
                InterfaceTypeName = r["TypeName"] as string, InterfaceTypeDescription = r["TypeDescription"] as string,
                Pollers = ((r["Pollers"] as string) ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList()
            }).ToList();
        }
    }

    public class InterfaceDAL : IInterfaceDAL
    {
        private static readonly Log log = new Log();

        public Interfaces GetNodeInterfaces(int nodeID)
        {
            var table = SqlHelper.ExecuteDataTable("SELECT * FROM Interfaces WHERE NodeID = @NodeID ORDER BY InterfaceIndex", new SqlParameter("@NodeID", nodeID));
            var result = new Interfaces();
            result.AddRange(table.Rows.Cast<DataRow>().Select(r => new Interface
            {
                InterfaceID = (int)r["InterfaceID"], NodeID = (int)r["NodeID"], InterfaceIndex = (int)r["InterfaceIndex"], InterfaceSubType = (int)r["InterfaceSubType"],
                InterfaceName = r["InterfaceName"] as string, IfName = r["IfName"] as string, InterfaceAlias = r["InterfaceAlias"] as string,
                InterfaceType = (int)r["InterfaceType"], InterfaceTypeName = r["InterfaceTypeName"] as string, InterfaceTypeDescription = r["InterfaceTypeDescription"] as string,
                InterfaceIcon = r["InterfaceIcon"] as string, ObjectSubType = r["ObjectSubType"] as string, PhysicalAddress = r["PhysicalAddress"] as string,
                PollInterval = (int)r["PollInterval"], StatCollection = (short)r["StatCollection"], RediscoveryInterval = (int)r["RediscoveryInterval"],
                CollectAvailability = (bool)r["CollectAvailability"]
            }));
            return result;
        }

        public void UpdateInterface(Interface i)
        {
            SqlHelper.ExecuteNonQuery("UPDATE Interfaces SET InterfaceSubType = @SubType, InterfaceName = @Name, IfName = @IfName, InterfaceAlias = @Alias, " +
                "InterfaceType = @Type, InterfaceTypeName = @TypeName, InterfaceTypeDescription = @TypeDescription, InterfaceIcon = @Icon, ObjectSubType = @ObjectSubType, " +
                "PhysicalAddress = @Mac, PollInterval = @PollInterval, StatCollection = @StatCollection, RediscoveryInterval = @Rediscovery, " +
                "CollectAvailability = @CollectAvailability WHERE InterfaceID = @ID",
                new SqlParameter("@SubType", i.InterfaceSubType), new SqlParameter("@Name", (object)i.InterfaceName ?? DBNull.Value),
                new SqlParameter("@IfName", (object)i.IfName ?? DBNull.Value), new SqlParameter("@Alias", (object)i.InterfaceAlias ?? DBNull.Value),
                new SqlParameter("@Type", i.InterfaceType), new SqlParameter("@TypeName", (object)i.InterfaceTypeName ?? DBNull.Value),
                new SqlParameter("@TypeDescription", (object)i.InterfaceTypeDescription ?? DBNull.Value), new SqlParameter("@Icon", (object)i.InterfaceIcon ?? DBNull.Value),
                new SqlParameter("@ObjectSubType", (object)i.ObjectSubType ?? DBNull.Value), new SqlParameter("@Mac", (object)i.PhysicalAddress ?? DBNull.Value),
                new SqlParameter("@PollInterval", i.PollInterval), new SqlParameter("@StatCollection", i.StatCollection), new SqlParameter("@Rediscovery", i.RediscoveryInterval),
                new SqlParameter("@CollectAvailability", i.CollectAvailability), new SqlParameter("@ID", i.InterfaceID));
        }

        public void DeleteInterface(Interface i)
        {
            SqlHelper.ExecuteNonQuery("DELETE FROM Interfaces WHERE InterfaceID = @ID", new SqlParameter("@ID", i.InterfaceID));
            new PollersDAL().Delete(DiscoveredInterface.netObjectType, i.InterfaceID);
        }

        public int GetInterfaceCount()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Interfaces"));
        }

        public void RecomputeNodeChildStatus(int nodeID)
        {
            log.DebugFormat("Node {0} has {1} monitored interface(s)", nodeID, GetNodeInterfaces(nodeID).Count);
        }
    }

    public class ImportDAL : IImportDAL
    {
        private static readonly Log log = new Log();

        /// <summary>Adds the interface to the node (DiscoveredNodeID holds the monitored node's id) with its pollers.</summary>
        public void AddInterface(DiscoveredInterface i, IInterfaceDAL interfaceDAL, IPollersDAL pollersDAL, int pollInterval, short statCollection, int rediscoveryInterval,
            string nodeName, string caption)
        {
            int id = Convert.ToInt32(SqlHelper.ExecuteScalar("INSERT INTO Interfaces (NodeID, InterfaceIndex, InterfaceSubType, InterfaceName, IfName, InterfaceAlias, Caption, " +
                "InterfaceType, InterfaceTypeName, InterfaceTypeDescription, InterfaceIcon, ObjectSubType, PhysicalAddress, AdminStatus, OperStatus, PollInterval, StatCollection, " +
                "RediscoveryInterval, CollectAvailability) VALUES (@NodeID, @Index, @SubType, @Name, @IfName, @Alias, @Caption, @Type, @TypeName, @TypeDescription, @Icon, 'SNMP', " +
                "@Mac, @Admin, @Oper, @PollInterval, @StatCollection, @Rediscovery, @CollectAvailability) RETURNING InterfaceID",
                new SqlParameter("@NodeID", i.DiscoveredNodeID), new SqlParameter("@Index", i.InterfaceIndex), new SqlParameter("@SubType", i.InterfaceSubType),
                new SqlParameter("@Name", (object)i.InterfaceName ?? DBNull.Value), new SqlParameter("@IfName", (object)i.IfName ?? DBNull.Value),
                new SqlParameter("@Alias", (object)i.InterfaceAlias ?? DBNull.Value),
                new SqlParameter("@Caption", caption ?? (string.IsNullOrEmpty(nodeName) ? i.DisplayName : nodeName + " - " + i.DisplayName)),
                new SqlParameter("@Type", i.InterfaceType), new SqlParameter("@TypeName", (object)i.InterfaceTypeName ?? DBNull.Value),
                new SqlParameter("@TypeDescription", (object)i.InterfaceTypeDescription ?? DBNull.Value), new SqlParameter("@Icon", i.InterfaceType + ".gif"),
                new SqlParameter("@Mac", (object)i.PhysicalAddress ?? DBNull.Value), new SqlParameter("@Admin", i.AdminStatus), new SqlParameter("@Oper", i.OperStatus),
                new SqlParameter("@PollInterval", pollInterval), new SqlParameter("@StatCollection", statCollection), new SqlParameter("@Rediscovery", rediscoveryInterval),
                new SqlParameter("@CollectAvailability", i.CollectAvailability)));
            if (i.Pollers.Count > 0)
                pollersDAL.Insert(DiscoveredInterface.netObjectType, id, i.Pollers.ToArray());
            log.InfoFormat("Interface {0} added to node {1} as {2}", i.DisplayName, i.DiscoveredNodeID, id);
        }

        /// <summary>The poller types of each monitored interface of the node, sorted, by interface id.</summary>
        public Dictionary<int, List<string>> InterfacePollersForNode(int nodeID)
        {
            var pollers = new PollersDAL();
            return new InterfaceDAL().GetNodeInterfaces(nodeID).ToDictionary(i => i.InterfaceID,
                i => pollers.GetNetObjectPollers(DiscoveredInterface.netObjectType, i.InterfaceID, null).Select(p => p.PollerType).OrderBy(p => p).ToList());
        }

        public void SetStatisticsToUnknown(Interface i)
        {
            SqlHelper.ExecuteNonQuery("UPDATE Interfaces SET InBps = NULL, OutBps = NULL, InPps = NULL, OutPps = NULL WHERE InterfaceID = @ID", new SqlParameter("@ID", i.InterfaceID));
        }

        /// <summary>
        /// Keeps the fibre-channel data only of the engine's nodes (or the one node) that still have a fibre-channel poller.
        /// </summary>
        public void UpdateTechnologyPolling(int? nodeID, IFiberChannelDAL fiberChannelDAL, int engineID)
        {
            var nodes = nodeID.HasValue ? new[] { nodeID.Value }
                : SqlHelper.ExecuteDataTable("SELECT NodeID FROM Nodes WHERE EngineID = @EngineID", new SqlParameter("@EngineID", engineID)).Rows.Cast<DataRow>().Select(r => (int)r["NodeID"]).ToArray();
            var pollers = new PollersDAL();
            var polled = nodes.Where(n => pollers.GetNetObjectPollers("N", n, new[] { "N.FibreChannel.%" }).Any()).ToList();
            log.DebugFormat("Technology polling of engine {0}: {1} of {2} node(s) with fibre-channel pollers", engineID, polled.Count, nodes.Length);
            fiberChannelDAL.DeleteUnpolledUnits(polled);
        }

        /// <summary>How many interfaces of the results' nodes are monitored already, under "Interfaces".</summary>
        public Dictionary<string, int> GetAlreadyManagedNPMElements(List<DiscoveryResultBase> results)
        {
            int count = 0;
            foreach (var npm in results.Select(r => r.GetPluginResultOfType<NPMDiscoveryPluginResult>()).Where(r => r != null))
            {
                count += npm.DiscoveredInterfaces.Count(i => Convert.ToInt32(SqlHelper.ExecuteScalar(
                    "SELECT COUNT(*) FROM Interfaces I JOIN DiscoveredNetObjectStatuses S ON S.ManagedNetObjectID = I.NodeID AND S.DiscoveredObjectType = 'N' " +
                    "WHERE S.ProfileID = @ProfileID AND S.DiscoveredObjectID = @NodeID AND I.InterfaceIndex = @Index",
                    new SqlParameter("@ProfileID", npm.ProfileId ?? 0), new SqlParameter("@NodeID", i.DiscoveredNodeID), new SqlParameter("@Index", i.InterfaceIndex))) > 0);
            }
            return new Dictionary<string, int> { { "Interfaces", count } };
        }
    }

    /// <summary>Imports selected discovered interfaces into monitoring.</summary>
    public interface IResultImporter
    {
        void Import(List<DiscoveredInterface> interfaces, Dictionary<int, string> nodeNames, Action<string, double> resultLog);
    }

    /// <summary>
    /// Adds the interfaces (DiscoveredNodeID holding the monitored node) with the default intervals, as many as the
    /// licences allow; an interface the node monitors already is left as it is.
    /// </summary>
    public class ResultImporter : IResultImporter
    {
        public void Import(List<DiscoveredInterface> interfaces, Dictionary<int, string> nodeNames, Action<string, double> resultLog)
        {
            var interfaceDAL = new InterfaceDAL();
            var importDAL = new ImportDAL();
            var pollersDAL = new PollersDAL();
            int remaining = new FeatureManager().GetMaxElementCount("Interfaces") - interfaceDAL.GetInterfaceCount();
            var pollInterval = SettingsDAL.GetCurrentInt("SWNetPerfMon-Settings-Default Interface Poll Interval", 120);
            var statInterval = SettingsDAL.GetCurrentInt("SWNetPerfMon-Settings-Default Interface Stat Poll Interval", 9);
            var discoveryInterval = SettingsDAL.GetCurrentInt("SWNetPerfMon-Settings-Default Rediscovery Interval", 30);
            for (int n = 0; n < interfaces.Count; n++)
            {
                var i = interfaces[n];
                string nodeName;
                nodeNames.TryGetValue(i.DiscoveredNodeID, out nodeName);
                string message;
                if (interfaceDAL.GetNodeInterfaces(i.DiscoveredNodeID).Any(o => o.InterfaceIndex == i.InterfaceIndex && o.InterfaceSubType == i.InterfaceSubType))
                    message = "monitored already";
                else if (remaining-- > 0)
                {
                    importDAL.AddInterface(i, interfaceDAL, pollersDAL, pollInterval, Convert.ToInt16(statInterval), discoveryInterval, nodeName, null);
                    message = "added";
                }
                else
                    message = "not added: " + Strings.Resources.NPMLIBCODE_ZB0_11;
                resultLog(string.Format("Interface {0} of {1}: {2}", i.DisplayName, nodeName, message), 100.0 * (n + 1) / interfaces.Count);
            }
        }
    }
}
