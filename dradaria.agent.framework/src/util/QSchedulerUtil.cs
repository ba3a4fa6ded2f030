using System;
using System.Collections.Generic;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// When the agent's scheduler runs each job next (UTC), by scheduler key and task id.
    /// </summary>
    public static class QSchedulerUtil
    {
        private static readonly Dictionary<string, DateTime> nextScans = new Dictionary<string, DateTime>();

        public static void SetJobNextScanTimeUTC(string taskId, string key, DateTime nextScanUtc)
        {
            lock (nextScans)
            {
                nextScans[key + "/" + taskId] = nextScanUtc;
            }
        }

        /// <summary>
        /// The job's next run, or null when the scheduler holds no next run for it.
        /// </summary>
        public static DateTime? GetJobNextScanTimeUTC(string taskId, string key)
        {
            lock (nextScans)
            {
                DateTime next;
                return nextScans.TryGetValue(key + "/" + taskId, out next) ? next : (DateTime?)null;
            }
        }
    }
}
