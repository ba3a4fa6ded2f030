/*
 * Response type adding a single integer Capabilities value to the shared response fields.
 */
namespace AutomationManager.Objects
{
    public class CapabilitiesResponse : AutomationManagerResponse
    {
        public int Capabilities { get; set; }
    }
}
