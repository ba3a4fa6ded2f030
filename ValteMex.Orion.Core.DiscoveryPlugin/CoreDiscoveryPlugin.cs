using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.DiscoveryPlugin.Features;
using ValteMex.Orion.Core.Models.DiscoveredObjects;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.DiscoveryPlugin;
using ValteMex.Orion.Discovery.Contract.Inventory;
using ValteMex.Orion.Discovery.Contract.PostProcessing;
using ValteMex.Orion.Discovery.Contract.Protocols;
using ValteMex.Orion.Discovery.Framework.Probing;
using ValteMex.Orion.Discovery.Framework.Snmp;
using ValteMex.Orion.Discovery.Framework.WMI;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.DiscoveryPlugin
{
    /// <summary>The core module's part of a discovery result: the nodes that answered.</summary>
    [DataContract]
    [Serializable]
    public class CoreDiscoveryPluginResult : DiscoveryPluginResultBase
    {
        public CoreDiscoveryPluginResult()
        {
            DiscoveredNodes = new List<DiscoveredNode>();
        }

        [DataMember] public List<DiscoveredNode> DiscoveredNodes { get; set; }
    }

    /// <summary>The core module's settings of a profile: the WMI credentials the discovery tries.</summary>
    [DataContract]
    [Serializable]
    public class CoreDiscoveryPluginConfiguration : DiscoveryPluginConfigurationBase
    {
        public CoreDiscoveryPluginConfiguration()
        {
            Credentials = new List<UsernamePasswordCredential>();
        }

        [DataMember] public List<UsernamePasswordCredential> Credentials { get; set; }
    }

    /// <summary>
    /// The core module's discovery plug-in: ICMP, SNMP and WMI probes find the nodes, an SNMP step reads their system
    /// group; its result (the nodes) is stored in DiscoveredNodes and imported into Nodes.
    /// </summary>
    public class CoreDiscoveryPlugin : IDiscoveryPlugin, IResultManagement
    {
        private static readonly Log log = new Log();

        public IList<Activity> GetDetectionDefinitions()
        {
            return new List<Activity> { new IcmpProbe(), new SnmpProbe(), new WmiProbe() };
        }

        public IList<InventoryStep> GetInventoryDefinitions()
        {
            return new List<InventoryStep> { new SnmpNodeDetailsInventoryStep() };
        }

        public IList<PostProcessingTask> GetPostProcessingTaskDefinition()
        {
            return new List<PostProcessingTask>();
        }

        public DiscoveryPluginJobDescriptionBase GetJobDescription(DiscoveryConfigurationBase discoveryConfiguration)
        {
            return null;
        }

        public List<Type> GetKnownTypes()
        {
            return new List<Type> { typeof(CoreDiscoveryPluginResult), typeof(CoreDiscoveryPluginConfiguration) };
        }

        /// <summary>One node for each endpoint of the run, numbered from 1; an SNMP node is the one its details name.</summary>
        public DiscoveryPluginResultBase GetProfileResultFromDiscoveryRun(DiscoveryRun discoveryRun, DiscoveryJobContext jobContext)
        {
            var result = new CoreDiscoveryPluginResult { ProfileId = jobContext.ProfileId };
            int nodeID = 0;
            foreach (var endpoint in discoveryRun.Endpoints)
            {
                var details = endpoint.GetFirstFeatureOfType<DiscoveredSnmpNodeDetails>();
                var node = details != null && details.Node != null ? details.Node : new DiscoveredNode();
                node.NodeID = ++nodeID;
                node.IPAddress = endpoint.IPAddress.ToString();
                node.IsSelected = true;
                result.DiscoveredNodes.Add(node);
            }
            return result;
        }

        public void StoreDiscoveryResult(DiscoveryResultBase result)
        {
            var core = result.GetPluginResultOfType<CoreDiscoveryPluginResult>();
            if (core == null || core.ProfileId == null)
                throw new ArgumentException("core part of result with its profile is missing", "result");
            DeleteResultsForProfile(core.ProfileId.Value);
            foreach (var node in core.DiscoveredNodes)
            {
                SqlHelper.ExecuteNonQuery("INSERT INTO DiscoveredNodes (ProfileID, NodeID, IPAddress, SysName, SysObjectID, SysDescription) " +
                    "VALUES (@ProfileID, @NodeID, @IPAddress, @SysName, @SysObjectID, @SysDescription)",
                    new SqlParameter("@ProfileID", core.ProfileId.Value), new SqlParameter("@NodeID", node.NodeID), new SqlParameter("@IPAddress", node.IPAddress),
                    new SqlParameter("@SysName", (object)node.SysName ?? DBNull.Value), new SqlParameter("@SysObjectID", (object)node.SysObjectID ?? DBNull.Value),
                    new SqlParameter("@SysDescription", (object)node.SysDescription ?? DBNull.Value));
            }
        }

        public DiscoveryPluginResultBase LoadResults(int profileID)
        {
            var table = SqlHelper.ExecuteDataTable("SELECT DN.NodeID, DN.IPAddress, DN.SysName, DN.SysObjectID, DN.SysDescription, S.ManagedNetObjectID " +
                "FROM DiscoveredNodes DN LEFT JOIN DiscoveredNetObjectStatuses S ON S.ProfileID = DN.ProfileID AND S.DiscoveredObjectID = DN.NodeID " +
                "AND S.DiscoveredObjectType = 'N' WHERE DN.ProfileID = @ProfileID ORDER BY DN.NodeID", new SqlParameter("@ProfileID", profileID));
            var result = new CoreDiscoveryPluginResult { ProfileId = profileID };
            foreach (DataRow row in table.Rows)
            {
                result.DiscoveredNodes.Add(new DiscoveredNode
                {
                    NodeID = (int)row["NodeID"],
                    IPAddress = (string)row["IPAddress"],
                    SysName = row["SysName"] as string,
                    SysObjectID = row["SysObjectID"] as string,
                    SysDescription = row["SysDescription"] as string,
                    OrionNodeId = row.IsNull("ManagedNetObjectID") ? (int?)null : (int)row["ManagedNetObjectID"],
                    IsSelected = true
                });
            }
            return result;
        }

        /// <summary>Adds each selected node that is not monitored yet to Nodes and records the discovered node as imported.</summary>
        public void ImportResults(DiscoveryResultBase discoveryResult, Action<string, double> resultLog)
        {
            var core = discoveryResult.GetPluginResultOfType<CoreDiscoveryPluginResult>();
            if (core == null)
                throw new ArgumentNullException("node part of result is missing");
            var nodes = core.DiscoveredNodes.Where(n => n.IsSelected).ToList();
            for (int i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];
                if (node.OrionNodeId == null)
                {
                    node.OrionNodeId = Convert.ToInt32(SqlHelper.ExecuteScalar(
                        "INSERT INTO Nodes (EngineID, Caption, IPAddress, SysObjectID, Description) VALUES (@EngineID, @Caption, @IPAddress, @SysObjectID, @Description) RETURNING NodeID",
                        new SqlParameter("@EngineID", discoveryResult.EngineId), new SqlParameter("@Caption", node.DisplayName),
                        new SqlParameter("@IPAddress", node.IPAddress), new SqlParameter("@SysObjectID", (object)node.SysObjectID ?? DBNull.Value),
                        new SqlParameter("@Description", (object)node.SysDescription ?? DBNull.Value)));
                    if (core.ProfileId != null)
                        SqlHelper.ExecuteNonQuery("INSERT INTO DiscoveredNetObjectStatuses (ProfileID, DiscoveredObjectID, DiscoveredObjectType, ManagedNetObjectID, ImportStatus) " +
                            "VALUES (@ProfileID, @NodeID, 'N', @ManagedID, 1)", new SqlParameter("@ProfileID", core.ProfileId.Value),
                            new SqlParameter("@NodeID", node.NodeID), new SqlParameter("@ManagedID", node.OrionNodeId.Value));
                    log.InfoFormat("Node {0} imported as node {1}", node.DisplayName, node.OrionNodeId);
                }
                resultLog(string.Format("Node {0} ({1}) is node {2}", node.DisplayName, node.IPAddress, node.OrionNodeId), 100.0 * (i + 1) / nodes.Count);
            }
        }

        public void DeleteResultsForProfile(int profileId)
        {
            SqlHelper.ExecuteNonQuery("DELETE FROM DiscoveredNetObjectStatuses WHERE ProfileID = @ProfileID", new SqlParameter("@ProfileID", profileId));
            SqlHelper.ExecuteNonQuery("DELETE FROM DiscoveredNodes WHERE ProfileID = @ProfileID", new SqlParameter("@ProfileID", profileId));
        }
    }

    /// <summary>Reads the system group (sysName, sysObjectID, sysDescr) of an endpoint that answered SNMP.</summary>
    public class SnmpNodeDetailsInventoryStep : InventoryStep
    {
        private const string SysDescr = "1.3.6.1.2.1.1.1.0";
        private const string SysObjectID = "1.3.6.1.2.1.1.2.0";
        private const string SysName = "1.3.6.1.2.1.1.5.0";

        public override bool ShouldExecute(DiscoveredEndpoint endpoint)
        {
            return endpoint.GetFirstProtocolOfType<DiscoveredSnmpContext>() != null && endpoint.GetFirstFeatureOfType<DiscoveredSnmpNodeDetails>() == null;
        }

        protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
        {
            var context = endpoint.GetFirstProtocolOfType<DiscoveredSnmpContext>();
            var request = SnmpHelper.GetRequest(context.GlobalSettings, context.Settings, context.Credentials);
            request.QueryType = SNMPQueryType.Get;
            request.OIDs.AddRange(new[] { SysDescr, SysObjectID, SysName });
            var response = SnmpManagerAdapter.Instance.Query(request);
            if (response.ErrorNumber != 0)
            {
                endpoint.AddActivityResult(GetBasicResult(Discovery.Contract.Enums.DiscoveryOutcome.Error, response.ErrorMessage));
                return;
            }
            Func<string, string> value = oid => response.OIDs.Where(o => o.OID.TrimStart('.') == oid).Select(o => o.Value).FirstOrDefault();
            var node = new DiscoveredNode { IPAddress = endpoint.IPAddress.ToString(), SysName = value(SysName), SysObjectID = value(SysObjectID), SysDescription = value(SysDescr) };
            endpoint.AddFeature(new DiscoveredSnmpNodeDetails { Node = node });
            endpoint.AddActivityResult(GetBasicResult(Discovery.Contract.Enums.DiscoveryOutcome.Success, node.SysName));
        }
    }
}

namespace ValteMex.Orion.Core.DiscoveryPlugin.Features
{
    /// <summary>What the system group of an SNMP node told: the node as the result will hold it.</summary>
    public class DiscoveredSnmpNodeDetails
    {
        public DiscoveredNode Node { get; set; }
    }
}
