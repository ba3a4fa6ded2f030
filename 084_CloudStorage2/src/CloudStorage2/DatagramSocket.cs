/*
 * Wraps a .NET Socket as a datagram endpoint. Its settings are read and written by name through
 * GetOptionAsync: they are kept in fields while inactive and pushed to the live socket while
 * active. SetActiveAsync(true) runs BindAsync, which creates or adopts the socket, picks a local
 * address, binds, applies the stored options, optionally connects, then starts the receive loop.
 * Receives finish in OnReceiveCompleted, which copies the datagram, waits while receiving is
 * disabled, passes it to ReceiveDataAsync and re-arms StartReceive. Sends go through SendAsync,
 * guarded by the writeReady flag, and hosts are resolved at once or lazily in PrepareRemoteAsync
 * depending on DelayHostResolution.
 */
namespace CloudStorage2 { 
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;

    /// <summary>
    /// ReceiveDataAsync, OnWriteReady and FireError have empty bodies here, and
    /// PreferLinkLocalAddress, IsGetRequest, GetSocketType and GetProtocolType return fixed values,
    /// so subclasses that override them decide what received data, writability and errors lead to.
    /// </summary>
    class DatagramSocket : ITimeoutSettings { 
		// returns true when running on the .NET 4 runtime (4.0.30319), false otherwise.
		protected bool IsNet40Runtime()
		{
			// The match is an ordinal prefix test on the full version string, so a version such as
			// 4.0.30319.42000 also counts as the .NET 4 runtime.
			if (System.Environment.Version.ToString().StartsWith("4.0.30319", System.StringComparison.Ordinal))
			{
				return true;
			}
			return false;
		}

		// returns true when the runtime major version is 8 or later.
		protected bool IsNet8OrLater()
		{
			return System.Environment.Version.Major >= 8;
		}

		private int maxPacketSize = 4096;
		private byte[] receiveBuffer = new byte[4096];
		private string remoteHost = "";
		private string originalRemoteHost = "";
		private int remotePort = 0;
		private string localHost = "";
		private int localPort = 0;
		private bool active = false;
		/// <summary>
		/// Defaults to 65536 bytes when the OS major version is below 6 and to 0 otherwise;
		/// ApplySocketOptions only pushes values above 2048, so 0 leaves the operating system's
		/// buffer size in place.
		/// </summary>
		private int inBufferSize = PlatformInfo.GetOsMajorVersion() < 6 ? 65536 : 0;
		private int outBufferSize = PlatformInfo.GetOsMajorVersion() < 6 ? 65536 : 0;
		private bool receiveEnabled = true;
		private bool connectOnOpen = false;
		private bool dontRoute = false;

		protected bool UseIPv6 = false;
		/// <summary>
		/// Set by the UseIPv6 option: 0 means IPv4, 1 means IPv6, and 2 means UseIPv6 follows the
		/// family of each address later parsed or resolved for the local or remote host.
		/// </summary>
		protected int IPVersionSetting = 0;
		/// <summary>
		/// Cleared while a send is in flight and whenever the socket closes; set after a successful
		/// bind, after each completed send, or by the writability monitor. SendAsync refuses to
		/// start while it is false.
		/// </summary>
		private bool writeReady = false;
		protected int TimeToLive = 0;
		private bool shareLocalPort = false;
		protected bool DontFragment = false;
		protected int TypeOfService = 0;
		protected short TrafficType = 0;
		protected int DscpValue = 0;
		protected IntPtr SocketHandle = IntPtr.Zero;
		protected int ExtraFlags = 0;

		protected bool RawIcmpV6Fallback = false;
		protected int LogLevel = 1;
		private SocketAsyncEventArgs receiveArgs = null;
		/// <summary>
		/// Reused for every send unless UseNewSendArgs is set or the runtime major version is 8 or
		/// later, in which case SendAsync builds a fresh pair per send.
		/// </summary>
		protected SocketAsyncEventArgs SendArgs = new SocketAsyncEventArgs(); // for our async operation
		protected SocketAwaitable SendOperation = null;
		private int hostChangeCount = 0;

		protected Socket UnderlyingSocket = null;
		protected IPAddress LocalAddress = null;
		protected EndPoint LocalEndPoint = null;
		protected IPAddress RemoteAddress = null;
		protected EndPoint RemoteEndPoint = null;
		/// <summary>
		/// Holds an any-address placeholder while a receive is pending and the source of the latest
		/// datagram once one arrives; GetRemoteAddressText prefers it over remoteHost.
		/// </summary>
		protected EndPoint SenderEndPoint = null;
		private IPAddress destinationAddress = null;
		/// <summary>
		/// Unknown is negative, so by default GetAddressFamily ignores this field and derives the
		/// family from UseIPv6.
		/// </summary>
		private AddressFamily addressFamily = AddressFamily.Unknown;
		private bool captureIPPacketInfo = false;
		protected bool DelayHostResolution = true;
		protected bool UseNewSendArgs = true;

		/// <summary>
		/// UseNewSendArgs ends up true only on the .NET 4 runtime; on major version 8 or later
		/// SendAsync recreates the send args regardless.
		/// </summary>
		internal  DatagramSocket(object owner) : base(owner) { SendOperation = new SocketAwaitable(SendArgs); UseNewSendArgs = this.IsNet40Runtime(); }




		/// <summary>
		/// Contains no await, so the reset completes synchronously before the returned task does.
		/// </summary>
		public virtual async Task ResetAsync()
		{
			ResetState();
		}

		public virtual void ResetFields() {
			ResetState();
		}

