/*
 * Backs up or replicates one Hyper-V virtual machine, copying only changed disk blocks when a
 * usable reference point exists. RCTBackup and Replica share one path: reset shared state, read
 * the per-VM tracking INI to choose a copy number and reference point, shadow-copy and link the
 * volumes holding the VM's files, copy configuration files from the links, take a checkpoint, copy
 * or patch the disks, then convert or delete the checkpoint and commit. Failures go through
 * CleanupFailedBackup, and shadow copies are released after the try block. Status goes to
 * varglobal.ini while a timer polls for an abort file; all state is static, so concurrent runs
 * would share it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace FenteVio
{
    /// <summary>
    /// Holds the whole backup and replica workflow as static members; the nested CsvVolume only
    /// carries cluster volume pairs. Helpers read fields such as copyNumber, overwrite, bkpFolder
    /// and snap instead of taking them as arguments, so each helper assumes RCTBackup or Replica
    /// has already set them for the current run.
    /// </summary>
    public class Backup
    {
        /// <summary>
        /// Tracking file IBCT_&lt;vmId&gt;.ibhv in the backup folder. Its BACKUP section holds
        /// LastCopy, NumOfCopies and BackupType, and one section per copy number holds values such
        /// as RefPointId, SnapshotId and DateTime, which decide where the next run resumes.
        /// </summary>
        private static IniFile RCTini;
        /// <summary>
        /// Rotation file bkpsets.ibhv, opened only when varglobal.useBackupSets is set;
        /// CommitBackup marks CurrentSetCompleted here and the next RCTBackup then moves on to the
        /// following set.
        /// </summary>
        private static IniFile BkpSetsIni;
        /// <summary>
        /// Image management service of the scope used for the run; CopyDiff and PatchCopy use it to
        /// read disk setting data and the changed ranges.
        /// </summary>
        private static ManagementObject imageManagementService;
        /// <summary>
        /// Snapshot service used to create the checkpoint and later convert it to a reference point
        /// or delete it.
        /// </summary>
        private static ManagementObject snapshotService;
        private static ManagementObject clusterSnapshotService;
        /// <summary>
        /// Checkpoint taken by CreateVmSnapshot; passed by reference to the conversion and deletion
        /// helpers, and set to null by CleanStaticVars at the start of each run.
        /// </summary>
        private static ManagementObject snap;
        /// <summary>
        /// Folder holding the tracking file and copy folders: destination plus VM name, the backup
        /// set folder below it when sets are used, or the share path in Replica.
        /// </summary>
        private static string mainBackupFolder;
        /// <summary>
        /// Folder of the copy being written; disks go to its Virtual Hard Disks subfolder and
        /// configuration files to Virtual Machines.
        /// </summary>
        private static string bkpFolder;
        /// <summary>
        /// Position of the current copy in the chain and the name of its section in RCTini; 0 is
        /// the base copy and higher numbers build on a reference point.
        /// </summary>
        private static int copyNumber;
        /// <summary>
        /// Chain length given by the caller; CommitBackup compares copyNumber against it to mark a
        /// backup set as completed.
        /// </summary>
        private static int numberOfCopies;
        /// <summary>
        /// Set id returned by the DiskShadow fallback, passed together with dsVssShadowCopyIds to
        /// DeleteVSS when dsVssDone is true.
        /// </summary>
        private static string dsVssSnapshotSetId;
        /// <summary>
        /// Calls CheckForAbort every abortTimerInterval milliseconds once a run has started.
        /// </summary>
        private static Timer abortTimer;
        /// <summary>
        /// Replica chain length; 0 maps to type FI, 1 to F and higher values to I.
        /// </summary>
        private static int ReplicaMaxIncrementalNumber;
        private static string BackupType;
        /// <summary>
        /// Name of the share created on the destination host for a replica run, a new GUID string
        /// each run; DeleteShare removes it by this name.
        /// </summary>
        private static string replicaInstance;
        /// <summary>
        /// True when share.Create reported success, so cleanup deletes the share only when it was
        /// made by a run.
        /// </summary>
        private static bool createdShare;
        /// <summary>
        /// When true the copy folder is being replaced: RCTBackup first moves the old folder to a
        /// temporary name, CommitBackup deletes it on success and DiscardBackup moves it back on
        /// failure.
        /// </summary>
        private static bool overwrite = false;
        /// <summary>
        /// Progress flags read after the main work: vssDone allows releasing the shadow copy set,
        /// snapDone with snapConverted false means a checkpoint is left to delete, and dsVssDone
        /// marks that DiskShadow made the shadow copies.
        /// </summary>
        private static bool vssDone = false;
        private static bool snapDone = false;
        private static bool snapConverted = false;
        private static bool dsVssDone = false;
        private static List<string> dsVssShadowCopyIds = new List<string>();
        private static bool restartCycle = false;
        /// <summary>
        /// Reference point the changes are read from; empty means a full copy. For non-F runs any
        /// value shorter than 32 characters counts as missing and restarts the chain.
        /// </summary>
        private static string lastRefPointId = "";
        /// <summary>
        /// Set when a run created the main backup folder; CleanupFailedBackup then discards the
        /// partial copy.
        /// </summary>
        private static bool mainBackupFolderCreated = false;
        private static bool bkpSetFolderCreated = false;
        /// <summary>
        /// Set by CheckForAbort; CopyChangedBlocks checks it before each buffer and
        /// CleanupFailedBackup then deletes the copy folder.
        /// </summary>
        private static bool backupAborted = false;
        /// <summary>
        /// Delay before the first abort check and the period between checks, in milliseconds.
        /// </summary>
        private static int abortTimerInterval = 5000;
        /// <summary>
        /// Cancelled by CheckForAbort; its token is passed to every task-based file copy, so an
        /// abort also stops or prevents those copies.
        /// </summary>
        private static CancellationTokenSource abortTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Scopes on the replica destination host for the virtualization and CIMV2 namespaces; set
        /// in Replica and used by DeleteShare and the cleanup.
        /// </summary>
        private static ManagementScope remoteHvManagScope = null;
        private static ManagementScope remoteCimManagScope = null;

        /// <summary>
        /// Timer callback on a thread-pool thread. When abort.txt exists beside the executing
        /// assembly it sets both abort flags, cancels the token, records result A with status F and
        /// logs. The running copy notices this through backupAborted or the cancelled token; it is
        /// not interrupted directly.
        /// </summary>
        public static void CheckForAbort(object state)
        {
            if (File.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "abort.txt")))
            {
                backupAborted = true;
                varglobal.backupAborted = true;
                abortTokenSource.Cancel();
                varglobal.Risultato = "A";
                varglobal.status = "F";
                Utility.log("Abort called by the user. Now will exit from the backup.");
            }
        }

        /// <summary>
        /// Destroys the planned system whose Name equals vmId in the server's virtualization
        /// namespace, connecting with the current identity; the id is escaped by EscapeWql before
        /// it enters the WQL query.
        /// </summary>
        internal static void DeletePlannedSystem(string vmId, string server)
        {
            ManagementScope scope = GetHyperVManagementScope(server);
            ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_PlannedComputerSystem WHERE Name='" + EscapeWql(vmId) + "'");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
            ManagementObject plannedSystem = WmiUtilities.GetFirstObjectFromCollection(searcher.Get());
            Infrastructure.VirtualSystemManagementServiceV2 managementService = new Infrastructure.VirtualSystemManagementServiceV2(scope);
            managementService.DestroySystem(ref plannedSystem);
        }

        /// <summary>
        /// Runs one backup copy of a VM to destinationPath. backupType is I (changes since the
        /// previous copy), D (changes since copy 0) or F (a full copy kept current by patching);
        /// NofCopies is the chain length. On a cluster, csvNames and csvPaths are pipe-separated
        /// lists paired by index and vmNode is the host queried. Exceptions inside the main try are
        /// recorded in varglobal.ini and rolled back, not thrown to the caller.
        /// </summary>
        internal static void RCTBackup(string user, string pass, string server, string nomedominio, string vmId, string vmName, string vmSection, string destinationPath, string NofCopies, string backupType, string networkUser, string networkPass, string IMPusername, string IMPpassword, string listIniPath, bool isCluster = false, string cluster = "", string vmNode = "", string csvNames = "", string csvPaths = "")
        {
            // Declared outside the try so the release code after the catch blocks can use them;
            // that code runs only when vssDone shows a set was created.
            Guid snapshotSetId = default(Guid);
            VSS.IVssBackupComponents backupComponents = null;
            // Clears lists and flags left from any earlier run in this process before anything
            // reads them.
            CleanVarglobal();
            CleanStaticVars();
            try
            {
                Utility.log("---------------------------------------------------------------------");
                Utility.log(string.Format("Backup of virtual machine {0} ({1}) has started.", vmId, vmName));
                Utility.log("Destination path: " + destinationPath);
                Utility.log("Number of Copies: " + NofCopies);
                Utility.log("Backup type: " + backupType);
                // Status C is written first; CommitBackup or the error handlers later replace it
                // with F.
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                UpdateLastWrite();
                varglobal.ini.IniWriteValue("BACKUP", "BackupType", backupType);
                // Abort polling starts here and stays active for the rest of the call.
                abortTimer = new Timer(CheckForAbort, null, abortTimerInterval, abortTimerInterval);
                ConnectionOptions connectionOptions = null;
                // A non-numeric count throws FormatException, which the general catch below
                // records as a failed run.
                numberOfCopies = int.Parse(NofCopies);
                List<CsvVolume> csvVolumes = new List<CsvVolume>();
                if (isCluster)
                {
                    // paths needs at least as many entries as names, or paths[n] throws and the
                    // run fails. Example: names "A|B" and paths "P1|P2" give the pairs (A, P1) and
                    // (B, P2).
                    string[] names = csvNames.Split('|');
                    string[] paths = csvPaths.Split('|');
                    for (int n = 0; n < names.Length; n++)
                    {
                        csvVolumes.Add(new CsvVolume { Name = names[n], Path = paths[n] });
                    }
                }

                string namespacePath = string.Format("\\\\{0}\\root\\virtualization\\v2", server);
                if (!string.IsNullOrEmpty(user))
                {
                    connectionOptions = new ConnectionOptions { Username = user, Password = pass, Authority = "ntlmdomain:" };
                }
                ManagementScope scope = connectionOptions != null ? new ManagementScope(namespacePath, connectionOptions) : new ManagementScope(namespacePath);
                // For a cluster the scope is rebuilt on vmNode, so the WMI calls below go to that
                // host instead of server; credentials, when given, apply either way.
                if (isCluster)
                {
                    string nodeNamespacePath = string.Format("\\\\{0}\\root\\virtualization\\v2", vmNode);
                    scope = connectionOptions != null ? new ManagementScope(nodeNamespacePath, connectionOptions) : new ManagementScope(nodeNamespacePath);
                }

                // Destination credentials are applied only when both user and password are
                // non-empty; the result text is not checked.
                if (networkUser != "" && networkPass != "")
                {
                    Utility.log("Network credentials passed to Vantora. Connection will be created for destination path: " + destinationPath);
                    string networkResult;
                    NetworkUtility.getNetworkImpersonationRights(destinationPath, IMPusername, IMPpassword, networkUser, networkPass, out networkResult);
                }
                UpdateLastWrite();

                copyNumber = 0;
                int previousNumberOfCopies = 0;
                overwrite = false;
                int currentSet = 1;
                // Trailing backslashes are trimmed so the join gives a single separator:
                // "D:\Backups\" with VM "Web" becomes "D:\Backups\Web".
                destinationPath = destinationPath.TrimEnd('\\');
                mainBackupFolder = destinationPath + "\\" + vmName;
                if (!Directory.Exists(mainBackupFolder))
                {
                    Utility.log("Creating backup directory...");
                    Directory.CreateDirectory(mainBackupFolder);
                    Utility.log("Backup directory created successfully: " + mainBackupFolder);
                    mainBackupFolderCreated = true;
                }
                else
                {
                    Utility.log("Backup directory found: " + mainBackupFolder);
                }

                // Backup sets rotate whole chains between set folders. After a completed set,
                // CurrentSet advances and wraps to 1 past nOfBackupSets: with 3 sets and set 3
                // completed, the next run uses set 1 and SetsCompleted grows by one. An unreadable
                // CurrentSet falls back to 1.
                if (varglobal.useBackupSets)
                {
                    string setsFile = Path.Combine(mainBackupFolder, "bkpsets.ibhv");
                    if (File.Exists(setsFile))
                    {
                        BkpSetsIni = new IniFile(setsFile, true);
                        Utility.log("BkpSets file found: " + setsFile);
                        int totalSets;
                        if (!int.TryParse(BkpSetsIni.IniReadValue("BACKUP", "NumOfSets"), out totalSets))
                        {
                            Utility.log("Error in parsing number of total backup sets from config file");
                            // This fallback only feeds the comparison below, which logs a change;
                            // the wrap uses nOfBackupSets, not the stored total.
                            totalSets = 9999;
                        }
                        if (!int.TryParse(BkpSetsIni.IniReadValue("BACKUP", "CurrentSet"), out currentSet))
                        {
                            Utility.log("Error in parsing current backup set number from config file");
                            currentSet = 1;
                        }
                        if (totalSets != varglobal.nOfBackupSets)
                        {
                            Utility.log(string.Format("Number of sets changed in backup settings. Backup sets number changed from {0} to {1}", totalSets, varglobal.nOfBackupSets));
                        }
                        int setsCompleted;
                        // A missing or invalid SetsCompleted leaves 0, so the count starts again
                        // from zero.
                        int.TryParse(BkpSetsIni.IniReadValue("BACKUP", "SetsCompleted"), out setsCompleted);
                        if (BkpSetsIni.IniReadValue("BACKUP", "CurrentSetCompleted") == "true")
                        {
                            currentSet++;
                            if (currentSet > varglobal.nOfBackupSets)
                            {
                                currentSet = 1;
                            }
                            setsCompleted++;
                        }
                        // CurrentSetCompleted goes back to false here and becomes true only in
                        // CommitBackup when the set's last copy succeeds.
                        BkpSetsIni.IniWriteValue("BACKUP", "CurrentSet", currentSet.ToString());
                        BkpSetsIni.IniWriteValue("BACKUP", "CurrentSetCompleted", "false");
                        BkpSetsIni.IniWriteValue("BACKUP", "NumOfSets", varglobal.nOfBackupSets.ToString());
                        BkpSetsIni.IniWriteValue("BACKUP", "LastExecution", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                        BkpSetsIni.IniWriteValue("BACKUP", "SetsCompleted", setsCompleted.ToString());
                    }
                    else
                    {
                        // First run with sets: the file starts at set 1 with zero completed sets.
                        BkpSetsIni = new IniFile(setsFile, true);
                        BkpSetsIni.IniWriteValue("BACKUP", "VmId", vmId);
                        BkpSetsIni.IniWriteValue("BACKUP", "VmName", vmName);
                        BkpSetsIni.IniWriteValue("BACKUP", "NumOfSets", varglobal.nOfBackupSets.ToString());
                        BkpSetsIni.IniWriteValue("BACKUP", "CurrentSet", "1");
                        BkpSetsIni.IniWriteValue("BACKUP", "CurrentSetCompleted", "false");
                        BkpSetsIni.IniWriteValue("BACKUP", "BackupType", backupType);
                        BkpSetsIni.IniWriteValue("BACKUP", "FirstExecution", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                        BkpSetsIni.IniWriteValue("BACKUP", "SetsCompleted", "0");
                    }
                    string setFolder = Utility.GetBackupSetFolderName(mainBackupFolder, currentSet);
                    if (!Directory.Exists(setFolder))
                    {
                        Utility.log("Creating backup set directory...");
                        Directory.CreateDirectory(setFolder);
                        Utility.log("Backup directory created successfully: " + setFolder);
                        bkpSetFolderCreated = true;
                    }
                    else
                    {
                        Utility.log("Backup Set directory found: " + setFolder);
                    }
                    // From here on the set folder stands in for the VM folder, so the tracking
                    // file and copies are kept per set.
                    mainBackupFolder = setFolder;
                }

                string trackingFile = Path.Combine(mainBackupFolder, "IBCT_" + vmId + ".ibhv");
                if (File.Exists(trackingFile))
                {
                    RCTini = new IniFile(trackingFile, true);
                    Utility.log("Ibhv file found: " + trackingFile);
                    // NumOfCopies from the previous run bounds the loop that clears old copy
                    // sections; 50 is used when it can't be read. The new count is written back
                    // right away.
                    if (!int.TryParse(RCTini.IniReadValue("BACKUP", "NumOfCopies"), out previousNumberOfCopies))
                    {
                        previousNumberOfCopies = 50;
                    }
                    RCTini.IniWriteValue("BACKUP", "NumOfCopies", numberOfCopies.ToString());
                }
                else
                {
                    RCTini = new IniFile(trackingFile, true);
                    RCTini.IniWriteValue("BACKUP", "VmId", vmId);
                    RCTini.IniWriteValue("BACKUP", "VmName", vmName);
                    RCTini.IniWriteValue("BACKUP", "NumOfCopies", numberOfCopies.ToString());
                    RCTini.IniWriteValue("BACKUP", "LastCopy", "");
                    RCTini.IniWriteValue("BACKUP", "BackupType", backupType);
                    RCTini.IniWriteValue("BACKUP", "FirstExecution", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    RCTini.IniWriteValue("BACKUP", "CycleNumber", "0");
                }

                string lastCopy = RCTini.IniReadValue("BACKUP", "LastCopy");
                string lastBackupType = RCTini.IniReadValue("BACKUP", "BackupType");
                if (int.TryParse(lastCopy, out copyNumber) && lastBackupType == backupType)
                {
                    if (backupType == "I")
                    {
                        copyNumber++;
                        lastRefPointId = RCTini.IniReadValue(lastCopy, "RefPointId");
                    }
                    else if (backupType == "D")
                    {
                        copyNumber++;
                        lastRefPointId = RCTini.IniReadValue("0", "RefPointId");
                    }
                    else if (backupType == "F")
                    {
                        copyNumber++;
                        lastRefPointId = RCTini.IniReadValue(copyNumber.ToString(), "RefPointId");
                    }
                }
                else
                {
                    // A changed type or no previous copy restarts at 0 and writes a null key and
                    // value for each section from 0 to previousNumberOfCopies - 1, the same call
                    // DiscardBackup makes for one copy's section.
                    copyNumber = 0;
                    lastRefPointId = "";
                    for (int n = 0; n < previousNumberOfCopies; n++)
                    {
                        RCTini.IniWriteValue(n.ToString(), null, null);
                    }
                }

                // For F, a change of type forces overwrite, and the number wraps to 0 past
                // numberOfCopies or when one copy is kept: with one copy, LastCopy 0 gives 1,
                // which wraps to 0 and reuses section 0's reference point.
                if (backupType == "F")
                {
                    if (lastBackupType != backupType)
                    {
                        overwrite = true;
                    }
                    if (copyNumber > numberOfCopies || copyNumber == 1 && numberOfCopies == 1)
                    {
                        copyNumber = 0;
                        lastRefPointId = RCTini.IniReadValue(copyNumber.ToString(), "RefPointId");
                        restartCycle = true;
                    }
                }
                else if (copyNumber > numberOfCopies || lastRefPointId.Length < 32)
                {
                    copyNumber = 0;
                    lastRefPointId = "";
                    overwrite = true;
                }

                // A missing folder is created. With overwrite the old folder is moved to the
                // temporary name, after removing a leftover one, so it can be restored on failure.
                // Otherwise a non-F folder is deleted and recreated, while an F folder is kept
                // because PatchCopy patches the disk copies inside it.
                bkpFolder = Utility.GetBackupFolderName(mainBackupFolder, vmId, copyNumber);
                if (!Directory.Exists(bkpFolder))
                {
                    Directory.CreateDirectory(bkpFolder);
                }
                else if (overwrite)
                {
                    string tempBackupFolder = Utility.GetTempBackupFolderName(mainBackupFolder, vmId, copyNumber);
                    if (Directory.Exists(tempBackupFolder))
                    {
                        UpdateLastWrite();
                        // CurrentOperation reports DELTEMP and DELTEMP_OK around the deletion,
                        // with 2-second pauses after each write.
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP");
                        Thread.Sleep(2000);
                        Directory.Delete(tempBackupFolder, true);
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP_OK");
                        Thread.Sleep(2000);
                    }
                    Directory.Move(bkpFolder, tempBackupFolder);
                    Directory.CreateDirectory(bkpFolder);
                }
                else if (backupType != "F")
                {
                    UpdateLastWrite();
                    varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP");
                    Thread.Sleep(2000);
                    Directory.Delete(bkpFolder, true);
                    varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP_OK");
                    Thread.Sleep(2000);
                    Directory.CreateDirectory(bkpFolder);
                }

                Utility.log("LastCopy: " + lastCopy);
                Utility.log("CopyNumber: " + copyNumber.ToString());
                Utility.log("LastRefPointID: " + lastRefPointId);
                // Both services come from scope, which on a cluster is the vmNode scope.
                imageManagementService = GenericWmi.GetImageManagementService(scope);
                snapshotService = RCTHyperV.VmSnapshot.GetVirtualMachineSnapshotService(scope);
                varglobal.listIni = new IniFile(listIniPath, true);
                // File lists and checkpoint count come from the VM list INI section vmSection.
                // CheckNoSnapshots throws when the count is above 0, so a VM with checkpoints
                // fails here.
                string fileConfig = varglobal.listIni.IniReadValue(vmSection, "FileConfig");
                string diskNames = varglobal.listIni.IniReadValue(vmSection, "DiskNames");
                string snapshots = varglobal.listIni.IniReadValue(vmSection, "Snapshots");
                CheckNoSnapshots(snapshots, vmName);

                if (!string.IsNullOrEmpty(diskNames))
                {
                    Utility.log("Checking VHD files: " + diskNames);
                    // Lists are pipe-separated with an optional trailing pipe, trimmed so no empty
                    // entry appears: "C:\a.vhdx|D:\b.vhdx|" yields two files.
                    varglobal.vmVhdFiles = diskNames.TrimEnd('|').Split('|');
                    AddSnapshotVolumes(varglobal.vmVhdFiles, isCluster, csvVolumes, "VHD path does not contain any CSV path. Could be a vm belonging to a single node.");
                }
                if (!string.IsNullOrEmpty(fileConfig))
                {
                    Utility.log("Checking config files: " + fileConfig);
                    varglobal.vmConfigFiles = fileConfig.TrimEnd('|').Split('|');
                    AddSnapshotVolumes(varglobal.vmConfigFiles, isCluster, csvVolumes, "Configfile path does not contain any CSV path. Could be a vm belonging to a single node.");
                }

                Utility.log("Adding retrieved volumes and/or CSVs to the objlist of to-snapshot volumes.");
                // Each root in VOL_LIST and each CSV in CSV_VOL_LIST becomes one volume of the
                // shadow copy set; CSVs are marked IsCSV and keep their name.
                List<VSS.HVCloneVolume> cloneVolumes = new List<VSS.HVCloneVolume>();
                for (int v = 0; v < varglobal.VOL_LIST.Count; v++)
                {
                    cloneVolumes.Add(new VSS.HVCloneVolume { Path = varglobal.VOL_LIST[v], IsCSV = false });
                }
                for (int v = 0; v < varglobal.CSV_VOL_LIST.Count; v++)
                {
                    KeyValuePair<string, string> csv = varglobal.CSV_VOL_LIST.ElementAt(v);
                    cloneVolumes.Add(new VSS.HVCloneVolume { Name = csv.Key, Path = csv.Value, IsCSV = true });
                }
                // An empty list is only logged; the run still goes on to the shadow copy step.
                if (cloneVolumes.Count == 0)
                {
                    Utility.log("No volumes found to snapshot. Please check path of configuration and virtual hard disk files.");
                }
                else
                {
                    Utility.log("Listing volumes and CSVs to snapshot...");
                    foreach (VSS.HVCloneVolume volume in cloneVolumes)
                    {
                        Utility.log(string.Format("Path: {0} - IsCSV: {1}", volume.Path, volume.IsCSV));
                    }
                }

                try
                {
                    // A copy-type shadow copy set is requested for all volumes in the backup
                    // context.
                    varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "VSS");
                    backupComponents = CreateBackupComponents();
                    Thread.Sleep(2000);
                    snapshotSetId = VSS.Functions.CreateSnapshotSet(cloneVolumes, backupComponents, VSS.Functions.VSS_BACKUP_TYPE.VSS_BT_COPY, VSS.Functions.VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP);
                    Utility.log("VSS Snapshot Set created successfully.");
                    vssDone = true;
                }
                catch (Exception vssException)
                {
                    Utility.log("VSS_EXC-" + vssException.Message);
                    Utility.log("VSS_EXC-" + vssException.StackTrace);
                    Utility.log("VSS_EXC-" + vssException.Source);
                    // On a server OS the DiskShadow fallback runs and its shadow copy ids and
                    // first distinct set id are kept for DeleteVSS; on other systems the exception
                    // goes to the outer catch.
                    if (Utility.IsWindowsServer())
                    {
                        Utility.log("Server OS detected. Trying with DiskShadow... ");
                        List<string> diskShadowSetIds;
                        dsVssDone = VSS.DiskShadow.CreateVSS(ref cloneVolumes, out diskShadowSetIds);
                        foreach (VSS.HVCloneVolume volume in cloneVolumes)
                        {
                            dsVssShadowCopyIds.Add(volume.SnapshotId.ToString());
                        }
                        // If no set id comes back, dsVssSnapshotSetId keeps whatever value it
                        // already had.
                        string diskShadowSetId = diskShadowSetIds.Distinct().FirstOrDefault();
                        if (!string.IsNullOrEmpty(diskShadowSetId))
                        {
                            dsVssSnapshotSetId = diskShadowSetId;
                        }
                    }
                    else
                    {
                        throw;
                    }
                }

                // Each shadow volume is exposed as a symbolic link in the temp folder and mapped
                // in VolumeVss from its original path; ToVssPath and the cluster branch below read
                // files through these links.
                LinkSnapshotVolumes(cloneVolumes);

                // Configuration files are read from the snapshot. On a cluster, a path containing
                // a CSV name, compared in upper case, has that name replaced by the CSV's link and
                // the result stays upper-cased. If that file does not exist, or no CSV matches,
                // ToVssPath maps the path through its volume root.
                foreach (string configFile in varglobal.vmConfigFiles)
                {
                    if (isCluster)
                    {
                        string upperConfigFile = configFile.ToUpper();
                        bool configAdded = false;
                        foreach (CsvVolume csv in csvVolumes)
                        {
                            string upperCsvName = csv.Name.ToUpper();
                            if (upperConfigFile.Contains(upperCsvName))
                            {
                                string vssPath = upperConfigFile.Replace(upperCsvName, varglobal.VolumeVss[varglobal.CSV_VOL_LIST[csv.Name]]);
                                if (File.Exists(vssPath))
                                {
                                    varglobal.vmConfig_vssPaths.Add(vssPath);
                                }
                                else
                                {
                                    varglobal.vmConfig_vssPaths.Add(ToVssPath(configFile));
                                }
                                configAdded = true;
                                break;
                            }
                        }
                        if (configAdded)
                        {
                            continue;
                        }
                    }
                    varglobal.vmConfig_vssPaths.Add(ToVssPath(configFile));
                }

                // Both branches end with the folder existing; CreateDirectory does nothing when it
                // is already there.
                string configFolder = bkpFolder + "\\Virtual Machines";
                if (backupType != "F")
                {
                    Utility.log("Creating backup configuration subdirectory: " + configFolder);
                    Directory.CreateDirectory(configFolder);
                    Utility.log("Subdirectory created successfully.");
                }
                else if (!Directory.Exists(configFolder))
                {
                    Utility.log("Creating backup configuration subdirectory: " + configFolder);
                    Directory.CreateDirectory(configFolder);
                    Utility.log("Subdirectory created successfully.");
                }
                // Every config path must exist or the run fails. Non-F runs copy into a freshly
                // made folder, F runs overwrite the previous copy. Both copies run as tasks on the
                // abort token, so their failures arrive wrapped in AggregateException.
                foreach (string configPath in varglobal.vmConfig_vssPaths)
                {
                    Utility.log("Processing configfile " + configPath + " for copy.");
                    if (File.Exists(configPath))
                    {
                        string targetPath = configFolder + "\\" + Path.GetFileName(configPath);
                        Utility.log(string.Format("Starting copy of file: \"{0}\" to file \"{1}\"", configPath, targetPath));
                        if (backupType != "F")
                        {
                            CustomFileCopier fileCopier = new CustomFileCopier(configPath, targetPath);
                            Task.Run(() => { fileCopier.Copy(abortTokenSource.Token); }, abortTokenSource.Token).Wait();
                        }
                        else
                        {
                            CopyFileOverwrite(configPath, targetPath);
                        }
                        AddProcessedFile(targetPath);
                    }
                    else
                    {
                        string message = "Configuration file not found or access denied to the path: " + configPath;
                        Utility.log(message);
                        throw new Exception(message);
                    }
                }

                // RCT ids are needed only with a reference point: any copy above 0, or an F run
                // whose lastRefPointId may be set. LoadRctIds returns at once when lastRefPointId
                // is empty.
                if (copyNumber > 0 || backupType == "F")
                {
                    LoadRctIds(vmId, scope);
                }

                // The checkpoint is taken after the config files are copied; the returned disks
                // folder receives the disk data.
                string disksFolder = CreateVmSnapshot(vmId);
                // Non-F copy 0 copies whole disks and later copies write only changed blocks to
                // .ibct files. F copies whole disks without a reference point, otherwise patches
                // the earlier disk copies and falls back to a full copy if patching fails.
                if (backupType != "F")
                {
                    if (copyNumber == 0)
                    {
                        CopyFull(disksFolder);
                    }
                    else
                    {
                        CopyDiff(disksFolder, vmId);
                    }
                }
                else if (string.IsNullOrEmpty(lastRefPointId))
                {
                    CopyFull(disksFolder);
                }
                else if (!PatchCopy(disksFolder, vmId))
                {
                    CopyFull(disksFolder);
                }
                else
                {
                    Utility.log("All disks have been patched successfully.");
                }
                ConvertOrDeleteSnapshot(vmId, copyNumber == 0 || backupType == "I" || backupType == "F", backupType);

                // Reached only when every step above succeeded; it records LastCopy, which the
                // next run continues from.
                CommitBackup(mainBackupFolder, vmId, vmName, backupType, copyNumber, vmNode);
            }
            catch (AggregateException aggregateException)
            {
                // Task waits wrap copy failures in AggregateException; the first inner message
                // becomes the error text, and all inner errors are written to THREAD_ERROR
                // sections before the rollback.
                varglobal.status = "F";
                varglobal.Risultato = "E";
                UpdateLastWrite();
                string errorMessage = "";
                varglobal.atLeastOneError = true;
                if (aggregateException.InnerException != null)
                {
                    errorMessage = aggregateException.InnerException.Message;
                }
                WriteAggregateErrors(aggregateException);
                CleanupFailedBackup(vmId, vmName, backupType, errorMessage, false);
            }
            catch (Exception ex)
            {
                // Any other failure, such as a missing config file, a checkpoint error or an abort
                // inside CopyDiff, is logged and written as an ERR line for the VM before the
                // rollback.
                LogError("HvpError", ex);
                varglobal.status = "F";
                varglobal.Risultato = "E";
                varglobal.atLeastOneError = true;
                varglobal.ini.IniWriteValue("VM", vmId, string.Join("|", new object[] { vmName, backupType, varglobal.CurrentVmProcessedSize, mainBackupFolder, "ERR", ex.Message }));
                CleanupFailedBackup(vmId, vmName, backupType, ex.Message, false);
            }

            // These releases run after the catch blocks, so they follow success and failure alike;
            // the VSS set and the DiskShadow copies each depend on their own flag.
            if (backupComponents != null && vssDone)
            {
                ReleaseVssSnapshot(backupComponents, snapshotSetId);
                Utility.log("Returning to main process...");
            }
            if (dsVssDone)
            {
                VSS.DiskShadow.DeleteVSS(dsVssShadowCopyIds, new List<string> { dsVssSnapshotSetId });
            }
        }

        /// <summary>
        /// Resets the per-run collections in varglobal; vmVhdFiles and vmConfigFiles stay null
        /// until the VM list INI fills them.
        /// </summary>
        private static void CleanVarglobal()
        {
            varglobal.VolumeVss = new Dictionary<string, string>();
            varglobal.mklinkPathList = new List<string>();
            varglobal.vmVhd_vssPaths = new List<string>();
            varglobal.vmConfig_vssPaths = new List<string>();
            varglobal.vmVhdFiles = null;
            varglobal.vmConfigFiles = null;
            varglobal.VOL_LIST = new List<string>();
            varglobal.CSV_VOL_LIST = new Dictionary<string, string>();
            varglobal.CurrentVmProcessedSize = 0L;
            varglobal.ProcessedFilesList = new List<string>();
            varglobal.ProcessedFiles = 0;
        }

        /// <summary>
        /// Resets the checkpoint object and the flags that tell cleanup what exists; numberOfCopies
        /// is set again by RCTBackup.
        /// </summary>
        private static void CleanStaticVars()
        {
            snap = null;
            vssDone = false;
            snapDone = false;
            snapConverted = false;
            numberOfCopies = 0;
        }

        /// <summary>
        /// Records a successful copy; its parameters shadow the static fields of the same names.
        /// LastCopy is written first so the next run continues from copyNumber. A backup set is
        /// complete when the chain reaches numberOfCopies, or when F keeps one copy: with 3 copies,
        /// copy 3 completes it. With overwrite the set-aside old folder is deleted; an error there
        /// is only logged, so the run still counts as successful.
        /// </summary>
        private static void CommitBackup(string mainBackupFolder, string vmId, string vmName, string backupType, int copyNumber, string vmNode = "")
        {
            UpdateLastWrite();
            RCTini.IniWriteValue("BACKUP", "LastCopy", copyNumber.ToString());
            if (varglobal.useBackupSets && (copyNumber == numberOfCopies || backupType == "F" && numberOfCopies == 1))
            {
                BkpSetsIni.IniWriteValue("BACKUP", "CurrentSetCompleted", "true");
            }
            if (overwrite)
            {
                Utility.log("Deleting temporary old folder...");
                UpdateLastWrite();
                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP");
                try
                {
                    string tempBackupFolder = Utility.GetTempBackupFolderName(mainBackupFolder, vmId, copyNumber);
                    if (Directory.Exists(tempBackupFolder))
                    {
                        Directory.Delete(tempBackupFolder, true);
                        Utility.log("Temporary folder deleted successfully.");
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP_OK");
                        Thread.Sleep(2000);
                    }
                }
                catch (Exception ex)
                {
                    LogError("HvpCommitError", ex);
                }
                UpdateLastWrite();
            }
            // The copy section records its type, and the VM line ends with OK after name (with
            // node), type, processed size and folder; processed file paths are joined with pipes.
            RCTini.IniWriteValue(copyNumber.ToString(), "BackupType", backupType);
            varglobal.ini.IniWriteValue("VM", vmId, string.Join("|", new object[] { vmName + " (" + vmNode + ")", backupType, varglobal.CurrentVmProcessedSize, mainBackupFolder, "OK" }));
            varglobal.ini.IniWriteValue(vmId, "ProcessedFiles", string.Join("|", varglobal.ProcessedFilesList));
            varglobal.status = "F";
            varglobal.Risultato = "O";
        }

        /// <summary>
        /// Rolls back a failed copy: clears its tracking section, deletes the copy folder and, with
        /// overwrite, moves the old folder back from its temporary name. Errors during the rollback
        /// are appended after a semicolon, for example "Snapshots found...;Access denied", and the
        /// ERR line is written in either case.
        /// </summary>
        private static void DiscardBackup(string mainBackupFolder, string vmId, string vmName, string backupType, int copyNumber, string bkpFolder, string errorMessage)
        {
            try
            {
                if (RCTini != null)
                {
                    RCTini.IniWriteValue(copyNumber.ToString(), null, null);
                }
                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP");
                // If this deletion throws, the restore below is skipped, because both sit in the
                // same try.
                Directory.Delete(bkpFolder, true);
                Utility.log("Temporary folder deleted successfully.");
                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP_OK");
                Thread.Sleep(2000);
                if (overwrite && Directory.Exists(Utility.GetTempBackupFolderName(mainBackupFolder, vmId, copyNumber)))
                {
                    Directory.Move(Utility.GetTempBackupFolderName(mainBackupFolder, vmId, copyNumber), bkpFolder);
                }
            }
            catch (Exception ex)
            {
                errorMessage = errorMessage + ";" + ex.Message;
                LogError("HvpDiscardError", ex);
            }
            varglobal.ini.IniWriteValue("VM", vmId, string.Join("|", new object[] { vmName, backupType, varglobal.CurrentVmProcessedSize, mainBackupFolder, "ERR", errorMessage }));
        }

        /// <summary>
        /// Copies each disk file whole into the disks folder, overwriting, plus its .rct and .mrt
        /// files when they exist beside it. Paths are the ones from the VM list, not VolumeVss
        /// links. The .mrt copy calls CopyOverwrite directly without the abort token.
        /// </summary>
        private static void CopyFull(string vhdMainBackupFolder)
        {
            varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "COPY");
            Thread.Sleep(2000);
            Utility.log("Starting full copy process...");
            foreach (string vhdFile in varglobal.vmVhdFiles)
            {
                string targetPath = vhdMainBackupFolder + "\\" + Path.GetFileName(vhdFile);
                Utility.log("Copying file: " + vhdFile + " - Destination: " + targetPath);
                CopyFileOverwrite(vhdFile, targetPath);
                AddProcessedFile(targetPath);
                Utility.log("File copied successfully.");
                if (File.Exists(vhdFile + ".rct"))
                {
                    Utility.log("Copying file: " + vhdFile + ".rct - Destination: " + targetPath + ".rct");
                    CopyFileOverwrite(vhdFile + ".rct", targetPath + ".rct");
                    AddProcessedFile(targetPath + ".rct");
                    Utility.log("File copied successfully.");
                }
                if (File.Exists(vhdFile + ".mrt"))
                {
                    Utility.log("Copying file: " + vhdFile + ".mrt - Destination: " + targetPath + ".mrt");
                    CustomFileCopier fileCopier = new CustomFileCopier(vhdFile + ".mrt", targetPath + ".mrt");
                    fileCopier.CopyOverwrite();
                    AddProcessedFile(targetPath + ".mrt");
                    Utility.log("File copied successfully.");
                }
            }
            Utility.log("Full copy process ended successfully.");
        }

        /// <summary>
        /// Refreshes each disk's .rct and .mrt, then writes its changed blocks since its RCT id
        /// into &lt;diskId&gt;.ibct with .ictm metadata beside it. The .ibct holds the ranges back
        /// to back and the .ictm lists each range's offset (of) and size (sz): ranges at 0 (512
        /// bytes) and 4096 (1024 bytes) give a 1536-byte .ibct. Index d must match
        /// varglobal.vmVhdRctIds from LoadRctIds.
        /// </summary>
        private static void CopyDiff(string vhdMainBackupFolder, string vmId)
        {
            varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "COPY_INC");
            Thread.Sleep(2000);
            Utility.log("Starting diff copy process...");
            for (int d = 0; d < varglobal.vmVhdFiles.Length; d++)
            {
                string vhdFile = varglobal.vmVhdFiles[d];
                if (File.Exists(vhdFile + ".rct"))
                {
                    string rctTarget = vhdMainBackupFolder + "\\" + Path.GetFileName(vhdFile) + ".rct";
                    Utility.log("Copying file: " + vhdFile + ".rct - Destination: " + rctTarget);
                    CopyFileOverwrite(vhdFile + ".rct", rctTarget);
                    AddProcessedFile(rctTarget);
                    Utility.log("File copied successfully.");
                }
                UpdateLastWrite();
                if (File.Exists(vhdFile + ".mrt"))
                {
                    string mrtTarget = vhdMainBackupFolder + "\\" + Path.GetFileName(vhdFile) + ".mrt";
                    Utility.log("Copying file: " + vhdFile + ".mrt - Destination: " + mrtTarget);
                    CustomFileCopier fileCopier = new CustomFileCopier(vhdFile + ".mrt", mrtTarget);
                    fileCopier.CopyOverwrite();
                    AddProcessedFile(mrtTarget);
                    Utility.log("File copied successfully.");
                }
                UpdateLastWrite();

                Utility.log("Getting Virtual Hard Disk setting data for disk: " + vhdFile);
                // The change query needs MaxInternalSize from these settings, so a disk without
                // them stops the run.
                RCTHyperV.VirtualHardDiskSettingData settings = RCTHyperV.VmImage.GetVirtualHardDiskSettingData(imageManagementService, vhdFile);
                if (settings == null)
                {
                    Utility.log("Virtual Hard Disk setting data not found for disk: " + vhdFile);
                    throw new Exception("Virtual Hard Disk setting data not found for disk: " + vhdFile);
                }
                Utility.log("Virtual Hard Disk setting data retrieved successfully.");
                string diskId = settings.VirtualDiskId;
                IniFile changesIni = CreateChangesIni(vhdMainBackupFolder, settings, vhdFile);
                ulong changesTotalSize;
                RCTHyperV.DiskChanges changes = GetDiskChanges(vmId, d, settings, changesIni, out changesTotalSize);
                // The range count and byte total are written to a per-disk section in
                // varglobal.ini and to the .ictm.
                varglobal.ini.IniWriteValue("DISK_" + vhdFile, "TotalChanges", changes.ChangedByteLengths.Length.ToString());
                varglobal.ini.IniWriteValue("DISK_" + vhdFile, "ChangesTotalSize", changesTotalSize.ToString());
                changesIni.IniWriteValue("DISK", "ChangesTotalSize", changesTotalSize.ToString());

                Utility.log("Writing Virtual Hard Disk changes for disk: " + vhdFile);
                string changesFile = vhdMainBackupFolder + "\\" + diskId + ".ibct";
                // FileMode.CreateNew throws if the .ibct exists; non-F copy folders are recreated
                // empty earlier, so on a normal run it is new.
                using (DiscUtils.VirtualDisk sourceDisk = OpenDisk(vhdFile, FileAccess.Read))
                using (FileStream target = new FileStream(changesFile, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
                {
                    varglobal.ini.IniWriteValue("BACKUP", "CurrentFile", changesFile);
                    CopyChangedBlocks(sourceDisk.Content, target, changes, changesIni, changesTotalSize, false);
                }
                Utility.log("Virtual Hard Disk changes written successfully to file: " + changesFile);
                AddProcessedFile(changesFile);
                UpdateLastWrite();
            }
            Utility.log("Diff copy process ended successfully.");
        }

        /// <summary>
        /// Updates the disk copies of the previous F run in place: each changed range is read from
        /// the source disk and written at the same offset into the same-named disk file in the
        /// disks folder. Any exception, including an abort, returns false so the caller makes a
        /// full copy; after an abort that copy fails at its first cancelled task.
        /// </summary>
        private static bool PatchCopy(string vhdMainBackupFolder, string vmId)
        {
            Utility.log("Starting Patch copy process...");
            try
            {
                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "COPY_INC");
                Thread.Sleep(2000);
                for (int d = 0; d < varglobal.vmVhdFiles.Length; d++)
                {
                    string vhdFile = varglobal.vmVhdFiles[d];
                    if (File.Exists(vhdFile + ".rct"))
                    {
                        string rctTarget = vhdMainBackupFolder + "\\" + Path.GetFileName(vhdFile) + ".rct";
                        Utility.log("Copying file: " + vhdFile + ".rct - Destination: " + rctTarget);
                        CopyFileOverwrite(vhdFile + ".rct", rctTarget);
                        AddProcessedFile(rctTarget);
                    }
                    if (File.Exists(vhdFile + ".mrt"))
                    {
                        string mrtTarget = vhdMainBackupFolder + "\\" + Path.GetFileName(vhdFile) + ".mrt";
                        Utility.log("Copying file: " + vhdFile + ".mrt - Destination: " + mrtTarget);
                        CopyFileOverwrite(vhdFile + ".mrt", mrtTarget);
                        AddProcessedFile(mrtTarget);
                    }

                    Utility.log("Getting Virtual Hard Disk setting data for file: " + vhdFile);
                    RCTHyperV.VirtualHardDiskSettingData settings = RCTHyperV.VmImage.GetVirtualHardDiskSettingData(imageManagementService, vhdFile);
                    if (settings == null)
                    {
                        throw new Exception("Virtual Hard Disk setting data not found for disk: " + vhdFile);
                    }
                    string diskId = settings.VirtualDiskId;
                    Utility.log("Virtual Hard Disk setting data retrieved successfully for disk: " + vhdFile);
                    IniFile changesIni = CreateChangesIni(vhdMainBackupFolder, settings, vhdFile);
                    ulong changesTotalSize;
                    RCTHyperV.DiskChanges changes = GetDiskChanges(vmId, d, settings, changesIni, out changesTotalSize);

                    // If the earlier copy is missing, opening it throws and the full copy path
                    // takes over.
                    string targetDisk = vhdMainBackupFolder + "\\" + Path.GetFileName(vhdFile);
                    string patchedFile = vhdMainBackupFolder + "\\" + diskId + ".vhdx";
                    using (DiscUtils.VirtualDisk sourceDisk = OpenDisk(vhdFile, FileAccess.Read))
                    using (DiscUtils.VirtualDisk destinationDisk = OpenDisk(targetDisk, FileAccess.ReadWrite))
                    {
                        Utility.log("Patching file: " + patchedFile);
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentFile", patchedFile);
                        CopyChangedBlocks(sourceDisk.Content, destinationDisk.Content, changes, changesIni, changesTotalSize, true);
                        // The extension only affects the log line below; patchedFile likewise only
                        // names the operation in the log and CurrentFile.
                        string extension = Path.GetExtension(vhdFile).ToUpper() == ".VHD" ? ".vhd" : ".vhdx";
                        Utility.log(vhdMainBackupFolder + "\\" + diskId + extension + " file patched successfully.");
                    }
                    AddProcessedFile(targetDisk);
                    UpdateLastWrite();
                }
                Utility.log("Patch copy process ended successfully.");
                return true;
            }
            catch (Exception ex)
            {
                Utility.log("Error in patching .vhdx file. Full copy will be made.");
                Utility.log("ErrorMessage: " + ex.Message);
                Utility.log("ErrorSource: " + ex.Source);
                Utility.log("ErrorStackTrace: " + ex.StackTrace);
                Utility.log("ErrorCode: " + ex.HResult.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds WMI scopes for the CIMV2 and Hyper-V namespaces of a server; the overloads with
        /// credentials use NTLM domain authentication, the others the current identity.
        /// </summary>
        private static ManagementScope GetCIMV2ManagementScope(string user, string pass, string server)
        {
            string path = string.Format("\\\\{0}\\root\\CIMV2", server);
            ConnectionOptions options = new ConnectionOptions { Username = user, Password = pass, Authority = "ntlmdomain:" };
            return new ManagementScope(path, options);
        }

        private static ManagementScope GetCIMV2ManagementScope(string server)
        {
            return new ManagementScope(string.Format("\\\\{0}\\root\\CIMV2", server));
        }

        private static ManagementScope GetHyperVManagementScope(string user, string pass, string server)
        {
            string path = string.Format("\\\\{0}\\root\\virtualization\\v2", server);
            ConnectionOptions options = new ConnectionOptions { Username = user, Password = pass, Authority = "ntlmdomain:" };
            return new ManagementScope(path, options);
        }

        private static ManagementScope GetHyperVManagementScope(string server)
        {
            return new ManagementScope(string.Format("\\\\{0}\\root\\virtualization\\v2", server));
        }

        /// <summary>
        /// Replicates a VM into a folder on remoteServer through a temporary share, then imports it
        /// there as a VM named replicaName. Data is copied into the same share folder each run, and
        /// any existing VM with this id on the destination is destroyed and imported again.
        /// </summary>
        internal static void Replica(string user, string pass, string server, string remoteUser, string remotePassword, string remoteServer, string nomedominio, string vmId, string vmName, string vmSection, string _replicaMaxIncrementalNumber, string replicaName, string networkUser, string networkPass, string IMPusername, string IMPpassword, string listIniPath)
        {
            Guid snapshotSetId = default(Guid);
            VSS.IVssBackupComponents backupComponents = null;
            string replicaFolder = "";
            CleanVarglobal();
            CleanStaticVars();
            try
            {
                Utility.log("------------------------------------------------------------------------------------------");
                Utility.log(string.Format("Backup of virtual machine {0} ({1}) has started.", vmId, vmName));
                Utility.log("Destination host: " + remoteServer);
                Utility.log("ReplicaType/MaxIncrementalIterations : " + _replicaMaxIncrementalNumber);
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                UpdateLastWrite();
                varglobal.ini.IniWriteValue("BACKUP", "MaxIncrementalIterations", _replicaMaxIncrementalNumber);
                abortTimer = new Timer(CheckForAbort, null, abortTimerInterval, abortTimerInterval);
                ReplicaMaxIncrementalNumber = int.Parse(_replicaMaxIncrementalNumber);
                if (ReplicaMaxIncrementalNumber == 0)
                {
                    BackupType = "FI";
                }
                else if (ReplicaMaxIncrementalNumber == 1)
                {
                    BackupType = "F";
                }
                else if (ReplicaMaxIncrementalNumber > 1)
                {
                    BackupType = "I";
                }
                varglobal.ini.IniWriteValue("BACKUP", "ReplicaType", BackupType);

                // Source operations use the server scope; a destination of "localhost" reuses that
                // server without credentials, while any other host gets NTLM credentials.
                ManagementScope scope = GetHyperVManagementScope(server);
                if (remoteServer.ToLower() == "localhost")
                {
                    remoteHvManagScope = GetHyperVManagementScope(server);
                    remoteCimManagScope = GetCIMV2ManagementScope(server);
                }
                else
                {
                    remoteHvManagScope = GetHyperVManagementScope(remoteUser, remotePassword, remoteServer);
                    remoteCimManagScope = GetCIMV2ManagementScope(remoteUser, remotePassword, remoteServer);
                }
                Infrastructure.VirtualSystemManagementServiceV2 managementService = new Infrastructure.VirtualSystemManagementServiceV2(remoteHvManagScope);
                string externalDataRoot = "";

                // The destination is searched for the same VM id; an existing replica must have
                // EnabledState 3 (off) or the run stops before anything is copied.
                ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem WHERE Name='" + EscapeWql(vmId) + "'");
                ManagementObjectSearcher vmSearcher = new ManagementObjectSearcher(remoteHvManagScope, query);
                ManagementObject replicaVm = WmiUtilities.GetFirstObjectFromCollection(vmSearcher.Get());
                if (replicaVm != null && (ushort)replicaVm["EnabledState"] != 3)
                {
                    throw new Exception("VM Replica is not turned off, aborting backup...");
                }

                // The realized settings of the source VM must exist; the console output and
                // allocation queries that follow do not feed any later step.
                query = new ObjectQuery("SELECT * FROM Msvm_VirtualSystemSettingData WHERE VirtualSystemIdentifier='" + EscapeWql(vmId) + "'  AND VirtualSystemType='Microsoft:Hyper-V:System:Realized' ");
                ManagementObjectSearcher settingsSearcher = new ManagementObjectSearcher(scope, query);
                ManagementObject vmSettings = WmiUtilities.GetFirstObjectFromCollection(settingsSearcher.Get());
                if (vmSettings == null)
                {
                    throw new Exception("VM configuration not found.");
                }
                Console.WriteLine(vmSettings.GetText(TextFormat.WmiDtd20));
                // The replica's TimeOfLastStateChange is compared below with the stored value to
                // detect that the replica changed since the last run.
                string lastStateChange = replicaVm != null ? (string)replicaVm["TimeOfLastStateChange"] : "";
                foreach (ManagementBaseObject resource in managementService.GetResourceAllocationSettingData(vmSettings))
                {
                    Console.WriteLine(resource["ResourceType"]);
                }
                managementService.GetStorageAllocationData(vmSettings);

                // The replica folder is the host's DefaultExternalDataRoot plus replicaName, or
                // varglobal.defaultPublicDocumentsFolder\Hyper-V plus replicaName when none is
                // set. It is created remotely with md when Win32_Directory does not list it.
                // Errors here are only logged, so replicaFolder stays empty if host settings were
                // not read.
                try
                {
                    ManagementObject hostSettings = managementService.GetHostSettingData();
                    if (hostSettings != null)
                    {
                        externalDataRoot = hostSettings["DefaultExternalDataRoot"] != null ? (string)hostSettings["DefaultExternalDataRoot"] : "";
                        if (string.IsNullOrEmpty(externalDataRoot))
                        {
                            string defaultFolder = varglobal.defaultPublicDocumentsFolder + "\\Hyper-V";
                            replicaFolder = defaultFolder + "\\" + replicaName;
                            Utility.log("Default restore folder: " + defaultFolder);
                        }
                        else
                        {
                            replicaFolder = externalDataRoot.TrimEnd('\\') + "\\" + replicaName;
                        }
                    }
                    ObjectQuery directoryQuery = new ObjectQuery("SELECT * FROM Win32_Directory WHERE Name='" + EscapeWql(replicaFolder) + "' ");
                    ManagementObjectSearcher directorySearcher = new ManagementObjectSearcher(remoteCimManagScope, directoryQuery);
                    if (WmiUtilities.GetFirstObjectFromCollection(directorySearcher.Get()) == null)
                    {
                        Win32_Process process = new Win32_Process(remoteCimManagScope);
                        // Quotes are removed from the folder name so it stays one quoted argument
                        // to md.
                        process.Create("cmd.exe /c md \"" + replicaFolder.Replace("\"", "") + "\"", null, null);
                    }
                }
                catch (Exception ex)
                {
                    Utility.log("Error in getting Hyper-V default paths.");
                    Utility.log("ErrorMessage: " + SingleLine(ex.Message));
                    Utility.log("ErrorSource: " + ex.Source);
                    Utility.log("ErrorStackTrace: " + ex.StackTrace);
                }

                // A share named with a new GUID exposes replicaFolder; creation errors are
                // swallowed. After a 3-second wait remoteUser gets full control, and
                // \\remoteServer\<guid> becomes the backup folder.
                replicaInstance = Guid.NewGuid().ToString();
                Win32Share share = new Win32Share(remoteCimManagScope);
                try
                {
                    createdShare = share.Create(replicaFolder, replicaInstance, Win32Share.Type.DiskDrive, 0u, "", "");
                }
                catch (Exception)
                {
                }
                Thread.Sleep(3000);
                ShareSecurity shareSecurity = new ShareSecurity(remoteServer, replicaInstance, remoteUser, remotePassword);
                shareSecurity.GetShareProperties();
                shareSecurity.GetShareSecurityDescriptorProperties();
                shareSecurity.AddAccessControlEntry(AceType.AccessAllowed, FileSystemRights.FullControl, "", remoteUser);
                if (remoteUser != "" && remotePassword != "")
                {
                    Utility.log("Network credentials passed to Vantora. Connection will be created for path: " + replicaInstance);
                    string networkResult;
                    NetworkUtility.getNetworkImpersonationRights(string.Format("\\\\{0}\\{1}", remoteServer, replicaInstance), IMPusername, IMPpassword, remoteUser, remotePassword, out networkResult);
                }
                string sharePath = string.Format("\\\\{0}\\{1}", remoteServer, replicaInstance);
                UpdateLastWrite();

                // replicaCreated starts true, so a first run without a stored value also removes
                // any VM with this id on the destination.
                bool replicaCreated = true;
                bool vmStateChanged = false;
                copyNumber = 0;
                int previousNumberOfCopies = 0;
                overwrite = false;
                sharePath = sharePath.TrimEnd('\\');
                mainBackupFolder = sharePath;
                if (!Directory.Exists(mainBackupFolder))
                {
                    Utility.log("Creating backup directory...");
                    Directory.CreateDirectory(mainBackupFolder);
                    Utility.log("Backup directory created successfully: " + mainBackupFolder);
                    mainBackupFolderCreated = true;
                }
                else
                {
                    Utility.log("Backup directory found: " + mainBackupFolder);
                }

                string trackingFile = Path.Combine(mainBackupFolder, "IBCT_" + vmId + ".ibhv");
                if (File.Exists(trackingFile))
                {
                    RCTini = new IniFile(trackingFile, true);
                    Utility.log("Ibhv file found: " + trackingFile);
                    if (!int.TryParse(RCTini.IniReadValue("BACKUP", "NumOfCopies"), out previousNumberOfCopies))
                    {
                        previousNumberOfCopies = 1;
                    }
                    // A changed state time or a changed type restarts the chain at copy 0 and
                    // clears old sections; previousNumberOfCopies falls back to 1 here.
                    if (RCTini.IniReadValue("BACKUP", "VmLastStateChange") != lastStateChange)
                    {
                        vmStateChanged = true;
                    }
                    // An unreadable ReplicaCreated value leaves false, as TryParse sets it on
                    // failure.
                    bool.TryParse(RCTini.IniReadValue("BACKUP", "ReplicaCreated"), out replicaCreated);
                    RCTini.IniWriteValue("BACKUP", "NumOfCopies", ReplicaMaxIncrementalNumber.ToString());
                    RCTini.IniWriteValue("BACKUP", "VmLastStateChange", lastStateChange);
                }
                else
                {
                    RCTini = new IniFile(trackingFile, true);
                    RCTini.IniWriteValue("BACKUP", "VmId", vmId);
                    RCTini.IniWriteValue("BACKUP", "VmName", vmName);
                    RCTini.IniWriteValue("BACKUP", "NumOfCopies", ReplicaMaxIncrementalNumber.ToString());
                    RCTini.IniWriteValue("BACKUP", "LastCopy", "");
                    RCTini.IniWriteValue("BACKUP", "BackupType", BackupType);
                    RCTini.IniWriteValue("BACKUP", "FirstExecution", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    RCTini.IniWriteValue("BACKUP", "CycleNumber", "0");
                    RCTini.IniWriteValue("BACKUP", "ReplicaCreated", "false");
                    RCTini.IniWriteValue("BACKUP", "VmLastStateChange", lastStateChange);
                }

                string lastCopy = RCTini.IniReadValue("BACKUP", "LastCopy");
                string lastBackupType = RCTini.IniReadValue("BACKUP", "BackupType");
                if (int.TryParse(lastCopy, out copyNumber) && lastBackupType == BackupType && !vmStateChanged)
                {
                    if (BackupType == "I")
                    {
                        copyNumber++;
                        lastRefPointId = RCTini.IniReadValue(lastCopy, "RefPointId");
                    }
                    else if (BackupType == "FI")
                    {
                        copyNumber++;
                        lastRefPointId = RCTini.IniReadValue(lastCopy, "RefPointId");
                    }
                    else if (BackupType == "F")
                    {
                        copyNumber++;
                    }
                }
                else
                {
                    copyNumber = 0;
                    lastRefPointId = "";
                    for (int n = 0; n < previousNumberOfCopies; n++)
                    {
                        RCTini.IniWriteValue(n.ToString(), null, null);
                    }
                }

                if (BackupType == "F")
                {
                    if (lastBackupType != BackupType)
                    {
                        overwrite = true;
                    }
                    if (copyNumber > ReplicaMaxIncrementalNumber || copyNumber == 1 && ReplicaMaxIncrementalNumber == 1)
                    {
                        copyNumber = 0;
                        lastRefPointId = RCTini.IniReadValue(copyNumber.ToString(), "RefPointId");
                        restartCycle = true;
                    }
                }
                else if (copyNumber > ReplicaMaxIncrementalNumber || lastRefPointId.Length < 32)
                {
                    copyNumber = 0;
                    lastRefPointId = "";
                    overwrite = true;
                }

                // Every replica copy writes into the share itself, not a per-copy folder, so
                // patches apply to the disk files the imported VM points at.
                bkpFolder = sharePath;
                Utility.log("LastCopy: " + lastCopy);
                Utility.log("CopyNumber: " + copyNumber.ToString());
                Utility.log("LastRefPointID: " + lastRefPointId);
                imageManagementService = GenericWmi.GetImageManagementService(scope);
                snapshotService = RCTHyperV.VmSnapshot.GetVirtualMachineSnapshotService(scope);
                varglobal.listIni = new IniFile(listIniPath, true);
                string fileConfig = varglobal.listIni.IniReadValue(vmSection, "FileConfig");
                string diskNames = varglobal.listIni.IniReadValue(vmSection, "DiskNames");
                string snapshots = varglobal.listIni.IniReadValue(vmSection, "Snapshots");
                CheckNoSnapshots(snapshots, vmName);

                // Only plain volume roots are collected here; CSVs are not handled, and a shadow
                // copy failure is not retried with DiskShadow, so it ends the run.
                if (!string.IsNullOrEmpty(diskNames))
                {
                    varglobal.vmVhdFiles = diskNames.TrimEnd('|').Split('|');
                    foreach (string vhdFile in varglobal.vmVhdFiles)
                    {
                        AddVolumeRoot(vhdFile, false);
                    }
                }
                if (!string.IsNullOrEmpty(fileConfig))
                {
                    varglobal.vmConfigFiles = fileConfig.TrimEnd('|').Split('|');
                    foreach (string configFile in varglobal.vmConfigFiles)
                    {
                        AddVolumeRoot(configFile, false);
                    }
                }

                List<VSS.HVCloneVolume> cloneVolumes = new List<VSS.HVCloneVolume>();
                for (int v = 0; v < varglobal.VOL_LIST.Count; v++)
                {
                    cloneVolumes.Add(new VSS.HVCloneVolume { Path = varglobal.VOL_LIST[v] });
                }
                if (cloneVolumes.Count == 0)
                {
                    Utility.log("No volumes found to snapshot. Please check path of configuration and virtual hard disk files.");
                }

                Utility.log("Creating VSS Shadow Copy components...");
                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "VSS");
                Thread.Sleep(2000);
                backupComponents = CreateBackupComponents();
                snapshotSetId = VSS.Functions.CreateSnapshotSet(cloneVolumes, backupComponents, VSS.Functions.VSS_BACKUP_TYPE.VSS_BT_COPY, VSS.Functions.VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP);
                Utility.log("VSS Snapshot Set created successfully.");
                vssDone = true;
                LinkSnapshotVolumes(cloneVolumes);

                // Any registered replica is destroyed after the shadow copy exists and before the
                // share's files are replaced; ReplicaCreated is saved as false so an interrupted
                // run still imports again next time.
                if (replicaCreated)
                {
                    if (replicaVm != null)
                    {
                        managementService.DestroySystem(ref replicaVm);
                    }
                    replicaCreated = false;
                    RCTini.IniWriteValue("BACKUP", "ReplicaCreated", replicaCreated.ToString());
                }

                // Unlike RCTBackup, missing configuration files are only logged and every copy
                // overwrites the file in place.
                foreach (string configFile in varglobal.vmConfigFiles)
                {
                    varglobal.vmConfig_vssPaths.Add(ToVssPath(configFile));
                }

                string configFolder = bkpFolder + "\\Virtual Machines";
                if (BackupType != "F")
                {
                    Utility.log("Creating backup configuration subdirectory: " + configFolder);
                    if (!Directory.Exists(configFolder))
                    {
                        Directory.CreateDirectory(configFolder);
                    }
                    Utility.log("Subdirectory created successfully.");
                }
                else if (!Directory.Exists(configFolder))
                {
                    Utility.log("Creating backup configuration subdirectory: " + configFolder);
                    Directory.CreateDirectory(configFolder);
                    Utility.log("Subdirectory created successfully.");
                }
                foreach (string configPath in varglobal.vmConfig_vssPaths)
                {
                    if (File.Exists(configPath))
                    {
                        string targetPath = configFolder + "\\" + Path.GetFileName(configPath);
                        Utility.log(string.Format("Starting copy of file: \"{0}\" to file \"{1}\"", configPath, targetPath));
                        CopyFileOverwrite(configPath, targetPath);
                        AddProcessedFile(targetPath);
                    }
                    else
                    {
                        Utility.log("Configuration file not found: " + configPath);
                    }
                }

                if (copyNumber > 0 || BackupType == "F")
                {
                    LoadRctIds(vmId, scope);
                }

                string disksFolder = CreateVmSnapshot(vmId);
                // Non-F replicas patch the existing disk copies when a reference point is known
                // and fall back to a full copy; F copies whole disks on every run.
                if (BackupType != "F")
                {
                    if (string.IsNullOrEmpty(lastRefPointId))
                    {
                        CopyFull(disksFolder);
                    }
                    else if (!PatchCopy(disksFolder, vmId))
                    {
                        CopyFull(disksFolder);
                    }
                    else
                    {
                        Utility.log("All disks have been patched successfully.");
                    }
                }
                else
                {
                    CopyFull(disksFolder);
                }

                // The copied definition is imported as a planned VM, its disk paths are pointed at
                // the share's Virtual Hard Disks folder, and it is renamed to replicaName with all
                // data roots set to replicaFolder.
                if (!replicaCreated)
                {
                    try
                    {
                        string definitionPath = Path.Combine(replicaFolder, string.Format("Virtual Machines\\{0}.vmcx", vmId));
                        ManagementObject importedDefinition = managementService.ImportSystemDefinition(definitionPath, Path.Combine(replicaFolder, "Snapshots"), false);
                        query = new ObjectQuery("SELECT * FROM Msvm_PlannedComputerSystem WHERE Name='" + EscapeWql(vmId) + "'");
                        ManagementObjectSearcher plannedSearcher = new ManagementObjectSearcher(remoteHvManagScope, query);
                        ManagementObject plannedSystem = WmiUtilities.GetFirstObjectFromCollection(plannedSearcher.Get());
                        query = new ObjectQuery("SELECT * FROM Msvm_VirtualSystemSettingData WHERE VirtualSystemIdentifier='" + EscapeWql(vmId) + "'  AND VirtualSystemType='Microsoft:Hyper-V:System:Planned' ");
                        FixUpUtilities.FixVhdPaths((string)plannedSystem["Name"], Path.Combine(replicaFolder, "Virtual Hard Disks"), remoteHvManagScope);
                        ManagementObjectSearcher plannedSettingsSearcher = new ManagementObjectSearcher(remoteHvManagScope, query);
                        ManagementObject plannedSettings = WmiUtilities.GetFirstObjectFromCollection(plannedSettingsSearcher.Get());
                        plannedSettings["ElementName"] = replicaName;
                        plannedSettings["ConfigurationDataRoot"] = replicaFolder;
                        plannedSettings["SnapshotDataRoot"] = replicaFolder;
                        plannedSettings["SwapFileDataRoot"] = replicaFolder;
                        managementService.ModifySystemSettings(plannedSettings);

                        List<ErrorWmi> validationErrors = new List<ErrorWmi>();
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "VALIDATION");
                        managementService.ValidatePlannedSystem(ref plannedSettings, ref validationErrors);
                        if (validationErrors.Count > 0)
                        {
                            RestoreUtils.Incompatibilities incompatibilities = new RestoreUtils.Incompatibilities(remoteHvManagScope);
                            Utility.log("Validation of the virtual machine failed.");
                            Utility.log("Starting to solve incompatibilities...");
                            varglobal.ini.IniWriteValue("SCAN", "IncompCount", validationErrors.Count.ToString());
                            int index = 0;
                            // Validation errors are stored under SCAN and INCOMPATIBILITIES in
                            // ErrorId order, then each is passed to the incompatibility handler in
                            // the same order.
                            foreach (ErrorWmi error in validationErrors.OrderBy(error => error.ErrorId))
                            {
                                varglobal.ini.IniWriteValue("INCOMPATIBILITIES", index.ToString(), string.Join("|", new string[] { error.ErrorId, error.ErrorMessage, error.ErrorSource }));
                                index++;
                            }
                            List<bool> fixResults = new List<bool>(validationErrors.Count);
                            foreach (ErrorWmi error in validationErrors.OrderBy(error => error.ErrorId))
                            {
                                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "FIX");
                                fixResults.Add(incompatibilities.FixIncompatibility(error));
                            }
                            // If any fix fails, the import stops and the replica run fails.
                            if (fixResults.Contains(false))
                            {
                                Utility.log("Validation of the virtual machine failed.");
                                throw new Exception("Validation of the virtual machine failed.");
                            }
                        }
                        // The planned VM is realized only when a second validation passes; the
                        // imported definition object is destroyed afterwards, and a run that did
                        // not realize the VM fails.
                        if (managementService.ValidatePlannedSystem(ref plannedSettings, ref validationErrors))
                        {
                            varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "RESTORE");
                            managementService.RealizePlannedSystem(ref plannedSettings);
                            replicaCreated = true;
                            RCTini.IniWriteValue("BACKUP", "ReplicaCreated", replicaCreated.ToString());
                        }
                        managementService.DestroySystem(ref importedDefinition);
                        if (!replicaCreated)
                        {
                            throw new Exception("Validation of the virtual machine failed.");
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                ConvertOrDeleteSnapshot(vmId, copyNumber == 0 || BackupType == "I" || BackupType == "FI", BackupType);

                CommitBackup(mainBackupFolder, vmId, vmName, BackupType, copyNumber, "");
            }
            catch (AggregateException aggregateException)
            {
                // A task failure during a replica run is recorded and rolled back like other errors.
                varglobal.status = "F";
                // The error text is the first inner message, or the aggregate's own message
                // without one; deleteShare true lets cleanup remove a share created by the run.
                varglobal.Risultato = "E";
                UpdateLastWrite();
                WriteAggregateErrors(aggregateException);
                CleanupFailedBackup(vmId, vmName, BackupType, aggregateException.InnerException != null ? aggregateException.InnerException.Message : aggregateException.Message, true);
            }
            catch (Exception ex)
            {
                LogError("HvpError", ex);
                varglobal.status = "F";
                varglobal.Risultato = "E";
                CleanupFailedBackup(vmId, vmName, BackupType, ex.Message, true);
            }

            // The share is removed after both outcomes; if cleanup already removed it, the query
            // finds none and nothing happens.
            DeleteShare(remoteCimManagScope, replicaInstance);
            if (backupComponents != null && vssDone)
            {
                ReleaseVssSnapshot(backupComponents, snapshotSetId);
            }
        }

        /// <summary>
        /// Deletes each Win32_Share named replicaInstance through its Delete method. A return value
        /// of 0 is recorded as True under SHAREDEL; any other value sets result E, records False
        /// and throws with the code.
        /// </summary>
        public static void DeleteShare(ManagementScope scope, string replicaInstance)
        {
            ObjectQuery query = new ObjectQuery(string.Format(CultureInfo.InvariantCulture, "SELECT * FROM {0} WHERE NAME='{1}'", "WIN32_Share", replicaInstance));
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
            {
                using (ManagementObjectCollection shares = searcher.Get())
                {
                    if (shares != null && shares.Count != 0)
                    {
                        foreach (ManagementObject share in shares)
                        {
                            Utility.log("Delete hs for share : " + replicaInstance);
                            uint result = (uint)share.InvokeMethod("Delete", (ManagementBaseObject)null, (InvokeMethodOptions)null)["ReturnValue"];
                            if (result == 0u)
                            {
                                Utility.log("Hs deleted successfully");
                                varglobal.ini.IniWriteValue("SHAREDEL", replicaInstance, "True");
                            }
                            else
                            {
                                varglobal.ini.IniWriteValue("SHAREDEL", replicaInstance, "False");
                                varglobal.Risultato = "E";
                                throw new Exception("Error " + result.ToString() + " while deleting share named: " + replicaInstance);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the current UTC time as yyyyMMddHHmmss to STATUS/LastWrite; called before and
        /// after long steps as a heartbeat.
        /// </summary>
        private static void UpdateLastWrite()
        {
            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
        }

        /// <summary>
        /// Turns each CRLF, lone CR or lone LF into a space so a message fits on one log line:
        /// "a\r\nb" becomes "a b".
        /// </summary>
        private static string SingleLine(string text)
        {
            return Regex.Replace(text, "\\r\\n?|\\n", " ");
        }

        /// <summary>
        /// Escapes a value for a single-quoted WQL string: backslashes are doubled first, then
        /// apostrophes get a backslash, so "C:\VMs\it's" becomes "C:\\VMs\\it\'s". Doubling first
        /// keeps the added backslashes from being doubled again.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Stores the id and message in varglobal, then logs them with source, stack trace and
        /// HRESULT.
        /// </summary>
        private static void LogError(string errorId, Exception ex)
        {
            varglobal.ErrorID = errorId;
            varglobal.Error = ex.Message;
            Utility.log(varglobal.ErrorID + ": " + SingleLine(varglobal.Error));
            Utility.log("ErrorSource: " + ex.Source);
            Utility.log("ErrorStackTrace: " + ex.StackTrace);
            Utility.log("ErrorCode: " + ex.HResult.ToString());
        }

        /// <summary>
        /// The first inner exception goes to THREAD_ERROR, then each inner exception to
        /// THREAD_ERROR_0, THREAD_ERROR_1 and so on; an HRESULT of 0 is written as an empty value.
        /// varglobal.Error ends up holding the last inner message.
        /// </summary>
        private static void WriteAggregateErrors(AggregateException aggregateException)
        {
            Exception inner = aggregateException.InnerException;
            if (inner != null)
            {
                varglobal.Error = inner.Message;
                varglobal.ErrorID = "HvpAggError";
                Utility.log("EXC-" + inner.Message);
                Utility.log("EXC-" + inner.StackTrace);
                Utility.log("EXC-" + inner.Source);
                varglobal.ini.IniWriteValue("THREAD_ERROR", "HRESULT", inner.HResult == 0 ? "" : inner.HResult.ToString());
                varglobal.ini.IniWriteValue("THREAD_ERROR", "DATE", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                varglobal.ini.IniWriteValue("THREAD_ERROR", "MESSAGE", inner.Message);
                UpdateLastWrite();
            }
            int index = 0;
            foreach (Exception threadException in aggregateException.InnerExceptions)
            {
                string section = "THREAD_ERROR_" + index.ToString();
                varglobal.Error = threadException.Message;
                Utility.log(index.ToString() + "-" + threadException.Message);
                Utility.log(index.ToString() + "-" + threadException.StackTrace);
                Utility.log(index.ToString() + "-" + threadException.Source);
                varglobal.ini.IniWriteValue(section, "HRESULT", threadException.HResult == 0 ? "" : threadException.HResult.ToString());
                varglobal.ini.IniWriteValue(section, "DATE", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                varglobal.ini.IniWriteValue(section, "MESSAGE", threadException.Message);
                UpdateLastWrite();
                index++;
            }
        }

        /// <summary>
        /// Deletes a checkpoint that was not turned into a reference point, removes the replica
        /// share when it was created and deleteShare is set, discards the copy as noted below, and
        /// after an abort deletes the copy folder, logging only if that fails.
        /// </summary>
        private static void CleanupFailedBackup(string vmId, string vmName, string type, string errorMessage, bool deleteShare)
        {
            if (snapDone && !snapConverted)
            {
                SubFunctions.DeleteSnapshot(snapshotService, ref snap, vmId);
            }
            if (deleteShare && createdShare)
            {
                DeleteShare(remoteCimManagScope, replicaInstance);
            }
            if (mainBackupFolderCreated || overwrite && Directory.Exists(Utility.GetTempBackupFolderName(mainBackupFolder, vmId, copyNumber)))
            {
                // A rollback is done when this run created the main folder or set an old copy aside.
                DiscardBackup(mainBackupFolder, vmId, vmName, type, copyNumber, bkpFolder, errorMessage);
            }
            if (backupAborted)
            {
                try
                {
                    Directory.Delete(bkpFolder, true);
                }
                catch (Exception ex)
                {
                    Utility.log("Error in deleting backup folder " + mainBackupFolder + " after backup was aborted. - " + SingleLine(ex.Message));
                }
            }
        }

        /// <summary>
        /// Only a count that parses matters: an empty or non-numeric value passes silently, 0 logs
        /// and continues, and any higher count throws.
        /// </summary>
        private static void CheckNoSnapshots(string snapshots, string vmName)
        {
            int snapshotCount;
            if (!string.IsNullOrEmpty(snapshots) && int.TryParse(snapshots, out snapshotCount))
            {
                if (snapshotCount > 0)
                {
                    Utility.log("Snapshots found for the selected virtual machine. Backup will be terminated as the virtual machine can't have snapshots for this kind of backup.");
                    throw new Exception("Snapshots found for selected virtual machine: " + vmName);
                }
                Utility.log("No snapshots found on the selected vm. Backup can proceed to next phase.");
            }
        }

        /// <summary>
        /// Collects what must be shadow-copied for a list of files. On a cluster every known CSV is
        /// registered, and the file's volume root is added for each CSV whose name is not in the
        /// path: with CSVs A and B and a file on A, B does not match, so the file's root is added
        /// too. AddVolumeRoot ignores repeats.
        /// </summary>
        private static void AddSnapshotVolumes(string[] files, bool isCluster, List<CsvVolume> csvVolumes, string notOnCsvMessage)
        {
            foreach (string file in files)
            {
                Utility.log("Checking current file: " + file);
                if (isCluster)
                {
                    string upperFile = file.ToUpper();
                    foreach (CsvVolume csv in csvVolumes)
                    {
                        if (!varglobal.CSV_VOL_LIST.ContainsKey(csv.Name))
                        {
                            Utility.log("CSV " + csv.Name + " added to the list of to-snapshot CSVs.");
                            varglobal.CSV_VOL_LIST.Add(csv.Name, csv.Path);
                        }
                        if (!upperFile.Contains(csv.Name.ToUpper()))
                        {
                            Utility.log(notOnCsvMessage);
                            AddVolumeRoot(file, true);
                        }
                    }
                    continue;
                }
                AddVolumeRoot(file, true);
            }
        }

        /// <summary>
        /// Adds the upper-cased root of a path once: "d:\VMs\a.vhdx" adds "D:\". Upper case keeps
        /// "d:\" and "D:\" from becoming two volumes and matches the key ToVssPath looks up.
        /// </summary>
        private static void AddVolumeRoot(string file, bool logAdded)
        {
            string root = Path.GetPathRoot(file);
            if (!string.IsNullOrEmpty(root))
            {
                root = root.ToUpper();
            }
            if (!varglobal.VOL_LIST.Contains(root))
            {
                if (logAdded)
                {
                    Utility.log("Volume " + root + " added to the list of to-snapshot volumes.");
                }
                varglobal.VOL_LIST.Add(root);
            }
        }

        /// <summary>
        /// Rewrites a path onto its volume's snapshot link: the upper-cased root selects the link
        /// in VolumeVss and the rest of the path, from the separator after the root, is appended.
        /// With link "T:\tmp\L", "d:\VMs\a.vmcx" becomes "T:\tmp\L\VMs\a.vmcx". A root that was not
        /// shadow-copied throws KeyNotFoundException.
        /// </summary>
        private static string ToVssPath(string file)
        {
            string root = Path.GetPathRoot(file);
            return varglobal.VolumeVss[root.ToUpper()] + file.Substring(root.TrimEnd('\\', '/').Length);
        }

        /// <summary>
        /// Picks the 32-bit or 64-bit VSS entry point from the pointer size of the running process.
        /// </summary>
        private static VSS.IVssBackupComponents CreateBackupComponents()
        {
            VSS.IVssBackupComponents components;
            if (IntPtr.Size == 4)
            {
                Utility.log("Creating VSS Shadow Copy components...");
                VSS.NativeMethods.CreateVssBackupComponents(out components);
            }
            else
            {
                Utility.log("Creating 64 bit VSS Shadow Copy components...");
                VSS.NativeMethods.CreateVssBackupComponents64(out components);
            }
            return components;
        }

        /// <summary>
        /// For each volume, the part inside the braces of the original volume name, "X" in
        /// "\\?\Volume{X}\", names a symbolic link in varglobal.tempFolder pointing at the shadow
        /// device; an existing folder of that name is removed first. VolumeVss.Add throws on a
        /// repeated volume path.
        /// </summary>
        private static void LinkSnapshotVolumes(List<VSS.HVCloneVolume> volumes)
        {
            foreach (VSS.HVCloneVolume volume in volumes)
            {
                string volumeId = volume.SnapshotProperties.OriginalVolumeName.Replace("\\\\?\\Volume{", "").TrimEnd('\\').TrimEnd('}');
                string linkPath = varglobal.tempFolder.TrimEnd('\\') + "\\" + volumeId;
                varglobal.mklinkPathList.Add(linkPath);
                if (Directory.Exists(linkPath))
                {
                    Directory.Delete(linkPath, true);
                }
                Utility.log(string.Format("Creating link for: {0} - {1}", linkPath, volume.SnapshotProperties.SnapshotDeviceObject));
                Utility.MKLink(linkPath, volume.SnapshotProperties.SnapshotDeviceObject, Utility.SYMBOLIC_LINK_FLAG.Directory);
                varglobal.VolumeVss.Add(volume.Path, linkPath);
            }
        }

        /// <summary>
        /// Removes the links first, then signals backup completion, deletes the snapshot set and
        /// releases the COM object, refreshing the heartbeat between steps.
        /// </summary>
        private static void ReleaseVssSnapshot(VSS.IVssBackupComponents backupComponents, Guid snapshotSetId)
        {
            Utility.log("Deleting VSS junction points...");
            foreach (string linkPath in varglobal.mklinkPathList)
            {
                if (Directory.Exists(linkPath))
                {
                    Directory.Delete(linkPath, true);
                }
            }
            Utility.log("All VSS junction points deleted successfully.");
            Utility.log("Completing backup...");
            VSS.Functions.CallAsyncMethod(new VSS.Functions.VssAsyncMethod(backupComponents.BackupComplete));
            UpdateLastWrite();
            Utility.log("Deleting snapshots and releasing backup components...");
            long deletedSnapshots;
            Guid nonDeletedSnapshotId;
            backupComponents.DeleteSnapshots(snapshotSetId, 2, true, out deletedSnapshots, out nonDeletedSnapshotId);
            UpdateLastWrite();
            if (Marshal.IsComObject(backupComponents))
            {
                Marshal.ReleaseComObject(backupComponents);
            }
            Utility.log("Snapshots deleted successfully.");
            UpdateLastWrite();
        }

        /// <summary>
        /// Resolves lastRefPointId to its reference point and, for each disk in order, the matching
        /// RCT id, so varglobal.vmVhdRctIds[i] belongs to varglobal.vmVhdFiles[i]. A missing
        /// reference point or RCT id throws and fails the run.
        /// </summary>
        private static void LoadRctIds(string vmId, ManagementScope scope)
        {
            if (string.IsNullOrEmpty(lastRefPointId))
            {
                return;
            }
            Utility.log("Retrieving ReferencePoint - Id: " + lastRefPointId);
            ManagementObject referencePoint = RCTHyperV.ReferencePoint.GetReferecencePointById(vmId, lastRefPointId, scope);
            if (referencePoint == null)
            {
                Utility.log("Last ReferencePoint Id " + lastRefPointId + " was not found.");
                throw new Exception("Rerefence Point not found: " + lastRefPointId);
            }
            Utility.log("Reference Point has been found");
            string[] rctIdentifiers = (string[])referencePoint["ResilientChangeTrackingIdentifiers"];
            string[] diskIdentifiers = (string[])referencePoint["VirtualDiskIdentifiers"];
            int index = 0;
            varglobal.vmVhdRctIds = new string[varglobal.vmVhdFiles.Length];
            foreach (string vhdFile in varglobal.vmVhdFiles)
            {
                Utility.log("Getting RCT file for virtual hard disk: " + vhdFile);
                string rctId = SubFunctions.GetMatchingRctId(diskIdentifiers, rctIdentifiers, vhdFile, scope);
                if (string.IsNullOrEmpty(rctId))
                {
                    Utility.log("RCT file not found for virtual hard disk: " + vhdFile);
                    throw new Exception("RCT not found for vhd " + vhdFile);
                }
                Utility.log("RCT file retrieved successfully.");
                varglobal.vmVhdRctIds[index] = rctId;
                index++;
            }
        }

        /// <summary>
        /// Takes an application-consistent checkpoint and retries crash-consistent when that
        /// returns null. The disks folder is created before the null check, so it exists even when
        /// both attempts fail and the run throws. The checkpoint's InstanceID and UTC time go to
        /// this copy's section, and snapDone lets cleanup delete it.
        /// </summary>
        private static string CreateVmSnapshot(string vmId)
        {
            UpdateLastWrite();
            varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "SNAP");
            Thread.Sleep(2000);
            snap = RCTHyperV.VmSnapshot.CreateSnapshot(snapshotService, vmId, RCTHyperV.VmSnapshot.ConsistencyLevel.ApplicationConsistent);
            if (snap == null)
            {
                Utility.log("Error in taking Application Consistent snapshot. Trying to create Crash Consistent snapshot of the vm.");
                snap = RCTHyperV.VmSnapshot.CreateSnapshot(snapshotService, vmId, RCTHyperV.VmSnapshot.ConsistencyLevel.CrashConsistent);
            }
            string disksFolder = bkpFolder + "\\Virtual Hard Disks";
            if (!Directory.Exists(disksFolder))
            {
                Utility.log("Creating backup disks subdirectory: " + disksFolder);
                Directory.CreateDirectory(disksFolder);
                Utility.log("Subdirectory created successfully.");
            }
            else
            {
                Utility.log("Disks subdirectory already exists: " + disksFolder);
            }
            if (snap == null)
            {
                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "SNAP_ERR");
                Utility.log("Error while creating snapshot for the VM. Backup failed.");
                throw new Exception("Error in creating snapshot.");
            }
            Utility.log("Snapshot created successfully for the virtual machine.");
            snapDone = true;
            UpdateLastWrite();
            varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "SNAP_OK");
            Thread.Sleep(2000);
            string snapshotId = (string)snap["InstanceID"];
            RCTini.IniWriteValue(copyNumber.ToString(), "SnapshotId", snapshotId);
            RCTini.IniWriteValue(copyNumber.ToString(), "DateTime", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
            return disksFolder;
        }

        /// <summary>
        /// Converts the checkpoint to a reference point, passing the tracking file and copy number,
        /// or deletes it. A failed conversion deletes the checkpoint and throws either way, the
        /// message telling whether it is still on the VM; a failed deletion also throws.
        /// </summary>
        private static void ConvertOrDeleteSnapshot(string vmId, bool convertToReferencePoint, string type)
        {
            if (convertToReferencePoint)
            {
                if (SubFunctions.ConvertToRefPoint(snapshotService, ref snap, RCTini, copyNumber, type))
                {
                    Utility.log("Snapshot converted successfully to reference point.");
                    snapConverted = true;
                }
                else
                {
                    Utility.log("Error in converting snapshot to reference point. Snapshot will be deleted.");
                    if (SubFunctions.DeleteSnapshot(snapshotService, ref snap, vmId))
                    {
                        throw new Exception("Error in converting snapshot to reference point. Snapshot has been deleted successfully.");
                    }
                    throw new Exception("Error in converting snapshot to reference point. Pending snapshot on the vm.");
                }
            }
            else if (!SubFunctions.DeleteSnapshot(snapshotService, ref snap, vmId))
            {
                throw new Exception("Error in deleting snapshot. Pending snapshot on the vm.");
            }
        }

        /// <summary>
        /// Runs an overwriting copy as a task on the abort token and blocks until it ends; a
        /// failure or cancellation reaches the caller as AggregateException.
        /// </summary>
        private static void CopyFileOverwrite(string source, string target)
        {
            CustomFileCopier fileCopier = new CustomFileCopier(source, target);
            Task.Run(() => { fileCopier.CopyOverwrite(abortTokenSource.Token); }, abortTokenSource.Token).Wait();
        }

        /// <summary>
        /// Counts a written file, keeps its path for the ProcessedFiles list written at commit, and
        /// publishes the count.
        /// </summary>
        private static void AddProcessedFile(string path)
        {
            varglobal.ProcessedFiles++;
            varglobal.ProcessedFilesList.Add(path);
            varglobal.ini.IniWriteValue("BACKUP", "ProcessedFiles", varglobal.ProcessedFiles.ToString());
        }

        /// <summary>
        /// Creates &lt;diskId&gt;.ictm in the disks folder with the disk's id, size, block size,
        /// path, type and file name; CopyChangedBlocks adds the range entries later.
        /// </summary>
        private static IniFile CreateChangesIni(string folder, RCTHyperV.VirtualHardDiskSettingData settings, string vhdFile)
        {
            IniFile changesIni = new IniFile(folder + "\\" + settings.VirtualDiskId + ".ictm", true);
            changesIni.IniWriteValue("DISK", "VirtualDiskId", settings.VirtualDiskId);
            changesIni.IniWriteValue("DISK", "MaxInternalSize", settings.MaxInternalSize.ToString());
            changesIni.IniWriteValue("DISK", "BlockSize", settings.BlockSize.ToString());
            changesIni.IniWriteValue("DISK", "Path", settings.Path);
            changesIni.IniWriteValue("DISK", "DiskType", settings.DiskType.ToString());
            changesIni.IniWriteValue("DISK", "DiskName", Path.GetFileName(vhdFile));
            return changesIni;
        }

        /// <summary>
        /// Queries changed ranges over the whole disk, offset 0 to MaxInternalSize, since the RCT
        /// id at the same index, records the range count and sums the lengths: lengths 512 and 1024
        /// give 1536.
        /// </summary>
        private static RCTHyperV.DiskChanges GetDiskChanges(string vmId, int diskIndex, RCTHyperV.VirtualHardDiskSettingData settings, IniFile changesIni, out ulong changesTotalSize)
        {
            string vhdFile = varglobal.vmVhdFiles[diskIndex];
            RCTHyperV.DiskChanges changes;
            Utility.log("Getting Virtual Hard Disk changes for disk: " + vhdFile);
            RCTHyperV.VmImage.GetVirtualDiskChanges(vmId, imageManagementService, vhdFile, varglobal.vmVhdRctIds[diskIndex], null, 0ul, settings.MaxInternalSize, out changes);
            Utility.log("Virtual Hard Disk changes retrieved successfully.");
            changesIni.IniWriteValue("DISK", "TotalChanges", changes.ChangedByteLengths.Length.ToString());
            changesTotalSize = 0ul;
            for (int c = 0; c < changes.ChangedByteLengths.Length; c++)
            {
                changesTotalSize += changes.ChangedByteLengths[c];
            }
            return changes;
        }

        /// <summary>
        /// A .vhd extension in any case opens as VHD; every other extension, .vhdx included, opens
        /// as VHDX.
        /// </summary>
        private static DiscUtils.VirtualDisk OpenDisk(string path, FileAccess access)
        {
            if (Path.GetExtension(path).ToUpper() == ".VHD")
            {
                return new DiscUtils.Vhd.Disk(path, access);
            }
            return new DiscUtils.Vhdx.Disk(path, access);
        }

        /// <summary>
        /// Copies each changed range in buffers of DiffCopyBufferSize bytes. With patchInPlace the
        /// target is moved to the same offset; otherwise writes append, leaving the ranges back to
        /// back. Range c's offset and size go to section c of the .ictm. When changesTotalSize is 0
        /// all ranges are empty, the inner loop never runs and the progress division is not
        /// reached.
        /// </summary>
        private static void CopyChangedBlocks(Stream source, Stream target, RCTHyperV.DiskChanges changes, IniFile changesIni, ulong changesTotalSize, bool patchInPlace)
        {
            long written = 0L;
            int progressCounter = varglobal.DefaultRaiseProgressCounter;
            for (int c = 0; c < changes.ChangedByteLengths.Length; c++)
            {
                ulong blockCopied = 0ul;
                source.Position = (long)changes.ChangedByteOffsets[c];
                if (patchInPlace)
                {
                    target.Position = (long)changes.ChangedByteOffsets[c];
                }
                long blockEnd = (long)(changes.ChangedByteOffsets[c] + changes.ChangedByteLengths[c]);
                if (!patchInPlace)
                {
                    varglobal.ini.IniWriteValue("BACKUP", "CurrentSubOperation", "WriteConfig");
                }
                changesIni.IniWriteValue(c.ToString(), "of", changes.ChangedByteOffsets[c].ToString());
                changesIni.IniWriteValue(c.ToString(), "sz", changes.ChangedByteLengths[c].ToString());
                if (!patchInPlace)
                {
                    varglobal.ini.IniWriteValue("BACKUP", "CurrentSubOperation", "WriteBuffer");
                }
                // The loop ends when the source reaches the range end; toRead caps a read at the
                // bytes left, so a 1024-byte range with a 4096-byte buffer takes one read of 1024.
                while (source.Position < blockEnd)
                {
                    // The TaskCanceledException thrown here is not wrapped, so RCTBackup's general
                    // catch handles it, while PatchCopy turns it into false.
                    if (backupAborted)
                    {
                        throw new TaskCanceledException("Backup aborted by user.");
                    }
                    byte[] buffer = new byte[varglobal.DiffCopyBufferSize];
                    int toRead = (int)Math.Min((ulong)buffer.Length, changes.ChangedByteLengths[c] - blockCopied);
                    int read = source.Read(buffer, 0, toRead);
                    target.Write(buffer, 0, read);
                    written += read;
                    blockCopied += (ulong)read;
                    // Percentage of all changed bytes written so far; the cast truncates, so 1 of
                    // 3 bytes reports 33, and it is written every DefaultRaiseProgressCounter
                    // buffers.
                    double progress = written * 100d / changesTotalSize;
                    varglobal.ProcessedSize += read;
                    varglobal.CurrentVmProcessedSize += read;
                    progressCounter--;
                    if (progressCounter == 0)
                    {
                        UpdateLastWrite();
                        varglobal.ini.IniWriteValue("BACKUP", "Progress", ((int)progress).ToString());
                        varglobal.ini.IniWriteValue("BACKUP", "ProcessedSize", varglobal.ProcessedSize.ToString());
                        progressCounter = varglobal.DefaultRaiseProgressCounter;
                    }
                }
            }
        }

        /// <summary>
        /// Name and path of a cluster shared volume from the pipe lists in RCTBackup; the name is
        /// matched against file paths and the path keys the shadow-copy link.
        /// </summary>
        internal class CsvVolume
        {
            public string Name { get; set; }
            public string Path { get; set; }
        }
    }
}
