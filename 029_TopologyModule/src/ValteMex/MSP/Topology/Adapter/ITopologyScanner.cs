using ValteMex.MSP.Topology.Models.Models;

namespace ValteMex.MSP.Topology.Adapter
{
    /// <summary>
    /// Runs a topology discovery job on the network.
    /// </summary>
    public interface ITopologyScanner
    {
        TopologyResult Execute(TopologyJob topologyJob);
    }
}
