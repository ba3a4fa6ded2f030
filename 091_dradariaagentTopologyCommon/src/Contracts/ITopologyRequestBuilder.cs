/*
 * Declares how a topology discovery request is built from a configuration and an appliance id.
 */
using dradaria.agent.framework;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.TopologyCommon.Contracts
{
    public interface ITopologyRequestBuilder
    {
        DTORequest BuildTopologyDiscoveryRequest(T_Config tConfig, int applianceId);
    }
}
