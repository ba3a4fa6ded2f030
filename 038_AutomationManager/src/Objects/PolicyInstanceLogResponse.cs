/*
 * Response type adding a policy instance's log as one string.
 */
namespace AutomationManager.Objects
{
    public class PolicyInstanceLogResponse : AutomationManagerResponse
    {
        public string Log { get; set; }
    }
}
