namespace CloudStorage2
{
    internal sealed partial class SendManager
    {
        /// <summary>The connection whose packets this manager sends (read by the loss detectors).</summary>
        internal AsyncQuicConnection hul { get { return quic; } }
    }
}
