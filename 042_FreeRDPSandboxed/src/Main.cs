/*
 * Runs a macOS helper process that hosts one RDP session and makes it available to a container app
 * over NSConnection. The container's app id and process id come from the command line. The helper
 * connects back to the container's vended root object and vends its own RDPProxy under a name
 * derived from the same id. Calls from the container go through RDPProxy into RDPSession. Session
 * events go back out through RDMProxyImplementation. The helper quits when the container process
 * with the recorded pid terminates.
 */
using System;
using System.Collections.Generic;
using Foundation;
using AppKit;
using Daldevel.RemoteConnections;
using Daldevel.FreeRDP.Wrapper;

namespace FreeRDPSandboxed
{
    [Register("MainWindow")]
    public class MainWindow : NSWindow
    {
        public MainWindow(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        [Export("initWithCoder:")]
        public MainWindow(NSCoder coder) : base(coder)
        {
            Initialize();
        }

        void Initialize()
        {
        }
    }

    [Register("MainWindowController")]
    public class MainWindowController : NSWindowController
    {
        public MainWindowController(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        [Export("initWithCoder:")]
        public MainWindowController(NSCoder coder) : base(coder)
        {
            Initialize();
        }

        /// <summary>
        /// Passes the nib name "MainWindow" to the base controller, which loads the window from
        /// that nib.
        /// </summary>
        public MainWindowController() : base("MainWindow")
        {
            Initialize();
        }

        void Initialize()
        {
        }

        /// <summary>
        /// Hides the base property; the cast throws InvalidCastException if the loaded window is
        /// not a MainWindow.
        /// </summary>
        new public MainWindow Window
        {
            get { return (MainWindow)base.Window; }
        }
    }

    static class MainClass
    {
        static void Main(string[] args)
        {
            // Init must run before Main, which starts the Cocoa run loop and returns only when the
            // application ends.
            try
            {
                NSApplication.Init();
                NSApplication.Main(args);
            }
            catch (Exception)
            {
                // Exceptions are not rethrown; the process only asks its main window to close.
                System.Diagnostics.Process.GetCurrentProcess().CloseMainWindow();
            }
        }
    }

    [Register("AppDelegate")]
    public class AppDelegate : NSApplicationDelegate
    {
        private readonly RDPSession session = new RDPSession();

        /// <summary>
        /// Pid of the container app, compared against every termination notification. It stays 0
        /// when fewer than three arguments are given.
        /// </summary>
        private int processID;
        private RDPProxy rdpProxy;
        private NSConnection server;

        public override void DidFinishLaunching(NSNotification notification)
        {
            // Arguments[0] is the executable path, so a launch such as "helper app42 512" gives
            // appId "app42" and processID 512.
            var appArguments = NSProcessInfo.ProcessInfo.Arguments;
            var appId = string.Empty;

            // terminate if the container is closed
            NSWorkspace.SharedWorkspace.NotificationCenter.AddObserver(
                this,
                new ObjCRuntime.Selector("appTerminated:"),
                new NSString("NSWorkspaceDidTerminateApplicationNotification"),
                null);

            // Both arguments come after the program's path; int.Parse throws on a non-numeric pid.
            if (appArguments.Length > 2)
            {
                appId = appArguments[1];
                processID = int.Parse(appArguments[2]);
            }

            // Marks the session as hosted for an IPC container; appId is the empty string when the
            // arguments were missing.
            session.IPCContainer = true;
            session.IPCContainderID = appId;

            // Obtains the container's root object registered as net.daldevel.{appId} on the local
            // host (null host name), typed through ModernRDMProtocol.
            var proxyImplementation = new RDMProxyImplementation(
                NSConnection.GetRootProxy<ModernRDMProtocol>(
                    $"net.daldevel.{appId}",
                    null));

            // setup rdp ipc connection
            server = NSConnection.Create(NSPort.Create(), null);
            // The session's callbacks are wired here, so session events reach the container
            // through proxyImplementation.
            rdpProxy = new RDPProxy(session, proxyImplementation);
            server.RootObject = rdpProxy;
            // The container can look up this helper by the name net.daldevel.rdp.{appId}, which
            // pairs with the name used above.
            server.RegisterName($"net.daldevel.rdp.{appId}");
            // Requests and replies over this connection wait at most 5 seconds.
            server.ReplyTimeout = 5.0;
            server.RequestTimeout = 5.0;

            // Serves incoming requests on a separate thread, so remote calls do not depend on the
            // main run loop.
            server.RunInNewThread();

            // Runs after the server is registered and running, so the container can reach
            // net.daldevel.rdp.{appId} once it is told the client connected.
            proxyImplementation.OnClientConnected();
        }

