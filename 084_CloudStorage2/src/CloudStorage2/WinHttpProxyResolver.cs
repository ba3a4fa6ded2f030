/*
 * Finds the proxy for a URL through WinHTTP. FindProxyForUrl reads the current user's proxy
 * settings and evaluates the configured auto-config URL if there is one, and auto-detection
 * otherwise. It first tries the asynchronous resolver: WinHTTP calls back into OnProxyResult,
 * which fills the static resultReady and proxyResult that FindProxyForUrl polls. If no resolver
 * can be created it calls WinHttpGetProxyForUrl synchronously instead. The result is PROXY
 * host:port or SOCKS host:port from the resolver, the proxy text from the synchronous call, or an
 * empty string when nothing is found.
 */
using System;
using System.Runtime.InteropServices;
namespace CloudStorage2 {
using System.Threading;
sealed class WinHttpProxyResolver
{


	[DllImport("winhttp.dll", SetLastError=true)] extern static bool WinHttpGetIEProxyConfigForCurrentUser(ref IeProxyConfig config);
	[DllImport("Winhttp.dll", SetLastError=true)] extern static IntPtr WinHttpOpen(string userAgent, uint accessType, [MarshalAs(UnmanagedType.LPWStr)] string proxyName, [MarshalAs(UnmanagedType.LPWStr)] string proxyBypass, [MarshalAs(UnmanagedType.U4)] uint flags);
	[DllImport("winhttp.dll", SetLastError=true, CharSet=CharSet.Unicode)] extern static bool WinHttpGetProxyForUrl(IntPtr session, [MarshalAs(UnmanagedType.LPWStr)] string url, ref AutoProxyOptions options, out ProxyInfo proxyInfo);
	[DllImport("winhttp.dll", SetLastError=true)] extern static bool WinHttpCloseHandle(IntPtr handle);
	[DllImport("winhttp.dll", SetLastError=true)] extern static uint WinHttpCreateProxyResolver(IntPtr session, ref IntPtr resolver);
	[DllImport("winhttp.dll", SetLastError=true)] extern static uint WinHttpGetProxyForUrlEx(IntPtr resolver, [MarshalAs(UnmanagedType.LPWStr)] string url, ref AutoProxyOptions options, IntPtr context);
	[DllImport("winhttp.dll", SetLastError=true)] extern static uint WinHttpGetProxyResult(IntPtr resolver, out ProxyResult result);

	[DllImport("winhttp.dll", SetLastError=true)] extern static IntPtr WinHttpSetStatusCallback(IntPtr handle, StatusCallback callback, uint notificationFlags, uint reserved);

	
/// <summary>
/// Shared between FindProxyForUrl and the callback; resultReady signals that proxyResult has been
/// written for the current lookup.
/// </summary>
static bool resultReady=false;
static string proxyResult="";
static StatusCallback statusCallback;

/// <summary>
/// Reads only the first proxy entry. Scheme 0 leaves proxyResult empty, 1 to 3 give PROXY, and 4 or
/// any other value gives SOCKS, each with host and port. The resolver handle is closed in the
/// finally block before resultReady is set. If WinHttpGetProxyResult throws, resultReady is never
/// set and the caller times out.
/// </summary>
static void OnProxyResult(IntPtr resolver, IntPtr context, uint status, IntPtr statusInfo, uint statusInfoLength)
{
	ProxyResult result; 
	result=new ProxyResult(); 
	try {
		WinHttpGetProxyResult(resolver,out result);
		if (result.EntryCount!=0)
		{
			ProxyEntry entry;
			entry=(ProxyEntry)Marshal.PtrToStructure(result.Entries,typeof(ProxyEntry));
			switch (entry.ProxyScheme)
			{
				case 0:
					break;
				case 1:
				case 2:
				case 3:
					proxyResult="PROXY "+entry.Host+":"+ ((short)entry.Port).ToString();
					break;
				case 4:
				default:
					proxyResult="SOCKS "+entry.Host+":"+ ((short)entry.Port).ToString();
					break;
			}
		}
	} finally {
		if (resolver!=IntPtr.Zero){WinHttpCloseHandle(resolver);resolver=IntPtr.Zero;}
	}
	resultReady=true;
}

