
/*
 * Exposes three fixed event type codes as ints while keeping the enum private; for example,
 * ServiceStoppedEventType returns 2601.
 */
namespace ValteMex.VIM.Common {
   public class VirtualizationEventTypes {
        /// <summary>
        /// Callers see only the integers, and the explicit values 2600 to 2602 are the codes
        /// returned.
        /// </summary>
        private enum VirtualizationEventType {
            VirtualizationServiceStarted = 2600,
            VirtualizationServiceStopped = 2601,
            VirtualizationLicensing = 2602
        }

        public static int ServiceStoppedEventType { get { return (int)VirtualizationEventType.VirtualizationServiceStopped; } }
        public static int ServiceStartedEventType { get { return (int)VirtualizationEventType.VirtualizationServiceStarted; } }
        public static int LicensingEventType { get { return (int)VirtualizationEventType.VirtualizationLicensing; } }
    }
}
