/*
 * Manages one outgoing TCP connection, from host and port setup and DNS resolution through bind,
 * connect, socket tuning, a receive into a ring buffer, sending and teardown. Setters store
 * settings in fields while no socket is active, and ApplySocketOptions copies them onto each new
 * socket once it connects. OnStartAsync picks or creates the socket and hands it to
 * ConnectSocketAsync on the thread pool (or to FinishConnectAsync if it is already connected).
 * FinishConnectAsync then applies options, takes ReadLock and starts a receive through
 * OnDisconnectAsync. OnResetAsync detaches ActiveSocket first, so the write loop, the writability
 * poller and the connect path all see the swap by comparing their captured socket with
 * ActiveSocket.
 */
namespace CloudStorage2 {
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    internal sealed partial class TcpConnection : SocketConnection {
        /// <summary>
        /// Target address for the next connect: parsed from a literal or resolved in
        /// SetRemoteHostAsync, and possibly replaced by the address-selection path in OnStartAsync.
        /// OnStartAsync refuses to start while it is null.
        /// </summary>
        private IPAddress remoteAddress = null;

        /// <summary>
        /// Bind address; null until set or resolved, then OnStartAsync fills in the any-address of
        /// the family chosen by useIPv6.
        /// </summary>
        private IPAddress localAddress = null;

        /// <summary>
        /// Exists only while ipVersion is 3 (see SetCharsetMode) and keeps the address-family
        /// decision across connects to the same host pair.
        /// </summary>
        private AddressSelector addressSelector = null;

        private string remoteHost = "";

        private int remotePort = 0;

        private bool useIPv6 = false;

        /// <summary>
        /// Address-family mode, 0 to 3. SetUseIPv6 writes 0 or 1; in mode 2 useIPv6 follows the
        /// family of the resolved remote address; mode 3 enables the AddressSelector path in
        /// OnStartAsync and ConnectSocketAsync.
        /// </summary>
        private int ipVersion = 0;

        private string localHost = "";

        private int localPort = 0;

        /// <summary>
        /// Hosts whose PlatformInfo major version is below 6 start with 64 KiB, others with 1 MiB;
        /// the send default below is 64 KiB or 256 KiB.
        /// </summary>
        private int receiveBufferSize = PlatformInfo.GetOsMajorVersion() < 6 ? 65536 : 1048576;

        private int sendBufferSize = PlatformInfo.GetOsMajorVersion() < 6 ? 65536 : 262144;

        /// <summary>
        /// Together with lingerTime this maps to a LingerOption in SetStatusFlag and
        /// ApplySocketOptions.
        /// </summary>
        private bool lingerEnabled = true;

        private int lingerTime = 0;

        private bool debugEnabled = false;

        private bool keepAliveEnabled = false;

        private int keepAliveTime = 0;

        private int keepAliveInterval = 0;

        /// <summary>
        /// True from the start of ConnectSocketAsync until FinishConnectAsync; OnResetAsync uses it
        /// to skip Shutdown on a socket that is still connecting.
        /// </summary>
        private bool connecting = false;

        /// <summary>
        /// Passed to Socket.Poll, so it is in microseconds; each failed writability poll in
        /// WriteCoreAsync then yields to the host.
        /// </summary>
        public int PollTimeout = 1000;

        /// <summary>
        /// When positive, WriteCoreAsync waits with Host.ProcessAsync(LookupTimeout) between polls
        /// instead of Host.WaitForTimeoutAsync.
        /// </summary>
        public int LookupTimeout = -1;

        /// <summary>
        /// Single-slot lock around the check and update of Flushed in OnDisconnectAsync, so two
        /// callers cannot both start a receive.
        /// </summary>
        protected SemaphoreSlim SendLock = new SemaphoreSlim(1, 1);

        internal TcpConnection(ConnectionHandler host, Socket socket, object owner) : base(host, socket, owner) {
        }

        /// <summary>
        /// Public forwarders with their own names; for example SetReadLimit forwards to
        /// SetMaxReadSize, which stores the remote port.
        /// </summary>
        public Task AwaitReconnect(int milliseconds) { return WaitForReconnect(milliseconds); }
        public Task SetHostAsync(string host) { return SetRemoteHostAsync(host); }
        public void SetReadLimit(int port) { SetMaxReadSize(port); }
        public Task CloseConnectionAsync(bool buffered, bool onlyForReading) { return CloseAsync(buffered, onlyForReading); }
        public object CurrentSocket() { return GetActiveSocket(); }
        public void UseTerminator(byte[] terminator) { SetTerminator(terminator); }
        public Task SendSpanAsync(byte[] data, int offset, int count) { return SendRangeAsync(data, offset, count); }
        public Task TransmitRangeAsync(byte[] data, int offset, int count, int flags) { return TransmitAsync(data, offset, count, flags); }
        public IAsyncStreamControl GetStreamControl() { return GetProxy(); }
        public bool IsBlockingMode() { return GetBlocking(); }
        public bool Suspended() { return IsSuspended(); }

        /// <summary>
        /// While connected, this reports the peer's actual IP; otherwise it returns the host string
        /// as configured, which may be a name. Any failure in the cast or lookup is rethrown as
        /// CodecException.
        /// </summary>
        public string GetRemoteAddress() {
            if (ActiveSocket != null && ActiveSocket.RemoteEndPoint != null) {
                try {
                    return ((IPEndPoint)ActiveSocket.RemoteEndPoint).Address.ToString();
                }
                catch (Exception ex) {
                    throw new CodecException(ex);
                }
            }
            else {
                return remoteHost;
            }
        }

        /// <summary>
        /// Fails with code 101 while any socket object exists, connected or not. A null host
        /// becomes empty, which leaves remoteAddress null so OnStartAsync later throws code 102.
        /// </summary>
        public async Task SetRemoteHostAsync(string host) {
            if (ActiveSocket != null) {
                string message = "Cannot change the RemoteHost at this time. A connection is in progress.";
                throw new CodecException(101, message);
            }

            remoteHost = host != null ? host : "";
            remoteAddress = null;
            if (remoteHost.Length == 0) {
            }
            else {
                // A literal needs no DNS. In mode 2 useIPv6 follows its family, and a local
                // address of the other family is dropped so OnStartAsync binds to the matching
                // any-address.
                if (IPAddress.TryParse(remoteHost, out remoteAddress)) {
                    if (ipVersion == 2) {
                        useIPv6 = remoteAddress.AddressFamily == AddressFamily.InterNetworkV6;
                        if (localAddress != null && !(localAddress.AddressFamily == remoteAddress.AddressFamily)) {
                            localAddress = null;
                        }
                    }
                }
                else {
                    remoteAddress = null;
                    // Names go through DNS. The caller's task completes only after resolution and
                    // the host's pending-error check in ResolveRemoteHostAsync.
                    Host.ResetCounters();
                    await ResolveRemoteHostAsync();
                }
            }
        }

        /// <summary>
        /// With no socket and no configured local host, this falls back to the machine's host name
        /// from Dns.GetHostName, not to an IP string.
        /// </summary>
        public string GetLocalAddress() {
            if (ActiveSocket != null && ActiveSocket.LocalEndPoint != null) {
                try {
                    return ((IPEndPoint)ActiveSocket.LocalEndPoint).Address.ToString();
                }
                catch (Exception ex) {
                    throw new CodecException(ex);
                }
            }
            else if (localHost.Length > 0) {
                return localHost;
            }
            else {
                return Dns.GetHostName();
            }
        }

        /// <summary>
        /// Unlike the remote setter, this one is synchronous. For a name it blocks on
        /// ResolveLocalHostAsync through TaskHelper.WaitFor, and any DNS failure lands in
        /// Host.lastError rather than being thrown here.
        /// </summary>
        public void SetLocalHost(string host) {
            if (ActiveSocket != null) {
                string message = "Cannot change the LocalHost at this time. A connection is in progress.";
                throw new CodecException(1119, message);
            }

            if ((object)host == null) {
                host = "";
            }

            localHost = host;
            localAddress = null;
            if (localHost.Length == 0) {
            }
            else {
                // An IP literal is stored directly and skips Host.ResetCounters.
                if (IPAddress.TryParse(localHost, out localAddress)) {
                    return;
                }

                Host.ResetCounters();
                TaskHelper.WaitFor(ResolveLocalHostAsync());
            }
        }

        /// <summary>
        /// Returns the port the socket is actually bound to (an ephemeral one when localPort was
        /// 0), or else the configured local port.
        /// </summary>
        public int IsReady() {
            if (ActiveSocket != null && ActiveSocket.LocalEndPoint != null) {
                try {
                    return ((IPEndPoint)ActiveSocket.LocalEndPoint).Port;
                }
                catch (Exception ex) {
                    throw new CodecException(ex);
                }
            }
            else {
                return localPort;
            }
        }

        /// <summary>
        /// Stores the remote port used by ConnectSocketAsync and TryConnect. It throws code 100
        /// once a socket exists.
        /// </summary>
        public void SetMaxReadSize(int port) {
            if (ActiveSocket == null) {
                remotePort = port;
            }
            else {
                string message = "Cannot change the RemotePort at this time. A connection is in progress.";
                throw new CodecException(100, message);
            }
        }

        /// <summary>
        /// Zero lets ConnectSocketAsync choose the bind port itself (see the scan there).
        /// </summary>
        public void SetLocalPort(int port) {
            if (ActiveSocket != null) {
                string message = "Cannot change the LocalPort at this time. A connection is in progress.";
                throw new CodecException(106, message);
            }
            else {
                localPort = port;
            }
        }

        /// <summary>
        /// Only modes 0 and 1 can be reached here. An AddressSelector created by mode 3 is left in
        /// place but unused, because the mode-3 checks compare ipVersion with 3.
        /// </summary>
        public void SetUseIPv6(bool value) {
            useIPv6 = value;
            ipVersion = value ? 1 : 0;
        }

        /// <summary>
        /// Returns the useIPv6 flag.
        /// </summary>
        public bool IsKeepAlive() {
            return useIPv6;
        }

        /// <summary>
        /// Accepts only 0 to 3 and throws a plain Exception otherwise. Modes 1 and 2 both start
        /// with IPv6 preferred, but in mode 2 resolution can later flip the flag. Each call creates
        /// a new AddressSelector for mode 3, so any earlier decision is discarded.
        /// </summary>
        public void SetCharsetMode(int value) {
            if (value != 0 && value != 1 && value != 2 && value != 3) throw new Exception("Invalid IPVersion value.");
            ipVersion = value;
            useIPv6 = value == 1 || value == 2;
            addressSelector = ipVersion == 3 ? new AddressSelector() : null;
        }

        /// <summary>
        /// Returns ipVersion; OnStartAsync and ConnectSocketAsync test it against 3.
        /// </summary>
        public int IsPaused() {
            return ipVersion;
        }

        /// <summary>
        /// Reports the allocated receive buffer length. This can differ from receiveBufferSize,
        /// because ApplyReceiveBufferSize does not reallocate.
        /// </summary>
        public int GetError() {
            return ReceiveBuffer.Length;
        }

        /// <summary>
        /// Refused only on a connected socket. An unconnected socket gets the option immediately
        /// and with no 2048 minimum. Both buffers are reallocated, so any bytes they held are
        /// discarded.
        /// </summary>
        public void SetRecvBufferSize(int size) {
            if (ActiveSocket != null && ActiveSocket.Connected) {
                throw new CodecException(0, "Cannot change the RecvBufferSize at this time. A connection is in progress.");
            }

            if (ActiveSocket != null) ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, size);
            receiveBufferSize = size;
            ReceiveBuffer = new byte[size];
            ReplayBuffer = new byte[size];
        }

