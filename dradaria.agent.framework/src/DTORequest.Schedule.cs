using System;
using dradaria.agent.framework.util;
using NCrontab;

namespace dradaria.agent.framework
{
    /// <summary>
    /// A task of the scan task table with its schedule: run once now, once at the cron pattern's next
    /// time, or at every time of the pattern. The agent runs it when it is due and then calls ScanDone.
    /// </summary>
    public partial class DTORequest
    {
        private string schedulerType;
        private CrontabSchedule cron;
        private bool flaggedForOneTime;

        public long Signature { get; set; }

        public TaskTypes TaskType { get; set; }

        /// <summary>
        /// Run at once, besides the schedule.
        /// </summary>
        public bool ScanImmediately { get; set; }

        public bool Submit { get; set; }

        public int PretRetryCount { get; set; }

        public int PostRetryCount { get; set; }

        public bool RemediationInProgress { get; set; }

        public string CurrentState { get; set; }

        public string LastState { get; set; }

        public bool IsFlaggedForOneTime()
        {
            return flaggedForOneTime;
        }

        /// <summary>
        /// A task flagged for one time does not run again after its run.
        /// </summary>
        public void SetFlaggedForOneTime(bool oneTime)
        {
            flaggedForOneTime = oneTime;
        }

        public string GetSchdulerType()
        {
            return schedulerType;
        }

        public void setScheduler(string type, IAgentLog logger)
        {
            schedulerType = type;
            cron = null;
            if (Keys.SCHEDULER_RUN_ONCE.Equals(type))
            {
                NextUTCScanTime = DateTime.UtcNow;
            }
            logger.DebugFormat("Task {0} scheduler {1}", TaskID, type);
        }

        /// <summary>
        /// The cron pattern (minute hour day month weekday, this machine's time) of the task; its first
        /// run is now when firstTime is set, else at the pattern's next time. A wrong pattern throws.
        /// </summary>
        public void setCronString(string interval, bool firstTime, IAgentLog logger)
        {
            cron = CrontabSchedule.Parse(interval.Trim());
            NextUTCScanTime = firstTime ? DateTime.UtcNow : cron.GetNextOccurrence(DateTime.Now).ToUniversalTime();
            logger.DebugFormat("Task {0} cron [{1}] next run {2:u}", TaskID, interval, NextUTCScanTime);
        }

        public bool IsDue(DateTime utcNow)
        {
            return ScanImmediately || NextUTCScanTime <= utcNow;
        }

        /// <summary>
        /// After a run: a run asked for at once keeps the scheduled time ahead of it; a recurring task
        /// runs again at the pattern's next time; any other task is done.
        /// </summary>
        public void ScanDone(DateTime utcNow)
        {
            bool early = ScanImmediately && NextUTCScanTime > utcNow;
            ScanImmediately = false;
            if (early)
            {
                return;
            }
            bool recurring = Keys.SCHEDULER_CRON_BASED.Equals(schedulerType) || Keys.SCHEDULER_RECURRING.Equals(schedulerType);
            NextUTCScanTime = recurring && cron != null && !flaggedForOneTime
                ? cron.GetNextOccurrence(utcNow.ToLocalTime()).ToUniversalTime()
                : DateTime.MaxValue;
        }
    }
}
