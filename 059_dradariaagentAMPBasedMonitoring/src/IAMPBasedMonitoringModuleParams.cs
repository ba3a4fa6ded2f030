/*
 * Contract for task settings: credential and parameter properties plus hashtable parsing with
 * logging.
 */
using System.Collections;
using dradaria.agent.framework;

namespace dradaria.agent.AMPBasedMonitoring
{
    public interface IAMPBasedMonitoringModuleParams
    {
        string AMPParameters { get; set; }
        string Password { get; set; }
        string Username { get; set; }
        void PopulateParameters(Hashtable hashtable, IAgentLog logger);
    }
}
