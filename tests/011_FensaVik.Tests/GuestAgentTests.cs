using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;
using DorvaNixAgent;
using Xunit;

namespace FensaVik.Tests
{
    public class GuestAgentTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "fensavik-" + Guid.NewGuid().ToString("N"));
        private readonly string volume1;
        private readonly string volume2;
        private readonly GuestAgent guestAgent;
        private readonly ICylenoVssGACtrl agent;

        public GuestAgentTests()
        {
            volume1 = Directory.CreateDirectory(Path.Combine(root, "vol1")).FullName;
            volume2 = Directory.CreateDirectory(Path.Combine(root, "vol2")).FullName;
            File.WriteAllText(Path.Combine(volume1, "a.txt"), "one");
            guestAgent = new GuestAgent(Path.Combine(root, "agent"), volume1, volume2);
            agent = guestAgent;
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        [Fact]
        public void FreezeThaw_HoldsOneJobUntilFinishedOrExpired()
        {
            var job = Guid.NewGuid();
            agent.Freeze(job, "nightly");
            Assert.Equal(ECylenoVssFreezeState.Frozen, agent.FreezeState);
            Assert.True(agent.IsSnapshotInProgress(out var running, out var name));
            Assert.Equal(job, running);
            Assert.Equal(unchecked((int)0x80042316), Assert.Throws<COMException>(() => agent.Freeze(Guid.NewGuid(), "other")).ErrorCode);

            agent.Unfreeze(1);
            Assert.Equal(ECylenoVssFreezeState.Thawed, agent.FreezeState);
            Assert.Throws<COMException>(() => agent.FinishSnapshotEx(Guid.NewGuid(), true));
            Thread.Sleep(1200);
            Assert.False(agent.IsSnapshotInProgress(out _, out _));
            Assert.Equal(ECylenoVssFreezeState.NotFrozen, agent.FreezeState);

            Directory.Delete(volume2);
            agent.Freeze(job, "again");
            agent.GetFreezeError(out var error, out var description);
            Assert.Equal(ECylenoVssFreezeState.Failed, agent.FreezeState);
            Assert.Equal(unchecked((int)0x80042308), error);
            Assert.Contains("vol2", description);
        }

        [Fact]
        public void HvSnapshot_IsItsOwnGroup_AndRefusedWhileAFreezeRuns()
        {
            var job = Guid.NewGuid();
            agent.HvPrepareSnapshot(job, "host", 60);
            Assert.True(agent.HvIsSnapshotInProgress(out var running, out _));
            Assert.Equal(job, running);
            Assert.False(agent.IsSnapshotInProgress(out _, out _));
            agent.HvFinishSnapshot(true);
            Assert.False(agent.HvIsSnapshotInProgress(out _, out _));

            agent.Freeze(job, "guest");
            Assert.Throws<COMException>(() => agent.HvPrepareSnapshot(Guid.NewGuid(), "host", 60));
        }

        [Fact]
        public void PersistentSnapshot_RevertsVolumesToTheLatestCreatedSet()
        {
            var job = Guid.NewGuid();
            agent.StartPersistentVssSnapshot(job, "persistent", "before", true);
            Assert.Equal(ECylenoVssSnapState.Prepared, agent.GetPersistentVssSnapshotState(job));
            agent.ContinuePersistentVssSnapshot(job, true, 60);
            Assert.Equal(ECylenoVssSnapState.Created, agent.GetPersistentVssSnapshotState(job));

            var failed = Guid.NewGuid();
            File.WriteAllText(Path.Combine(volume1, "a.txt"), "two");
            agent.StartPersistentVssSnapshot(failed, "persistent", "broken", true);
            agent.ContinuePersistentVssSnapshot(failed, false, 60);
            Assert.Equal(ECylenoVssSnapState.Failed, agent.GetPersistentVssSnapshotState(failed));

            File.WriteAllText(Path.Combine(volume2, "new.txt"), "x");
            agent.StartVolumeRevertToLatestSnapshot(volume1);
            Assert.True(agent.GetVolumeRevertStatus(volume1));
            Assert.Equal("one", File.ReadAllText(Path.Combine(volume1, "a.txt")));
            Assert.True(File.Exists(Path.Combine(volume2, "new.txt")));
            agent.RevertToLatestSnapshotSet();
            Assert.False(File.Exists(Path.Combine(volume2, "new.txt")));

            agent.DeleteAllPersistentSnapshots();
            Assert.Throws<COMException>(() => agent.RevertToLatestSnapshotSet());
        }

        [Fact]
        public void GuestFiles_AreCopiedInSlicesRenamedAndDeleted()
        {
            var source = Path.Combine(root, "source.txt");
            File.WriteAllText(source, "abcdefghij");
            File.SetLastWriteTimeUtc(source, new DateTime(2021, 5, 6, 7, 8, 9, DateTimeKind.Utc));
            var folder = Path.Combine(volume1, "x", "y");
            Assert.Throws<DirectoryNotFoundException>(() => agent.CreateDir(folder, false));
            agent.CreateDir(folder, true);

            var target = Path.Combine(folder, "t.txt");
            agent.PutPartial(source, target, 10, 6, 4);
            agent.PutPartial(source, target, 10, 0, 6);
            Assert.Equal("abcdefghij", File.ReadAllText(target));
            Assert.Throws<COMException>(() => agent.PutPartial(source, target, 10, 8, 4));

            agent.ImportFileAttributesSDTime(source, target);
            Assert.Equal(File.GetLastWriteTimeUtc(source), File.GetLastWriteTimeUtc(target));
            agent.Rename(Path.Combine(volume1, "x"), Path.Combine(volume1, "z"));
            Assert.Equal(new[] { "y" }, agent.GetDirs(Path.Combine(volume1, "z")));
            Assert.Equal(new[] { "t.txt" }, agent.GetFiles(Path.Combine(volume1, "z", "y")));

            File.WriteAllText(Path.Combine(root, "agent", "out.txt"), "from agent");
            agent.WaitForFileCreationAtGADir("out.txt", 100);
            agent.GetFileFromGADir("out.txt", Path.Combine(volume1, "copy.txt"));
            Assert.Equal("from agent", File.ReadAllText(Path.Combine(volume1, "copy.txt")));
            Assert.Throws<TimeoutException>(() => agent.WaitForFileCreationAtGADir("never.txt", 100));

            agent.DelFile(Path.Combine(volume1, "copy.txt"));
            agent.DelFolder(Path.Combine(volume1, "z"));
            Assert.Equal(new[] { "a.txt" }, agent.GetFiles(volume1));
            Assert.Empty(agent.GetDirs(volume1));
        }

        [Fact]
        public void Index_ListsIncludedFilesButNotExcludedFolders()
        {
            Directory.CreateDirectory(Path.Combine(volume1, "skip"));
            File.WriteAllText(Path.Combine(volume1, "skip", "b.txt"), "b");
            File.WriteAllText(Path.Combine(volume2, "c.txt"), "cc");

            agent.Index(agent.GetAvailableIndexVolumes(), new[] { Path.Combine(volume1, "skip") }, Path.Combine(root, "index"));

            var lines = File.ReadAllLines(Path.Combine(root, "index", "index.txt")).Select(l => l.Split('\t')).ToArray();
            Assert.Equal(new[] { Path.Combine(volume1, "a.txt"), Path.Combine(volume2, "c.txt") }, lines.Select(l => l[0]));
            Assert.Equal("2", lines[1][1]);
        }

        [Fact]
        public void HostFacts_DescribeTheRequestedObjects()
        {
            guestAgent.DatabaseHost = "db01";
            var host = XElement.Parse(agent.GetHostInformation("<objects><volumes/></objects>"));

            Assert.Equal(agent.GetHostName(), (string)host.Attribute("name"));
            Assert.Equal(new[] { volume1, volume2 }, host.Element("volumes").Elements().Select(v => (string)v.Attribute("path")));
            Assert.Null(host.Element("disks"));
            Assert.Throws<COMException>(() => agent.GetHostInformation("<objects><printers/></objects>"));
            agent.GetVcDatabaseInfo(out var databaseHost, out _);
            Assert.Equal("db01", databaseHost);

            var root = File.ReadAllLines("/proc/mounts").Select(l => l.Split(' ')).FirstOrDefault(f => f[1] == "/" && f[0].StartsWith("/dev/"));
            if (root != null)
            {
                var disks = XElement.Parse(agent.GetHostInformation("<objects><disks/></objects>")).Element("disks").Elements();
                Assert.Contains(disks, d => agent.GetMountPoints(new SCylenoDiskID { Guid = Guid.Parse((string)d.Attribute("guid")) }).Contains("/"));
            }
        }

        [Fact]
        public void SecuredStrings_HandOutAKeyOnlyBetweenInitAndDrop()
        {
            Assert.Throws<COMException>(() => agent.RequestPublicKey());
            agent.InitSecuredStrings();
            Assert.Contains("<Modulus>", agent.RequestPublicKey());
            Assert.NotNull(agent.GetBlobCreator());
            agent.DropSecuredStrings();
            Assert.Throws<COMException>(() => agent.GetBlobCreator());
        }

        [Fact]
        public void RemoteConsole_InstallsThePackageRunsItAndCarriesInputAndOutput()
        {
            var script = Path.Combine(root, "echo.sh");
            File.WriteAllText(script, "#!/bin/sh\nread line\necho \"got $line\"\n");
            Process.Start("chmod", "+x " + script).WaitForExit();

            ICylenoRemoteConsoleInstallInfo install = guestAgent;
            install.AddAgentPckgFile(script, "bin/echo.sh");
            install.AgentExecPath = "bin/missing.sh";
            install.AgentVersion = new SCylenoAgentVersion { Major = 1 };
            install.AgentAutoUninstall = true;
            install.AgentWorkingDir = Path.Combine(root, "console");

            var events = new RemoteConsoleEvents();
            var output = "";
            var closed = new ManualResetEvent(false);
            events.OnStdOutputEvt += data => output += data;
            events.OnChannelStateChangedEvt += (state, data) => { if (state == ECylenoRemoteConsoleChannelState.Disconnected) { closed.Set(); } };
            ICylenoRemoteConsoleCtrl console = guestAgent;
            console.EvtSubscription = events;

            Assert.Equal(2, console.Start(null));
            install.AgentExecPath = "bin/echo.sh";
            Assert.Equal(0, console.Start(null));
            console.Send("ping");
            Assert.True(closed.WaitOne(5000));
            Thread.Sleep(100);
            Assert.Equal("got ping\n", output);
        }
    }
}
