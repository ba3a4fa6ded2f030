/*
 * Declares the call that sets or updates a topology request's schedule from a scheduler type and
 * an interval string.
 */
using System;
using dradaria.agent.framework;
using log4net;

namespace dradaria.agent.TopologyCommon.Contracts
{
    public interface ITopologyScheduler
    {

        void UpdateTopologySchedule(DTORequest request, String schedulerType, String interval, bool bFirstTime, IAgentLog logg = null);
    }
}
