/*
 * Wraps the native DaldevelRdp library for .NET. The nested Ffi class declares the raw Cdecl entry
 * points. The public static methods of NativeRdp forward to them, turning managed strings into
 * native C strings that live only for the length of one call. Most session calls take the opaque
 * instance pointer from CreateInstance as their first argument, and FreeInstance releases it.
 * Settings without a dedicated entry point go through SetValueForName, which sends a name from the
 * Settings table plus a value rendered as text. The delegate types describe the callbacks the
 * native side calls back into, and the WLog_ helpers push managed log lines into the native logger
 * with the caller's file, member and line.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Runtime.CompilerServices;

namespace Daldevel.Rdp.Native
{
    public partial class NativeRdp
    {
        /// <summary>
        /// Consecutive int codes for audio handling, starting at 0. They have the same int type as
        /// the redirectSound argument of SetRedirectAudio, so they can be passed there without a
        /// cast.
        /// </summary>
        public static readonly int AUDIO_MODE_REDIRECT = 0;
        public static readonly int AUDIO_MODE_PLAY_ON_SERVER = 1;
        public static readonly int AUDIO_MODE_NONE = 2;

        /// <summary>
        /// Holds the same bit as KBD_FLAGS_EXTENDED below, but typed ushort rather than int. Code
        /// that mixes the two should compare by value, not by type.
        /// </summary>
        public static readonly ushort KBDEXT = 0x0100; /* Extended key flag */

        /// <summary>
        /// Keyboard event flag bits. Each uses a separate bit, so they combine with |:
        /// KBD_FLAGS_RELEASE | KBD_FLAGS_EXTENDED is 0x8000 | 0x100 = 0x8100. KBD_FLAGS_DOWN and
        /// KBD_FLAGS_RELEASE are different bits, so a value can be tested for either one
        /// independently.
        /// </summary>
        public static readonly int KBD_FLAGS_DOWN = 0x4000;
        public static readonly int KBD_FLAGS_EXTENDED = 0x100;
        public static readonly int KBD_FLAGS_RELEASE = 0x8000;

        /// <summary>
        /// Lock-key states, one bit each, so any set of them fits in one value. For example, Num
        /// lock plus Caps lock is 0x2 | 0x4 = 0x6, and all four together are 0xF.
        /// </summary>
        public static readonly int KBD_SYNC_SCROLL_LOCK = 0x00000001; /* Scroll lock LED */
        public static readonly int KBD_SYNC_NUM_LOCK = 0x00000002; /* Num lock LED */
        public static readonly int KBD_SYNC_CAPS_LOCK = 0x00000004; /* Caps lock LED */
        public static readonly int KBD_SYNC_KANA_LOCK = 0x00000008; /* Kana lock LED */

        /// <summary>
        /// Glyph support levels as consecutive uints from 0 to 3. SetGlyphCache writes the chosen
        /// one as decimal text into the FreeRDP_GlyphSupportLevel setting, so GLYPH_SUPPORT_FULL
        /// reaches the native side as the string "2".
        /// </summary>
        public static readonly uint GLYPH_SUPPORT_NONE = 0;
        public static readonly uint GLYPH_SUPPORT_PARTIAL = 1;
        public static readonly uint GLYPH_SUPPORT_FULL = 2;
        public static readonly uint GLYPH_SUPPORT_ENCODE = 3;

        /// <summary>
        /// Apple keyboard layout kinds as consecutive ints from 0.
        /// </summary>
        public static readonly int APPLE_KEYBOARD_TYPE_ANSI = 0;
        public static readonly int APPLE_KEYBOARD_TYPE_ISO = 1;
        public static readonly int APPLE_KEYBOARD_TYPE_JIS = 2;

        /// <summary>
        /// Key codes for three specific keys, typed uint like the keycode argument of
        /// GetVKFromKeyCode and GetScanCodeFromVK.
        /// </summary>
        public static readonly uint APPLE_VK_ANSI_Grave = 50;
        public static readonly uint APPLE_VK_CapsLock = 57;
        public static readonly uint APPLE_VK_ISO_Section = 10;

        /// <summary>
        /// Two keycode kinds, kept as uint values.
        /// </summary>
        public static readonly uint KEYCODE_TYPE_APPLE = 1;
        public static readonly uint KEYCODE_TYPE_EVDEV = 2;

        /// <summary>
        /// Pointer flags are single bits in one int and are ORed together into the flags argument
        /// of the cursor calls. A left-button press is PTRFLAGS_DOWN | PTRFLAGS_LBUTTON = 0x8000 |
        /// 0x1000 = 0x9000; the same button without the down bit is 0x1000.
        /// </summary>
        public static readonly int PTRFLAGS_DOWN = 0x8000;

        public static readonly int PTRFLAGS_LBUTTON = 0x1000;
        public static readonly int PTRFLAGS_MBUTTON = 0x4000;
        public static readonly int PTRFLAGS_MOVE = 0x0800;
        public static readonly int PTRFLAGS_RBUTTON = 0x2000;
        /// <summary>
        /// The wheel bits are separate from the button bits, so one value can carry a wheel event.
        /// PTRFLAGS_WHEEL | PTRFLAGS_WHEEL_NEGATIVE is 0x0200 | 0x0100 = 0x0300.
        /// </summary>
        public static readonly int PTRFLAGS_WHEEL = 0x0200;
        public static readonly int PTRFLAGS_HWHEEL = 0x0400;
        public static readonly int PTRFLAGS_WHEEL_NEGATIVE = 0x0100;
        /// <summary>
        /// The extended pointer flags reuse 0x8000 for down but keep their buttons in the lowest
        /// bits. The first extra button pressed is 0x8000 | 0x0001 = 0x8001.
        /// </summary>
        public static readonly int PTR_XFLAGS_DOWN = 0x8000;
        public static readonly int PTR_XFLAGS_BUTTON1 = 0x0001;
        public static readonly int PTR_XFLAGS_BUTTON2 = 0x0002;

        /// <summary>
        /// TLS version numbers as ushort. SetEnforceTlsMinVersion and SetEnforceTlsMaxVersion widen
        /// them to uint and send them as decimal text, so TLS1_2_VERSION (0x0303 = 3 * 256 + 3)
        /// reaches the native setting as "771".
        /// </summary>
        public static readonly ushort TLS1_VERSION = 0x0301;
        public static readonly ushort TLS1_1_VERSION = 0x0302;
        public static readonly ushort TLS1_2_VERSION = 0x0303;

        /// <summary>
        /// Log levels as consecutive ints from WLOG_TRACE = 0 to WLOG_OFF = 6. The WLog_ helpers
        /// pass one of them as the level argument of PrintMessage. ConfigureLogCallback and
        /// ConfigureLogFile take one as their int wlogLevel.
        /// </summary>
        public static readonly int WLOG_TRACE = 0;
        public static readonly int WLOG_DEBUG = 1;
        public static readonly int WLOG_INFO = 2;
        public static readonly int WLOG_WARN = 3;
        public static readonly int WLOG_ERROR = 4;
        public static readonly int WLOG_FATAL = 5;
        public static readonly int WLOG_OFF = 6;

        /// <summary>
        /// Must be a const because DllImport attribute arguments have to be compile-time constants.
        /// Every entry point in Ffi is loaded from the library with this name.
        /// </summary>
        public const string LibName = "DaldevelRdp";

        /// <summary>
        /// Tag string the session code passes to WLog_DBG when logging channel connect and
        /// disconnect.
        /// </summary>
        const string Tag = "Daldevel.Rdp";

        /// <summary>
        /// Hands fn to native code as a function pointer. The marshaler does not keep the delegate
        /// alive after this call returns, so the caller must hold a reference to fn for as long as
        /// native logging may invoke it. Otherwise the garbage collector can reclaim it and a later
        /// log line calls into freed memory.
        /// </summary>
        public static bool ConfigureLogCallback(int wlogLevel, LogCallback fn)
        {
            return Ffi.ConfigureLogCallback(wlogLevel, fn);
        }

        public static bool ConfigureLogFile(int wlogLevel, string logPath, string logName)
        {
            // Each CString is disposed when its using block ends, which is right after the native
            // call returns. The pointers handed over are therefore valid only during the call, and
            // the native side has to copy any text it wants to keep. The same pattern holds for
            // every string wrapper below.
            using (var szLogPath = (CString)logPath)
            using (var szLogName = (CString)logName)
            {
                return Ffi.ConfigureLogFile(wlogLevel, (IntPtr)szLogPath, (IntPtr)szLogName);
            }
        }

        /// <summary>
        /// Turns a native error code into text: the native function returns a pointer to a C
        /// string, which is read back into a managed string.
        /// </summary>
        public static string ErrorMessage(int code)
        {
            return Ffi.GetErrorInfoString(code).FromCString(0);
        }

        /// <summary>
        /// Returns the opaque native instance pointer that every per-session call below expects.
        /// The NativeRdp constructor stores it in Handle.
        /// </summary>
        public static IntPtr CreateInstance()
        {
            return Ffi.CreateInstance();
        }

        /// <summary>
        /// Releases the native instance. After this the pointer must not be passed to any other
        /// call. The Handle setter in NativeRdp calls Ffi.FreeInstance directly, so an instance
        /// owned by a NativeRdp object should be released through Dispose or Free rather than here,
        /// to avoid freeing it twice.
        /// </summary>
        public static void FreeInstance(IntPtr instance)
        {
            Ffi.FreeInstance(instance);
        }

        /// <summary>
        /// Passes the instance and a caller-supplied buffer pointer straight through and returns
        /// the native result as a bool.
        /// </summary>
        public static bool CheckEventHandles(IntPtr instance, IntPtr buffer)
        {
            return Ffi.CheckEventHandles(instance, buffer);
        }

        /// <summary>
        /// Starts the connection with the settings already applied to the instance. All Set calls
        /// are expected to be made before this, since they write into the instance's configuration.
        /// </summary>
        public static bool Connect(IntPtr instance)
        {
            return Ffi.Connect(instance);
        }

        /// <summary>
        /// Ends the session; the result reports whether the native call succeeded.
        /// </summary>
        public static bool Disconnect(IntPtr instance)
        {
            return Ffi.Disconnect(instance);
        }

        /// <summary>
        /// Aborts a connection attempt in progress.
        /// </summary>
        public static bool AbortConnect(IntPtr instance)
        {
            return Ffi.AbortConnect(instance);
        }

        /// <summary>
        /// Returns the instance's last error as an int, the same type ErrorMessage accepts for
        /// turning it into text.
        /// </summary>
        public static int GetLastError(IntPtr instance)
        {
            return Ffi.GetLastError(instance);
        }

        /// <summary>
        /// Both the drive name and the path are converted to C strings that live only until the
        /// native call returns.
        /// </summary>
        public static void RedirectDrive(IntPtr instance, string name, string path)
        {
            using (var szName = (CString)name)
            using (var szPath = (CString)path)
            {
                Ffi.RedirectDrive(instance, (IntPtr)szName, (IntPtr)szPath);
            }
        }

        /// <summary>
        /// Sends text over the native clipboard entry point that takes one C string. The instance
        /// method SendClipboard(string) in NativeRdp.cs uses the managed clipboard channel instead.
        /// </summary>
        public static void SendClipboard(IntPtr instance, string text)
        {
            using (var szText = (CString)text)
            {
                Ffi.SendClipboard(instance, (IntPtr)szText);
            }
        }

        /// <summary>
        /// Forwards pointer position and flags, built from the PTRFLAGS_ values, unchanged.
        /// </summary>
        public static void SendCursorEvent(IntPtr instance, int x, int y, int flags)
        {
            Ffi.SendCursorEvent(instance, x, y, flags);
        }

        /// <summary>
        /// Same signature as SendCursorEvent, but bound to a separate native entry point.
        /// </summary>
        public static void SendCursorEventEx(IntPtr instance, int x, int y, int flags)
        {
            Ffi.SendCursorEventEx(instance, x, y, flags);
        }

        /// <summary>
        /// Sends a focus-in event with the lock-key states packed into a short.
        /// </summary>
        public static bool SendFocusInEvent(IntPtr instance, short toggleStates)
        {
            return Ffi.SendFocusInEvent(instance, toggleStates);
        }

        /// <summary>
        /// Forwards a scan code with an int flags word, which can be built from the KBD_FLAGS_
        /// bits.
        /// </summary>
        public static void SendScanCode(IntPtr instance, int flags, uint scancode)
        {
            Ffi.SendScanCode(instance, flags, scancode);
        }

        /// <summary>
        /// Sends the lock-key state as a uint flags word.
        /// </summary>
        public static bool SendSynchronizeEvent(IntPtr instance, uint flags)
        {
            return Ffi.SendSynchronizeEvent(instance, flags);
        }

        /// <summary>
        /// Sends one character as an int code.
        /// </summary>
        public static void SendUnicode(IntPtr instance, int unicode)
        {
            Ffi.SendUnicode(instance, unicode);
        }

        /// <summary>
        /// The down flag is marshaled as a single byte, as the Ffi declaration specifies.
        /// </summary>
        public static void SendVirtualKeyCode(IntPtr instance, int keycode, bool down)
        {
            Ffi.SendVirtualKeyCode(instance, keycode, down);
        }

        /// <summary>
        /// Hands a buffer pointer to the instance; this wrapper does not check or own it.
        /// </summary>
        public static void SetInitialBuffer(IntPtr instance, IntPtr buffer)
        {
            Ffi.SetInitialBuffer(instance, buffer);
        }

        /// <summary>
        /// The username and domain are first run through Credentials.Parse with parsingBehaviour,
        /// which defaults to None. The parsed Username and Domain are what reach native code; the
        /// password is sent exactly as given. The four C strings stay alive until the native call
        /// returns, and the result reports whether the settings were accepted.
        /// </summary>
        public static bool SetConnectionInfo(IntPtr instance, string hostname, string username, string password, string domain, uint width, uint height, uint colorDepth, uint port, int codecLevel, CredentialParsingBehaviour parsingBehaviour = CredentialParsingBehaviour.None)
        {
            var credentials = Credentials.Parse(username, domain, parsingBehaviour);

            using (var szHostname = (CString)hostname)
            using (var szUsername = (CString)credentials.Username)
            using (var szPassword = (CString)password)
            using (var szDomain = (CString)credentials.Domain)
            {
                return Ffi.SetConnectionInfo(instance, (IntPtr)szHostname, (IntPtr)szUsername, (IntPtr)szPassword, (IntPtr)szDomain, width, height, colorDepth, port, codecLevel);
            }
        }

        /// <summary>
        /// Selects TLS and NLA security; each bool is sent as one byte.
        /// </summary>
        public static void SetSecurityInfo(IntPtr instance, bool useTLS, bool useNLA)
        {
            Ffi.SetSecurityInfo(instance, useTLS, useNLA);
        }

        /// <summary>
        /// Converts the client host name to a C string for the duration of the call and returns the
        /// native result.
        /// </summary>
        public static bool SetClientHostname(IntPtr instance, string clientHostname)
        {
            using (var szClientHostname = (CString)clientHostname)
            {
                return Ffi.SetClientHostname(instance, (IntPtr)szClientHostname);
            }
        }

        /// <summary>
        /// Both flags are marshaled as single bytes, in this order.
        /// </summary>
        public static void SetConsoleMode(IntPtr instance, bool useConsoleMode, bool useRestrictedAdminMode)
        {
            Ffi.SetConsoleMode(instance, useConsoleMode, useRestrictedAdminMode);
        }

        /// <summary>
        /// Same credential handling as SetConnectionInfo: username and domain pass through
        /// Credentials.Parse, the password is passed unchanged. The port is a uint placed between
        /// host name and user name, matching the native parameter order. The three transport flags
        /// are one-byte bools.
        /// </summary>
        public static bool SetGatewaySettings(IntPtr instance, string hostname, uint port, string username, string password, string domain, bool bypassLocal, bool httpTransport, bool rpcTransport, CredentialParsingBehaviour parsingBehaviour = CredentialParsingBehaviour.None)
        {
            var credentials = Credentials.Parse(username, domain, parsingBehaviour);

            using (var szHostname = (CString)hostname)
            using (var szUsername = (CString)credentials.Username)
            using (var szPassword = (CString)password)
            using (var szDomain = (CString)credentials.Domain)
            {
                return Ffi.SetGatewaySettings(instance, (IntPtr)szHostname, port, (IntPtr)szUsername, (IntPtr)szPassword, (IntPtr)szDomain, bypassLocal, httpTransport, rpcTransport);
            }
        }

        /// <summary>
        /// Converts the string argument to a C string for the call only.
        /// </summary>
        public static void SetHyperVInfo(IntPtr instance, string pcb)
        {
            using (var szPcb = (CString)pcb)
            {
                Ffi.SetHyperVInfo(instance, (IntPtr)szPcb);
            }
        }

        /// <summary>
        /// Passes the keyboard layout id as an int.
        /// </summary>
        public static void SetKeyboardLayout(IntPtr instance, int layoutID)
        {
            Ffi.SetKeyboardLayout(instance, layoutID);
        }

        /// <summary>
        /// The information string is passed as a C string that is freed right after the call.
        /// </summary>
        public static void SetLoadBalanceInfo(IntPtr instance, string info)
        {
            using (var szInfo = (CString)info)
            {
                Ffi.SetLoadBalanceInfo(instance, (IntPtr)szInfo);
            }
        }

        /// <summary>
        /// redirectSound takes one of the AUDIO_MODE_ ints; capture is a separate one-byte bool.
        /// </summary>
        public static void SetRedirectAudio(IntPtr instance, int redirectSound, bool redirectCapture)
        {
            Ffi.SetRedirectAudio(instance, redirectSound, redirectCapture);
        }

        /// <summary>
        /// Like every callback setter below, this passes a delegate to native code, which keeps
        /// only a function pointer. The caller must keep the delegate referenced for as long as it
        /// is registered. The session part stores its own delegates in fields for this reason.
        /// </summary>
        public static void SetOnChannelConnected(IntPtr instance, ChannelConnectedCallback fn)
        {
            Ffi.SetOnChannelConnected(instance, fn);
        }

        public static void SetOnChannelDisconnected(IntPtr instance, ChannelDisconnectedCallback fn)
        {
            Ffi.SetOnChannelDisconnected(instance, fn);
        }

        /// <summary>
        /// Registers the callback the native side uses to ask for credentials.
        /// </summary>
        public static void SetOnAuthenticate(IntPtr instance, AuthenticateCallback fn)
        {
            Ffi.SetOnAuthenticate(instance, fn);
        }

        public static void SetOnClipboardUpdate(IntPtr instance, ClipboardUpdateCallback fn)
        {
            Ffi.SetOnClipboardUpdate(instance, fn);
        }

        /// <summary>
        /// Registers four cursor callbacks in one native call. All four delegates must stay
        /// referenced while registered.
        /// </summary>
        public static void SetOnCursorNotifications(IntPtr instance, NewCursorCallback fnNewCursor, FreeCursorCallback fnFreeCursor, SetCursorCallback fnSetCursor, DefaultCursorCallback fnDefaultCursor)
        {
            Ffi.SetOnCursorNotifications(instance, fnNewCursor, fnFreeCursor, fnSetCursor, fnDefaultCursor);
        }

        public static void SetOnError(IntPtr instance, ErrorCallback fn)
        {
            Ffi.SetOnError(instance, fn);
        }

        /// <summary>
        /// Uses the same delegate type as SetOnAuthenticate but a separate entry point, so gateway
        /// and server credentials can be answered differently.
        /// </summary>
        public static void SetOnGatewayAuthenticate(IntPtr instance, AuthenticateCallback fn)
        {
            Ffi.SetOnGatewayAuthenticate(instance, fn);
        }

        public static void SetOnRegionUpdated(IntPtr instance, RegionUpdatedCallback fn)
        {
            Ffi.SetOnRegionUpdated(instance, fn);
        }

        public static void SetOnDesktopSizeChanged(IntPtr instance, DesktopSizeChangedCallback fn)
        {
            Ffi.SetOnDesktopSizeChanged(instance, fn);
        }

        /// <summary>
        /// VerifyCertificateCallback receives certificate fields as separate strings;
        /// SetOnVerifyX509Certificate below receives the raw certificate data instead.
        /// </summary>
        public static void SetOnVerifyCertificate(IntPtr instance, VerifyCertificateCallback fn)
        {
            Ffi.SetOnVerifyCertificate(instance, fn);
        }

        public static void SetOnVerifyX509Certificate(IntPtr instance, VerifyX509CertificateCallback fn)
        {
            Ffi.SetOnVerifyX509Certificate(instance, fn);
        }

        /// <summary>
        /// Converts the path to a C string and passes it to the native data-directory entry point.
        /// </summary>
        public static void SetPaths(IntPtr instance, string home)
        {
            using (var szHome = (CString)home)
            {
                Ffi.SetPaths(instance, (IntPtr)szHome);
            }
        }

        public static void SetSupportDisplayControl(IntPtr instance, bool supportDisplayControl)
        {
            Ffi.SetSupportDisplayControl(instance, supportDisplayControl);
        }

        /// <summary>
        /// Unlike most toggles here, this one returns the native result.
        /// </summary>
        public static bool SetDynamicResolutionUpdate(IntPtr instance, bool dynamicResolutionUpdate)
        {
            return Ffi.SetDynamicResolutionUpdate(instance, dynamicResolutionUpdate);
        }

        /// <summary>
        /// The seven flags are sent as one-byte bools in exactly this order, which must match the
        /// native parameter list. Swapping two arguments would silently toggle the wrong feature.
        /// </summary>
        public static void SetPerformanceFlags(IntPtr instance, bool disableWallpaper, bool allowFontSmoothing, bool allowDesktopComposition, bool bitmapCacheEnabled, bool disableFullWindowDrag, bool disableMenuAnims, bool disableThemes)
        {
            Ffi.SetPerformanceFlags(instance, disableWallpaper, allowFontSmoothing, allowDesktopComposition, bitmapCacheEnabled, disableFullWindowDrag, disableMenuAnims, disableThemes);
        }

        public static void SetRedirectAllDrives(IntPtr instance, bool redirect)
        {
            Ffi.SetRedirectAllDrives(instance, redirect);
        }

        public static void SetRedirectClipboard(IntPtr instance, bool redirect)
        {
            Ffi.SetRedirectClipboard(instance, redirect);
        }

        public static void SetRedirectHomeDrive(IntPtr instance, bool redirect)
        {
            Ffi.SetRedirectHomeDrive(instance, redirect);
        }

        public static void SetRedirectSmartCards(IntPtr instance, bool redirect)
        {
            Ffi.SetRedirectSmartCards(instance, redirect);
        }

        /// <summary>
        /// Both scale factors are forwarded as uints without range checks.
        /// </summary>
        public static void SetScaleFactor(IntPtr instance, uint desktopScaleFactor, uint deviceScaleFactor)
        {
            Ffi.SetScaleFactor(instance, desktopScaleFactor, deviceScaleFactor);
        }

        public static void SetSmartSizing(IntPtr instance, bool smartSizing)
        {
            Ffi.SetSmartSizing(instance, smartSizing);
        }

        /// <summary>
        /// Forwards the timeout as a uint without checking its value.
        /// </summary>
        public static void SetTcpAckTimeout(IntPtr instance, uint value)
        {
            Ffi.SetTcpAckTimeout(instance, value);
        }

        /// <summary>
        /// Generic setter: both the setting name and the value are sent as C strings, so any
        /// setting can be written as text. The typed helpers further down format their values and
        /// call this method. It returns whether the native side accepted the name and value.
        /// </summary>
        public static bool SetValueForName(IntPtr instance, string name, string value)
        {
            using (var szName = (CString)name)
            using (var szValue = (CString)value)
            {
                return Ffi.SetValueForName(instance, (IntPtr)szName, (IntPtr)szValue);
            }
        }

        /// <summary>
        /// Asks the instance whether the session should end.
        /// </summary>
        public static bool ShallDisconnect(IntPtr instance)
        {
            return Ffi.ShallDisconnect(instance);
        }

        /// <summary>
        /// Returns the native wait result as an int.
        /// </summary>
        public static int WaitForSingleObject(IntPtr instance)
        {
            return Ffi.WaitForSingleObject(instance);
        }

        /// <summary>
        /// All channel names are sent in one string.
        /// </summary>
        public static void CreateVirtualChannels(IntPtr instance, string channelNames)
        {
            using (var szChannelNames = (CString)channelNames)
            {
                Ffi.CreateVirtualChannels(instance, (IntPtr)szChannelNames);
            }
        }

        /// <summary>
        /// Only the channel name is turned into a C string here. The message stays a managed
        /// string, which the Ffi declaration marshals as a BSTR, with size passed alongside it. The
        /// uint result comes straight from the native write.
        /// </summary>
        public static uint VirtualChannelWrite(IntPtr instance, string channelName, string message, int size)
        {
            using (var szChannelName = (CString)channelName)
            {
                return Ffi.VirtualChannelWrite(instance, (IntPtr)szChannelName, message, size);
            }
        }

        /// <summary>
        /// Same lifetime rule as the other callback setters: keep fn referenced while it is
        /// registered.
        /// </summary>
        public static void SetOnChannelReceivedData(IntPtr instance, ChannelReceivedDataCallback fn)
        {
            Ffi.SetOnChannelReceivedData(instance, fn);
        }

        /// <summary>
        /// Static lookup that needs no instance; it maps a virtual key to a scan code for the given
        /// keyboard type.
        /// </summary>
        public static uint GetScanCodeFromVK(uint keycode, uint keyboardType)
        {
            return Ffi.GetScanCodeFromVK(keycode, keyboardType);
        }

        /// <summary>
        /// Static lookup that needs no instance; flags is forwarded unchanged.
        /// </summary>
        public static uint GetVKFromKeyCode(uint keycode, uint flags)
        {
            return Ffi.GetVKFromKeyCode(keycode, flags);
        }

        /// <summary>
        /// Bound to the native send_input entry point; down is sent as one byte.
        /// </summary>
        public static void SendKeyEvent(IntPtr instance, int keycode, bool down)
        {
            Ffi.SendKeyEvent(instance, keycode, down);
        }

        /// <summary>
        /// The shell string is only valid during the native call.
        /// </summary>
        public static void SetAlternateShell(IntPtr instance, string shell)
        {
            using (var szShell = (CString)shell)
            {
                Ffi.SetAlternateShell(instance, (IntPtr)szShell);
            }
        }

        /// <summary>
        /// Sends the target size as two uints and returns the native result.
        /// </summary>
        public static bool SendMonitorLayout(IntPtr instance, uint targetWidth, uint targetHeight)
        {
            return Ffi.SendMonitorLayout(instance, targetWidth, targetHeight);
        }

        /// <summary>
        /// The directory string is only valid during the native call.
        /// </summary>
        public static void SetShellWorkingDirectory(IntPtr instance, string directory)
        {
            using (var szDirectory = (CString)directory)
            {
                Ffi.SetShellWorkingDirectory(instance, (IntPtr)szDirectory);
            }
        }

        /// <summary>
        /// Shared buffers are addressed by name, not by instance. DestroySharedBuffer must be given
        /// the same name to release the buffer made here.
        /// </summary>
        public static bool CreateSharedBuffer(string name, int size)
        {
            using (var szName = (CString)name)
            {
                return Ffi.CreateSharedBuffer((IntPtr)szName, size);
            }
        }

        /// <summary>
        /// Releases the shared buffer with this name.
        /// </summary>
        public static void DestroySharedBuffer(string name)
        {
            using (var szName = (CString)name)
            {
                Ffi.DestroySharedBuffer((IntPtr)szName);
            }
        }

        public static void SetRedirectPrinters(IntPtr instance, bool redirect)
        {
            Ffi.SetRedirectPrinters(instance, redirect);
        }

        /// <summary>
        /// Has no dedicated entry point. The bool overload below sends "TRUE" or "FALSE" under
        /// FreeRDP_AllowUnanouncedOrdersFromServer, a name used exactly as spelled in Settings.
        /// </summary>
        public static bool SetRelaxOrderChecks(IntPtr instance, bool value)
        {
            return SetValueForName(instance, Settings.FreeRDP_AllowUnanouncedOrdersFromServer, value);
        }

        /// <summary>
        /// Sends one of the GLYPH_SUPPORT_ values as decimal text, for example
        /// GLYPH_SUPPORT_PARTIAL as "1".
        /// </summary>
        public static bool SetGlyphCache(IntPtr instance, uint value)
        {
            return SetValueForName(instance, Settings.FreeRDP_GlyphSupportLevel, value);
        }

        /// <summary>
        /// The ushort is widened to uint so that the uint overload is chosen, turning
        /// TLS1_1_VERSION (0x0302) into "770".
        /// </summary>
        public static bool SetEnforceTlsMinVersion(IntPtr instance, ushort value)
        {
            return SetValueForName(instance, Settings.FreeRDP_TLSMinVersion, (uint)value);
        }

        /// <summary>
        /// Same conversion as the minimum version: TLS1_2_VERSION becomes "771".
        /// </summary>
        public static bool SetEnforceTlsMaxVersion(IntPtr instance, ushort value)
        {
            return SetValueForName(instance, Settings.FreeRDP_TLSMaxVersion, (uint)value);
        }

        /// <summary>
        /// This private overload shares its name with the public string version. The compiler picks
        /// it whenever a bool is passed, so callers inside the class get the literal texts "TRUE"
        /// and "FALSE". Callers outside the class only see the string overload.
        /// </summary>
        private static bool SetValueForName(IntPtr instance, string name, bool value)
        {
            return SetValueForName(instance, name, value ? "TRUE" : "FALSE");
        }

        /// <summary>
        /// uint.ToString() with no format yields plain decimal digits with no sign or separators,
        /// for example 771. That text is then sent through the public string overload.
        /// </summary>
        private static bool SetValueForName(IntPtr instance, string name, uint value)
        {
            return SetValueForName(instance, name, value.ToString());
        }

        /// <summary>
        /// The compiler fills lineNumber, file and module at the call site. A call such as
        /// WLog_VRB(Tag, "x") therefore logs its own caller's line, source path and member name.
        /// Pass explicit values only to override them. The same holds for every WLog_ helper below.
        /// </summary>
        public static void WLog_VRB(string tag, string message, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string file = "", [CallerMemberName] string module = "")
        {
            PrintMessage(WLOG_TRACE, tag, message, lineNumber, file, module);
        }

        /// <summary>
        /// Debug level; the session part uses this for channel connect and disconnect messages.
        /// </summary>
        public static void WLog_DBG(string tag, string message, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string file = "", [CallerMemberName] string module = "")
        {
            PrintMessage(WLOG_DEBUG, tag, message, lineNumber, file, module);
        }

        public static void WLog_INFO(string tag, string message, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string file = "", [CallerMemberName] string module = "")
        {
            PrintMessage(WLOG_INFO, tag, message, lineNumber, file, module);
        }

        public static void WLog_WARN(string tag, string message, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string file = "", [CallerMemberName] string module = "")
        {
            PrintMessage(WLOG_WARN, tag, message, lineNumber, file, module);
        }

        public static void WLog_ERR(string tag, string message, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string file = "", [CallerMemberName] string module = "")
        {
            PrintMessage(WLOG_ERROR, tag, message, lineNumber, file, module);
        }

        public static void WLog_FATAL(string tag, string message, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string file = "", [CallerMemberName] string module = "")
        {
            PrintMessage(WLOG_FATAL, tag, message, lineNumber, file, module);
        }

        /// <summary>
        /// The WLog_ helpers always pass all three caller values explicitly, so this method's own
        /// caller attributes only take effect if it is called directly.
        /// </summary>
        private static void PrintMessage(int level, string tag, string message, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string file = "", [CallerMemberName] string module = "")
        {
            // Each buffer keeps one extra byte for the terminating zero
            var szTag = new byte[Encoding.UTF8.GetByteCount(tag) + 1];
            // GetBytes writes exactly GetByteCount bytes, so the last array element keeps the zero
            // it was created with and becomes the terminator. For example, "héllo" is 6 UTF-8
            // bytes, the array has 7, and index 6 stays 0.
            Encoding.UTF8.GetBytes(tag, 0, tag.Length, szTag, 0);

            var szMessage = new byte[Encoding.UTF8.GetByteCount(message) + 1];
            Encoding.UTF8.GetBytes(message, 0, message.Length, szMessage, 0);

            var szFile = new byte[Encoding.UTF8.GetByteCount(file) + 1];
            Encoding.UTF8.GetBytes(file, 0, file.Length, szFile, 0);

            var szModule = new byte[Encoding.UTF8.GetByteCount(module) + 1];
            Encoding.UTF8.GetBytes(module, 0, module.Length, szModule, 0);

            // Each byte array is passed as a pointer to its data for the duration of the call. The
            // native argument order is tag, level, line, file, function, message, which differs
            // from the managed parameter order. The line number is cast to uint.
            Ffi.PrintMessage(szTag, level, (uint)lineNumber, szFile, szModule, szMessage);
        }

        /// <summary>
        /// The values number from 0 in declaration order: AUTH_NLA is 0 and INVALID_PASSWORD is 7.
        /// OnAuth casts the native int reason straight to this enum, so reordering or inserting
        /// members would change how every reason is read.
        /// </summary>
        public enum AuthReason
        {
            AUTH_NLA,
            AUTH_TLS,
            AUTH_RDP,
            GW_AUTH_HTTP,
            GW_AUTH_RDG,
            GW_AUTH_RPC,
            INVALID_USERNAME,
            INVALID_PASSWORD
        }

        /// <summary>
        /// Each field's value equals its own name via nameof, so FreeRDP_TLSMinVersion holds the
        /// text "FreeRDP_TLSMinVersion". These strings are sent as the name argument of
        /// SetValueForName, so renaming a field changes which native setting is addressed. The
        /// fields are static readonly rather than const.
        /// </summary>
        public static class Settings
        {
            public static readonly string FreeRDP_AllowCacheWaitingList = nameof(FreeRDP_AllowCacheWaitingList);
            public static readonly string FreeRDP_AllowDesktopComposition = nameof(FreeRDP_AllowDesktopComposition);
            public static readonly string FreeRDP_AllowFontSmoothing = nameof(FreeRDP_AllowFontSmoothing);
            /// <summary>
            /// Spelled as it stands, because the field name itself is the text sent to native code.
            /// SetRelaxOrderChecks writes this one.
            /// </summary>
            public static readonly string FreeRDP_AllowUnanouncedOrdersFromServer = nameof(FreeRDP_AllowUnanouncedOrdersFromServer);
            public static readonly string FreeRDP_AltSecFrameMarkerSupport = nameof(FreeRDP_AltSecFrameMarkerSupport);
            public static readonly string FreeRDP_AsyncChannels = nameof(FreeRDP_AsyncChannels);
            public static readonly string FreeRDP_AsyncUpdate = nameof(FreeRDP_AsyncUpdate);
            public static readonly string FreeRDP_AudioCapture = nameof(FreeRDP_AudioCapture);
            public static readonly string FreeRDP_AudioPlayback = nameof(FreeRDP_AudioPlayback);
            public static readonly string FreeRDP_Authentication = nameof(FreeRDP_Authentication);
            public static readonly string FreeRDP_AuthenticationOnly = nameof(FreeRDP_AuthenticationOnly);
            public static readonly string FreeRDP_AutoAcceptCertificate = nameof(FreeRDP_AutoAcceptCertificate);
            public static readonly string FreeRDP_AutoDenyCertificate = nameof(FreeRDP_AutoDenyCertificate);
            public static readonly string FreeRDP_AutoLogonEnabled = nameof(FreeRDP_AutoLogonEnabled);
            public static readonly string FreeRDP_AutoReconnectionEnabled = nameof(FreeRDP_AutoReconnectionEnabled);
            public static readonly string FreeRDP_BitmapCacheEnabled = nameof(FreeRDP_BitmapCacheEnabled);
            public static readonly string FreeRDP_BitmapCachePersistEnabled = nameof(FreeRDP_BitmapCachePersistEnabled);
            public static readonly string FreeRDP_BitmapCacheV3Enabled = nameof(FreeRDP_BitmapCacheV3Enabled);
            public static readonly string FreeRDP_BitmapCompressionDisabled = nameof(FreeRDP_BitmapCompressionDisabled);
            public static readonly string FreeRDP_CertificateCallbackPreferPEM = nameof(FreeRDP_CertificateCallbackPreferPEM);
            public static readonly string FreeRDP_CertificateUseKnownHosts = nameof(FreeRDP_CertificateUseKnownHosts);
            public static readonly string FreeRDP_ColorPointerFlag = nameof(FreeRDP_ColorPointerFlag);
            public static readonly string FreeRDP_CompressionEnabled = nameof(FreeRDP_CompressionEnabled);
            public static readonly string FreeRDP_ConsoleSession = nameof(FreeRDP_ConsoleSession);
            public static readonly string FreeRDP_CredentialsFromStdin = nameof(FreeRDP_CredentialsFromStdin);
            public static readonly string FreeRDP_DeactivateClientDecoding = nameof(FreeRDP_DeactivateClientDecoding);
            public static readonly string FreeRDP_Decorations = nameof(FreeRDP_Decorations);
            public static readonly string FreeRDP_DesktopResize = nameof(FreeRDP_DesktopResize);
            public static readonly string FreeRDP_DeviceRedirection = nameof(FreeRDP_DeviceRedirection);
            public static readonly string FreeRDP_DisableCredentialsDelegation = nameof(FreeRDP_DisableCredentialsDelegation);
            public static readonly string FreeRDP_DisableCtrlAltDel = nameof(FreeRDP_DisableCtrlAltDel);
            public static readonly string FreeRDP_DisableCursorBlinking = nameof(FreeRDP_DisableCursorBlinking);
            public static readonly string FreeRDP_DisableCursorShadow = nameof(FreeRDP_DisableCursorShadow);
            public static readonly string FreeRDP_DisableFullWindowDrag = nameof(FreeRDP_DisableFullWindowDrag);
            public static readonly string FreeRDP_DisableMenuAnims = nameof(FreeRDP_DisableMenuAnims);
            public static readonly string FreeRDP_DisableRemoteAppCapsCheck = nameof(FreeRDP_DisableRemoteAppCapsCheck);
            public static readonly string FreeRDP_DisableThemes = nameof(FreeRDP_DisableThemes);
            public static readonly string FreeRDP_DisableWallpaper = nameof(FreeRDP_DisableWallpaper);
            public static readonly string FreeRDP_DrawAllowColorSubsampling = nameof(FreeRDP_DrawAllowColorSubsampling);
            public static readonly string FreeRDP_DrawAllowDynamicColorFidelity = nameof(FreeRDP_DrawAllowDynamicColorFidelity);
            public static readonly string FreeRDP_DrawAllowSkipAlpha = nameof(FreeRDP_DrawAllowSkipAlpha);
            public static readonly string FreeRDP_DrawGdiPlusCacheEnabled = nameof(FreeRDP_DrawGdiPlusCacheEnabled);
            public static readonly string FreeRDP_DrawGdiPlusEnabled = nameof(FreeRDP_DrawGdiPlusEnabled);
            public static readonly string FreeRDP_DrawNineGridEnabled = nameof(FreeRDP_DrawNineGridEnabled);
            public static readonly string FreeRDP_DumpRemoteFx = nameof(FreeRDP_DumpRemoteFx);
            public static readonly string FreeRDP_DynamicDaylightTimeDisabled = nameof(FreeRDP_DynamicDaylightTimeDisabled);
            public static readonly string FreeRDP_DynamicResolutionUpdate = nameof(FreeRDP_DynamicResolutionUpdate);
            public static readonly string FreeRDP_EmbeddedWindow = nameof(FreeRDP_EmbeddedWindow);
            public static readonly string FreeRDP_EnableWindowsKey = nameof(FreeRDP_EnableWindowsKey);
            public static readonly string FreeRDP_EncomspVirtualChannel = nameof(FreeRDP_EncomspVirtualChannel);
            public static readonly string FreeRDP_ExtSecurity = nameof(FreeRDP_ExtSecurity);
            public static readonly string FreeRDP_ExternalCertificateManagement = nameof(FreeRDP_ExternalCertificateManagement);
            public static readonly string FreeRDP_FIPSMode = nameof(FreeRDP_FIPSMode);
            public static readonly string FreeRDP_FastPathInput = nameof(FreeRDP_FastPathInput);
            public static readonly string FreeRDP_FastPathOutput = nameof(FreeRDP_FastPathOutput);
            public static readonly string FreeRDP_ForceEncryptedCsPdu = nameof(FreeRDP_ForceEncryptedCsPdu);
            public static readonly string FreeRDP_ForceMultimon = nameof(FreeRDP_ForceMultimon);
            public static readonly string FreeRDP_FrameMarkerCommandEnabled = nameof(FreeRDP_FrameMarkerCommandEnabled);
            public static readonly string FreeRDP_Fullscreen = nameof(FreeRDP_Fullscreen);
            public static readonly string FreeRDP_GatewayBypassLocal = nameof(FreeRDP_GatewayBypassLocal);
            public static readonly string FreeRDP_GatewayEnabled = nameof(FreeRDP_GatewayEnabled);
            public static readonly string FreeRDP_GatewayHttpTransport = nameof(FreeRDP_GatewayHttpTransport);
            public static readonly string FreeRDP_GatewayHttpUseWebsockets = nameof(FreeRDP_GatewayHttpUseWebsockets);
            public static readonly string FreeRDP_GatewayRpcTransport = nameof(FreeRDP_GatewayRpcTransport);
            public static readonly string FreeRDP_GatewayUdpTransport = nameof(FreeRDP_GatewayUdpTransport);
            public static readonly string FreeRDP_GatewayUseSameCredentials = nameof(FreeRDP_GatewayUseSameCredentials);
            public static readonly string FreeRDP_GfxAVC444 = nameof(FreeRDP_GfxAVC444);
            public static readonly string FreeRDP_GfxAVC444v2 = nameof(FreeRDP_GfxAVC444v2);
            public static readonly string FreeRDP_GfxH264 = nameof(FreeRDP_GfxH264);
            public static readonly string FreeRDP_GfxPlanar = nameof(FreeRDP_GfxPlanar);
            public static readonly string FreeRDP_GfxProgressive = nameof(FreeRDP_GfxProgressive);
            public static readonly string FreeRDP_GfxProgressiveV2 = nameof(FreeRDP_GfxProgressiveV2);
            public static readonly string FreeRDP_GfxSendQoeAck = nameof(FreeRDP_GfxSendQoeAck);
            public static readonly string FreeRDP_GfxSmallCache = nameof(FreeRDP_GfxSmallCache);
            public static readonly string FreeRDP_GfxThinClient = nameof(FreeRDP_GfxThinClient);
            public static readonly string FreeRDP_GrabKeyboard = nameof(FreeRDP_GrabKeyboard);
            public static readonly string FreeRDP_GrabMouse = nameof(FreeRDP_GrabMouse);
            public static readonly string FreeRDP_HasExtendedMouseEvent = nameof(FreeRDP_HasExtendedMouseEvent);
            public static readonly string FreeRDP_HasHorizontalWheel = nameof(FreeRDP_HasHorizontalWheel);
            public static readonly string FreeRDP_HasMonitorAttributes = nameof(FreeRDP_HasMonitorAttributes);
            public static readonly string FreeRDP_HiDefRemoteApp = nameof(FreeRDP_HiDefRemoteApp);
            public static readonly string FreeRDP_IPv6Enabled = nameof(FreeRDP_IPv6Enabled);
            public static readonly string FreeRDP_IgnoreCertificate = nameof(FreeRDP_IgnoreCertificate);
            public static readonly string FreeRDP_JpegCodec = nameof(FreeRDP_JpegCodec);
            public static readonly string FreeRDP_ListMonitors = nameof(FreeRDP_ListMonitors);
            public static readonly string FreeRDP_LocalConnection = nameof(FreeRDP_LocalConnection);
            public static readonly string FreeRDP_LogonErrors = nameof(FreeRDP_LogonErrors);
            public static readonly string FreeRDP_LogonNotify = nameof(FreeRDP_LogonNotify);
            public static readonly string FreeRDP_LongCredentialsSupported = nameof(FreeRDP_LongCredentialsSupported);
            public static readonly string FreeRDP_LyncRdpMode = nameof(FreeRDP_LyncRdpMode);
            public static readonly string FreeRDP_MaximizeShell = nameof(FreeRDP_MaximizeShell);
            public static readonly string FreeRDP_MouseAttached = nameof(FreeRDP_MouseAttached);
            public static readonly string FreeRDP_MouseHasWheel = nameof(FreeRDP_MouseHasWheel);
            public static readonly string FreeRDP_MouseMotion = nameof(FreeRDP_MouseMotion);
            public static readonly string FreeRDP_MouseUseRelativeMove = nameof(FreeRDP_MouseUseRelativeMove);
            public static readonly string FreeRDP_MstscCookieMode = nameof(FreeRDP_MstscCookieMode);
            public static readonly string FreeRDP_MultiTouchGestures = nameof(FreeRDP_MultiTouchGestures);
            public static readonly string FreeRDP_MultiTouchInput = nameof(FreeRDP_MultiTouchInput);
            public static readonly string FreeRDP_NSCodec = nameof(FreeRDP_NSCodec);
            public static readonly string FreeRDP_NSCodecAllowDynamicColorFidelity = nameof(FreeRDP_NSCodecAllowDynamicColorFidelity);
            public static readonly string FreeRDP_NSCodecAllowSubsampling = nameof(FreeRDP_NSCodecAllowSubsampling);
            public static readonly string FreeRDP_NegotiateSecurityLayer = nameof(FreeRDP_NegotiateSecurityLayer);
            public static readonly string FreeRDP_NetworkAutoDetect = nameof(FreeRDP_NetworkAutoDetect);
            public static readonly string FreeRDP_NlaSecurity = nameof(FreeRDP_NlaSecurity);
            public static readonly string FreeRDP_NoBitmapCompressionHeader = nameof(FreeRDP_NoBitmapCompressionHeader);
            public static readonly string FreeRDP_OldLicenseBehaviour = nameof(FreeRDP_OldLicenseBehaviour);
            public static readonly string FreeRDP_PasswordIsSmartcardPin = nameof(FreeRDP_PasswordIsSmartcardPin);
            public static readonly string FreeRDP_PercentScreenUseHeight = nameof(FreeRDP_PercentScreenUseHeight);
            public static readonly string FreeRDP_PercentScreenUseWidth = nameof(FreeRDP_PercentScreenUseWidth);
            public static readonly string FreeRDP_PlayRemoteFx = nameof(FreeRDP_PlayRemoteFx);
            public static readonly string FreeRDP_PreferIPv6OverIPv4 = nameof(FreeRDP_PreferIPv6OverIPv4);
            public static readonly string FreeRDP_PrintReconnectCookie = nameof(FreeRDP_PrintReconnectCookie);
            public static readonly string FreeRDP_PromptForCredentials = nameof(FreeRDP_PromptForCredentials);
            public static readonly string FreeRDP_RdpSecurity = nameof(FreeRDP_RdpSecurity);
            public static readonly string FreeRDP_RedirectClipboard = nameof(FreeRDP_RedirectClipboard);
            public static readonly string FreeRDP_RedirectDrives = nameof(FreeRDP_RedirectDrives);
            public static readonly string FreeRDP_RedirectHomeDrive = nameof(FreeRDP_RedirectHomeDrive);
            public static readonly string FreeRDP_RedirectParallelPorts = nameof(FreeRDP_RedirectParallelPorts);
            public static readonly string FreeRDP_RedirectPrinters = nameof(FreeRDP_RedirectPrinters);
            public static readonly string FreeRDP_RedirectSerialPorts = nameof(FreeRDP_RedirectSerialPorts);
            public static readonly string FreeRDP_RedirectSmartCards = nameof(FreeRDP_RedirectSmartCards);
            public static readonly string FreeRDP_RefreshRect = nameof(FreeRDP_RefreshRect);
            public static readonly string FreeRDP_RemdeskVirtualChannel = nameof(FreeRDP_RemdeskVirtualChannel);
            public static readonly string FreeRDP_RemoteAppLanguageBarSupported = nameof(FreeRDP_RemoteAppLanguageBarSupported);
            public static readonly string FreeRDP_RemoteApplicationMode = nameof(FreeRDP_RemoteApplicationMode);
            public static readonly string FreeRDP_RemoteAssistanceMode = nameof(FreeRDP_RemoteAssistanceMode);
            public static readonly string FreeRDP_RemoteAssistanceRequestControl = nameof(FreeRDP_RemoteAssistanceRequestControl);
            public static readonly string FreeRDP_RemoteConsoleAudio = nameof(FreeRDP_RemoteConsoleAudio);
            public static readonly string FreeRDP_RemoteFxCodec = nameof(FreeRDP_RemoteFxCodec);
            public static readonly string FreeRDP_RemoteFxImageCodec = nameof(FreeRDP_RemoteFxImageCodec);
            public static readonly string FreeRDP_RemoteFxOnly = nameof(FreeRDP_RemoteFxOnly);
            public static readonly string FreeRDP_RestrictedAdminModeRequired = nameof(FreeRDP_RestrictedAdminModeRequired);
            public static readonly string FreeRDP_SaltedChecksum = nameof(FreeRDP_SaltedChecksum);
            public static readonly string FreeRDP_SendPreconnectionPdu = nameof(FreeRDP_SendPreconnectionPdu);
            public static readonly string FreeRDP_ServerMode = nameof(FreeRDP_ServerMode);
            public static readonly string FreeRDP_SmartSizing = nameof(FreeRDP_SmartSizing);
            public static readonly string FreeRDP_SmartcardEmulation = nameof(FreeRDP_SmartcardEmulation);
            public static readonly string FreeRDP_SmartcardLogon = nameof(FreeRDP_SmartcardLogon);
            public static readonly string FreeRDP_SoftwareGdi = nameof(FreeRDP_SoftwareGdi);
            public static readonly string FreeRDP_SoundBeepsEnabled = nameof(FreeRDP_SoundBeepsEnabled);
            public static readonly string FreeRDP_SpanMonitors = nameof(FreeRDP_SpanMonitors);
            public static readonly string FreeRDP_SupportAsymetricKeys = nameof(FreeRDP_SupportAsymetricKeys);
            public static readonly string FreeRDP_SupportDisplayControl = nameof(FreeRDP_SupportDisplayControl);
            public static readonly string FreeRDP_SupportDynamicChannels = nameof(FreeRDP_SupportDynamicChannels);
            public static readonly string FreeRDP_SupportDynamicTimeZone = nameof(FreeRDP_SupportDynamicTimeZone);
            public static readonly string FreeRDP_SupportEchoChannel = nameof(FreeRDP_SupportEchoChannel);
            public static readonly string FreeRDP_SupportErrorInfoPdu = nameof(FreeRDP_SupportErrorInfoPdu);
            public static readonly string FreeRDP_SupportGeometryTracking = nameof(FreeRDP_SupportGeometryTracking);
            public static readonly string FreeRDP_SupportGraphicsPipeline = nameof(FreeRDP_SupportGraphicsPipeline);
            public static readonly string FreeRDP_SupportHeartbeatPdu = nameof(FreeRDP_SupportHeartbeatPdu);
            public static readonly string FreeRDP_SupportMonitorLayoutPdu = nameof(FreeRDP_SupportMonitorLayoutPdu);
            public static readonly string FreeRDP_SupportMultitransport = nameof(FreeRDP_SupportMultitransport);
            public static readonly string FreeRDP_SupportSSHAgentChannel = nameof(FreeRDP_SupportSSHAgentChannel);
            public static readonly string FreeRDP_SupportStatusInfoPdu = nameof(FreeRDP_SupportStatusInfoPdu);
            public static readonly string FreeRDP_SupportVideoOptimized = nameof(FreeRDP_SupportVideoOptimized);
            public static readonly string FreeRDP_SuppressOutput = nameof(FreeRDP_SuppressOutput);
            public static readonly string FreeRDP_SurfaceCommandsEnabled = nameof(FreeRDP_SurfaceCommandsEnabled);
            public static readonly string FreeRDP_SurfaceFrameMarkerEnabled = nameof(FreeRDP_SurfaceFrameMarkerEnabled);
            public static readonly string FreeRDP_SuspendInput = nameof(FreeRDP_SuspendInput);
            public static readonly string FreeRDP_TcpKeepAlive = nameof(FreeRDP_TcpKeepAlive);
            public static readonly string FreeRDP_TlsSecurity = nameof(FreeRDP_TlsSecurity);
            public static readonly string FreeRDP_ToggleFullscreen = nameof(FreeRDP_ToggleFullscreen);
            public static readonly string FreeRDP_TransportDump = nameof(FreeRDP_TransportDump);
            public static readonly string FreeRDP_TransportDumpReplay = nameof(FreeRDP_TransportDumpReplay);
            public static readonly string FreeRDP_UnicodeInput = nameof(FreeRDP_UnicodeInput);
            public static readonly string FreeRDP_UnmapButtons = nameof(FreeRDP_UnmapButtons);
            public static readonly string FreeRDP_UseMultimon = nameof(FreeRDP_UseMultimon);
            public static readonly string FreeRDP_UseRdpSecurityLayer = nameof(FreeRDP_UseRdpSecurityLayer);
            public static readonly string FreeRDP_UsingSavedCredentials = nameof(FreeRDP_UsingSavedCredentials);
            public static readonly string FreeRDP_VideoDisable = nameof(FreeRDP_VideoDisable);
            public static readonly string FreeRDP_VmConnectMode = nameof(FreeRDP_VmConnectMode);
            public static readonly string FreeRDP_WaitForOutputBufferFlush = nameof(FreeRDP_WaitForOutputBufferFlush);
            public static readonly string FreeRDP_Workarea = nameof(FreeRDP_Workarea);
            public static readonly string FreeRDP_DesktopOrientation = nameof(FreeRDP_DesktopOrientation);
            public static readonly string FreeRDP_ProxyPort = nameof(FreeRDP_ProxyPort);
            /// <summary>
            /// SetEnforceTlsMaxVersion and SetEnforceTlsMinVersion write these two as decimal text.
            /// </summary>
            public static readonly string FreeRDP_TLSMaxVersion = nameof(FreeRDP_TLSMaxVersion);
            public static readonly string FreeRDP_TLSMinVersion = nameof(FreeRDP_TLSMinVersion);
            public static readonly string FreeRDP_AcceptedCertLength = nameof(FreeRDP_AcceptedCertLength);
            public static readonly string FreeRDP_AuthenticationLevel = nameof(FreeRDP_AuthenticationLevel);
            public static readonly string FreeRDP_AutoReconnectMaxRetries = nameof(FreeRDP_AutoReconnectMaxRetries);
            public static readonly string FreeRDP_BitmapCacheV2NumCells = nameof(FreeRDP_BitmapCacheV2NumCells);
            public static readonly string FreeRDP_BitmapCacheV3CodecId = nameof(FreeRDP_BitmapCacheV3CodecId);
            public static readonly string FreeRDP_BitmapCacheVersion = nameof(FreeRDP_BitmapCacheVersion);
            public static readonly string FreeRDP_BrushSupportLevel = nameof(FreeRDP_BrushSupportLevel);
            public static readonly string FreeRDP_ChannelCount = nameof(FreeRDP_ChannelCount);
            public static readonly string FreeRDP_ChannelDefArraySize = nameof(FreeRDP_ChannelDefArraySize);
            public static readonly string FreeRDP_ClientBuild = nameof(FreeRDP_ClientBuild);
            public static readonly string FreeRDP_ClientRandomLength = nameof(FreeRDP_ClientRandomLength);
            public static readonly string FreeRDP_ClientSessionId = nameof(FreeRDP_ClientSessionId);
            public static readonly string FreeRDP_ClusterInfoFlags = nameof(FreeRDP_ClusterInfoFlags);
            public static readonly string FreeRDP_ColorDepth = nameof(FreeRDP_ColorDepth);
            public static readonly string FreeRDP_CompDeskSupportLevel = nameof(FreeRDP_CompDeskSupportLevel);
            public static readonly string FreeRDP_CompressionLevel = nameof(FreeRDP_CompressionLevel);
            public static readonly string FreeRDP_ConnectionType = nameof(FreeRDP_ConnectionType);
            public static readonly string FreeRDP_CookieMaxLength = nameof(FreeRDP_CookieMaxLength);
            public static readonly string FreeRDP_DesktopHeight = nameof(FreeRDP_DesktopHeight);
            public static readonly string FreeRDP_DesktopPhysicalHeight = nameof(FreeRDP_DesktopPhysicalHeight);
            public static readonly string FreeRDP_DesktopPhysicalWidth = nameof(FreeRDP_DesktopPhysicalWidth);
            public static readonly string FreeRDP_DesktopPosX = nameof(FreeRDP_DesktopPosX);
            public static readonly string FreeRDP_DesktopPosY = nameof(FreeRDP_DesktopPosY);
            public static readonly string FreeRDP_DesktopScaleFactor = nameof(FreeRDP_DesktopScaleFactor);
            public static readonly string FreeRDP_DesktopWidth = nameof(FreeRDP_DesktopWidth);
            public static readonly string FreeRDP_DeviceArraySize = nameof(FreeRDP_DeviceArraySize);
            public static readonly string FreeRDP_DeviceCount = nameof(FreeRDP_DeviceCount);
            public static readonly string FreeRDP_DeviceScaleFactor = nameof(FreeRDP_DeviceScaleFactor);
            public static readonly string FreeRDP_DrawNineGridCacheEntries = nameof(FreeRDP_DrawNineGridCacheEntries);
            public static readonly string FreeRDP_DrawNineGridCacheSize = nameof(FreeRDP_DrawNineGridCacheSize);
            public static readonly string FreeRDP_DynamicChannelArraySize = nameof(FreeRDP_DynamicChannelArraySize);
            public static readonly string FreeRDP_DynamicChannelCount = nameof(FreeRDP_DynamicChannelCount);
            public static readonly string FreeRDP_EarlyCapabilityFlags = nameof(FreeRDP_EarlyCapabilityFlags);
            public static readonly string FreeRDP_EncryptionLevel = nameof(FreeRDP_EncryptionLevel);
            public static readonly string FreeRDP_EncryptionMethods = nameof(FreeRDP_EncryptionMethods);
            public static readonly string FreeRDP_ExtEncryptionMethods = nameof(FreeRDP_ExtEncryptionMethods);
            public static readonly string FreeRDP_Floatbar = nameof(FreeRDP_Floatbar);
            public static readonly string FreeRDP_FrameAcknowledge = nameof(FreeRDP_FrameAcknowledge);
            public static readonly string FreeRDP_GatewayAcceptedCertLength = nameof(FreeRDP_GatewayAcceptedCertLength);
            public static readonly string FreeRDP_GatewayCredentialsSource = nameof(FreeRDP_GatewayCredentialsSource);
            public static readonly string FreeRDP_GatewayPort = nameof(FreeRDP_GatewayPort);
            public static readonly string FreeRDP_GatewayUsageMethod = nameof(FreeRDP_GatewayUsageMethod);
            public static readonly string FreeRDP_GfxCapsFilter = nameof(FreeRDP_GfxCapsFilter);
            /// <summary>
            /// SetGlyphCache writes this setting with a GLYPH_SUPPORT_ value.
            /// </summary>
            public static readonly string FreeRDP_GlyphSupportLevel = nameof(FreeRDP_GlyphSupportLevel);
            public static readonly string FreeRDP_JpegCodecId = nameof(FreeRDP_JpegCodecId);
            public static readonly string FreeRDP_JpegQuality = nameof(FreeRDP_JpegQuality);
            public static readonly string FreeRDP_KeySpec = nameof(FreeRDP_KeySpec);
            public static readonly string FreeRDP_KeyboardCodePage = nameof(FreeRDP_KeyboardCodePage);
            public static readonly string FreeRDP_KeyboardFunctionKey = nameof(FreeRDP_KeyboardFunctionKey);
            public static readonly string FreeRDP_KeyboardHook = nameof(FreeRDP_KeyboardHook);
            public static readonly string FreeRDP_KeyboardLayout = nameof(FreeRDP_KeyboardLayout);
            public static readonly string FreeRDP_KeyboardSubType = nameof(FreeRDP_KeyboardSubType);
            public static readonly string FreeRDP_KeyboardType = nameof(FreeRDP_KeyboardType);
            public static readonly string FreeRDP_LargePointerFlag = nameof(FreeRDP_LargePointerFlag);
            public static readonly string FreeRDP_LoadBalanceInfoLength = nameof(FreeRDP_LoadBalanceInfoLength);
            public static readonly string FreeRDP_MaxTimeInCheckLoop = nameof(FreeRDP_MaxTimeInCheckLoop);
            public static readonly string FreeRDP_MonitorAttributeFlags = nameof(FreeRDP_MonitorAttributeFlags);
            public static readonly string FreeRDP_MonitorCount = nameof(FreeRDP_MonitorCount);
            public static readonly string FreeRDP_MonitorDefArraySize = nameof(FreeRDP_MonitorDefArraySize);
            public static readonly string FreeRDP_MonitorFlags = nameof(FreeRDP_MonitorFlags);
            public static readonly string FreeRDP_MonitorLocalShiftX = nameof(FreeRDP_MonitorLocalShiftX);
            public static readonly string FreeRDP_MonitorLocalShiftY = nameof(FreeRDP_MonitorLocalShiftY);
            public static readonly string FreeRDP_MultifragMaxRequestSize = nameof(FreeRDP_MultifragMaxRequestSize);
            public static readonly string FreeRDP_MultitransportFlags = nameof(FreeRDP_MultitransportFlags);
            public static readonly string FreeRDP_NSCodecColorLossLevel = nameof(FreeRDP_NSCodecColorLossLevel);
            public static readonly string FreeRDP_NSCodecId = nameof(FreeRDP_NSCodecId);
            public static readonly string FreeRDP_NegotiationFlags = nameof(FreeRDP_NegotiationFlags);
            public static readonly string FreeRDP_NumMonitorIds = nameof(FreeRDP_NumMonitorIds);
            public static readonly string FreeRDP_OffscreenCacheEntries = nameof(FreeRDP_OffscreenCacheEntries);
            public static readonly string FreeRDP_OffscreenCacheSize = nameof(FreeRDP_OffscreenCacheSize);
            public static readonly string FreeRDP_OffscreenSupportLevel = nameof(FreeRDP_OffscreenSupportLevel);
            public static readonly string FreeRDP_OsMajorType = nameof(FreeRDP_OsMajorType);
            public static readonly string FreeRDP_OsMinorType = nameof(FreeRDP_OsMinorType);
            public static readonly string FreeRDP_Password51Length = nameof(FreeRDP_Password51Length);
            public static readonly string FreeRDP_PduSource = nameof(FreeRDP_PduSource);
            public static readonly string FreeRDP_PercentScreen = nameof(FreeRDP_PercentScreen);
            public static readonly string FreeRDP_PerformanceFlags = nameof(FreeRDP_PerformanceFlags);
            public static readonly string FreeRDP_PointerCacheSize = nameof(FreeRDP_PointerCacheSize);
            public static readonly string FreeRDP_PreconnectionId = nameof(FreeRDP_PreconnectionId);
            public static readonly string FreeRDP_ProxyType = nameof(FreeRDP_ProxyType);
            public static readonly string FreeRDP_RdpVersion = nameof(FreeRDP_RdpVersion);
            public static readonly string FreeRDP_ReceivedCapabilitiesSize = nameof(FreeRDP_ReceivedCapabilitiesSize);
            public static readonly string FreeRDP_RedirectedSessionId = nameof(FreeRDP_RedirectedSessionId);
            public static readonly string FreeRDP_RedirectionAcceptedCertLength = nameof(FreeRDP_RedirectionAcceptedCertLength);
            public static readonly string FreeRDP_RedirectionFlags = nameof(FreeRDP_RedirectionFlags);
            public static readonly string FreeRDP_RedirectionPasswordLength = nameof(FreeRDP_RedirectionPasswordLength);
            public static readonly string FreeRDP_RedirectionPreferType = nameof(FreeRDP_RedirectionPreferType);
            public static readonly string FreeRDP_RedirectionTsvUrlLength = nameof(FreeRDP_RedirectionTsvUrlLength);
            public static readonly string FreeRDP_RemoteAppNumIconCacheEntries = nameof(FreeRDP_RemoteAppNumIconCacheEntries);
            public static readonly string FreeRDP_RemoteAppNumIconCaches = nameof(FreeRDP_RemoteAppNumIconCaches);
            public static readonly string FreeRDP_RemoteApplicationExpandCmdLine = nameof(FreeRDP_RemoteApplicationExpandCmdLine);
            public static readonly string FreeRDP_RemoteApplicationExpandWorkingDir = nameof(FreeRDP_RemoteApplicationExpandWorkingDir);
            public static readonly string FreeRDP_RemoteApplicationSupportLevel = nameof(FreeRDP_RemoteApplicationSupportLevel);
            public static readonly string FreeRDP_RemoteApplicationSupportMask = nameof(FreeRDP_RemoteApplicationSupportMask);
            public static readonly string FreeRDP_RemoteFxCaptureFlags = nameof(FreeRDP_RemoteFxCaptureFlags);
            public static readonly string FreeRDP_RemoteFxCodecId = nameof(FreeRDP_RemoteFxCodecId);
            public static readonly string FreeRDP_RemoteFxCodecMode = nameof(FreeRDP_RemoteFxCodecMode);
            public static readonly string FreeRDP_RemoteWndSupportLevel = nameof(FreeRDP_RemoteWndSupportLevel);
            public static readonly string FreeRDP_RequestedProtocols = nameof(FreeRDP_RequestedProtocols);
            public static readonly string FreeRDP_SelectedProtocol = nameof(FreeRDP_SelectedProtocol);
            public static readonly string FreeRDP_ServerCertificateLength = nameof(FreeRDP_ServerCertificateLength);
            public static readonly string FreeRDP_ServerPort = nameof(FreeRDP_ServerPort);
            public static readonly string FreeRDP_ServerRandomLength = nameof(FreeRDP_ServerRandomLength);
            public static readonly string FreeRDP_ShareId = nameof(FreeRDP_ShareId);
            public static readonly string FreeRDP_SmartSizingHeight = nameof(FreeRDP_SmartSizingHeight);
            public static readonly string FreeRDP_SmartSizingWidth = nameof(FreeRDP_SmartSizingWidth);
            public static readonly string FreeRDP_StaticChannelArraySize = nameof(FreeRDP_StaticChannelArraySize);
            public static readonly string FreeRDP_StaticChannelCount = nameof(FreeRDP_StaticChannelCount);
            public static readonly string FreeRDP_TargetNetAddressCount = nameof(FreeRDP_TargetNetAddressCount);
            public static readonly string FreeRDP_TcpAckTimeout = nameof(FreeRDP_TcpAckTimeout);
            public static readonly string FreeRDP_TcpConnectTimeout = nameof(FreeRDP_TcpConnectTimeout);
            public static readonly string FreeRDP_TcpKeepAliveDelay = nameof(FreeRDP_TcpKeepAliveDelay);
            public static readonly string FreeRDP_TcpKeepAliveInterval = nameof(FreeRDP_TcpKeepAliveInterval);
            public static readonly string FreeRDP_TcpKeepAliveRetries = nameof(FreeRDP_TcpKeepAliveRetries);
            public static readonly string FreeRDP_ThreadingFlags = nameof(FreeRDP_ThreadingFlags);
            public static readonly string FreeRDP_TlsSecLevel = nameof(FreeRDP_TlsSecLevel);
            public static readonly string FreeRDP_VirtualChannelChunkSize = nameof(FreeRDP_VirtualChannelChunkSize);
            public static readonly string FreeRDP_VirtualChannelCompressionFlags = nameof(FreeRDP_VirtualChannelCompressionFlags);
            public static readonly string FreeRDP_XPan = nameof(FreeRDP_XPan);
            public static readonly string FreeRDP_YPan = nameof(FreeRDP_YPan);
            public static readonly string FreeRDP_ParentWindowId = nameof(FreeRDP_ParentWindowId);
            public static readonly string FreeRDP_AcceptedCert = nameof(FreeRDP_AcceptedCert);
            public static readonly string FreeRDP_ActionScript = nameof(FreeRDP_ActionScript);
            public static readonly string FreeRDP_AllowedTlsCiphers = nameof(FreeRDP_AllowedTlsCiphers);
            public static readonly string FreeRDP_AlternateShell = nameof(FreeRDP_AlternateShell);
            public static readonly string FreeRDP_AssistanceFile = nameof(FreeRDP_AssistanceFile);
            public static readonly string FreeRDP_AuthenticationServiceClass = nameof(FreeRDP_AuthenticationServiceClass);
            public static readonly string FreeRDP_BitmapCachePersistFile = nameof(FreeRDP_BitmapCachePersistFile);
            public static readonly string FreeRDP_CardName = nameof(FreeRDP_CardName);
            public static readonly string FreeRDP_CertificateAcceptedFingerprints = nameof(FreeRDP_CertificateAcceptedFingerprints);
            public static readonly string FreeRDP_CertificateContent = nameof(FreeRDP_CertificateContent);
            public static readonly string FreeRDP_CertificateFile = nameof(FreeRDP_CertificateFile);
            public static readonly string FreeRDP_CertificateName = nameof(FreeRDP_CertificateName);
            public static readonly string FreeRDP_ClientAddress = nameof(FreeRDP_ClientAddress);
            public static readonly string FreeRDP_ClientDir = nameof(FreeRDP_ClientDir);
            public static readonly string FreeRDP_ClientHostname = nameof(FreeRDP_ClientHostname);
            public static readonly string FreeRDP_ClientProductId = nameof(FreeRDP_ClientProductId);
            public static readonly string FreeRDP_ComputerName = nameof(FreeRDP_ComputerName);
            public static readonly string FreeRDP_ConfigPath = nameof(FreeRDP_ConfigPath);
            public static readonly string FreeRDP_ConnectionFile = nameof(FreeRDP_ConnectionFile);
            public static readonly string FreeRDP_ContainerName = nameof(FreeRDP_ContainerName);
            public static readonly string FreeRDP_CspName = nameof(FreeRDP_CspName);
            public static readonly string FreeRDP_CurrentPath = nameof(FreeRDP_CurrentPath);
            public static readonly string FreeRDP_Domain = nameof(FreeRDP_Domain);
            public static readonly string FreeRDP_DrivesToRedirect = nameof(FreeRDP_DrivesToRedirect);
            public static readonly string FreeRDP_DumpRemoteFxFile = nameof(FreeRDP_DumpRemoteFxFile);
            public static readonly string FreeRDP_DynamicDSTTimeZoneKeyName = nameof(FreeRDP_DynamicDSTTimeZoneKeyName);
            public static readonly string FreeRDP_GatewayAcceptedCert = nameof(FreeRDP_GatewayAcceptedCert);
            public static readonly string FreeRDP_GatewayAccessToken = nameof(FreeRDP_GatewayAccessToken);
            public static readonly string FreeRDP_GatewayDomain = nameof(FreeRDP_GatewayDomain);
            public static readonly string FreeRDP_GatewayHostname = nameof(FreeRDP_GatewayHostname);
            public static readonly string FreeRDP_GatewayPassword = nameof(FreeRDP_GatewayPassword);
            public static readonly string FreeRDP_GatewayUsername = nameof(FreeRDP_GatewayUsername);
            public static readonly string FreeRDP_HomePath = nameof(FreeRDP_HomePath);
            public static readonly string FreeRDP_ImeFileName = nameof(FreeRDP_ImeFileName);
            public static readonly string FreeRDP_KerberosArmor = nameof(FreeRDP_KerberosArmor);
            public static readonly string FreeRDP_KerberosCache = nameof(FreeRDP_KerberosCache);
            public static readonly string FreeRDP_KerberosKdc = nameof(FreeRDP_KerberosKdc);
            public static readonly string FreeRDP_KerberosKeytab = nameof(FreeRDP_KerberosKeytab);
            public static readonly string FreeRDP_KerberosLifeTime = nameof(FreeRDP_KerberosLifeTime);
            public static readonly string FreeRDP_KerberosRealm = nameof(FreeRDP_KerberosRealm);
            public static readonly string FreeRDP_KerberosRenewableLifeTime = nameof(FreeRDP_KerberosRenewableLifeTime);
            public static readonly string FreeRDP_KerberosStartTime = nameof(FreeRDP_KerberosStartTime);
            public static readonly string FreeRDP_KeyboardRemappingList = nameof(FreeRDP_KeyboardRemappingList);
            public static readonly string FreeRDP_NtlmSamFile = nameof(FreeRDP_NtlmSamFile);
            public static readonly string FreeRDP_Password = nameof(FreeRDP_Password);
            public static readonly string FreeRDP_PasswordHash = nameof(FreeRDP_PasswordHash);
            public static readonly string FreeRDP_Pkcs11Module = nameof(FreeRDP_Pkcs11Module);
            public static readonly string FreeRDP_PkinitAnchors = nameof(FreeRDP_PkinitAnchors);
            public static readonly string FreeRDP_PlayRemoteFxFile = nameof(FreeRDP_PlayRemoteFxFile);
            public static readonly string FreeRDP_PreconnectionBlob = nameof(FreeRDP_PreconnectionBlob);
            public static readonly string FreeRDP_PrivateKeyContent = nameof(FreeRDP_PrivateKeyContent);
            public static readonly string FreeRDP_PrivateKeyFile = nameof(FreeRDP_PrivateKeyFile);
            public static readonly string FreeRDP_ProxyHostname = nameof(FreeRDP_ProxyHostname);
            public static readonly string FreeRDP_ProxyPassword = nameof(FreeRDP_ProxyPassword);
            public static readonly string FreeRDP_ProxyUsername = nameof(FreeRDP_ProxyUsername);
            public static readonly string FreeRDP_RDP2TCPArgs = nameof(FreeRDP_RDP2TCPArgs);
            public static readonly string FreeRDP_ReaderName = nameof(FreeRDP_ReaderName);
            public static readonly string FreeRDP_RedirectionAcceptedCert = nameof(FreeRDP_RedirectionAcceptedCert);
            public static readonly string FreeRDP_RedirectionDomain = nameof(FreeRDP_RedirectionDomain);
            public static readonly string FreeRDP_RedirectionTargetFQDN = nameof(FreeRDP_RedirectionTargetFQDN);
            public static readonly string FreeRDP_RedirectionTargetNetBiosName = nameof(FreeRDP_RedirectionTargetNetBiosName);
            public static readonly string FreeRDP_RedirectionUsername = nameof(FreeRDP_RedirectionUsername);
            public static readonly string FreeRDP_RemoteApplicationCmdLine = nameof(FreeRDP_RemoteApplicationCmdLine);
            public static readonly string FreeRDP_RemoteApplicationFile = nameof(FreeRDP_RemoteApplicationFile);
            public static readonly string FreeRDP_RemoteApplicationGuid = nameof(FreeRDP_RemoteApplicationGuid);
            public static readonly string FreeRDP_RemoteApplicationIcon = nameof(FreeRDP_RemoteApplicationIcon);
            public static readonly string FreeRDP_RemoteApplicationName = nameof(FreeRDP_RemoteApplicationName);
            public static readonly string FreeRDP_RemoteApplicationProgram = nameof(FreeRDP_RemoteApplicationProgram);
            public static readonly string FreeRDP_RemoteApplicationWorkingDir = nameof(FreeRDP_RemoteApplicationWorkingDir);
            public static readonly string FreeRDP_RemoteAssistancePassStub = nameof(FreeRDP_RemoteAssistancePassStub);
            public static readonly string FreeRDP_RemoteAssistancePassword = nameof(FreeRDP_RemoteAssistancePassword);
            public static readonly string FreeRDP_RemoteAssistanceRCTicket = nameof(FreeRDP_RemoteAssistanceRCTicket);
            public static readonly string FreeRDP_RemoteAssistanceSessionId = nameof(FreeRDP_RemoteAssistanceSessionId);
            public static readonly string FreeRDP_ServerHostname = nameof(FreeRDP_ServerHostname);
            public static readonly string FreeRDP_ShellWorkingDirectory = nameof(FreeRDP_ShellWorkingDirectory);
            public static readonly string FreeRDP_SmartcardCertificate = nameof(FreeRDP_SmartcardCertificate);
            public static readonly string FreeRDP_SmartcardPrivateKey = nameof(FreeRDP_SmartcardPrivateKey);
            public static readonly string FreeRDP_SspiModule = nameof(FreeRDP_SspiModule);
            public static readonly string FreeRDP_TargetNetAddress = nameof(FreeRDP_TargetNetAddress);
            public static readonly string FreeRDP_TransportDumpFile = nameof(FreeRDP_TransportDumpFile);
            public static readonly string FreeRDP_Username = nameof(FreeRDP_Username);
            public static readonly string FreeRDP_WindowTitle = nameof(FreeRDP_WindowTitle);
            public static readonly string FreeRDP_WmClass = nameof(FreeRDP_WmClass);
            public static readonly string FreeRDP_BitmapCacheV2CellInfo = nameof(FreeRDP_BitmapCacheV2CellInfo);
            public static readonly string FreeRDP_ChannelDefArray = nameof(FreeRDP_ChannelDefArray);
            public static readonly string FreeRDP_ClientAutoReconnectCookie = nameof(FreeRDP_ClientAutoReconnectCookie);
            public static readonly string FreeRDP_ClientRandom = nameof(FreeRDP_ClientRandom);
            public static readonly string FreeRDP_ClientTimeZone = nameof(FreeRDP_ClientTimeZone);
            public static readonly string FreeRDP_DeviceArray = nameof(FreeRDP_DeviceArray);
            public static readonly string FreeRDP_DynamicChannelArray = nameof(FreeRDP_DynamicChannelArray);
            public static readonly string FreeRDP_FragCache = nameof(FreeRDP_FragCache);
            public static readonly string FreeRDP_GlyphCache = nameof(FreeRDP_GlyphCache);
            public static readonly string FreeRDP_LoadBalanceInfo = nameof(FreeRDP_LoadBalanceInfo);
            public static readonly string FreeRDP_MonitorDefArray = nameof(FreeRDP_MonitorDefArray);
            public static readonly string FreeRDP_MonitorIds = nameof(FreeRDP_MonitorIds);
            public static readonly string FreeRDP_OrderSupport = nameof(FreeRDP_OrderSupport);
            public static readonly string FreeRDP_Password51 = nameof(FreeRDP_Password51);
            public static readonly string FreeRDP_RdpServerCertificate = nameof(FreeRDP_RdpServerCertificate);
            public static readonly string FreeRDP_RdpServerRsaKey = nameof(FreeRDP_RdpServerRsaKey);
            public static readonly string FreeRDP_ReceivedCapabilities = nameof(FreeRDP_ReceivedCapabilities);
            public static readonly string FreeRDP_RedirectionPassword = nameof(FreeRDP_RedirectionPassword);
            public static readonly string FreeRDP_RedirectionTsvUrl = nameof(FreeRDP_RedirectionTsvUrl);
            public static readonly string FreeRDP_ServerAutoReconnectCookie = nameof(FreeRDP_ServerAutoReconnectCookie);
            public static readonly string FreeRDP_ServerCertificate = nameof(FreeRDP_ServerCertificate);
            public static readonly string FreeRDP_ServerRandom = nameof(FreeRDP_ServerRandom);
            public static readonly string FreeRDP_StaticChannelArray = nameof(FreeRDP_StaticChannelArray);
            public static readonly string FreeRDP_TargetNetAddresses = nameof(FreeRDP_TargetNetAddresses);
            public static readonly string FreeRDP_TargetNetPorts = nameof(FreeRDP_TargetNetPorts);
            public static readonly string FreeRDP_instance = nameof(FreeRDP_instance);
        }

        /// <summary>
        /// The native side supplies three writable buffers with their capacities (cch values) and a
        /// reason code. InvokeAuthenticationCallback reads them, lets the subscriber change them,
        /// and writes the results back into the same buffers. The bool result is returned as a
        /// single byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool AuthenticateCallback(IntPtr context, IntPtr pszUsername, int cchUsername, IntPtr pszPassword, int cchPassword, IntPtr pDomain, int cchDomain, int reason);

        /// <summary>
        /// iface is the native channel interface pointer. The session part hands it to the
        /// clipboard channel constructors when the channel is named cliprdr.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool ChannelConnectedCallback(IntPtr context, IntPtr channelName, IntPtr iface);

        /// <summary>
        /// Same shape as the connect callback; the session part uses it to detach and dispose the
        /// clipboard channel.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool ChannelDisconnectedCallback(IntPtr context, IntPtr channelName, IntPtr iface);

        /// <summary>
        /// Receives channel data as a buffer pointer and a uint byte count.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void ChannelReceivedDataCallback(IntPtr context, IntPtr channelName, IntPtr buffer, uint size);

        /// <summary>
        /// Clipboard data arrives as a pointer and an int length.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void ClipboardUpdateCallback(IntPtr context, IntPtr buffer, int length);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DefaultCursorCallback(IntPtr context);

        /// <summary>
        /// Receives the new width and height; the returned pointer goes back to native code.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate IntPtr DesktopSizeChangedCallback(IntPtr context, int width, int height);

        /// <summary>
        /// The id identifies a cursor previously announced through NewCursorCallback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate IntPtr FreeCursorCallback(IntPtr context, IntPtr id);

        /// <summary>
        /// Gets only the message pointer with no context argument, so one handler serves the whole
        /// process rather than one instance.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool LogCallback(IntPtr logMessage);

        /// <summary>
        /// Announces a cursor by id with its pixel data, rectangle and hotspot. SetCursorCallback
        /// and FreeCursorCallback refer back to the same id.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void NewCursorCallback(IntPtr context, IntPtr id, IntPtr data, uint x, uint y, uint w, uint h, uint hotX, uint hotY);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void ErrorCallback(IntPtr context, int code);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RegionUpdatedCallback(IntPtr context, int x, int y, int width, int height);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void SetCursorCallback(IntPtr context, IntPtr id);

        /// <summary>
        /// Certificate fields arrive as separate string pointers; the port is a short. Returning
        /// true is sent as a single byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool VerifyCertificateCallback(IntPtr context, IntPtr host, short port, IntPtr commonName, IntPtr subject, IntPtr issuer, IntPtr fingerprint, uint flags);

        /// <summary>
        /// UIntPtr has the width of a native size_t in both 32-bit and 64-bit processes, so length
        /// matches a size_t parameter on either.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool VerifyX509CertificateCallback(IntPtr context, IntPtr data, UIntPtr length, IntPtr hostname, short port, uint flags);

        /// <summary>
        /// Raw native declarations, internal so that only this assembly calls them directly. The
        /// public statics of NativeRdp are the normal route in, although the Handle setter calls
        /// Ffi.FreeInstance itself.
        /// </summary>
        internal static class Ffi
        {
            /// <summary>
            /// Channel result codes, with 0 meaning success and positive values for the specific
            /// failures.
            /// </summary>
            internal const uint CHANNEL_RC_OK = 0;
            internal const uint CHANNEL_RC_ALREADY_INITIALIZED = 1;
            internal const uint CHANNEL_RC_NOT_INITIALIZED = 2;
            internal const uint CHANNEL_RC_ALREADY_CONNECTED = 3;
            internal const uint CHANNEL_RC_NOT_CONNECTED = 4;
            internal const uint CHANNEL_RC_TOO_MANY_CHANNELS = 5;
            internal const uint CHANNEL_RC_BAD_CHANNEL = 6;
            internal const uint CHANNEL_RC_BAD_CHANNEL_HANDLE = 7;
            internal const uint CHANNEL_RC_NO_BUFFER = 8;
            internal const uint CHANNEL_RC_BAD_INIT_HANDLE = 9;
            internal const uint CHANNEL_RC_NOT_OPEN = 10;
            internal const uint CHANNEL_RC_BAD_PROC = 11;
            internal const uint CHANNEL_RC_NO_MEMORY = 12;
            internal const uint CHANNEL_RC_UNKNOWN_CHANNEL_NAME = 13;
            internal const uint CHANNEL_RC_ALREADY_OPEN = 14;
            internal const uint CHANNEL_RC_NOT_IN_VIRTUALCHANNELENTRY = 15;
            internal const uint CHANNEL_RC_NULL_DATA = 16;
            internal const uint CHANNEL_RC_ZERO_LENGTH = 17;
            internal const uint CHANNEL_RC_INVALID_INSTANCE = 18;
            internal const uint CHANNEL_RC_UNSUPPORTED_VERSION = 19;
            internal const uint CHANNEL_RC_INITIALIZATION_ERROR = 20;

            /// <summary>
            /// Numeric clipboard format ids; CF_MAX is one past the last real id, CF_DIBV5 = 17.
            /// </summary>
            public const uint CF_RAW = 0;
            public const uint CF_TEXT = 1;
            public const uint CF_BITMAP = 2;
            public const uint CF_METAFILEPICT = 3;
            public const uint CF_SYLK = 4;
            public const uint CF_DIF = 5;
            public const uint CF_TIFF = 6;
            public const uint CF_OEMTEXT = 7;
            public const uint CF_DIB = 8;
            public const uint CF_PALETTE = 9;
            public const uint CF_PENDATA = 10;
            public const uint CF_RIFF = 11;
            public const uint CF_WAVE = 12;
            public const uint CF_UNICODETEXT = 13;
            public const uint CF_ENHMETAFILE = 14;
            public const uint CF_HDROP = 15;
            public const uint CF_LOCALE = 16;
            public const uint CF_DIBV5 = 17;
            public const uint CF_MAX = 18;

            /// <summary>
            /// Clipboard message types run from 0x0001 to 0x000B. CB_RESPONSE_OK, CB_RESPONSE_FAIL
            /// and CB_ASCII_NAMES are flag values kept in the same short type.
            /// </summary>
            internal const short CB_MONITOR_READY = 0x0001;
            internal const short CB_FORMAT_LIST = 0x0002;
            internal const short CB_FORMAT_LIST_RESPONSE = 0x0003;
            internal const short CB_FORMAT_DATA_REQUEST = 0x0004;
            internal const short CB_FORMAT_DATA_RESPONSE = 0x0005;
            internal const short CB_TEMP_DIRECTORY = 0x0006;
            internal const short CB_CLIP_CAPS = 0x0007;
            internal const short CB_FILECONTENTS_REQUEST = 0x0008;
            internal const short CB_FILECONTENTS_RESPONSE = 0x0009;
            internal const short CB_LOCK_CLIPDATA = 0x000A;
            internal const short CB_UNLOCK_CLIPDATA = 0x000B;
            internal const short CB_RESPONSE_OK = 1;
            internal const short CB_RESPONSE_FAIL = 2;
            internal const short CB_ASCII_NAMES = 4;

            /// <summary>
            /// General capability set type and its fixed length of 12.
            /// </summary>
            public const short CB_CAPSTYPE_GENERAL = 0x0001;
            public const short CB_CAPSTYPE_GENERAL_LEN = 12;

            public const short CB_CAPS_VERSION_1 = 0x00000001;
            public const short CB_CAPS_VERSION_2 = 0x00000002;

            /// <summary>
            /// Capability flags, one bit each, so they combine with |: CB_USE_LONG_FORMAT_NAMES |
            /// CB_STREAM_FILECLIP_ENABLED is 0x6.
            /// </summary>
            internal const short CB_USE_LONG_FORMAT_NAMES = 0x00000002;
            internal const short CB_STREAM_FILECLIP_ENABLED = 0x00000004;
            internal const short CB_FILECLIP_NO_FILE_PATHS = 0x00000008;
            internal const short CB_CAN_LOCK_CLIPDATA = 0x00000010;
            internal const short CB_HUGE_FILE_SUPPORT_ENABLED = 0x00000020;

            /// <summary>
            /// The two kinds of file-contents request.
            /// </summary>
            public const short FILECONTENTS_SIZE = 0x00000001;
            public const short FILECONTENTS_RANGE = 0x00000002;

            /// <summary>
            /// File descriptor flag bits, combinable with |: FD_ATTRIBUTES | FD_FILESIZE is 0x44.
            /// </summary>
            public const uint FD_ATTRIBUTES = 0x04;
            public const uint FD_FILESIZE = 0x40;
            public const uint FD_WRITESTIME = 0x20;
            public const uint FD_SHOWPROGRESSUI = 0x00004000;

            /// <summary>
            /// File attribute bits; FILE_ATTRIBUTE_DIRECTORY | FILE_ATTRIBUTE_HIDDEN is 0x12.
            /// </summary>
            public const uint FILE_ATTRIBUTE_READONLY = 0x00000001;
            public const uint FILE_ATTRIBUTE_HIDDEN = 0x00000002;
            public const uint FILE_ATTRIBUTE_SYSTEM = 0x00000004;
            public const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
            public const uint FILE_ATTRIBUTE_ARCHIVE = 0x00000020;
            public const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

            /// <summary>
            /// Bitmap compression values as consecutive uints from 0.
            /// </summary>
            internal const uint BI_RGB = 0x00000000;
            internal const uint BI_RLE8 = 0x00000001;
            internal const uint BI_RLE4 = 0x00000002;
            internal const uint BI_BITFIELDS = 0x00000003;
            internal const uint BI_JPEG = 0x00000004;
            internal const uint BI_PNG = 0x00000005;

            /// <summary>
            /// Every import uses Cdecl and a csharp_ prefixed entry name. Returned bools are
            /// marshaled as one byte (U1). Without that attribute, .NET marshals bool as a
            /// four-byte Win32 BOOL and would misread a one-byte native result.
            /// </summary>
            [DllImport(LibName, EntryPoint = "csharp_check_event_handles", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool CheckEventHandles(IntPtr instance, IntPtr buffer);

            /// <summary>
            /// The delegate is turned into a function pointer only for this call; keeping it alive
            /// is the caller's job.
            /// </summary>
            [DllImport(LibName, EntryPoint = "csharp_configure_log_callback", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool ConfigureLogCallback(int wlogLevel, LogCallback fn);

            [DllImport(LibName, EntryPoint = "csharp_configure_log_file", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool ConfigureLogFile(int wlogLevel, IntPtr logPath, IntPtr logName);

            /// <summary>
            /// The byte arrays have no MarshalAs and are passed as pointers to their contents. That
            /// is why PrintMessage builds them with a trailing zero.
            /// </summary>
            [DllImport(LibName, EntryPoint = "csharp_print_message", CallingConvention = CallingConvention.Cdecl)]
            extern public static void PrintMessage(Byte[] tag, int level, uint line, Byte[] file, Byte[] function, Byte[] message);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_connect", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool Connect(IntPtr instance);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_abort_connect", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool AbortConnect(IntPtr instance);

            /// <summary>
            /// Returns the new native instance as an opaque pointer.
            /// </summary>
            [DllImport(LibName, EntryPoint = "csharp_freerdp_new", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr CreateInstance();

            [DllImport(LibName, EntryPoint = "csharp_freerdp_disconnect", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool Disconnect(IntPtr instance);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_free", CallingConvention = CallingConvention.Cdecl)]
            public static extern void FreeInstance(IntPtr instance);

            [DllImport(LibName, EntryPoint = "csharp_get_error_info_string", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr GetErrorInfoString(int code);

            [DllImport(LibName, EntryPoint = "csharp_get_last_error", CallingConvention = CallingConvention.Cdecl)]
            public static extern int GetLastError(IntPtr instance);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_redirect_drive", CallingConvention = CallingConvention.Cdecl)]
            public static extern void RedirectDrive(IntPtr instance, IntPtr name, IntPtr path);

            /// <summary>
            /// This overload marshals a managed string with default string marshaling and an
            /// explicit length. The public wrapper uses the IntPtr overload below instead.
            /// </summary>
            [DllImport(LibName, EntryPoint = "csharp_freerdp_send_clipboard_data", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SendClipboard(IntPtr instance, String text, int length);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_send_clipboard_text", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SendClipboard(IntPtr instance, IntPtr text);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_send_cursor_event", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SendCursorEvent(IntPtr instance, int x, int y, int flags);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_send_cursor_event_ex", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SendCursorEventEx(IntPtr instance, int x, int y, int flags);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_input_send_focus_in_event", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool SendFocusInEvent(IntPtr instance, short toggleStates);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_send_scancode", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SendScanCode(IntPtr instance, int flags, uint scancode);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_input_send_synchronize_event", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool SendSynchronizeEvent(IntPtr instance, uint flags);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_send_unicode", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SendUnicode(IntPtr instance, int unicode);

            /// <summary>
            /// Bool parameters, like bool returns, are marked U1 so they travel as one byte.
            /// </summary>
            [DllImport(LibName, EntryPoint = "csharp_freerdp_send_vkcode", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SendVirtualKeyCode(IntPtr instance, int keycode, [MarshalAs(UnmanagedType.U1)] bool down);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_initial_buffer", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetInitialBuffer(IntPtr instance, IntPtr buffer);

            /// <summary>
            /// The parameter order, with the pointers first and then width, height, color depth,
            /// port and codec level, must match the native function exactly, since Cdecl passes
            /// arguments by position.
            /// </summary>
            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_connection_info", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool SetConnectionInfo(IntPtr instance, IntPtr hostname, IntPtr username, IntPtr password, IntPtr domain, uint width, uint height, uint color_depth, uint port, int codecLevel);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_security_info", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetSecurityInfo(IntPtr instance, [MarshalAs(UnmanagedType.U1)] bool useTLS, [MarshalAs(UnmanagedType.U1)] bool useNLA);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_client_hostname", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool SetClientHostname(IntPtr instance, IntPtr clientHostname);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_console_mode", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetConsoleMode(IntPtr instance, [MarshalAs(UnmanagedType.U1)] bool useConsoleMode, [MarshalAs(UnmanagedType.U1)] bool useRestrictedAdminMode);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_gateway_settings", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool SetGatewaySettings(IntPtr instance, IntPtr hostname, uint port, IntPtr username, IntPtr password, IntPtr domain, [MarshalAs(UnmanagedType.U1)] bool bypassLocal, [MarshalAs(UnmanagedType.U1)] bool httpTransport, [MarshalAs(UnmanagedType.U1)] bool rpcTransport);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_hyperv_info", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetHyperVInfo(IntPtr instance, IntPtr pcb);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_keyboard_layout", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetKeyboardLayout(IntPtr instance, int layoutID);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_load_balance_info", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetLoadBalanceInfo(IntPtr instance, IntPtr info);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_redirect_audio", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetRedirectAudio(IntPtr instance, int redirectSound, [MarshalAs(UnmanagedType.U1)] bool redirectCapture);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_on_channel_connected", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetOnChannelConnected(IntPtr instance, ChannelConnectedCallback fn);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_on_channel_disconnected", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetOnChannelDisconnected(IntPtr instance, ChannelDisconnectedCallback fn);

            [DllImport(LibName, EntryPoint = "csharp_set_on_authenticate", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetOnAuthenticate(IntPtr instance, AuthenticateCallback fn);

            [DllImport(LibName, EntryPoint = "csharp_set_on_clipboard_update", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetOnClipboardUpdate(IntPtr instance, ClipboardUpdateCallback fn);

            [DllImport(LibName, EntryPoint = "csharp_set_on_cursor_notifications", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetOnCursorNotifications(IntPtr instance, NewCursorCallback newCursor, FreeCursorCallback freeCursor, SetCursorCallback setCursor, DefaultCursorCallback defaultCursor);

            [DllImport(LibName, EntryPoint = "csharp_set_on_error", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetOnError(IntPtr instance, ErrorCallback fn);

            [DllImport(LibName, EntryPoint = "csharp_set_on_gateway_authenticate", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetOnGatewayAuthenticate(IntPtr instance, AuthenticateCallback fn);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_on_region_updated", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetOnRegionUpdated(IntPtr instance, RegionUpdatedCallback callback);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_on_desktop_size_changed", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetOnDesktopSizeChanged(IntPtr instance, DesktopSizeChangedCallback callback);

            [DllImport(LibName, EntryPoint = "csharp_set_on_verify_certificate", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetOnVerifyCertificate(IntPtr instance, VerifyCertificateCallback fn);

            [DllImport(LibName, EntryPoint = "csharp_set_on_verify_x509_certificate", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetOnVerifyX509Certificate(IntPtr instance, VerifyX509CertificateCallback fn);

            /// <summary>
            /// The public SetPaths wrapper binds to this data-directory entry point.
            /// </summary>
            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_data_directory", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool SetPaths(IntPtr instance, IntPtr home);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_support_display_control", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetSupportDisplayControl(IntPtr instance, [MarshalAs(UnmanagedType.U1)] bool supportDisplayControl);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_dynamic_resolution_update", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool SetDynamicResolutionUpdate(IntPtr instance, [MarshalAs(UnmanagedType.U1)] bool dynamicResolutionUpdate);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_performance_flags", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetPerformanceFlags(IntPtr instance, [MarshalAs(UnmanagedType.U1)] bool disableWallpaper, [MarshalAs(UnmanagedType.U1)] bool allowFontSmoothing, [MarshalAs(UnmanagedType.U1)] bool allowDesktopComposition, [MarshalAs(UnmanagedType.U1)] bool bitmapCacheEnabled, [MarshalAs(UnmanagedType.U1)] bool disableFullWindowDrag, [MarshalAs(UnmanagedType.U1)] bool disableMenuAnims, [MarshalAs(UnmanagedType.U1)] bool disableThemes);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_redirect_all_drives", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetRedirectAllDrives(IntPtr instance, [MarshalAs(UnmanagedType.U1)] bool redirect);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_redirect_clipboard", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetRedirectClipboard(IntPtr instance, [MarshalAs(UnmanagedType.U1)] bool redirectClipboard);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_redirect_home_drive", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetRedirectHomeDrive(IntPtr instance, [MarshalAs(UnmanagedType.U1)] bool redirect);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_redirect_smartcards", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetRedirectSmartCards(IntPtr instance, [MarshalAs(UnmanagedType.U1)] bool redirect);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_scale_factor", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetScaleFactor(IntPtr instance, uint desktopScaleFactor, uint deviceScaleFactor);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_smart_sizing", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetSmartSizing(IntPtr instance, [MarshalAs(UnmanagedType.U1)] bool smartSizing);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_tcpacktimeout", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetTcpAckTimeout(IntPtr instance, uint value);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_value_for_name", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool SetValueForName(IntPtr instance, IntPtr name, IntPtr value);

            [DllImport(LibName, EntryPoint = "csharp_shall_disconnect", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool ShallDisconnect(IntPtr instance);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_sync_toggle_keys", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SyncToggleKeys(IntPtr instance);

            [DllImport(LibName, EntryPoint = "csharp_waitforsingleobject", CallingConvention = CallingConvention.Cdecl)]
            public static extern int WaitForSingleObject(IntPtr instance);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_create_virtual_channels", CallingConvention = CallingConvention.Cdecl)]
            public static extern int CreateVirtualChannels(IntPtr instance, IntPtr channelNames);

            /// <summary>
            /// The message is marshaled as a BSTR, a length-prefixed UTF-16 string that the
            /// marshaler allocates for the call and frees afterwards. size is passed separately
            /// from it.
            /// </summary>
            [DllImport(LibName, EntryPoint = "csharp_freerdp_channel_write", CallingConvention = CallingConvention.Cdecl)]
            public static extern uint VirtualChannelWrite(IntPtr instance, IntPtr channelName, [MarshalAs(UnmanagedType.BStr)] String message, int size);

            /// <summary>
            /// Returns a uint from native code.
            /// </summary>
            [DllImport(LibName, EntryPoint = "csharp_freerdp_channel_set_on_received_data", CallingConvention = CallingConvention.Cdecl)]
            public static extern uint SetOnChannelReceivedData(IntPtr instance, ChannelReceivedDataCallback callback);

            [DllImport(LibName, EntryPoint = "csharp_get_scancode_from_vk", CallingConvention = CallingConvention.Cdecl)]
            public static extern uint GetScanCodeFromVK(uint keycode, uint keyboardType);

            [DllImport(LibName, EntryPoint = "csharp_get_vk_from_keycode", CallingConvention = CallingConvention.Cdecl)]
            public static extern uint GetVKFromKeyCode(uint keycode, uint flags);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_send_input", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SendKeyEvent(IntPtr instance, int keycode, [MarshalAs(UnmanagedType.U1)] bool down);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_send_monitor_layout", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool SendMonitorLayout(IntPtr instance, uint targetWidth, uint targetHeight);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_alternate_shell", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetAlternateShell(IntPtr instance, IntPtr shell);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_shell_working_directory", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetShellWorkingDirectory(IntPtr instance, IntPtr directory);

            [DllImport(LibName, EntryPoint = "csharp_create_shared_buffer", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool CreateSharedBuffer(IntPtr name, int size);

            [DllImport(LibName, EntryPoint = "csharp_destroy_shared_buffer", CallingConvention = CallingConvention.Cdecl)]
            public static extern void DestroySharedBuffer(IntPtr name);

            [DllImport(LibName, EntryPoint = "csharp_freerdp_set_redirect_printers", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetRedirectPrinters(IntPtr instance, [MarshalAs(UnmanagedType.U1)] bool redirect);

            [DllImport(LibName, EntryPoint = "csharp_deallocate", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Deallocate(IntPtr instance);

            /// <summary>
            /// Clipboard PDU handler types. Each takes the cliprdr pointer and a pointer to one PDU
            /// structure and returns a uint status, the same type as the CHANNEL_RC_ codes.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate uint Capabilities(IntPtr cliprdr, IntPtr pCapabilities);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate uint FileContentsRequest(IntPtr cliprdr, IntPtr pFileContentsRequest);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate uint FileContentsResponse(IntPtr cliprdr, IntPtr pFileContentsResponse);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate uint FormatDataRequest(IntPtr cliprdr, IntPtr pFormatDataRequest);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate uint FormatDataResponse(IntPtr cliprdr, IntPtr pFormatDataResponse);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate uint FormatList(IntPtr cliprdr, IntPtr pFormatList);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate uint FormatListResponse(IntPtr cliprdr, IntPtr pFormatListResponse);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate uint LockClipboardData(IntPtr cliprdr, IntPtr pLockClipboardData);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate uint MonitorReady(IntPtr cliprdr, IntPtr pMonitorReady);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate uint TempDirectory(IntPtr cliprdr, IntPtr pTempDirectory);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate uint UnlockClipboardData(IntPtr cliprdr, IntPtr pUnlockClipboardData);
        }
    }
}
