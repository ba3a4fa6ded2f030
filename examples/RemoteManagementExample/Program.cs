using System;
using System.IO;
using System.Linq;
using System.Threading;
using Daldevel.Ard;
using Daldevel.Ard.Native;

namespace RemoteManagementExample
{
    /// <summary>
    /// RemoteManagementExample.exe HOST USER PASSWORD: runs each job of 010 against the computer
    /// at HOST: sign-in, machine facts, chat, a message, screen lock, Unix commands with a directory
    /// listing, a file sent twice (the second time asking about the existing name) and received
    /// back, key mapping, and a restart that ends the session.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: RemoteManagementExample.exe HOST USER PASSWORD");
                return 2;
            }

            var user = args[1];
            var connected = new ManualResetEvent(false);
            var failed = new ManualResetEvent(false);
            var disconnected = new ManualResetEvent(false);
            var answered = new ManualResetEvent(false);
            using (var session = new Session(new TransportLayer(), args[0], 3283, user, args[2]))
            {
                session.OnSessionStateChanged += (s, state) =>
                {
                    Console.WriteLine("state: " + state);
                    if (state == Session.SessionStates.Connected) connected.Set();
                    if (state == Session.SessionStates.Disconnected) disconnected.Set();
                };
                session.OnConnectionFailed += (s, reason) => { Console.WriteLine("connection failed: " + reason + " (" + session.AuthState + ")"); failed.Set(); };
                session.OnUserMessage += (s, message) => { Console.WriteLine("user says: " + message); answered.Set(); };

                if (!session.Connect(TimeSpan.FromSeconds(10)) || WaitHandle.WaitAny(new WaitHandle[] { connected, failed }, 15000) != 0)
                {
                    return 1;
                }

                Thread.Sleep(500);
                var info = session.MachineInfo;
                Console.WriteLine("signed in as {0}; can chat {1}, send commands {2}, transfer files {3}", session.Username, session.CanChat, session.CanSendUnixCommand, session.CanTransferFiles);
                Console.WriteLine("machine: system {0} ({1}), protocol {2}, boot volume {3}, model {4} {5}, serial {6}, cpu {7} ({8} cores, {9} per package)",
                    info.MacOSVersion, info.MacOSBuild, info.ArdVersion, info.BootVolume, info.HardwareModel, info.HardwareIdentifier, info.SerialNumber, info.CpuName, info.CpuCoreCount, info.CpuCoresPerPackage);

                var chatted = new ManualResetEvent(false);
                session.OnUserMessageReceived += (s, e) => chatted.Set();
                session.StartChat();
                session.SendChatMessageUpdate("Hello, may I update your computer?");
                session.SendChatMessageEOL();
                chatted.WaitOne(5000);
                Console.WriteLine(session.TryGetChatMessage(out var line) ? "chat: " + line : "chat: no answer");
                session.StopChat();

                session.SendMessage("The update starts at noon");
                answered.WaitOne(5000);

                Console.WriteLine("lock: {0}, lock again: {1}, unlock: {2}", session.LockScreen("maintenance"), session.LockScreen("maintenance"), session.UnlockScreen());

                var done = new AutoResetEvent(false);
                session.OnTaskComplete += (s, id) => done.Set();
                using (var command = new UnixCommandTask("mkdir -p Desktop && echo ready > Desktop/status.txt && uname -s", user))
                {
                    session.EnqueueTask(command);
                    done.WaitOne(10000);
                    Console.WriteLine("command {0}: {1}", command.CurrentState, command.Result()?.Trim());
                }
                using (var ls = new LsCommandTask("Desktop", user))
                {
                    session.EnqueueTask(ls);
                    done.WaitOne(10000);
                    Console.WriteLine("ls Desktop: {0}", ls.TryRead(out var entries));
                    foreach (var entry in entries)
                    {
                        Console.WriteLine("  {0} {1,8} {2:u} {3}", entry.Mode, entry.Size, entry.Modified, entry.Name);
                    }
                }

                var local = Path.Combine(Path.GetTempPath(), "remote-example");
                Directory.CreateDirectory(local);
                var file = Path.Combine(local, "report.txt");
                File.WriteAllText(file, string.Join("\n", Enumerable.Repeat("quarterly figures", 5000)));
                for (int i = 0; i < 2; i++)
                {
                    Transfer(session, SessionFileTransfer.FileTransferType.Send, file, null);
                }
                var back = Path.Combine(local, "back");
                Directory.CreateDirectory(back);
                Transfer(session, SessionFileTransfer.FileTransferType.Receive, "Desktop/report.txt", back);
                Console.WriteLine("received {0} bytes", new FileInfo(Path.Combine(back, "report.txt")).Length);
                Directory.Delete(local, true);

                foreach (var keySym in new uint[] { 'a', 0x20AC, 0x0104, 0x1B })
                {
                    Console.WriteLine("key U+{0:X4}: {1}", keySym, Daldevel.Vnc.Keymap.TryMapKeySym(keySym, out var mapped) ? "0x" + mapped.ToString("X") : "no key");
                }

                Console.WriteLine("restart: {0}", session.SendPowerManagementCommand(Unattended.PowerManagement.Restart));
                disconnected.WaitOne(5000);
            }
            return 0;
        }

        static void Transfer(Session session, SessionFileTransfer.FileTransferType type, string path, string destination)
        {
            using (var transfer = new SessionFileTransfer(session, type))
            {
                var ended = new ManualResetEvent(false);
                transfer.OnStateChanged += (s, state) =>
                {
                    if (state == SessionFileTransfer.FileTransferState.Finished || state == SessionFileTransfer.FileTransferState.Error) ended.Set();
                };
                transfer.OnExisting += name =>
                {
                    Console.WriteLine("  {0} exists there: keeping both", name);
                    return SessionFileTransfer.ReplaceResult.RenameNew;
                };
                long last = -1;
                transfer.OnProgressChanged += (s, speed, id, bytes, total) =>
                {
                    if (bytes == total && (long)bytes != last)
                    {
                        last = (long)bytes;
                        Console.WriteLine("  {0} of {1} bytes", bytes, total);
                    }
                };
                if (destination != null)
                {
                    transfer.DestPathType = FileTransferConfig.DestinationPathType.Custom;
                    transfer.CustomDestPath = destination;
                }
                transfer.TryAddPath(path, out _);
                transfer.Begin();
                ended.WaitOne(10000);
                Console.WriteLine("{0} {1}: {2}", type, Path.GetFileName(path), transfer.State);
            }
        }
    }
}