	public static string FindProxyForUrl(string url, TextBuffer log)
	{
		IeProxyConfig config;
		config=new IeProxyConfig(); 

		string autoConfigUrl="";
		try {
			// Any exception from the native call, such as the DLL failing to load, leaves
			// autoConfigUrl empty so that auto-detection is used.
			WinHttpGetIEProxyConfigForCurrentUser(ref config);
			autoConfigUrl=config.AutoConfigUrl;
		}
		catch(Exception){
			autoConfigUrl="";
		}

		AutoProxyOptions options; 
		options=new AutoProxyOptions(); 
		ProxyInfo proxyInfo; 
		proxyInfo=new ProxyInfo(); 


		IntPtr session; 
		session=IntPtr.Zero; 
		try {
			if (autoConfigUrl!=null && autoConfigUrl.Length>0)
			{
				log.SetTo("System AutoConfigURL: "+ autoConfigUrl);
				session=WinHttpOpen("", 0, null, null, 0x10000000);
				options.Flags=2; // WINHTTP_AUTOPROXY_CONFIG_URL
				options.AutoConfigUrl=autoConfigUrl;
				options.AutoDetectFlags=0;
				options.AllowAutoLogon=false;
				options.AutoLogonIfChallenged=0;
				options.Reserved=0;
			} else {
				session=WinHttpOpen("", 1, null, null, 0);
				options.Flags=1; // WINHTTP_AUTOPROXY_AUTO_DETECT
				options.AutoConfigUrl="";
				options.AutoDetectFlags=0x3;// WINHTTP_AUTO_DETECT_TYPE_DHCP + WINHTTP_AUTO_DETECT_TYPE_DNS_A;
				options.AllowAutoLogon=true;
				options.AutoLogonIfChallenged=0;
				options.Reserved=0;
			}

			if (session!=IntPtr.Zero){
				IntPtr resolver=IntPtr.Zero;
				WinHttpCreateProxyResolver(session, ref resolver);

				if (resolver!=IntPtr.Zero)
				{
					// The delegate is held in a static field, so the collector keeps it alive while
					// WinHTTP can still call into it.
					statusCallback=new StatusCallback(OnProxyResult);
					WinHttpSetStatusCallback(resolver, statusCallback, 0x01200000, 0);
			
					resultReady=false;
					proxyResult="";
					// Any return other than ERROR_IO_PENDING skips the wait and falls through to
					// report that no proxy was found.
					if (WinHttpGetProxyForUrlEx(resolver, url, ref options,IntPtr.Zero)==997) // ERROR_IO_PENDING
					{
						// Polls every 10 ms for up to 5 seconds. On timeout it returns whatever
						// proxyResult holds, which is empty unless this lookup set it.
						DateTime deadline=DateTime.Now.AddSeconds(5);
						while(!resultReady && DateTime.Now < deadline)
						{
							Thread.Sleep(10);
						}
						if (resultReady==false)
						{
							log.AppendText("\r\nError: PACURL timeout");
						}
						return proxyResult;
					}
				} else {
					// Without a resolver the synchronous call is used, and only AccessType 3 with
					// a non-empty proxy string counts as a result.
					if (WinHttpGetProxyForUrl(session, url, ref options, out proxyInfo))
					{
						if (proxyInfo.AccessType==3 && proxyInfo.Proxy.Length>0)
						{
							log.AppendText("\r\nFound proxy for \""+url+"\". Proxy server: "+proxyInfo.Proxy);
							return proxyInfo.Proxy;
						}
						
					}
				}
				log.AppendText("\r\nDid not find proxy for \""+url+"\".");
				return "";
			}
		}
		finally
		{
			// Runs on every path, including the early returns above.
			if (session!=IntPtr.Zero){WinHttpCloseHandle(session);session=IntPtr.Zero;}
		}

		// Reached only when WinHttpOpen returned no session.
		return "";
	}
	/// <summary>
	/// These structs are marshaled to and from WinHTTP field by field, so the field order and types
	/// must stay as they are.
	/// </summary>
	private struct ProxyInfo 
	{ 
		public uint AccessType; 
		[MarshalAs(UnmanagedType.LPWStr)] public string Proxy; 
		[MarshalAs(UnmanagedType.LPWStr)] public string ProxyBypass; 
	} 

	private struct IeProxyConfig 
	{ 
[MarshalAs(UnmanagedType.Bool)] public bool AutoDetect;  
		[MarshalAs(UnmanagedType.LPWStr)] public string AutoConfigUrl; 
		[MarshalAs(UnmanagedType.LPWStr)] public string ProxyServerList; 
		[MarshalAs(UnmanagedType.LPWStr)] public string ProxyBypassList; 
	} 

	private struct ProxyResult 
	{ 
		public uint EntryCount; 
		public IntPtr Entries; 
	} 

	private struct AutoProxyOptions 
	{ 
		public uint Flags; 
		public uint AutoDetectFlags; 
		[MarshalAs(UnmanagedType.LPWStr)] public string AutoConfigUrl; 
		public uint AutoLogonIfChallenged; 
		public uint Reserved; 
		public bool AllowAutoLogon; 
	} 
	private delegate void StatusCallback(IntPtr handle, IntPtr context, uint status, IntPtr statusInfo, uint statusInfoLength);
	private struct ProxyEntry 
	{ 
		public bool IsFirst; 
		public bool IsLast; 
		public uint ProxyScheme; 
		[MarshalAs(UnmanagedType.LPWStr)] public string Host; 
		public uint Port; 
	} 
}
}
