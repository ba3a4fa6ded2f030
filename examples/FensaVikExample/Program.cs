// Example caller of the in-guest agent interfaces (011; their caller, a backup job, is not in the code
// base): creates the agent stand-in of stubs/DorvaNixAgent on a demo guest folder (the first argument,
// /tmp/fensavik-demo when none is given) and calls each job through the interfaces.
namespace FensaVikExample
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using DorvaNixAgent;
    using FensaVik;

    public static class Program
    {
        public static int Main(string[] args)
        {
            var root = Path.GetFullPath(args.Length > 0 ? args[0] : "/tmp/fensavik-demo");
            if (Directory.Exists(root))
            {
                Directory.Delete(root, true);
            }

            var volume1 = Directory.CreateDirectory(Path.Combine(root, "vol1")).FullName;
            var volume2 = Directory.CreateDirectory(Path.Combine(root, "vol2")).FullName;
            File.WriteAllText(Path.Combine(volume1, "report.txt"), "first version");
            File.WriteAllText(Path.Combine(volume2, "data.bin"), "0123456789");
            var guestAgent = new GuestAgent(Path.Combine(root, "agent"), volume1, volume2) { DatabaseHost = "db01.example.lan", DatabaseName = "CENTRAL" };
            ICylenoVssGACtrl agent = guestAgent;

            // freeze and thaw
            var job = Guid.NewGuid();
            agent.ExcludeDbsFromFreeze(new[] { "tempdb" });
            agent.Freeze(job, "nightly");
            agent.IsSnapshotInProgress(out var running, out var runningName);
            Console.WriteLine("Freeze: " + agent.FreezeState + ", in progress " + runningName + " " + (running == job));
            try
            {
                agent.Freeze(Guid.NewGuid(), "second");
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                Console.WriteLine("Second freeze: 0x" + ex.ErrorCode.ToString("X8") + " " + ex.Message);
            }
            agent.Unfreeze(60);
            agent.KeepSnapshot(120);
            agent.KeepSnapshotEx(job, 120);
            Console.WriteLine("Unfreeze: " + agent.FreezeState);
            agent.FinishSnapshotEx(job, true);
            Console.WriteLine("Finish: in progress " + agent.IsSnapshotInProgress(out _, out _) + ", " + agent.FreezeState);
            agent.Freeze(Guid.NewGuid(), "short");
            agent.Unfreeze(1);
            Thread.Sleep(1500);
            Console.WriteLine("After the time to live: in progress " + agent.IsSnapshotInProgress(out _, out _));
            Directory.Move(volume2, volume2 + ".away");
            agent.Freeze(Guid.NewGuid(), "volume missing");
            agent.GetFreezeError(out var error, out var description);
            Console.WriteLine("Freeze without vol2: " + agent.FreezeState + " 0x" + error.ToString("X8") + " " + description);
            Directory.Move(volume2 + ".away", volume2);

            // the Hv group
            agent.HvPrepareSnapshot(job, "host-level", 60);
            agent.HvIsSnapshotInProgress(out _, out var hvName);
            agent.HvKeepSnapshot(60);
            agent.HvFinishSnapshot(true);
            Console.WriteLine("Hv snapshot " + hvName + ", after finish in progress " + agent.HvIsSnapshotInProgress(out _, out _));

            // persistent snapshots and revert
            agent.StartPersistentVssSnapshot(job, "persistent", "before-update", true);
            Console.WriteLine("Persistent snapshot: " + agent.GetPersistentVssSnapshotState(job));
            agent.ContinuePersistentVssSnapshot(job, true, 60);
            Console.WriteLine("Persistent snapshot: " + agent.GetPersistentVssSnapshotState(job));
            File.WriteAllText(Path.Combine(volume1, "report.txt"), "second version");
            File.Delete(Path.Combine(volume2, "data.bin"));
            agent.StartVolumeRevertToLatestSnapshot(volume1);
            Console.WriteLine("Revert vol1 done " + agent.GetVolumeRevertStatus(volume1) + ": " + File.ReadAllText(Path.Combine(volume1, "report.txt")));
            agent.RevertToLatestSnapshotSet();
            Console.WriteLine("Revert set: data.bin back " + File.Exists(Path.Combine(volume2, "data.bin")));
            agent.DeleteAllPersistentSnapshots();
            Console.WriteLine("After delete: " + agent.GetPersistentVssSnapshotState(job));

            // guest files
            var source = Path.Combine(root, "host-file.txt");
            File.WriteAllText(source, "abcdefghijklmnopqrstuvwxyz");
            File.SetLastWriteTimeUtc(source, new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc));
            var target = Path.Combine(volume1, "in", "deep", "copy.txt");
            agent.CreateDir(Path.GetDirectoryName(target), true);
            agent.PutFile(source, target);
            var partial = Path.Combine(volume1, "in", "partial.txt");
            agent.PutPartial(source, partial, 26, 13, 13);
            agent.PutPartial(source, partial, 26, 0, 13);
            agent.Rename(partial, Path.Combine(volume1, "in", "joined.txt"));
            Console.WriteLine("Dirs of in: " + string.Join(",", agent.GetDirs(Path.Combine(volume1, "in"))) + ", files: " + string.Join(",", agent.GetFiles(Path.Combine(volume1, "in"))));
            Console.WriteLine("Joined slices: " + File.ReadAllText(Path.Combine(volume1, "in", "joined.txt")));
            agent.SetFileSDInfo(source, target);
            agent.SetFileAttributes(source, target);
            agent.SetFileTime(source, target);
            agent.ImportFileAttributesSDTime(source, Path.Combine(volume1, "in", "joined.txt"));
            Console.WriteLine("Copied time: " + File.GetLastWriteTimeUtc(target).ToString("u"));
            Task.Delay(300).ContinueWith(_ => File.WriteAllText(Path.Combine(root, "agent", "result.xml"), "<result ok='1'/>"));
            agent.WaitForFileCreationAtGADir("result.xml", 5000);
            agent.GetFileFromGADir("result.xml", Path.Combine(root, "result.xml"));
            Console.WriteLine("From the agent folder: " + File.ReadAllText(Path.Combine(root, "result.xml")));
            agent.DelFile(Path.Combine(volume1, "in", "joined.txt"));
            agent.DelFolder(Path.Combine(volume1, "in", "deep"));
            Console.WriteLine("After deleting: " + string.Join(",", agent.GetDirs(Path.Combine(volume1, "in"))) + "|" + string.Join(",", agent.GetFiles(Path.Combine(volume1, "in"))));

            // indexing
            Console.WriteLine("Index volumes: " + string.Join(", ", agent.GetAvailableIndexVolumes()));
            agent.Index(new[] { volume1, volume2 }, new[] { Path.Combine(volume1, "in") }, Path.Combine(root, "index"));
            Console.Write("Index:\n" + File.ReadAllText(Path.Combine(root, "index", "index.txt")));

            // host facts
            var information = agent.GetHostInformation("<objects><os/><disks/><volumes/></objects>");
            Console.WriteLine("Host " + agent.GetHostName() + ": " + information);
            agent.GetVcDatabaseInfo(out var databaseHost, out var databaseName);
            Console.WriteLine("Database: " + databaseHost + " " + databaseName);
            foreach (var disk in System.Xml.Linq.XElement.Parse(information).Element("disks").Elements())
            {
                var mountPoints = agent.GetMountPoints(new SCylenoDiskID { Guid = Guid.Parse((string)disk.Attribute("guid")) });
                if (mountPoints.Length > 0)
                {
                    Console.WriteLine("Mount points of " + (string)disk.Attribute("name") + ": " + string.Join(", ", mountPoints));
                }
            }

            // secured strings
            agent.InitSecuredStrings();
            Console.WriteLine("Public key: " + agent.RequestPublicKey().Substring(0, 40) + "..., blob creator " + agent.GetBlobCreator().GetType().Name);
            agent.DropSecuredStrings();

            // remote console
            var package = Path.Combine(root, "package");
            Directory.CreateDirectory(package);
            File.WriteAllText(Path.Combine(package, "console.sh"), "#!/bin/sh\necho \"console on port $AGENT_RPC_PORT\"\nwhile read line; do\n  [ \"$line\" = exit ] && exit 0\n  echo \"you said: $line\"\n  echo \"stderr: $line\" >&2\ndone\n");
            File.SetAttributes(Path.Combine(package, "console.sh"), FileAttributes.Normal);
            using (var chmod = System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(package, "console.sh")))
            {
                chmod.WaitForExit();
            }

            ICylenoRemoteConsoleInstallInfo install = guestAgent;
            install.AddAgentPckgFile(Path.Combine(package, "console.sh"), "bin/console.sh");
            install.AgentExecPath = "bin/console.sh";
            install.AgentVersion = new SCylenoAgentVersion { Major = 2, Minor = 1 };
            var older = new SCylenoAgentVersion { Major = 2, Minor = 0 };
            install.AddAgentCompatibility(ref older);
            install.AgentAutoUninstall = true;
            install.AgentSvcName = "RemoteConsoleAgent";
            install.AgentRpcPort = 6170;
            install.AgentWorkingDir = Path.Combine(root, "console");

            var events = new RemoteConsoleEvents();
            var closed = new ManualResetEvent(false);
            events.OnStdOutputEvt += data => Console.Write("  out: " + data);
            events.OnStdErrorEvt += data => Console.Write("  err: " + data);
            events.OnChannelStateChangedEvt += (state, data) =>
            {
                Console.WriteLine("  channel: " + state + " (" + data + ")");
                if (state == ECylenoRemoteConsoleChannelState.Disconnected)
                {
                    closed.Set();
                }
            };

            ICylenoRemoteConsoleCtrl console = guestAgent;
            console.EvtSubscription = events;
            Console.WriteLine("Console start: " + console.Start(null));
            console.Send("hello");
            Thread.Sleep(300);
            console.Send("exit");
            closed.WaitOne(5000);
            Console.WriteLine("Auto-uninstalled: " + !File.Exists(Path.Combine(root, "console", "bin", "console.sh")));

            return 0;
        }
    }
}
