using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ValteMex.NPM.Common.Models.Discovery;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.Models.OldDiscoveryModels;
using ValteMex.Orion.Core.Common;

namespace ValteMex.NPM.DiscoveryPlugin
{
    /// <summary>The network module's part of a discovery result: the technology pollers of the nodes and their interfaces.</summary>
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    [Serializable]
    public class NPMDiscoveryPluginResult : DiscoveryPluginResultBase
    {
        /// <summary>Prefixes of the node technology pollers the module monitors, with what each polls.</summary>
        public static readonly Dictionary<string, string> SupportedPollers = new Dictionary<string, string>
        {
            { "N.EnergyWise.", "Energy management" },
            { "N.FibreChannel.", "Fibre channel" },
            { "N.UCS.", "Blade chassis" },
            { "N.Remap.", "Interface renumbering" },
            { "N.WirelessAP.", "Wireless access point" },
            { "N.WirelessController.", "Wireless controller" }
        };

        public NPMDiscoveryPluginResult()
        {
            DiscoveredInterfaces = new List<DiscoveredInterface>();
            DiscoveredPollers = new List<DiscoveredPoller>();
        }

        [DataMember] public List<DiscoveredInterface> DiscoveredInterfaces { get; set; }
        [DataMember] public List<DiscoveredPoller> DiscoveredPollers { get; set; }
    }

    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    [Serializable]
    public class NPMDiscoveryPluginConfiguration : DiscoveryPluginConfigurationBase
    {
    }

    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    [Serializable]
    public class NPMDiscoveryPluginJobDescription : DiscoveryPluginJobDescriptionBase
    {
    }

    /// <summary>Leaves out of a result the interfaces that are on the ignore list of its profile.</summary>
    public class IgnoreListFilterHelper
    {
        public NPMDiscoveryPluginResult Filter(NPMDiscoveryPluginResult result)
        {
            var table = SqlHelper.ExecuteDataTable("SELECT DiscoveredNodeID, InterfaceIndex FROM DiscoveredInterfaces WHERE ProfileID = @ProfileID AND IgnoredInterfaceID IS NOT NULL",
                new System.Data.SqlClient.SqlParameter("@ProfileID", result.ProfileId.Value));
            var ignored = new HashSet<Tuple<int, int>>(table.Rows.Cast<System.Data.DataRow>().Select(r => Tuple.Create((int)r["DiscoveredNodeID"], (int)r["InterfaceIndex"])));
            return new NPMDiscoveryPluginResult
            {
                ProfileId = result.ProfileId,
                PluginTypeName = result.PluginTypeName,
                DiscoveredPollers = result.DiscoveredPollers,
                DiscoveredInterfaces = result.DiscoveredInterfaces.Where(i => !ignored.Contains(Tuple.Create(i.DiscoveredNodeID, i.InterfaceIndex))).ToList()
            };
        }
    }

    /// <summary>Makes the module's result from a scheduled discovery's nodes and their interfaces.</summary>
    public class ScheduledDiscoveryResultConverter
    {
        public NPMDiscoveryPluginResult Convert(DiscoveryResult oldResult)
        {
            var result = new NPMDiscoveryPluginResult { ProfileId = oldResult.ProfileID };
            int id = 0;
            foreach (var node in oldResult.DiscoveryNodes)
                foreach (var i in node.Interfaces)
                    result.DiscoveredInterfaces.Add(new DiscoveredInterface
                    {
                        DiscoveredInterfaceID = ++id, DiscoveredNodeID = node.NodeID, InterfaceIndex = i.IfID, InterfaceType = i.InterfaceType,
                        InterfaceTypeDescription = i.InterfaceTypeDescription, InterfaceName = i.Description, IfName = i.IfxName, InterfaceAlias = i.IfxAlias,
                        PhysicalAddress = i.PhysicalAddress, OperStatus = i.OperatingStatus, AdminStatus = i.InterfaceStatus, IsSelected = true
                    });
            return result;
        }
    }
}

