namespace CloudStorage2
{
    /// <summary>
    /// Hands the datagrams of a server-side QUIC connection to the listener that owns the socket.
    /// A client connection has none (QuicConnection.GetCharsetName() is then true) and sends itself.
    /// </summary>
    internal interface PacketSender
    {
        void o(byte[] datagram, string remoteHost, int remotePort);
    }
}
