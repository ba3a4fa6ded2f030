using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Daldevel.Rdp.Native;
using Daldevel.RemoteConnections;
using Foundation;
using FreeRDPSandboxed;
using Xunit;
using static Daldevel.Rdp.Tests.NativeRdpTests;

namespace Daldevel.Rdp.Tests
{
    /// <summary>
    /// 076's session on the engine stand-in, and 042's helper program driven over its IPC.
    /// </summary>
    public class RemoteConnectionsTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "rdpsession" + Guid.NewGuid().ToString("N"));

        public RemoteConnectionsTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
            servers.ForEach(s => s.Invalidate());
        }

        readonly List<NSConnection> servers = new List<NSConnection>();

        RDPSettings Settings(string host = "localhost")
        {
            return new RDPSettings { Host = host, Username = "bob", Password = "pw", Width = 321, Height = 200, LogFilePath = folder, LogFileName = "session.log" };
        }

        string Log => File.ReadAllText(Path.Combine(folder, "session.log"));

        [Fact]
        public void SessionConnectsTypesAndDisconnects()
        {
            var session = new RDPSession { OnVerifyCertificate = (s, i, f) => true };
            var settings = Settings();
            settings.RedirectClipboard = true;
            settings.IsJumpHost = true;
            session.SetSettings(settings);
            var done = new ManualResetEvent(false);
            string jump = null;
            session.OnDisconnectionCompleted = () => done.Set();
            session.OnJumpMessageReceived = (channel, data) => jump = channel + ":" + data;
            AppKit.NSPasteboard.GeneralPasteboard.ClearContents();

            Assert.Equal(0, session.Connect());
            Assert.Equal(322, session.Width);
            session.StartUpdateProcess();
            Type((f, sc) => session.SendKeyboardInput(f, sc), "ab");
            session.SendUnicodeKeyboardInput('c');
            session.SendClipboard("d");
            session.SendKeyboardInput(Down, 0x1D);
            Type((f, sc) => session.SendKeyboardInput(f, sc), "v");
            session.SendKeyboardInput(Up, 0x1D);
            session.SendOnVirtualChannel("RDMLog", "hello");
            Assert.True(SpinWait.SpinUntil(() => jump != null && Log.Contains("text: \"abcd\"") && Log.Contains("Clipboard operation ClientCopy failed (NoData)"), 5000));
            Assert.Equal("RDMLog:hello", jump);

            session.Disconnect();
            Assert.True(done.WaitOne(5000));
            Assert.False(session.Connected);
        }

        [Fact]
        public void StoredCredentialsThatTheServerRejectsAreNotAskedFor()
        {
            var asked = false;
            var session = new RDPSession { OnAuthentication = (ref string u, ref string p, ref string d) => asked = true, OnVerifyCertificate = (s, i, f) => true };
            session.SetSettings(Settings());
            Environment.SetEnvironmentVariable("DALDEVELRDP_ACCOUNT", "bob:other");
            try
            {
                Assert.Equal(0x00020009, session.Connect());
            }
            finally
            {
                Environment.SetEnvironmentVariable("DALDEVELRDP_ACCOUNT", null);
            }
            Assert.False(asked);
            Assert.Equal("The user name or the password is not valid", session.GetErrorInfoString(0x00020009));
        }

        [Fact]
        public void MonitorLayoutResizesTheDesktopWhenResolutionIsDynamic()
        {
            var session = new RDPSession { OnVerifyCertificate = (s, i, f) => true };
            var settings = Settings();
            settings.DynamicResolution = true;
            session.SetSettings(settings);
            var sizes = new List<string>();
            var done = new ManualResetEvent(false);
            session.OnDesktopSizeChanged = (w, h) => sizes.Add(w + "x" + h);
            session.OnDisconnectionCompleted = () => done.Set();
            Assert.Equal(0, session.Connect());
            session.StartUpdateProcess();
            var first = session.MemoryBuffer;
            Assert.True(session.SendMonitorLayout(400, 300));
            Assert.True(SpinWait.SpinUntil(() => sizes.Count == 1, 5000));
            Assert.Equal("400x300", sizes[0]);
            Assert.NotSame(first, session.MemoryBuffer);
            session.Disconnect();
            Assert.True(done.WaitOne(5000));
        }

        [Fact]
        public void SettingsLiveInTheDictionaryByName()
        {
            var settings = new RDPSettings { Host = "h", Port = 3390, SmartSizing = true, AlternateShell = null, ScaleFactor = 2.0 };
            var copy = new RDPSettings(settings.ToDictionary());
            Assert.Equal("h", copy.Host);
            Assert.Equal(3390u, copy.Port);
            Assert.True(copy.SmartSizing);
            Assert.Null(copy.AlternateShell);
            Assert.Equal(2.0, (double)copy.ScaleFactor);
            Assert.Same(NSNull.Null, settings.ToDictionary()[new NSString("AlternateShell")]);
        }

        [Fact]
        public void LockKeysToggleTheirState()
        {
            var before = RDPKeyboardStateManager.States;
            RDPKeyboardStateManager.UpdateStates(VirtualKeyCode.SCROLL);
            Assert.Equal(before | 1, RDPKeyboardStateManager.States);
            RDPKeyboardStateManager.UpdateStates(VirtualKeyCode.SCROLL);
            Assert.Equal(before, RDPKeyboardStateManager.States);
        }

        class Host : NSObject, ModernRDMProtocol
        {
            internal readonly List<string> Events = new List<string>();
            internal readonly ManualResetEvent Up = new ManualResetEvent(false);
            internal readonly ManualResetEvent Closed = new ManualResetEvent(false);
            void Add(string e) { lock (Events) Events.Add(e); }
            internal bool Has(string e) { lock (Events) return Events.Contains(e); }

            public NSDictionary OnAuthentication(string username, string password, string domain)
            {
                Add("auth");
                var credentials = new NSMutableDictionary();
                credentials.Add(new NSString("username"), new NSString("ann"));
                credentials.Add(new NSString("password"), new NSString("pw"));
                return credentials;
            }

            public NSDictionary OnGatewayAuthentication(string username, string password, string domain) => null;
            public void OnConnectionLost() => Add("lost");
            public void OnDisconnectionCompleted() { Add("done"); Closed.Set(); }
            public void OnJumpMessageReceived(string channelName, string data) => Add(channelName + ":" + data);
            public void OnError(int code) => Add("error " + code);
            public void OnRegionUpdated(int x, int y, int width, int height) => Add("region");
            public void OnDesktopSizeChanged(int width, int height) { }
            public void OnServerClipboard(string text) { }
            public bool OnVerifyCertificate(string subject, string issuer, string fingerprint) { Add(subject); return true; }
            public int OnVerifyX509Certificate(string data, string hostname, int port, uint flags) => 1;
            public void OnNewCursor(long id, long data, uint x, uint y, uint w, uint h, uint hotX, uint hotY) => Add("cursor " + new FileInfo("/dev/shm/" + id).Length);
            public long OnFreeCursor(long id) => 0;
            public void OnSetCursor(long id) { }
            public void OnDefaultCursor() { }
            public void OnClientConnected() => Up.Set();
        }

        Process StartHelper(Host host, string id, int hostPid)
        {
            var server = NSConnection.Create(NSPort.Create(), null);
            server.RootObject = host;
            server.RegisterName("net.daldevel." + id);
            server.RunInNewThread();
            servers.Add(server);
            var helper = Process.Start(new ProcessStartInfo("mono", "042_FreeRDPSandboxed.exe " + id + " " + hostPid)
            {
                UseShellExecute = false,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            });
            Assert.True(host.Up.WaitOne(30000));
            return helper;
        }

        [Fact]
        public void HelperServesASessionToItsHost()
        {
            var host = new Host();
            var id = "test" + Guid.NewGuid().ToString("N");
            using (var helper = StartHelper(host, id, Process.GetCurrentProcess().Id))
            {
                try
                {
                    var rdp = NSConnection.GetRootProxy<IRDPProxy>("net.daldevel.rdp." + id, null);
                    rdp.SetSettings(new RDPSettings { Host = "localhost", Width = 64, Height = 48, IsJumpHost = true }.ToDictionary());
                    Assert.Equal(0, rdp.Connect());
                    rdp.StartUpdateProcess();
                    Assert.True(SpinWait.SpinUntil(() => host.Has("region") && host.Has("cursor 1024"), 10000));
                    Assert.True(File.Exists("/dev/shm/" + id));
                    rdp.SendOnVirtualChannel("RDMJump", "x");
                    Assert.True(SpinWait.SpinUntil(() => host.Has("RDMJump:x"), 5000));
                    rdp.Disconnect();
                    Assert.True(host.Closed.WaitOne(5000));
                    Assert.True(host.Has("auth") && host.Has("CN=localhost"));
                }
                finally
                {
                    helper.Kill();
                    File.Delete(Path.Combine(Path.GetTempPath(), "NSConnection", "net.daldevel.rdp." + id));
                }
            }
        }

        [Fact]
        public void HelperQuitsWhenItsHostEnds()
        {
            using (var sleeper = Process.Start("sleep", "1"))
            using (var helper = StartHelper(new Host(), "test" + Guid.NewGuid().ToString("N"), sleeper.Id))
            {
                try
                {
                    Assert.True(helper.WaitForExit(10000));
                }
                finally
                {
                    if (!helper.HasExited)
                    {
                        helper.Kill();
                    }
                }
            }
        }
    }
}
