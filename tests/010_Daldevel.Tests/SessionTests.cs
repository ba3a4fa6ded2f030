using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Daldevel.Ard;
using Daldevel.Ard.Native;
using Daldevel.Vnc;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Daldevel.Ard.Tests
{
    /// <summary>
    /// 010's session on the stand-in computer of stubs/DaldevelVnc, whose folder is a scratch
    /// folder of each test and whose account is admin:secret.
    /// </summary>
    public class SessionTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "ardtest" + Guid.NewGuid().ToString("N"));
        readonly ManualResetEvent connected = new ManualResetEvent(false);
        readonly ManualResetEvent disconnected = new ManualResetEvent(false);
        readonly ManualResetEvent failed = new ManualResetEvent(false);
        Session.ConnectionFailureReason? failure;
        Session session;

        public SessionTests()
        {
            Directory.CreateDirectory(root);
            Environment.SetEnvironmentVariable("DALDEVELVNC_ROOT", root);
            Environment.SetEnvironmentVariable("DALDEVELVNC_ACCOUNT", "admin:secret");
        }

        public void Dispose()
        {
            session?.Dispose();
            Environment.SetEnvironmentVariable("DALDEVELVNC_ROOT", null);
            Environment.SetEnvironmentVariable("DALDEVELVNC_ACCOUNT", null);
            Directory.Delete(root, true);
        }

        Session Connect(string password = "secret", Session.OnNotificationEventHandler notified = null)
        {
            session = new Session(new TransportLayer(), "localhost", 3283, "admin", password);
            session.OnNotification += notified;
            session.OnSessionStateChanged += (s, state) =>
            {
                if (state == Session.SessionStates.Connected) connected.Set();
                if (state == Session.SessionStates.Disconnected) disconnected.Set();
            };
            session.OnConnectionFailed += (s, reason) => { failure = reason; failed.Set(); };
            Assert.True(session.Connect(TimeSpan.FromSeconds(10)));
            return session;
        }

        [Fact]
        public void SignsInAndReadsTheMachineFacts()
        {
            var notified = 0;
            Connect(notified: (s, e) => Interlocked.Increment(ref notified));
            Assert.True(connected.WaitOne(10000));
            Assert.True(SpinWait.SpinUntil(() => notified == 8, 5000));
            Assert.Equal("admin", session.Username);
            Assert.True(session.CanChat && session.CanTransferFiles && session.CanSendUnixCommand);
            Assert.Equal(new Version(3, 9, 8), session.MachineInfo.ArdVersion);
            Assert.Equal(File.ReadLines("/proc/cpuinfo").Count(l => l.StartsWith("processor")), session.MachineInfo.CpuCoreCount);
            Assert.False(string.IsNullOrEmpty(session.MachineInfo.BootVolume));
        }

        [Fact]
        public void WrongPasswordFailsTheSignIn()
        {
            Connect("wrong");
            Assert.True(failed.WaitOne(10000));
            Assert.Equal(Session.ConnectionFailureReason.Auth, failure);
            Assert.Equal(Unattended.AuthState.Step2Failed, session.AuthState);
            Assert.Equal(Session.SessionStates.Disconnected, session.State);
        }

        [Fact]
        public void ChatLinesAndMessagesAreAnswered()
        {
            Connect();
            Assert.True(connected.WaitOne(10000));
            string said = null;
            var received = new ManualResetEvent(false);
            session.OnUserMessage += (s, message) => said = message;
            session.OnUserMessageReceived += (s, e) => received.Set();
            Assert.False(session.SendChatMessageEOL());
            Assert.True(session.StartChat());
            Assert.True(session.SendChatMessageUpdate("hi there"));
            Assert.True(session.SendChatMessageEOL());
            Assert.True(received.WaitOne(5000));
            Assert.True(session.TryGetChatMessage(out var line));
            Assert.Equal("hi there", line);
            Assert.True(session.SendMessage("noon"));
            Assert.True(SpinWait.SpinUntil(() => said != null, 5000));
            Assert.Equal("Message received: noon", said);
        }

        [Fact]
        public void ScreenLocksOnceAndUnlocksOnce()
        {
            Connect();
            Assert.True(connected.WaitOne(10000));
            Assert.True(session.LockScreen("maintenance"));
            Assert.False(session.LockScreen("again"));
            Assert.True(session.UnlockScreen());
            Assert.False(session.UnlockScreen());
        }

        [Fact]
        public void CommandsRunAndTheListingIsParsed()
        {
            Connect();
            Assert.True(connected.WaitOne(10000));
            var done = new AutoResetEvent(false);
            session.OnTaskComplete += (s, id) => done.Set();
            using (var command = new UnixCommandTask("mkdir 'a b' && printf 12345 > 'a b/f.txt' && ln -s f.txt 'a b/l' && echo made", "admin"))
            using (var ls = new LsCommandTask("a b", "admin"))
            {
                session.EnqueueTask(command);
                Assert.True(done.WaitOne(10000));
                Assert.Equal("made", command.Result().Trim());
                Assert.Equal(LsCommandTask.Status.InvalidState, ls.TryRead(out _));
                session.EnqueueTask(ls);
                Assert.True(done.WaitOne(10000));
                Assert.Equal(LsCommandTask.Status.Ok, ls.TryRead(out var entries));
                var file = entries.Single(e => e.Name == "f.txt");
                Assert.Equal(5UL, file.Size);
                Assert.False(file.IsDirectory);
                Assert.Equal("f.txt", entries.Single(e => e.IsLink).LinkTarget);
            }
        }

        SessionFileTransfer.FileTransferState Transfer(SessionFileTransfer.FileTransferType type, string path, string destination, SessionFileTransfer.ReplaceResult answer)
        {
            using (var transfer = new SessionFileTransfer(session, type))
            {
                var ended = new ManualResetEvent(false);
                transfer.OnStateChanged += (s, state) => { if (state >= SessionFileTransfer.FileTransferState.Finished) ended.Set(); };
                transfer.OnExisting += name => answer;
                if (destination != null)
                {
                    transfer.DestPathType = FileTransferConfig.DestinationPathType.Custom;
                    transfer.CustomDestPath = destination;
                }
                transfer.TryAddPath(path, out _);
                Assert.True(transfer.Begin());
                Assert.True(ended.WaitOne(10000));
                return transfer.State;
            }
        }

        [Fact]
        public void FilesAreSentAskingAboutExistingNamesAndReceivedBack()
        {
            Connect();
            Assert.True(connected.WaitOne(10000));
            var local = Path.Combine(root, "local.txt");
            File.WriteAllText(local, new string('x', 100000));
            Assert.Equal(SessionFileTransfer.FileTransferState.Finished, Transfer(SessionFileTransfer.FileTransferType.Send, local, "in", 0));
            Assert.Equal(SessionFileTransfer.FileTransferState.Finished, Transfer(SessionFileTransfer.FileTransferType.Send, local, "in", SessionFileTransfer.ReplaceResult.RenameNew));
            Assert.True(File.Exists(Path.Combine(root, "in", "local 2.txt")));
            var back = Path.Combine(root, "back");
            Directory.CreateDirectory(back);
            Assert.Equal(SessionFileTransfer.FileTransferState.Finished, Transfer(SessionFileTransfer.FileTransferType.Receive, "in/local.txt", back, 0));
            Assert.Equal(100000, new FileInfo(Path.Combine(back, "local.txt")).Length);
            Assert.Equal(SessionFileTransfer.FileTransferState.Error, Transfer(SessionFileTransfer.FileTransferType.Receive, "in/none.txt", back, 0));
        }

        [Fact]
        public void RestartEndsTheSession()
        {
            Connect();
            Assert.True(connected.WaitOne(10000));
            Assert.True(session.SendPowerManagementCommand(Unattended.PowerManagement.Restart));
            Assert.True(disconnected.WaitOne(5000));
        }

        [Fact]
        public void RightsAboveTheLowByteAreRead()
        {
            IntPtr native = Marshal.AllocHGlobal(4);
            try
            {
                Marshal.WriteInt32(native, unchecked((int)0x80000101));
                Assert.Equal(AccessRights.AccessRightsFlags.Chat | AccessRights.AccessRightsFlags.ObserverAndControlInverted | AccessRights.AccessRightsFlags.Encrypted,
                    new AccessRights(native).Flags);
            }
            finally
            {
                Marshal.FreeHGlobal(native);
            }
        }

        [Theory]
        [InlineData(0x41u, true, 0x41u)]
        [InlineData(0x010020ACu, true, 0x20ACu)]
        [InlineData(0x0104u, true, 0x01A1u)]
        [InlineData(0x7Fu, false, 0u)]
        public void KeySymsMapByRangePrefixAndTable(uint keySym, bool mapped, uint expected)
        {
            Assert.Equal(mapped, Keymap.TryMapKeySym(keySym, out var result));
            Assert.Equal(expected, result);
        }

        [Fact]
        public void ListingLinesThatAreNoEntriesAreSkipped()
        {
            Assert.Null(LsCommandTaskResult.Parse("total 8"));
            var entry = LsCommandTaskResult.Parse("drwxr-xr-x  3 501  20  96 2024-03-01T10:20:30+0100 My Folder");
            Assert.True(entry.IsDirectory);
            Assert.Equal("My Folder", entry.Name);
            Assert.Equal(new DateTimeOffset(2024, 3, 1, 10, 20, 30, TimeSpan.FromHours(1)), entry.Modified);
        }
    }
}