namespace ValteMex.NPM.DiscoveryPlugin.Features
{
    /// <summary>The technology poller types an inventory found on a node.</summary>
    public class DiscoveredNodePollers
    {
        public DiscoveredNodePollers(IEnumerable<string> pollerTypes)
        {
            PollerTypes = pollerTypes.ToList();
        }

        public List<string> PollerTypes { get; private set; }
    }

    /// <summary>The interfaces an inventory found on a node.</summary>
    public class DiscoveredSnmpInterfaces
    {
        public DiscoveredSnmpInterfaces(List<DiscoveredInterface> interfaces)
        {
            Interfaces = interfaces;
        }

        public List<DiscoveredInterface> Interfaces { get; private set; }
    }
}

namespace ValteMex.NPM.Common.Models.Discovery
{
    using ValteMex.Orion.Core.Common.Models;
    using ValteMex.Orion.Core.Models.DiscoveredObjects;

    /// <summary>A technology poller found on a discovered object.</summary>
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    [Serializable]
    public class DiscoveredPoller
    {
        [DataMember] public int NetObjectID { get; set; }
        [DataMember] public string NetObjectType { get; set; }
        [DataMember] public string PollerType { get; set; }
        [DataMember] public int? ProfileID { get; set; }
    }

    /// <summary>A node technology poller in the selection tree.</summary>
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    [Serializable]
    public class DiscoveredTechnologyPoller : DiscoveredObjectBase
    {
        [DataMember] public int NetObjectID { get; set; }
        [DataMember] public string NetObjectType { get; set; }
        [DataMember] public string PollerType { get; set; }

        public PollerAssignment ToPollerAssignment
        {
            get { return new PollerAssignment(NetObjectType, NetObjectID, PollerType); }
        }
    }

    /// <summary>A child of an interface in the tree that stands for a group of its pollers (by type prefix).</summary>
    public interface IDiscoveredPollerIdentifier
    {
        string Identifier { get; }
    }

    /// <summary>The availability (status) polling of an interface, in the tree.</summary>
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    [Serializable]
    public class DiscoveredAvailabilityPoller : DiscoveredObjectBase
    {
    }

    /// <summary>A monitored interface (a row of Interfaces).</summary>
    public class Interface
    {
        public int InterfaceID { get; set; }
        public int NodeID { get; set; }
        public int InterfaceIndex { get; set; }
        public int InterfaceSubType { get; set; }
        public string InterfaceName { get; set; }
        public string IfName { get; set; }
        public string InterfaceAlias { get; set; }
        public int InterfaceType { get; set; }
        public string InterfaceTypeName { get; set; }
        public string InterfaceTypeDescription { get; set; }
        public string InterfaceIcon { get; set; }
        public string ObjectSubType { get; set; }
        public string PhysicalAddress { get; set; }
        public int PollInterval { get; set; }
        public short StatCollection { get; set; }
        public int RediscoveryInterval { get; set; }
        public bool CollectAvailability { get; set; }
    }

    public class Interfaces : List<Interface>
    {
    }
}

namespace ValteMex.NPM.Strings
{
    using System.Runtime.CompilerServices;

    /// <summary>The network module's user texts. The table itself is not part of this code base: each text is its key.</summary>
    public static class Resources
    {
        private static string Text([CallerMemberName] string key = null)
        {
            return key;
        }

        public static string NPMLIBCODE_VB0_17 { get { return Text(); } }
        public static string NPMLIBCODE_TM0_19 { get { return Text(); } }
        public static string NPMLIBCODE_TM0_20 { get { return Text(); } }
        public static string NPMLIBCODE_TM0_21 { get { return Text(); } }
        public static string NPMLIBCODE_ZB0_11 { get { return Text(); } }
        public static string NPMLIBCODE_ZB0_12 { get { return Text(); } }
    }
}
