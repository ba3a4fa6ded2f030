using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Daldevel.RemoteConnections;
using Foundation;
using FreeRDPSandboxed;

namespace RdpSessionHostExample
{
    /// <summary>
    /// The host side of 042, which the client application plays: it vends its protocol object as
    /// "net.daldevel.&lt;id&gt;", starts the sandboxed helper with the id and its own pid, and
    /// drives the session through the helper's "net.daldevel.rdp.&lt;id&gt;" object.
    /// </summary>
    public interface IRDPProxyHost : IRDPProxy
    {
        string GetErrorInfoString(int code);
    }

    class Host : NSObject, ModernRDMProtocol
    {
        readonly string username;
        readonly string password;
        internal readonly ManualResetEvent Connected = new ManualResetEvent(false);
        internal readonly ManualResetEvent Disconnected = new ManualResetEvent(false);
        internal readonly ManualResetEvent Painted = new ManualResetEvent(false);
        internal readonly ManualResetEvent Echoed = new ManualResetEvent(false);

        internal Host(string username, string password)
        {
            this.username = username;
            this.password = password;
        }

        public NSDictionary OnAuthentication(string username, string password, string domain)
        {
            Console.WriteLine("host: credentials asked for (user \"{0}\"), giving {1}", username, this.username);
            var credentials = new NSMutableDictionary();
            credentials.Add(new NSString("username"), new NSString(this.username));
            credentials.Add(new NSString("password"), new NSString(this.password));
            credentials.Add(new NSString("domain"), new NSString(domain ?? string.Empty));
            return credentials;
        }

        public NSDictionary OnGatewayAuthentication(string username, string password, string domain) => null;
        public void OnConnectionLost() => Console.WriteLine("host: connection lost");
        public void OnDisconnectionCompleted() { Console.WriteLine("host: disconnection completed"); Disconnected.Set(); }
        public void OnJumpMessageReceived(string channelName, string data) { Console.WriteLine("host: {0} says \"{1}\"", channelName, data); Echoed.Set(); }
        public void OnError(int code) => Console.WriteLine("host: error {0:X}", code);
        public void OnRegionUpdated(int x, int y, int width, int height) { Console.WriteLine("host: region {0},{1} {2}x{3} updated", x, y, width, height); Painted.Set(); }
        public void OnDesktopSizeChanged(int width, int height) => Console.WriteLine("host: desktop is {0}x{1}", width, height);
        public void OnServerClipboard(string text) => Console.WriteLine("host: server clipboard \"{0}\"", text);
        public bool OnVerifyCertificate(string subject, string issuer, string fingerprint) { Console.WriteLine("host: certificate {0} ({1}) accepted", subject, fingerprint); return true; }
        public int OnVerifyX509Certificate(string data, string hostname, int port, uint flags) => 1;
        public void OnNewCursor(long id, long data, uint x, uint y, uint w, uint h, uint hotX, uint hotY) => Console.WriteLine("host: cursor {0} ({1}x{2}) in shared memory", id, w, h);
        public long OnFreeCursor(long id) { Console.WriteLine("host: cursor {0} freed", id); return 0; }
        public void OnSetCursor(long id) => Console.WriteLine("host: cursor {0} set", id);
        public void OnDefaultCursor() => Console.WriteLine("host: default cursor");
        public void OnClientConnected() { Console.WriteLine("host: the helper is up"); Connected.Set(); }
    }

    static class Program
    {
        const int KBD_FLAGS_DOWN = 0x4000;
        const int KBD_FLAGS_RELEASE = 0x8000;
        static readonly string[] rows = { "1234567890", "qwertyuiop", "asdfghjkl", "zxcvbnm" };
        static readonly uint[] rowStarts = { 0x02, 0x10, 0x1E, 0x2C };

        /// <summary>
        /// RdpSessionHostExample.exe HOST [USER PASSWORD]: connects through the helper, types
        /// "hello", pastes clipboard text sent by the host, sends a jump-channel message, and
        /// disconnects; the engine's log then shows what the remote machine saw.
        /// </summary>
        static int Main(string[] args)
        {
            var hostName = args.Length > 0 ? args[0] : "localhost";
            var host = new Host(args.Length > 1 ? args[1] : "demo", args.Length > 2 ? args[2] : "secret");
            var id = "example" + Process.GetCurrentProcess().Id;
            var logName = id + ".log";
            var logFolder = ConfigurationManager.AppSettings["LogFilePath"];

            var server = NSConnection.Create(NSPort.Create(), null);
            server.RootObject = host;
            server.RegisterName("net.daldevel." + id);
            server.RunInNewThread();

            var command = ConfigurationManager.AppSettings["HelperCommand"].Split(new[] { ' ' }, 2);
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            var helper = Process.Start(new ProcessStartInfo(Path.GetFullPath(Path.Combine(folder, command[0])), command[1] + " " + id + " " + Process.GetCurrentProcess().Id)
            {
                UseShellExecute = false,
                WorkingDirectory = folder,
            });
            try
            {
                if (!host.Connected.WaitOne(TimeSpan.FromMinutes(3)))
                {
                    Console.WriteLine("the helper did not connect back");
                    return 1;
                }

                var rdp = NSConnection.GetRootProxy<IRDPProxyHost>("net.daldevel.rdp." + id, null);
                var settings = new RDPSettings
                {
                    Host = hostName,
                    Port = 3389,
                    Width = 640,
                    Height = 480,
                    RedirectClipboard = true,
                    IsJumpHost = true,
                    LogFilePath = logFolder,
                    LogFileName = logName,
                };
                rdp.SetSettings(settings.ToDictionary());

                var code = rdp.Connect();
                if (code != 0)
                {
                    Console.WriteLine("connect failed: {0:X} {1}", code, rdp.GetErrorInfoString(code));
                    return 2;
                }

                Console.WriteLine("connected, desktop {0}x{1}", rdp.Width, rdp.Height);
                rdp.StartUpdateProcess();
                host.Painted.WaitOne(TimeSpan.FromSeconds(10));

                foreach (var c in "hello")
                {
                    Key(rdp, c);
                }
                rdp.SendUnicodeKeyboardInput('!');
                rdp.SendClipboard(" world");
                rdp.SendKeyboardInput(KBD_FLAGS_DOWN, 0x1D);
                Key(rdp, 'v');
                rdp.SendKeyboardInput(KBD_FLAGS_RELEASE, 0x1D);
                rdp.SendOnVirtualChannel("RDMCmd", "ping");
                host.Echoed.WaitOne(TimeSpan.FromSeconds(10));

                rdp.Disconnect();
                host.Disconnected.WaitOne(TimeSpan.FromSeconds(10));
                Console.WriteLine("the remote machine's log:");
                foreach (var line in File.ReadAllLines(Path.Combine(logFolder, logName)))
                {
                    if (line.Contains("[remote]"))
                    {
                        Console.WriteLine("  " + line);
                    }
                }
                return 0;
            }
            finally
            {
                server.Invalidate();
                File.Delete(Path.Combine(logFolder, logName));
                // The helper quits by itself once this process has ended.
            }
        }

        static void Key(IRDPProxy rdp, char c)
        {
            for (int r = 0; r < rows.Length; r++)
            {
                var i = rows[r].IndexOf(c);
                if (i >= 0)
                {
                    rdp.SendKeyboardInput(KBD_FLAGS_DOWN, rowStarts[r] + (uint)i);
                    rdp.SendKeyboardInput(KBD_FLAGS_RELEASE, rowStarts[r] + (uint)i);
                }
            }
        }
    }
}
