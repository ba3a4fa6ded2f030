/*
 * Runs a TCP listening socket for a connection handler. StartAsync resolves the local host to an
 * address, creates and configures the socket, and binds it, optionally walking a comma-separated
 * port range when a bind fails. It then starts AcceptLoopAsync on the thread pool and waits until
 * that loop sets the listening flag. The loop passes each incoming socket to the subclass through
 * HasConnectionSlot and HandleAcceptedSocketAsync, and closes any socket that is refused.
 * GetClientId and CloseSocketAsync stop it by clearing the flag, closing the socket and optionally
 * waiting until the loop has cleared its shared state.
 */
namespace CloudStorage2
{
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using System.Threading.Tasks;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Subclasses decide how many connections fit and what happens to each accepted socket; this
    /// base owns binding, the accept loop and shutdown.
    /// </summary>
    internal abstract class TcpServerBase : ConnectionHandler
    {
        /// <summary>
        /// Checked by the accept loop before each accepted socket is handed on; false makes the
        /// loop report "Out of connection slots." and close the socket.
        /// </summary>
        protected internal abstract bool HasConnectionSlot();

        /// <summary>
        /// Returns whether the subclass took the socket; on false the accept loop shuts it down and
        /// closes it. Exceptions thrown here are caught by the loop, which closes the socket and
        /// reports them.
        /// </summary>
        protected internal abstract Task<bool> HandleAcceptedSocketAsync(Socket sock);

        /// <summary>
        /// Cleared by the accept loop on exit; CloseSocketAsync treats a non-null value as still
        /// running and, when draining, polls every 20 ms until it is null.
        /// </summary>
        public Thread listenThread = null;

        private Socket serverSocket = null;

        /// <summary>
        /// Applied in StartAsync both as ExclusiveAddressUse and as the inverse of ReuseAddress, so
        /// it must be set before starting to take effect.
        /// </summary>
        protected internal bool exclusiveAddress = true;

        /// <summary>
        /// Zero selects the default backlog of 50 passed to Listen.
        /// </summary>
        protected internal int backlog = 0;

        /// <summary>
        /// Set true by the accept loop itself once it runs, which is what StartAsync waits on;
        /// CloseSocketAsync clears it to stop the loop.
        /// </summary>
        protected internal bool listening = false;

        /// <summary>
        /// When no host name is set and the server is not listening, GetLocalHost reports
        /// GetDefaultHost instead of an empty string.
        /// </summary>
        protected internal bool useLocalHostName = false;

        /// <summary>
        /// Lets StartAsync retry socket creation with AnyAddressProvider's address when no host was
        /// given and the first creation failed.
        /// </summary>
        protected internal bool useAnyAddressFallback = false;

        /// <summary>
        /// Comma-separated ports or ranges such as "a-b" or "a-", consumed by FindAvailablePort;
        /// empty means only the configured port is tried.
        /// </summary>
        private string portRange = "";

        /// <summary>
        /// Last port tried or bound from the range; it starts at -1 so the first FindAvailablePort
        /// call returns the first range start.
        /// </summary>
        private int boundPort = -1;

        /// <summary>
        /// Only stored and reported back through the UseBackgroundThread setting.
        /// </summary>
        private bool useBackgroundThread = false;

        /// <summary>
        /// Reused for every accept; the loop clears AcceptSocket before each await so a stale
        /// client is not read back.
        /// </summary>
        protected System.Net.Sockets.SocketAsyncEventArgs acceptArgs = new System.Net.Sockets.SocketAsyncEventArgs();

        protected SocketAwaitable acceptAwaitable = null;

        internal TcpServerBase(object owner, object context)
            : base(owner, context)
        {
            // Wraps the single event args so the accept loop can await it repeatedly.
            this.acceptAwaitable = new SocketAwaitable(this.acceptArgs);
        }

