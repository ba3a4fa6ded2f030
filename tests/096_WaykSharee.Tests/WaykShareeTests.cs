using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Daldevel.Wayk.Native;
using Daldevel.Wayk.Net;
using Xunit;

namespace WaykSharee.Tests
{
    /// <summary>The sharer's settings and folder for this test run (the stand-in reads NOW_SHARER once a process).</summary>
    public class SharerHome : IDisposable
    {
        public SharerHome()
        {
            Directory.CreateDirectory(Folder);
            var conf = Path.Combine(Folder, "sharer.conf");
            File.WriteAllLines(conf, new[]
            {
                "id=777000111", "host=127.0.0.1", "den=https://den.test.lan", "name=Desk", "auth=1,2,8", "user=helper",
                "password=pw", "question=Colour?", "answer=blue", "surfaces=320x200,160x100", "access=1,2,6", "grant=4,5",
                "actions=1", "home=" + Folder, "rate=1048576",
            });
            Environment.SetEnvironmentVariable("NOW_SHARER", conf);
        }

        public static string Folder { get; } = Path.Combine(Path.GetTempPath(), "now-sharer-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }

    // One class: the viewer keeps its native contexts in one static table that each session's
    // Uninitialize clears, so sessions of this process run one after the other.
    public class WaykShareeTests : IClassFixture<SharerHome>, IDisposable
    {
        private static readonly string Home = SharerHome.Folder;

        private readonly WaykView view = new WaykView();
        private WaykSharee sharee;
        private IntPtr session;
        private IntPtr chat;

        public void Dispose()
        {
            sharee?.Shutdown();
            view.Dispose();
        }

        private WaykView.Result Open(Action<WaykShareeSettings> change = null, Action<WaykSharee> prepare = null)
        {
            var settings = new WaykShareeSettings { Hostname = "127.0.0.1", AuthType = 2, Password = "pw", AuthTimeout = 30 };
            change?.Invoke(settings);
            sharee?.Shutdown();
            sharee = new WaykSharee(settings) { Renderer = view };
            prepare?.Invoke(sharee);
            sharee.OnAssociateInfo += (ctx, sharer, info) => { session = sharer; return 1; };
            sharee.OnSync += (ctx, timestamp, capabilities, name, presence, status) => chat = ctx;
            return sharee.Open();
        }

        private byte[] Pixel(int x, int y)
        {
            return view.GetPixels().Skip(y * view.Stride + x * 4).Take(4).ToArray();
        }

        [Fact]
        public void SignIn_ChecksPasswordUserAndChallenge()
        {
            Assert.Equal("Authentication failed", Open(s => s.Password = "wrong").Error.Message);
            Assert.True(Open(s => { s.AuthType = 8; s.Username = "helper"; }).Succeeded);

            string question = null;
            Assert.True(Open(s => { s.AuthType = 1; s.Answer = "blue"; }, v => v.OnPfpChallenge += (ctx, pfp, challenge) => { question = v.GetQuestion(); return true; }).Succeeded);
            Assert.Equal("Colour?", question);
            Assert.False(Open(s => { s.AuthType = 1; s.Answer = "red"; }).Succeeded);
            Assert.Equal("The host was not found", Open(s => s.Hostname = "10.9.9.9").Error.Message);
        }

        [Fact]
        public void UniqueId_IsResolvedByTheLinkServiceAndReachedThroughTheRelay()
        {
            var links = Path.Combine(Home, "links.txt");
            File.WriteAllText(links, "desk-1 https://den.test.lan 777000111\n");
            var port = FreePort();
            var service = new NowLinkService.LinkService(links);
            service.Start(port);
            try
            {
                var settings = new WaykShareeSettings();
                Assert.True(Open(s => { s.Hostname = null; s.UniqueID = "desk-1"; s.UseWaykDen = true; s.LinkServiceUrl = "http://127.0.0.1:" + port + "/"; settings = s; }).Succeeded);
                Assert.Equal("777000111", settings.Hostname);
                Assert.Equal("https://den.test.lan", settings.DenAddress);
            }
            finally
            {
                service.Stop();
            }
        }

        [Fact]
        public void Screen_IsDecodedIntoTheViewForTheChosenDisplay()
        {
            var updates = 0;
            view.Updated += rect => updates++;
            Assert.True(Open().Succeeded);

            Assert.Equal(320u, view.Width);
            Assert.Equal(1, updates);
            Assert.Equal(new[] { "[1] 320x200 +0+0", "[2] 160x100 +320+0" }, sharee.GetAvailableDisplays().Keys);
            Assert.Equal(255, Pixel(10, 10)[3]);
            Assert.Equal(16, (int)sharee.CursorImage.Size.Width);

            var before = Pixel(10, 10);
            sharee.SetSurface(2);
            Assert.Equal(2, sharee.GetSurfaceId());
            Assert.NotEqual(before, Pixel(10, 10));
        }

        [Fact]
        public void MouseAndKeyboard_ReachTheSharerUnlessViewOnly()
        {
            Assert.True(Open().Succeeded);
            File.Delete(Path.Combine(Home, "typed.txt"));

            sharee.HandleMouseDown(MouseButtons.Left, MouseButtons.Left, 50, 50);
            sharee.HandleMouseUp(MouseButtons.None, MouseButtons.Left, 50, 50);
            Assert.Equal(new byte[] { 0, 0, 255, 255 }, Pixel(50, 50));
            sharee.HandleMouseScroll(MouseButtons.None, 0, 0, 10);
            Assert.Equal(new byte[] { 0, 0, 255, 255 }, Pixel(50, 40));

            sharee.HandleVirtualKeyCodeDown(WaykSharee.VK_LSHIFT);
            Type(0x0E);
            sharee.HandleVirtualKeyCodeUp(WaykSharee.VK_LSHIFT);
            Type(0x00);
            sharee.ToggleViewOnlyMode();
            Type(0x0B);
            Assert.True(sharee.GetViewOnlyMode());
            sharee.ToggleViewOnlyMode();
            Type(0x33);
            Type(0x01);
            Assert.Equal("Es", File.ReadAllText(Path.Combine(Home, "typed.txt")));

            Assert.NotEqual(IntPtr.Zero, sharee.GetInputActionDef(sharee.GetCapabilities(), 1));
            Assert.Equal(1, sharee.SendActionEvent(0, 1));
            Assert.Equal(0, sharee.SendActionEvent(0, 2));
        }

        [Fact]
        public void Commands_NeedTheirAccess_ThenReportOutputAndExitStatus()
        {
            var output = new StringBuilder();
            var done = new AutoResetEvent(false);
            uint result = 0, aborted = 0;
            Assert.True(Open().Succeeded);
            sharee.OnOutput += (channel, exec, data, length, eof, param) => { output.Append(Marshal.PtrToStringAnsi(data, (int)length)); return 1; };
            sharee.OnExecResult += (channel, exec, status, param) => { result = status; done.Set(); return 1; };
            sharee.OnExecAbort += (channel, exec, status, param) => { aborted = status; done.Set(); return 1; };

            Assert.Equal(IntPtr.Zero, sharee.SendCommand("echo no"));
            Assert.Equal(5u, aborted);
            done.Reset();

            string refused = null;
            sharee.AccessControlFailure += (ctx, access, id, reason) => { refused = sharee.GetReasonText(id, reason); return 1; };
            sharee.SendRequest(3 + 6);
            Assert.Contains("denied by Desk", refused);
            sharee.SendRequest(5);
            Assert.True(sharee.GetAccessControlEnabled(5));
            sharee.SendShell("echo one; echo two >&2; exit 4", "/bin/sh");
            Assert.True(done.WaitOne(10000));
            Assert.Equal("one\ntwo\n", output.ToString());
            Assert.Equal(4u, result);
        }

        [Fact]
        public void FileTransfer_CopiesTheFile_AcrossSuspendAndResume()
        {
            var finished = new ManualResetEvent(false);
            Assert.True(Open().Succeeded);
            sharee.FileTransferFinish += (channel, transfer) => { finished.Set(); return 1; };
            var file = Path.Combine(Path.GetTempPath(), "now-test-" + Guid.NewGuid().ToString("N") + ".bin");
            File.WriteAllBytes(file, Enumerable.Range(0, 600000).Select(i => (byte)(i * 7)).ToArray());
            try
            {
                var transfer = IntPtr.Zero;
                Assert.Equal(0, sharee.SendFile(ref transfer, file));
                sharee.SendRequest(4);
                Assert.Equal(1, sharee.SendFile(ref transfer, file));
                sharee.SuspendFileTransfer(transfer);
                Thread.Sleep(150);
                var suspendedAt = sharee.GetTransferSize(transfer);
                Thread.Sleep(200);
                Assert.Equal(suspendedAt, sharee.GetTransferSize(transfer));
                sharee.ResumeFileTransfer(transfer);

                Assert.True(finished.WaitOne(10000));
                Assert.Equal(600000ul, sharee.GetFileSize(transfer));
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(Home, "Downloads", Path.GetFileName(file))));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Chat_SendsTextAndGetsTheSharersReply()
        {
            string reply = null;
            Assert.True(Open().Succeeded);
            sharee.OnText += (ctx, flags, timestamp, id, text) => reply = WaykMarshaller.GetUtf8String(text);

            sharee.SetFriendlyChatName(chat, "Tester");
            sharee.SendText("hi there", 0);

            Assert.Equal("Received \"hi there\"", reply);
            Assert.Equal("Desk", sharee.GetRemoteFriendlyName(chat));
            Assert.EndsWith("Tester: hi there\n", File.ReadAllText(Path.Combine(Home, "chat.log")));
        }

        [Fact]
        public void Certificate_IsRejectedByTheHost_OrTrustedOnceAnExceptionIsAdded()
        {
            var results = new System.Collections.Generic.List<uint>();
            WaykSharee.OnVerifyCertificateEventHandler trust = (iface, cert, result, flags) =>
            {
                var data = IntPtr.Zero;
                var length = sharee.GetRawData(cert, ref data).ToInt32();
                Assert.Contains("777000111", Marshal.PtrToStringAnsi(data, length));
                results.Add(result);
                sharee.AddException(sharee.GetCertStore(), cert, "127.0.0.1", 0);
                return 1;
            };

            Assert.Equal("The certificate was rejected", Open(prepare: v => v.OnVerifyCertificate += (iface, cert, result, flags) => 0).Error.Message);
            Assert.True(Open(prepare: v => v.OnVerifyCertificate += trust).Succeeded);
            Assert.True(Open(prepare: v => v.OnVerifyCertificate += trust).Succeeded);
            Assert.Equal(new uint[] { 1, 0 }, results);
        }

        [Fact]
        public void RelayInvitationAndLicence_FollowTheirRules()
        {
            Assert.True(Open().Succeeded);

            var invitation = sharee.CreateInvitation("now://den.test.lan/777000111");
            Assert.Equal(1, sharee.OpenLink(invitation, "now://den.test.lan/777000111"));
            Assert.Equal("777000111", Marshal.PtrToStringAnsi(sharee.GetTargetID(invitation)));
            Assert.Equal("https://den.test.lan", Marshal.PtrToStringAnsi(sharee.GetDenUrl(invitation)));
            Assert.Equal(0, sharee.OpenLink(invitation, "https://den.test.lan/777000111"));

            NowDenState state = NowDenState.Disabled;
            fnDenClientOnStateChange changed = (ctx, s) => { state = s; return 1; };
            sharee.RegisterCallback("OnStateChange", changed);
            sharee.EditEnter();
            sharee.SetUrl("https://elsewhere.test.lan");
            sharee.SetEnabled(true);
            Assert.True(sharee.EditLeave());
            Assert.Equal(0, sharee.StartDen());
            Assert.Equal(NowDenState.Unreachable, state);
            GC.KeepAlive(changed);

            Assert.Equal(0, sharee.ParseLicense("AAAA-BBBB-CCCC-DDDD"));
            Assert.False(sharee.GetIsEnterpriseVersion());
        }

        [Fact]
        public void Close_EndsTheSessionWithItsStatus()
        {
            var terminated = false;
            Assert.True(Open().Succeeded);
            sharee.OnTerminated += (ctx, s) => { terminated = true; return 1; };

            sharee.Close(session, 0);

            Assert.True(terminated);
            Assert.Equal(1, sharee.Closing(session));
            Assert.Equal("The session was closed", Marshal.PtrToStringAnsi(sharee.GetText((int)sharee.GetStatus(session))));
        }

        private void Type(uint macKeyCode)
        {
            var virtualKeyCode = sharee.GetVirtualKeyCodeFromKeyCode(macKeyCode, 0);
            sharee.HandleVirtualKeyCodeDown(virtualKeyCode);
            sharee.HandleVirtualKeyCodeUp(virtualKeyCode);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
