using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using AppKit;
using Daldevel.Rdp;
using Daldevel.Rdp.Native;
using Foundation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Daldevel.Rdp.Tests
{
    /// <summary>
    /// 008's wrapper on the engine stand-in: a session runs its update loop on a thread of its own,
    /// and the engine's log (the remote machine's view) is collected through the log callback.
    /// </summary>
    public class NativeRdpTests : IDisposable
    {
        internal const int Down = 0x4000, Up = 0x8000;
        static readonly List<string> log = new List<string>();
        static readonly NativeRdp.LogCallback logCallback = message => { lock (log) log.Add(Marshal.PtrToStringAnsi(message)); return true; };
        readonly IntPtr buffer = Marshal.AllocHGlobal(320 * 200 * 4);
        NativeRdp rdp;
        volatile bool running;
        Thread loop;

        public NativeRdpTests()
        {
            NativeRdp.ConfigureLogCallback(NativeRdp.WLOG_INFO, logCallback);
            lock (log) log.Clear();
        }

        public void Dispose()
        {
            running = false;
            loop?.Join();
            if (rdp != null)
            {
                NativeRdp.Disconnect(rdp);
                NativeRdp.Free(rdp);
            }
            Marshal.FreeHGlobal(buffer);
        }

        internal static bool WaitForLog(string text)
        {
            for (int i = 0; i < 100; i++)
            {
                lock (log)
                {
                    if (log.Any(l => l.Contains(text)))
                    {
                        return true;
                    }
                }
                Thread.Sleep(50);
            }
            return false;
        }

        bool Connect(string host, string user = "bob", string password = "pw", Action<NativeRdp> configure = null)
        {
            rdp = NativeRdp.Create();
            NativeRdp.SetInitialBuffer(rdp, buffer);
            NativeRdp.SetConnectionInfo(rdp, host, user, password, "", 320, 200, 32, 3389, 0);
            configure?.Invoke(rdp);
            if (!NativeRdp.Connect(rdp))
            {
                return false;
            }
            running = true;
            loop = new Thread(() =>
            {
                while (running && NativeRdp.CheckEventHandles(rdp, buffer))
                {
                    NativeRdp.WaitForSingleObject(rdp);
                }
            });
            loop.Start();
            return true;
        }

        internal static void Type(Action<int, uint> send, string keys)
        {
            foreach (var c in keys)
            {
                var sc = NativeRdp.GetScanCodeFromVK(char.ToUpper(c), (uint)NativeRdp.APPLE_KEYBOARD_TYPE_ANSI);
                send(Down, sc);
                send(Up, sc);
            }
        }

        [Fact]
        public void SessionPaintsTheBufferAndTypesKeys()
        {
            Assert.True(Connect("localhost"));
            Type((f, sc) => NativeRdp.SendScanCode(rdp, f, sc), "hi");
            Assert.True(WaitForLog("text: \"hi\""));
            Assert.Equal(unchecked((int)0xFF2D5D8C), Marshal.ReadInt32(buffer));
            Assert.True(NativeRdp.Disconnect(rdp));
            Assert.True(WaitForLog("session closed"));
        }

        [Fact]
        public void UnknownHostFailsWithItsError()
        {
            Assert.False(Connect("no-such-host.invalid"));
            Assert.Equal("The host name could not be resolved", NativeRdp.ErrorMessage(NativeRdp.GetLastError(rdp)));
        }

        [Fact]
        public void PreferredPemCertificateRejectedByTheCallbackStopsTheConnection()
        {
            string pem = null;
            NativeRdp.VerifyX509CertificateCallback verify = (ctx, data, length, host, port, flags) => { pem = Marshal.PtrToStringAnsi(data, (int)length); return false; };
            Assert.False(Connect("localhost", configure: r =>
            {
                NativeRdp.SetValueForName(r, NativeRdp.Settings.FreeRDP_CertificateCallbackPreferPEM, "TRUE");
                NativeRdp.SetOnVerifyX509Certificate(r, verify);
            }));
            Assert.Contains("Subject: CN=localhost", pem);
            Assert.Equal("The server's certificate was not accepted", NativeRdp.ErrorMessage(NativeRdp.GetLastError(rdp)));
        }

        [Fact]
        public void AuthenticationPromptSplitsTheTypedUserAndRetriesAWrongPassword()
        {
            var reasons = new List<NativeRdp.AuthReason>();
            Environment.SetEnvironmentVariable("DALDEVELRDP_ACCOUNT", "bob:right");
            try
            {
                Assert.True(Connect("localhost", "", "", r => r.OnAuthenticate += (ref string u, ref string p, ref string d, ref CredentialParsingBehaviour b, NativeRdp.AuthReason reason) =>
                {
                    reasons.Add(reason);
                    if (u == "")
                    {
                        u = @"corp\bob";
                    }
                    p = reasons.Count == 1 ? "wrong" : "right";
                    b = CredentialParsingBehaviour.Enable;
                    return true;
                }));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DALDEVELRDP_ACCOUNT", null);
            }
            Assert.Equal(new[] { NativeRdp.AuthReason.AUTH_NLA, NativeRdp.AuthReason.INVALID_PASSWORD }, reasons.ToArray());
            Assert.True(WaitForLog(@"logged on as CORP\bob"));
        }

        [Fact]
        public void VirtualChannelMessagesComeBackAndUnknownChannelsAreRefused()
        {
            string received = null;
            NativeRdp.ChannelReceivedDataCallback onData = (ctx, name, data, size) => received = name.FromCString() + ":" + Marshal.PtrToStringUni(data, (int)size / 2);
            Assert.True(Connect("localhost", configure: r =>
            {
                NativeRdp.CreateVirtualChannels(r, "RDMJump,RDMCmd");
                NativeRdp.SetOnChannelReceivedData(r, onData);
            }));
            Assert.Equal(0u, NativeRdp.VirtualChannelWrite(rdp, "RDMCmd", "ping", 8));
            Assert.Equal((uint)ChannelError.UnknownChannelName, NativeRdp.VirtualChannelWrite(rdp, "Other", "x", 2));
            Assert.True(SpinWait.SpinUntil(() => received != null, 5000));
            Assert.Equal("RDMCmd:ping", received);
            GC.KeepAlive(onData);
        }

        [Fact]
        public void PlainTextClipboardGoesBothWays()
        {
            string fromServer = null;
            Assert.True(Connect("localhost", configure: r =>
            {
                r.ClipboardSettings = new CliprdrSettings { EnableManagedClipboard = false };
                r.OnClipboardChanged += text => fromServer = text;
                NativeRdp.SetRedirectClipboard(r, true);
            }));
            Assert.True(WaitForLog("logged on"));
            Thread.Sleep(300);
            rdp.SendClipboard("copied");
            Assert.True(WaitForLog("clipboard from the client: \"copied\""));
            Type((f, sc) => NativeRdp.SendScanCode(rdp, f, sc), "ok");
            NativeRdp.SendScanCode(rdp, Down, 0x1D);
            Type((f, sc) => NativeRdp.SendScanCode(rdp, f, sc), "c");
            NativeRdp.SendScanCode(rdp, Up, 0x1D);
            Assert.True(SpinWait.SpinUntil(() => fromServer != null, 5000));
            Assert.Equal("ok", fromServer);
        }

        [Fact]
        public void PasteboardClipboardOffersLocalTextAndRendersRemoteText()
        {
            var pasteboard = NSPasteboard.GeneralPasteboard;
            pasteboard.ClearContents();
            pasteboard.SetDataForType(NSData.FromArray(Encoding.UTF8.GetBytes("local\ntext")), "public.utf8-plain-text");
            Assert.True(Connect("localhost", configure: r => NativeRdp.SetRedirectClipboard(r, true)));
            Assert.True(WaitForLog("clipboard from the client: \"local\r\ntext\""));

            Type((f, sc) => NativeRdp.SendScanCode(rdp, f, sc), "yes");
            NativeRdp.SendScanCode(rdp, Down, 0x1D);
            Type((f, sc) => NativeRdp.SendScanCode(rdp, f, sc), "c");
            NativeRdp.SendScanCode(rdp, Up, 0x1D);
            Assert.True(SpinWait.SpinUntil(() => pasteboard.PasteboardItems.Any(i => i.Types.Contains("com.daldevel.rdp.cf-unicodetext")), 5000));
            Assert.Equal("yes", Encoding.UTF8.GetString(pasteboard.GetDataForType("public.utf8-plain-text").ToArray()));
        }

        [Fact]
        public void PasteboardClipboardOffersLocalUtf16Text()
        {
            var pasteboard = NSPasteboard.GeneralPasteboard;
            pasteboard.ClearContents();
            pasteboard.SetDataForType(NSData.FromArray(Encoding.Unicode.GetBytes("wide\ntext")), "public.utf16-plain-text");
            Assert.True(Connect("localhost", configure: r => NativeRdp.SetRedirectClipboard(r, true)));
            Assert.True(WaitForLog("clipboard from the client: \"wide\r\ntext\""));
        }

        [Fact]
        public void LogFileGetsTheMessagesOfItsLevel()
        {
            var folder = Path.Combine(Path.GetTempPath(), "rdplog" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                Assert.True(NativeRdp.ConfigureLogFile(NativeRdp.WLOG_WARN, folder, "engine.log"));
                NativeRdp.WLog_INFO("test", "not written");
                NativeRdp.WLog_WARN("test", "written");
                NativeRdp.ConfigureLogFile(NativeRdp.WLOG_OFF, folder, "engine.log");
                var text = File.ReadAllText(Path.Combine(folder, "engine.log"));
                Assert.Contains("[WARN][test] - written", text);
                Assert.DoesNotContain("not written", text);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void KeyMapsGoFromMacKeyCodesToScanCodes()
        {
            var vk = NativeRdp.GetVKFromKeyCode(0x00, NativeRdp.KEYCODE_TYPE_APPLE);
            Assert.Equal((uint)'A', vk);
            Assert.Equal(0x1Eu, NativeRdp.GetScanCodeFromVK(vk, (uint)NativeRdp.APPLE_KEYBOARD_TYPE_ANSI));
            Assert.Equal(0x1Eu, NativeRdp.GetScanCodeFromVK(NativeRdp.GetVKFromKeyCode(0x26, NativeRdp.KEYCODE_TYPE_EVDEV), 0));
        }

        [Theory]
        [InlineData(@"corp\alice", CredentialParsingBehaviour.Enable, "alice", "CORP")]
        [InlineData(@"AzureAD\alice@example.com", CredentialParsingBehaviour.Enable, "alice@example.com", "")]
        [InlineData("alice@example.com", CredentialParsingBehaviour.Enable, "alice@example.com", "")]
        [InlineData(@"corp\alice", CredentialParsingBehaviour.Disable, @"corp\alice", "")]
        public void CredentialsAreSplitByTheParsingBehaviour(string typed, CredentialParsingBehaviour behaviour, string user, string domain)
        {
            var credentials = Credentials.Parse(typed, "", behaviour);
            Assert.Equal(user, credentials.Username);
            Assert.Equal(domain, credentials.Domain);
        }

        [Fact]
        public void MainThreadCallsGiveTheirResults()
        {
            Assert.Equal(7, MainThread.InvokeOnMainThreadAsync(() => 7).Result);
        }
    }
}
