/*
 * Contract for running one task request and returning its DTOResponse.
 */
using dradaria.agent.framework;

namespace dradaria.agent.AMPBasedMonitoring
{
    public interface IAMPBasedMonitoringModule
    {
        DTOResponse Execute(DTORequest dtoRequest);
    }
}
