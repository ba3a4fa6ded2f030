/*
 * Response telling whether a policy is running, with its integer status and a start time kept as
 * text, not a DateTime.
 */
namespace AutomationManager.Objects
{
    public class PolicyRunningStatusResponse : AutomationManagerResponse
    {
        public bool IsRunning
        {
            get;
            set;
        }

        public int PolicyStatus
        {
            get;
            set;
        }

        public string StartTime { get; set; }
    }
}
