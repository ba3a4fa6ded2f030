/*
 * Applies a scheduler type and interval to a DTORequest: the scheduler is always set, the
 * run-once-later, recurring and cron-based types also get the interval as a cron string with the
 * bFirstTime flag, run-once needs nothing more, and any other type throws.
 */
using System;

namespace dradaria.agent.TopologyCommon {
    public class TopologyScheduler : Contracts.ITopologyScheduler {
        public static readonly dradaria.agent.framework.IAgentLog LOG = new dradaria.agent.framework.AgentLog
                                                                      (log4net.LogManager.GetLogger(typeof(TopologyRequestBuilder)));

        public void UpdateTopologySchedule(dradaria.agent.framework.DTORequest request, string schedulerType, string interval, bool bFirstTime, 
                        dradaria.agent.framework.IAgentLog logg = null) {

            // A null logger falls back to the static LOG.
            dradaria.agent.framework.IAgentLog logger = (logg != null ? logg : LOG);

            string msg = String.Format("Update Scheduling for Topology task {0}. SchedulerType = {1}, Interval = {2}.", 
                            request.TaskID, schedulerType, interval);
            if (logger.IsDebugEnabled) {
                logger.Debug(msg);
            }
            // The scheduler is set before the type is checked, so even an unknown type reaches the
            // request before the exception below.
            request.setScheduler(schedulerType, logger);
            if (dradaria.agent.framework.util.Keys.SCHEDULER_RUN_ONCE_LATER.Equals(schedulerType) ||
                dradaria.agent.framework.util.Keys.SCHEDULER_RECURRING.Equals(schedulerType) ||
                dradaria.agent.framework.util.Keys.SCHEDULER_CRON_BASED.Equals(schedulerType)
            ) {
                request.setCronString(interval, bFirstTime, logger);
            } else if (dradaria.agent.framework.util.Keys.SCHEDULER_RUN_ONCE.Equals(schedulerType)) {
                // Run Now
            } else {
                // The exception message carries the task id.
                throw new Exception("Failed to detect scheduler type for task: " + request.TaskID);
            }
        }
    }
}
