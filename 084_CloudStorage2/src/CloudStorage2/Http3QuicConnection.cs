namespace CloudStorage2
{
    /// <summary>
    /// Client QUIC connection of the HTTP/3 client: forwards the connection's events to its owner
    /// and gives the owner the connection's operations under the names it calls.
    /// </summary>
    internal sealed class Http3QuicConnection : QuicConnection
    {
        private IOffsetEvents events = null;

        public Http3QuicConnection(object owner, object syncRoot) : base(owner, syncRoot, null)
        {
            if (owner is IOffsetEvents) events = (IOffsetEvents)owner;
        }

        public bool b() { return IsSynchronizeEvents(); }
        public long TimeoutInSeconds() { return GetTimeoutSeconds(); }
        public long y() { return GetSyncRoot(); }
        public void SendStreamChunk(long id, byte[] data, int offset, int length, bool fin) { SendStreamData(id, data, offset, length, fin); }
        public void QueueData(long id, byte[] data, int offset, int length, bool fin) { QueueStreamData(id, data, offset, length, fin); }
        public void SendOnStream(long id, byte[] data, int offset, int length) { SendStream(id, data, offset, length); }
        public ObjectList o() { return IsUseMasterThread(); }
        public void ConnectTo(string host, int port) { Connect(host, port); }
        public void i() { IsAbsoluteTimeout(); }
        public string PeerAddress() { return GetRemoteAddress(); }
        public void n(string protocol) { ParseLong(protocol); }
        public void EndStream(long id, int code) { CloseStream(id, code); }

        public override void OnConnected(int code, string description) { if (events != null) events.ReportErrorLog(code, description); }
        public override void OnConnectionStatus(string eventName, int code, string description) { if (events != null) events.ReportAlert(eventName, code, description); }
        public override void OnDisconnected(int code, string description) { if (events != null) events.ReportFailure(code, description); }
        public override void FireError(int code, string description) { if (events != null) events.ReportError(code, description); }
        public override void OnLog(int level, string message, string logType) { if (events != null) events.ReportQuicLog(level, message, logType); }
        public override void OnStreamCreated(long id) { if (events != null) events.OnStreamPeerClosed(id); }
        public override void OnStreamOpened(long id) { if (events != null) events.OnStreamAbort(id); }
        public override void OnStreamData(long id, byte[] data, int offset, int length) { if (events != null) events.ReceiveStreamData(id, data, offset, length); }
        public override void OnStreamClosed(long id) { if (events != null) events.OnStreamClosed(id); }
        public override void OnSslStatus(string message) { if (events != null) events.FireSSLStatus(message); }
        public override void OnSslServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) { if (events != null) events.FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept); }
    }
}
