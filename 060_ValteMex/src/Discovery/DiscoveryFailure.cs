/*
 * Plain data holder pairing a failure message with its FailureReason.
 */
namespace ValteMex.Discovery
{

    public class DiscoveryFailure
    {

        public string Message { get; set; }

        public FailureReason Reason { get; set; }

    }
}
