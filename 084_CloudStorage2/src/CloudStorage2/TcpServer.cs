/*
 * Listens for TCP connections on a background thread and passes each accepted socket to a subclass
 * through HasConnectionSlot and HandleClient. SetListening(true) checks certificate requirements
 * for some connection modes, resolves the bind address, creates and configures the socket, binds
 * it (walking PortRange on failure), starts the thread and waits until the thread sets listening.
 * Stop closes the socket, pulses SyncRoot and can wait until the thread clears ListenerThread. The
 * listening flag, the socket and the thread reference are shared between callers and the listener
 * thread, mostly under SyncRoot.
 */
namespace CloudStorage2
{
#pragma warning disable
	using System;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Security.Cryptography.X509Certificates;
	using System.Threading;
#pragma warning restore
	
	
	internal abstract class TcpServer : SecureSocketClient
	{
		/// <summary>
		/// When this returns false an accepted connection is closed and an error event is raised;
		/// when HandleClient returns false the socket is shut down and closed here, while true
		/// leaves it to the handler.
		/// </summary>
		protected internal abstract bool HasConnectionSlot();
		protected internal abstract bool HandleClient(Socket socket);
		public Thread ListenerThread = null;
		private Socket serverSocket = null;
		protected internal bool exclusive = true;
		/// <summary>
		/// Zero selects a listen backlog of 50.
		/// </summary>
		protected internal int backlog = 0;
		protected internal bool listening = false;
		protected internal bool useDefaultAddress = false;
		protected internal bool useAnyFallback = false;
		/// <summary>
		/// Comma-separated ports or ranges such as "5000-5002,6000", where an open range like
		/// "7000-" extends to 65535; RealPort holds the last port tried or bound, starting at -1.
		/// </summary>
		private string PortRange = "";
		private int RealPort = -1;
		private bool bgthread = false;
		
		internal TcpServer(object cObject, object cPeer)
		: base(cObject, cPeer)
		{
		}
		
		protected internal override string ApplyConfigProperty(ConfigEntry e)
		{
			// Each property branch answers a read when e.IsQuery() is true and otherwise applies the
			// value; a handled write falls through and returns an empty string.
			if (e.HasName("BindExclusively"))
			{
				if (e.IsQuery())
				{
					return IsExclusive().ToString();
				}
				SetExclusive(e.AsBool());
			}
			else if (e.HasName("ShareLocalPort"))
			{
				if (e.IsQuery())
				{
					return (IsExclusive() ? "false" : "true");
				}
				SetExclusive(!e.AsBool());
			}
			else if (e.HasName("ServerSocketHandle") && e.IsQuery())
			{
				return ((serverSocket != null && serverSocket.Handle != IntPtr.Zero) ? serverSocket.Handle.ToString() : "");
			}
			else if (e.HasName("UseBackgroundThread"))
			{
				if (e.IsQuery())
				{
					return bgthread.ToString();
				}
				bgthread = e.AsBool();
			}
			else
			{
				return base.ApplyConfigProperty(e);
			}
			return ""; // Required for compiler.
		}
		
		/// <summary>
		/// Port and host are fixed while listening because the socket is already bound.
		/// </summary>
		public override void SetLocalPort(int iNewValue)
		{
			lock(SyncRoot)
			{
				if (listening)
				{
					throw new CryptoException(106, "Cannot change LocalPort when Listening is true.");
				}
				base.SetLocalPort(iNewValue);
			}
		}
		
		public override void SetLocalHost(string iNewValue)
		{
			lock(SyncRoot)
			{
				if (listening)
				{
					throw new CryptoException(107, "Cannot change LocalHost when Listening is true.");
				}
				localHost = iNewValue;
				connection.SetLocalHost(StringUtil.OrEmpty(iNewValue));
			}
		}
		
