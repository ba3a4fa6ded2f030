/*
 * Response type adding a policy instance's status as a raw integer.
 */
namespace AutomationManager.Objects
{
    public class PolicyInstanceStatusResponse : AutomationManagerResponse
    {
        public int Status { get; set; }
    }
}
