// Stand-in for the in-guest agent (the DorvaNix COM server) that 011's interfaces describe: there is
// no COM here, so the caller creates this class and calls it through ICylenoVssGACtrl,
// ICylenoRemoteConsoleInstallInfo and ICylenoRemoteConsoleCtrl. The guest is this machine: file
// operations, indexing and mount points work on its file system; freeze/thaw and the Hv group are
// state machines with their time-to-live; persistent snapshots copy the agent's volumes (folders
// named when it is created) into <agent folder>/snapshots and revert copies them back; the remote
// console installs its package into the working folder, starts the agent program there and joins
// its standard input and output to Send and to the subscribed sink.
namespace DorvaNixAgent
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;
    using FensaVik;

    public class GuestAgent : ICylenoVssGACtrl, ICylenoRemoteConsoleInstallInfo, ICylenoRemoteConsoleCtrl
    {
        public const int E_INVALIDARG = unchecked((int)0x80070057);
        public const int E_UNEXPECTED = unchecked((int)0x8000FFFF);
        public const int VSS_E_OBJECT_NOT_FOUND = unchecked((int)0x80042308);
        public const int VSS_E_SNAPSHOT_SET_IN_PROGRESS = unchecked((int)0x80042316);

        private readonly string agentFolder;
        private readonly string[] volumes;
        private readonly SnapshotJob job = new SnapshotJob();
        private readonly SnapshotJob hvJob = new SnapshotJob();
        private readonly Dictionary<Guid, ECylenoVssSnapState> persistent = new Dictionary<Guid, ECylenoVssSnapState>();
        private readonly Dictionary<string, bool> reverts = new Dictionary<string, bool>();
        private readonly List<KeyValuePair<string, string>> packageFiles = new List<KeyValuePair<string, string>>();
        private readonly List<SCylenoAgentVersion> compatible = new List<SCylenoAgentVersion>();
        private string[] excludedDatabases = new string[0];
        private ECylenoVssFreezeState freezeState;
        private int freezeError;
        private string freezeDescription = string.Empty;
        private RSACryptoServiceProvider securedStrings;
        private string execPath;
        private SCylenoAgentVersion version;
        private bool autoUninstall;
        private string serviceName;
        private int rpcPort;
        private string workingDir;
        private CylenoRemoteConsoleEvt sink;
        private Process console;

        /// <param name="agentFolder">the agent's own folder (GA dir); persistent snapshots are kept below it</param>
        /// <param name="volumes">folders that stand for the guest's volumes</param>
        public GuestAgent(string agentFolder, params string[] volumes)
        {
            this.agentFolder = Path.GetFullPath(agentFolder);
            this.volumes = volumes.Select(Path.GetFullPath).ToArray();
            Directory.CreateDirectory(this.agentFolder);
        }

        public string DatabaseHost { get; set; } = string.Empty;

        public string DatabaseName { get; set; } = string.Empty;

        public string[] ExcludedDatabases => this.excludedDatabases;

        public bool LogsTruncated { get; private set; }

        #region freeze and thaw

        public bool IsSnapshotInProgress(out Guid pJobUID, out string pJobName)
        {
            return this.job.InProgress(out pJobUID, out pJobName);
        }

        public void Freeze(Guid pJobUID, string pJobName)
        {
            if (this.job.InProgress(out _, out var runningName) || this.hvJob.InProgress(out _, out runningName))
            {
                throw new COMException("Another snapshot is in progress: " + runningName, VSS_E_SNAPSHOT_SET_IN_PROGRESS);
            }

            var missing = this.volumes.FirstOrDefault(v => !Directory.Exists(v));
            if (missing != null)
            {
                this.freezeState = ECylenoVssFreezeState.Failed;
                this.freezeError = VSS_E_OBJECT_NOT_FOUND;
                this.freezeDescription = "The volume " + missing + " was not found.";
                return;
            }

            this.job.Begin(pJobUID, pJobName, 0);
            this.freezeState = ECylenoVssFreezeState.Frozen;
            this.freezeError = 0;
            this.freezeDescription = string.Empty;
        }

        public ECylenoVssFreezeState FreezeState
        {
            get
            {
                if (!this.job.InProgress(out _, out _) && this.freezeState != ECylenoVssFreezeState.Failed)
                {
                    this.freezeState = ECylenoVssFreezeState.NotFrozen;
                }

                return this.freezeState;
            }
        }

        public void GetFreezeError(out int pErrCode, out string pDescr)
        {
            pErrCode = this.freezeError;
            pDescr = this.freezeDescription;
        }

        public void Unfreeze(uint ttl)
        {
            if (this.FreezeState != ECylenoVssFreezeState.Frozen)
            {
                throw new COMException("Nothing is frozen.", E_UNEXPECTED);
            }

            this.job.Keep(ttl);
            this.freezeState = ECylenoVssFreezeState.Thawed;
        }

        public void KeepSnapshot(uint ttl)
        {
            this.job.Keep(ttl);
        }

        public void FinishSnapshot(bool bTruncate)
        {
            this.job.Finish();
            this.LogsTruncated = bTruncate;
            this.freezeState = ECylenoVssFreezeState.NotFrozen;
        }

        public void KeepSnapshotEx(Guid jobUid, uint ttl)
        {
            this.job.Check(jobUid);
            this.KeepSnapshot(ttl);
        }

        public void FinishSnapshotEx(Guid jobUid, bool bTruncate)
        {
            this.job.Check(jobUid);
            this.FinishSnapshot(bTruncate);
        }

        public void ExcludeDbsFromFreeze(string[] databases)
        {
            this.excludedDatabases = databases ?? new string[0];
        }

        public bool HvIsSnapshotInProgress(out Guid pJobUID, out string pJobName)
        {
            return this.hvJob.InProgress(out pJobUID, out pJobName);
        }

        public void HvPrepareSnapshot(Guid pJobUID, string pJobName, uint ttl)
        {
            if (this.hvJob.InProgress(out _, out _) || this.job.InProgress(out _, out _))
            {
                throw new COMException("Another snapshot is in progress.", VSS_E_SNAPSHOT_SET_IN_PROGRESS);
            }

            this.hvJob.Begin(pJobUID, pJobName, ttl);
        }

        public void HvKeepSnapshot(uint ttl)
        {
            this.hvJob.Keep(ttl);
        }

        public void HvFinishSnapshot(bool bTruncate)
        {
            this.hvJob.Finish();
            this.LogsTruncated = bTruncate;
        }

        #endregion

        #region persistent snapshots

        public void StartPersistentVssSnapshot(Guid pJobUID, string pJobName, string snapshotAlias, bool bKeepInGuestAfterSnapFinish)
        {
            this.Freeze(pJobUID, pJobName);
            if (this.freezeState == ECylenoVssFreezeState.Failed)
            {
                throw new COMException(this.freezeDescription, this.freezeError);
            }

            var folder = this.SnapshotFolder(pJobUID);
            for (var i = 0; i < this.volumes.Length; i++)
            {
                CopyTree(this.volumes[i], Path.Combine(folder, i.ToString()));
            }

            File.WriteAllLines(Path.Combine(folder, "snapshot.txt"), new[] { snapshotAlias, bKeepInGuestAfterSnapFinish.ToString(), DateTime.UtcNow.ToString("o") });
            this.persistent[pJobUID] = ECylenoVssSnapState.Prepared;
        }

        public void ContinuePersistentVssSnapshot(Guid jobUid, bool bSnapshotSucceeded, uint ttl)
        {
            if (this.GetPersistentVssSnapshotState(jobUid) != ECylenoVssSnapState.Prepared)
            {
                throw new COMException("The snapshot " + jobUid + " is not prepared.", E_UNEXPECTED);
            }

            var folder = this.SnapshotFolder(jobUid);
            var keep = bool.Parse(File.ReadAllLines(Path.Combine(folder, "snapshot.txt"))[1]);
            this.Unfreeze(ttl);
            this.FinishSnapshot(false);

            this.persistent[jobUid] = bSnapshotSucceeded ? ECylenoVssSnapState.Created : ECylenoVssSnapState.Failed;
            if (!bSnapshotSucceeded || !keep)
            {
                Directory.Delete(folder, true);
            }
        }

        public ECylenoVssSnapState GetPersistentVssSnapshotState(Guid jobUid)
        {
            return this.persistent.TryGetValue(jobUid, out var state) ? state : ECylenoVssSnapState.None;
        }

        public void DeleteAllPersistentSnapshots()
        {
            var store = Path.Combine(this.agentFolder, "snapshots");
            if (Directory.Exists(store))
            {
                Directory.Delete(store, true);
            }

            this.persistent.Clear();
        }

        public void RevertToLatestSnapshotSet()
        {
            foreach (var volume in this.volumes)
            {
                this.StartVolumeRevertToLatestSnapshot(volume);
            }
        }

        public void StartVolumeRevertToLatestSnapshot(string volume)
        {
            var index = Array.IndexOf(this.volumes, Path.GetFullPath(volume));
            var latest = this.LatestSnapshot();
            if (index < 0 || latest == null)
            {
                throw new COMException("No snapshot of the volume " + volume + ".", E_INVALIDARG);
            }

            this.reverts[this.volumes[index]] = false;
            Directory.Delete(this.volumes[index], true);
            CopyTree(Path.Combine(latest, index.ToString()), this.volumes[index]);
            this.reverts[this.volumes[index]] = true;
        }

        public bool GetVolumeRevertStatus(string volume)
        {
            return this.reverts.TryGetValue(Path.GetFullPath(volume), out var done) && done;
        }

        private string SnapshotFolder(Guid jobUid)
        {
            return Path.Combine(this.agentFolder, "snapshots", jobUid.ToString());
        }

        private string LatestSnapshot()
        {
            var store = Path.Combine(this.agentFolder, "snapshots");
            return !Directory.Exists(store) ? null : Directory.GetDirectories(store)
                .Where(d => this.GetPersistentVssSnapshotState(Guid.Parse(Path.GetFileName(d))) == ECylenoVssSnapState.Created)
                .OrderByDescending(d => File.ReadAllLines(Path.Combine(d, "snapshot.txt"))[2]).FirstOrDefault();
        }

        #endregion

        #region guest files

        public void Index(string[] incFolders, string[] excFolders, string outputDir)
        {
            var excluded = (excFolders ?? new string[0]).Select(f => Path.GetFullPath(f).TrimEnd('/') + "/").ToArray();
            Directory.CreateDirectory(outputDir);

            using (var writer = new StreamWriter(Path.Combine(outputDir, "index.txt"), false, new UTF8Encoding(false)))
            {
                foreach (var folder in incFolders.Select(Path.GetFullPath))
                {
                    foreach (var file in Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                    {
                        if (!excluded.Any(e => file.StartsWith(e, StringComparison.Ordinal)))
                        {
                            var info = new FileInfo(file);
                            writer.WriteLine(file + "\t" + info.Length + "\t" + info.LastWriteTimeUtc.ToString("o"));
                        }
                    }
                }
            }
        }

        public string[] GetAvailableIndexVolumes()
        {
            return this.volumes.ToArray();
        }

        public string[] GetMountPoints(SCylenoDiskID diskID)
        {
            var disk = Disks().FirstOrDefault(d => diskID.Guid != Guid.Empty ? DiskId(d).Guid == diskID.Guid : DiskId(d).Signature == diskID.Signature);
            if (disk == null)
            {
                throw new COMException("No disk " + diskID.Guid + ".", E_INVALIDARG);
            }

            return File.ReadAllLines("/proc/mounts").Select(l => l.Split(' '))
                .Where(f => f[0].StartsWith("/dev/") && (f[0].Substring(5) == disk || Directory.Exists("/sys/block/" + disk + "/" + f[0].Substring(5))))
                .Select(f => f[1].Replace("\\040", " ")).Distinct().ToArray();
        }

        public string[] GetDirs(string pPath)
        {
            return Directory.GetDirectories(pPath).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        public string[] GetFiles(string pPath)
        {
            return Directory.GetFiles(pPath).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        public void CreateDir(string pTargetPath, bool bDeep)
        {
            if (!bDeep && !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(pTargetPath))))
            {
                throw new DirectoryNotFoundException("The parent of " + pTargetPath + " does not exist.");
            }

            Directory.CreateDirectory(pTargetPath);
        }

        public void PutFile(string pSourcePath, string pTargetPath)
        {
            File.Copy(pSourcePath, pTargetPath, true);
        }

        public void PutPartial(string pSourcePath, string pTargetPath, long fileSize, long startPos, long lenght)
        {
            if (startPos < 0 || lenght < 0 || startPos + lenght > fileSize)
            {
                throw new COMException("The slice lies outside the file.", E_INVALIDARG);
            }

            using (var source = File.OpenRead(pSourcePath))
            using (var target = new FileStream(pTargetPath, FileMode.OpenOrCreate, FileAccess.Write))
            {
                target.SetLength(fileSize);
                source.Position = startPos;
                target.Position = startPos;
                var buffer = new byte[Math.Min(lenght, 65536)];
                for (var left = lenght; left > 0;)
                {
                    var read = source.Read(buffer, 0, (int)Math.Min(left, buffer.Length));
                    if (read == 0)
                    {
                        break;
                    }

                    target.Write(buffer, 0, read);
                    left -= read;
                }
            }
        }

        public void Rename(string pOldName, string pNewName)
        {
            if (Directory.Exists(pOldName))
            {
                Directory.Move(pOldName, pNewName);
            }
            else
            {
                File.Move(pOldName, pNewName);
            }
        }

        public void DelFile(string pFilePath)
        {
            File.Delete(pFilePath);
        }

        public void DelFolder(string pFolderPath)
        {
            Directory.Delete(pFolderPath, true);
        }

        public void SetFileSDInfo(string pSourcePath, string pTargetPath)
        {
            using (var chmod = Process.Start(new ProcessStartInfo("chmod", "--reference=\"" + pSourcePath + "\" \"" + pTargetPath + "\"") { UseShellExecute = false }))
            {
                chmod.WaitForExit();
                if (chmod.ExitCode != 0)
                {
                    throw new COMException("Cannot copy the permissions of " + pSourcePath + ".", E_UNEXPECTED);
                }
            }
        }

        public void SetFileTime(string pSourcePath, string pTargetPath)
        {
            File.SetCreationTimeUtc(pTargetPath, File.GetCreationTimeUtc(pSourcePath));
            File.SetLastWriteTimeUtc(pTargetPath, File.GetLastWriteTimeUtc(pSourcePath));
            File.SetLastAccessTimeUtc(pTargetPath, File.GetLastAccessTimeUtc(pSourcePath));
        }

        public void SetFileAttributes(string pSourcePath, string pTargetPath)
        {
            File.SetAttributes(pTargetPath, File.GetAttributes(pSourcePath));
        }

        public void ImportFileAttributesSDTime(string pSourcePath, string pTargetPath)
        {
            this.SetFileSDInfo(pSourcePath, pTargetPath);
            this.SetFileAttributes(pSourcePath, pTargetPath);
            this.SetFileTime(pSourcePath, pTargetPath);
        }

        public void GetFileFromGADir(string pSourcePath, string pTargetPath)
        {
            File.Copy(Path.Combine(this.agentFolder, pSourcePath), pTargetPath, true);
        }

        public void WaitForFileCreationAtGADir(string pFilePath, int iTimeToWaitMs)
        {
            var path = Path.Combine(this.agentFolder, pFilePath);
            var watch = Stopwatch.StartNew();
            while (!File.Exists(path))
            {
                if (watch.ElapsedMilliseconds >= iTimeToWaitMs)
                {
                    throw new TimeoutException(pFilePath + " was not created within " + iTimeToWaitMs + " ms.");
                }

                Thread.Sleep(50);
            }
        }

        #endregion

        #region host facts

        public void GetVcDatabaseInfo(out string pDatabaseHost, out string pDatabaseName)
        {
            pDatabaseHost = this.DatabaseHost;
            pDatabaseName = this.DatabaseName;
        }

        public string GetHostName()
        {
            return Environment.MachineName;
        }

        /// <param name="pXmlObjects">&lt;objects&gt; with child elements naming what to describe: os, disks, volumes</param>
        public string GetHostInformation(string pXmlObjects)
        {
            var host = new XElement("host", new XAttribute("name", this.GetHostName()));
            foreach (var wanted in XElement.Parse(pXmlObjects).Elements().Select(e => e.Name.LocalName))
            {
                switch (wanted)
                {
                    case "os":
                        host.Add(new XElement("os", new XAttribute("version", Environment.OSVersion.VersionString), new XAttribute("is64bit", Environment.Is64BitOperatingSystem)));
                        break;
                    case "disks":
                        host.Add(new XElement("disks", Disks().Select(d => new XElement("disk",
                            new XAttribute("name", d), new XAttribute("guid", DiskId(d).Guid), new XAttribute("signature", DiskId(d).Signature)))));
                        break;
                    case "volumes":
                        host.Add(new XElement("volumes", this.volumes.Select(v => new XElement("volume", new XAttribute("path", v)))));
                        break;
                    default:
                        throw new COMException("Unknown object " + wanted + ".", E_INVALIDARG);
                }
            }

            return host.ToString(SaveOptions.DisableFormatting);
        }

        private static IEnumerable<string> Disks()
        {
            return Directory.Exists("/sys/block") ? Directory.GetDirectories("/sys/block").Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal) : Enumerable.Empty<string>();
        }

        private static SCylenoDiskID DiskId(string disk)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes("disk:" + disk));
                return new SCylenoDiskID { Signature = BitConverter.ToUInt32(hash, 0), Guid = new Guid(hash) };
            }
        }

        #endregion

        #region secured strings

        public void InitSecuredStrings()
        {
            this.DropSecuredStrings();
            this.securedStrings = new RSACryptoServiceProvider(2048);
        }

        public void DropSecuredStrings()
        {
            this.securedStrings?.Dispose();
            this.securedStrings = null;
        }

        public string RequestPublicKey()
        {
            return this.SecuredStrings().ToXmlString(false);
        }

        public BlobCreator GetBlobCreator()
        {
            this.SecuredStrings();
            return new GuestBlobCreator();
        }

        private RSACryptoServiceProvider SecuredStrings()
        {
            if (this.securedStrings == null)
            {
                throw new COMException("InitSecuredStrings was not called.", E_UNEXPECTED);
            }

            return this.securedStrings;
        }

        #endregion

        #region remote console

        public void AddAgentPckgFile(string pckgLocalFullPath, string remoteRelativePath)
        {
            this.packageFiles.Add(new KeyValuePair<string, string>(pckgLocalFullPath, remoteRelativePath));
        }

        public string AgentExecPath { set => this.execPath = value; }

        public SCylenoAgentVersion AgentVersion { set => this.version = value; }

        public void AddAgentCompatibility(ref SCylenoAgentVersion pCompatibleVersion)
        {
            this.compatible.Add(pCompatibleVersion);
        }

        public bool AgentAutoUninstall { set => this.autoUninstall = value; }

        public string AgentSvcName { set => this.serviceName = value; }

        public int AgentRpcPort { set => this.rpcPort = value; }

        public string AgentWorkingDir { set => this.workingDir = value; }

        public CylenoRemoteConsoleEvt EvtSubscription { set => this.sink = value; }

        /// <summary>
        /// Installs the package unless the working folder holds this version or a compatible one,
        /// then starts the agent program; 0 when it runs, 2 when the program is missing, 5 when it
        /// cannot start.
        /// </summary>
        public int Start(string bstrNonDefaultCmdLineArgs)
        {
            this.sink?.OnChannelStateChanged(ECylenoRemoteConsoleChannelState.Connecting, this.serviceName);
            Directory.CreateDirectory(this.workingDir);
            var versionFile = Path.Combine(this.workingDir, "agent.version");
            var installed = File.Exists(versionFile) ? File.ReadAllText(versionFile).Trim() : null;
            var copied = new List<string>();

            if (installed != VersionText(this.version) && !this.compatible.Any(v => VersionText(v) == installed))
            {
                foreach (var file in this.packageFiles)
                {
                    var target = Path.Combine(this.workingDir, file.Value);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file.Key, target, true);
                    copied.Add(target);
                }

                File.WriteAllText(versionFile, VersionText(this.version));
                copied.Add(versionFile);
            }

            var program = Path.Combine(this.workingDir, this.execPath);
            if (!File.Exists(program))
            {
                this.sink?.OnChannelStateChanged(ECylenoRemoteConsoleChannelState.Failed, program + " not found");
                return 2;
            }

            var start = new ProcessStartInfo(program, bstrNonDefaultCmdLineArgs ?? string.Empty)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
                WorkingDirectory = this.workingDir,
            };
            start.EnvironmentVariables["AGENT_RPC_PORT"] = this.rpcPort.ToString();
            try
            {
                this.console = new Process { StartInfo = start, EnableRaisingEvents = true };
                this.console.OutputDataReceived += (s, e) => { if (e.Data != null) { this.sink?.OnStdOutput(e.Data + "\n"); } };
                this.console.ErrorDataReceived += (s, e) => { if (e.Data != null) { this.sink?.OnStdError(e.Data + "\n"); } };
                this.console.Exited += (s, e) =>
                {
                    this.console.WaitForExit();
                    if (this.autoUninstall)
                    {
                        copied.ForEach(File.Delete);
                    }

                    this.sink?.OnChannelStateChanged(ECylenoRemoteConsoleChannelState.Disconnected, "exit code " + this.console.ExitCode);
                };
                this.console.Start();
                this.console.BeginOutputReadLine();
                this.console.BeginErrorReadLine();
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                this.sink?.OnChannelStateChanged(ECylenoRemoteConsoleChannelState.Failed, ex.Message);
                return 5;
            }

            this.sink?.OnChannelStateChanged(ECylenoRemoteConsoleChannelState.Connected, this.serviceName + " pid " + this.console.Id + " port " + this.rpcPort);
            return 0;
        }

        public void Send(string msg)
        {
            if (this.console == null || this.console.HasExited)
            {
                throw new COMException("The console is not connected.", E_UNEXPECTED);
            }

            this.console.StandardInput.WriteLine(msg);
            this.console.StandardInput.Flush();
        }

        private static string VersionText(SCylenoAgentVersion v)
        {
            return v.Major + "." + v.Minor + "." + v.Build + "." + v.Revision;
        }

        #endregion

        private static void CopyTree(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            }

            foreach (var folder in Directory.GetDirectories(source))
            {
                CopyTree(folder, Path.Combine(target, Path.GetFileName(folder)));
            }
        }

        private class SnapshotJob
        {
            private Guid id;
            private string name;
            private DateTime? expires;

            public bool InProgress(out Guid jobId, out string jobName)
            {
                if (this.expires.HasValue && this.expires < DateTime.UtcNow)
                {
                    this.Finish();
                }

                jobId = this.id;
                jobName = this.name;
                return this.id != Guid.Empty;
            }

            public void Begin(Guid jobId, string jobName, uint ttl)
            {
                this.id = jobId;
                this.name = jobName;
                this.expires = ttl == 0 ? (DateTime?)null : DateTime.UtcNow.AddSeconds(ttl);
            }

            public void Keep(uint ttl)
            {
                if (!this.InProgress(out _, out _))
                {
                    throw new COMException("No snapshot is in progress.", E_UNEXPECTED);
                }

                this.expires = DateTime.UtcNow.AddSeconds(ttl);
            }

            public void Check(Guid jobId)
            {
                if (!this.InProgress(out var running, out _) || running != jobId)
                {
                    throw new COMException("The job " + jobId + " is not in progress.", E_INVALIDARG);
                }
            }

            public void Finish()
            {
                this.id = Guid.Empty;
                this.name = null;
                this.expires = null;
            }
        }
    }
}
