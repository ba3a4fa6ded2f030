/*
 * Contract for producing a task response from module parameters and the threshold dictionary.
 */
using System.Collections.Generic;
using dradaria.agent.framework;

namespace dradaria.agent.AMPBasedMonitoring
{
    public interface IAMPBasedMonitoringScanDetails
    {
        DTOResponse GenerateResponse(AMPBasedMonitoringModuleParams moduleParams, Dictionary<string, ThresholdParams> thresholdParamList);
    }
}