        /// <summary>
        /// Handles four settings by name: each returns its value when the request asks for one, or
        /// else applies the supplied boolean and returns an empty string. Unknown names go to the
        /// base handler.
        /// </summary>
        protected internal override async Task<string> ReadRecordAsync(ApiRequest setting)
        {
            if (setting.NameEquals("BindExclusively"))
            {
                if (setting.AsksForValue())
                {
                    return this.GetAlpnProtocols().ToString();
                }
                else
                {
                    this.SetExclusiveAddress(setting.ValueAsBool());
                }
            }
            else if (setting.NameEquals("ShareLocalPort"))
            {
                if (setting.AsksForValue())
                {
                    // ShareLocalPort is the inverse of the exclusive-address flag, so an exclusive
                    // socket reads as "false".
                    return this.GetAlpnProtocols() ? "false" : "true";
                }
                else
                {
                    this.SetExclusiveAddress(!setting.ValueAsBool());
                }
            }
            else if (setting.NameEquals("ServerSocketHandle"))
            {
                if (setting.AsksForValue())
                {
                    // Empty when there is no socket or its handle is zero, for example before
                    // StartAsync or after the loop has exited.
                    return !(this.serverSocket == null || this.serverSocket.Handle == System.IntPtr.Zero) ? this.serverSocket.Handle.ToString() : "";
                }
            }
            else if (setting.NameEquals("UseBackgroundThread"))
            {
                if (setting.AsksForValue())
                {
                    return this.useBackgroundThread.ToString();
                }
                else
                {
                    this.useBackgroundThread = setting.ValueAsBool();
                }
            }
            else
            {
                string result = await base.ReadRecordAsync(setting);
                return result;
            }
            return "";
        }

        public override void SetLocalPort(int value)
        {
            // The lock pairs this check with the listening state; the port cannot change once the
            // socket is bound.
            lock (this.syncObject)
            {
                if (this.listening)
                {
                    throw new CodecException(106, "Cannot change LocalPort when Listening is true.");
                }
                base.SetLocalPort(value);
            }
        }

        public override void SetLocalHost(string value)
        {
            lock (this.syncObject)
            {
                if (this.listening)
                {
                    throw new CodecException(107, "Cannot change LocalHost when Listening is true.");
                }
                // Kept locally for GetLocalHost and also pushed to the engine, with null passed on
                // as an empty string.
                this.localHostName = value;
                this.engine.SetLocalHost(StringUtil.NullToEmpty(value));
            }
        }

        public override int GetLocalPort()
        {
            lock (this.syncObject)
            {
                // While listening, the real port is read from the socket, which differs from the
                // configured one when a port range picked another.
                return this.listening ? NetHelpers.GetLocalPort(this.serverSocket) : base.GetLocalPort();
            }
        }

        public override string GetLocalHost()
        {
            // Order of precedence: the socket's actual address while listening, then an explicit
            // host name, then the default host if useLocalHostName is set, else empty, which
            // StartAsync treats as binding to any address.
            lock (this.syncObject)
            {
                if (this.listening)
                {
                    return NetHelpers.GetLocalAddress(this.serverSocket);
                }
                if (this.localHostName != null && this.localHostName.Length > 0)
                {
                    return this.localHostName;
                }
                if (this.useLocalHostName)
                {
                    return this.GetDefaultHost();
                }
                return "";
            }
        }

        protected internal virtual string GetDefaultHost()
        {
            return NetHelpers.GetHostName();
        }

        public void SetExclusiveAddress(bool value)
        {
            this.exclusiveAddress = value;
        }

        /// <summary>
        /// Returns the exclusive-address flag used by the BindExclusively and ShareLocalPort
        /// settings.
        /// </summary>
        public bool GetAlpnProtocols()
        {
            return this.exclusiveAddress;
        }

        /// <summary>
        /// Returns the listening flag.
        /// </summary>
        public bool GetWriteTimeout()
        {
            return this.listening;
        }