		/// <summary>
		/// Drops the socket reference without shutting it down or closing it. IPVersionSetting,
		/// originalRemoteHost, DontFragment, DelayHostResolution, LogLevel and the event-args
		/// objects keep their current values.
		/// </summary>
		protected internal virtual void ResetState()
		{
			maxPacketSize = 4096;
			receiveBuffer = new byte[4096];
			remoteHost = "";
			remotePort = 0;
			localHost = "";
			localPort = 0;
			active = false;
			inBufferSize = PlatformInfo.GetOsMajorVersion() < 6 ? 65536 : 0;
			outBufferSize = PlatformInfo.GetOsMajorVersion() < 6 ? 65536 : 0;
			receiveEnabled = true;
			connectOnOpen = false;
			dontRoute = false;

			UseIPv6 = false;
			writeReady = false;
			TimeToLive = 0;
			shareLocalPort = false;
			TypeOfService = 0;
			TrafficType = 0;
			DscpValue = 0;
			SocketHandle = IntPtr.Zero;
			ExtraFlags = 0;

			hostChangeCount = 0;

			UnderlyingSocket = null;
			LocalAddress = null;
			LocalEndPoint = null;
			RemoteAddress = null;
			RemoteEndPoint = null;
			SenderEndPoint = null;
			destinationAddress = null;
			addressFamily = AddressFamily.Unknown;
			captureIPPacketInfo = false;
		}

		public override void ReleaseHandles(bool disposing)
		{
			// The base release runs first; the QoS handle is closed only on Windows and only when
			// one was stored.
			base.ReleaseHandles(disposing);
			if (CryptoProviderBase.IsWindows())
				if (SocketHandle != IntPtr.Zero)
					QosHelper.CloseQosHandle(ref SocketHandle);
		}

		/// <summary>
		/// Each recognised name follows one pattern: a query returns the current value as text,
		/// anything else applies the request's value and returns an empty string. Names not matched
		/// here fall through to the base implementation.
		/// </summary>
		protected internal override async Task<string> GetOptionAsync(ApiRequest request)
		{
			if (request.NameIs("MaxPacketSize") || request.NameIs("MaxMessageSize")) {
				if (!request.IsQuery()) {
					SetMaxPacketSize(request.GetInt());
					return "";
				}
				return GetMaxPacketSize().ToString();
			}
			if (request.NameIs("InBufferSize")) {
				if (!request.IsQuery()) {
					SetInBufferSize(request.GetInt());
					return "";
				}
				return GetInBufferSize().ToString();
			}
			if (request.NameIs("OutBufferSize")) {
				if (!request.IsQuery()) {
					SetOutBufferSize(request.GetInt());
					return "";
				}
				return GetOutBufferSize().ToString();
			}
			if (request.NameIs("AbsoluteTimeout")) {
				if (!request.IsQuery()) {
					SetStatusFlag(request.GetBool());
					return "";
				}
				return GetAbsoluteTimeout().ToString();
			}
			if (request.NameIs("TimeToLive")) {
				if (request.IsQuery()) {
					return GetTimeToLive().ToString();
				}
				SetTimeToLive(request.GetInt());
				return "";
			}
			if (request.NameIs("QOSFlags")) {
				if (!request.IsQuery()) {
					SetQosFlags(request.GetInt());
					return "";
				}
				return GetQosFlags().ToString();
			}
			if (request.NameIs("ShareLocalPort")) {
				if (!request.IsQuery()) {
					SetShareLocalPort(request.GetBool());
					return "";
				}
				return GetShareLocalPort().ToString();
			}
			if (request.NameIs("SocketHandle")) {
				if (!request.IsQuery()) {
					SetSocket(request.GetValue());
					return "";
				}
				// An empty string is returned when no socket is held.
				return GetSocket()?.ToString() ?? "";
			}
			if (request.NameIs("UseIPv6")) {
				if (request.IsQuery()) {
					return UseIPv6.ToString();
				}
				// "2" is tested before GetBool so auto mode is not read as a plain true: "2" gives
				// UseIPv6 true with mode 2, and any other value goes through GetBool, giving mode
				// 1 when true and 0 when false.
				if (request.GetValue().Trim().Equals("2")) {
					UseIPv6 = true;
					IPVersionSetting = 2;
				}
				else {
					UseIPv6 = request.GetBool();
					IPVersionSetting = UseIPv6 ? 1 : 0;
				}
				return "";
			}
			if (request.NameIs("QOSTrafficType")) {
				if (request.IsQuery()) {
					return TrafficType.ToString();
				}
				// Querying works on every OS, but setting the traffic type throws 702 when not on
				// Windows.
				if (!CryptoProviderBase.IsWindows())
					throw new CodecException(702, "QOSTrafficType is not supported on this operating system.");
				// Names match case-insensitively and map to 0 through 5, for example "Voice" gives
				// 4; any other text is read as an integer and cast to short, so "7" gives 7.
				if (StringUtil.EqualsIgnoreCase(request.GetValue(), "BestEffort")) {
					TrafficType = 0;
				}
				else if (StringUtil.EqualsIgnoreCase(request.GetValue(), "Background")) {
					TrafficType = 1;
				}
				else if (StringUtil.EqualsIgnoreCase(request.GetValue(), "ExcellentEffort")) {
					TrafficType = 2;
				}
				else if (StringUtil.EqualsIgnoreCase(request.GetValue(), "AudioVideo")) {
					TrafficType = 3;
				}
				else if (StringUtil.EqualsIgnoreCase(request.GetValue(), "Voice")) {
					TrafficType = 4;
				}
				else if (StringUtil.EqualsIgnoreCase(request.GetValue(), "Control")) {
					TrafficType = 5;
				}
				else {
					TrafficType = (short)request.GetInt();
				}
				return "";
			}
			if (request.NameIs("CaptureIPPacketInfo")) {
				if (request.IsQuery()) {
					return captureIPPacketInfo ? "True" : "False";
				}
				captureIPPacketInfo = request.GetBool();
				return "";
			}
			if (request.NameIs("DestinationAddress")) {
				if (request.IsQuery()) {
					return destinationAddress == null ? "" : destinationAddress.ToString();
				}
				// Setting this name is accepted and has no effect; the value is only filled in by
				// received packet info.
				return "";
			}
			if (request.NameIs("")) {
				if (request.IsQuery()) {
					return DscpValue.ToString();
				}
				// As with QOSTrafficType, queries work everywhere while setting the DSCP value
				// throws 702 off Windows.
				if (!CryptoProviderBase.IsWindows())
					throw new CodecException(702, "QOSDSCPValue is not supported on this operating system.");
				DscpValue = request.GetInt();
				return "";
			}
			if (request.NameIs("LocalHost")) {
				if (request.IsQuery()) {
					return GetLocalHost();
				}
				SetLocalHost(request.GetValue());
				return "";
			}
			if (request.NameIs("LocalPort")) {
				if (request.IsQuery()) {
					return GetLocalPort().ToString();
				}
				SetLocalPort(request.GetInt());
				return "";
			}
			if (request.NameIs("LogLevel")) {
				if (request.IsQuery()) {
					return GetLogLevel().ToString();
				}
				SetLogLevel(request.GetInt());
				return "";
			}
			if (request.NameIs("AddressFamily")) {
				if (request.IsQuery()) {
					return ((int)addressFamily).ToString();
				}
				// The integer is cast without range checks; a negative value makes
				// GetAddressFamily fall back to the UseIPv6 choice.
				addressFamily = (AddressFamily)request.GetInt(); 
				return "";
			}
			if (request.NameIs("DontFragment")) {
				if (request.IsQuery()) {
					return DontFragment ? "True" : "False";
				}
				DontFragment = request.GetBool();
				return "";
			}
			if (request.NameIs("DelayHostResolution")) {
				if (request.IsQuery()) {
					return DelayHostResolution ? "True" : "False";
				}
				DelayHostResolution = request.GetBool();
				return "";
			}
			return await base.GetOptionAsync(request);
		}

