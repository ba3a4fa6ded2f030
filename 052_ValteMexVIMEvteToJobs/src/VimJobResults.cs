/*
 * Base for job results, carrying the job type and scheduled job identifier.
 */
using System;
using ValteMex.VIM.Common.Helpers;

namespace ValteMex.VIM.EvteTo.Jobs
{
    public abstract class VimJobResults
    {
        public EvteToJobType JobType { get; set; }
        public Guid ScheduledJobId { get; set; }
    }
}
