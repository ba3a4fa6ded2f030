/*
 * Defines the contract for the topology engine. It holds a settable probe scanner, has a call that
 * drains the queue and reports whether it ran, and has a call that turns one request into a
 * response.
 */
using dradaria.agent.framework;
using dradaria.agent.module.TopologyModule.Contracts;
using dradaria.agent.TopologyCommon.AssetTag.Contracts;
using ValteMex.MSP.Topology.Adapter;

namespace TopologyModule.Contracts
{
    public interface ITopologyEngine
    {
        IProbeTopologyScanner ProbeTopologyScanner { get; set; }

        bool ExecuteTasksInQueue(int taskId, ITopologyScanner mTopologyScanner = null, ITopologyAssetTag mTopologyAssetTag = null);

        DTOResponse RunTopologyScan(DTORequest taskParameter, ITopologyScanner topologyScanner, ITopologyAssetTag mTopologyAssetTag);
    }

}