        /// <summary>
        /// True starts and false stops. Starting while already listening first closes the current
        /// socket and waits for its accept loop to finish.
        /// </summary>
        public virtual async Task StartAsync(bool isStarting)
        {
            if (isStarting)
            {
                if (this.listening)
                {
                    await this.GetClientId();
                }
                this.UpdateEffectiveMode();
                // Security modes 0 and 1 need a signing certificate and valid SSL protocols and
                // cipher suites, all checked before any socket is created, so a bad setup fails
                // without binding.
                if (this.GetSecurityMode() == 1 || this.GetSecurityMode() == 0)
                {
                    if (this.GetSigningCertificate() == null)
                    {
                        string message = "A valid certificate is required before the server can be activated.";
                        throw new CodecException(282, message);
                    }
                    this.ValidateSslProtocols();
                    ConnectionHandler.ValidateCipherSuites(this.HasStatusFlags(), this.GetCipherSuites());
                }
                System.Net.IPAddress address = null;
                string host = this.GetLocalHost();
                int port = this.GetLocalPort();
                System.Exception error = null;
                try
                {
                    // Default is the wildcard address: IPv6 when GetTransportKeepAlive is true,
                    // otherwise IPv4.
                    address = this.GetTransportKeepAlive() ? System.Net.IPAddress.IPv6Any : System.Net.IPAddress.Any;
                    if (host.Length > 0)
                    {
                        // A literal IP skips DNS. For a name, the first resolved address is used
                        // unless one matches the preferred family; a name resolving to [IPv6,
                        // IPv4] yields the IPv4 one when GetTransportKeepAlive is false.
                        bool needsLookup = !System.Net.IPAddress.TryParse(host.Trim(), out address);
                        System.Net.IPHostEntry entry = needsLookup ? System.Net.Dns.GetHostEntry(host) : null;
                        if (entry != null && entry.AddressList.Length != 0)
                        {
                            address = entry.AddressList[0];
                            for (int index = 0; index < entry.AddressList.Length; index++)
                            {
                                if (entry.AddressList[index].AddressFamily == (this.GetTransportKeepAlive() ? System.Net.Sockets.AddressFamily.InterNetworkV6 : System.Net.Sockets.AddressFamily.InterNetwork))
                                {
                                    address = entry.AddressList[index];
                                    break;
                                }
                            }
                        }
                    }
                    this.serverSocket = new System.Net.Sockets.Socket(address.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                }
                catch (System.Exception ex)
                {
                    // Any failure here, DNS errors included, is kept in error so the fallback
                    // below can still run and the final message can include it.
                    this.serverSocket = null;
                    error = ex;
                }
                try
                {
                    // The fallback is used only when no host was configured, so an explicit host
                    // that cannot be used is never silently replaced.
                    if (this.serverSocket == null && (host == null || host.Length == 0) && this.useAnyAddressFallback)
                    {
                        address = AnyAddressProvider.AnyAddress();
                        this.serverSocket = new System.Net.Sockets.Socket(address.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                    }
                }
                catch (System.Exception ex)
                {
                    this.serverSocket = null;
                    error = ex;
                }
                if (this.serverSocket == null)
                {
                    string message = "Could not create server socket";
                    if (error != null)
                    {
                        message += ": " + CodecException.FormatMessage(error);
                    }
                    else
                    {
                        message += ".";
                    }
                    // The error code comes from the caught exception only for socket exceptions;
                    // otherwise it is 0.
                    throw new CodecException(error is System.Net.Sockets.SocketException ? CodecException.GetErrorCode(error) : 0, message);
                }
                try
                {
                    try
                    {
                        // For an IPv6 socket with GetTransportTtl equal to 2, IPv6Only is cleared
                        // so IPv4-mapped clients are accepted too; a failure here is ignored.
                        if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 && this.GetTransportTtl() == 2)
                        {
                            this.serverSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.IPv6, System.Net.Sockets.SocketOptionName.IPv6Only, false);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                    try
                    {
                        // ExclusiveAddressUse is set only when the Mono.Runtime type is not found.
                        if (System.Type.GetType("Mono.Runtime", false) == null)
                        {
                            this.serverSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ExclusiveAddressUse, this.exclusiveAddress ? 1 : 0);
                        }
                    }
                    catch (System.TypeLoadException)
                    {
                    }
                    // ReuseAddress is written only when its current state disagrees with the flag:
                    // exclusive means reuse off, shared means reuse on.
                    bool reuseDisabled = (int)this.serverSocket.GetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReuseAddress) != 1;
                    if (!(reuseDisabled == this.exclusiveAddress))
                    {
                        this.serverSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReuseAddress, this.exclusiveAddress ? 0 : 1);
                    }
                }
                catch (System.Exception ex)
                {
                    this.serverSocket = null;
                    string message = "Could not configure server socket: " + CodecException.FormatMessage(ex);
                    throw new CodecException(ex is System.Net.Sockets.SocketException ? CodecException.GetErrorCode(ex) : 0, message);
                }
                if (this.portRange != null && this.portRange.Length > 0)
                {
                    // With a port range, the starting port comes from the range rather than from
                    // LocalPort, and it continues after the port kept from a previous start.
                    this.boundPort = TcpServerBase.FindAvailablePort(this.portRange, this.boundPort);
                    port = this.boundPort;
                }
                // The port where the search began; if the range wraps back to it, every port has
                // been tried and the bind fails.
                int firstPort = this.boundPort;
                while (true)
                {
                    try
                    {
                        this.serverSocket.Bind(new System.Net.IPEndPoint(address, port));
                        this.serverSocket.Listen(this.backlog == 0 ? 50 : this.backlog);
                        this.boundPort = port;
                        break;
                    }
                    catch (System.Exception ex)
                    {
                        int code = CodecException.GetErrorCode(ex);
                        string message = "Could not bind server socket: " + CodecException.FormatMessage(ex);
                        bool giveUp = true;
                        // Example with range "8000-8002": 8000 fails, so 8001 is tried, then 8002;
                        // after that the search wraps to 8000, which equals the first port, so the
                        // exception is thrown. Without a range, the first failure is final.
                        if (this.portRange != null && this.portRange.Length != 0)
                        {
                            this.boundPort = TcpServerBase.FindAvailablePort(this.portRange, this.boundPort);
                            giveUp = this.boundPort == -1;
                        }
                        if (giveUp)
                        {
                            this.serverSocket = null;
                            throw new CodecException(code, message);
                        }
                        if (this.boundPort == firstPort)
                        {
                            this.serverSocket = null;
                            throw new CodecException(code, message);
                        }
                        port = this.boundPort;
                        // Intermediate bind failures are only reported, and the loop retries with
                        // the new port.
                        this.FireError(code, message);
                    }
                }
                try
                {
                    // The accept loop runs on the thread pool, and ProcessAsync(1) is pumped until
                    // the loop sets listening, so the loop is running when StartAsync returns.
                    Task acceptLoop = Task.Run(new Func<Task>(this.RunAcceptLoopAsync));
                    while (!this.listening)
                    {
                        await this.ProcessAsync(1);
                    }
                }
                catch (CodecException ex)
                {
                    CodecException failure = ex;
                    // A failure while waiting closes the socket before the exception is rethrown.
                    await this.GetClientId();
                    throw failure;
                }
            }
            else
            {
                if (this.listening)
                {
                    await this.GetClientId();
                }
            }
        }

