using System.Threading.Tasks;

namespace CloudStorage2
{
    /// <summary>
    /// UDP endpoint base of the newer-generation datagram clients (MX lookup, QUIC connection and
    /// server). The first argument is the client that receives the events (the subclass keeps it),
    /// the second the object the whole client locks on. A received datagram goes to the subclass's
    /// handler under either of its two names.
    /// </summary>
    internal class DatagramClientBase : DatagramSocket
    {
        protected internal object Owner = null;

        internal DatagramClientBase(object owner, object syncObject) : base(syncObject)
        {
            Owner = owner;
        }

        protected internal int logLevelSetting { get { return LogLevel; } }
        public int CurrentLogLevel() { return GetLogLevel(); }
        public bool Active() { return IsActive(); }
        public Task SetActiveStateAsync(bool active) { return SetActiveAsync(active); }
        public void UseRemoteHost(string host) { SetRemoteHost(host); }
        public void UseRemotePort(int port) { SetRemotePort(port); }
        public string OriginalRemoteHost() { return GetOriginalRemoteHost(); }
        public string RemoteHost() { return GetRemoteHost(); }
        public string RemoteAddressText() { return GetRemoteAddressText(); }
        public int RemotePort() { return GetRemotePort(); }
        public string LocalHost() { return GetLocalHost(); }
        public int LocalPort() { return GetLocalPort(); }
        public Task SendAllAsync(byte[] data) { return SendAsync(data, 0, data.Length); }
        public Task SendRangeAsync(byte[] data, int offset, int count) { return SendAsync(data, offset, count); }

        internal virtual Task ProbeAsync() { return Task.FromResult(0); }

        public override Task ResetAsync() { return ResetConnectionAsync(); }
        public virtual Task ResetConnectionAsync() { return InitializeAsync(); }
        public virtual Task InitializeAsync() { return base.ResetAsync(); }

        public override Task ReceiveDataAsync(byte[] data, string host, int port) { return ProcessPacketAsync(data, host, port); }
        public virtual Task ProcessPacketAsync(byte[] data, string host, int port) { return ParseResponseAsync(data, host, port); }
        public virtual Task ParseResponseAsync(byte[] data, string host, int port) { return Task.FromResult(0); }

        /// <summary>
        /// Interrupts the session (ExpectSession.InterruptSession, which the older DnsQueryClient
        /// overrides to close its transports too); the base interrupts (LT = Interrupt).
        /// </summary>
        public virtual Task StartAsync() { return LT(); }

        public override void OnWriteReady() { EnableSending(); }
        public virtual void EnableSending() { }
    }
}
