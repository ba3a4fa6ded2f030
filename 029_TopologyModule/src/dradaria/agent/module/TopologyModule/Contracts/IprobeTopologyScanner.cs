/*
 * Defines a single probe scan call. It reports success as a bool and hands back the discovery
 * result and any error message through out parameters.
 */
using ValteMex.MSP.Topology.Adapter;
using ValteMex.MSP.Topology.Models.Models;
using dradaria.agent.framework;
using dradaria.agent.TopologyCommon.AssetTag.Contracts;

namespace dradaria.agent.module.TopologyModule.Contracts
{
    public interface IProbeTopologyScanner
    {
        bool RunProbeTopologyScan(ITopologyScanner topologyScanner, TopologyJob topologyJob, ITopologyAssetTag topologyAssetTag, out TopologyResult topologyResult, out string errorMsg);
    }
}