		// Note: LocalPort and LocalHost return the bound values when listening is true.
		public override int GetLocalPort()
		{
			lock(SyncRoot)
			{
				// While listening the port actually bound is returned, which matters when the port
				// comes from PortRange.
				return (listening ? ThreadWaiter.LocalPort(serverSocket) : base.GetLocalPort());
			}
		}
		public override string GetLocalHostName()
		{
			lock(SyncRoot)
			{
				// Checked in order: the bound address while listening, then the configured host,
				// then the default host name when useDefaultAddress is set, and otherwise an empty
				// string.
				if (listening)
				{
					return ThreadWaiter.LocalAddress(serverSocket);
				}
				if (localHost != null && localHost.Length > 0)
				{
					return localHost;
				}
				if (useDefaultAddress)
				{
					return IsUseMasterThread();
				}
				return "";
			}
		}
		
		protected internal virtual string IsUseMasterThread()
		{
			return ThreadWaiter.HostName();
		}
		
		public void SetExclusive(bool bValue)
		{
			exclusive = bValue;
		}
		
		public bool IsExclusive()
		{
			return exclusive;
		}
		
		public bool GetTimeoutSeconds()
		{
			return listening;
		}
		
		public virtual void SetListening(bool bValue)
		{
			if (bValue == true)
			{
				// A second enable stops the current listener and waits for it, so the server
				// rebinds with the current settings.
				if (listening)
				{
					GetSyncRoot();
				}
				
				ResolveState();
				
				// Connection modes 0 and 1 need a certificate and validated protocols and cipher
				// suites before the socket is opened.
				if ((GetConnectionMode() == 1 || GetConnectionMode() == 0))
				{
					if (GetClientCertificate() == null)
					{
						String uvnmsg = "A valid certificate is required before the server can be activated.";
						throw new CryptoException(282, uvnmsg);
					}
					ValidateSslProtocols();
					SecureSocketClient.ValidateCipherSuites(((CryptoBase)this).HasStatus(), GetSslCipherSuites());
				}
				
				System.Net.IPAddress addr = null;
				String hst = GetLocalHostName();
				int lPort = GetLocalPort();
				Exception bex = null;
				
				try
				{
					if (GetUseIPv6())
						addr = System.Net.IPAddress.IPv6Any;
					else
						addr = System.Net.IPAddress.Any;
					if (hst.Length > 0)
					{
						// A literal IP address is parsed directly; otherwise DNS is queried and
						// the first address whose family matches the IPv6 setting is chosen,
						// falling back to the first address returned.
						IPHostEntry he = (!System.Net.IPAddress.TryParse(hst.Trim(), out addr) ? System.Net.Dns.GetHostEntry(hst) : null);
						if (he != null)
						{
							if (he.AddressList.Length > 0)
							{
								addr = he.AddressList[0];
								for (int i = 0; i < he.AddressList.Length; i++)
								{
									if (he.AddressList[i].AddressFamily == (GetUseIPv6() ? System.Net.Sockets.AddressFamily.InterNetworkV6 : System.Net.Sockets.AddressFamily.InterNetwork))
									{
										addr = he.AddressList[i];
										break;
									}
								}
							}
						}
					}
					serverSocket = new Socket(addr.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
				}
				catch (Exception tryex)
				{
					serverSocket = null;
					bex = tryex;
				}
				
				// Try the fallback IP address if the initial attempt failed.
				try
				{
					// The wildcard fallback is only attempted when no host was configured and
					// useAnyFallback is set.
					if (serverSocket == null)
					if ((hst == null || hst.Length == 0) && useAnyFallback)
					{
						addr = AnyAddressProvider.AnyAddress();
						serverSocket = new Socket(addr.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
					}
				}
				catch (Exception tryex2)
				{
					serverSocket = null;
					bex = tryex2;
				}
				
				if (serverSocket == null)
				{
					String uvnmsg = "Could not create server socket";
					if (bex != null)
					{
						uvnmsg = uvnmsg + ": " + CryptoException.ExceptionMessage(bex);
					}
					else
					{
						uvnmsg = uvnmsg + ".";
					}
					// Socket errors keep their native code; other failures use 0.
					throw new CryptoException((bex is SocketException ? CryptoException.CodeOf(bex) : 0), uvnmsg);
				}
				
				try
				{
					try
					{
						// Clears IPv6Only on an IPv6 socket when GetRemotePortValue() returns 2;
						// failures are ignored.
						if (addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 && GetRemotePortValue() == 2)
							serverSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.IPv6, System.Net.Sockets.SocketOptionName.IPv6Only, false);
					}
					catch (Exception) {} // unsupported / irrelevant platform
					
					// Mono's Socket implementation lacks this option.
					try
					{
						if (System.Type.GetType("Mono.Runtime", false) == null)
							serverSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ExclusiveAddressUse, (IsExclusive() ? 1 : 0));
					}
					catch (System.TypeLoadException) {} // not available
					
					// ReuseAddress is set to the opposite of the exclusive setting, and only when
					// it currently differs.
					bool isCurrentlyExclusive = ((int)serverSocket.GetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReuseAddress) != 1);
					if ((isCurrentlyExclusive != IsExclusive()))
					serverSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReuseAddress, (IsExclusive() ? 0 : 1));
				}
				catch (Exception t)
				{
					serverSocket = null;
					String uvnmsg = "Could not configure server socket: " + CryptoException.ExceptionMessage(t);
					throw new CryptoException((t is SocketException ? CryptoException.CodeOf(t) : 0), uvnmsg);
				}
				
