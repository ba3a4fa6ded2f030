/*
 * Wraps a datagram socket behind an activate and deactivate model with asynchronous receive and
 * host resolution. Hosts, ports, buffer sizes and QoS values are cached in fields and applied when
 * SetActive(true) runs CreateSocket, which binds, tunes options, optionally connects and posts the
 * first receive. Each completed receive runs OnReceive under SyncRoot, hands a copied packet to
 * OnDataReceived and posts the next one. Sends go through SendData, which uses the writable flag
 * and a helper thread when the socket would block. Host lookups are tagged with resolveSequence,
 * so stale answers are dropped while the setter waits.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CloudStorage2
{
    /// <summary>
    /// Subclasses shape behaviour through GetSocketType, GetProtocolType, ShouldUseLinkLocal and
    /// the empty hooks OnDataReceived, OnWritable and FireError.
    /// </summary>
    class UdpSocket : ExpectSession
    {
        protected bool UseIPv6 = false;
        /// <summary>
        /// Holds 0, 1 or 2; the UseIPv6 entry value 2 selects mode 2, in which UseIPv6 follows the
        /// family of each literal or resolved local and remote address.
        /// </summary>
        protected int IPv6Mode = 0;
        /// <summary>
        /// Cached hop value, clamped by SetTimeToLive into 0..255; zero is kept but not pushed to
        /// the socket.
        /// </summary>
        protected int TimeToLive = 0;
        protected bool DontFragment = false;
        protected int TypeOfService = 0;
        protected short TrafficType = 0;
        protected int DscpValue = 0;
        /// <summary>
        /// Native QoS handle; DisposeCore closes it on Windows when it is nonzero.
        /// </summary>
        protected global::System.IntPtr QosHandle = global::System.IntPtr.Zero;
        protected int QosFlags = 0;
        protected bool AcceptConnections = false;
        protected int LogLevel = 1;
        /// <summary>
        /// Current socket, created by CreateSocket or adopted through SetSocket; callbacks compare
        /// their AsyncState with it to notice that the socket was replaced or closed.
        /// </summary>
        protected Socket ActiveSocket = null;
        private global::System.IntPtr reservedHandle = global::System.IntPtr.Zero;
        private System.AsyncCallback localHostCallback = null;
        private System.AsyncCallback remoteHostCallback = null;
        private System.AsyncCallback receiveCallback = null;
        /// <summary>
        /// Receive length and buffer; the buffer is reallocated to maxPacketSize at each
        /// activation, so a new size takes effect only then.
        /// </summary>
        private int maxPacketSize = 4096;
        private byte[] receiveBuffer = new byte[4096];
        private string remoteHost = "";
        /// <summary>
        /// Host text as the caller gave it; unlike remoteHost it is not replaced by the resolved
        /// address.
        /// </summary>
        private string remoteHostName = "";
        private int remotePort = 0;
        private string localHost = "";
        private int localPort = 0;
        private bool active = false;
        /// <summary>
        /// 65536 on OS major versions below 6, otherwise 0; only sizes above 2048 are pushed to the
        /// socket, so 0 leaves the socket's own buffer size in place.
        /// </summary>
        private int inBufferSize = EnvironmentInfo.GetOsMajorVersion() < 6 ? 65536 : 0;
        private int outBufferSize = EnvironmentInfo.GetOsMajorVersion() < 6 ? 65536 : 0;
        private bool receiveEnabled = true;
        private bool connectOnBind = false;
        private bool dontRoute = false;
        /// <summary>
        /// Cleared while a send runs or would block, and set again after the send or by
        /// WaitForWritable; SendData refuses to send while it is false.
        /// </summary>
        private bool writable = false;
        private bool shareLocalPort = false;
        /// <summary>
        /// Incremented by each local or remote host change and passed as the DNS call's state, so a
        /// callback whose state no longer matches is ignored.
        /// </summary>
        private int resolveSequence = 0;
        protected System.Net.IPAddress LocalAddress = null;
        protected System.Net.EndPoint LocalEndPoint = null;
        protected System.Net.IPAddress RemoteAddress = null;
        protected System.Net.EndPoint RemoteEndPoint = null;
        /// <summary>
        /// Sender of the current receive; reset to a wildcard endpoint before each posted receive
        /// and filled in by the end call.
        /// </summary>
        protected System.Net.EndPoint ReceiveEndPoint = null;
        /// <summary>
        /// Destination of the last datagram, set only while capturePacketInfo is on.
        /// </summary>
        private System.Net.IPAddress destinationAddress = null;
        /// <summary>
        /// Unknown is -1, so GetAddressFamily then chooses by UseIPv6; the AddressFamily entry can
        /// set any numeric family.
        /// </summary>
        private System.Net.Sockets.AddressFamily addressFamily = System.Net.Sockets.AddressFamily.Unknown;
        private bool capturePacketInfo = false;
        /// <summary>
        /// When set, SetRemoteHostName only stores the name, and EnsureRemoteEndPoint resolves it
        /// at the first send or connect.
        /// </summary>
        protected bool DelayHostResolution = false;

        /// <summary>
        /// The three callbacks are built once, so every asynchronous call reuses the same
        /// delegates.
        /// </summary>
        internal UdpSocket(object owner) : base(owner)
        {
            this.localHostCallback = new System.AsyncCallback(OnLocalHostResolved);
            this.remoteHostCallback = new System.AsyncCallback(OnRemoteHostResolved);
            this.receiveCallback = new System.AsyncCallback(OnReceive);
        }

        public virtual void Reset()
        {
            this.GetThreadCulture();
        }

        /// <summary>
        /// Puts most settings back to their defaults. IPv6Mode, DontFragment, DelayHostResolution,
        /// AcceptConnections, LogLevel and remoteHostName keep their values. The socket and QoS
        /// handle references are cleared here, while the closing itself is done by CloseSocket and
        /// DisposeCore.
        /// </summary>
        protected internal virtual void GetThreadCulture()
        {
            this.maxPacketSize = 4096;
            this.receiveBuffer = new byte[4096];
            this.remoteHost = "";
            this.remotePort = 0;
            this.localHost = "";
            this.localPort = 0;
            this.active = false;
            this.inBufferSize = EnvironmentInfo.GetOsMajorVersion() < 6 ? 65536 : 0;
            this.outBufferSize = EnvironmentInfo.GetOsMajorVersion() < 6 ? 65536 : 0;
            this.receiveEnabled = true;
            this.connectOnBind = false;
            this.dontRoute = false;
            this.UseIPv6 = false;
            this.writable = false;
            this.TimeToLive = 0;
            this.shareLocalPort = false;
            this.TypeOfService = 0;
            this.TrafficType = 0;
            this.DscpValue = 0;
            this.QosHandle = global::System.IntPtr.Zero;
            this.QosFlags = 0;
            this.resolveSequence = 0;
            this.ActiveSocket = null;
            this.LocalAddress = null;
            this.LocalEndPoint = null;
            this.RemoteAddress = null;
            this.RemoteEndPoint = null;
            this.ReceiveEndPoint = null;
            this.destinationAddress = null;
            this.addressFamily = System.Net.Sockets.AddressFamily.Unknown;
            this.capturePacketInfo = false;
        }

        /// <summary>
        /// Base cleanup runs first; the QoS handle is released only on Windows, the one platform
        /// where the QoS settings can be set.
        /// </summary>
        public override void DisposeCore(bool disposing)
        {
            base.DisposeCore(disposing);
            if (CryptoBase.IsWindowsPlatform() && this.QosHandle != global::System.IntPtr.Zero) QosNative.CloseQosHandle(ref this.QosHandle);
        }

        /// <summary>
        /// Reads or writes one named setting. A query returns the current value as text, a set
        /// applies the value and returns an empty string, and names not matched here go to the base
        /// class. Several setters route through methods that check the active state and may throw.
        /// </summary>
        protected internal override string ApplyConfigProperty(ConfigEntry entry)
        {
            if (entry.HasName("MaxPacketSize") || entry.HasName("MaxMessageSize"))
            {
                if (!entry.IsQuery())
                {
                    this.SetMaxPacketSize(entry.AsInt());
                    return "";
                }
                else
                {
                    return GetMaxPacketSize().ToString() ?? "";
                }
            }
            else if (entry.HasName("InBufferSize"))
            {
                if (!entry.IsQuery())
                {
                    this.SetInBufferSize(entry.AsInt());
                    return "";
                }
                else
                {
                    return GetInBufferSize().ToString() ?? "";
                }
            }
            else if (entry.HasName("OutBufferSize"))
            {
                if (!entry.IsQuery())
                {
                    this.SetOutBufferSize(entry.AsInt());
                    return "";
                }
                else
                {
                    return GetOutBufferSize().ToString() ?? "";
                }
            }
            else if (entry.HasName("AbsoluteTimeout"))
            {
                if (!entry.IsQuery())
                {
                    this.SetAbsoluteTimeout(entry.AsBool());
                    return "";
                }
                else
                {
                    return IsAbsoluteTimeout().ToString() ?? "";
                }
            }
            else if (entry.HasName("TimeToLive"))
            {
                if (entry.IsQuery())
                {
                    // The TimeToLive query reads through HasStatus, which refreshes the cached
                    // value from the socket when active.
                    return HasStatus().ToString() ?? "";
                }
                else
                {
                    this.SetTimeToLive(entry.AsInt());
                }
            }
            else if (entry.HasName("QOSFlags"))
            {
                if (!entry.IsQuery())
                {
                    // QOSFlags is stored as the type-of-service value and applied to the socket at
                    // once when active.
                    this.SetTypeOfService(entry.AsInt());
                    return "";
                }
                else
                {
                    return GetTimeoutSeconds().ToString() ?? "";
                }
            }
            else if (entry.HasName("ShareLocalPort"))
            {
                if (!entry.IsQuery())
                {
                    this.SetShareLocalPort(entry.AsBool());
                    return "";
                }
                else
                {
                    return GetShareLocalPort().ToString() ?? "";
                }
            }
            else if (entry.HasName("SocketHandle"))
            {
                if (!entry.IsQuery())
                {
                    this.SetSocket(entry.Value());
                    return "";
                }
                else
                {
                    return this.GetSocket()?.ToString() ?? "";
                }
            }
            else if (entry.HasName("UseIPv6"))
            {
                if (entry.IsQuery())
                {
                    return this.UseIPv6.ToString() ?? "";
                }
                else if (entry.Value().Trim().Equals(2.ToString() ?? ""))
                {
                    UseIPv6 = true;
                    IPv6Mode = 2;
                }
                else
                {
                    UseIPv6 = entry.AsBool();
                    IPv6Mode = UseIPv6 ? 1 : 0;
                }
            }
            else if (entry.HasName("QOSTrafficType"))
            {
                if (entry.IsQuery())
                {
                    return TrafficType.ToString() ?? "";
                }
                else if (!CryptoBase.IsWindowsPlatform()) throw new CryptoException(702, "QOSTrafficType is not supported on this operating system.");
                else if (ByteArrayHelper.SameIgnoringCase(entry.Value(), "BestEffort")) TrafficType = 0;
                else if (ByteArrayHelper.SameIgnoringCase(entry.Value(), "Background")) TrafficType = 1;
                else if (ByteArrayHelper.SameIgnoringCase(entry.Value(), "ExcellentEffort")) TrafficType = 2;
                else if (ByteArrayHelper.SameIgnoringCase(entry.Value(), "AudioVideo")) TrafficType = 3;
                else if (ByteArrayHelper.SameIgnoringCase(entry.Value(), "Voice")) TrafficType = 4;
                else if (ByteArrayHelper.SameIgnoringCase(entry.Value(), "Control")) TrafficType = 5;
                else TrafficType = (short)entry.AsInt();
            }
            else if (entry.HasName("CaptureIPPacketInfo"))
            {
                if (entry.IsQuery())
                {
                    return capturePacketInfo ? "True" : "False";
                }
                else
                {
                    capturePacketInfo = entry.AsBool();
                }
            }
            else if (entry.HasName("DestinationAddress"))
            {
                // DestinationAddress can only be queried; a set falls through and returns an empty
                // string.
                if (entry.IsQuery())
                {
                    return destinationAddress == null ? "" : destinationAddress.ToString();
                }
            }
            else if (entry.HasName(""))
            {
                if (entry.IsQuery())
                {
                    return DscpValue.ToString() ?? "";
                }
                else if (!CryptoBase.IsWindowsPlatform()) throw new CryptoException(702, "QOSDSCPValue is not supported on this operating system.");
                else
                {
                    DscpValue = entry.AsInt();
                }
            }
            else if (entry.HasName("LocalHost"))
            {
                if (entry.IsQuery())
                {
                    // The LocalHost query gives the bound address when active, not the configured
                    // text.
                    return GetLocalHostAddress();
                }
                else
                {
                    this.SetLocalHost(entry.Value());
                }
            }
            else if (entry.HasName("LocalPort"))
            {
                if (entry.IsQuery())
                {
                    return GetLocalPort().ToString() ?? "";
                }
                else
                {
                    this.SetLocalPort(entry.AsInt());
                }
            }
            else if (entry.HasName("LogLevel"))
            {
                if (entry.IsQuery())
                {
                    return this.GetLogLevel().ToString() ?? "";
                }
                else
                {
                    this.SetLogLevel(entry.AsInt());
                }
            }
            else if (entry.HasName("AddressFamily"))
            {
                if (entry.IsQuery())
                {
                    return ((int)this.addressFamily).ToString() ?? "";
                }
                else
                {
                    // Any non-negative number picks that family for the next socket; see
                    // GetAddressFamily.
                    this.addressFamily = (System.Net.Sockets.AddressFamily)entry.AsInt();
                }
            }
            else if (entry.HasName("DontFragment"))
            {
                if (entry.IsQuery())
                {
                    return DontFragment ? "True" : "False";
                }
                else
                {
                    DontFragment = entry.AsBool();
                }
            }
            else if (entry.HasName("DelayHostResolution"))
            {
                if (entry.IsQuery())
                {
                    return DelayHostResolution ? "True" : "False";
                }
                else
                {
                    DelayHostResolution = entry.AsBool();
                }
            }
            else
            {
                // Unmatched names are left to the base class.
                return base.ApplyConfigProperty(entry);
            }
            return "";
        }

        /// <summary>
        /// Adopts an existing socket: the current one is closed when active, and the object must be
        /// a Socket or the cast throws. The active flag is left as it is, and a later activation
        /// takes the branch in CreateSocket that reads endpoints from the adopted socket instead of
        /// binding.
        /// </summary>
        internal void SetSocket(object socket)
        {
            lock (this.SyncRoot)
            {
                if (active) CloseSocket();
                ActiveSocket = (Socket)socket;
            }
        }

        internal object GetSocket()
        {
            return ActiveSocket;
        }

        /// <summary>
        /// SendBytes, SendPacket and SendSegment are thin entries into SendData(byte[], int, int).
        /// </summary>
        public virtual void SendBytes(byte[] data)
        {
            this.SendData(data, 0, data.Length);
        }

        public virtual void SendPacket(byte[] data)
        {
            this.SendData(data, 0, data.Length);
        }

        public virtual void SendSegment(byte[] data, int offset, int count)
        {
            this.SendData(data, offset, count);
        }

        /// <summary>
        /// Text is encoded with this object's charset name and then sent as one datagram.
        /// </summary>
        public virtual void SendString(string text)
        {
            this.SendData(TextDecoder.EncodeText(text, ((CryptoBase)this).GetCharsetName()));
        }

        /// <summary>
        /// When active, refreshes TimeToLive from the socket at the IPv6 or IP level, chosen by the
        /// socket's family. Read errors are ignored and the cached value is returned.
        /// </summary>
        internal virtual int HasStatus()
        {
            if (active)
            {
                try
                {
                    TimeToLive = (int)this.ActiveSocket.GetSocketOption(this.ActiveSocket.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? System.Net.Sockets.SocketOptionLevel.IPv6 : System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.ReuseAddress);
                }
                catch { }
            }
            return TimeToLive;
        }

        /// <summary>
        /// Values outside 0..255 are stored as 255; for example -1 or 300 both become 255. The
        /// socket is touched only when active and the request is nonzero, and a failure is rethrown
        /// as error 700.
        /// </summary>
        internal virtual void SetTimeToLive(int ttl)
        {
            TimeToLive = !(ttl < 0 || ttl > 0xFF) ? ttl : 0xFF;
            if (active && ttl != 0)
            {
                try
                {
                    this.ActiveSocket.SetSocketOption(this.ActiveSocket.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? System.Net.Sockets.SocketOptionLevel.IPv6 : System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.ReuseAddress, ttl);
                }
                catch (System.Exception e)
                {
                    string msg = "Could not set TimetoLive: " + CryptoException.ExceptionMessage(e);
                    throw new CryptoException(700, msg);
                }
            }
        }

        /// <summary>
        /// Refreshes TypeOfService from the socket when active, ignoring read errors, and returns
        /// the cached value.
        /// </summary>
        internal int GetTimeoutSeconds()
        {
            if (active)
            {
                try
                {
                    TypeOfService = (int)this.ActiveSocket.GetSocketOption(this.ActiveSocket.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? System.Net.Sockets.SocketOptionLevel.IPv6 : System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.TypeOfService);
                }
                catch { }
            }
            return TypeOfService;
        }

        /// <summary>
        /// Always caches the value first. When active the value is also set on the socket, and a
        /// failure becomes error 700 with the new value already cached.
        /// </summary>
        internal void SetTypeOfService(int value)
        {
            TypeOfService = value;
            if (active)
            {
                try
                {
                    this.ActiveSocket.SetSocketOption(this.ActiveSocket.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? System.Net.Sockets.SocketOptionLevel.IPv6 : System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.TypeOfService, value);
                }
                catch (System.Exception e)
                {
                    string msg = "Could not set QOSFlags: " + CryptoException.ExceptionMessage(e);
                    throw new CryptoException(700, msg);
                }
            }
        }

        /// <summary>
        /// Runs the base interrupt and closes the socket under the same lock, so pending callbacks
        /// find ActiveSocket changed and stop.
        /// </summary>
        internal override void Interrupt()
        {
            lock (this.SyncRoot)
            {
                base.Interrupt();
                CloseSocket();
            }
        }

        /// <summary>
        /// Activates through SetActive(true); activating twice throws error 104.
        /// </summary>
        public virtual void GetLabel()
        {
            this.SetActive(true);
        }

        public virtual void IsSynchronizeEvents()
        {
            this.SetActive(false);
        }

        /// <summary>
        /// Activation builds and binds the socket, and deactivation closes it when active. active
        /// is assigned only after CreateSocket returns, so a failed activation leaves it false with
        /// the socket closed. This order also lets calls made inside CreateSocket, such as
        /// SetLocalHost, pass their inactive checks.
        /// </summary>
        public virtual void SetActive(bool value)
        {
            lock (this.SyncRoot)
            {
                if (value)
                {
                    if (this.GetSyncRoot())
                    {
                        throw new CryptoException(104, "Control is already Active.");
                    }
                    CreateSocket();
                }
                else if (this.GetSyncRoot())
                {
                    CloseSocket();
                }
                active = value;
            }
        }

        /// <summary>
        /// Reports the active flag under the lock.
        /// </summary>
        public virtual bool GetSyncRoot()
        {
            lock (this.SyncRoot)
            {
                return active;
            }
        }

        /// <summary>
        /// Pushes cached options onto a freshly bound socket. For each option, a failed set is
        /// answered by reading the socket's actual value back into the field, so the fields show
        /// what took effect. Buffer sizes are pushed only above 2048, and DontRoute only when true.
        /// </summary>
        protected virtual void UpdateIdleMark()
        {
            try
            {
                if (inBufferSize > 2048)
                {
                    this.ActiveSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReceiveBuffer, inBufferSize);
                }
            }
            catch
            {
                try
                {
                    inBufferSize = (int)this.ActiveSocket.GetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReceiveBuffer);
                }
                catch { }
            }
            try
            {
                if (outBufferSize > 2048)
                {
                    this.ActiveSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.SendBuffer, outBufferSize);
                }
            }
            catch
            {
                try
                {
                    outBufferSize = (int)this.ActiveSocket.GetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.SendBuffer);
                }
                catch { }
            }
            try
            {
                if (dontRoute)
                {
                    this.ActiveSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.DontRoute, dontRoute);
                }
            }
            catch
            {
                try
                {
                    dontRoute = (bool)this.ActiveSocket.GetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.DontRoute);
                }
                catch { }
            }
            // Type of service is always applied, at the IPv6 or IP level chosen by the socket's
            // family; the fallback read chooses the level by UseIPv6.
            try
            {
                this.ActiveSocket.SetSocketOption(this.ActiveSocket.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? System.Net.Sockets.SocketOptionLevel.IPv6 : System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.TypeOfService, TypeOfService);
            }
            catch
            {
                try
                {
                    TypeOfService = (int)this.ActiveSocket.GetSocketOption(UseIPv6 ? System.Net.Sockets.SocketOptionLevel.IPv6 : System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.TypeOfService);
                }
                catch { }
            }
            // SetTimeToLive may throw error 700; the catch then replaces the cached value with
            // what HasStatus reads.
            try
            {
                this.SetTimeToLive(TimeToLive);
            }
            catch
            {
                TimeToLive = HasStatus();
            }
            // Broadcast is switched to match whether the remote address is the limited broadcast
            // address. This step sits outside any try, so an error here fails CreateSocket, which
            // closes the socket.
            bool bcst = (int)this.ActiveSocket.GetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.Broadcast) != 0;
            if (bcst != this.IsBroadcastAddress()) this.ActiveSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.Broadcast, this.IsBroadcastAddress() ? 1 : 0);
        }

        /// <summary>
        /// Subclasses return true to make an IPv6 socket bind to a link-local address chosen by
        /// IsUseCustomAWTEventQueue instead of the IPv6 wildcard.
        /// </summary>
        protected virtual bool ShouldUseLinkLocal()
        {
            return false;
        }

        /// <summary>
        /// Chooses a local IPv6 address to bind. With a remote scope id, for example 3 from
        /// fe80::1%3, it returns the first local address whose scope id is also 3. Otherwise it
        /// returns the first address whose text begins with f, skipping loopback forms and those
        /// beginning fe80::5efe. No match throws error 118.
        /// </summary>
        protected System.Net.IPAddress IsUseCustomAWTEventQueue()
        {
            long ScopeId = RemoteAddress == null ? 0 : RemoteAddress.ScopeId;
            System.Collections.ArrayList addresses = LocalAddressProvider.GetAddresses(true);
            string msg;
            if (ScopeId > 0)
            {
                for (int i = 0; i < addresses.Count; i++)
                {
                    System.Net.IPAddress address = (System.Net.IPAddress)addresses[i];
                    if (ScopeId == address.ScopeId)
                    {
                        return address;
                    }
                }
            }
            else
            {
                for (int i = 0; i < addresses.Count; i++)
                {
                    System.Net.IPAddress address = (System.Net.IPAddress)addresses[i];
                    string s = address.ToString();
                    if (!s.StartsWith("f", System.StringComparison.Ordinal)) continue;
                    if (s.EndsWith("::1", System.StringComparison.Ordinal) || s.IndexOf("::1%", System.StringComparison.Ordinal) > -1)
                    {
                        continue;
                    }
                    if (s.StartsWith("fe80::5efe", System.StringComparison.Ordinal))
                    {
                        continue;
                    }
                    return address;
                }
            }
            msg = "Could not find a valid IPv6 link local address.";
            throw new CryptoException(118, msg);
        }

        protected virtual bool IsUseMasterThread()
        {
            return true;
        }

        /// <summary>
        /// True when RemoteAddress is the IPAddress.Broadcast instance, which SetRemoteHost assigns
        /// for the literal 255.255.255.255.
        /// </summary>
        protected bool IsBroadcastAddress()
        {
            return RemoteAddress == System.Net.IPAddress.Broadcast;
        }

        /// <summary>
        /// Builds the send and connect target once and caches it until a host or port setter clears
        /// it. With DelayHostResolution the stored name is resolved here. A missing address gives
        /// error 102 and port 0 gives error 116, both before any endpoint is built.
        /// </summary>
        protected virtual void EnsureRemoteEndPoint()
        {
            if (RemoteEndPoint == null)
            {
                if (DelayHostResolution)
                {
                    this.SetRemoteHost(remoteHost);
                }
                if (RemoteAddress == null)
                {
                    throw new CryptoException(102, "The RemoteHost address is invalid.");
                }
                else
                {
                    if (remotePort == 0)
                    {
                        string msg = "RemotePort can't be zero. Please specify a valid service port number.";
                        throw new CryptoException(116, msg);
                    }
                }
                RemoteEndPoint = new System.Net.IPEndPoint(RemoteAddress, remotePort);
            }
        }

        /// <summary>
        /// With IPv6 an empty host is returned, which ApplyLocalHost treats as unset, so
        /// CreateSocket falls back to the wildcard or a link-local address. With IPv4 the machine's
        /// host name is returned and then resolved by DNS.
        /// </summary>
        protected virtual string GetDefaultLocalHost()
        {
            if (this.UseIPv6)
            {
                return "";
            }
            else return System.Net.Dns.GetHostName();
        }

        /// <summary>
        /// An explicit non-negative family wins; the default Unknown is -1, so the choice falls to
        /// UseIPv6.
        /// </summary>
        protected virtual System.Net.Sockets.AddressFamily GetAddressFamily()
        {
            if (addressFamily >= 0) return addressFamily;
            if (UseIPv6)
            {
                return System.Net.Sockets.AddressFamily.InterNetworkV6;
            }
            else return System.Net.Sockets.AddressFamily.InterNetwork;
        }
        /// <summary>
        /// UDP datagrams by default; subclasses may override these to build other socket kinds,
        /// which CreateSocket's IcmpV6 check allows for.
        /// </summary>
        protected virtual System.Net.Sockets.SocketType GetSocketType()
        {
            return System.Net.Sockets.SocketType.Dgram;
        }

        protected virtual System.Net.Sockets.ProtocolType GetProtocolType()
        {
            return System.Net.Sockets.ProtocolType.Udp;
        }

        /// <summary>
        /// Builds or adopts the socket and starts receiving. Options that must precede Bind are set
        /// first, and the local address is chosen next. Bind uses localPort, where 0 lets the
        /// system pick. UpdateIdleMark then applies the remaining options, and with connectOnBind
        /// the socket connects to the remote endpoint. Any failure closes the socket and is
        /// rethrown wrapped.
        /// </summary>
        protected virtual void CreateSocket()
        {
            try
            {
                if (this.ActiveSocket == null)
                {
                    this.ActiveSocket = new Socket(this.GetAddressFamily(), this.GetSocketType(), this.GetProtocolType());
                    // An IPv6 ICMP socket that accepts connections is rebuilt with
                    // ProtocolType.IP.
                    if (this.GetAddressFamily() == System.Net.Sockets.AddressFamily.InterNetworkV6 && this.GetProtocolType() == System.Net.Sockets.ProtocolType.IcmpV6 && AcceptConnections)
                    {
                        this.ActiveSocket = new Socket(this.GetAddressFamily(), this.GetSocketType(), System.Net.Sockets.ProtocolType.IP);
                    }
                    // Address reuse has to be set before Bind to affect it.
                    if (this.shareLocalPort)
                    {
                        this.ActiveSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReuseAddress, 1);
                    }
                    if (this.DontFragment)
                    {
                        this.ActiveSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.DontFragment, 1);
                    }
                    if (AcceptConnections)
                    {
                        this.ActiveSocket.SetSocketOption(this.GetAddressFamily() == System.Net.Sockets.AddressFamily.InterNetworkV6 ? System.Net.Sockets.SocketOptionLevel.IPv6 : System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.AcceptConnection, 1);
                    }
                    // With no local host set, a loopback remote host picks the matching loopback
                    // local address so both ends agree; otherwise the default local host is used.
                    if (this.LocalAddress == null && localHost.Length == 0)
                    {
                        if (remoteHost.Equals("127.0.0.1") || remoteHost.Equals("localhost"))
                        {
                            this.SetLocalHost("127.0.0.1");
                        }
                        else if (UseIPv6 && (remoteHost.Equals("::1") || remoteHost.Equals("0:0:0:0:0:0:0:1")))
                        {
                            this.SetLocalHost("::1");
                        }
                        else
                        {
                            this.SetLocalHost(this.GetDefaultLocalHost());
                        }
                    }
                    // If there is still no address, for example after the empty IPv6 default, the
                    // socket binds to the family's wildcard, or to a link-local address when a
                    // subclass asks for one.
                    if (this.LocalAddress == null)
                    {
                        if (this.UseIPv6)
                        {
                            if (this.ShouldUseLinkLocal())
                            {
                                this.LocalAddress = this.IsUseCustomAWTEventQueue();
                            }
                            else
                            {
                                this.LocalAddress = System.Net.IPAddress.IPv6Any;
                            }
                        }
                        else
                        {
                            this.LocalAddress = System.Net.IPAddress.Any;
                        }
                    }
                    this.LocalEndPoint = new System.Net.IPEndPoint(this.LocalAddress, this.localPort);
                    this.ActiveSocket.Bind(LocalEndPoint);
                    this.UpdateIdleMark();
                    // Connecting fixes the peer, which is why the host and port setters refuse
                    // changes while active with connectOnBind.
                    if (this.connectOnBind)
                    {
                        this.EnsureRemoteEndPoint();
                        ActiveSocket.Connect(this.RemoteEndPoint);
                    }
                }
                else
                {
                    // An adopted socket is used as it is, and its endpoints are read back from it.
                    this.LocalEndPoint = this.ActiveSocket.LocalEndPoint;
                    this.RemoteEndPoint = this.ActiveSocket.RemoteEndPoint;
                }
                // Both paths end here: the socket is made non-blocking, gets a fresh receive
                // buffer of maxPacketSize and posts its first receive, and only then is sending
                // allowed.
                ActiveSocket.Blocking = false;
                this.ReceiveEndPoint = null;
                this.receiveBuffer = new byte[this.maxPacketSize];
                this.BeginReceive();
                this.writable = true;
            }
            catch (System.Exception ex)
            {
                // Closing here clears ActiveSocket, so the next activation creates a new socket
                // instead of reusing a half-configured one.
                this.CloseSocket();
                throw new CryptoException(ex);
            }
        }

        /// <summary>
        /// Shutdown and close errors are ignored, so teardown always goes on to clear the fields.
        /// Clearing ActiveSocket makes pending receive and writable callbacks see a different
        /// socket and stop.
        /// </summary>
        protected virtual void CloseSocket()
        {
            if (this.ActiveSocket != null)
            {
                try
                {
                    this.ActiveSocket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                }
                catch
                {
                }
                try
                {
                    ActiveSocket.Close();
                }
                catch
                {
                }
            }
            this.ActiveSocket = null;
            this.writable = false;
        }

        /// <summary>
        /// Only allowed while inactive (error 117); decides whether CreateSocket connects after
        /// binding.
        /// </summary>
        internal void SetConnectOnBind(bool value)
        {
            lock (this.SyncRoot)
            {
                if (active)
                {
                    throw new CryptoException(117, "Cannot change the property while control is Active.");
                }
                this.connectOnBind = value;
            }
        }

        internal bool GetConnectOnBind()
        {
            return this.connectOnBind;
        }

        /// <summary>
        /// Only allowed while inactive (error 112); the new size is used for the receive buffer and
        /// each receive length at the next activation.
        /// </summary>
        internal void SetMaxPacketSize(int size)
        {
            lock (this.SyncRoot)
            {
                if (active)
                {
                    throw new CryptoException(112, "Cannot change the MaxPacketSize while control is Active.");
                }
                this.maxPacketSize = size;
            }
        }

        internal int GetMaxPacketSize()
        {
            return this.maxPacketSize;
        }

        /// <summary>
        /// Sends one datagram to RemoteEndPoint, building that endpoint first if needed; null data
        /// or a zero count does nothing. writable is cleared during the send and restored after it,
        /// and Refresh gets the byte count on success.
        /// </summary>
        public virtual void SendData(byte[] data, int offset, int count)
        {
            if (data == null || count == 0)
            {
                return;
            }
            lock (this.SyncRoot)
            {
                if (!this.writable)
                {
                    throw new CryptoException(135, "Operation would block.");
                }
                if (!active)
                {
                    throw new CryptoException(109, "Control must be Active for this operation.");
                }
                try
                {
                    this.writable = false;
                    this.EnsureRemoteEndPoint();
                    ActiveSocket.SendTo(data, offset, count, System.Net.Sockets.SocketFlags.None, RemoteEndPoint);
                    this.Refresh(count);
                    this.writable = true;
                }
                catch (System.Exception e)
                {
                    // 10035 is the would-block code that matches this message. writable stays
                    // false and a background thread waits for the socket to become writable, so
                    // further sends fail with 135 until it does. Any other error restores writable
                    // and is rethrown wrapped.
                    if (e is System.Net.Sockets.SocketException && CryptoException.CodeOf(e) == 10035)
                    {
                        global::System.Threading.Thread th = new global::System.Threading.Thread(WaitForWritableThread);
                        th.Start();
                        throw new CryptoException(135, "Operation would block.");
                    }
                    this.writable = true;
                    throw new CryptoException(e);
                }
            }
        }

        /// <summary>
        /// Polls until writable. Each round waits up to 10 ms, since Poll takes microseconds and
        /// 10000 µs is 10 ms, then sleeps briefly; poll errors are swallowed. Afterwards, under the
        /// lock and only if the socket is still the one it started with, it restores writable,
        /// fires OnWritable and wakes waiters on SyncRoot.
        /// </summary>
        private void WaitForWritable(object socket)
        {
            if (ActiveSocket == null || socket != ActiveSocket) return;
            while (!this.writable)
            {
                try
                {
                    writable = ActiveSocket.Poll(10000, System.Net.Sockets.SelectMode.SelectWrite);
                    this.SleepFor(1);
                }
                catch (System.Exception) { }
            }
            lock (this.SyncRoot)
            {
                if (socket != ActiveSocket) return;
                this.writable = true;
                try
                {
                    this.OnWritable();
                }
                catch { }
                ThreadWaiter.PulseAll(this.SyncRoot);
            }
        }

        public virtual void SendData(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return;
            }
            this.SendData(data, 0, data.Length);
        }

        public bool GetShareLocalPort()
        {
            return this.shareLocalPort;
        }

        /// <summary>
        /// Not checked against the active state; CreateSocket reads it before Bind, so a change
        /// applies at the next activation.
        /// </summary>
        public void SetShareLocalPort(bool value)
        {
            this.shareLocalPort = value;
        }

        public override int GetLogLevel()
        {
            return LogLevel;
        }

        public override void SetLogLevel(int level)
        {
            LogLevel = level;
        }

        /// <summary>
        /// When active, sizes above 2048 are set on the socket at once, and a failure throws error
        /// 700 without storing the size. Otherwise, and for sizes of 2048 or less, the value is
        /// only stored; for example 1024 is kept but never applied. UpdateIdleMark uses the stored
        /// value at activation.
        /// </summary>
        internal void SetInBufferSize(int size)
        {
            lock (this.SyncRoot)
            {
                if (active)
                {
                    try
                    {
                        if (size > 2048)
                        {
                            this.ActiveSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReceiveBuffer, size);
                        }
                    }
                    catch (System.Exception e)
                    {
                        string msg = "Could not set InBufferSize: " + CryptoException.ExceptionMessage(e);
                        throw new CryptoException(700, msg);
                    }
                }
                inBufferSize = size;
            }
        }

        internal int GetInBufferSize()
        {
            return inBufferSize;
        }

        /// <summary>
        /// Follows the same rules as SetInBufferSize, for the send buffer.
        /// </summary>
        internal void SetOutBufferSize(int size)
        {
            lock (this.SyncRoot)
            {
                if (active)
                {
                    try
                    {
                        if (size > 2048)
                        {
                            this.ActiveSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.SendBuffer, size);
                        }
                    }
                    catch (System.Exception e)
                    {
                        string msg = "Could not set OutBufferSize: " + CryptoException.ExceptionMessage(e);
                        throw new CryptoException(700, msg);
                    }
                }
                outBufferSize = size;
            }
        }

        internal int GetOutBufferSize()
        {
            return outBufferSize;
        }

        internal void SetLocalHost(string host)
        {
            ApplyLocalHost(host);
        }

        /// <summary>
        /// Only allowed while inactive (error 107). Each call bumps resolveSequence and clears the
        /// address and endpoint. An empty host leaves them unset for CreateSocket to choose, a
        /// literal address is used directly, and a name starts an asynchronous DNS lookup that this
        /// call then waits for in 100 ms steps.
        /// </summary>
        internal void ApplyLocalHost(string host)
        {
            lock (this.SyncRoot)
            {
                if (active)
                {
                    throw new CryptoException(107, "Cannot change the LocalHost while control is Active.");
                }
                resolveSequence++;
                LocalAddress = null;
                LocalEndPoint = null;
                localHost = host ?? "";
                if (localHost.Length == 0)
                {
                    return;
                }
                System.Net.IPAddress addr;
                if (System.Net.IPAddress.TryParse(host, out addr))
                {
                    LocalAddress = addr;
                    if (this.IPv6Mode == 2) this.UseIPv6 = this.LocalAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6;
                    return;
                }
                this.ResetSession();
                // The sequence number travels as the call's state, so OnLocalHostResolved can drop
                // answers to requests that were replaced.
                System.Net.Dns.BeginGetHostEntry(localHost, localHostCallback, resolveSequence);
                while (LocalAddress == null)
                {
                    SleepFor(100);
                }
            }
        }

        /// <summary>
        /// Ignores a callback whose state differs from the current resolveSequence, for example the
        /// answer to the first of two quick SetLocalHost calls (state 1 while the sequence is 2).
        /// Lookup errors are stored in Error rather than thrown, and PulseAll wakes threads waiting
        /// on SyncRoot.
        /// </summary>
        internal void OnLocalHostResolved(System.IAsyncResult result)
        {
            lock (this.SyncRoot)
            {
                if (!resolveSequence.Equals(result.AsyncState))
                {
                    return;
                }
                try
                {
                    System.Net.IPHostEntry he = System.Net.Dns.EndGetHostEntry(result);
                    this.ApplyLocalHostEntry(he);
                }
                catch (System.Exception e)
                {
                    this.Error = new CryptoException(e);
                }
                ThreadWaiter.PulseAll(this.SyncRoot);
                return;
            }
        }

        /// <summary>
        /// Starts from the first address and prefers the first one of the wanted family, so with no
        /// match the first address is still used. An empty list throws, and the caller stores that
        /// in Error. In mode 2 UseIPv6 is then set from the chosen address, and localHost is
        /// replaced by its text.
        /// </summary>
        private void ApplyLocalHostEntry(System.Net.IPHostEntry entry)
        {
            LocalAddress = entry.AddressList[0];
            for (int j = 0; j < entry.AddressList.Length; j++)
            {
                if (entry.AddressList[j].AddressFamily == (UseIPv6 ? System.Net.Sockets.AddressFamily.InterNetworkV6 : System.Net.Sockets.AddressFamily.InterNetwork))
                {
                    LocalAddress = entry.AddressList[j];
                    break;
                }
            }
            if (this.IPv6Mode == 2) this.UseIPv6 = this.LocalAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6;
            this.localHost = LocalAddress.ToString();
        }

        /// <summary>
        /// When active, returns the address the socket is bound to; otherwise returns the default
        /// local host, not the configured LocalHost text.
        /// </summary>
        internal string GetLocalHostAddress()
        {
            lock (this.SyncRoot)
            {
                if (active && ActiveSocket != null)
                {
                    return ((System.Net.IPEndPoint)this.ActiveSocket.LocalEndPoint).Address.ToString();
                }
                return this.GetDefaultLocalHost();
            }
        }

        /// <summary>
        /// Only allowed while inactive (error 106); 0 lets the system choose the port at Bind.
        /// </summary>
        internal void SetLocalPort(int port)
        {
            lock (this.SyncRoot)
            {
                if (active)
                {
                    throw new CryptoException(106, "Cannot change the LocalPort at this time. A connection is in progress.");
                }
                LocalEndPoint = null;
                localPort = port;
            }
        }

        /// <summary>
        /// When active, returns the bound port, which shows the system-chosen port when 0 was
        /// configured.
        /// </summary>
        internal int GetLocalPort()
        {
            lock (this.SyncRoot)
            {
                if (active)
                {
                    return ((System.Net.IPEndPoint)this.ActiveSocket.LocalEndPoint).Port;
                }
                else
                {
                    return localPort;
                }
            }
        }

        /// <summary>
        /// With DelayHostResolution the name is only stored and resolution waits for
        /// EnsureRemoteEndPoint; otherwise SetRemoteHost resolves it now.
        /// </summary>
        public virtual void SetRemoteHostName(string host)
        {
            if (DelayHostResolution)
            {
                remoteHost = host ?? "";
                RemoteAddress = null;
                RemoteEndPoint = null;
            }
            else this.SetRemoteHost(host);
        }

        /// <summary>
        /// Refused only while active with connectOnBind (error 101), so an unconnected active
        /// socket can switch targets. Each call bumps resolveSequence, clears the cached address
        /// and endpoint, and turns broadcast off on an existing socket before choosing the new
        /// address.
        /// </summary>
        public virtual void SetRemoteHost(string host)
        {
            lock (this.SyncRoot)
            {
                if (active && connectOnBind)
                {
                    throw new CryptoException(101, "Cannot change the RemoteHost at this time. A connection is in progress.");
                }
                resolveSequence++;
                RemoteAddress = null;
                RemoteEndPoint = null;
                remoteHost = host ?? "";
                remoteHostName = remoteHost;
                if (remoteHost.Length == 0)
                {
                    return;
                }
                if (ActiveSocket != null)
                {
                    int bcst = (int)ActiveSocket.GetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.Broadcast);
                    if (bcst != 0)
                        ActiveSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.Broadcast, 0);

                }
                // The limited broadcast literal needs the socket's broadcast option on; it is set
                // here and again by UpdateIdleMark at activation.
                if (host.Equals("255.255.255.255"))
                {
                    RemoteAddress = System.Net.IPAddress.Broadcast;
                    if (ActiveSocket != null)
                    {
                        int bcst = (int)ActiveSocket.GetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.Broadcast);
                        if (bcst != 1)
                            ActiveSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.Broadcast, 1);
                    }
                    return;
                }
                System.Net.IPAddress addr;
                if (System.Net.IPAddress.TryParse(remoteHost, out addr))
                {
                    RemoteAddress = addr;
                    // In mode 2 UseIPv6 follows the remote family, and a local address of the
                    // other family is dropped so CreateSocket picks a matching one.
                    if (this.IPv6Mode == 2)
                    {
                        this.UseIPv6 = this.RemoteAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6;
                        if (this.LocalAddress != null && this.LocalAddress.AddressFamily != this.RemoteAddress.AddressFamily) this.LocalAddress = null;
                    }
                    return;
                }
                // Error is cleared so the wait below ends either on a resolved address or on an
                // error stored by OnRemoteHostResolved.
                Error = null;
                System.Net.Dns.BeginGetHostEntry(remoteHost, this.remoteHostCallback, resolveSequence);
                while (RemoteAddress == null && Error == null)
                {
                    SleepFor(100);
                }
            }
        }

        /// <summary>
        /// Uses the same sequence check as OnLocalHostResolved. A failure, including error 102 from
        /// ApplyRemoteHostEntry, lands in Error and ends the wait in SetRemoteHost.
        /// </summary>
        internal void OnRemoteHostResolved(System.IAsyncResult result)
        {
            lock (this.SyncRoot)
            {
                if (!resolveSequence.Equals(result.AsyncState))
                {
                    return;
                }
                try
                {
                    System.Net.IPHostEntry he = System.Net.Dns.EndGetHostEntry(result);
                    this.ApplyRemoteHostEntry(he);
                }
                catch (System.Exception e)
                {
                    this.Error = new CryptoException(e);
                }
                ThreadWaiter.PulseAll(this.SyncRoot);
                return;
            }
        }
        /// <summary>
        /// Unlike the local case there is no fallback: only an address of the wanted family is
        /// taken. If none exists, error 102 is thrown, and its text names IPv6 when UseIPv6 is set.
        /// remoteHost becomes the address text, while remoteHostName keeps the name.
        /// </summary>
        private void ApplyRemoteHostEntry(System.Net.IPHostEntry entry)
        {
            for (int j = 0; j < entry.AddressList.Length; j++)
            {
                if (entry.AddressList[j].AddressFamily == (UseIPv6 ? System.Net.Sockets.AddressFamily.InterNetworkV6 : System.Net.Sockets.AddressFamily.InterNetwork))
                {
                    RemoteAddress = entry.AddressList[j];
                    break;
                }
            }

            if (this.IPv6Mode == 2 && RemoteAddress != null)
            {
                this.UseIPv6 = this.RemoteAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6;
                if (this.LocalAddress != null && this.LocalAddress.AddressFamily != this.RemoteAddress.AddressFamily) this.LocalAddress = null;
            }

            if (RemoteAddress == null)
            {
                throw new CryptoException(102, (UseIPv6 ? "IPv6 address" : "Address") + " not found for specified host.");
            }
            remoteHost = RemoteAddress.ToString();
        }

        internal string GetRemoteHost()
        {
            return remoteHost;
        }

        internal string GetRemoteHostName()
        {
            return remoteHostName;
        }

        /// <summary>
        /// Prefers the address of the receive endpoint when one is set, otherwise the configured
        /// remote host.
        /// </summary>
        public string GetRemoteAddress()
        {
            return this.ReceiveEndPoint != null ? ((System.Net.IPEndPoint)ReceiveEndPoint).Address.ToString() : remoteHost;
        }

        /// <summary>
        /// Follows the same rule as SetRemoteHost (error 100); clearing RemoteEndPoint makes the
        /// next send rebuild it with the new port.
        /// </summary>
        internal void SetRemotePort(int port)
        {
            lock (this.SyncRoot)
            {
                if (active && connectOnBind)
                {
                    throw new CryptoException(100, "Cannot change the RemotePort at this time. A connection is in progress.");
                }
                RemoteEndPoint = null;
                remotePort = port;
            }
        }

        internal int GetRemotePort()
        {
            return remotePort;
        }

        /// <summary>
        /// Pausing and resuming only flip receiveEnabled; a datagram that has already arrived is
        /// held in OnReceive rather than dropped.
        /// </summary>
        public virtual void PauseReceive()
        {
            this.SetReceiveEnabled(false);
        }

        public virtual void ResumeReceive()
        {
            this.SetReceiveEnabled(true);
        }

        /// <summary>
        /// PulseAll wakes an OnReceive callback held by a paused receive so it rechecks the flag.
        /// </summary>
        public virtual void SetReceiveEnabled(bool enabled)
        {
            lock (this.SyncRoot)
            {
                receiveEnabled = enabled;
                ThreadWaiter.PulseAll(this.SyncRoot);
            }
        }

        public virtual bool IsReceiveEnabled()
        {
            return this.CheckReceiveEnabled();
        }

        public virtual bool CheckReceiveEnabled()
        {
            return receiveEnabled;
        }

        /// <summary>
        /// Posts one asynchronous receive of up to maxPacketSize bytes into receiveBuffer. The
        /// socket itself is passed as the state, so OnReceive can tell whether the result still
        /// belongs to the current socket. A failed post is reported through FireError and tried
        /// again until it succeeds or ActiveSocket is null.
        /// </summary>
        internal void BeginReceive()
        {
            bool WaitingForBind = false;
            while (ActiveSocket != null && !WaitingForBind)
            {
                try
                {
                    // The receive endpoint is reset to the family's wildcard, and the end call
                    // fills it in with the sender.
                    if (UseIPv6)
                    {
                        ReceiveEndPoint = new System.Net.IPEndPoint(System.Net.IPAddress.IPv6Any, 0);
                    }
                    else
                    {
                        ReceiveEndPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
                    }
                    // With capturePacketInfo the message form is used, so the datagram's
                    // destination address can be read.
                    if (this.capturePacketInfo)
                    {
                        ActiveSocket.BeginReceiveMessageFrom(this.receiveBuffer, 0, this.maxPacketSize, System.Net.Sockets.SocketFlags.None, ref this.ReceiveEndPoint, receiveCallback, ActiveSocket);
                    }
                    else
                    {
                        ActiveSocket.BeginReceiveFrom(this.receiveBuffer, 0, this.maxPacketSize, System.Net.Sockets.SocketFlags.None, ref this.ReceiveEndPoint, receiveCallback, ActiveSocket);
                    }
                    WaitingForBind = true;
                }
                catch (System.Exception fex)
                {
                    CryptoException ex = new CryptoException(fex);
                    this.FireError(ex.Code(), ex.MessageText());
                }
            }
        }

        /// <summary>
        /// Completes one receive under SyncRoot, delivers it and posts the next one; callbacks for
        /// a replaced or closed socket return without posting.
        /// </summary>
        private void OnReceive(System.IAsyncResult result)
        {
            lock (this.SyncRoot)
            {
                if (result.AsyncState != ActiveSocket)
                {
                    return;
                }
                try
                {
                    int RecCount = 0;
                    if (this.capturePacketInfo)
                    {
                        System.Net.Sockets.SocketFlags flags = System.Net.Sockets.SocketFlags.None;
                        System.Net.Sockets.IPPacketInformation addr;
                        // The packet information returned here carries the address the datagram
                        // was sent to.
                        RecCount = ActiveSocket.EndReceiveMessageFrom(result, ref flags, ref this.ReceiveEndPoint, out addr);
                        this.destinationAddress = addr.Address;

                    }
                    else
                    {
                        RecCount = ActiveSocket.EndReceiveFrom(result, ref this.ReceiveEndPoint);
                    }
                    // While receiving is paused the datagram is held, waiting in 100 ms slices and
                    // giving up if the socket changes in the meantime.
                    while (!receiveEnabled)
                    {
                        ThreadWaiter.WaitOn(this.SyncRoot, 100);
                        if (result.AsyncState != ActiveSocket)
                        {
                            return;
                        }
                    }
                    // Copying exactly RecCount bytes gives the handler its own array, since
                    // receiveBuffer is reused by the next receive; for example a 300-byte datagram
                    // in a 4096-byte buffer yields a 300-byte array.
                    byte[] PacketData = new byte[RecCount];
                    Array.Copy(receiveBuffer, 0, PacketData, 0, RecCount);
                    this.Refresh(RecCount);
                    System.Net.IPEndPoint RemoteEndpoint = (System.Net.IPEndPoint)this.ReceiveEndPoint;
                    string RemoteIP = RemoteEndpoint.Address.ToString();
                    int RemotePort = RemoteEndpoint.Port;
                    // The handler runs with SyncRoot held; if it closes or replaces the socket,
                    // the check below skips posting another receive.
                    this.OnDataReceived(PacketData, RemoteIP, RemotePort);

                    if (result.AsyncState != ActiveSocket)
                    {
                        return;
                    }
                }
                catch (System.Exception e)
                {
                    if (e is System.Net.Sockets.SocketException)
                    {
                        int err = ((System.Net.Sockets.SocketException)e).ErrorCode;
                        // Codes 10035 and 10038 are dropped silently, and 10054 is reported as an
                        // unreachable destination; any other socket error is reported with its
                        // message. Non-socket errors are not reported, and in every case the next
                        // receive is still posted.
                        switch (err)
                        {
                            case 10035:
                            case 10038:
                                break;
                            case 10054:
                                this.ReportError(err, "Destination unreachable (service unavailable?).");
                                break; ;
                            default:
                                this.ReportError(err, "Winsock error in recv(): " + e.Message);
                                break;
                        }
                    }
                }
                this.BeginReceive();
            }
        }
        /// <summary>
        /// Forwards to FireError, which this class leaves empty for subclasses to override.
        /// </summary>
        public virtual void ReportError(int code, string message)
        {
            FireError(code, message);
        }

        /// <summary>
        /// Empty hooks for received datagrams and restored writability; subclasses override them.
        /// </summary>
        public virtual void OnDataReceived(byte[] data, string host, int port)
        {
        }

        public virtual void OnWritable()
        {
        }

        public override void FireError(int code, string description)
        {
        }

        /// <summary>
        /// Runs as a background thread so it does not keep the process alive. It passes the socket
        /// that is current at start, so a later replacement ends the wait.
        /// </summary>
        private void WaitForWritableThread()
        {
            global::System.Threading.Thread.CurrentThread.IsBackground = true;
            WaitForWritable(ActiveSocket);
        }
    }
}