		/// <summary>
		/// Closes the current socket only when active and leaves the active flag untouched; the
		/// next BindAsync adopts the given socket instead of creating one. A non-Socket argument
		/// fails the cast.
		/// </summary>
		internal void SetSocket(object socket)
		{
			if (active) {
				CloseSocket();
			}
			UnderlyingSocket = (Socket)socket;
		}

		internal object GetSocket()
		{
			return UnderlyingSocket;
		}

		public virtual async Task SendWholeAsync(byte[] data)
		{
			await SendAsync(data, 0, data.Length);
		}

		public virtual async Task SendBufferAsync(byte[] data)
		{
			await SendAsync(data, 0, data.Length);
		}

		public virtual async Task SendSegmentAsync(byte[] data, int offset, int count)
		{
			await SendAsync(data, offset, count);
		}

		public virtual async Task SendStringAsync(string text)
		{
			// The text is encoded with the charset from GetCharset; an empty string encodes to no
			// bytes, so nothing is sent.
			await SendIfNotEmptyAsync(TextEncoding.GetBytes(text, GetCharset()));
		}


		internal virtual int GetTimeToLive()
		{
			if (active) {
				try {
					// While active, the cached value is refreshed from the live socket, using the
					// IPv6 or IP level by the socket's own family; a failed read is ignored and
					// the last cached value is returned.
					TimeToLive = (int)UnderlyingSocket.GetSocketOption(UnderlyingSocket.AddressFamily == AddressFamily.InterNetworkV6 ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.IpTimeToLive);
				}
				catch {
				}
			}
			return TimeToLive;
		}

		internal virtual void SetTimeToLive(int value)
		{
			// Values outside 0 to 255 are stored as 255, so -1 and 300 both become 255. The socket
			// is only touched when active and the value is nonzero, so 0 leaves the system
			// default.
			TimeToLive = ((value < 0) || (value > 255)) ? 255 : value;

			if (active && ((value != 0))) {
				try {
					UnderlyingSocket.SetSocketOption(UnderlyingSocket.AddressFamily == AddressFamily.InterNetworkV6 ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.IpTimeToLive, value);
				}
				catch (Exception ex) {
					string message = "Could not set TimetoLive: " + CodecException.FormatMessage(ex);
					throw new CodecException(700, message);
				}
			}
		}

		internal int GetQosFlags()
		{
			if (active) {
				try {
					TypeOfService = (int)UnderlyingSocket.GetSocketOption(UnderlyingSocket.AddressFamily == AddressFamily.InterNetworkV6 ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.TypeOfService);
				}
				catch {
				}
			}
			// Follows the same pattern as GetTimeToLive: a live read when active, otherwise the
			// cached TypeOfService.
			return TypeOfService;
		}

		internal void SetQosFlags(int value)
		{
			TypeOfService = value;
			if (active) {
				try {
					UnderlyingSocket.SetSocketOption(UnderlyingSocket.AddressFamily == AddressFamily.InterNetworkV6 ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.TypeOfService, value);
				}
				catch (Exception ex) {
					string message = "Could not set QOSFlags: " + CodecException.FormatMessage(ex);
					throw new CodecException(700, message);
				}
			}
		}

		/// <summary>
		/// The base close runs before the socket is closed; the active flag is not changed here.
		/// </summary>
		internal override async Task CloseAsync()
		{
			await base.CloseAsync();
			CloseSocket();
		}

