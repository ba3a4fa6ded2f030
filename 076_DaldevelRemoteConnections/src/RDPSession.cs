/*
 * Runs one remote desktop session on top of a native RDP client instance and exposes it through
 * delegate properties. Connect sizes a pixel buffer, creates the native instance, records it in a
 * static map shared by all sessions, pushes settings and callbacks into it and connects.
 * StartUpdateProcess then pumps native events on a background thread until the link drops or
 * Disconnect clears the running flag. Native callbacks are static methods that look up the owning
 * session by instance pointer and forward to its delegates. When the loop ends it frees the
 * instance, drops the map entry, disposes the buffer and reports completion.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AppKit;
using CoreGraphics;
using Daldevel.Rdp;
using Daldevel.Rdp.Native;
using Foundation;
using System.Runtime.InteropServices;
using System.IO;

namespace Daldevel.RemoteConnections
{ 
	public class RDPSession : NSObject, IRDPSession
	{		
		/// <summary>
		/// Drive name to local path, sent to the native instance during Connect; the first path
		/// added for a name wins.
		/// </summary>
		readonly Dictionary<string, string> redirectedDrives = new Dictionary<string, string>();

		/// <summary>
		/// Name to value pairs applied during Connect after every other setting, just before
		/// connecting.
		/// </summary>
		readonly Dictionary<string, string> rdpPropertyValues = new Dictionary<string, string>();

		RDPSettings settings = new RDPSettings();

		/// <summary>
		/// Lets the static callbacks find the session that owns a native instance pointer; an entry
		/// is added in Connect and removed on failed connect or at the end of the update loop.
		/// </summary>
		static readonly Dictionary<IntPtr, RDPSession> SessionsByContext = new Dictionary<IntPtr, RDPSession>();
		/// <summary>
		/// Static fields keep the delegates handed to native code referenced so the garbage
		/// collector cannot reclaim them while native code may still call them; each Connect
		/// reassigns them.
		/// </summary>
		static NativeRdp.DesktopSizeChangedCallback desktopSizeChangedCallback;
		static NativeRdp.ErrorCallback errorCallback;
		static NativeRdp.ChannelReceivedDataCallback channelReceivedDataCallback;
		static NativeRdp.RegionUpdatedCallback regionUpdatedCallback;
		static NativeRdp.VerifyCertificateCallback verifyCertificateCallback;
		static NativeRdp.VerifyX509CertificateCallback verifyX509CertificateCallback;
		static NativeRdp.NewCursorCallback newCursorCallback;
		static NativeRdp.FreeCursorCallback freeCursorCallback;
		static NativeRdp.SetCursorCallback setCursorCallback;
		static NativeRdp.DefaultCursorCallback defaultCursorCallback;
		public bool Connected
		{
			get
			{
				// True only between StartUpdateProcess and Disconnect or the end of the update
				// loop.
				return running;
			}
		}
		public int Height { get => height; set => height = value; }
		public bool Launched
		{
			get
			{
				return true;
			}
		}		
		public string IPCContainderID { get; set; }
		public bool IPCContainer { get => ipcContainer; set => ipcContainer = value; }
		public IMemoryBuffer MemoryBuffer { get; private set; }
		public OnAuthentication OnAuthentication { get; set; }
		public OnConnectionLost OnConnectionLost { get; set; }
		public OnJumpMessageReceived OnJumpMessageReceived { get; set; }
		public OnUnexpectedTermination OnUnexpectedTermination { get; set; }
		public OnDesktopSizeChanged OnDesktopSizeChanged { get; set; }
		public OnDisconnectionCompleted OnDisconnectionCompleted { get; set; }
		public OnError OnError { get; set; }
		public OnAuthentication OnGatewayAuthentication { get; set; }
		public OnRegionUpdated OnRegionUpdated { get; set; }
		public OnServerClipboard OnServerClipboard { get; set; }
		public OnVerifyCertificate OnVerifyCertificate { get; set; }
		public OnVerifyX509Certificate OnVerifyX509Certificate { get; set; }
		/// <summary>
		/// Odd widths are rounded up to even, e.g. 1023 becomes 1024 because 1023 % 2 is 1.
		/// </summary>
		public int Width { get => width; set => width = value + (value % 2); }

		private NativeRdp Rdp { get; set; }
		/// <summary>
		/// Native handle obtained by converting the wrapper; IntPtr.Zero means creation failed.
		/// </summary>
		private IntPtr Instance
		{			
			get
			{
				return (IntPtr)Rdp;
			}
		}

		private bool ipcContainer;
		private int height;
		private bool running;
		private int width;
		public OnNewCursor OnNewCursor { get; set; }
		public OnFreeCursor OnFreeCursor { get; set; }
		public OnSetCursor OnSetCursor { get; set; }
		public OnDefaultCursor OnDefaultCursor { get; set; }

		/// <summary>
		/// Duplicate names are silently ignored, so the first path stays.
		/// </summary>
		public void AddRedirectedDrive(string name, string path)
		{
			if (!redirectedDrives.ContainsKey(name))
			{
				redirectedDrives.Add(name, path);
			}
		}
		/// <summary>
		/// Returns 0 on success, the native last-error code on a failed connect, or int.MaxValue
		/// when the buffer or instance cannot be created or no error code is reported.
		/// </summary>
		public int Connect()
		{
			// With Retina optimisation the pixel size is scaled, e.g. 1280x800 at ScaleFactor 2
			// gives 2560x1600; Width goes through its setter so it is even before the buffer is
			// sized.
			Height = settings.OptimizeForRetinaDisplays ? (int)(settings.Height * settings.ScaleFactor) : settings.Height;
			Width = settings.OptimizeForRetinaDisplays ? (int)(settings.Width * settings.ScaleFactor) : settings.Width;
			

			// Four bytes per pixel, e.g. 2560x1600 needs 16,384,000 bytes; a named shared buffer
			// is used when running in an IPC container.
			MemoryBuffer = ipcContainer ?
				SharedMemoryBuffer.NewInstanceCreate(IPCContainderID, Width * Height * 4) :
				UnmanagedMemoryBuffer.NewInstance(Width * Height * 4);

			if (MemoryBuffer == null)
			{
				return int.MaxValue;
			}

			if (!string.IsNullOrEmpty(settings.LogFilePath) && !string.IsNullOrEmpty(settings.LogFileName))
			{
				NativeRdp.ConfigureLogFile(NativeRdp.WLOG_DEBUG, settings.LogFilePath, settings.LogFileName);
			}
						
			Rdp = NativeRdp.Create();

			if (Instance == IntPtr.Zero)
			{
				return int.MaxValue;
			}

			// Registered before any native callback is set so callbacks can already resolve this
			// session.
			SessionsByContext.Add(Instance, this);

			NativeRdp.SetInitialBuffer(Instance, MemoryBuffer.Handle);
			NativeRdp.SetPaths(Instance, Environment.GetFolderPath(Environment.SpecialFolder.Personal));
			NativeRdp.SetConsoleMode(Instance, settings.ConsoleMode, settings.RestrictedAdminMode);

			if (!string.IsNullOrEmpty(settings.LoadBalanceInfo))
			{
				NativeRdp.SetLoadBalanceInfo(Instance, settings.LoadBalanceInfo);
			}

			NativeRdp.SetRedirectClipboard(Instance, settings.RedirectClipboard);

			if (settings.RedirectClipboard)
			{
				// Clipboard settings are only replaced here; the success path below reads
				// EnableManagedClipboard to choose which clipboard events to hook.
				Rdp.ClipboardSettings = new CliprdrSettings
				{
					EnableManagedClipboard = true,
					SupportRichText = true,
					SupportUnicodeText = true,
					SupportBitmap = true,
					RenderTimeout = TimeSpan.FromSeconds(30),
				};
			}

			NativeRdp.SetConnectionInfo(Instance,
				settings.Host ?? string.Empty,
				settings.Username ?? string.Empty,
				settings.Password ?? string.Empty,
				settings.Domain ?? string.Empty,
				(uint)Width, (uint)Height, (uint)settings.ColorDepth, settings.Port, settings.CodecLevel,
				settings.EnableMstscCredentialParsing ? CredentialParsingBehaviour.Enable : CredentialParsingBehaviour.Disable);
						
			NativeRdp.SetSecurityInfo(Instance, settings.UseTLS, settings.UseNLA);

			if (!string.IsNullOrEmpty(settings.PreConnectionBlob))
			{
				NativeRdp.SetHyperVInfo(Instance, settings.PreConnectionBlob);
			}

			// Retina mode sends the scale as a percentage, e.g. 2.0 becomes 200; otherwise the
			// desktop scale factor is passed as is.
			NativeRdp.SetScaleFactor(Instance,
				settings.OptimizeForRetinaDisplays ? (uint)(settings.ScaleFactor * 100) : (uint)settings.DesktopScaleFactor, 
				(uint)settings.DeviceScaleFactor);
			
			NativeRdp.SetPerformanceFlags(Instance, settings.DisableWallpaper, settings.FontSmoothing, 
				settings.DesktopComposition, settings.DisableBitmapCache == false, settings.DisableFullWindowDrag, 
				settings.DisableMenuAnims, settings.DisableThemes);

			// Smart sizing takes precedence; dynamic resolution and display control are enabled
			// only when smart sizing is off.
			if (settings.SmartSizing)
			{
				NativeRdp.SetSmartSizing(Instance, true);
			}
			else if (settings.DynamicResolution)
			{
				NativeRdp.SetDynamicResolutionUpdate(Instance, true);
				NativeRdp.SetSupportDisplayControl(Instance, true);
			}

			NativeRdp.SetKeyboardLayout(Instance, settings.KeyboardLayout);
			NativeRdp.SetRedirectAllDrives(Instance, settings.RedirectAllDrives);
			NativeRdp.SetRedirectHomeDrive(Instance, settings.RedirectHomeDrive);
			NativeRdp.SetRedirectPrinters(Instance, settings.RedirectPrinters);
			NativeRdp.SetRedirectSmartCards(Instance, settings.RedirectSmartcards);
			NativeRdp.SetAlternateShell(Instance, settings.AlternateShell);
			NativeRdp.SetShellWorkingDirectory(Instance, settings.ShellWorkingDirectory);
			foreach (var keyValuePair in redirectedDrives)
			{
				NativeRdp.RedirectDrive(Instance, keyValuePair.Key, keyValuePair.Value);
			}

			NativeRdp.SetRedirectAudio(Instance, settings.RedirectAudio, settings.RedirectCapture);			

			Rdp.OnAuthenticate += OnAuthenticateCallback;
			Rdp.OnGatewayAuthenticate += OnGatewayAuthenticateCallback;
			errorCallback = OnErrorCallback;
			channelReceivedDataCallback = OnChannelReceivedDataCallback;
			regionUpdatedCallback = OnRegionUpdatedCallback;
			desktopSizeChangedCallback = OnDesktopSizeChangedCallback;
			verifyCertificateCallback = OnVerifyCertificateCallback;
			verifyX509CertificateCallback = OnVerifyX509CertificateCallback;
			newCursorCallback = OnNewCursorCallback;
			freeCursorCallback = OnFreeCursorCallback;
			setCursorCallback = OnSetCursorCallback;
			defaultCursorCallback = OnDefaultCursorCallback;

			NativeRdp.SetOnRegionUpdated(Instance, regionUpdatedCallback);
			NativeRdp.SetOnDesktopSizeChanged(Instance, desktopSizeChangedCallback);
			NativeRdp.SetOnChannelReceivedData(Instance, channelReceivedDataCallback);
			NativeRdp.SetOnVerifyCertificate(Instance, verifyCertificateCallback);
			NativeRdp.SetOnVerifyX509Certificate(Instance, verifyX509CertificateCallback);
			NativeRdp.SetOnError(Instance, errorCallback);
			NativeRdp.SetOnCursorNotifications(Instance, newCursorCallback, freeCursorCallback, setCursorCallback, defaultCursorCallback);


			if (!string.IsNullOrEmpty(settings.GatewayHostname))
			{
				NativeRdp.SetGatewaySettings(Instance, settings.GatewayHostname ?? string.Empty,
					settings.GatewayPort, settings.GatewayUsername ?? string.Empty,
					settings.GatewayPassword ?? string.Empty, settings.GatewayDomain ?? string.Empty,
					settings.GatewayBypassLocal, settings.GatewayHttpTransport, settings.GatewayRPCTransport,
					CredentialParsingBehaviour.Disable);
			}

			// A jump host gets three named virtual channels whose incoming data arrives through
			// OnChannelReceivedDataCallback.
			if (settings.IsJumpHost)
			{
				NativeRdp.CreateVirtualChannels(Instance, "RDMJump,RDMCmd,RDMLog");
			}

			// Applied last, so these raw name/value pairs can override values set by the calls
			// above.
			foreach (var keyValuePair in rdpPropertyValues)
			{
				NativeRdp.SetValueForName(Instance, keyValuePair.Key, keyValuePair.Value);
			}

			bool result = NativeRdp.Connect(Instance);
			if (result)
			{
				// Managed clipboard mode logs failures and approves every copy; otherwise server
				// text is forwarded through OnServerClipboard.
				if(Rdp.ClipboardSettings.EnableManagedClipboard)
				{
					Rdp.OnClipboardOperationFailed += OnClipboardOperationFailed;
					Rdp.OnBeforeClientCopy += OnBeforeClientCopy;
					Rdp.OnBeforeServerCopy += OnBeforeServerCopy;
				}
				else
				{
					Rdp.OnClipboardChanged += OnClipboardChanged;
				}
			}
			else
			{
				int errorCode = GetLastError();
				// The instance is freed after a failed connect, and its entry in SessionsByContext
				// and its frame buffer go with it.
				SessionsByContext.Remove(Instance);
				// Entry removed before Free so no callback can resolve a freed instance.
				NativeRdp.Free(Rdp);
				MemoryBuffer.Dispose();

				if (errorCode != 0)
				{
					return errorCode;				
				}

				return int.MaxValue;
			}
			
			return 0;
		}
		public void Close()
		{
		}
		/// <summary>
		/// Only clears state; the update loop sees the flag after its current wait returns and then
		/// performs the actual native disconnect and cleanup, while clearing OnRegionUpdated stops
		/// frame notifications at once.
		/// </summary>
		public void Disconnect()
		{
			OnRegionUpdated = null;
			running = false;
		}
		public string GetErrorInfoString(int code)
		{
			return NativeRdp.ErrorMessage(code);
		}

		enum LogType
		{
			INFO, ERROR, DEBUG
		}

		/// <summary>
		/// Appends one line per call to the configured log file, e.g. "[14:03:07:123] [ERROR]"
		/// followed by the text; nothing is written unless both path and file name are set.
		/// </summary>
		void LogToFile(string text, LogType type = LogType.INFO)
		{
			if (!string.IsNullOrEmpty(settings.LogFilePath) && !string.IsNullOrEmpty(settings.LogFileName))
			{
				using (StreamWriter sw = File.AppendText(System.IO.Path.Combine(settings.LogFilePath, settings.LogFileName))) {
					sw.WriteLine(String.Format("[{0}] [{1}][Remote Desktop Manager] {2}", DateTime.Now.ToString("HH:mm:ss:fff"), type, text));
				}
			}
		}
		public void SendClipboard(string text)
		{
			NativeRdp.SendClipboard(Instance, text);
		}
		public bool SendFocusInEvent(short toggleStates)
		{
			return NativeRdp.SendFocusInEvent(Instance, toggleStates);
		}
		public void SendKeyboardInput(int keyFlags, uint scancode)
		{
			NativeRdp.SendScanCode(Instance, keyFlags, scancode);
		}
		public bool SendMonitorLayout(uint width, uint height)
		{
			return NativeRdp.SendMonitorLayout(Instance, width, height);
		}
		public void SendMouseInput(int flags, int x, int y)
		{
			NativeRdp.SendCursorEvent(Instance, x, y, flags);
		}
		/// <summary>
		/// The size passed is the UTF-16 byte count, e.g. "abc" gives 6.
		/// </summary>
		public void SendOnVirtualChannel(string channelName, string data)
		{
			int dsize = System.Text.Encoding.Unicode.GetByteCount(data);
			NativeRdp.VirtualChannelWrite(Instance, channelName, data, dsize);
		}
		public bool SendSynchronizeEvent(uint flags)
		{
			return NativeRdp.SendSynchronizeEvent(Instance, flags);
		}
		public void SendUnicodeKeyboardInput(char unicode)
		{
			// Sends the character's UTF-16 code unit as an integer, e.g. 'A' becomes 65.
			NativeRdp.SendUnicode(Instance, Convert.ToInt32(unicode));
		}
		/// <summary>
		/// Must be called before Connect, which reads every setting from this object.
		/// </summary>
		public void SetSettings(RDPSettings settings)
		{
			this.settings = settings;
		}
		/// <summary>
		/// Keyed by name; adding the same name twice throws from Dictionary.Add.
		/// </summary>
		public void SetValue(string value, string name)
		{
			rdpPropertyValues.Add(name, value);
		}

		/// <summary>
		/// Meant to follow a successful Connect; the loop runs on a new highest-priority thread.
		/// </summary>
		public void StartUpdateProcess()
		{						
			running = true;

			var thread = new Thread(UpdateProcess)
			{
				Priority = ThreadPriority.Highest
			};

			thread.Start();
		}

		int GetLastError()
		{
			return NativeRdp.GetLastError(Instance);
		}
		/// <summary>
		/// When saved credentials exist and the server rejected the username or password, returns
		/// false instead of asking again; otherwise the OnAuthentication handler decides and a
		/// missing handler means false.
		/// </summary>
		bool OnAuthenticateCallback(ref string username, ref string password, ref string domain, ref CredentialParsingBehaviour parsingBehaviour, NativeRdp.AuthReason reason)
		{
			parsingBehaviour = CredentialParsingBehaviour.Enable;

			if (!string.IsNullOrEmpty(settings.Username) && !string.IsNullOrEmpty(settings.Password)
				&& (reason == NativeRdp.AuthReason.INVALID_PASSWORD || reason == NativeRdp.AuthReason.INVALID_USERNAME))
			{
				return false;
			}

			return OnAuthentication?.Invoke(ref username, ref password, ref domain) ?? false;
		}		
		/// <summary>
		/// Data arrives as UTF-16 and size is in bytes, so a 10-byte buffer yields 5 characters;
		/// the handler is always run on the main thread.
		/// </summary>
		static void OnChannelReceivedDataCallback(IntPtr instance, IntPtr pszChannelName, IntPtr buffer, uint size)
		{
			if (!SessionsByContext.ContainsKey(instance))
			{
				return;
			}

			RDPSession session = SessionsByContext[instance];

			var channelName = pszChannelName.FromCString();
			var data = Marshal.PtrToStringUni(buffer, (int)size / 2);
			
			if (!NSThread.IsMain)
			{
				session.InvokeOnMainThread(()=> {
					session.OnJumpMessageReceived(channelName, data);
				});

				return;
			}

			session.OnJumpMessageReceived(channelName, data);
			
		}		
		static void OnDefaultCursorCallback(IntPtr instance)
		{
			if (!SessionsByContext.ContainsKey(instance))
			{
				return;
			}

			RDPSession session = SessionsByContext[instance];
			if (session.OnDefaultCursor != null)
			{
				session.OnDefaultCursor();
			}
		}
		/// <summary>
		/// Resizes the session, replaces its pixel buffer with one of the new size and returns the
		/// new buffer's handle for native drawing; an unknown instance gets IntPtr.Zero.
		/// </summary>
		static IntPtr OnDesktopSizeChangedCallback(IntPtr instance, int width, int height)
		{
			if (!SessionsByContext.ContainsKey(instance))
			{
				return IntPtr.Zero;
			}
			RDPSession session = SessionsByContext[instance];
			// Width passes through its setter, so an odd width is rounded up before the buffer is
			// sized.
			session.Width = width;
			session.Height = height;
			session.MemoryBuffer.Dispose();

			session.MemoryBuffer = session.ipcContainer ?
				SharedMemoryBuffer.NewInstanceCreate(session.IPCContainderID, session.Width * session.Height * 4) :
				UnmanagedMemoryBuffer.NewInstance(session.Width * session.Height * 4);
			
			if (session.OnDesktopSizeChanged != null)
			{
				session.OnDesktopSizeChanged(width, height);
			}

			return session.MemoryBuffer.Handle;
		}
		static void OnErrorCallback(IntPtr instance, int code)
		{
			if (!SessionsByContext.ContainsKey(instance))
			{
				return;
			}

			RDPSession session = SessionsByContext[instance];
			if (session.OnError != null)
			{
				session.OnError(code);
			}

		}		
		/// <summary>
		/// Returns the handler's result converted to a pointer, or IntPtr.Zero when the instance is
		/// unknown or no handler is set.
		/// </summary>
		static IntPtr OnFreeCursorCallback(IntPtr instance, IntPtr id)
		{
			if (!SessionsByContext.ContainsKey(instance))
			{
				return IntPtr.Zero;
			}

			RDPSession session = SessionsByContext[instance];
			if (session.OnFreeCursor != null)
			{				
				return (IntPtr)session.OnFreeCursor(id.ToInt64());
			}
			else
			{
				return IntPtr.Zero;
			}
		}
		/// <summary>
		/// Same rule as OnAuthenticateCallback, applied to the gateway credentials and the
		/// OnGatewayAuthentication handler.
		/// </summary>
		bool OnGatewayAuthenticateCallback(ref string username, ref string password, ref string domain, ref CredentialParsingBehaviour parsingBehaviour, NativeRdp.AuthReason reason)
		{
			parsingBehaviour = CredentialParsingBehaviour.Enable;

			if (!string.IsNullOrEmpty(settings.GatewayUsername) && !string.IsNullOrEmpty(settings.GatewayPassword)
				&& (reason == NativeRdp.AuthReason.INVALID_PASSWORD || reason == NativeRdp.AuthReason.INVALID_USERNAME))
			{
				return false;
			}

			return OnGatewayAuthentication?.Invoke(ref username, ref password, ref domain) ?? false;
		}
		static void OnNewCursorCallback(IntPtr instance, IntPtr id, IntPtr data, uint x, uint y, uint w, uint h, uint hotX, uint hotY)
		{
			if (!SessionsByContext.ContainsKey(instance))
			{
				return;
			}

			RDPSession session = SessionsByContext[instance];
			if (session.OnNewCursor != null)
			{				
				session.OnNewCursor(id.ToInt64(), data.ToInt64(), x, y, w, h, hotX, hotY);
			}			
		}
		static void OnRegionUpdatedCallback(IntPtr instance, int x, int y, int width, int height)
		{
			if (!SessionsByContext.ContainsKey(instance))
			{
				return;
			}

			RDPSession session = SessionsByContext[instance];
			if (session.OnRegionUpdated != null)
			{
				session.OnRegionUpdated(x, y, width, height);
			}
		}
		static void OnSetCursorCallback(IntPtr instance, IntPtr id)
		{
			if (!SessionsByContext.ContainsKey(instance))
			{
				return;
			}
			RDPSession session = SessionsByContext[instance];
			if (session.OnSetCursor != null)
			{				
				session.OnSetCursor(id.ToInt64());
			}			
		}
		/// <summary>
		/// Only subject, issuer and fingerprint reach the handler; an unknown instance or missing
		/// handler rejects the certificate.
		/// </summary>
		static bool OnVerifyCertificateCallback(IntPtr instance, IntPtr host, short port, IntPtr pszCommonName, IntPtr pszSubject, IntPtr pszIssuer, IntPtr pszFingerprint, uint flags)
		{
			if (!SessionsByContext.ContainsKey(instance))
			{
				return false;
			}

			RDPSession session = SessionsByContext[instance];
			
			var subject = pszSubject.FromCString();
			var issuer = pszIssuer.FromCString();
			var fingerprint = pszFingerprint.FromCString();

			if (session.OnVerifyCertificate != null)
			{
				return session.OnVerifyCertificate(subject, issuer, fingerprint);
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// The certificate is accepted only when the handler returns exactly 1; any other value, a
		/// missing handler or an unknown instance rejects it.
		/// </summary>
		static bool OnVerifyX509CertificateCallback(IntPtr instance, IntPtr data, UIntPtr length, IntPtr pszHostname, short port, uint flags)
		{
			if (!SessionsByContext.ContainsKey(instance))
			{
				return false;
			}

			RDPSession session = SessionsByContext[instance];
			if (session.OnVerifyX509Certificate == null)
			{
				return false;
			}

			var hostname = pszHostname.FromCString();
			// The native length is used as the character count for the string conversion.
			var certData = Marshal.PtrToStringAuto(data, (int)(uint)length);

			return session.OnVerifyX509Certificate(certData, hostname, port, flags) == 1;
		}
		void OnClipboardChanged(string text)
		{
			if (OnServerClipboard != null)
			{
				OnServerClipboard(text);
			}
		}
		/// <summary>
		/// Always approves server-to-client clipboard copies.
		/// </summary>
		bool OnBeforeServerCopy()
		{
			return true;
		}
		/// <summary>
		/// Always approves client-to-server clipboard copies.
		/// </summary>
		bool OnBeforeClientCopy()
		{
			return true;
		}
		void OnClipboardOperationFailed(object sender, ClipboardFailureEventArgs e)
		{
			LogToFile($"Clipboard operation {e.Operation} failed ({e.Reason})", LogType.ERROR);
		}
		/// <summary>
		/// Blocks on the native event handle, then processes pending events into the current
		/// buffer; a false result is treated as a lost connection and ends the loop.
		/// </summary>
		void UpdateProcess()
		{
			if (SessionsByContext != null && SessionsByContext.Count > 0)
			{
				// Looks up this session's own entry by its instance pointer.
				RDPSession session = SessionsByContext[Instance];

				while (running)
				{
					NativeRdp.WaitForSingleObject(session.Instance);

					// The buffer handle is read on every pass because a desktop resize can replace
					// the buffer.
					bool error = NativeRdp.CheckEventHandles(session.Instance, session.MemoryBuffer.Handle);

					if (!error)
					{
						if (OnConnectionLost != null)
						{
							OnConnectionLost();
						}

						break;
					}
				}

				// Still running means the loop ended through a lost connection, so Disconnect
				// clears the flag and the region handler here too.
				if (session.running)
				{
					Disconnect();
				}

				// Free clears the handle, so the entry is found by the pointer taken before it.
				var instance = session.Instance;

				// Any exception from native disconnect or free is swallowed so cleanup below still
				// runs.
				try
				{					
					NativeRdp.Disconnect(session.Instance);
					NativeRdp.Free(Rdp);
				}
				catch
				{

				}

				if (SessionsByContext.ContainsKey(instance))
				{
					SessionsByContext.Remove(instance);
				}
			}

			// The buffer is disposed and completion reported even when no session entry was found.
			if (MemoryBuffer != null)
			{
				MemoryBuffer.Dispose();
			}

			if (OnDisconnectionCompleted != null)
			{
				OnDisconnectionCompleted();
			}

			// Detaching handlers that were never attached is harmless, so both clipboard modes
			// share this cleanup.
			Rdp.OnAuthenticate -= OnAuthenticateCallback;
			Rdp.OnGatewayAuthenticate -= OnGatewayAuthenticateCallback;
			Rdp.OnClipboardOperationFailed -= OnClipboardOperationFailed;
			Rdp.OnBeforeClientCopy -= OnBeforeClientCopy;
			Rdp.OnBeforeServerCopy -= OnBeforeServerCopy;
			Rdp.OnClipboardChanged -= OnClipboardChanged;
		}
	}
}
