/*
 * Carries a PowerModes value to handlers of power mode change events.
 */
namespace Microsoft.Win32
{
    public class PowerModeChangedEventArgs
    {
        public PowerModes Mode { get; set; }
    }
}