        /// <summary>
        /// On a live connection only sizes above 2048 reach the socket, and failures are ignored.
        /// The value is kept anyway and reapplied by ApplySocketOptions on the next connect.
        /// </summary>
        public void ApplyReceiveBufferSize(int size) {
            if (ActiveSocket != null && ActiveSocket.Connected) {
                try {
                    if (size > 2048) {
                        ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, size);
                    }
                }
                catch { }
            }

            receiveBufferSize = size;
        }

        /// <summary>
        /// Returns receiveBufferSize.
        /// </summary>
        public int GetCharsetMode() {
            return receiveBufferSize;
        }

        /// <summary>
        /// Same rules as ApplyReceiveBufferSize but for the send buffer: sizes of 2048 or less and
        /// socket errors are silently not applied, yet the value is still stored.
        /// </summary>
        public void SetSendBufferSize(int size) {
            if (ActiveSocket != null && ActiveSocket.Connected) {
                try {
                    if (size > 2048) {
                        ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, size);
                    }
                }
                catch { }
            }

            sendBufferSize = size;
        }

        /// <summary>
        /// Returns sendBufferSize.
        /// </summary>
        public int IsWindows() {
            return sendBufferSize;
        }

        /// <summary>
        /// Mapping: enabled with lingerTime 0 gives LingerOption(false, 0), a normal close; enabled
        /// with t gives a t-second linger; disabled gives LingerOption(true, 0), which makes Close
        /// reset the connection. Only a connected socket is touched, and option errors are
        /// swallowed.
        /// </summary>
        public void SetStatusFlag(bool value) {
            if (ActiveSocket != null && ActiveSocket.Connected) {
                try {
                    LingerOption option = null;
                    if (value) {
                        if (lingerTime == 0) {
                            option = new LingerOption(false, 0);
                        }
                        else {
                            option = new LingerOption(true, lingerTime);
                        }
                    }
                    else {
                        option = new LingerOption(true, 0);
                    }

                    ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, option);
                }
                catch { }
            }

            lingerEnabled = value;
        }

        public bool GetLingerEnabled() {
            return lingerEnabled;
        }

        /// <summary>
        /// Reapplies the linger option at once using the current enabled flag.
        /// </summary>
        public void SetLingerTime(int value) {
            lingerTime = value;
            SetStatusFlag(lingerEnabled);
        }

        public int GetLingerTime() {
            return lingerTime;
        }

        /// <summary>
        /// With custom timings, Windows' KeepAliveValues ioctl is used with three native-order
        /// 32-bit values: on, idle time and interval. A zero value falls back to 7200000 or 1000;
        /// for example, time 30000 with interval 0 sends {1, 30000, 1000}. Otherwise only the plain
        /// KeepAlive option is toggled. Errors are ignored.
        /// </summary>
        public void SetUpdatesAsync(bool value) {
            if (ActiveSocket != null && ActiveSocket.Connected) {
                try {
                    if (value && (keepAliveTime > 0 || keepAliveInterval > 0)) {
                        byte[] values = new byte[12];
                        BitConverter.GetBytes((uint)(value ? 1 : 0)).CopyTo(values, 0);
                        BitConverter.GetBytes((uint)(keepAliveTime > 0 ? keepAliveTime : 7200000)).CopyTo(values, 4);
                        BitConverter.GetBytes((uint)(keepAliveInterval > 0 ? keepAliveInterval : 1000)).CopyTo(values, 8);
                        ActiveSocket.IOControl(IOControlCode.KeepAliveValues, values, null);
                    }
                    else {
                        ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, value ? 1 : 0);
                    }
                }
                catch { }
            }

            keepAliveEnabled = value;
        }

        public bool GetKeepAliveEnabled() {
            return keepAliveEnabled;
        }

        /// <summary>
        /// A positive time or interval turns keep-alive on even if it was off. With both at zero
        /// the current enabled state is kept and re-sent.
        /// </summary>
        public void SetKeepAliveTime(int value) {
            keepAliveTime = value;
            SetUpdatesAsync(!(value <= 0 && keepAliveInterval <= 0) || keepAliveEnabled);
        }

        /// <summary>
        /// Returns keepAliveTime.
        /// </summary>
        public int ThrowIfCancellationRequested() {
            return keepAliveTime;
        }

        /// <summary>
        /// Same rule as SetKeepAliveTime, with the new interval and the stored time.
        /// </summary>
        public void SetKeepAliveInterval(int value) {
            keepAliveInterval = value;
            SetUpdatesAsync(!(keepAliveTime <= 0 && value <= 0) || keepAliveEnabled);
        }

        /// <summary>
        /// Returns keepAliveInterval.
        /// </summary>
        public int GetCharset() {
            return keepAliveInterval;
        }

        /// <summary>
        /// TCP-level Debug option, applied only on a connected socket, with errors swallowed;
        /// ApplySocketOptions reapplies it on connect.
        /// </summary>
        public void SetDebugEnabled(bool value) {
            if (ActiveSocket != null && ActiveSocket.Connected) {
                try {
                    ActiveSocket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, value);
                }
                catch { }
            }

            this.debugEnabled = value;
        }

        public bool GetDefaultCharsetMode() {
            return this.debugEnabled;
        }

        /// <summary>
        /// The live socket is changed only when IsClosing() is true. BlockingMode is always
        /// recorded and is copied to each new socket in ApplySocketOptions.
        /// </summary>
        public void SetBlocking(bool value) {
            if (IsClosing()) {
                ActiveSocket.Blocking = value;
            }

            BlockingMode = value;
        }

        /// <summary>
        /// Prefers the live socket's mode, which may differ from BlockingMode if it was changed on
        /// the socket directly.
        /// </summary>
        public bool GetBlocking() {
            if (ActiveSocket != null) {
                return ActiveSocket.Blocking;
            }
            else return BlockingMode;
        }

        /// <summary>
        /// Starts one receive into the ring buffer. Flushed acts as a "no receive outstanding"
        /// token: it is tested and cleared under SendLock, so only one caller proceeds, and the
        /// lock is released before any await. If Flushed is false or the ring is full, nothing
        /// happens.
        /// </summary>
        public override async Task OnDisconnectAsync() {
            await SendLock.WaitAsync(Host.cancellationToken);

            if (!Flushed) {
                SendLock.Release();
                return;
            }

            int free = GetFreeSpace();
            if (free > 0) {
                Flushed = false;
                SendLock.Release();

                byte[] buffer;
                int offset;

                buffer = ReceiveBuffer;
                offset = WriteOffset;

                // A proxy with read-ahead bytes supplies data without touching the socket. The
                // bytes land at WriteOffset, which wraps through WrapIndex, and FlushAsync then
                // processes them.
                if (Proxy != null) {
                    if (Proxy.HasReadAhead()) {
                        int written;
                        written = Proxy.ReadFromAhead(buffer, offset, free);
                        Host.RecordTraffic(1, buffer, offset, written);
                        WriteOffset = WrapIndex(WriteOffset, written);
                        Flushed = true;
                        await FlushAsync();
                        return;
                    }
                    else {
                        // With a proxy but no read-ahead, the raw socket data goes into the whole
                        // ReplayBuffer instead of the ring.
                        buffer = ReplayBuffer;
                        offset = 0;

                        free = ReplayBuffer.Length;
                    }
                }

                try {
                    if (ActiveSocket != null) {
                        SocketAsyncEventArgs args = new SocketAsyncEventArgs();
                        args.Completed += new EventHandler<SocketAsyncEventArgs>(OnSocketCompleted);
                        args.SetBuffer(buffer, offset, free);
                        args.UserToken = ActiveSocket;
                        // ReceiveAsync returns false when it finished synchronously, and then the
                        // Completed event is not raised, so the handler is queued to the thread
                        // pool by hand.
                        bool? pending = ActiveSocket?.ReceiveAsync(args);

                        if (pending.HasValue) {
                            if (pending.Value) {
                            }
                            else {
                                Task.Run(() => OnSocketCompleted(null, args));
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    // A failed receive start is reported. The connection is then either marked for
                    // reconnect (only when enabled and data is still pending) or closed, and
                    // errors from that step are swallowed.
                    ReportError(new CodecException(ex));
                    try {
                        if (ReconnectEnabled && HasPendingData()) {
                            ReconnectScheduled = true;
                        }
                        else {
                            await CloseAsync(false, false);
                        }
                    }
                    catch {
                    }
                }
            }
            else {
                SendLock.Release();
            }
        }

        /// <summary>
        /// Sends count bytes starting at offset. Blocking mode loops until every byte is sent;
        /// non-blocking mode makes one Send and leaves BytesSent to tell the caller how much went
        /// out. Closing is held true for the whole call and reset in finally, which OnResetAsync
        /// relies on when it waits for a write to finish.
        /// </summary>
        public override async Task WriteCoreAsync(byte[] data, int offset, int count, int mode, bool blocking) {
            BytesSent = 0;
            try {
                Closing = true;
                Socket socket = ActiveSocket;
                while (count > 0) {
                    // Waits for writability one Poll at a time, yielding to the host between
                    // polls. The wait stops early if an error is recorded or the socket is
                    // replaced or removed.
                    while (LastError == null & blocking && ActiveSocket != null && socket == ActiveSocket) {
                        if (ActiveSocket.Poll(PollTimeout, SelectMode.SelectWrite)) {
                            break;
                        }

                        if (LookupTimeout > 0) {
                            await Host.ProcessAsync(LookupTimeout);
                        }
                        else {
                            await Host.WaitForTimeoutAsync();
                        }
                    }

                    if (LastError != null) {
                        throw LastError;
                    }

                    await WaitIdleAsync();
                    // Catches a reset or reconnect that happened while this call was waiting.
                    if (socket != ActiveSocket || ActiveSocket == null) {
                        throw new CodecException(1117, "Action impossible while not connected.");
                    }

                    try {
                        // A synchronous Send may accept fewer bytes than asked; the offset and
                        // count updates below carry the rest into the next pass.
                        int sent = socket.Send(data, offset, count, SocketFlags.None);

                        Host.NotifyReadCompleted(sent);
                        // For any mode other than 1 the host receives exactly the bytes sent. For
                        // example, a 100-byte array with offset 0 and sent 40 is sliced to 40
                        // bytes, while sent equal to the array length passes the array itself.
                        if (mode != 1) {
                            byte[] sentData;
                            if (sent < data.Length) {
                                sentData = StringUtil.SliceBytes(data, offset, sent);
                            }
                            else {
                                sentData = data;
                            }

                            await SendToHostAsync(sent, sentData);
                        }

                        BytesSent += sent;
                        offset += sent;
                        count -= sent;
                        // Records the time and byte count of this send in the throughput window.
                        WindowStartTime = Clock.MonotonicMilliseconds();
                        WindowBytes += sent;
                        if (!blocking) {
                            break;
                        }
                    }
                    catch (Exception ex) {
                        // Error code 10035, which this branch treats as would-block. A background
                        // WaitForWritable keeps polling. Non-blocking callers get code 135 at
                        // once; blocking callers wait until the poller sets ReadReady, clear it
                        // and retry the send.
                        if (ex is SocketException && CodecException.GetErrorCode(ex) == 10035) {
                            PollState pollState = new PollState(ActiveSocket, blocking);
                            Task.Run(async () => {
                                await Task.Yield();
                                WaitForWritable(pollState);
                            });
                            if (!blocking) {
                                HostReset();
                                throw new CodecException(135, "Operation would block.");
                            }

                            while (!ReadReady) {
                                try {
                                    await Host.WaitForTimeoutAsync();
                                }
                                catch (Exception waitError) {
                                    // Tells the poller nobody is waiting any more, so it will call
                                    // HostRefreshAsync itself when the socket becomes writable.
                                    pollState.IsBlocking = false;
                                    throw waitError;
                                }
                            }

                            ReadReady = false;
                        }
                        else {
                            // Any other error ends the write. If the socket is still connected it
                            // is reset and the error is sent to the host before being rethrown.
                            CodecException error = new CodecException(ex);
                            Closing = false;
                            if (ActiveSocket == null ? false : ActiveSocket.Connected) {
                                await OnResetAsync();
                                await NotifyErrorAsync(error);
                            }

                            throw error;
                        }
                    }
                }

                // Marks the socket writable for later would-block waits.
                ReadReady = true;
            }
            finally {
                Closing = false;
                WorkerThread = null;
            }
        }

        /// <summary>
        /// Prepares and starts a connect. It first waits in 1 ms steps for any read and shutdown
        /// from the previous connection to finish, then resets the ring offsets. The remote address
        /// must already be known, even in mode 3.
        /// </summary>
        protected override async Task OnStartAsync() {
            while (IsReadActive) {
                await WaitForReconnect(1);
            }

            while (ShutdownState != 0) {
                await WaitForReconnect(1);
            }

            Host.lastError = null;
            ReadOffset = (ScanOffset = (WriteOffset = 0));
            ShutdownState = 0;

            if (remoteAddress == null) {
                if (Host.HasCredentials()) {
                    throw new CodecException(102, "The FirewallHost address is invalid.");
                }

                throw new CodecException(102, "The RemoteHost address is invalid.");
            }

            if (localAddress == null) {
                // With no local address set, the socket binds to the any-address of the preferred
                // family.
                localAddress = useIPv6 ? IPAddress.IPv6Any : IPAddress.Any;
            }

            Socket socket = null;
            // A socket supplied in PendingSocket is used as is: no address selection, no new
            // socket and no ReuseAddress.
            if (PendingSocket != null) {
                socket = PendingSocket;
                PendingSocket = null;
            }
            else {
                // In mode 3, SelectAddresses decides the family without a connect when an address
                // is a literal, or keeps an earlier success for the same hosts. Cached addresses
                // replace the configured ones only when the selector holds some.
                if (this.IsPaused() == 3) {
                    Host.FireLog(3, "HappyEyeballs: Local Address: " + localHost + ", Remote Address: " + remoteHost, "Info");
                    addressSelector.SelectAddresses(localHost, remoteHost);
                    if (addressSelector.HasDecided()) {
                        if (addressSelector.GetRemoteAddress() != null) {
                            remoteAddress = addressSelector.GetRemoteAddress();
                            localAddress = addressSelector.GetLocalAddress();
                        }

                        Host.FireLog(3, "HappyEyeballs: Connect to remote host with " + (addressSelector.IsIPv6() ? "IPv6" : "IPv4"), "Info");
                    }
                    else {
                        // Undecided: TryConnect makes a blocking connect attempt and returns an
                        // already connected socket. On failure the hosts are resolved again with
                        // the flag false. If that also fails, the earlier addresses stay.
                        socket = addressSelector.TryConnect(localPort, remotePort, IsSecured());
                        if (socket == null) {
                            Host.FireLog(3, "HappyEyeballs: Failed to connected to remote host with IPv6", "Info");
                            try {
                                IPAddress local = StringUtil.IsEmpty(localHost) ? IPAddress.Any : NetHelpers.ResolveAddress(localHost, false);
                                IPAddress remote = NetHelpers.ResolveAddress(remoteHost, false);
                                remoteAddress = remote;
                                localAddress = local;
                            }
                            catch (Exception) {
                            }
                        }
                        else {
                            Host.FireLog(3, "HappyEyeballs: Connected to remote host with IPv6 successfully", "Info");
                        }
                    }
                }

                // A new socket is created here when no connected one exists, using the family of
                // the final remoteAddress.
                if (socket == null || !socket.Connected) {
                    socket = new Socket(remoteAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                }

                if (IsSecured()) {
                    socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                }
            }

            ActiveSocket = socket;

            // For an unconnected socket, ReadLock is taken here and the connect is started on the
            // thread pool without awaiting, so this method returns before the connect finishes. An
            // already connected socket goes straight to FinishConnectAsync.
            if (!socket.Connected) {
                HoldsReadLock = true;
                await ReadLock.WaitAsync(Host.cancellationToken);
                Task.Run(() => ConnectSocketAsync(socket));
            }
            else {
                PendingSignal = new TaskCompletionSource<int>();
                await FinishConnectAsync(socket);
            }
        }

        /// <summary>
        /// Binds and connects the socket OnStartAsync made active. It returns at once if another
        /// socket has replaced it. Failures are not thrown: they are stored in LastError, and
        /// FinishConnectAsync reports them.
        /// </summary>
        private async Task ConnectSocketAsync(object socket) {
            if (socket != (object)ActiveSocket) {
                return;
            }

            connecting = true;
            CodecException connectError = null;
            try {
                if (!ActiveSocket.Connected) {
                    // Port scan: the start is 512 plus the monotonic clock modulo 300, and the
                    // scan runs upward to 999. For example, clock 1000223 gives 223 and a start of
                    // 735, so up to 265 ports are tried. If every bind fails, code 5001 is set.
                    if (localPort == 0 && ((SocketConnection)this).IsReady()) {
                        bool bound = false;
                        int port = 512 + (int)(Clock.MonotonicMilliseconds() % 300L);
                        while (!bound && port < 1000) {
                            try {
                                ActiveSocket.Bind(new IPEndPoint(localAddress, port));
                                bound = true;
                            }
                            catch (SocketException) {
                                Host.NotifyReadCompleted(0);
                            }

                            port++;
                        }

                        if (!bound) {
                            LastError = new CodecException(5001, "All addresses are in use at this moment.");
                        }
                    }
                    else {
                        try {
                            ActiveSocket.Bind(new IPEndPoint(localAddress, localPort));
                        }
                        catch (Exception ex) {
                            // On Mono a failed bind to port 0 is ignored and the connect proceeds
                            // unbound.
                            if (CryptoProviderBase.IsMono() && localPort == 0) {
                            }
                            else {
                                if (localPort == 0) {
                                    LastError = new CodecException(ex, 5001, string.Format("Could not bind to LocalAddress ({0}). Error: {1}", localAddress, ex.Message));
                                }
                                else {
                                    LastError = new CodecException(ex, 5001, string.Format("Could not bind to LocalAddress or LocalPort ({0}:{1}). Error: {2}", localAddress, localPort, ex.Message));
                                }
                            }
                        }
                    }

                    if (LastError == null) {
                        SocketAsyncEventArgs args = new SocketAsyncEventArgs();
                        args.RemoteEndPoint = new IPEndPoint(remoteAddress, remotePort);
                        SocketAwaitable awaitable = new SocketAwaitable(args);
                        try {
                            try {
                                PendingSignal = new TaskCompletionSource<int>();
                                // Turns the socket awaitable into a task through OnCompleted.
                                // GetResult then surfaces a connect failure, which becomes code
                                // 700.
                                SocketAwaitable connectAwaiter = SocketExtensions.ConnectAwaitable(ActiveSocket, awaitable).GetAwaiter();
                                if (!connectAwaiter.IsCompleted) {
                                    TaskCompletionSource<int> completion = new TaskCompletionSource<int>();
                                    ((INotifyCompletion)connectAwaiter).OnCompleted(() => completion.TrySetResult(0));
                                    await completion.Task;
                                }

                                connectAwaiter.GetResult();
                            }
                            catch (Exception ex) {
                                LastError = new CodecException(ex, 700, "Connection failed: " + ex.Message);
                            }
                        }
                        finally {
                            args.Dispose();
                        }
                    }
                }

                UserBuffer = Host.allowInsecure ? new byte[ReceiveBuffer.Length] : null;
                // The error is captured before FinishConnectAsync, because its failure path clears
                // LastError.
                connectError = LastError;
                await FinishConnectAsync(ActiveSocket);
            }
            catch {
                connectError = connectError ?? LastError;
            }

            // In mode 3 a success records the family, so the next OnStartAsync for the same hosts
            // skips TryConnect. A failure resets the selector, so selection runs again.
            if (IsPaused() == 3) {
                if (connectError == null) {
                    addressSelector.SetDecided(true);
                    addressSelector.SetIPv6(remoteAddress.AddressFamily == AddressFamily.InterNetworkV6);
                    Host.FireLog(3, "HappyEyeballs: Connected to remote host with " + (addressSelector.IsIPv6() ? "IPv6" : "IPv4") + " successfully", "Info");
                }
                else {
                    Host.FireLog(3, "Failed to connect to the remote host", "Info");
                    addressSelector.Reset();
                }
            }
        }

        /// <summary>
        /// Copies the stored settings onto a freshly connected socket. Each option is tried on its
        /// own; when the socket rejects one, its current value is read back into the field so the
        /// getters match the socket. Buffer sizes of 2048 or less are left at the system default.
        /// </summary>
        private void ApplySocketOptions() {
            ActiveSocket.Blocking = BlockingMode;
            try {
                ActiveSocket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, this.debugEnabled ? 1 : 0);
            }
            catch {
                try {
                    this.debugEnabled = (int)ActiveSocket.GetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug) == 1;
                }
                catch {
                }
            }

            try {
                // SetUpdatesAsync swallows its own socket errors, so this readback runs only if
                // something else in it throws.
                SetUpdatesAsync(keepAliveEnabled);
            }
            catch {
                try {
                    keepAliveEnabled = (int)ActiveSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive) == 1;
                }
                catch {
                }
            }

            try {
                if (receiveBufferSize > 2048) {
                    ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, receiveBufferSize);
                }
            }
            catch {
                try {
                    receiveBufferSize = (int)ActiveSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer);
                }
                catch {
                }
            }

            try {
                if (sendBufferSize > 2048) {
                    ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, sendBufferSize);
                }
            }
            catch {
                try {
                    sendBufferSize = (int)ActiveSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer);
                }
                catch {
                }
            }

            // Same linger mapping as SetStatusFlag. A failure here is ignored without a readback.
            LingerOption option = null;
            try {
                if (lingerEnabled) {
                    if (lingerTime == 0) {
                        option = new LingerOption(false, 0);
                    }
                    else {
                        option = new LingerOption(true, lingerTime);
                    }
                }
                else {
                    option = new LingerOption(true, 0);
                }

                ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, option);
            }
            catch {
            }
        }

        /// <summary>
        /// Tears the connection down. ActiveSocket is cleared first so every loop comparing against
        /// it stops. Clearing Flushed and UpdatesEnabled prevents new receives. Errors are
        /// reported, never thrown.
        /// </summary>
        protected override async Task OnResetAsync() {
            Flushed = (UpdatesEnabled = false);
            Socket socket = ActiveSocket;
            ActiveSocket = null;
            if (socket != null) {
                // A socket still in the middle of connecting gets no Shutdown and is only closed.
                if (!connecting || socket.Connected) {
                    try {
                        socket.Shutdown(SocketShutdown.Receive);
                    }
                    catch (Exception ex) {
                        ReportError(new CodecException(ex));
                    }

                    // After receive shutdown, waits while a write is in progress and ShutdownState
                    // is neither 0 nor 2. The thread named in WorkerThread skips the wait, since
                    // it would be waiting on itself.
                    while (Closing && ShutdownState != 0 && !(ShutdownState == 2)) {
                        if (WorkerThread == NetHelpers.GetCurrentThread()) {
                            break;
                        }

                        await Host.WaitForTimeoutAsync();
                    }

                    try {
                        socket.Shutdown(SocketShutdown.Send);
                    }
                    catch (Exception ex) {
                        ReportError(new CodecException(ex));
                    }
                }

                try {
                    socket?.Close();
                }
                catch (Exception ex) {
                    ReportError(new CodecException(ex));
                }
            }

            // The ring is emptied so the next connect starts at offset 0.
            ReadOffset = (ScanOffset = (WriteOffset = 0));
            ShutdownState = 0;
        }

        /// <summary>
        /// Prefers the first address of the family useIPv6 asks for and otherwise keeps the first
        /// entry. Failures, including an empty list, go to Host.lastError instead of being thrown.
        /// </summary>
        private async Task ResolveLocalHostAsync() {
            try {
                IPHostEntry entry = await Dns.GetHostEntryAsync(localHost);
                localAddress = entry.AddressList[0];
                for (int index = 0; index < entry.AddressList.Length; index++) {
                    if (entry.AddressList[index].AddressFamily == (useIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork)) {
                        localAddress = entry.AddressList[index];
                        break;
                    }
                }
            }
            catch (Exception ex) {
                Host.lastError = new CodecException(ex);
            }
        }

        private async Task ResolveRemoteHostAsync() {
            try {
                // The blocking DNS lookup runs on the thread pool; address selection then follows
                // the same rule as ResolveLocalHostAsync.
                IPHostEntry entry = await Task.Run<IPHostEntry>(GetRemoteHostEntry);
                remoteAddress = entry.AddressList[0];
                for (int index = 0; index < entry.AddressList.Length; index++) {
                    if (entry.AddressList[index].AddressFamily == (useIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork)) {
                        remoteAddress = entry.AddressList[index];
                        break;
                    }
                }

                // Mode 2 applies the same family alignment as for an IP literal in
                // SetRemoteHostAsync.
                if (ipVersion == 2) {
                    useIPv6 = remoteAddress.AddressFamily == AddressFamily.InterNetworkV6;

                    if (localAddress != null && !(localAddress.AddressFamily == remoteAddress.AddressFamily)) localAddress = null;
                }
            }
            catch (Exception ex) {
                Host.lastError = new CodecException(ex);
            }

            ((CryptoProviderBase)Host).ThrowPendingErrors();
            // Whatever the outcome, the host's ThrowPendingErrors and GetLastMessage are called
            // afterwards.
            this.GetLastMessage();
        }

        /// <summary>
        /// Background poller started by WriteCoreAsync on would-block. It polls the captured socket
        /// every 10 microseconds until ReadReady is set and quits if the socket is replaced. Poll
        /// errors are ignored and the loop polls again.
        /// </summary>
        private void WaitForWritable(object state) {
            PollState pollState = (PollState)state;
            object socket = pollState.Socket;
            while (!ReadReady) {
                if (ActiveSocket == null || !(socket == (object)ActiveSocket)) {
                    return;
                }

                try {
                    ReadReady = ActiveSocket.Poll(10, SelectMode.SelectWrite);
                }
                catch (Exception) {
                }
            }

            if (!(socket == (object)ActiveSocket)) {
            }
            else {
                // A writer that gave up is no longer waiting on ReadReady, so the host is
                // refreshed instead (not awaited).
                ReadReady = true;
                if (!pollState.IsBlocking) {
                    HostRefreshAsync();
                }

                this.GetLastMessage();
            }
        }

        /// <summary>
        /// Completes a connect attempt. On success it applies options, marks the connection open
        /// (ShutdownState 1), starts the first receive under ReadLock, runs ResetAsync and
        /// completes PendingSignal. On failure it shuts down and reports LastError. Any exception
        /// faults PendingSignal, so whoever awaits it sees the error.
        /// </summary>
        private async Task FinishConnectAsync(object socket) {
            try {
                connecting = false;
                if (ActiveSocket == null ? false : ActiveSocket.Connected) {
                    ApplySocketOptions();
                    ShutdownState = 1;
                    await ReadLock.WaitAsync(Host.cancellationToken);
                    // Setting Flushed is what lets OnDisconnectAsync start the first receive.
                    ReadReady = (Flushed = true);
                    GetLastMessage();
                    await OnDisconnectAsync();
                    try {
                        try {
                            await ResetAsync();
                            if (PendingSignal != null) {
                                TaskCompletionSource<int> signal = PendingSignal;
                                if (signal != null) {
                                    signal.TrySetResult(0);
                                    PendingSignal = null;
                                }
                            }
                        }
                        catch (CodecException ex) {
                            // Code 303 with a configured path that does not exist on disk shuts
                            // the connection down and reports the error instead of rethrowing. The
                            // finally below still releases ReadLock.
                            if (ex.GetCode() == 303 && ((ITimeoutSettings)Host).GetConfiguredPath().Length > 0 && !File.Exists(((ITimeoutSettings)Host).GetConfiguredPath())) {
                                try {
                                    await ShutdownAsync();
                                }
                                catch {
                                }

                                await ReportErrorAsync(ex);
                                return;
                            }

                            throw ex;
                        }
                    }
                    finally {
                        ReadLock.Release();
                    }

                    // If a reset or reconnect swapped the socket during the steps above, the old
                    // connection does not flush.
                    if (!(socket == (object)ActiveSocket)) {
                        return;
                    }

                    await FlushAsync();
                }
                else {
                    await ShutdownAsync();
                    await ReportErrorAsync(LastError);
                    // LastError is cleared under ReadLock so the next attempt starts without the
                    // old error.
                    await ReadLock.WaitAsync(Host.cancellationToken);
                    LastError = null;
                    ReadLock.Release();
                }

                GetLastMessage();
            }
            catch (Exception error) {
                ReportError(error as CodecException ?? new CodecException(error));
                TaskCompletionSource<int> signal = PendingSignal;
                if (signal != null) {
                    signal.TrySetException(error);
                    PendingSignal = null;
                }
            }
        }

        /// <summary>
        /// Synchronous DNS call, kept off the caller's thread by the Task.Run in
        /// ResolveRemoteHostAsync.
        /// </summary>
        private IPHostEntry GetRemoteHostEntry() {
            return Dns.GetHostEntry(remoteHost);
        }

        /// <summary>
        /// Shared between WriteCoreAsync and WaitForWritable: the socket to watch and whether the
        /// writer is still waiting on it.
        /// </summary>
        private sealed class PollState {
            public object Socket = null;

            public bool IsBlocking = false;

            public PollState(object socket, bool isBlocking) {
                Socket = socket;
                IsBlocking = isBlocking;
            }
        }

        /// <summary>
        /// Remembers the last local and remote host pair and, for mode 3, which address family to
        /// use. Its addresses come only from a successful TryConnect, and a decision made from
        /// literals leaves them null.
        /// </summary>
        private sealed class AddressSelector {
            private string localHost = "";

            private string remoteHost = "";

            private bool decided = false;

            private bool ipv6 = false;

            public IPAddress LocalAddress = null;

            public IPAddress RemoteAddress = null;

            public AddressSelector() {
            }

            public bool HasDecided() {
                return decided;
            }

            public void SetDecided(bool value) {
                decided = value;
            }

            public bool IsIPv6() {
                return this.ipv6;
            }

            public void SetIPv6(bool value) {
                this.ipv6 = value;
            }

            public IPAddress GetLocalAddress() {
                return this.LocalAddress;
            }

            public IPAddress GetRemoteAddress() {
                return RemoteAddress;
            }

            /// <summary>
            /// Recomputes only when the host pair changes, so a decision survives repeated connects
            /// to the same hosts. Because | binds tighter than &amp;&amp;, the first test reads
            /// localEmpty &amp;&amp; (remoteIPv4 | remoteIPv6). Examples: "" with "::1" is decided
            /// as IPv6; "" with a host name is undecided with IPv6 to try first.
            /// </summary>
            public void SelectAddresses(string local, string remote) {
                if (!localHost.Equals(local) || !remoteHost.Equals(remote)) {
                    localHost = local;
                    remoteHost = remote;
                    this.LocalAddress = null;
                    RemoteAddress = null;
                    bool localEmpty = local.Length == 0;
                    bool localIPv4 = this.IsIPv4Literal(local);
                    bool localIPv6 = IsIPv6Literal(local);
                    bool remoteIPv4 = this.IsIPv4Literal(remote);
                    bool remoteIPv6 = IsIPv6Literal(remote);
                    if (localEmpty && remoteIPv4 | remoteIPv6) {
                        decided = true;
                        this.ipv6 = remoteIPv6;
                    }
                    else if (!localEmpty && localIPv4 | localIPv6 | remoteIPv4 | remoteIPv6) {
                        decided = true;
                        this.ipv6 = remoteIPv6;
                    }
                    else {
                        decided = false;
                        this.ipv6 = true;
                    }
                }
            }

            /// <summary>
            /// Forgets the host pair, so the next SelectAddresses recomputes. The cached addresses
            /// are cleared there when the pair differs.
            /// </summary>
            public void Reset() {
                decided = false;
                this.ipv6 = false;
                localHost = "";
                remoteHost = "";
            }

            /// <summary>
            /// A blocking bind and connect, trying the IPv6 path first with IPv6Any as the default
            /// local address. Success records both addresses and marks the family decided; any
            /// failure returns null with ipv6 false.
            /// </summary>
            public Socket TryConnect(int localPort, int remotePort, bool reuseAddress) {
                IPAddress local = IPAddress.IPv6Any;
                IPAddress remote = null;
                try {
                    if (!StringUtil.IsEmpty(localHost)) {
                        local = NetHelpers.ResolveAddress(localHost, true);
                    }

                    remote = NetHelpers.ResolveAddress(remoteHost, true);
                    Socket socket = new Socket(remote.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    if (reuseAddress) {
                        socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                    }

                    socket.Bind(new IPEndPoint(local, localPort));
                    socket.Connect(new IPEndPoint(remote, remotePort));
                    this.ipv6 = true;
                    decided = true;
                    this.LocalAddress = local;
                    RemoteAddress = remote;
                    return socket;
                }
                catch (Exception) {
                    this.ipv6 = false;
                    return null;
                }
            }

            /// <summary>
            /// Empty strings and names are not literals; only an address that parses with the IPv6
            /// family counts.
            /// </summary>
            private bool IsIPv6Literal(string value) {
                if (value.Length == 0) return false;
                else {
                    IPAddress address = null;
                    if (!IPAddress.TryParse(value, out address)) return false;
                    else return address.AddressFamily == AddressFamily.InterNetworkV6;
                }
            }

            /// <summary>
            /// Same test as IsIPv6Literal for the IPv4 family.
            /// </summary>
            private bool IsIPv4Literal(string value) {
                if (value.Length == 0) return false;
                else {
                    IPAddress address = null;
                    if (!IPAddress.TryParse(value, out address)) return false;
                    else return address.AddressFamily == AddressFamily.InterNetwork;
                }
            }
        }
    }
}