        [Export("appTerminated:")]
        private void AppTerminated(NSNotification note)
        {
            // Reads the terminated app's pid from the notification's user info as a string and
            // parses it.
            var terminatedPID = int.Parse(note.UserInfo.ObjectForKey(new NSString("NSApplicationProcessIdentifier")).ToString());

            // The workspace reports every application that terminates, so only the container's own
            // pid ends this helper.
            if (terminatedPID != processID)
                return;

            session?.Disconnect();
            NSApplication.SharedApplication.Terminate(null);
        }
    }

    /// <summary>
    /// Exposes the session to the remote container through Objective-C selectors and relays session
    /// callbacks back through rdmProxy.
    /// </summary>
    public class RDPProxy : NSObject, IRDPProxy
    {
        private readonly RDPSession rdpSession;

        private readonly RDMProxyImplementation rdmProxy;

        /// <summary>
        /// Maps a cursor id to its shared memory buffer and native data pointer from OnNewCursor
        /// until OnFreeCursor removes it.
        /// </summary>
        private readonly Dictionary<long, RDPCursor> cursors
            = new Dictionary<long, RDPCursor>();

        public RDPProxy(RDPSession rdpSession, RDMProxyImplementation rdmProxy)
        {
            this.rdpSession = rdpSession;
            this.rdmProxy = rdmProxy;

            // Each assignment replaces any handler already set on the session, so every session
            // event goes only to this object.
            this.rdpSession.OnAuthentication = AuthenticateCallback;
            this.rdpSession.OnGatewayAuthentication = GatewayAuthenticateCallback;
            this.rdpSession.OnConnectionLost = ConnectionLostCallback;
            this.rdpSession.OnJumpMessageReceived = JumpMessageReceivedCallback;
            this.rdpSession.OnDisconnectionCompleted = DisconnectionCompletedCallback;
            this.rdpSession.OnError = OnErrorCallback;
            this.rdpSession.OnRegionUpdated = RegionUpdatedCallback;
            this.rdpSession.OnDesktopSizeChanged = DesktopSizeChangedCallback;
            this.rdpSession.OnServerClipboard = ClipboardUpdateCallback;
            this.rdpSession.OnVerifyCertificate = VerifyCertificateCallback;
            this.rdpSession.OnVerifyX509Certificate = VerifyX509CertificateCallback;
            this.rdpSession.OnNewCursor = OnNewCursor;
            this.rdpSession.OnFreeCursor = OnFreeCursor;
            this.rdpSession.OnSetCursor = OnSetCursor;
            this.rdpSession.OnDefaultCursor = OnDefaultCursor;
        }

        #region IRDPProxy

        /// <summary>
        /// The exported members below forward directly to rdpSession, and their selector names are
        /// what the remote side calls.
        /// </summary>
        [Export("connected")]
        public bool Connected { get { return rdpSession.Connected; } }

        [Export("height")]
        public int Height { get { return rdpSession.Height; } }

        [Export("width")]
        public int Width { get { return rdpSession.Width; } }

        [Export("addRedirectedDriveWithName:withPath:")]
        public void AddRedirectedDrive(string name, string path)
        {
            rdpSession.AddRedirectedDrive(name, path);
        }

        [Export("connect")]
        public int Connect()
        {
            return rdpSession.Connect();
        }

        [Export("disconnect")]
        public void Disconnect()
        {
            rdpSession.Disconnect();
        }

        [Export("getErrorInfoString:")]
        public string GetErrorInfoString(int code)
        {
            return rdpSession.GetErrorInfoString(code);
        }

        [Export("sendClipboardText:")]
        public void SendClipboard(string text)
        {
            rdpSession.SendClipboard(text);
        }

        [Export("sendFocusInEventWithToggleStates:")]
        public bool SendFocusInEvent(short toggleStates)
        {
            return rdpSession.SendFocusInEvent(toggleStates);
        }

        [Export("sendKeyboardInputWithKeyFlags:withScancode:")]
        public void SendKeyboardInput(int keyFlags, uint scancode)
        {
            rdpSession.SendKeyboardInput(keyFlags, scancode);
        }

        [Export("sendMouseInputWithFlags:withX:withY:")]
        public void SendMouseInput(int flags, int x, int y)
        {
            rdpSession.SendMouseInput(flags, x, y);
        }

        [Export("sendMonitorLayoutWithWidth:withHeight:")]
        public void SendMonitorLayout(uint width, uint height)
        {
            rdpSession.SendMonitorLayout(width, height);
        }

        [Export("sendOnVirtualChannelWithChannelName:withData:")]
        public void SendOnVirtualChannel(string channelName, string data)
        {
            rdpSession.SendOnVirtualChannel(channelName, data);
        }

        [Export("sendSynchronizeEventWithFlags:")]
        public bool SendSynchronizeEvent(uint flags)
        {
            return rdpSession.SendSynchronizeEvent(flags);
        }

