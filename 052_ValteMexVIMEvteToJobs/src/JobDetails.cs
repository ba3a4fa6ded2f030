/*
 * Enumerations naming a job's outcome and the kind of probe or polling job.
 */
namespace ValteMex.VIM.EvteTo.Jobs
{
    public enum EvteToJobState
    {
        /// <summary>
        /// Success is zero, so a default-initialized state reads as Success.
        /// </summary>
        Success = 0,
        BadCredentials,
        Error
    };

    public enum EvteToJobType
    {
        ProbeJob,
        ProbeJobForEdit,
        CredentialsTestProbeJob,
        CredentialsTestProbeJobWithStatusUpdate,
        VCenterPollingJob,
        ESXPollingJob
    };
}
