/*
 * Declares how asset tags are filled in for discovered topology nodes: for a whole list of nodes
 * with a set of credentials, or for one node with one credential. The logger, executor and WMI
 * helper are optional.
 */
using dradaria.agent.framework;
using dradaria.agent.ncentralassettag;
using ValteMex.MSP.Topology.Models.Models;
using System.Collections.Generic;

namespace dradaria.agent.TopologyCommon.AssetTag.Contracts
{
    public interface ITopologyAssetTag
    {
        void PopulateNodeAssetTag(List<DiscoveredNode> discoveredNodes, List<Credential> credentials, IAgentLog logger = null, ITopologyAssetTagExecutor topologyAssetTagExecutor = null, IWmiHelperRemote mWmiHelperRemote = null);
        void GetNodeAssetTag(DiscoveredNode discoveredNode, Credential credential, string taskName = null, IAgentLog logger = null, IWmiHelperRemote wmiHelperRemote = null);
        bool ExecutionCompleted { get; set; }
    }
}