        [Export("sendUnicodeKeyboardInputWithUnicode:")]
        public void SendUnicodeKeyboardInput(char unicode)
        {
            rdpSession.SendUnicodeKeyboardInput(unicode);
        }

        [Export("setSettings:")]
        public void SetSettings(NSMutableDictionary settings)
        {
            // The settings dictionary from the container is wrapped in RDPSettings before the
            // session receives it.
            rdpSession.SetSettings(new RDPSettings(settings));
        }

        [Export("setValue:forName:")]
        public void SetValue(string value, string name)
        {
            rdpSession.SetValue(value, name);
        }

        [Export("startUpdateProcess")]
        public void StartUpdateProcess()
        {
            rdpSession.StartUpdateProcess();
        }

        #endregion
        #region Callbacks

        /// <summary>
        /// The ref parameters let the container supply or change credentials; the bool it returns
        /// goes straight back to the session.
        /// </summary>
        private bool AuthenticateCallback(ref string username, ref string password, ref string domain)
        {
            return rdmProxy.OnAuthentication(ref username, ref password, ref domain);
        }

        private bool GatewayAuthenticateCallback(ref string username, ref string password, ref string domain)
        {
            return rdmProxy.OnGatewayAuthentication(ref username, ref password, ref domain);
        }

        private void ConnectionLostCallback()
        {
            rdmProxy.OnConnectionLost();
        }

        private void DisconnectionCompletedCallback()
        {
            rdmProxy.OnDisconnectionCompleted();
        }

        private void JumpMessageReceivedCallback(string channelName, string data)
        {
            rdmProxy.OnJumpMessageReceived(channelName, data);
        }

        private void OnErrorCallback(int code)
        {
            rdmProxy.OnError(code);
        }

        private void RegionUpdatedCallback(int x, int y, int width, int height)
        {
            rdmProxy.OnRegionUpdated(x, y, width, height);
        }

        private void DesktopSizeChangedCallback(int width, int height)
        {
            rdmProxy.OnDesktopSizeChanged(width, height);
        }

        private bool VerifyCertificateCallback(string subject, string issuer, string fingerprint)
        {
            return rdmProxy.OnVerifyCertificate(subject, issuer, fingerprint);
        }

        /// <summary>
        /// The int result from the container is handed back to the session unchanged.
        /// </summary>
        private int VerifyX509CertificateCallback(string data, string hostname, int port, uint flags)
        {
            return rdmProxy.OnVerifyX509Certificate(data, hostname, port, flags);
        }

        private void ClipboardUpdateCallback(string text)
        {
            rdmProxy.OnServerClipboard(text);
        }

        private void OnNewCursor(long id, long data, uint x, uint y, uint w, uint h, uint hotX, uint hotY)
        {
            // Four bytes per pixel: a 32×32 cursor gives 32 * 32 * 4 = 4096 bytes.
            int size = (int)(w * h) * 4;
            var buffer = new byte[size];
            // The shared memory segment is named by the decimal text of id, so the other process
            // can open it using the cursor id alone.
            IMemoryBuffer memory = SharedMemoryBuffer.NewInstanceCreate(id.ToString(), size);

            // data is a native pointer carried as a long. The pixels are copied into a managed
            // buffer and then into shared memory.
            System.Runtime.InteropServices.Marshal.Copy((IntPtr)data, buffer, 0, size);
            System.Runtime.InteropServices.Marshal.Copy(buffer, 0, memory.Handle, size);

            // Keeps the buffer alive and remembers the native pointer so OnFreeCursor can release
            // it and return it; the indexer overwrites any earlier entry for the same id.
            cursors[id] = new RDPCursor
            {
                buffer = memory,
                data = data
            };

            // The container is notified only after the shared memory is filled.
            rdmProxy.OnNewCursor(id, data, x, y, w, h, hotX, hotY);
        }

        /// <summary>
        /// Returns the native data pointer recorded for id, or 0 if the id is unknown.
        /// </summary>
        private long OnFreeCursor(long id)
        {
            long cursor = 0;

            // The container is told before the shared buffer is disposed and the entry is removed.
            rdmProxy.OnFreeCursor(id);

            if (cursors.ContainsKey(id))
            {
                var rdpCursor = cursors[id];
                rdpCursor.buffer.Dispose();
                cursor = rdpCursor.data;
                cursors.Remove(id);
            }

            return cursor;
        }

        private void OnSetCursor(long id)
        {
            // Only the id crosses the connection; the container refers to the cursor data already
            // placed in shared memory under that id.
            rdmProxy.OnSetCursor(id);
        }

        private void OnDefaultCursor()
        {
            rdmProxy.OnDefaultCursor();
        }

        #endregion
    }
}
