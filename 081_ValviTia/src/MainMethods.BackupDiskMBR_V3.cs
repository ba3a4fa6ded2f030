/*
 * Backs up one MBR disk under a Volume Shadow Copy snapshot with changed-block tracking (CBT) and
 * takes one of three paths. The first writes a whole VHD or VHDX image. The second patches an
 * existing full image with only the changed extents. The third writes per-partition data files for
 * incremental, differential or later full copies. Volume entries from the comma-separated
 * volumesToSnapshot list are matched to disk partitions by position, and the run writes a
 * bkpcfg.ibin description of the disk and its partitions. Job settings and progress go to the
 * shared varglobal.ini and CBTini files. On success CommitBackup records the copy and the snapshot
 * set is completed and deleted; any exception instead records the error and calls DiscardBackup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using DiscUtils;
using DiscUtils.Ntfs;
using DiscUtils.Streams;
using DiskCloningClasses;
using DiscUtils.Partitions;
using ValviTia.CBT;
using ValviTia.Utility;
using Microsoft.Win32.SafeHandles;

namespace ValviTia
{
    public partial class MainMethods
    {
        /// <summary>
        /// The result is reported through varglobal.result, varglobal.ini and the log rather than a
        /// return value. realDestPath receives the image path inside the backup folder created for
        /// this run. It is set as soon as that folder exists, so the caller has it even when a
        /// later step throws. diskIndex is used both as text, to name ini sections, and as a
        /// number, to open the physical disk. volumesToSnapshot must hold one entry per partition,
        /// in partition order.
        /// </summary>
        internal static void BackupDiskMBR_V3(string diskId, string diskIndex, string partitions, string volumesToSnapshot, string winVolume, string winPartIndex, string outputFormat, string formatSubtype, string outputPath, int maxNofCopies, string backupType, bool resetCbtArg, string networkUser, string networkPass, string IMPusername, string IMPpassword, string CheckFile, string JobName, string SourceVolumesIncluded,ref string realDestPath)
        {
            // Runs before any native VSS or bitmap call further down, so those calls have their
            // libraries available.
            LoadCbtDlls();

            Utilities.log("CBT Backup of MBR Disk to " + outputFormat + " format has started.");

            // The request is recorded under a per-disk section, e.g. DISKDATA_1 for disk "1".
            // OutputPathArg keeps the path as passed in. OutputPath is written later, with the
            // path rebuilt inside this run's backup folder.
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "VolumeToSnapshot", volumesToSnapshot);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinVolume", winVolume);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinPartIndex", winPartIndex);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputFormat", outputFormat);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputPathArg", outputPath);

            // The STATUS section is what other readers of varglobal.ini see while the run is
            // active. CurrentPartition is cleared because no partition has been started yet.
            varglobal.ini.IniWriteValue("STATUS", "CurrentFile", outputPath);
            varglobal.ini.IniWriteValue("STATUS", "CurrentDisk", diskIndex);
            varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", "");
            varglobal.ini.IniWriteValue("STATUS", "Status", "C");

            // A new CurrentBackup is created for each run. Later steps read BackupFolder,
            // DoPatching and CurrentCopyNumber from it, and those values are filled in by the
            // calls that follow. The method itself never assigns them directly.
            CurrentBackup = new CbtBackup();
            uint diskIndexInt;

            // If diskIndex is not a number, diskIndexInt is left at 0. That value later replaces
            // the disk number reported by the volume scan, so it decides which physical disk is
            // opened.
            uint.TryParse(diskIndex, out diskIndexInt);

            // Example: an outputPath of D:\Backups\Disk1.vhdx gives D:\Backups as the main folder,
            // Disk1.vhdx as the file name, and D:\Backups\Disk1 as CurrentDiskFolder. The file
            // name is kept here so it can be re-attached to the per-run folder once that exists.
            string mainBackupFolder = Path.GetDirectoryName(outputPath);
            string outputFilename = Path.GetFileName(outputPath);

            CurrentBackup.MainBackupFolder = mainBackupFolder;

            string diskFolderName = Path.GetFileNameWithoutExtension(outputPath);
            CurrentBackup.CurrentDiskFolder = Path.Combine(CurrentBackup.MainBackupFolder, diskFolderName);

            // Impersonation is attempted only when both the user name and the password are
            // non-empty. A null result is only logged and the backup goes on under the process's
            // own identity. The object is disposed only in the error handler at the end.
            Impersonation impersonation = null;
            if (!string.IsNullOrEmpty(IMPusername) && !string.IsNullOrEmpty(IMPpassword))
            {
                Utilities.log("Impersonation credentials passed to Ixlebex. Process will impersonate the user: " + IMPusername);
                impersonation = MyNetworkUtility.GetImpersonationRights(IMPusername,IMPpassword);
                if (impersonation == null)
                {
                    Utilities.log("Object Impersonation is null. Verify.");
                }
            }

            // The network connection targets the directory of the destination, not the file. It is
            // opened before any folder is created there.
            if (!string.IsNullOrEmpty(networkUser) && !string.IsNullOrEmpty(networkPass))
            {
                Utilities.log("Network credentials passed to ValviTia. Connection will be created for destination path: " + Path.GetDirectoryName(outputPath));
                MyNetworkUtility.GetNetworkAccess(Path.GetDirectoryName(outputPath), networkUser, networkPass);
            }

            try
            {
                IVssBackupComponents backupObject;
                int errorCodeVSSbackupCompoents = 0;
                // Starts at uint.MaxValue until GatherVolumes reports the disk that holds the
                // volumes.
                uint backupSourceDisk = uint.MaxValue;
                bool forceFullCopy = false;

                // String.Split keeps empty entries, so "a,,b" gives three entries and partition 1
                // is skipped later. The index of an entry is the index of the disk partition it
                // stands for.
                string[] sourceVolume = volumesToSnapshot.Split(',');

                CurrentBackup.CurrentBackupDate = DateTime.UtcNow;
                CurrentBackup.BackupType = backupType;
                CurrentBackup.MaxNumberOfCopies = maxNofCopies;
                CurrentBackup.ResetCbt = resetCbtArg;

                // The value returned by CheckVolumesCbtStatus replaces the ResetCbt set just
                // above. It may also change resetCbtArg and forceFullCopy through their ref
                // parameters. forceFullCopy is copied into CurrentBackup on the next line.
                CurrentBackup.ResetCbt = Functions.CheckVolumesCbtStatus(sourceVolume, ref resetCbtArg, ref forceFullCopy);

                CurrentBackup.ForceFullCopy = forceFullCopy;

                // mainBackupFolder is passed by ref, so after this call it may no longer equal the
                // directory of the original outputPath. The incremental full-copy patch path later
                // opens whatever path it holds.
                CreateBackupFolderStructure(ref mainBackupFolder, diskIndex);

                // The destination is rebuilt as BackupFolder plus the original file name. Every
                // image written or opened below uses this value, not the path that was passed in.
                outputPath = Path.Combine(CurrentBackup.BackupFolder, outputFilename);
                realDestPath = outputPath;
                varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputPath", outputPath);
                Utilities.log("ResetCBT Value:" + CurrentBackup.ResetCbt.ToString());
                Utilities.log("BackupType: " + CurrentBackup.BackupType);
                // The patching flag is mirrored into the shared globals, so code outside this
                // method can tell that the current disk is being patched rather than copied.
                varglobal.currentDiskIsPatching = CurrentBackup.DoPatching;

                if (CurrentBackup.DoPatching)
                {
                    Utilities.log(string.Format("Patching full copy (that is, copy: {0} out of: {1})", CurrentBackup.CurrentCopyNumber, CurrentBackup.MaxNumberOfCopies));
                }
                else
                {
                    Utilities.log(string.Format("CurrentCopyNumber: {0} out of: {1}" , CurrentBackup.CurrentCopyNumber,CurrentBackup.MaxNumberOfCopies));
                }

                Utilities.log("Volumes that will be snapshot: " + volumesToSnapshot);
                Utilities.log("Gathering volumes...");
                // GatherVolumes returns one CloneVolume for each volume it accepts and also
                // reports the disk that holds them. An empty result means no snapshot is taken,
                // and backupObject stays null.
                var cloneVolumeList = Functions.GatherVolumes(sourceVolume, out backupSourceDisk, CurrentBackup.ResetCbt, true);
                Utilities.log("Volumes gathered successfully.");

                // Whatever disk GatherVolumes reported, the number parsed from diskIndex wins.
                // Every later disk access opens backupSourceDisk.
                if (backupSourceDisk != diskIndexInt)
                {
                    backupSourceDisk = diskIndexInt;
                }

                // This state supports the optional check of one file before and after the backup.
                // filePartToVerify is a 0-based partition index, and checksumSrcFile holds the
                // source hash as lowercase hex.
                bool verificationCompleted = false;
                string checksumSrcFile = "";
                bool checkSumTheFile = false;

                int diskToVerify=0;
                int filePartToVerify = 0;
                string fileToVerify="";

                // Each diskId gets its own subfolder under the default bitmap folder. The folder
                // is created if it does not exist, because CreateSnapshotSet is given it as its
                // merge-map destination.
                string mergeMapDestPath = Path.Combine(varglobal.DefaulBitmapFolder, diskId);

                if (!Directory.Exists(mergeMapDestPath))
                    Directory.CreateDirectory(mergeMapDestPath);

                // A snapshot set is created only when at least one volume was gathered. Otherwise
                // backupObject is null and the VSS completion and cleanup at the end are skipped.
                if (cloneVolumeList.Count > 0)
                {
                    // A pointer size of 4 bytes means a 32-bit process, which uses the 32-bit
                    // entry point; otherwise the 64-bit one is called. The return code is stored
                    // in errorCodeVSSbackupCompoents.
                    if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                        errorCodeVSSbackupCompoents = NativeMethods.CreateVssBackupComponents(out backupObject);
                    else
                        errorCodeVSSbackupCompoents = NativeMethods.CreateVssBackupComponents64(out backupObject);

                    Utilities.log("Starting VSS Snapshot set...");
                    // The set is requested as a VSS copy backup in the CBT context. snapshotSetId
                    // is a field, so the same id reaches DeleteSnapshots at the end of the try
                    // block.
                    snapshotSetId = Functions.CreateSnapshotSet(cloneVolumeList, backupObject, VSS_BACKUP_TYPE.VSS_BT_COPY, VSS_SNAPSHOT_CONTEXT.VSS_ENTER_CBT_CONTEXT, varglobal.SetContainerFlag, mergeMapDestPath, CurrentBackup);
                    Utilities.log("VSS Snapshot set created successfully.");
                }
                else
                {
                    backupObject = null;
                }

                // The same source details are written to both CBTini and varglobal.ini.
                // IsWindowsDisk is "true" whenever winVolume is non-empty.
                CBTini.IniWriteValue("BACKUP", "SourceDiskIndex", diskIndex);
                CBTini.IniWriteValue("BACKUP", "SourceDiskId", diskId);
                CBTini.IniWriteValue("BACKUP", "SourceComputerName", Environment.MachineName);
                CBTini.IniWriteValue("BACKUP", "SourceJobName", JobName);
                CBTini.IniWriteValue("BACKUP", "SourceVolumesIncluded", SourceVolumesIncluded);
                CBTini.IniWriteValue("BACKUP", "FullExtension",outputFormat);
                CBTini.IniWriteValue("BACKUP", "IsWindowsDisk", string.IsNullOrEmpty(winVolume) ? "false" : "true");

                varglobal.ini.IniWriteValue("BACKUP", "SourceDiskIndex", diskIndex);
                varglobal.ini.IniWriteValue("BACKUP", "SourceDiskId", diskId);
                varglobal.ini.IniWriteValue("BACKUP", "SourceComputerName", Environment.MachineName);
                varglobal.ini.IniWriteValue("BACKUP", "SourceJobName", JobName);
                varglobal.ini.IniWriteValue("BACKUP", "SourceVolumesIncluded", SourceVolumesIncluded);
                varglobal.ini.IniWriteValue("BACKUP", "FullExtension", outputFormat);
                varglobal.ini.IniWriteValue("BACKUP", "IsWindowsDisk", string.IsNullOrEmpty(winVolume) ? "false" : "true");

                varglobal.ini.IniWriteValue("BACKUP", "BackupType", CurrentBackup.BackupType);
                varglobal.ini.IniWriteValue("BACKUP", "MaxNumberOfCopies", CurrentBackup.MaxNumberOfCopies.ToString());

                // number_copiedFiles numbers the entries of the DISK_<index>_COPIEDFILES section:
                // 0, 1, 2 and so on, one for each file copied in this run. It is reset here so
                // numbering restarts for every disk.
                varglobal.number_copiedFiles = 0;

                // Branch choice. A first copy that is not a patch writes a full image, and so does
                // any type "F" run with maxNofCopies above 1. Example: type "F", maxNofCopies 3
                // and DoPatching true still takes this branch. So the patch branch below runs only
                // for "F" with maxNofCopies of 1 or less. Every other case reaches the final
                // per-partition branch.
                if (((CurrentBackup.CurrentCopyNumber == 0) && !CurrentBackup.DoPatching) ||
                     (CurrentBackup.BackupType == "F" && maxNofCopies > 1))
                {
                    // The physical disk is held open for the whole full-image write and disposed
                    // when this block ends.
                    using (var rawDisk = new DiskCloningClasses.Disk(backupSourceDisk))
                    {
                        // bkpcfg.ibin in this run's folder describes the disk for later use. The
                        // date is the UTC backup date in yyyyMMdd form, e.g. 20240115.
                        var IniX = new IniFile(Path.Combine(CurrentBackup.BackupFolder, "bkpcfg.ibin"), true);

                        IniX.IniWriteValue("HEADER", "date", CurrentBackup.CurrentBackupDate.ToString("yyyyMMdd"));
                        IniX.IniWriteValue("HEADER", "diskId", diskId);
                        IniX.IniWriteValue("HEADER", "diskIndex", diskIndex);
                        IniX.IniWriteValue("HEADER", "bkpType", CurrentBackup.BackupType);
                        IniX.IniWriteValue("PARTITIONS", "count", rawDisk.Partitions.Count.ToString());


                        CBTini.IniWriteValue("BACKUP", "SourceDiskSize", rawDisk.Capacity.ToString());

                        // The builder starts from the source disk's partition layout. Partition
                        // contents are replaced one at a time below, with snapshot streams or raw
                        // partition streams.
                        var diskImageBuilder = new BiosPartitionedDiskBuilder(rawDisk);
                        // Both geometries are captured once. They are stamped into the output
                        // image, and the BIOS geometry is also applied to each NTFS snapshot
                        // before its cluster size is read.
                        var diskChsGeometry = rawDisk.BiosGeometry;
                        var diskLbaGeometry = rawDisk.Geometry;

                        varglobal.ini.IniWriteValue("SOURCEDISK", "Capacity", rawDisk.Capacity.ToString());
                        varglobal.ini.IniWriteValue("SOURCEDISK", "IdeGeometry", rawDisk.Geometry.ToString());
                        varglobal.ini.IniWriteValue("SOURCEDISK", "BiosGeometry", rawDisk.BiosGeometry.ToString());


                        Utilities.log("Starting preliminary image verification...");
                        // CheckFile has the form disk|partition|path with a 1-based partition.
                        // Example: "1|2|\Windows\a.dll" gives disk 1, partition index 1 and the
                        // file \Windows\a.dll. A missing field or a non-numeric value throws, and
                        // the outer handler discards the backup.
                        if (!string.IsNullOrEmpty(CheckFile))
                        {
                            var checkSumArgs = CheckFile.Split('|');
                            diskToVerify = int.Parse(checkSumArgs[0]);
                            filePartToVerify = int.Parse(checkSumArgs[1]) - 1;
                            fileToVerify = checkSumArgs[2];
                        }
                        // The pre-backup hash is taken only when the disk named in CheckFile is
                        // the disk being backed up.
                        if (diskToVerify == backupSourceDisk)
                        {
                            checkSumTheFile = true;
                            try
                            {
                                // The file is read through the NTFS parser from the live disk
                                // partition, not from the VSS snapshot. The SHA-256 is formatted
                                // as lowercase hex with the dashes removed, e.g. bytes 0xAB 0x01
                                // become "ab01".
                                using (var partition = SparseStream.FromStream(rawDisk.Partitions.Partitions[filePartToVerify].Open(), Ownership.None))
                                using (var ntfsFs = new DiscUtils.Ntfs.NtfsFileSystem(partition))
                                using (SHA256 sha256 = SHA256.Create())
                                using (Stream fileStream = ntfsFs.OpenFile(fileToVerify, FileMode.Open, FileAccess.Read))
                                {
                                    byte[] hashValue = sha256.ComputeHash(fileStream);
                                    checksumSrcFile = BitConverter.ToString(hashValue).Replace("-", "").ToLowerInvariant();
                                }
                                Utilities.log("Preliminary image verification completed.");
                            }
                            catch (Exception ex)
                            {
                                // Failing to read or hash the source file turns off the
                                // post-backup verification. The backup itself carries on.
                                checkSumTheFile = false;
                                verificationCompleted = false;
                                Utilities.log("Unable to complete preliminary part of image verification.");
                                Utilities.log(ex.Message);
                                Utilities.log(ex.Source);
                                Utilities.log(ex.StackTrace);
                            }

                        }

                        // mustAbort is cleared before the timer starts. The timer runs
                        // CheckForAbort immediately and then every 5 seconds, and it is stored in
                        // the shared timer field.
                        varglobal.mustAbort = false;
                        timer = new System.Threading.Timer((e) =>
                        {
                            CheckForAbort();
                        }, null, TimeSpan.Zero, TimeSpan.FromSeconds(5));

                        // partitionIndex must move forward on every path through the loop body.
                        // The skip path increments it itself before continue.
                        int partitionIndex = 0;

                        foreach (var currVol in sourceVolume)
                        {
                            // The partition stream is opened before the skip check, so geometry
                            // and size are recorded in bkpcfg.ibin even for skipped partitions.
                            // Ownership.None leaves the partition's underlying stream open.
                            SparseStream backupStream = SparseStream.FromStream(rawDisk.Partitions[partitionIndex].Open(), Ownership.None);

                            Utilities.log(string.Format("Partition {0}: FirstSector: {1} - LastSector: {2} - SectorCount: {3}",
                            partitionIndex, rawDisk.Partitions[partitionIndex].FirstSector, rawDisk.Partitions[partitionIndex].LastSector,
                            rawDisk.Partitions[partitionIndex].SectorCount));

                            // Each partition gets its own section, e.g. P_0 and P_1. size is the
                            // partition stream length in bytes.
                            IniX.IniWriteValue(string.Format("P_{0}", partitionIndex), "firstSector", rawDisk.Partitions[partitionIndex].FirstSector.ToString());
                            IniX.IniWriteValue(string.Format("P_{0}", partitionIndex), "lastSector", rawDisk.Partitions[partitionIndex].LastSector.ToString());
                            IniX.IniWriteValue(string.Format("P_{0}", partitionIndex), "sectorCount", rawDisk.Partitions[partitionIndex].SectorCount.ToString());
                            IniX.IniWriteValue(string.Format("P_{0}", partitionIndex), "size", backupStream.Length.ToString());

                            // A skipped partition gets no cbt_status or bitmap_name entries, and
                            // its builder content is not replaced.
                            if (String.IsNullOrEmpty(sourceVolume[partitionIndex]))
                            {
                                Utilities.log("Skipping Partition " + partitionIndex);
                                partitionIndex++;
                                continue;
                            }

                            #region "If part was indexed, add partial CBT support and include only changed clusters"
                            // Entries longer than three characters take the CBT path. Non-empty
                            // entries of one to three characters fall through to the
                            // whole-partition copy.
                            if (!String.IsNullOrEmpty(sourceVolume[partitionIndex]) && sourceVolume[partitionIndex].Length > 3)
                            {
                                // The CBT volume is found by an exact match between its Path and
                                // the volume list entry for this partition.
                                CloneVolume currCbtVol = cloneVolumeList.Where((cv) => (cv.Path == sourceVolume[partitionIndex])).FirstOrDefault();
                                // The CBT status is stored both as a name and as its integer
                                // value. Partitions without CBT use 99 and "disabled" instead.
                                IniX.IniWriteValue(string.Format("P_{0}", partitionIndex), "cbt_status", currCbtVol.cbtStatus.ToString());
                                IniX.IniWriteValue(string.Format("P_{0}", partitionIndex), "cbt_status_int", ((int)currCbtVol.cbtStatus).ToString());

                                IniX.IniWriteValue(string.Format("P_{0}", partitionIndex), "bitmap_name", Path.GetFileName(currCbtVol.bitmapPath));

                                // There are three sources for the allocation bitmap, tried in this
                                // order. The control-code bitmap is used when BitmapSize is
                                // non-zero. The long bitmap is used when BitmapSize is zero. The
                                // NTFS $Bitmap file is used when either call throws.
                                bool bitmapFromIOCTL = false;
                                bool useLongBitmap = false;
                                List<byte[]> bitmapFromLongBitmap = new List<byte[]>();
                                NativeMethods.VOLUME_BITMAP_BUFFER bitmap = new NativeMethods.VOLUME_BITMAP_BUFFER();

                                try
                                {
                                    // Opens the snapshot device, not the live volume, so the
                                    // bitmap matches the frozen data being copied.
                                    SafeFileHandle backupFileHandle = Win32Wrapper.OpenSharedHandle(currCbtVol.SnapshotProperties.SnapshotDeviceObject);
                                    bitmap = Win32Wrapper.GetVolumeBitmap(backupFileHandle);

                                    // A BitmapSize of 0 is taken to mean the bitmap did not fit,
                                    // and the long form is read as a list of byte arrays instead.
                                    if (bitmap.BitmapSize == 0)
                                    {
                                        Utilities.log("Using long bitmap...");
                                        useLongBitmap = true;
                                        bitmapFromLongBitmap = Win32Wrapper.ReadLongBitmap(backupFileHandle);
                                    }
                                    else
                                    {
                                        long IOCTLnumberOfClusters = bitmap.BitmapSize;
                                        Utilities.log("IOCTLNumberOfClusters: " + IOCTLnumberOfClusters);
                                        bitmapFromIOCTL = true;
                                    }

                                    backupFileHandle.Close();
                                    backupFileHandle.Dispose();
                                }
                                catch (Exception ex)
                                {
                                    Utilities.log("Error in getting bitmap using control code.");
                                    Utilities.log("Message: " + ex.Message);
                                    Utilities.log("StackTrace: " + ex.StackTrace);
                                    Utilities.log("Source: " + ex.Source);
                                    Utilities.log("$Bitmap file will be used.");
                                    bitmapFromIOCTL = false;
                                    useLongBitmap = false;
                                }

                                // The snapshot volume is opened with the length of the source
                                // extent. After Snapshot(), writes through the wrapper are
                                // recorded in the wrapper instead of reaching the snapshot volume,
                                // so the NTFS parser cannot change it.
                                var snapshotVolume = new Volume(currCbtVol.SnapshotProperties.SnapshotDeviceObject, currCbtVol.SourceExtent.ExtentLength, false);
                                var snapshotStream = new SnapshotStream(snapshotVolume.Content, Ownership.None);
                                snapshotStream.Snapshot();

                                var fsExtents = new List<StreamExtent>();
                                // Only a volume detected as NTFS can supply a $Bitmap file or have
                                // its cluster size read through the NTFS parser. Every other
                                // volume uses the volume data's cluster size.
                                if (NtfsFileSystem.Detect(snapshotStream))
                                {
                                    try
                                    {
                                        byte[] bitmapContents;
                                        long numberOfClusters;
                                        int clusterSize;

                                        using (var snapshotFs = new NtfsFileSystem(snapshotStream))
                                        {
                                            // System, hidden and metafiles must be visible, or the
                                            // $Bitmap metafile cannot be opened by name.
                                            snapshotFs.NtfsOptions.HideSystemFiles = false;
                                            snapshotFs.NtfsOptions.HideHiddenFiles = false;
                                            snapshotFs.NtfsOptions.HideMetafiles = false;

                                            //Read in the bitmap file from the snapshoted volume
                                            using (var bitmapStream = snapshotFs.OpenFile(@"$Bitmap", FileMode.Open))
                                            {
                                                // The buffer is sized to the whole $Bitmap file and
                                                // filled by repeated reads until Read returns 0. A
                                                // single Read may return fewer bytes than were asked
                                                // for.
                                                bitmapContents = new byte[bitmapStream.Length];

                                                int read = 0;
                                                int r = bitmapStream.Read(bitmapContents, 0, bitmapContents.Length - read);
                                                while (r > 0)
                                                {
                                                    read = read + r;
                                                    r = bitmapStream.Read(bitmapContents, read, bitmapContents.Length - read);
                                                }
                                            }

                                            //SPECIAL BIOS CHS GEOMETRY ALLOCATION UNIT FIX FOR MBR DISKS (INSTEAD OF LBA)
                                            Utilities.log("Clustersize before UpdateBiosGeometry: " + snapshotFs.ClusterSize);
                                            // The cluster size is read only after the BIOS
                                            // geometry is applied. The values before and after are
                                            // both logged, so any difference shows up in the log.
                                            snapshotFs.UpdateBiosGeometry(diskChsGeometry);
                                            clusterSize = (int)snapshotFs.ClusterSize;
                                            Utilities.log("Clustersize after UpdateBiosGeometry: " + snapshotFs.ClusterSize);
                                        }

                                        // $Bitmap holds one bit per cluster. A 4,096-byte bitmap
                                        // therefore stands for 32,768 clusters. The count is only
                                        // logged.
                                        numberOfClusters = bitmapContents.Length * 8L;
                                        Utilities.log("BitmapLength: " + bitmapContents.Length);
                                        Utilities.log("NumberOfClusters: " + numberOfClusters);

                                        // Even when $Bitmap was read successfully, the
                                        // control-code or long bitmap is used if one was obtained.
                                        // $Bitmap is used only when both are absent. In every case
                                        // the chosen bitmap is turned into the extents the
                                        // partition image will contain.
                                        if (bitmapFromIOCTL)
                                        {
                                            fsExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmap.Buffer, clusterSize));
                                        }
                                        else if (useLongBitmap)
                                        {
                                            Functions.FixBitmapExtents(bitmapFromLongBitmap, clusterSize, out fsExtents);
                                        }
                                        else
                                        {
                                            //Bitmap contains one bit per cluster, as a simple byte-array.
                                            fsExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmapContents, clusterSize));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Utilities.log("Error occured while accessing NTFS filesystem.");
                                        Utilities.log("Error Message: " + ex.Message);
                                        Utilities.log("Error Source: " + ex.Source);
                                        Utilities.log("Error StackTrace: " + ex.StackTrace);
                                        Utilities.log("Trying to use IOCTL bitmap for getting volume extents.");
                                        Utilities.log("Clustersize: " + snapshotVolume.VolumeData.BytesPerCluster);

                                        int clusterSize = (int)snapshotVolume.VolumeData.BytesPerCluster;
                                        if (bitmapFromIOCTL)
                                        {
                                            fsExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmap.Buffer, clusterSize));
                                        }
                                        else if (useLongBitmap)
                                        {
                                            Functions.FixBitmapExtents(bitmapFromLongBitmap, clusterSize, out fsExtents);
                                        }
                                        else
                                        {
                                            if (bitmapFromLongBitmap.Count == 0)
                                            {
                                                Utilities.log("Invalid IOCTL bitmap.");
                                            }
                                            throw new Exception("Unable to retrieve a valid bitmap for the current volume.");
                                        }
                                    }
                                }
                                else
                                {
                                    // The non-NTFS path mirrors the NTFS fallback: it needs a
                                    // bitmap from the control code or the long bitmap, or it
                                    // throws.
                                    Utilities.log("Non-NTFS volume detected (ReFs).");
                                    Utilities.log("Clustersize: " + snapshotVolume.VolumeData.BytesPerCluster);
                                    int clusterSize = (int)snapshotVolume.VolumeData.BytesPerCluster;
                                    if (bitmapFromIOCTL)
                                    {
                                        fsExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmap.Buffer, clusterSize));
                                    }
                                    else if (useLongBitmap)
                                    {
                                        Functions.FixBitmapExtents(bitmapFromLongBitmap, clusterSize, out fsExtents);
                                    }
                                    else
                                    {
                                        if (bitmapFromLongBitmap.Count == 0)
                                        {
                                            Utilities.log("Invalid IOCTL bitmap.");
                                        }
                                        throw new Exception("Unable to retrieve a valid bitmap for the current volume.");
                                    }
                                }

                                // The last extent is trimmed so it ends at the partition length.
                                // Example: partition length 1,000,000,000 and last extent start
                                // 999,948,288 with length 65,536 end at 1,000,013,824. The extent
                                // is replaced by one of length 51,712.
                                if (fsExtents.Count > 0)
                                {
                                    StreamExtent lastExtent = fsExtents.Last();
                                    Utilities.log(string.Format("LastExtent - Start: {0} - Length: {1} - PartitionStreamLength: {2}",
                                        lastExtent.Start, lastExtent.Length, backupStream.Length));
                                    if ((lastExtent.Start + lastExtent.Length) > backupStream.Length)
                                    {
                                        long modifiedLength = backupStream.Length - lastExtent.Start;
                                        StreamExtent modifiedLastExtent = new StreamExtent(lastExtent.Start, modifiedLength);
                                        Utilities.log(string.Format("FIXED-LastExtent - Start: {0} - Length: {1}", modifiedLastExtent.Start, modifiedLastExtent.Length));
                                        fsExtents.RemoveAt(fsExtents.Count - 1);
                                        fsExtents.Add(modifiedLastExtent);
                                    }
                                }

                                // Only the listed extents report data. The rest of the snapshot
                                // reads as sparse, so the image writer can leave unallocated
                                // clusters out.
                                var snapshotPartitionContent = SparseStream.FromStream(snapshotStream, Ownership.None, fsExtents);

                                // The builder partition is matched by byte offset, taking 512
                                // bytes per sector. Example: FirstSector 2048 gives 1,048,576,
                                // which must equal the volume's StartingOffset.
                                for (int i = 0; i < diskImageBuilder.PartitionTable.Partitions.Count; ++i)
                                {
                                    PartitionInfo diskPartitionInfo = diskImageBuilder.PartitionTable.Partitions[i];
                                    if ((diskPartitionInfo.FirstSector * 512) == currCbtVol.SourceExtent.StartingOffset)
                                    {
                                        diskImageBuilder.SetPartitionContent(i, snapshotPartitionContent);
                                    }
                                }
                            }
                            #endregion
                            else
                            {
                                // A partition without CBT is copied whole from the live disk, not
                                // from a snapshot.
                                IniX.IniWriteValue(string.Format("P_{0}", partitionIndex), "cbt_status_int", 99.ToString());
                                IniX.IniWriteValue(string.Format("P_{0}", partitionIndex), "cbt_status", "disabled");
                                IniX.IniWriteValue(string.Format("P_{0}", partitionIndex), "bitmap_name", "");

                                var fileBackupDriveStream = SparseStream.FromStream(((BiosPartitionTable)rawDisk.Partitions).Partitions[partitionIndex].Open(), Ownership.None);

                                for (int i = 0; i < diskImageBuilder.PartitionTable.Partitions.Count; ++i)
                                {
                                    PartitionInfo diskPartitionInfo = diskImageBuilder.PartitionTable.Partitions[i];
                                    // Both sides use the same sector-times-512 form, so this
                                    // matches the builder partition that starts at the same sector
                                    // as the source partition.
                                    if ((diskPartitionInfo.FirstSector * 512) == ((BiosPartitionTable)rawDisk.Partitions).Partitions[partitionIndex].FirstSector * 512)
                                    {
                                        diskImageBuilder.SetPartitionContent(i, fileBackupDriveStream);
                                    }
                                }
                            }

                            partitionIndex++;
                        }

                        // Build combines the disk layout with the per-partition contents into one
                        // stream covering the whole disk.
                        var diskImage = diskImageBuilder.Build();
                        Utilities.log("Writing out disk image...");

                        // Any format other than "VHD", in any letter case, produces a VHDX image.
                        string currentOperation = outputFormat.ToUpper();
                        if (currentOperation != "VHD")
                        {
                            // The output is a dynamic disk with an IDE adapter type and the same
                            // geometry as the source.
                            DiscUtils.Vhdx.DiskBuilder diskBuilder = new DiscUtils.Vhdx.DiskBuilder();
                            diskBuilder.DiskType = DiscUtils.Vhdx.DiskType.Dynamic;
                            diskBuilder.GenericAdapterType = DiscUtils.GenericDiskAdapterType.Ide;

                            diskBuilder.Geometry = diskLbaGeometry;
                            diskBuilder.BiosGeometry = diskChsGeometry;
                            diskBuilder.Content = (SparseStream)diskImage;

                            string destinationFilename = Path.GetFileName(outputPath);
                            // Build returns the file specifications for the image, named after the
                            // destination file. Each one is opened and pumped to outputPath with
                            // FileMode.Create.
                            DiskImageFileSpecification[] files = diskBuilder.Build(destinationFilename).ToArray();

                            for (int i = 0; i < files.Length; ++i)
                            {

                                using (SparseStream vhdxStream = (SparseStream)files[i].OpenStream())
                                {
                                    using (var fileStream = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                    {
                                        StreamPump pump = new StreamPump();

                                        // The pump copies in chunks of 524,288 bytes. Sparse
                                        // regions of the input are not copied as data.
                                        pump.SparseChunkSize = 512 * 1024;
                                        pump.InputStream = vhdxStream;
                                        pump.OutputStream = fileStream;

                                        long totalBytes = 0;

                                        // The total of all stored extents is the 100% mark for the
                                        // progress display.
                                        foreach (var currentExtent in vhdxStream.Extents)
                                        {
                                            totalBytes = totalBytes + currentExtent.Length;
                                        }

                                        DateTime start = DateTime.Now;
                                        // The handler reads files[i]; Run completes within the
                                        // same loop iteration, so i is still current when the
                                        // handler runs.
                                        pump.ProgressEvent += (o, e) => ShowProgress(files[i].Name, totalBytes, start, o, e);

                                        pump.Run();

                                        Utilities.log("Disk image has been written successfully.");
                                        fileStream.Close();
                                        vhdxStream.Close();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Same steps as the VHDX branch, but the pump keeps its default chunk
                            // size.
                            DiscUtils.Vhd.DiskBuilder diskBuilder = new DiscUtils.Vhd.DiskBuilder();
                            diskBuilder.DiskType = DiscUtils.Vhd.FileType.Dynamic;
                            diskBuilder.GenericAdapterType = DiscUtils.GenericDiskAdapterType.Ide;

                            diskBuilder.Geometry = diskLbaGeometry;
                            diskBuilder.BiosGeometry = diskChsGeometry;
                            diskBuilder.Content = (SparseStream)diskImage;

                            string destinationFilename = Path.GetFileName(outputPath);
                            DiskImageFileSpecification[] files = diskBuilder.Build(destinationFilename).ToArray();

                            for (int i = 0; i < files.Length; ++i)
                            {

                                using (SparseStream vhdxStream = (SparseStream)files[i].OpenStream())
                                {
                                    using (var fileStream = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                    {
                                        StreamPump pump = new StreamPump();
                                        pump.InputStream = vhdxStream;
                                        pump.OutputStream = fileStream;

                                        long totalBytes = 0;

                                        foreach (var currentExtent in vhdxStream.Extents)
                                        {
                                            totalBytes = totalBytes + currentExtent.Length;
                                        }

                                        DateTime start = DateTime.Now;
                                        pump.ProgressEvent += (o, e) => ShowProgress(files[i].Name, totalBytes, start, o, e);

                                        pump.Run();

                                        Utilities.log("Disk image has been written successfully.");
                                        fileStream.Close();
                                        vhdxStream.Close();
                                    }
                                }
                            }
                        }

                        // The written image is reopened, and the same file in the same partition
                        // index is hashed. The backup counts as successful whether or not the
                        // hashes match. Only the log and varglobal.verificationStatus differ.
                        if (checkSumTheFile)
                        {
                            // Only VHDX and VHD images are reopened for the check. For any other
                            // format varglobal.verificationStatus is set to false without a
                            // comparison.
                            Utilities.log("Verifying backupped disk...");
                            string operationType = outputFormat.ToUpper();
                            if (operationType == "VHDX")
                            {
                                // The image is reopened from disk, and the file is hashed from the
                                // partition with the same index used for the source hash.
                                using (DiscUtils.Vhdx.Disk vhdxDisk = new DiscUtils.Vhdx.Disk(outputPath, FileAccess.ReadWrite))
                                using (SparseStream destPartitionStream = SparseStream.FromStream(vhdxDisk.Partitions.Partitions[filePartToVerify].Open(), Ownership.None))
                                using (var destNtfsFs = new DiscUtils.Ntfs.NtfsFileSystem(destPartitionStream))
                                {
                                    using (SHA256 sha256 = SHA256.Create())
                                    using (Stream fileStreamTemp = destNtfsFs.OpenFile(fileToVerify, FileMode.Open, FileAccess.Read))
                                    {
                                        string destFileSha256;
                                        byte[] hashValue = sha256.ComputeHash(fileStreamTemp);
                                        destFileSha256 = BitConverter.ToString(hashValue).Replace("-", "").ToLowerInvariant();

                                        if (checksumSrcFile != destFileSha256)
                                        {
                                            Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                            verificationCompleted = false;
                                        }
                                        else
                                        {
                                            Utilities.log("Verification completed with success!");
                                            verificationCompleted = true;
                                        }
                                    }
                                    destPartitionStream.Close();
                                    vhdxDisk.Dispose();
                                }
                            }
                            else if (operationType == "VHD")
                            {
                                using (DiscUtils.Vhd.Disk vhdxDisk = new DiscUtils.Vhd.Disk(outputPath, FileAccess.ReadWrite))
                                using (SparseStream destPartitionStream = SparseStream.FromStream(vhdxDisk.Partitions.Partitions[filePartToVerify].Open(), Ownership.None))
                                using (var destNtfsFs = new DiscUtils.Ntfs.NtfsFileSystem(destPartitionStream))
                                {
                                    using (SHA256 sha256 = SHA256.Create())
                                    using (Stream fileStreamTemp = destNtfsFs.OpenFile(fileToVerify, FileMode.Open, FileAccess.Read))
                                    {
                                        string destFileSha256;
                                        byte[] hashValue = sha256.ComputeHash(fileStreamTemp);
                                        destFileSha256 = BitConverter.ToString(hashValue).Replace("-", "").ToLowerInvariant();

                                        if (checksumSrcFile != destFileSha256)
                                        {
                                            Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                            verificationCompleted = false;
                                        }
                                        else
                                        {
                                            Utilities.log("Verification completed with success!");
                                            verificationCompleted = true;
                                        }
                                    }

                                    destPartitionStream.Close();
                                    vhdxDisk.Dispose();
                                }
                            }
                            // verificationStatus is written only when a source hash was taken.
                            // Otherwise it keeps whatever value it already had.
                            varglobal.verificationStatus = verificationCompleted;
                        }

                    }
                }
                else if (CurrentBackup.BackupType == "F" && CurrentBackup.DoPatching)
                {
                    // currentDiskPatchSize is reset and then grows by the changed-byte count of
                    // each CBT volume patched below.
                    varglobal.currentDiskPatchSize = 0;
                    Utilities.log("Patching full disk copy with new/modified blocks...");
                    // Opens the existing image at outputPath to be patched in place, together with
                    // the live source disk for partition sizes and non-CBT copies.
                    using (VirtualDisk currentVHD = GetVhdHandle(outputPath, outputFormat))
                    using (var rawDisk = new DiskCloningClasses.Disk(backupSourceDisk))
                    {
                        // bkpcfg.ibin is rewritten with the same HEADER and PARTITIONS keys as a
                        // full copy. This path does not record the disk capacity or geometry.
                        var iniPatch = new IniFile(Path.Combine(CurrentBackup.BackupFolder, "bkpcfg.ibin"), true);
                        iniPatch.IniWriteValue("HEADER", "date", CurrentBackup.CurrentBackupDate.ToString("yyyyMMdd"));
                        iniPatch.IniWriteValue("HEADER", "diskId", diskId);
                        iniPatch.IniWriteValue("HEADER", "diskIndex", diskIndex);
                        iniPatch.IniWriteValue("HEADER", "bkpType", CurrentBackup.BackupType);
                        iniPatch.IniWriteValue("PARTITIONS", "count", rawDisk.Partitions.Count.ToString());

                        varglobal.mustAbort = false;
                        timer = new System.Threading.Timer((e) =>
                        {
                            CheckForAbort();
                        }, null, TimeSpan.Zero, TimeSpan.FromSeconds(5));

                        int partitionIndex = 0;

                        // Partitions are walked in the same order and with the same skip rules as
                        // the full-image path. The image partition at the same index receives the
                        // data.
                        foreach (var currVol in sourceVolume)
                        {
                            // Each partition stream is disposed at the end of its iteration,
                            // including when it is skipped.
                            using (SparseStream partitionStream = ((BiosPartitionTable)rawDisk.Partitions)[partitionIndex].Open())
                            {
                                Utilities.log(string.Format("Partition {0}: FirstSector: {1} - LastSector: {2} - SectorCount: {3}",
                                                            partitionIndex, rawDisk.Partitions[partitionIndex].FirstSector, rawDisk.Partitions[partitionIndex].LastSector,
                                                            rawDisk.Partitions[partitionIndex].SectorCount));

                                iniPatch.IniWriteValue(string.Format("P_{0}", partitionIndex), "firstSector", rawDisk.Partitions[partitionIndex].FirstSector.ToString());
                                iniPatch.IniWriteValue(string.Format("P_{0}", partitionIndex), "lastSector", rawDisk.Partitions[partitionIndex].LastSector.ToString());
                                iniPatch.IniWriteValue(string.Format("P_{0}", partitionIndex), "sectorCount", rawDisk.Partitions[partitionIndex].SectorCount.ToString());
                                iniPatch.IniWriteValue(string.Format("P_{0}", partitionIndex), "size", partitionStream.Length.ToString());

                                if (String.IsNullOrEmpty(sourceVolume[partitionIndex]))
                                {
                                    Utilities.log("Skipping Partition " + partitionIndex);
                                    partitionIndex++;
                                    continue;
                                }

                                if (!String.IsNullOrEmpty(sourceVolume[partitionIndex]) && sourceVolume[partitionIndex].Length > 3)
                                {
                                    CloneVolume currCbtVol = cloneVolumeList.Where((cv) => (cv.Path == sourceVolume[partitionIndex])).FirstOrDefault();
                                    Utilities.log("Current Volume: " + currCbtVol.Path);
                                    iniPatch.IniWriteValue(string.Format("P_{0}", partitionIndex), "cbt_status", currCbtVol.cbtStatus.ToString());
                                    iniPatch.IniWriteValue(string.Format("P_{0}", partitionIndex), "cbt_status_int", ((int)currCbtVol.cbtStatus).ToString());

                                    long bitmapBytecount = 0;
                                    string bitmapPath = "";
                                    // GetCbtExtents supplies the changed extents, the path of the
                                    // bitmap they came from, and their total byte count. The byte
                                    // count is the 100% mark for this volume's progress.
                                    StreamExtent[] extentsArray = GetCbtExtents(currCbtVol, ref bitmapPath, out bitmapBytecount);
                                    long numberOfExtents = extentsArray.Length;
                                    varglobal.currentDiskPatchSize += (ulong)bitmapBytecount;

                                    iniPatch.IniWriteValue(string.Format("P_{0}", partitionIndex), "bitmap_name", Path.GetFileName(bitmapPath));

                                    Utilities.log("Patching volume: " + currCbtVol.Path);
                                    // CurrentFile is set to the main backup folder, not to the
                                    // image file.
                                    varglobal.ini.IniWriteValue("STATUS", "CurrentFile", mainBackupFolder);

                                    long readPatchBytesCount = 0;

                                    // Changed data is read from the VSS snapshot of the volume, so
                                    // every extent comes from the same point in time.
                                    var backupVol = new Volume(currCbtVol.SnapshotProperties.SnapshotDeviceObject, currCbtVol.SourceExtent.ExtentLength, true);
                                    SnapshotStream backupSnapshotStream = new SnapshotStream(backupVol.Content, Ownership.None);
                                    backupSnapshotStream.Snapshot();

                                    // The extent offsets are relative to the start of the
                                    // partition, so the snapshot stream and the image partition
                                    // stream are positioned at the same value.
                                    var vhdPartition = currentVHD.Partitions[partitionIndex];

                                    using (SparseStream vhdpartitionStream = vhdPartition.Open())
                                    {
                                        for (int i = 0; i < numberOfExtents; i++)
                                        {
                                            ulong bytesTransferred = 0;
                                            vhdpartitionStream.Position = extentsArray[i].Start;
                                            backupSnapshotStream.Position = extentsArray[i].Start;
                                            long writeEndPosition = extentsArray[i].Start + extentsArray[i].Length;

                                            while (backupSnapshotStream.Position < writeEndPosition)
                                            {
                                                // Each extent is copied in 1 MiB pieces. Example: an
                                                // extent of 2,621,440 bytes is read as 1,048,576,
                                                // then 1,048,576, then 524,288 bytes. The loop stops
                                                // when the snapshot position reaches the extent's
                                                // end.
                                                byte[] dataBuffer = new byte[1024 * 1024];
                                                int bytesInBuffer = 0;
                                                int amountRead = 0;
                                                ulong bytesRemaining = Math.Min((ulong)dataBuffer.Length, (ulong)extentsArray[i].Length - bytesTransferred);
                                                bytesInBuffer = (int)bytesRemaining;

                                                amountRead = backupSnapshotStream.Read(dataBuffer, 0, bytesInBuffer); //Read from volume snapshot
                                                vhdpartitionStream.Write(dataBuffer, 0, amountRead);//then write to backup VHDX disk
                                                readPatchBytesCount = readPatchBytesCount + amountRead; //Increase transferred patch
                                                bytesTransferred = bytesTransferred + (ulong)amountRead; //Add currently transferred bytes

                                                // Progress is per volume, since readPatchBytesCount
                                                // starts at 0 for each volume. Example: 3 MiB
                                                // patched out of 12 MiB changed gives 25. The
                                                // percentage is truncated to an integer in the ini
                                                // file.
                                                double percCompleted = ((double)readPatchBytesCount * 100.00d) / (double)bitmapBytecount;
                                                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                                                varglobal.ini.IniWriteValue("STATUS", "Progress", ((int)percCompleted).ToString());
                                                ShowProgressLite(currCbtVol.Path, percCompleted);
                                            }
                                        }
                                    }

                                    Utilities.log("Volume patched successfully.");
                                }
                                else
                                {
                                    // A partition without CBT overwrites the matching image
                                    // partition in full from the live disk. currPartFilename
                                    // serves only as the progress label.
                                    iniPatch.IniWriteValue(string.Format("P_{0}", partitionIndex), "cbt_status_int", 99.ToString());
                                    iniPatch.IniWriteValue(string.Format("P_{0}", partitionIndex), "cbt_status", "disabled");
                                    iniPatch.IniWriteValue(string.Format("P_{0}", partitionIndex), "bitmap_name", "");

                                    string currPartFilename = "P_" + partitionIndex + ".ibvhd";
                                    using (SparseStream vhdpartitionStream = ((BiosPartitionTable)currentVHD.Partitions)[partitionIndex].Open())
                                    {
                                        StreamPump pump = new StreamPump();

                                        pump.SparseChunkSize = 512 * 1024;
                                        pump.InputStream = partitionStream;
                                        pump.OutputStream = vhdpartitionStream;

                                        DateTime start = DateTime.Now;
                                        pump.ProgressEvent += (o, e) => ShowProgress(currPartFilename, partitionStream.Length, start, o, e);

                                        pump.Run();
                                    }
                                    Utilities.log("Partition copied successfully.");
                                }

                                partitionIndex++;
                            }
                        }

                        Utilities.log(outputPath + " file patched successfully.");
                    }
                }
                else
                {
                    // This branch handles incremental ("I") and differential ("D") copies. It also
                    // handles "F" copies that reach it, which are later copies, not patching, with
                    // maxNofCopies of 1 or less. Each partition produces separate output, either a
                    // patch of the main image or a P_<n>.ibvhd file.
                    using (var rawDisk = new DiskCloningClasses.Disk(backupSourceDisk))
                    {
                        var iniIncremental = new IniFile(Path.Combine(CurrentBackup.BackupFolder, "bkpcfg.ibin"), true);

                        iniIncremental.IniWriteValue("HEADER", "date", CurrentBackup.CurrentBackupDate.ToString("yyyyMMdd"));
                        iniIncremental.IniWriteValue("HEADER", "diskId", diskId);
                        iniIncremental.IniWriteValue("HEADER", "diskIndex", diskIndex);
                        iniIncremental.IniWriteValue("HEADER", "bkpType", CurrentBackup.BackupType);
                        iniIncremental.IniWriteValue("PARTITIONS", "count", rawDisk.Partitions.Count.ToString());

                        varglobal.ini.IniWriteValue("SOURCEDISK", "Capacity", rawDisk.Capacity.ToString());
                        varglobal.ini.IniWriteValue("SOURCEDISK", "IdeGeometry", rawDisk.Geometry.ToString());
                        varglobal.ini.IniWriteValue("SOURCEDISK", "BiosGeometry", rawDisk.BiosGeometry.ToString());

                        varglobal.mustAbort = false;
                        timer = new System.Threading.Timer((e) =>
                        {
                            CheckForAbort();
                        }, null, TimeSpan.Zero, TimeSpan.FromSeconds(5));

                        int partitionIndex = 0;

                        foreach (var currVol in sourceVolume)
                        {
                            string currPartFilename;

                            // The live partition stream is used to record the size and for the
                            // whole-partition copy when no CBT volume is present.
                            SparseStream partitionStream = SparseStream.FromStream(((BiosPartitionTable)rawDisk.Partitions).Partitions[partitionIndex].Open(), Ownership.None);

                            Utilities.log(string.Format("Partition {0}: FirstSector: {1} - LastSector: {2} - SectorCount: {3}",
                                                partitionIndex, rawDisk.Partitions[partitionIndex].FirstSector,
                                                rawDisk.Partitions[partitionIndex].LastSector, rawDisk.Partitions[partitionIndex].SectorCount));

                            iniIncremental.IniWriteValue(string.Format("P_{0}", partitionIndex), "firstSector", rawDisk.Partitions[partitionIndex].FirstSector.ToString());
                            iniIncremental.IniWriteValue(string.Format("P_{0}", partitionIndex), "lastSector", rawDisk.Partitions[partitionIndex].LastSector.ToString());
                            iniIncremental.IniWriteValue(string.Format("P_{0}", partitionIndex), "sectorCount", rawDisk.Partitions[partitionIndex].SectorCount.ToString());
                            iniIncremental.IniWriteValue(string.Format("P_{0}", partitionIndex), "size", partitionStream.Length.ToString());

                            if (String.IsNullOrEmpty(sourceVolume[partitionIndex]))
                            {
                                Utilities.log("Skipping Partition " + partitionIndex);
                                partitionIndex++;
                                continue;
                            }

                            #region "Begin Write incremental"

                            if (!String.IsNullOrEmpty(sourceVolume[partitionIndex]) && sourceVolume[partitionIndex].Length > 3)
                            {
                                // The CBT volume is found by the same exact Path match as in the
                                // full-image path.
                                CloneVolume currCbtVol = cloneVolumeList.Where((cv) => (cv.Path == sourceVolume[partitionIndex])).FirstOrDefault();

                                iniIncremental.IniWriteValue(string.Format("P_{0}", partitionIndex), "cbt_status", currCbtVol.cbtStatus.ToString());
                                iniIncremental.IniWriteValue(string.Format("P_{0}", partitionIndex), "cbt_status_int", ((int)currCbtVol.cbtStatus).ToString());

                                long bitmapBytecount = 0;
                                string bitmapPath = "";

                                // The changed extents are fetched before the bitmap files are
                                // copied. The data copy below uses these extents, not the copied
                                // files.
                                StreamExtent[] extentsArray = GetCbtExtents(currCbtVol, ref bitmapPath, out bitmapBytecount);
                                long numberOfExtents = extentsArray.Length;

                                iniIncremental.IniWriteValue(string.Format("P_{0}", partitionIndex), "bitmap_name", Path.GetFileName(bitmapPath));

                                //copy bitmap file
                                try
                                {
                                    varglobal.ini.IniWriteValue("STATUS", "CurrentOperation", "CopyBitmap");
                                    string outputBitmap;

                                    if (CurrentBackup.BackupType == "I")
                                    {
                                        outputBitmap = Path.Combine(CurrentBackup.BackupFolder, Path.GetFileName(currCbtVol.previousBitmapPath));
                                        File.Copy(currCbtVol.previousBitmapPath, outputBitmap);
                                        varglobal.ini.IniWriteValue("DISK_" + diskIndex + "_COPIEDFILES", varglobal.number_copiedFiles.ToString(), outputBitmap);
                                        varglobal.number_copiedFiles++;

                                        outputBitmap = Path.Combine(CurrentBackup.BackupFolder, Path.GetFileName(currCbtVol.previousLogmapPath));
                                        File.Copy(currCbtVol.previousLogmapPath, outputBitmap);
                                        varglobal.ini.IniWriteValue("DISK_" + diskIndex + "_COPIEDFILES", varglobal.number_copiedFiles.ToString(), outputBitmap);
                                        varglobal.number_copiedFiles++;

                                        string mergedBitmapPath = currCbtVol.previousBitmapPath + ".merged";
                                        outputBitmap = Path.Combine(CurrentBackup.BackupFolder, Path.GetFileName(mergedBitmapPath));
                                        File.Copy(mergedBitmapPath, outputBitmap);
                                        varglobal.ini.IniWriteValue("DISK_" + diskIndex + "_COPIEDFILES", varglobal.number_copiedFiles.ToString(), outputBitmap);
                                        varglobal.number_copiedFiles++;
                                    }
                                    else if (CurrentBackup.BackupType == "D")
                                    {
                                        //copy bitmap map of D-1 full backup as first backupset file
                                        if (CurrentBackup.CurrentCopyNumber == 1)
                                        {
                                            string mergedBitmapPath = currCbtVol.previousBitmapPath + ".merged";
                                            outputBitmap = Path.Combine(CurrentBackup.BackupFolder, Path.GetFileName(mergedBitmapPath));
                                            File.Copy(mergedBitmapPath, outputBitmap);
                                            varglobal.ini.IniWriteValue("DISK_" + diskIndex + "_COPIEDFILES", varglobal.number_copiedFiles.ToString(), outputBitmap);
                                            varglobal.number_copiedFiles++;
                                        }
                                        else
                                        {// if this is not the first diff file, copy merged bitmap of current diff backup
                                            string mergedBitmapPath = currCbtVol.previousBitmapPath + ".diff.merged";
                                            outputBitmap = Path.Combine(CurrentBackup.BackupFolder, Path.GetFileName(mergedBitmapPath));
                                            File.Copy(mergedBitmapPath, outputBitmap);
                                            varglobal.ini.IniWriteValue("DISK_" + diskIndex + "_COPIEDFILES", varglobal.number_copiedFiles.ToString(), outputBitmap);
                                            varglobal.number_copiedFiles++;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Utilities.log("Error in copying bitmap files to destination.");
                                    Utilities.log("ErrorMessage: " + ex.Message);
                                    Utilities.log("ErrorStackTrace: " + ex.StackTrace);
                                    Utilities.log("ErrorSource: " + ex.Source);
                                }

                                iniIncremental.IniWriteValue(string.Format("P_{0}", partitionIndex), "bitmap_name", Path.GetFileName(bitmapPath));


                                //CBT Incremental Backup Machinery
                                if (CurrentBackup.BackupType == "F")
                                {
                                    //FOR F BACKPUP PATCHING
                                    if (outputFormat == "VHD")
                                    {
                                        // The image opened for patching is the path held in
                                        // mainBackupFolder after CreateBackupFolderStructure, not
                                        // outputPath. This comparison of outputFormat is
                                        // case-sensitive, unlike the ToUpper checks in the
                                        // full-image branch.
                                        using (var vhdFile = new DiscUtils.Vhd.Disk(mainBackupFolder, FileAccess.ReadWrite))
                                        {
                                            Utilities.log("Patching file: " + mainBackupFolder);
                                            varglobal.ini.IniWriteValue("BACKUP", "CurrentFile", mainBackupFolder);
                                            long write_progress = 0;
                                            for (int i = 0; i < numberOfExtents; i++)
                                            {
                                                ulong patchBytesTransferred = 0;
                                                // Source and image are positioned at the same
                                                // offset, the volume's start on the disk plus the
                                                // extent's start in the volume.
                                                rawDisk.Content.Position = currCbtVol.SourceExtent.StartingOffset + extentsArray[i].Start;
                                                vhdFile.Content.Position = currCbtVol.SourceExtent.StartingOffset + extentsArray[i].Start;
                                                // Example: with StartingOffset 1,048,576 and an
                                                // extent at 8,192 of length 65,536, bytes 1,056,768
                                                // to 1,122,304 are copied. They are read from the
                                                // live disk, not from the snapshot.
                                                long writeEndPosition = currCbtVol.SourceExtent.StartingOffset + extentsArray[i].Start + extentsArray[i].Length;

                                                while (rawDisk.Content.Position < writeEndPosition)
                                                {
                                                    // The buffer size comes from
                                                    // varglobal.DiffCopyBufferSize. Each read is capped
                                                    // at the bytes left in the current extent. Progress
                                                    // goes to the BACKUP section, not STATUS.
                                                    byte[] dataBuffer = new byte[varglobal.DiffCopyBufferSize];
                                                    int bytesInBuffer = 0;
                                                    int amountRead = 0;
                                                    ulong bytesRemaining = Math.Min((ulong)dataBuffer.Length, (ulong)extentsArray[i].Length - patchBytesTransferred);
                                                    bytesInBuffer = (int)bytesRemaining;

                                                    amountRead = rawDisk.Content.Read(dataBuffer, 0, bytesInBuffer);
                                                    vhdFile.Content.Write(dataBuffer, 0, amountRead);
                                                    write_progress = write_progress + amountRead;
                                                    patchBytesTransferred = patchBytesTransferred + (ulong)amountRead;
                                                    double percCompleted = ((double)write_progress * 100.00d) / (double)bitmapBytecount;
                                                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                                                    varglobal.ini.IniWriteValue("BACKUP", "Progress", ((int)percCompleted).ToString());
                                                }
                                            }

                                            Utilities.log($"{mainBackupFolder} file patched successfully.");
                                        }
                                    }
                                    else
                                    {
                                        // Any outputFormat other than exactly "VHD" is patched as
                                        // a VHDX image.
                                        using (var vhdxFile = new DiscUtils.Vhdx.Disk(mainBackupFolder, FileAccess.ReadWrite))
                                        {
                                            Utilities.log("Patching file: " + mainBackupFolder);
                                            varglobal.ini.IniWriteValue("BACKUP", "CurrentFile", mainBackupFolder);
                                            long write_progress = 0;
                                            for (int i = 0; i < numberOfExtents; i++)
                                            {
                                                ulong patchBytesTransferred = 0;
                                                rawDisk.Content.Position = currCbtVol.SourceExtent.StartingOffset + extentsArray[i].Start;
                                                vhdxFile.Content.Position = currCbtVol.SourceExtent.StartingOffset + extentsArray[i].Start;
                                                long writeEndPosition = currCbtVol.SourceExtent.StartingOffset + extentsArray[i].Start + extentsArray[i].Length;

                                                while (rawDisk.Content.Position < writeEndPosition)
                                                {
                                                    byte[] dataBuffer = new byte[varglobal.DiffCopyBufferSize];
                                                    int bytesInBuffer = 0;
                                                    int amountRead = 0;
                                                    ulong bytesRemaining = Math.Min((ulong)dataBuffer.Length, (ulong)extentsArray[i].Length - patchBytesTransferred);
                                                    bytesInBuffer = (int)bytesRemaining;

                                                    amountRead = rawDisk.Content.Read(dataBuffer, 0, bytesInBuffer);
                                                    vhdxFile.Content.Write(dataBuffer, 0, amountRead);
                                                    write_progress = write_progress + amountRead;
                                                    patchBytesTransferred = patchBytesTransferred + (ulong)amountRead;
                                                    double percCompleted = ((double)write_progress * 100.00d) / (double)bitmapBytecount;
                                                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                                                    varglobal.ini.IniWriteValue("BACKUP", "Progress", ((int)percCompleted).ToString());
                                                }
                                            }
                                            Utilities.log($"{mainBackupFolder} file patched successfully.");
                                        }
                                    }
                                }
                                else
                                {
                                    // For "I" and "D", the changed extents are read from the VSS
                                    // snapshot and written one after another into P_<n>.ibvhd.
                                    // Their positions are not stored in this file; bitmap_name
                                    // records which bitmap they came from.
                                    var backupVol = new Volume(currCbtVol.SnapshotProperties.SnapshotDeviceObject, currCbtVol.SourceExtent.ExtentLength, false);
                                    SnapshotStream backupSnapshotStream = new SnapshotStream(backupVol.Content, Ownership.None);
                                    backupSnapshotStream.Snapshot();

                                    string incrementalFilename = "P_" + partitionIndex.ToString() + ".ibvhd";
                                    string incrementalFilePath = Path.Combine(CurrentBackup.BackupFolder, incrementalFilename);
                                    // CreateNew throws if the file already exists, which sends the
                                    // whole run to DiscardBackup.
                                    using (FileStream incrementalFile = new FileStream(incrementalFilePath, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
                                    {
                                        long write_progress = 0;
                                        for (int i = 0; i < numberOfExtents; i++)
                                        {
                                            ulong extentBytesTransferred = 0;
                                            backupSnapshotStream.Position = extentsArray[i].Start;
                                            long writeEndPosition = extentsArray[i].Start + extentsArray[i].Length;

                                            varglobal.ini.IniWriteValue("STATUS", "CurrentOperation", "WriteIncremental");
                                            varglobal.ini.IniWriteValue("STATUS", "CurrentFile", incrementalFilename);

                                            while (backupSnapshotStream.Position < writeEndPosition)
                                            {
                                                byte[] dataBuffer = new byte[1024 * 1024];
                                                int bytesInBuffer = 0;
                                                int amountRead = 0;
                                                ulong bytesRemaining = Math.Min((ulong)dataBuffer.Length, (ulong)extentsArray[i].Length - extentBytesTransferred);
                                                bytesInBuffer = (int)bytesRemaining;

                                                amountRead = backupSnapshotStream.Read(dataBuffer, 0, bytesInBuffer);
                                                incrementalFile.Write(dataBuffer, 0, amountRead);
                                                write_progress = write_progress + amountRead;
                                                extentBytesTransferred = extentBytesTransferred + (ulong)amountRead;
                                                double percCompleted = ((double)write_progress * 100.00d) / (double)bitmapBytecount;
                                                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                                                varglobal.ini.IniWriteValue("STATUS", "Progress", ((int)percCompleted).ToString());
                                            }
                                        }
                                    }
                                    // The incremental file is added to the copied-files list only
                                    // after it has been fully written and closed.
                                    varglobal.ini.IniWriteValue("DISK_" + diskIndex + "_COPIEDFILES", varglobal.number_copiedFiles.ToString(), incrementalFilePath);
                                    varglobal.number_copiedFiles++;
                                }
                            }
                            else//No volume CBT
                            {
                                iniIncremental.IniWriteValue(string.Format("P_{0}", partitionIndex), "cbt_status_int", 99.ToString());
                                iniIncremental.IniWriteValue(string.Format("P_{0}", partitionIndex), "cbt_status", "disabled");
                                iniIncremental.IniWriteValue(string.Format("P_{0}", partitionIndex), "bitmap_name", "");

                                //If we don't have a CBT Driver for partition, copy the whole partition
                                currPartFilename = "P_" + partitionIndex.ToString() + ".ibvhd";
                                // Without CBT, the whole live partition is pumped into P_<n>.ibvhd
                                // as a plain stream.
                                string tempVhdxPart2Path = Path.Combine(CurrentBackup.BackupFolder, currPartFilename);
                                using (FileStream vhdxFile = new FileStream(tempVhdxPart2Path, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
                                {
                                    DiscUtils.Streams.StreamPump pump = new DiscUtils.Streams.StreamPump();
                                    pump.SparseChunkSize = 512 * 1024;
                                    pump.InputStream = partitionStream;
                                    pump.OutputStream = vhdxFile;

                                    DateTime start = DateTime.Now;
                                    pump.ProgressEvent += (o, e) => ShowProgress(currPartFilename, partitionStream.Length, start, o, e);

                                    pump.Run();
                                    Utilities.log("Disk image has been written successfully.");
                                    varglobal.ini.IniWriteValue("DISK_" + diskIndex + "_COPIEDFILES", varglobal.number_copiedFiles.ToString(), tempVhdxPart2Path);
                                    varglobal.number_copiedFiles++;
                                    vhdxFile.Close();
                                }
                            }

                            #endregion "End Write incremental"

                            partitionIndex++;
                        }
                    }
                }

                // CommitBackup runs only after every partition has been written, and before the
                // snapshot set is released.
                CommitBackup(CurrentBackup.CurrentDiskFolder, diskId, CurrentBackup.BackupType, CurrentBackup.CurrentCopyNumber);

                // backupObject is non-null only when a snapshot set was created, i.e. when at
                // least one volume was gathered.
                if (backupObject != null)
                {
                    // The VSS backup is marked complete before its snapshots are deleted.
                    Functions.CallAsyncMethod(backupObject.BackupComplete);
                    Utilities.log("VSS Backup state: Complete");

                    Int64 countDeleted = 0;
                    Guid nonDeletedSnapshotId;
                    Utilities.log("Deleting snapshot...");
                    // The whole snapshot set is deleted, with the force flag set. A non-empty
                    // nonDeletedSnapshotId names a snapshot that could not be deleted; this is
                    // logged, but the run still counts as successful.
                    backupObject.DeleteSnapshots(snapshotSetId, VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET, true, out countDeleted, out nonDeletedSnapshotId);
                    if (nonDeletedSnapshotId == Guid.Empty)
                        Utilities.log(string.Format("{0} snapshot set has been deleted successfully!", countDeleted));
                    else
                        Utilities.log(string.Format("Snapshot set {0} has not been deleted", nonDeletedSnapshotId));


                    Utilities.log("Freeing resources...");
                    // The COM reference to the backup components object is released, so the VSS
                    // object is not held after the method returns.
                    if (Marshal.IsComObject(backupObject)) Marshal.ReleaseComObject(backupObject);
                    Utilities.log("All resources have been freed successfully.");
                }

                Utilities.log("Backup completed successfully");
                // "O" is stored in both result fields as the success code.
                varglobal.Risultato = "O";
                varglobal.result = "O";
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
            }
            catch (Exception ex)
            {
                // On any exception the error is written to the ERROR section and the log.
                // DiscardBackup then receives the folders, copy number and message for this run.
                // The VSS completion and deletion steps in the try block do not run on this path.
                varglobal.result = "E";
                varglobal.Error = ex.Message;
                varglobal.ini.IniWriteValue("ERROR", "Message", ex.Message);
                varglobal.ini.IniWriteValue("ERROR", "Stacktrace", ex.StackTrace);
                varglobal.ini.IniWriteValue("ERROR", "Source", ex.Source);
                Utilities.log("Error Message: " + ex.Message);
                Utilities.log("Error StackTrace: " + ex.StackTrace);
                Utilities.log("Error Source: " + ex.Source);
                DiscardBackup(CurrentBackup.CurrentDiskFolder, diskId, CurrentBackup.BackupType, CurrentBackup.CurrentCopyNumber, CurrentBackup.BackupFolder, ex.Message);
                try
                {
                    // The impersonation context is disposed only here, and any exception from
                    // disposing it is ignored.
                    if (impersonation != null)
                    {
                        impersonation.Dispose();
                    }
                }
                catch { }
            }
        }
    }
}