        /// <summary>
        /// Scans the entries in order. A range whose low end exceeds currentPort returns that low
        /// end; a range whose high end exceeds currentPort returns currentPort + 1; otherwise it
        /// wraps to the first range's start. For "5000-5002,6000": 5002 gives 6000, and 6000 gives
        /// 5000. Entries that fail to parse are skipped, and with no usable entry the result is -1.
        /// </summary>
        public static int FindAvailablePort(string ranges, int currentPort)
        {
            string[] entries = StringUtil.SplitText(ranges, ",", true);
            int firstPort = -1;
            for (int index = 0; index < entries.Length; index++)
            {
                if (entries[index].Length == 0)
                {
                    continue;
                }
                if (entries[index].Trim().EndsWith("-", System.StringComparison.Ordinal))
                {
                    // An open-ended entry such as "9000-" becomes "9000-65535".
                    entries[index] += "65535";
                }
                string[] bounds = StringUtil.SplitText(entries[index], "-", true);
                int low = 0;
                try
                {
                    if (bounds.Length != 0)
                    {
                        low = int.Parse(bounds[0]);
                        if (firstPort < 0)
                        {
                            firstPort = low;
                        }
                        if (low > currentPort)
                        {
                            return low;
                        }
                    }
                    if (bounds.Length > 1)
                    {
                        int high = int.Parse(bounds[1]);
                        if (currentPort < high)
                        {
                            return currentPort + 1;
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return firstPort;
        }

        /// <summary>
        /// Closes the listening socket and waits for the accept loop to finish.
        /// </summary>
        protected internal async Task GetClientId()
        {
            await this.CloseSocketAsync(true);
        }

        protected internal virtual async Task CloseSocketAsync(bool waitForDrain)
        {
            // Returns at once when neither the listening flag nor a listen thread is set, so it
            // can be called repeatedly.
            if (!this.listening && this.listenThread == null)
            {
                return;
            }
            // Clearing the flag first makes the accept loop stop at its next check.
            this.listening = false;
            if (this.serverSocket != null)
            {
                try
                {
                    // Closing the socket makes the pending accept fail; the loop swallows that
                    // socket exception and then sees listening is false.
                    this.serverSocket.Close();
                }
                catch (System.IO.IOException)
                {
                }
            }
            NetHelpers.NoOp(this.syncObject);
            if (waitForDrain)
            {
                // Draining polls until the accept loop has cleared listenThread and serverSocket
                // on its way out.
                while (this.listenThread != null)
                {
                    await NetHelpers.DelayMilliseconds(this.syncObject, 20);
                }
                while (this.serverSocket != null)
                {
                    await this.WaitForTimeoutAsync();
                }
            }
        }

        /// <summary>
        /// Sets listening itself, which ends StartAsync's wait. Each pass waits for one client,
        /// then either refuses it for lack of slots or passes it to HandleAcceptedSocketAsync.
        /// Socket and IO errors from the accept are swallowed so the flag is rechecked; others go
        /// to FireError. On exit serverSocket and listenThread are cleared, which CloseSocketAsync
        /// waits for.
        /// </summary>
        protected internal virtual async Task AcceptLoopAsync()
        {
            this.listening = true;
            while (this.listening)
            {
                // Rechecked under syncObject, the same lock the host and port setters use.
                lock (this.syncObject)
                {
                    if (!this.listening)
                    {
                        break;
                    }
                }
                try
                {
                    this.acceptArgs.AcceptSocket = null;
                    await SocketExtensions.AcceptAwaitable(this.serverSocket, this.acceptAwaitable);
                    System.Net.Sockets.Socket client = this.acceptArgs.AcceptSocket;
                    if (!this.HasConnectionSlot())
                    {
                        this.FireError(0, "Out of connection slots.");
                        try
                        {
                            client.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                        }
                        catch (System.Exception)
                        {
                        }
                        try
                        {
                            client.Close();
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            bool accepted = await this.HandleAcceptedSocketAsync(client);
                            if (!accepted)
                            {
                                try
                                {
                                    client.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                                }
                                catch (System.Exception)
                                {
                                }
                                try
                                {
                                    client.Close();
                                }
                                catch (System.Exception)
                                {
                                }
                            }
                            // If the server was stopped while a client was being handled, the loop
                            // clears its state and returns at once.
                            if (!this.listening)
                            {
                                this.serverSocket = null;
                                this.listenThread = null;
                                NetHelpers.NoOp(this.syncObject);
                                return;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // A handler exception closes the client and is reported as a listening
                            // error; the loop then goes on accepting.
                            try
                            {
                                client.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                            }
                            catch (System.Exception)
                            {
                            }
                            try
                            {
                                client.Close();
                            }
                            catch (System.Exception)
                            {
                            }
                            string message = "Listening error: " + CodecException.FormatMessage(ex);
                            this.FireError(0, message);
                            this.o(ex);
                        }
                    }
                }
                catch (System.Net.Sockets.SocketException)
                {
                }
                catch (System.IO.IOException)
                {
                }
                catch (System.Exception ex)
                {
                    this.FireError(0, CodecException.FormatMessage(ex));
                }
            }
            lock (this.syncObject)
            {
                this.serverSocket = null;
                NetHelpers.NoOp(this.syncObject);
            }
            this.listenThread = null;
        }

        /// <summary>
        /// Lets Task.Run take the accept loop as a Func&lt;Task&gt;.
        /// </summary>
        private async Task RunAcceptLoopAsync()
        {
            await this.AcceptLoopAsync();
        }
    }
}