				if (PortRange != null && PortRange.Length > 0)
				{
					// Starts from the port after RealPort in the range list; with "5000-5002" and
					// a RealPort of -1 this gives 5000.
					RealPort = ResolveNextPort(PortRange, RealPort);
					lPort = RealPort;
				}
				// Remembers the first port tried; wrapping back to it means every port failed, so
				// the bind attempt throws.
				int MaxPort = RealPort;
				// Try to bind until failure or success
				while (true)
				{
					try
					{
						serverSocket.Bind(new IPEndPoint(addr, lPort));
						serverSocket.Listen(backlog == 0 ? 50 : backlog);
						RealPort = lPort;
						break;
					}
					catch (Exception t)
					{
						int code = CryptoException.CodeOf(t);
						String msg = "Could not bind server socket: " + CryptoException.ExceptionMessage(t);
						if (PortRange != null && PortRange.Length > 0 && (RealPort = ResolveNextPort(PortRange, RealPort)) != -1)
						{
							if (RealPort == MaxPort)
							{
								serverSocket = null;
								throw new CryptoException(code, msg);
							}
							lPort = RealPort;
							// Each failed port raises an error event, and binding continues with
							// the next port.
							FireError(code, msg);
						}
						else
						{
							serverSocket = null;
							throw new CryptoException(code, msg);
						}
					}
				}
				
