namespace CloudStorage2
{
    /// <summary>
    /// UDP endpoint base of the older-generation datagram clients (MX resolver, QUIC connection).
    /// The first argument is the client that receives the events (the subclass keeps it), the
    /// second the object the whole client locks on.
    /// </summary>
    internal class ForwardingChannel : UdpSocket
    {
        protected internal object Owner = null;

        internal ForwardingChannel(object owner, object syncRoot) : base(syncRoot)
        {
            Owner = owner;
        }
    }
}
