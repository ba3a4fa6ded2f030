/*
 * Defines numeric constants for event sources and input event types, using -1 as a sentinel value
 * in both.
 */
namespace Client
{
    public static class QuartzConstants
    {
        public enum EventSourceStates
        {
            kCGEventSourceStatePrivate = -1,
            kCGEventSourceStateCombinedSessionState = 0,
            kCGEventSourceStateHIDSystemState = 1
        }

        public const int kCGAnyInputEventType = -1;
    }
}