				try
				{
					ListenerThread = new Thread(new ThreadStart(IsMacOSX));
					ListenerThread.IsBackground = bgthread;
					ListenerThread.Start();
					
					// The listener thread sets listening as its first step, so this wait ends once
					// the accept loop has started.
					while (!listening)
					SleepFor(1);
				}
				catch (CryptoException e)
				{
					GetSyncRoot();
					throw e;
				}
			}
			else
			{
				if (listening)
				{
					GetSyncRoot();
				}
			}
		}
		
		
		/// <summary>
		/// Returns the next port after FSinglePort. For "5000-5002,6000": -1 gives 5000, 5000 gives
		/// 5001, 5002 gives 6000, and 6000 wraps to 5000, the first low value. Empty or unparseable
		/// entries are skipped, and -1 is returned when no low value parses.
		/// </summary>
		public static int ResolveNextPort(string Ranges, int FSinglePort)
		{
			string[] Strs = ByteArrayHelper.SplitAll(Ranges, ",", true);
			int MinPort = -1;
			for (int i = 0; i < Strs.Length; i++)
			{
				if (Strs[i].Length == 0)
				continue;
				
				if (Strs[i].Trim().EndsWith("-", StringComparison.Ordinal))
				Strs[i] += "65535";
				
				String[] Vals = ByteArrayHelper.SplitAll(Strs[i], "-", true);
				int Low = 0;
				int High = 0;
				try
				{
					if (Vals.Length > 0)
					{
						Low = int.Parse(Vals[0]);
						if (MinPort < 0) MinPort = Low;
						if (Low > FSinglePort)
						{
							return Low;
						}
					}
					if (Vals.Length > 1)
					{
						High = int.Parse(Vals[1]);
						if (FSinglePort < High)
						{
							return FSinglePort + 1;
						}
					}
				}
				catch (Exception e)
				{
				}
			}
			return MinPort;
		}
		
		protected internal void GetSyncRoot()
		{
			// Stops listening and waits for the listener thread to finish.
			Stop(true);
		}
		
		protected internal virtual void Stop(bool wait)
		{
			lock(SyncRoot)
			{
				// Returns at once when no listener is active and no thread is left.
				if (!listening && ListenerThread == null)
				{
					return;
				}
				listening = false;
				if (serverSocket != null)
				{
					try
					{
						// Closing the socket makes the blocking Accept in the listener thread
						// throw, which lets its loop see that listening is false.
						serverSocket.Close();
					}
					catch (IOException)
					{
					}
				}
				ThreadWaiter.PulseAll(SyncRoot);
				if (wait)
				{
					// Waits on SyncRoot in 20 ms steps until the listener thread clears
					// ListenerThread.
					while (ListenerThread != null)
					{
						ThreadWaiter.WaitOn(SyncRoot, 20);
					}
				}
			}
		}
		
		/// <summary>
		/// The accept loop. Each accepted socket is checked and handed off while SyncRoot is held,
		/// so slot checks and handler calls never overlap. Accept failures of type SocketException
		/// or IOException, which a Stop causes, are ignored, and the loop condition then ends the
		/// thread.
		/// </summary>
		protected internal virtual void IsMacOSX()
		{
			listening = true;
			while (listening)
			{
				lock(SyncRoot)
				{
					if (!listening)
					{
						break;
					}
				}
				// THIS IS THE TCP VERSION
				try
				{
					Socket sock = serverSocket.Accept();
					lock (SyncRoot)
					{
						if (!HasConnectionSlot())
						// We are already serving too many connections
						{
							FireError(0, "Out of connection slots.");
							try
							{
								sock.Shutdown(System.Net.Sockets.SocketShutdown.Both);
							}
							catch (Exception) {}
							try
							{
								sock.Close();
							}
							catch (Exception) {}
						}
						else
						{
							try
							{
								if (!(HandleClient(sock)))
								{
									try
									{
										sock.Shutdown(System.Net.Sockets.SocketShutdown.Both);
									}
									catch (Exception) {}
									try
									{
										sock.Close();
									}
									catch (Exception) {}
								}
								// If the handler stopped listening, the thread clears its own
								// state and wakes any Stop waiter before returning.
								if (!listening)
								{
									serverSocket = null;
									ListenerThread = null;
									ThreadWaiter.PulseAll(SyncRoot);
									return;
								}
							}
							catch (Exception tuiex)
							{
								try
								{
									sock.Shutdown(System.Net.Sockets.SocketShutdown.Both);
								}
								catch (Exception) {}
								try
								{
									sock.Close();
								}
								catch (Exception) {}
								
								String uvnmsg = "Listening error: " + CryptoException.ExceptionMessage(tuiex);
								FireError(0, uvnmsg);
								// A handler failure is recorded with SetError, and the loop keeps
								// accepting further connections.
								SetError(tuiex);
							}
						}
					}
				}
				catch (SocketException) // from TCP accept() when canceling (timeout).
				{
				}
				catch (IOException)
				{
				}
				catch (Exception t)
				{
					FireError(0, CryptoException.ExceptionMessage(t));
				}
			} // while
			
			// Server is stopping
			lock (SyncRoot)
			{
				serverSocket = null;
				ThreadWaiter.PulseAll(SyncRoot);
			}
			// Clearing this lets a Stop(true) caller leave its wait loop.
			ListenerThread = null;
		}
	}

}