		public virtual async Task ActivateAsync()
		{
			await SetActiveAsync(true);
		}

		public virtual async Task DeactivateAsync()
		{
			await SetActiveAsync(false);
		}

		/// <summary>
		/// Activating twice throws 104. If BindAsync throws, the exception leaves before the
		/// assignment below, so active stays false. Deactivating when inactive just stores false.
		/// </summary>
		public virtual async Task SetActiveAsync(bool value)
		{
			if (value) {
				if (IsActive())
					throw new CodecException(104, "Control is already Active.");
				await BindAsync();
			}
			else {
				if (IsActive())
					CloseSocket();
			}
			active = value;
		}

		public virtual bool IsActive()
		{
			return active;
		}



		/// <summary>
		/// Each option is tried on its own, so one failure does not stop the rest; when a set
		/// fails, the field is overwritten with what the socket actually reports, so later getters
		/// show the real value.
		/// </summary>
		protected virtual void ApplySocketOptions()
		{
			try
			{
				if (inBufferSize > 2048) {
					UnderlyingSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, inBufferSize);
				}
			}
			catch
			{
				try
				{
					inBufferSize = (int)UnderlyingSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer);
				}
				catch
				{
				}
			}
			try
			{
				if (outBufferSize > 2048) {
					UnderlyingSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, outBufferSize);
				}
			}
			catch
			{
				try
				{
					outBufferSize = (int)UnderlyingSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer);
				}
				catch
				{
				}
			}
			try
			{
				if (dontRoute) {
					UnderlyingSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, dontRoute);
				}
			}
			catch
			{
				try
				{
					dontRoute = (bool)UnderlyingSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute);
				}
				catch
				{
				}
			}
			try
			{
				UnderlyingSocket.SetSocketOption(UnderlyingSocket.AddressFamily == AddressFamily.InterNetworkV6 ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.TypeOfService, TypeOfService);
			}
			catch
			{
				try
				{
					TypeOfService = (int)UnderlyingSocket.GetSocketOption(UseIPv6 ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.TypeOfService);
				}
				catch
				{
				}
			}

			try
			{
				SetTimeToLive(TimeToLive);
			}
			catch
			{
				TimeToLive = GetTimeToLive();
			}

			// The broadcast read and write are not wrapped, so a failure here propagates to
			// BindAsync, which closes the socket.
			bool broadcast = (((int)UnderlyingSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast)) != 0);

			// Broadcast is switched on exactly when the remote address is the broadcast address
			// and off otherwise, writing the option only when it differs.
			if (broadcast != IsBroadcastAddress()){
				UnderlyingSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast,(IsBroadcastAddress()) ? (1) : (0));
			}
		}

		protected virtual bool PreferLinkLocalAddress()
		{
			// Sensible default value which is false for IPv6 UDP sockets in most cases

			return false;
		}

		/// <summary>
		/// With a scoped remote address, for example fe80::1%3, the first local address with scope
		/// 3 is returned. Otherwise the first address whose text starts with "f" and is neither
		/// loopback-like nor under fe80::5efe wins. Throws 118 when nothing qualifies.
		/// </summary>
		protected IPAddress FindLinkLocalAddress()
		{
			long scopeId = (RemoteAddress == null) ? 0 : RemoteAddress.ScopeId;
			ArrayList addresses = LocalAddressProvider.GetAddresses(true);

			if (scopeId > 0) {
				for (int k = 0; k < addresses.Count; k++) {
					IPAddress address = (IPAddress) addresses[k];
					if (scopeId == address.ScopeId) {
						return address;
					}
				}
			} else {
				for (int k = 0; k < addresses.Count; k++) {
					IPAddress address = (IPAddress) addresses[k];
					string text = address.ToString();

					// only addresses starting with "f" are considered as link local candidates;
					// filter away loopback and ISATAP addresses.
					if (!text.StartsWith("f", System.StringComparison.Ordinal))
					{
						continue;
					}
					if (text.EndsWith("::1", System.StringComparison.Ordinal) || text.IndexOf("::1%", System.StringComparison.Ordinal) > -1)
					{
						continue;
					}
					if (text.StartsWith("fe80::5efe", System.StringComparison.Ordinal))
					{
						continue;
					}
					return address;
				}
			}
			string message = "Could not find a valid IPv6 link local address.";
			throw new CodecException(118,message);
		}

		protected virtual bool IsGetRequest()
		{
			return true;
		}

		protected bool IsBroadcastAddress()
		{
			return (RemoteAddress == IPAddress.Broadcast);
		}

		/// <summary>
		/// Returns at once when an endpoint is cached; every remote host or port setter clears it,
		/// so the next send rebuilds it. With delayed resolution the stored host is resolved here.
		/// Throws 102 for no address and 116 for port zero, in that order.
		/// </summary>
		protected virtual async Task PrepareRemoteAsync()
		{
			if (RemoteEndPoint != null) return;
			if (DelayHostResolution) {
				await SetRemoteHostAsync(remoteHost);
			}
			if (RemoteAddress == null) {
				throw new CodecException(102,"The RemoteHost address is invalid.");
			}
			if (remotePort == 0) {
				string message = "RemotePort can't be zero. Please specify a valid service port number.";
				throw new CodecException(116,message);
			}
			RemoteEndPoint = new IPEndPoint(RemoteAddress, remotePort);
		}

		protected virtual string GetLocalHostName()
		{
			// With IPv6 the empty name makes ResolveLocalHostAsync leave LocalAddress null, so
			// BindAsync falls back to a wildcard or link-local address.
			if (UseIPv6) {
				return "";
			} else {
				return Dns.GetHostName();
			}
		}

		protected virtual AddressFamily GetAddressFamily()
		{
			if ((int)addressFamily >= 0)
				return addressFamily;
			return UseIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork;
		}

		protected virtual SocketType GetSocketType()
		{
			return SocketType.Dgram;
		}

		protected virtual ProtocolType GetProtocolType()
		{
			return ProtocolType.Udp;
		}

		/// <summary>
		/// Any failure while creating, binding, configuring or connecting closes the socket and
		/// rethrows it wrapped, so SetActiveAsync never marks a half-built socket active.
		/// </summary>
		protected virtual async Task BindAsync()
		{
			try {
				if (UnderlyingSocket == null) {
					UnderlyingSocket = new Socket(GetAddressFamily(), GetSocketType(), GetProtocolType());
					// With RawIcmpV6Fallback set on an IPv6 ICMPv6 socket, the freshly created
					// socket is replaced by one using ProtocolType.IP.
					if (GetAddressFamily() == AddressFamily.InterNetworkV6 && GetProtocolType() == ProtocolType.IcmpV6 && RawIcmpV6Fallback)
						UnderlyingSocket = new Socket(GetAddressFamily(), GetSocketType(), ProtocolType.IP);
					// ReuseAddress and DontFragment are applied before Bind; the remaining options
					// are applied after it by ApplySocketOptions.
					if (shareLocalPort) {
						UnderlyingSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
					}
					if (DontFragment) {
						UnderlyingSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.DontFragment, 1);
					}
					if (RawIcmpV6Fallback)
						UnderlyingSocket.SetSocketOption(GetAddressFamily() == AddressFamily.InterNetworkV6 ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.HeaderIncluded, 1);

					if (LocalAddress == null && localHost.Length == 0) {
						if (remoteHost.Equals("127.0.0.1") || remoteHost.Equals("localhost")) {
							SetLocalHost("127.0.0.1");
						} else if (UseIPv6 && (remoteHost.Equals("::1") || remoteHost.Equals("0:0:0:0:0:0:0:1"))) {
							SetLocalHost("::1");
						} else {
							SetLocalHost((GetLocalHostName()));
						}
					}
					// Still unresolved, the socket binds to the IPv4 or IPv6 wildcard, or to a
					// link-local address when a subclass prefers one.
					if (LocalAddress == null) {
						if (UseIPv6) {
							if (PreferLinkLocalAddress()) {
								LocalAddress = FindLinkLocalAddress();
							}
							else {
								LocalAddress = IPAddress.IPv6Any;
							}
						}
						else {
							LocalAddress = IPAddress.Any;
						}
					}
					// A localPort of 0 lets the operating system choose; GetLocalPort then reports
					// the real port while active.
					LocalEndPoint = new IPEndPoint(LocalAddress, localPort);

					UnderlyingSocket.Bind(LocalEndPoint);
					ApplySocketOptions();

					// When connectOnOpen is set, the remote is resolved and connected here, so
					// host or port errors surface at activation rather than at first send.
					if (connectOnOpen) {
						await PrepareRemoteAsync();
						UnderlyingSocket.Connect(RemoteEndPoint);
					}
				} else {
					// An adopted socket is used as is: its endpoints are copied and no local
					// address selection or options are applied.
					LocalEndPoint = UnderlyingSocket.LocalEndPoint;
					RemoteEndPoint = UnderlyingSocket.RemoteEndPoint;
				}

				UnderlyingSocket.Blocking = false;
				SenderEndPoint = null;

				// The receive buffer is reallocated at bind time, which is why MaxPacketSize
				// cannot change while active.
				receiveBuffer = new byte[maxPacketSize];
				StartReceive();

				writeReady = true;
			}
			catch (Exception ex) {
				CloseSocket();
				throw new CodecException(ex);
			}
		}

		/// <summary>
		/// Every error is swallowed and calling it without a socket is harmless. Receive args still
		/// tagged with the old socket are ignored later by OnReceiveCompleted.
		/// </summary>
		protected virtual void CloseSocket()
		{
			if (UnderlyingSocket != null) {
				try {
					UnderlyingSocket.Shutdown(SocketShutdown.Both);
				}
				catch {
				}
				try {
					UnderlyingSocket.Close();
				}
				catch {
				}
			}
			UnderlyingSocket = null;
			writeReady = false;
		}
		

		#region Properties

		internal void SetConnectOnOpen(bool value)
		{
			if (active)
			{
				// Throws 117 while active because the flag is only read during BindAsync.
				throw new CodecException(117,"Cannot change the property while control is Active.");
			} else {
				connectOnOpen = value;
			}
		}

		internal bool GetConnectOnOpen()
		{
			return connectOnOpen;
		}
		
		internal void SetMaxPacketSize(int value)
		{
			if (active)
			{
				throw new CodecException(112,"Cannot change the MaxPacketSize while control is Active.");
			} else {
				maxPacketSize = value;
			}
		}

		internal int GetMaxPacketSize()
		{
			return maxPacketSize;
		}

		public virtual async Task SendAsync(byte[] data, int offset, int count)
		{
			// Null data or a zero count returns silently. writeReady is tested before active, so
			// after a close both flags are false and the caller gets 135 rather than 109.
			if (data == null || count == 0) return;
			if (!writeReady)
				throw new CodecException(135, "Operation would block.");
			if (!active)
				throw new CodecException(109, "Control must be Active for this operation.");
			try {
				// Cleared for the whole send, so a second concurrent SendAsync throws 135 instead
				// of overlapping the shared send args.
				writeReady = false;
				await PrepareRemoteAsync();
				if (UseNewSendArgs || IsNet8OrLater()) {
					SendArgs = new SocketAsyncEventArgs();
					SendOperation = new SocketAwaitable(SendArgs);
				}
				SendArgs.SetBuffer(data, offset, count);
				SendArgs.SocketFlags = SocketFlags.None;
				// The remote endpoint is set on every datagram even if the socket was connected at
				// bind time.
				SendArgs.RemoteEndPoint = RemoteEndPoint;
				await SocketExtensions.SendToAwaitable(UnderlyingSocket, SendOperation);
				RecordActivity(count);
				writeReady = true;
			}
			catch (Exception ex) {
				// A 10035 error leaves writeReady false and starts a thread that waits for
				// writability; any other error restores writeReady before rethrowing.
				if (ex is SocketException && CodecException.GetErrorCode(ex) == 10035) {
					new Thread(MonitorWritable).Start();
					throw new CodecException(135, "Operation would block.");
				}
				writeReady = true;
				throw new CodecException(ex);
			}
		}

		private async Task WaitWritableAsync(object socket)
		{
			// The socket captured at start lets the wait stop as soon as that socket is closed or
			// replaced; the flag is then left alone.
			if (UnderlyingSocket == null || socket != UnderlyingSocket) return;
			while (!writeReady && socket == UnderlyingSocket) {
				try {
					// Polls for up to 10000 microseconds per pass; exceptions from Poll or the
					// delay are swallowed and the loop keeps going.
					writeReady = UnderlyingSocket.Poll(10000, SelectMode.SelectWrite);
					await base.DelayAsync(1);
				}
				catch (Exception) {
				}
			}
			if (socket != UnderlyingSocket) return;

			writeReady = true;

			// Notify that the socket is writable again.
			try {
				// Exceptions from the writable notification are swallowed so they cannot escape
				// the background thread.
				OnWriteReady();
			}
			catch {
			}
		}

		public virtual async Task SendIfNotEmptyAsync(byte[] data)
		{
			if (data == null || data.Length == 0) return;
			await SendAsync(data, 0, data.Length);
		}



		public bool GetShareLocalPort()
		{
			return shareLocalPort;
		}

		public void SetShareLocalPort(bool value)
		{
			shareLocalPort = value;
		}

		public override int GetLogLevel()
		{
			return LogLevel;
		}

		public override void SetLogLevel(int value)
		{
			LogLevel = value;
		}

		internal void SetInBufferSize(int value)
		{
			// While active the size goes straight to the socket if above 2048, and a failure
			// throws 700 before the field changes; while inactive it is only stored for
			// ApplySocketOptions.
			if (active) {
				try {
					if (value > 2048) {
						UnderlyingSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, value);
					}
				}
				catch (Exception ex) {
					string message = "Could not set InBufferSize: " + CodecException.FormatMessage(ex);
					throw new CodecException(700,message);
				}
			}
			inBufferSize = value;
		}

		internal int GetInBufferSize()
		{
			return inBufferSize;
		}

		internal void SetOutBufferSize(int value)
		{
			// Same rules as SetInBufferSize, applied to the send buffer.
			if (active) {
				try
				{
					if (value > 2048)
					{
						UnderlyingSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, value);
					}
				}
				catch (Exception ex)
				{
					string message = "Could not set OutBufferSize: " + CodecException.FormatMessage(ex);
					throw new CodecException(700,message);
				}
			}
			outBufferSize = value;
		}

		internal int GetOutBufferSize()
		{
			return outBufferSize;
		}

		internal void SetLocalHost(string value)
		{
			TaskHelper.RunSync(ResolveLocalHostAsync(value));
		}

		internal async Task ResolveLocalHostAsync(string host)
		{
			// Throws 107 while active. The address and endpoint are cleared first, so an empty
			// host leaves LocalAddress null for BindAsync to replace with a wildcard.
			if (active)
				throw new CodecException(107, "Cannot change the LocalHost while control is Active.");
			hostChangeCount = hostChangeCount + 1;
			LocalAddress = null;
			LocalEndPoint = null;
			localHost = (host != null ? host : "");
			if (localHost.Length == 0) return;
			// A literal address skips DNS; in mode 2 it also sets UseIPv6 from its family.
			if (IPAddress.TryParse(host, out LocalAddress)) {
				if (IPVersionSetting == 2) UseIPv6 = LocalAddress.AddressFamily == AddressFamily.InterNetworkV6;
				return;
			}
			ClearLastError();
			IPHostEntry entry = await Dns.GetHostEntryAsync(localHost);
			ApplyLocalHostEntry(entry);
		}

		private void ApplyLocalHostEntry(IPHostEntry entry) {
			LocalAddress = entry.AddressList[0];
			for (int k = 0; k < entry.AddressList.Length; k++) {
				if (entry.AddressList[k].AddressFamily == (UseIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork)) {
					LocalAddress = entry.AddressList[k];
					break;
				}
			}
			if (IPVersionSetting == 2) UseIPv6 = LocalAddress.AddressFamily == AddressFamily.InterNetworkV6; localHost = LocalAddress.ToString();
		}

		internal string GetLocalHost()
		{
			// Active sockets report the bound address; otherwise the host name is returned, not
			// the configured localHost value.
			if (active && (UnderlyingSocket != null))
			{
				return ((IPEndPoint)UnderlyingSocket.LocalEndPoint).Address.ToString();
			} else {
				return GetLocalHostName();
			}
		}

		internal void SetLocalPort(int value)
		{
			if (active) {
				// Throws 106 while active; the cached endpoint is cleared so BindAsync builds one
				// with the new port.
				throw new CodecException(106,"Cannot change the LocalPort at this time. A connection is in progress.");
			} else {
				LocalEndPoint = null;
				localPort = value; 
			} 
		}

		internal int GetLocalPort()
		{
			if (active)
			{
				return ((IPEndPoint)UnderlyingSocket.LocalEndPoint).Port;
			}
			else
			{
				return localPort;
			}
		}

		public async Task ResolveHostAsync()
		{
			await SetRemoteHostAsync(remoteHost);
		}

		/// <summary>
		/// With delayed resolution the name is only stored; PrepareRemoteAsync resolves it at the
		/// first send or connect, and originalRemoteHost is updated then.
		/// </summary>
		public virtual void SetRemoteHost(string value) {
			if (DelayHostResolution) {
				remoteHost = value != null ? value : "";
				RemoteAddress = null;
				RemoteEndPoint = null;
			} else {
				TaskHelper.RunSync(SetRemoteHostAsync(value));
			}
		}

		public virtual async Task SetRemoteHostAsync(string host)
		{
			// Changing the host is refused (101) only when active with connectOnOpen; an
			// unconnected active socket may switch targets between sends.
			if (active && connectOnOpen) {
				throw new CodecException(101, "Cannot change the RemoteHost at this time. A connection is in progress.");
			}
			hostChangeCount = hostChangeCount + 1;

			RemoteAddress = null;
			RemoteEndPoint = null;

			remoteHost = (host != null ? host : "");
			originalRemoteHost = remoteHost;
			if (remoteHost.Length == 0) return;

			// Broadcast is switched off before every change and switched back on only for the
			// broadcast literal below.
			if (UnderlyingSocket != null) {
				int broadcast = (int)UnderlyingSocket.GetSocketOption(SocketOptionLevel.Socket,SocketOptionName.Broadcast);
				if (broadcast != 0) UnderlyingSocket.SetSocketOption(SocketOptionLevel.Socket,SocketOptionName.Broadcast,0);
			}

			// A null host never reaches this test because the empty remoteHost returns earlier.
			if (host.Equals("255.255.255.255")) {
				RemoteAddress = IPAddress.Broadcast;
				if (UnderlyingSocket != null) {
					int enabled = (int)UnderlyingSocket.GetSocketOption(SocketOptionLevel.Socket,SocketOptionName.Broadcast);
					if (!(enabled == 1)) UnderlyingSocket.SetSocketOption(SocketOptionLevel.Socket,SocketOptionName.Broadcast,1);
				}
				return;
			}

			// A literal address skips DNS; in mode 2 UseIPv6 follows it and a local address of the
			// other family is dropped so BindAsync can choose again.
			if (IPAddress.TryParse(remoteHost, out RemoteAddress)) {
				if (IPVersionSetting == 2) {
					UseIPv6 = RemoteAddress.AddressFamily == AddressFamily.InterNetworkV6;
					if (LocalAddress != null && !LocalAddress.AddressFamily.Equals(RemoteAddress.AddressFamily)) 
						LocalAddress = null;
				}
				return;
			}

			// here, we don't have an IP address. So need to resolve.
			lastError = null;
			// DNS failures propagate to the caller unchanged.
			IPHostEntry entry = await Dns.GetHostEntryAsync(remoteHost);
			ApplyRemoteHostEntry(entry);
		}

		/// <summary>
		/// Only an address of the current preferred family is accepted, unlike the local host, so
		/// an IPv4-only name in IPv6 mode throws 102. remoteHost becomes the address text while
		/// originalRemoteHost keeps the name.
		/// </summary>
		private void ApplyRemoteHostEntry(IPHostEntry entry)
		{
			for (int k = 0; k < entry.AddressList.Length; k++) {
				if (entry.AddressList[k].AddressFamily == (UseIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork)) {
					RemoteAddress = entry.AddressList[k];
					break;
				}
			}
			if ((IPVersionSetting == 2) && RemoteAddress != null) {
				UseIPv6 = RemoteAddress.AddressFamily == AddressFamily.InterNetworkV6;
				if (LocalAddress != null && !LocalAddress.AddressFamily.Equals(RemoteAddress.AddressFamily)) 
					LocalAddress = null;
			}
			if (RemoteAddress == null) {
				throw new CodecException(102,((UseIPv6) ? "IPv6 address" : "Address") + " not found for specified host.");
			}
			remoteHost = RemoteAddress.ToString();
		}

		internal string GetRemoteHost()
		{
			return remoteHost;
		}

		internal string GetOriginalRemoteHost()
		{
			return originalRemoteHost;
		}

		public string GetRemoteAddressText()
		{
			return (SenderEndPoint != null) ? ((IPEndPoint)SenderEndPoint).Address.ToString() : remoteHost;
		}

		internal void SetRemotePort(int value)
		{ if (active && connectOnOpen) {
				// Like the host, the port may change while active unless connectOnOpen is set;
				// clearing the endpoint makes the next send rebuild it.
				throw new CodecException(100,"Cannot change the RemotePort at this time. A connection is in progress.");
			} else {
				RemoteEndPoint = null;
				remotePort = value;
			}
		}

		internal int GetRemotePort()
		{
			return remotePort;
		}

		public virtual async Task DisableReceiveAsync()
		{
			await SetReceiveEnabledAsync(false);
		}

		public virtual async Task EnableReceiveAsync()
		{
			await SetReceiveEnabledAsync(true);
		}

		public virtual async Task SetReceiveEnabledAsync(bool value)
		{
			// Only the flag changes; receives keep being posted, but OnReceiveCompleted holds each
			// datagram until the flag is true again.
			receiveEnabled = value;
		}

		public virtual async Task<bool> GetReceiveEnabledAsync()
		{
			return IsReceiveEnabled();
		}



		public virtual bool IsReceiveEnabled()
		{
			return receiveEnabled;
		}
		#endregion

		#region root async callbacks
		// Starts an asynchronous receive on the current socket
		internal void StartReceive()
		{
			// Loops until a receive is posted or the socket is gone; an exception is reported
			// through FireError and the attempt is retried immediately.
			bool started = false;
			while (UnderlyingSocket != null && (!started))
			{
				try
				{
					if (UseIPv6)
					{
						SenderEndPoint = new IPEndPoint(IPAddress.IPv6Any, 0);
					}
					else
					{
						SenderEndPoint = new IPEndPoint(IPAddress.Any, 0);
					}

					PrepareReceiveArgs(UnderlyingSocket);

					receiveArgs.SetBuffer(receiveBuffer, 0, maxPacketSize);
					receiveArgs.RemoteEndPoint = SenderEndPoint;
					if (captureIPPacketInfo) {
						// A false return means the operation finished synchronously and Completed
						// will not be raised, so the handler runs inline, and that handler calls
						// StartReceive again, nesting the calls.
						if (!UnderlyingSocket.ReceiveMessageFromAsync(receiveArgs)) {
							OnReceiveCompleted(UnderlyingSocket, receiveArgs);
						}
					} else {
						if (!UnderlyingSocket.ReceiveFromAsync(receiveArgs)) {
							OnReceiveCompleted(UnderlyingSocket, receiveArgs);
						}
					}
					started = true;
				}
				catch (Exception ex)
				{
					CodecException error = new CodecException(ex);
					FireError(error.GetCode(), error.GetText());
				}
			}
		}

		private void PrepareReceiveArgs(object socket)
		{
			// One args object is reused per socket, identified by UserToken; a different socket
			// gets a fresh object and the old one is unhooked and disposed. A null socket leaves
			// receiveArgs null.
			if (receiveArgs != null && receiveArgs.UserToken == socket) return;
	
			if (receiveArgs != null)
			{
				receiveArgs.Completed -= OnReceiveCompleted;
				receiveArgs.Dispose();
				receiveArgs = null; 
			}
			if (socket != null)
			{
				receiveArgs = new SocketAsyncEventArgs();
				receiveArgs.SocketFlags = SocketFlags.None;
				receiveArgs.Completed += OnReceiveCompleted;
				receiveArgs.UserToken = socket; 
			}
		}

		// This function handles async completion of receives
		private void OnReceiveCompleted(object sender, SocketAsyncEventArgs args)
		{ // skip the packet if it's from an old socket.
			// Completions from a socket that has since been closed or replaced are dropped without
			// re-arming, because the new socket has its own receive loop.
			if (!args.UserToken.Equals(UnderlyingSocket)){
				return;
			}

			SocketException error = null;

			// Socket errors other than 10035 and 10038 are reported, but processing still
			// continues, so the datagram is still handled and receiving is re-armed afterwards.
			if (args.SocketError != 0) {
				error = new SocketException((int)args.SocketError);
				if (error != null) {
					int code = CodecException.GetErrorCode(error);
					switch (code) { 
						case 10035:
							// Ignore 
							break;
						case 10038:
							// Ignore
							break;
						case 10054:
							// Destination unreachable (service unavailable?). This
							// error occurs if there is no one to catch our request.
							// Report it so that our user knows not to expect a response.
							ReportError(code, "Destination unreachable (service unavailable?).");
							// Reset the read call along with everything else, otherwise the component 
							// becomes unusable after a SocketException.
							break;
						default:
							ReportError(code, "Winsock error in recv()");
							// Reset the read call along with everything else, otherwise the component 
							// becomes unusable after a SocketException.
							break;
					}
				}
			} 

			try {	
				if (captureIPPacketInfo) {
					destinationAddress = args.ReceiveMessageFromPacketInfo.Address;
				}

				int count = args.BytesTransferred;
				byte[] buffer = args.Buffer;
				// The bytes are copied out because the same buffer is reused by the next receive.
				byte[] data = new byte[count];
				Array.Copy(buffer, data, count);

				// Checks every 100 ms while receiving is disabled, and returns without re-arming
				// if the socket changes meanwhile.
				while (!receiveEnabled) {
					NetHelpers.DelayMilliseconds(syncObject, 100);
					if (sender != UnderlyingSocket) return;
				}

				RecordActivity(count);

				var remote = (IPEndPoint)args.RemoteEndPoint;
				string host =  remote.Address.ToString();
				int port = remote.Port;
				SenderEndPoint = remote;

				
				// The handler finishes before the next receive is posted, so datagrams on one
				// socket are delivered one at a time.
				TaskHelper.RunSync(ReceiveDataAsync(data,host,port)); 

				if (sender != UnderlyingSocket) return;
			} catch (Exception ex) {
				ReportError(new CodecException(ex,"DatagramSocket error in HandleReceive()"));
			} 
			// Re-arms the receive even after a caught exception, so one failing datagram does not
			// stop reception.
			StartReceive();     //initiate more receives
		}

		public virtual void ReportError(int code, string text)
		{
			FireError(code, text);
		}

		public virtual async Task ReceiveDataAsync(byte[] data, string host, int port)
		{
		}


		public virtual void OnWriteReady()
		{
		}

		public override void FireError(int code, string text)
		{
		}

		/// <summary>
		/// Passes the socket current at thread start; marking the thread as background keeps it
		/// from holding the process open.
		/// </summary>
		private async void MonitorWritable()
		{ // async (threaded) function to monitor the poll states of the Socket class
			Thread.CurrentThread.IsBackground = true;
			await WaitWritableAsync(UnderlyingSocket);
		}
		
		#endregion
	}

}
