/*
 * Backs up one GPT disk through a VSS snapshot taken in a change-tracking context, and writes one
 * of three things: a complete VHD or VHDX image, an in-place patch of an existing image, or
 * per-partition files that hold only changed extents. Which path runs depends on the backup type,
 * copy number, patching flag and copy limit held in the shared CurrentBackup object after the
 * backup folder structure is created. Each entry of the comma-separated volume list is matched by
 * position to a disk partition: snapshotted volumes are read through their snapshot device, and
 * other partitions are read straight from the live disk. Progress, partition layout and copied
 * files are recorded in INI files, and an optional SHA-256 check compares one file before and
 * after imaging. The run ends with CommitBackup and snapshot deletion, or with DiscardBackup on
 * any exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using ValviTia;
using ValviTia.CBT;
using DiscUtils;
using DiscUtils.Ntfs;
using DiscUtils.Partitions;
using DiscUtils.Streams;
using Microsoft.Win32.SafeHandles;

namespace ValviTia
{
    public partial class MainMethods
    {
        /// <summary>
        /// Runs one disk backup to completion and reports through shared state rather than a return
        /// value: varglobal.result becomes "O" or "E", and realDestPath receives the image path
        /// rebuilt inside the backup folder. Exceptions inside the try are caught, logged to the
        /// ERROR section and passed to DiscardBackup. Calls made before the try (INI writes,
        /// impersonation, network access) can still throw to the caller. CheckFile, when given, has
        /// the form "disk|partitionNumber|path" with a 1-based partition number.
        /// </summary>
        internal static void BackupDiskGPT_V3(string diskId, string diskIndex, string partitions, string volumesToSnapshot, string winVolume, string winPartIndex, string outputFormat, string formatSubtype, string outputPath, int maxNofCopies, string backupType, bool resetCbtArg, string networkUser, string networkPass, string IMPusername, string IMPpassword, string CheckFile, string JobName, string SourceVolumesIncluded, ref string realDestPath)
        {
            LoadCbtDlls();
            Utilities.log("Backup of GPT Disk to " + outputFormat + " format has started.");

            // The DISKDATA_<index> section keeps the arguments as received. OutputPathArg holds
            // the caller's path, while OutputPath is written later, once the path has been moved
            // into the backup folder.
            ValviTia.Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "VolumeToSnapshot", volumesToSnapshot);
            ValviTia.Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinVolume", winVolume);
            ValviTia.Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinPartIndex", winPartIndex);
            ValviTia.Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputFormat", outputFormat);
            ValviTia.Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputPathArg", outputPath);

            // STATUS is the section read for progress. CurrentPartition is cleared here, and the
            // copy loops below keep rewriting CurrentFile, Progress and LastWrite in the same
            // section.
            ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentFile", outputPath);
            ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentDisk", diskIndex);
            ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", "");
            ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "Status", "C");
            
            // CurrentBackup is a field, so each call replaces the object that the later helpers
            // (folder creation, snapshot set, CBT extents, commit and discard) share. If diskIndex
            // is not a number, TryParse leaves diskNumber at 0, and that value later overrides the
            // disk number found from the volumes, so disk 0 would be opened.
            CurrentBackup = new CBT.CbtBackup();
            uint diskNumber;
            uint.TryParse(diskIndex, out diskNumber);

            // Example: an outputPath of D:\bk\disk1.vhdx gives rootOutputfolder D:\bk,
            // originalFileName disk1.vhdx and CurrentDiskFolder D:\bk\disk1. The file name is kept
            // when the path is rebuilt below.
            string rootOutputfolder = Path.GetDirectoryName(outputPath);
            string originalFileName = Path.GetFileName(outputPath);
            CurrentBackup.MainBackupFolder = rootOutputfolder;

            string originalFileNameWithoutExt = Path.GetFileNameWithoutExtension(outputPath);
            CurrentBackup.CurrentDiskFolder = Path.Combine(CurrentBackup.MainBackupFolder, originalFileNameWithoutExt);

            // Impersonation is attempted only when both user name and password are non-empty. A
            // null result is only logged, and the backup goes on under the process's own identity.
            // impRights is released only in the catch block at the end.
            Impersonation impRights = null;
            if (!String.IsNullOrEmpty(IMPusername) && !String.IsNullOrEmpty(IMPpassword))
            {
                Utilities.log("Impersonation credentials passed to Ixlebex. Process will impersonate the user: " + IMPusername);
                impRights = MyNetworkUtility.GetImpersonationRights(IMPusername, IMPpassword);
                if (impRights == null)
                    Utilities.log("Object Impersonation is null. Verify.");
            }

            // A connection to the destination folder is made only when both network credentials
            // are non-empty. It uses the folder of the path as passed in, before
            // CreateBackupFolderStructure may change rootOutputfolder.
            if (!String.IsNullOrEmpty(networkUser) && !String.IsNullOrEmpty(networkPass))
            {
                Utilities.log("Network credentials passed to ValviTia. Connection will be created for destination path: " + Path.GetDirectoryName(outputPath));
                MyNetworkUtility.GetNetworkAccess(Path.GetDirectoryName(outputPath), networkUser, networkPass);
            }


            try
            {
                // Assigned in both arms of the volumes.Count test, so it is always set before the
                // cleanup region checks it for null.
                DiskCloningClasses.IVssBackupComponents vssBackup;

                #region inizializzazione

                int result;
                uint volumesDiskNumber;

                bool refsForceFullCbt = false;

                // Entry i of this array describes partition i of the disk, so the list must be in
                // partition order with at most one entry per partition; extra entries index past
                // the partition list. Example: "A,,B" yields three entries, and the empty middle
                // one makes partition 1 be skipped.
                string[] sourceVolume = volumesToSnapshot.Split(',');

                // The date is taken in UTC and later written to bkpcfg.ibin as yyyyMMdd.
                CurrentBackup.CurrentBackupDate = DateTime.UtcNow;
                CurrentBackup.BackupType = backupType;
                CurrentBackup.MaxNumberOfCopies = maxNofCopies;
                CurrentBackup.ResetCbt = resetCbtArg;

                // ResetCbt is set from the argument and then overwritten here by
                // CheckVolumesCbtStatus, which also receives resetCbtArg and refsForceFullCbt by
                // reference. The returned value is the one GatherVolumes and the log see, and
                // refsForceFullCbt, as left by the call, becomes ForceFullCopy.
                CurrentBackup.ResetCbt = DiskCloningClasses.Functions.CheckVolumesCbtStatus(sourceVolume, ref resetCbtArg, ref refsForceFullCbt);
                CurrentBackup.ForceFullCopy = refsForceFullCbt;

                // Called before any of CurrentBackup's folder, copy number or patching values are
                // read below. rootOutputfolder is passed by reference. Its value afterwards is the
                // one the type F patch path opens as an image and reports as STATUS CurrentFile.
                CreateBackupFolderStructure(ref rootOutputfolder, diskIndex);

                // outputPath is rebound to the same file name inside the backup folder. Every
                // later write and verification uses this value, and realDestPath hands the same
                // path back to the caller.
                outputPath = Path.Combine(CurrentBackup.BackupFolder, originalFileName);
                realDestPath = Path.Combine(CurrentBackup.BackupFolder, originalFileName);
                
                ValviTia.Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputPath", outputPath);

                Utilities.log("ResetCBT Value:" + CurrentBackup.ResetCbt);
                Utilities.log("BackupType: " + CurrentBackup.BackupType);

                // The patching flag is mirrored into a global. The two log lines differ only in
                // wording.
                Utility.varglobal.currentDiskIsPatching = CurrentBackup.DoPatching;

                if (CurrentBackup.DoPatching)
                    Utilities.log(string.Format("Patching full copy (that is, copy: {0} out of: {1})", CurrentBackup.CurrentCopyNumber, CurrentBackup.MaxNumberOfCopies));
                else
                    Utilities.log(string.Format("CurrentCopyNumber: {0} out of: {1}", CurrentBackup.CurrentCopyNumber, CurrentBackup.MaxNumberOfCopies));

                Utilities.log("Volumes that will be snapshot: " + volumesToSnapshot);

                Utilities.log("Gathering volumes...");
                // GatherVolumes resolves the snapshot entries into CloneVolume objects, which are
                // matched later by their Path. It is given the reset decision and reports the disk
                // number they lie on.
                List<DiskCloningClasses.CloneVolume> volumes = DiskCloningClasses.Functions.GatherVolumes(sourceVolume, out volumesDiskNumber, CurrentBackup.ResetCbt, true);

                Utilities.log("Volumes gathered successfully.");

                // The disk number parsed from diskIndex always wins over the one the volumes
                // report. The if only avoids an assignment that would change nothing.
                if (volumesDiskNumber != diskNumber)
                    volumesDiskNumber = diskNumber;

                // Verification state is shared by the branches below. readyToVerify stays true
                // only when the first field of CheckFile equals the disk number and reading the
                // reference hash does not throw. refHashValue keeps that hash for comparison after
                // the image is written.
                bool verificationDone = false;
                string refHashValue = "", verifyHashValue = "";
                bool readyToVerify = false;
                long regPartitionStart = 0;
                int regPartitionIndex = 0;
                string regFilePath = "";

                // Change-tracking bitmaps are kept in one folder per diskId under
                // DefaulBitmapFolder. The folder is created on demand and handed to
                // CreateSnapshotSet.
                string bitmapFolder = Path.Combine(ValviTia.Utility.varglobal.DefaulBitmapFolder, diskId);
                if (!Directory.Exists(bitmapFolder))
                    Directory.CreateDirectory(bitmapFolder);

                // With no volumes to snapshot, no VSS session is opened. vssBackup stays null, so
                // the cleanup region is skipped.
                if (volumes.Count != 0)
                {
                    // A pointer size of 4 bytes means a 32-bit process, which calls the 32-bit
                    // entry point; otherwise the 64-bit one is called.
                    if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                        result = DiskCloningClasses.NativeMethods.CreateVssBackupComponents(out vssBackup);
                    else
                        result = DiskCloningClasses.NativeMethods.CreateVssBackupComponents64(out vssBackup);

                    Utilities.log("Starting VSS Snapshot set...");
                    // The snapshot set is a copy-type backup in the CBT context. Its id goes into
                    // the snapshotSetId field, which the cleanup region passes to DeleteSnapshots.
                    // The set must exist before the loops read any volume, since they open
                    // pVolume.SnapshotProperties.SnapshotDeviceObject.
                    snapshotSetId = DiskCloningClasses.Functions.CreateSnapshotSet(volumes, vssBackup, DiskCloningClasses.VSS_BACKUP_TYPE.VSS_BT_COPY, DiskCloningClasses.VSS_SNAPSHOT_CONTEXT.VSS_ENTER_CBT_CONTEXT, ValviTia.Utility.varglobal.SetContainerFlag, bitmapFolder, CurrentBackup);
                    Utilities.log("VSS Snapshot set created successfully.");
                }
                else
                {
                    vssBackup = null;
                }

                // The BACKUP section is written to both CBTini and the global INI with the same
                // source facts. Only the global one also gets BackupType, MaxNumberOfCopies and
                // DoPatching. IsWindowsDisk is "true" whenever winVolume is non-empty.
                CBTini.IniWriteValue("BACKUP", "SourceDiskIndex", diskIndex);
                CBTini.IniWriteValue("BACKUP", "SourceDiskId", diskId);
                CBTini.IniWriteValue("BACKUP", "SourceComputerName", Environment.MachineName);
                CBTini.IniWriteValue("BACKUP", "SourceJobName", JobName);
                CBTini.IniWriteValue("BACKUP", "SourceVolumesIncluded", SourceVolumesIncluded);
                CBTini.IniWriteValue("BACKUP", "FullExtension", outputFormat);
                CBTini.IniWriteValue("BACKUP", "IsWindowsDisk", string.IsNullOrEmpty(winVolume) ? "false" : "true");

                ValviTia.Utility.varglobal.ini.IniWriteValue("BACKUP", "SourceDiskIndex", diskIndex);
                ValviTia.Utility.varglobal.ini.IniWriteValue("BACKUP", "SourceDiskId", diskId);
                ValviTia.Utility.varglobal.ini.IniWriteValue("BACKUP", "SourceComputerName", Environment.MachineName);
                ValviTia.Utility.varglobal.ini.IniWriteValue("BACKUP", "SourceJobName", JobName);
                ValviTia.Utility.varglobal.ini.IniWriteValue("BACKUP", "SourceVolumesIncluded", SourceVolumesIncluded);
                ValviTia.Utility.varglobal.ini.IniWriteValue("BACKUP", "FullExtension", outputFormat);
                ValviTia.Utility.varglobal.ini.IniWriteValue("BACKUP", "IsWindowsDisk", string.IsNullOrEmpty(winVolume) ? "false" : "true");
                ValviTia.Utility.varglobal.ini.IniWriteValue("BACKUP", "BackupType", CurrentBackup.BackupType);
                ValviTia.Utility.varglobal.ini.IniWriteValue("BACKUP", "MaxNumberOfCopies", "" + CurrentBackup.MaxNumberOfCopies);
                ValviTia.Utility.varglobal.ini.IniWriteValue("BACKUP", "DoPatching", "" + CurrentBackup.DoPatching);
                #endregion

                #region backup
                if (CurrentBackup.CurrentCopyNumber == 0 && !CurrentBackup.DoPatching || CurrentBackup.BackupType == "F" && maxNofCopies > 1)
                {
                    // Builds a complete image. Every listed partition is laid into a GPT disk
                    // builder: snapshot volumes come from their snapshot with only used clusters,
                    // and other partitions come from the live disk. The Disk object stays open
                    // until the image and its verification are done, because the partition streams
                    // handed to the builder read through it.
                    using (DiskCloningClasses.Disk bkpDisk = new DiskCloningClasses.Disk(volumesDiskNumber))
                    {

                        // bkpcfg.ibin describes the source layout. HEADER holds date, disk id,
                        // index and type, and PARTITIONS holds the count. One P_<n> section per
                        // entry holds sector bounds, size, CBT status and bitmap name.
                        IniFile iniPartTable = new IniFile(Path.Combine(CurrentBackup.BackupFolder, "bkpcfg.ibin"), true);

                        iniPartTable.IniWriteValue("HEADER", "date", CurrentBackup.CurrentBackupDate.ToString("yyyyMMdd"));
                        iniPartTable.IniWriteValue("HEADER", "diskId", diskId);
                        iniPartTable.IniWriteValue("HEADER", "diskIndex", diskIndex);
                        iniPartTable.IniWriteValue("HEADER", "bkpType", CurrentBackup.BackupType);
                        iniPartTable.IniWriteValue("PARTITIONS", "count", "" + bkpDisk.Partitions.Count);

                        CBTini.IniWriteValue("BACKUP", "SourceDiskSize", "" + bkpDisk.Capacity);

                        /*============================ Create disk image sparse stream from partition stream ==================================*/
                        var bkpDiskBuilder = new IxlebexVDL.Partitions.GuidPartitionedDiskBuilder(bkpDisk);
                        // Both geometries are taken from the source so the image reports the same
                        // disk shape. The BIOS geometry is also stamped into each NTFS boot sector
                        // below.
                        Geometry sourceBiosGeo = bkpDisk.BiosGeometry, sourceIdeGeo = (DiscUtils.Geometry)bkpDisk.Geometry;
                        long sourceDiskCapacity = bkpDisk.Capacity;

                        // SOURCEDISK records the capacity and the string forms of both geometries.
                        ValviTia.Utility.varglobal.ini.IniWriteValue("SOURCEDISK", "Capacity", "" + bkpDisk.Capacity);
                        ValviTia.Utility.varglobal.ini.IniWriteValue("SOURCEDISK", "IdeGeometry", "" + bkpDisk.Geometry);
                        ValviTia.Utility.varglobal.ini.IniWriteValue("SOURCEDISK", "BiosGeometry", "" + bkpDisk.BiosGeometry);

                        Utilities.log("Starting preliminary image verification...");

                        // CheckFile has three '|'-separated fields. Example: "1|2|path" gives
                        // regPartitionStart 1, regPartitionIndex 1 (partition number 2 turned into
                        // index 1) and regFilePath "path". A non-numeric field makes int.Parse
                        // throw, and fewer than three fields cause an index error; both reach the
                        // outer catch and discard the backup.
                        if (!String.IsNullOrEmpty(CheckFile))
                        {
                            string[] checkFileDetails = CheckFile.Split('|');
                            regPartitionStart = int.Parse(checkFileDetails[0]);
                            regPartitionIndex = int.Parse(checkFileDetails[1]) - 1;//convert from number to index
                            regFilePath = checkFileDetails[2];
                        }

                        // The first field is compared with the disk number, not with a sector. If
                        // CheckFile was empty, regPartitionStart is still 0, so on disk 0 this
                        // block runs with partition index 0 and an empty file path; if reading
                        // that throws, the catch below turns verification off.
                        if (regPartitionStart == volumesDiskNumber)
                        {
                            readyToVerify = true;

                            try
                            {
                                // The reference hash is read from the live partition, not from the
                                // snapshot. The image's copy of the same file is later hashed and
                                // compared with it. Ownership.None leaves the partition stream to
                                // its owner when the wrapper is disposed.
                                using (SparseStream refStream = SparseStream.FromStream(bkpDisk.Partitions.Partitions[regPartitionIndex].Open(), Ownership.None))
                                {
                                    using (NtfsFileSystem refNtfs = new NtfsFileSystem(refStream))
                                    {
                                        using (var refAlgo = SHA256.Create())
                                        {
                                            using (SparseStream verifySourceStream = refNtfs.OpenFile(regFilePath, FileMode.Open, FileAccess.Read))
                                            {
                                                var refHash = refAlgo.ComputeHash(verifySourceStream);
                                                // The hash bytes become lowercase hex with no
                                                // separators, so the two hashes compare as plain
                                                // strings. For example, bytes 0xAB, 0x01 give
                                                // "ab01".
                                                refHashValue = BitConverter.ToString(refHash).Replace("-", "").ToLowerInvariant();
                                            }
                                        }
                                    }
                                }
                                Utilities.log("Preliminary image verification completed.");
                            }
                            catch (Exception parsedVerifyStreamEx)
                            {
                                // A failed reference read only disables verification. The backup
                                // itself goes on, and varglobal.verificationStatus is left as it
                                // was in this branch.
                                readyToVerify = false;
                                verificationDone = false;
                                Utilities.log("Unable to complete preliminary part of image verification.");
                                Utilities.log(parsedVerifyStreamEx.Message);
                                Utilities.log(parsedVerifyStreamEx.Source);
                                Utilities.log(parsedVerifyStreamEx.StackTrace);
                            }
                        }

                        // mustAbort is cleared before the timer starts, so a flag left from an
                        // earlier run does not stop this one. The timer calls CheckForAbort at
                        // once and then every five seconds, and it is kept in the timer field.
                        Utility.varglobal.mustAbort = false;
                        timer = new System.Threading.Timer(new TimerCallback((x) => { CheckForAbort(); }), null, TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(5));
                        int counter = 0;

                        // counter advances for every list entry and names the P_<n> section.
                        // pIndex advances only after a snapshot volume and selects the partition
                        // stream and log values at the top of the loop. The two stay equal only
                        // while no empty or short entry has been met.
                        int pIndex = 0;


                        foreach (string pPath in sourceVolume)
                        {
                            SparseStream partStream = SparseStream.FromStream(bkpDisk.Partitions[pIndex].Open(), Ownership.None);

                            Utilities.log(string.Format("Partition {0}: FirstSector: {1} - LastSector: {2} - SectorCount: {3}", pIndex, bkpDisk.Partitions[pIndex].FirstSector, bkpDisk.Partitions[pIndex].LastSector, bkpDisk.Partitions[pIndex].SectorCount));
                            iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "firstSector", "" + bkpDisk.Partitions[counter].FirstSector);
                            iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "lastSector", "" + bkpDisk.Partitions[counter].LastSector);
                            iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "sectorCount", "" + bkpDisk.Partitions[counter].SectorCount);
                            iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "size", "" + partStream.Length);

                            // An empty entry gets its P_<n> layout values but no content in the
                            // builder. counter is advanced here because the increment at the end
                            // of the else arm is not reached.
                            if (string.IsNullOrEmpty(sourceVolume[counter]))
                            {
                                Utilities.log("Skipping Partition " + counter);
                                counter++;
                            }
                            else
                            {
                                // The null test repeats the one above. The length test splits
                                // entries in two: those longer than three characters are volume
                                // paths read through their snapshot, and shorter non-empty ones
                                // are copied raw from the live partition.
                                if (!string.IsNullOrEmpty(sourceVolume[counter]) && sourceVolume[counter].Length > 3)
                                {
                                    // If no gathered volume has this Path, FirstOrDefault returns
                                    // null and the next line throws, sending the whole backup to
                                    // the outer catch.
                                    DiskCloningClasses.CloneVolume pVolume = volumes.Where(cv => cv.Path == sourceVolume[counter]).FirstOrDefault();

                                    iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "cbt_status", pVolume.cbtStatus.ToString());
                                    iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "cbt_status_int", ((int)pVolume.cbtStatus).ToString());
                                    iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "bitmap_name", Path.GetFileName(pVolume.bitmapPath));

                                    // Used clusters come from one of three sources, in this order:
                                    // the IOCTL bitmap in bitmapBytes; the long bitmap list, read
                                    // when that bitmap reports size 0; and the NTFS $Bitmap file,
                                    // when both flags stay false.
                                    bool bitmapFromIOCTL = false;
                                    bool longBitmap = false;
                                    List<byte[]> bitmapBytesList = new List<byte[]>();
                                    DiskCloningClasses.NativeMethods.VOLUME_BITMAP_BUFFER bitmapBytes = new DiskCloningClasses.NativeMethods.VOLUME_BITMAP_BUFFER();

                                    try
                                    {
                                        // The bitmap is queried on a shared handle to the snapshot
                                        // device, so it reflects the snapshot rather than the live
                                        // volume. A BitmapSize of 0 switches to ReadLongBitmap on
                                        // the same handle, which returns the bitmap as a list of
                                        // byte arrays.
                                        SafeFileHandle fileHandle = DiskCloningClasses.Win32Wrapper.OpenSharedHandle(pVolume.SnapshotProperties.SnapshotDeviceObject);
                                        bitmapBytes = DiskCloningClasses.Win32Wrapper.GetVolumeBitmap(fileHandle);
                                        if (bitmapBytes.BitmapSize == 0)
                                        {
                                            Utilities.log("Using long bitmap...");
                                            longBitmap = true;
                                            bitmapBytesList = DiskCloningClasses.Win32Wrapper.ReadLongBitmap(fileHandle);
                                        }
                                        else
                                        {
                                            long bitmapSizeTotal = bitmapBytes.BitmapSize;

                                            Utilities.log("IOCTLNumberOfClusters: " + bitmapSizeTotal);

                                            bitmapFromIOCTL = true;
                                        }
                                        fileHandle.Close();
                                        fileHandle.Dispose();
                                    }
                                    catch (Exception ex2)
                                    {
                                        Utilities.log("Error in getting bitmap using control code.");
                                        Utilities.log("Message: " + ex2.Message);
                                        Utilities.log("StackTrace: " + ex2.StackTrace);
                                        Utilities.log("Source: " + ex2.Source);
                                        Utilities.log("$Bitmap file will be used.");
                                        // Any failure resets both flags, so the $Bitmap file, or
                                        // an exception further down, decides the ranges.
                                        bitmapFromIOCTL = false;
                                        longBitmap = false;
                                    }

                                    // The Volume wraps the snapshot device with the source
                                    // extent's length. The third argument is false here and true
                                    // in the patching branch.
                                    DiskCloningClasses.Volume vol = new DiskCloningClasses.Volume(pVolume.SnapshotProperties.SnapshotDeviceObject, pVolume.SourceExtent.ExtentLength, false);
                                    // After Snapshot, writes go to an in-memory layer instead of
                                    // the device. So the boot-sector change made by
                                    // UpdateBiosGeometry below shows up in what the image reads
                                    // from snapStream, without writing to the VSS snapshot.
                                    SnapshotStream snapStream = new SnapshotStream(vol.Content, Ownership.None);
                                    snapStream.Snapshot();

                                    List<StreamExtent> ranges = new List<StreamExtent>();

                                    int byteclustersize;
                                    byte[] bmbytes;
                                    // Detect looks for an NTFS boot sector. Non-NTFS volumes take
                                    // the else arm and must rely on the IOCTL or long bitmap.
                                    if (NtfsFileSystem.Detect(snapStream))
                                    {
                                        try
                                        {
                                            using (NtfsFileSystem completeNtfs = new NtfsFileSystem(snapStream))
                                            {
                                                // $Bitmap is an NTFS metafile, so all three hide
                                                // options are turned off before it is opened by
                                                // name.
                                                completeNtfs.NtfsOptions.HideSystemFiles = false;
                                                completeNtfs.NtfsOptions.HideHiddenFiles = false;
                                                completeNtfs.NtfsOptions.HideMetafiles = false;

                                                using (Stream bmstream = completeNtfs.OpenFile(@"$Bitmap", FileMode.Open))
                                                {
                                                    // Read may return fewer bytes than asked, so reading
                                                    // repeats until it returns 0. Once the buffer is
                                                    // full, toRead is 0 and the next Read returns 0,
                                                    // which ends the loop.
                                                    bmbytes = new byte[bmstream.Length];

                                                    int bytesRead = 0;
                                                    int toRead = bmbytes.Length - bytesRead;
                                                    int read = bmstream.Read(bmbytes, bytesRead, toRead);
                                                    while (read > 0)
                                                    {
                                                        bytesRead += read;
                                                        toRead = bmbytes.Length - bytesRead;
                                                        read = bmstream.Read(bmbytes, bytesRead, toRead);
                                                    }
                                                }
                                                Utilities.log("Clustersize before UpdateBiosGeometry: " + completeNtfs.ClusterSize);
                                                // UpdateBiosGeometry writes the source BIOS geometry
                                                // into the boot sector through the snapshot layer.
                                                // The cluster size is logged before and after, and
                                                // the value after is kept, cast to int.
                                                completeNtfs.UpdateBiosGeometry(sourceBiosGeo);
                                                byteclustersize = (int)completeNtfs.ClusterSize;
                                                Utilities.log("Clustersize after UpdateBiosGeometry: " + completeNtfs.ClusterSize);
                                            }
                                            // NTFS keeps one bit per cluster in $Bitmap, so 32,768
                                            // bytes, for example, stand for 262,144 clusters. The
                                            // count is only logged.
                                            long nofclusters = bmbytes.Length * 8L;
                                            Utilities.log("BitmapLength: " + bmbytes.Length);
                                            Utilities.log("NumberOfClusters: " + nofclusters);
                                            // Even on NTFS, the IOCTL bitmap is preferred when
                                            // present, then the long bitmap. The $Bitmap bytes
                                            // read above are turned into ranges only when neither
                                            // was obtained. Each call is given the cluster size
                                            // just read so it can produce StreamExtent ranges.
                                            if (bitmapFromIOCTL)
                                            {
                                                ranges = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(bitmapBytes.Buffer, byteclustersize));
                                            }
                                            else
                                                if (longBitmap)
                                                {
                                                    DiskCloningClasses.Functions.FixBitmapExtents(bitmapBytesList, byteclustersize, out ranges);
                                                }
                                                else
                                                {
                                                    ranges = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(bmbytes, byteclustersize));
                                                }
                                        }
                                        catch (Exception ex)
                                        {
                                            Utilities.log("Error occured while accessing NTFS filesystem.");
                                            Utilities.log("Error Message: " + ex.Message);
                                            Utilities.log("Error Source: " + ex.Source);
                                            Utilities.log("Error StackTrace: " + ex.StackTrace);
                                            Utilities.log("Trying to use IOCTL bitmap for getting volume extents.");
                                            Utilities.log("Clustersize: " + vol.VolumeData.BytesPerCluster);
                                            byteclustersize = (int)vol.VolumeData.BytesPerCluster;
                                            if (bitmapFromIOCTL)
                                            {
                                                ranges = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(bitmapBytes.Buffer, byteclustersize));
                                            }
                                            else
                                                if (longBitmap)
                                                {
                                                    DiskCloningClasses.Functions.FixBitmapExtents(bitmapBytesList, byteclustersize, out ranges);
                                                }
                                                else
                                                {
                                                    // The count test only adds a log line; the exception
                                                    // below is thrown in either case.
                                                    if (bitmapBytesList.Count == 0)
                                                    {
                                                        Utilities.log("Invalid IOCTL bitmap.");
                                                    }
                                                    throw new Exception("Unable to retrieve a valid bitmap for the current volume.");
                                                }
                                        }
                                    }
                                    //Non NTFS volume (ReFS e.g.): the cluster size comes from the volume data
                                    else
                                    {
                                        // Non-NTFS volumes cannot use $Bitmap, so only the two
                                        // IOCTL sources are possible and their absence throws. The
                                        // cluster size again comes from the volume data.
                                        Utilities.log("Non-NTFS volume detected (ReFs).");
                                        Utilities.log("Clustersize: " + vol.VolumeData.BytesPerCluster);
                                        byteclustersize = (int)vol.VolumeData.BytesPerCluster;
                                        if (bitmapFromIOCTL)
                                        {
                                            ranges = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(bitmapBytes.Buffer, byteclustersize));

                                        }
                                        else
                                            if (longBitmap)
                                            {
                                                DiskCloningClasses.Functions.FixBitmapExtents(bitmapBytesList, byteclustersize, out ranges);

                                            }
                                            else
                                            {
                                                if (bitmapBytesList.Count == 0)
                                                {
                                                    Utilities.log("Invalid IOCTL bitmap.");
                                                }
                                                throw new Exception("Unable to retrieve a valid bitmap for the current volume.");
                                            }
                                    }
                                    // The last range is clipped so it does not run past the
                                    // partition stream. Example: partition length 1,000,000 and a
                                    // last range at 999,424 with length 4,096 end at 1,003,520, so
                                    // that range becomes start 999,424, length 576. Only the last
                                    // range is checked, so ranges are taken to be in ascending
                                    // order. The length used is that of the stream opened with
                                    // pIndex.
                                    if (ranges.Count > 0)
                                    {
                                        StreamExtent lastExtent = ranges.Last();
                                        Utilities.log(string.Format("LastExtent - Start: {0} - Length: {1} - PartitionStreamLength: {2}", lastExtent.Start, lastExtent.Length, partStream.Length));
                                        if ((lastExtent.Start + lastExtent.Length) > (partStream.Length))
                                        {
                                            long newLength = (partStream.Length - lastExtent.Start);
                                            StreamExtent newExtent = new StreamExtent(lastExtent.Start, newLength);
                                            Utilities.log(string.Format("FIXED-LastExtent - Start: {0} - Length: {1}", newExtent.Start, newExtent.Length));
                                            ranges.RemoveAt(ranges.Count - 1);
                                            ranges.Add(newExtent);
                                        }
                                    }


                                    // The new sparse stream exposes snapStream but reports only
                                    // these ranges as data, so the pump later writes just the used
                                    // clusters and the dynamic image stays small. Ownership.None
                                    // keeps snapStream open.
                                    SparseStream refactoredStream = SparseStream.FromStream(snapStream, Ownership.None, ranges);
                                    // The builder partition is found by byte offset, with 512-byte
                                    // sectors assumed. FirstSector 2,048 gives 1,048,576, which
                                    // must equal the volume's StartingOffset on the disk. If no
                                    // partition matches, SetPartitionContent is not called for
                                    // this volume.
                                    for (int i = 0; i < bkpDiskBuilder.PartitionTable.Partitions.Count; i++)
                                    {
                                        PartitionInfo pi = bkpDiskBuilder.PartitionTable.Partitions[i];
                                        long pos = pi.FirstSector * 512;
                                        if (pos == pVolume.SourceExtent.StartingOffset)
                                        {
                                            bkpDiskBuilder.SetPartitionContent(i, pi, refactoredStream);
                                        }
                                    }
                                    pIndex++;
                                }
                                else
                                {
                                    // Short entries are not tracked by CBT. Status 99 and
                                    // "disabled" mark them, no bitmap name is stored, and their
                                    // partition is read whole from the live disk with its own
                                    // extents.
                                    iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "cbt_status_int", "99");
                                    iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "cbt_status", "disabled");
                                    iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "bitmap_name", "");
                                    SparseStream newStream = SparseStream.FromStream(bkpDisk.Partitions[counter].Open(), Ownership.None);
                                    List<StreamExtent> extents = new List<StreamExtent>(newStream.Extents);

                                    for (int i = 0; i < bkpDiskBuilder.PartitionTable.Partitions.Count; i++)
                                    {
                                        PartitionInfo pi = bkpDiskBuilder.PartitionTable.Partitions[i];
                                        long pos = pi.FirstSector * 512;
                                        // Matched by the first sectors of the builder and source
                                        // partitions, both scaled by 512, which amounts to
                                        // comparing sectors directly.
                                        if (pos == bkpDisk.Partitions[counter].FirstSector * 512)
                                        {
                                            bkpDiskBuilder.SetPartitionContent(i, pi, newStream);
                                        }
                                    }
                                }
                                counter++;
                            }
                        }
                        // Build joins the GPT structures and every partition content set above
                        // into one sparse stream for the whole disk.
                        SparseStream imageContent = bkpDiskBuilder.Build();

                        Utilities.log("Writing out disk image...");

                        // The name given to the format's file specifications is the file name of
                        // outputPath.
                        string baseFileName = Path.GetFileName(outputPath);

                        // The format is upper-cased, so "vhd" matches VHD. "VHDX" and any unknown
                        // format both produce a dynamic VHDX.
                        switch (outputFormat.ToUpper())
                        {
                            case "VHDX":
                            default:
                                {
                                    DiscUtils.Vhdx.DiskBuilder vhdxDiskBuilder = new DiscUtils.Vhdx.DiskBuilder();
                                    // The image is dynamic, with an IDE adapter and both
                                    // geometries copied from the source disk.
                                    vhdxDiskBuilder.DiskType = DiscUtils.Vhdx.DiskType.Dynamic;
                                    vhdxDiskBuilder.GenericAdapterType = GenericDiskAdapterType.Ide;
                                    vhdxDiskBuilder.Geometry = sourceIdeGeo;
                                    vhdxDiskBuilder.BiosGeometry = sourceBiosGeo;
                                    vhdxDiskBuilder.Content = imageContent;

                                    // Each file specification is written to outputPath with
                                    // FileMode.Create, replacing any existing file; every
                                    // specification goes to the same path.
                                    DiskImageFileSpecification[] fileSpecs = vhdxDiskBuilder.Build(baseFileName).ToArray();
                                    for (int i = 0; i < fileSpecs.Length; ++i)
                                    {
                                        using (SparseStream source = (SparseStream)fileSpecs[i].OpenStream())
                                        {
                                            using (FileStream target = new FileStream(outputPath, System.IO.FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                StreamPump pump = new StreamPump();
                                                // A 512 KiB chunk size is set for the pump's sparse
                                                // handling; the VHD case below keeps the pump's
                                                // default.
                                                pump.SparseChunkSize = 512 * 1024; // 524288            
                                                pump.InputStream = source;
                                                pump.OutputStream = target;

                                                // The sum of the source extents is the amount of
                                                // real data, used as the total for progress.
                                                long totalBytes = 0;
                                                foreach (StreamExtent ext in source.Extents)
                                                    totalBytes += ext.Length;

                                                DateTime t0 = DateTime.Now;
                                                // The handler reads i from the enclosing loop. It
                                                // fires only during pump.Run, while i still names
                                                // the current specification.
                                                pump.ProgressEvent += (o, e) =>
                                                {
                                                    ShowProgress(fileSpecs[i].Name, totalBytes, t0, o, e);
                                                };

                                                pump.Run();
                                                Utilities.log("Disk image has been written successfully.");
                                                target.Close();
                                                source.Close();
                                            }
                                        }
                                    }

                                    break;
                                }
                            case "VHD":
                                {
                                    // Same as the VHDX case, but with the VHD builder.
                                    DiscUtils.Vhd.DiskBuilder vhdDiskBuilder = new DiscUtils.Vhd.DiskBuilder();
                                    vhdDiskBuilder.DiskType = DiscUtils.Vhd.FileType.Dynamic;
                                    vhdDiskBuilder.GenericAdapterType = GenericDiskAdapterType.Ide;
                                    vhdDiskBuilder.Geometry = sourceIdeGeo;
                                    vhdDiskBuilder.BiosGeometry = sourceBiosGeo;
                                    vhdDiskBuilder.Content = imageContent;
                                    DiskImageFileSpecification[] fileSpecs = vhdDiskBuilder.Build(baseFileName).ToArray();

                                    for (int i = 0; i < fileSpecs.Length; ++i)
                                    {
                                        using (SparseStream source = (SparseStream)fileSpecs[i].OpenStream())
                                        {
                                            using (FileStream target = new FileStream(outputPath, System.IO.FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                StreamPump pump = new StreamPump();
                                                pump.InputStream = source;
                                                pump.OutputStream = target;

                                                long totalBytes = 0;
                                                foreach (StreamExtent ext in source.Extents)
                                                    totalBytes += ext.Length;

                                                DateTime t0 = DateTime.Now;
                                                pump.ProgressEvent += (o, e) =>
                                                {
                                                    ShowProgress(fileSpecs[i].Name, totalBytes, t0, o, e);
                                                };

                                                pump.Run();
                                                Utilities.log("Disk image has been written successfully.");
                                                target.Close();
                                                source.Close();
                                            }
                                        }
                                    }

                                    break;
                                }
                        }

                        // Runs only if the reference hash was read. Exceptions here are not caught
                        // locally, so a failed reopen or a missing file fails the whole backup
                        // even though the image has been written.
                        if (readyToVerify)
                        {
                            Utilities.log("Verifying backupped disk...");
                            switch (outputFormat.ToUpper())
                            {
                                case "VHDX":
                                    // The image just written is reopened and the same file is
                                    // hashed inside it. verificationDone records the outcome,
                                    // which goes to varglobal.verificationStatus after the
                                    // switch.
                                    using (DiscUtils.Vhdx.Disk vhdxDisk = new DiscUtils.Vhdx.Disk(outputPath, FileAccess.ReadWrite))
                                    {
                                        // regPartitionIndex is used on the image just as on the
                                        // source, which relies on the image having the same
                                        // partition order as the source disk.
                                        using (SparseStream whs = SparseStream.FromStream(vhdxDisk.Partitions.Partitions[regPartitionIndex].Open(), Ownership.None))
                                        {
                                            using (NtfsFileSystem vhsfs = new NtfsFileSystem(whs))
                                            {
                                                using (var refAlgo = SHA256.Create())
                                                {
                                                    using (SparseStream verifySourceStream = vhsfs.OpenFile(regFilePath, FileMode.Open, FileAccess.Read))
                                                    {

                                                        var verifyHash = refAlgo.ComputeHash(verifySourceStream);

                                                        verifyHashValue = BitConverter.ToString(verifyHash).Replace("-", "").ToLowerInvariant();

                                                        // Both hashes are lowercase hex strings, so string
                                                        // equality means equal SHA-256 digests.
                                                        if (refHashValue != verifyHashValue)
                                                        {
                                                            Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                                            verificationDone = false;
                                                        }
                                                        else
                                                        {
                                                            Utilities.log("Verification completed with success!");
                                                            verificationDone = true;
                                                        }
                                                    }
                                                }

                                                whs.Close();
                                                vhdxDisk.Dispose();
                                            }
                                        }
                                    }
                                    break;
                                // Same check for a VHD image. A format that was written as VHDX
                                // through the default case matches neither case here, so
                                // verificationDone stays false.
                                case "VHD":
                                    using (DiscUtils.Vhd.Disk vhdDisk = new DiscUtils.Vhd.Disk(outputPath, FileAccess.ReadWrite))
                                    {
                                        using (SparseStream whs = SparseStream.FromStream(vhdDisk.Partitions.Partitions[regPartitionIndex].Open(), Ownership.None))
                                        {
                                            using (NtfsFileSystem vhsfs = new NtfsFileSystem(whs))
                                            {
                                                using (var refAlgo = SHA256.Create())
                                                {
                                                    using (SparseStream verifySourceStream = vhsfs.OpenFile(regFilePath, FileMode.Open, FileAccess.Read))
                                                    {

                                                        var verifyHash = refAlgo.ComputeHash(verifySourceStream);

                                                        verifyHashValue = BitConverter.ToString(verifyHash).Replace("-", "").ToLowerInvariant();

                                                        if (refHashValue != verifyHashValue)
                                                        {
                                                            Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                                            verificationDone = false;
                                                        }
                                                        else
                                                        {
                                                            Utilities.log("Verification completed with success!");
                                                            verificationDone = true;
                                                        }
                                                    }
                                                }

                                                whs.Close();
                                                vhdDisk.Dispose();
                                            }

                                        }
                                    }

                                    break;

                            }
                            // The outcome reaches varglobal.verificationStatus only when
                            // verification was attempted; otherwise the global keeps its previous
                            // value.
                            ValviTia.Utility.varglobal.verificationStatus = verificationDone;
                        }


                    }
                }
                else if (CurrentBackup.BackupType == "F" && CurrentBackup.DoPatching)
                {
                    // Patching rewrites only changed extents into the existing image at
                    // outputPath. currentDiskPatchSize is reset and then grows by each volume's
                    // changed-byte total.
                    ValviTia.Utility.varglobal.currentDiskPatchSize = 0;

                    // GetVhdHandle opens the existing image in the given format. Its partitions
                    // are addressed by the same index as the source partitions, so the image must
                    // have the source's partition layout.
                    using (VirtualDisk vhdContent = GetVhdHandle(outputPath, outputFormat))
                    {
                        using (DiskCloningClasses.Disk bkpDisk = new DiskCloningClasses.Disk(volumesDiskNumber))
                        {
                            // The layout file is rewritten as in the full branch, but this branch
                            // does not record the source geometry.
                            IniFile iniPartTable = new IniFile(Path.Combine(CurrentBackup.BackupFolder, "bkpcfg.ibin"), true);

                            iniPartTable.IniWriteValue("HEADER", "date", CurrentBackup.CurrentBackupDate.ToString("yyyyMMdd"));
                            iniPartTable.IniWriteValue("HEADER", "diskId", diskId);
                            iniPartTable.IniWriteValue("HEADER", "diskIndex", diskIndex);
                            iniPartTable.IniWriteValue("HEADER", "bkpType", CurrentBackup.BackupType);
                            iniPartTable.IniWriteValue("PARTITIONS", "count", "" + bkpDisk.Partitions.Count);

                            Utility.varglobal.mustAbort = false;
                            // Same abort polling as in the full branch.
                            timer = new System.Threading.Timer(new TimerCallback((x) => { CheckForAbort(); }), null, TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(5));
                            int counter = 0;

                            foreach (string pPath in sourceVolume)
                            {
                                // Here counter selects both the source partition and the P_<n>
                                // section. The partition stream is disposed at the end of each
                                // entry.
                                using (SparseStream partStream = bkpDisk.Partitions[counter].Open())
                                {

                                    Utilities.log(string.Format("Partition {0}: FirstSector: {1} - LastSector: {2} - SectorCount: {3}", counter, bkpDisk.Partitions[counter].FirstSector, bkpDisk.Partitions[counter].LastSector, bkpDisk.Partitions[counter].SectorCount));

                                    iniPartTable.IniWriteValue(
                                        string.Format("P_{0}", counter),
                                        "firstSector",
                                        "" + bkpDisk.Partitions[counter].FirstSector
                                        );

                                    iniPartTable.IniWriteValue(
                                        string.Format("P_{0}", counter),
                                        "lastSector",
                                        "" + bkpDisk.Partitions[counter].LastSector
                                        );

                                    iniPartTable.IniWriteValue(
                                        string.Format("P_{0}", counter),
                                        "sectorCount",
                                        "" + bkpDisk.Partitions[counter].SectorCount
                                        );

                                    iniPartTable.IniWriteValue(
                                        string.Format("P_{0}", counter),
                                        "size",
                                        "" + partStream.Length
                                        );
                                    // Empty entries are skipped without touching the image.
                                    if (string.IsNullOrEmpty(sourceVolume[counter]))
                                    {
                                        Utilities.log("Skipping Partition " + counter);
                                        counter++;
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(sourceVolume[counter]) && sourceVolume[counter].Length > 3)
                                        {
                                            DiskCloningClasses.CloneVolume pVolume = volumes.Where(cv => cv.Path == sourceVolume[counter]).FirstOrDefault();
                                            Utilities.log("Current Volume: " + pVolume.Path);

                                            iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "cbt_status", pVolume.cbtStatus.ToString());
                                            iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "cbt_status_int", ((int)pVolume.cbtStatus).ToString());
                                            long totalBytesToCopy = 0;
                                            string bitmapPath = "";
                                            // GetCbtExtents returns the changed extents as offsets
                                            // from the volume start, as their use on two
                                            // volume-relative streams shows. It also returns their
                                            // total byte count and the bitmap file path.
                                            StreamExtent[] diffSerie = GetCbtExtents(pVolume, ref bitmapPath, out totalBytesToCopy);
                                            long diffSerieLen = diffSerie.Length;
                                            // The total is added to the disk-wide patch size as an
                                            // unsigned value.
                                            ValviTia.Utility.varglobal.currentDiskPatchSize += (ulong)totalBytesToCopy;
                                            iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "bitmap_name", Path.GetFileName(bitmapPath));

                                            Utilities.log("Patching volume: " + pVolume.Path);

                                            // CurrentFile reports rootOutputfolder while the image
                                            // is patched.
                                            ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentFile", rootOutputfolder);
                                            long bytesWritten = 0;
                                            // The third argument is true here, unlike the full
                                            // branch; the snapshot layer again keeps writes off
                                            // the device.
                                            DiskCloningClasses.Volume vol = new DiskCloningClasses.Volume(pVolume.SnapshotProperties.SnapshotDeviceObject, pVolume.SourceExtent.ExtentLength, true);
                                            SnapshotStream snapStream = new SnapshotStream(vol.Content, Ownership.None);
                                            snapStream.Snapshot();
                                            // The image partition with the same index receives the
                                            // data, at the same offsets the extents have in the
                                            // volume.
                                            PartitionInfo pInfo = vhdContent.Partitions[counter];
                                            using (SparseStream _stream = pInfo.Open())
                                            {
                                                for (int i = 0; i < diffSerieLen; i++)
                                                {
                                                    UInt64 localBytesRead = 0;
                                                    // Source and target are positioned to the same
                                                    // offset for each extent, so every changed range
                                                    // overwrites its old contents in place.
                                                    _stream.Position = diffSerie[i].Start;
                                                    snapStream.Position = diffSerie[i].Start;
                                                    long end = diffSerie[i].Start + diffSerie[i].Length;
                                                    while (snapStream.Position < end)
                                                    {
                                                        // A fresh 1 MiB buffer is used for each chunk.
                                                        byte[] tempBuffer = new byte[1048576];
                                                        int countBytesToRead = 0;
                                                        int countBytesRead = 0;
                                                        // Each read takes the smaller of the buffer size and
                                                        // what is left of the extent. Example: an extent of
                                                        // 2.5 MiB is copied as 1 MiB, 1 MiB and 0.5 MiB, and
                                                        // the loop ends when snapStream reaches the extent
                                                        // end.
                                                        UInt64 remBytesToRead = Math.Min((UInt64)tempBuffer.Length, (UInt64)diffSerie[i].Length - localBytesRead);
                                                        countBytesToRead = (int)remBytesToRead;
                                                        countBytesRead = snapStream.Read(tempBuffer, 0, countBytesToRead);
                                                        _stream.Write(tempBuffer, 0, countBytesRead);
                                                        bytesWritten += countBytesRead;
                                                        localBytesRead += (UInt64)countBytesRead;

                                                        // Progress runs over the whole volume's changed
                                                        // bytes. With 3 MiB to copy, 1 MiB written gives
                                                        // 33.3, stored as 33.
                                                        double perc = ((double)bytesWritten * 100d) / totalBytesToCopy;

                                                        ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                                                        ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "Progress", "" + (int)perc);
                                                        ShowProgressLite(pVolume.Path, perc);

                                                    }

                                                }
                                            }

                                            Utilities.log("Volume patched successfully.");
                                        }
                                        else
                                        {
                                            // Non-CBT partitions are pumped whole from the live
                                            // disk into the image partition of the same index.
                                            // currPartFilename is only a label for progress.
                                            iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "cbt_status_int", "99");
                                            iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "cbt_status", "disabled");
                                            iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "bitmap_name", "");
                                            string currPartFilename = "P_" + counter + ".ibvhd";
                                            using (SparseStream parsedStream = vhdContent.Partitions[counter].Open())
                                            {
                                                StreamPump pump = new StreamPump();
                                                pump.SparseChunkSize = 512 * 1024; // 524288            
                                                pump.InputStream = partStream;
                                                pump.OutputStream = parsedStream;

                                                DateTime t0 = DateTime.Now;
                                                pump.ProgressEvent += (o, e) =>
                                                {

                                                    ShowProgress(currPartFilename, partStream.Length, t0, o, e);
                                                };

                                                pump.Run();
                                            }
                                        }
                                        counter++;
                                    }
                                }
                            }

                            Utilities.log("Disk image has been written successfully.");

                            if (readyToVerify)
                            {
                                Utilities.log("Verifying backupped disk...");
                                using (FileStream sourceisostream = new FileStream(outputPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                                {
                                    using (var bkpDiskVhdxBkp = new DiscUtils.Vhdx.Disk(sourceisostream, Ownership.Dispose))
                                    {
                                        using (SparseStream whsBkp = SparseStream.FromStream(bkpDiskVhdxBkp.Partitions.Partitions[regPartitionIndex].Open(), Ownership.None))
                                        {
                                            using (NtfsFileSystem vhsfsBkp = new NtfsFileSystem(whsBkp))
                                            {
                                                using (var refAlgo = SHA256.Create())
                                                {
                                                    using (SparseStream verifySourceStream = vhsfsBkp.OpenFile(regFilePath, FileMode.Open, FileAccess.Read))
                                                    {
                                                        var verifyHash = refAlgo.ComputeHash(verifySourceStream);
                                                        verifyHashValue = BitConverter.ToString(verifyHash).Replace("-", "").ToLowerInvariant();
                                                    }
                                                }

                                                if (refHashValue != verifyHashValue)
                                                {
                                                    Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                                    ValviTia.Utility.varglobal.verificationStatus = false;
                                                }
                                                else
                                                {
                                                    Utilities.log("Verification completed with success!");
                                                    ValviTia.Utility.varglobal.verificationStatus = true;
                                                }

                                                whsBkp.Close();
                                                bkpDiskVhdxBkp.Dispose();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Last branch. Changed extents are written per volume, either into the
                    // existing image for type F or into P_<n>.ibvhd files in the backup folder for
                    // other types, and the CBT bitmap files are copied next to them.
                    using (DiskCloningClasses.Disk bkpDisk = new DiskCloningClasses.Disk(volumesDiskNumber))
                    {
                        // Same layout file and reference-hash steps as the full branch.
                        IniFile iniPartTable = new IniFile(Path.Combine(CurrentBackup.BackupFolder,"bkpcfg.ibin"), true);

                        iniPartTable.IniWriteValue("HEADER", "date", CurrentBackup.CurrentBackupDate.ToString("yyyyMMdd"));
                        iniPartTable.IniWriteValue("HEADER", "diskId", diskId);
                        iniPartTable.IniWriteValue("HEADER", "diskIndex", diskIndex);
                        iniPartTable.IniWriteValue("HEADER", "bkpType", CurrentBackup.BackupType);
                        iniPartTable.IniWriteValue("PARTITIONS", "count", "" + bkpDisk.Partitions.Count);
                        /*============================ Create disk image sparse stream from partition stream ==================================*/
                        IxlebexVDL.Partitions.GuidPartitionedDiskBuilder bkpDiskBuilder = new IxlebexVDL.Partitions.GuidPartitionedDiskBuilder(bkpDisk);
                        Geometry sourceBiosGeo = bkpDisk.BiosGeometry, sourceIdeGeo = (DiscUtils.Geometry)bkpDisk.Geometry;
                        long sourceDiskCapacity = bkpDisk.Capacity;

                        ValviTia.Utility.varglobal.ini.IniWriteValue("SOURCEDISK", "Capacity", "" + bkpDisk.Capacity);
                        ValviTia.Utility.varglobal.ini.IniWriteValue("SOURCEDISK", "IdeGeometry", "" + bkpDisk.Geometry);
                        ValviTia.Utility.varglobal.ini.IniWriteValue("SOURCEDISK", "BiosGeometry", "" + bkpDisk.BiosGeometry);

                        Utilities.log("Starting preliminary image verification...");

                        if (!String.IsNullOrEmpty(CheckFile))
                        {
                            string[] checkFileDetails = CheckFile.Split('|');
                            regPartitionStart = int.Parse(checkFileDetails[0]);
                            regPartitionIndex = int.Parse(checkFileDetails[1]) - 1;//convert from number to index
                            regFilePath = checkFileDetails[2];
                        }

                        if (regPartitionStart == volumesDiskNumber)
                        {
                            readyToVerify = true;

                            try
                            {
                                using (SparseStream refStream = SparseStream.FromStream(bkpDisk.Partitions.Partitions[regPartitionIndex].Open(), Ownership.None))
                                {
                                    using (NtfsFileSystem refNtfs = new NtfsFileSystem(refStream))
                                    {
                                        using (var refAlgo = SHA256.Create())
                                        {
                                            using (SparseStream verifySourceStream = refNtfs.OpenFile(regFilePath, FileMode.Open, FileAccess.Read))
                                            {
                                                var refHash = refAlgo.ComputeHash(verifySourceStream);
                                                refHashValue = BitConverter.ToString(refHash).Replace("-", "").ToLowerInvariant();
                                            }
                                        }

                                        refStream.Close();
                                    }
                                }

                                Utilities.log("Preliminary image verification completed.");
                            }
                            catch (Exception parsedVerifyStreamEx)
                            {
                                readyToVerify = false;
                                // Unlike the full branch, a failed reference read here also
                                // records a failed verification in the global.
                                ValviTia.Utility.varglobal.verificationStatus = false;
                                Utilities.log("Unable to complete preliminary part of image verification.");
                                Utilities.log(parsedVerifyStreamEx.Message);
                                Utilities.log(parsedVerifyStreamEx.Source);
                                Utilities.log(parsedVerifyStreamEx.StackTrace);
                            }
                        }

                        Utility.varglobal.mustAbort = false;
                        timer = new System.Threading.Timer(new TimerCallback((x) => { CheckForAbort(); }), null, TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(5));
                        int counter = 0;

                        long test = 0;
                        bool oneBigFile = false;

                        foreach (string pPath in sourceVolume)
                        {
                            // countBytesCopied counts the bytes written for this entry only and
                            // starts at 0 for each entry.
                            long countBytesCopied = 0;
                            // The live partition stream is opened for every entry, so its length
                            // can be written to the P_<n> section even when the entry is skipped.
                            SparseStream partStream = SparseStream.FromStream(bkpDisk.Partitions[counter].Open(), Ownership.None);

                            Utilities.log(string.Format("Partition {0}: FirstSector: {1} - LastSector: {2} - SectorCount: {3}", counter, bkpDisk.Partitions[counter].FirstSector, bkpDisk.Partitions[counter].LastSector, bkpDisk.Partitions[counter].SectorCount));

                            iniPartTable.IniWriteValue(
                                string.Format("P_{0}", counter),
                                "firstSector",
                                "" + bkpDisk.Partitions[counter].FirstSector
                                );

                            iniPartTable.IniWriteValue(
                                string.Format("P_{0}", counter),
                                "lastSector",
                                "" + bkpDisk.Partitions[counter].LastSector
                                );

                            iniPartTable.IniWriteValue(
                                string.Format("P_{0}", counter),
                                "sectorCount",
                                "" + bkpDisk.Partitions[counter].SectorCount
                                );

                            iniPartTable.IniWriteValue(
                                string.Format("P_{0}", counter),
                                "size",
                                "" + partStream.Length
                                );

                            if (string.IsNullOrEmpty(sourceVolume[counter]))
                            {
                                Utilities.log("Skipping Partition " + counter);
                                counter++;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(sourceVolume[counter]) && sourceVolume[counter].Length > 3)
                                {

                                    DiskCloningClasses.CloneVolume pVolume = volumes.Where(cv => cv.Path == sourceVolume[counter]).FirstOrDefault();

                                    iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "cbt_status", pVolume.cbtStatus.ToString());
                                    iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "cbt_status_int", ((int)pVolume.cbtStatus).ToString());
                                    long totalBytesToCopy = 0;
                                    string bitmapPath = "";
                                    // Changed extents and their byte total come from the CBT
                                    // bitmap. bitmapPath receives the bitmap file's path, whose
                                    // name goes into bitmap_name.
                                    StreamExtent[] diffSerie = GetCbtExtents(pVolume, ref bitmapPath, out totalBytesToCopy);
                                    long diffSerieLen = diffSerie.Length;
                                    iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "bitmap_name", Path.GetFileName(bitmapPath));

                                    //Bitmap of the disk file copy
                                    try
                                    {
                                        // Copies the CBT bitmap files belonging to this copy into
                                        // the backup folder. Any copy error is logged and the
                                        // backup goes on.
                                        ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentOperation", "CopyBitmap");
                                        if (CurrentBackup.BackupType == "I")
                                        {
                                            String GFNSvolume = Path.Combine(CurrentBackup.BackupFolder, Path.GetFileName(pVolume.previousBitmapPath));
                                            System.IO.File.Copy(pVolume.previousBitmapPath, GFNSvolume);
                                            // Each copied file is listed under
                                            // DISK_<index>_COPIEDFILES, keyed by the running
                                            // counter number_copiedFiles. Three copies starting
                                            // from a counter of 0 use keys 0, 1 and 2.
                                            ValviTia.Utility.varglobal.ini.IniWriteValue("DISK_" + diskIndex + "_COPIEDFILES", "" + ValviTia.Utility.varglobal.number_copiedFiles, GFNSvolume);
                                            ValviTia.Utility.varglobal.number_copiedFiles++;

                                            GFNSvolume = Path.Combine(CurrentBackup.BackupFolder, Path.GetFileName(pVolume.previousLogmapPath));
                                            System.IO.File.Copy(pVolume.previousLogmapPath, GFNSvolume);
                                            ValviTia.Utility.varglobal.ini.IniWriteValue("DISK_" + diskIndex + "_COPIEDFILES", "" + ValviTia.Utility.varglobal.number_copiedFiles, GFNSvolume);
                                            ValviTia.Utility.varglobal.number_copiedFiles++;

                                            String diffBitmapPath = pVolume.previousBitmapPath + ".merged";
                                            GFNSvolume = Path.Combine(CurrentBackup.BackupFolder, Path.GetFileName(diffBitmapPath));

                                            System.IO.File.Copy(diffBitmapPath, GFNSvolume);
                                            ValviTia.Utility.varglobal.ini.IniWriteValue("DISK_" + diskIndex + "_COPIEDFILES", "" + ValviTia.Utility.varglobal.number_copiedFiles, GFNSvolume);
                                            ValviTia.Utility.varglobal.number_copiedFiles++;
                                        }
                                        else
                                            if (CurrentBackup.BackupType == "D")
                                            {
                                                // Type D at copy 1 takes the ".merged" file; later
                                                // copies take ".diff.merged".
                                                if (CurrentBackup.CurrentCopyNumber == 1)
                                                {
                                                    String diffBitmapPath = pVolume.previousBitmapPath + ".merged";
                                                    String GFNSvolume = Path.Combine(CurrentBackup.BackupFolder, Path.GetFileName(diffBitmapPath));

                                                    System.IO.File.Copy(diffBitmapPath, GFNSvolume);
                                                    ValviTia.Utility.varglobal.ini.IniWriteValue("DISK_" + diskIndex + "_COPIEDFILES", "" + ValviTia.Utility.varglobal.number_copiedFiles, GFNSvolume);
                                                    ValviTia.Utility.varglobal.number_copiedFiles++;
                                                }
                                                else
                                                {
                                                    String diffBitmapPath = pVolume.previousBitmapPath + ".diff.merged";
                                                    String GFNSvolume = Path.Combine(CurrentBackup.BackupFolder, Path.GetFileName(diffBitmapPath));

                                                    System.IO.File.Copy(diffBitmapPath, GFNSvolume);
                                                    ValviTia.Utility.varglobal.ini.IniWriteValue("DISK_" + diskIndex + "_COPIEDFILES", "" + ValviTia.Utility.varglobal.number_copiedFiles, GFNSvolume);
                                                    ValviTia.Utility.varglobal.number_copiedFiles++;
                                                }
                                            }
                                    }
                                    catch (Exception eBitmapCopy)
                                    {
                                        Utilities.log("Error in copying bitmap files to destination.");
                                        Utilities.log("ErrorMessage: " + eBitmapCopy.Message);
                                        Utilities.log("ErrorStackTrace: " + eBitmapCopy.StackTrace);
                                        Utilities.log("ErrorSource: " + eBitmapCopy.Source);
                                    }
                                    iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "bitmap_name", Path.GetFileName(bitmapPath));
                                    // Type F here means a run past copy 0 with at most one copy
                                    // allowed and no patching. The changed extents are written
                                    // directly into the existing image instead of into a separate
                                    // file.
                                    if (CurrentBackup.BackupType == "F")
                                    {
                                        // The format is compared as given, not upper-cased, so
                                        // only exactly "VHD" opens a VHD; anything else opens the
                                        // image as VHDX.
                                        switch (outputFormat)
                                        {


                                            case "VHD":
                                                {
                                                    // The image at rootOutputfolder, as left by
                                                    // CreateBackupFolderStructure, is opened for
                                                    // writing. The break inside the using leaves the
                                                    // switch after the disk is disposed.
                                                    using (DiscUtils.Vhd.Disk builderVhd = new DiscUtils.Vhd.Disk(rootOutputfolder, FileAccess.ReadWrite))
                                                    {
                                                        Utilities.log("Patching file: " + rootOutputfolder);
                                                        ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentFile", rootOutputfolder);
                                                        long bytesWritten = 0;

                                                        for (int i = 0; i < diffSerieLen; i++)
                                                        {
                                                            UInt64 localBytesRead = 0;
                                                            // Here extents are applied to the whole-disk content
                                                            // of both source and image, not to a partition
                                                            // stream, so the volume's start on the disk is added
                                                            // to them. The same offsets are used on both sides.
                                                            bkpDisk.Content.Position = pVolume.SourceExtent.StartingOffset + diffSerie[i].Start;
                                                            builderVhd.Content.Position = pVolume.SourceExtent.StartingOffset + diffSerie[i].Start;
                                                            long end = pVolume.SourceExtent.StartingOffset + diffSerie[i].Start + diffSerie[i].Length;
                                                            while (bkpDisk.Content.Position < end)
                                                            {
                                                                // Chunks use the configured DiffCopyBufferSize
                                                                // rather than the fixed 1 MiB used elsewhere.
                                                                // Progress here only updates the INI, without
                                                                // ShowProgressLite.
                                                                byte[] tempBuffer = new byte[ValviTia.Utility.varglobal.DiffCopyBufferSize];
                                                                int countBytesToRead = 0;
                                                                int countBytesRead = 0;
                                                                UInt64 remBytesToRead = Math.Min((UInt64)tempBuffer.Length, (UInt64)diffSerie[i].Length - localBytesRead);
                                                                countBytesToRead = (int)remBytesToRead;
                                                                countBytesRead = bkpDisk.Content.Read(tempBuffer, 0, countBytesToRead);
                                                                builderVhd.Content.Write(tempBuffer, 0, countBytesRead);
                                                                bytesWritten += countBytesRead;
                                                                localBytesRead += (UInt64)countBytesRead;

                                                                double perc = ((double)bytesWritten * 100d) / totalBytesToCopy;

                                                                ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                                                                ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "Progress", "" + (int)perc);

                                                            }

                                                        }

                                                        Utilities.log(rootOutputfolder + " file patched successfully.");
                                                        break;
                                                    }
                                                }
                                            case "VHDX":
                                            default:
                                                {
                                                    // Same patch for a VHDX image, also used for any
                                                    // other format string.
                                                    using (DiscUtils.Vhdx.Disk builderVhdx = new DiscUtils.Vhdx.Disk(rootOutputfolder, FileAccess.ReadWrite))
                                                    {
                                                        Utilities.log("Patching file: " + rootOutputfolder);
                                                        ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentFile", rootOutputfolder);
                                                        long bytesWritten = 0;

                                                        for (int i = 0; i < diffSerieLen; i++)
                                                        {
                                                            UInt64 localBytesRead = 0;
                                                            bkpDisk.Content.Position = pVolume.SourceExtent.StartingOffset + diffSerie[i].Start;
                                                            builderVhdx.Content.Position = pVolume.SourceExtent.StartingOffset + diffSerie[i].Start;
                                                            long end = pVolume.SourceExtent.StartingOffset + diffSerie[i].Start + diffSerie[i].Length;
                                                            while (bkpDisk.Content.Position < end)
                                                            {
                                                                byte[] tempBuffer = new byte[ValviTia.Utility.varglobal.DiffCopyBufferSize];
                                                                int countBytesToRead = 0;
                                                                int countBytesRead = 0;
                                                                UInt64 remBytesToRead = Math.Min((UInt64)tempBuffer.Length, (UInt64)diffSerie[i].Length - localBytesRead);
                                                                countBytesToRead = (int)remBytesToRead;
                                                                countBytesRead = bkpDisk.Content.Read(tempBuffer, 0, countBytesToRead);
                                                                builderVhdx.Content.Write(tempBuffer, 0, countBytesRead);
                                                                bytesWritten += countBytesRead;
                                                                localBytesRead += (UInt64)countBytesRead;

                                                                double perc = ((double)bytesWritten * 100d) / totalBytesToCopy;

                                                                ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                                                                ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "Progress", "" + (int)perc);

                                                            }

                                                        }

                                                        Utilities.log(rootOutputfolder + " file patched successfully.");
                                                        break;
                                                    }
                                                }
                                        }

                                    }
                                    else
                                    {
                                        // Types other than F read this volume's changed extents
                                        // from the snapshot into a separate file. The third
                                        // argument is false, as in the full branch.
                                        DiskCloningClasses.Volume vol = new DiskCloningClasses.Volume(pVolume.SnapshotProperties.SnapshotDeviceObject, pVolume.SourceExtent.ExtentLength, false);
                                        SnapshotStream snapStream = new SnapshotStream(vol.Content, Ownership.None);
                                        snapStream.Snapshot();

                                        if (oneBigFile)
                                        {
                                            SparseStream adjustedStream = SparseStream.FromStream(snapStream, Ownership.None, diffSerie);

                                            for (int i = 0; i < bkpDiskBuilder.PartitionTable.Partitions.Count; i++)
                                            {
                                                PartitionInfo pInfo = bkpDiskBuilder.PartitionTable.Partitions[i];
                                                long pos = pInfo.FirstSector * 512;
                                                if (pos == pVolume.SourceExtent.StartingOffset)
                                                {
                                                    bkpDiskBuilder.SetPartitionContent(i, pInfo, adjustedStream);
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // CreateNew throws if P_<n>.ibvhd already exists in
                                            // the backup folder. That exception is not caught here
                                            // and ends the backup through the outer catch.
                                            string currPartFilename = "P_" + counter + ".ibvhd";
                                            string pathToPartfile = Path.Combine(CurrentBackup.BackupFolder, currPartFilename);

                                            //Correct incremental image data file
                                            using (FileStream incrementalFileStream = new FileStream(pathToPartfile, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
                                            {
                                                long bytesWritten = 0;
                                                // Extents are written back to back with nothing
                                                // between them, so the file length equals the total
                                                // of the extent lengths. Example: extents (0, 4,096)
                                                // and (1,048,576, 8,192) give a 12,288-byte file.
                                                // Where each piece belongs is not stored in this
                                                // file.
                                                for (int i = 0; i < diffSerieLen; i++)
                                                {
                                                    UInt64 localBytesRead = 0;
                                                    snapStream.Position = diffSerie[i].Start;
                                                    long end = diffSerie[i].Start + diffSerie[i].Length;

                                                    // CurrentOperation and CurrentFile are rewritten for
                                                    // each extent, showing that a P_<n> file is being
                                                    // written.
                                                    ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentOperation", "WriteIncremental");
                                                    ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentFile", currPartFilename);

                                                    while (snapStream.Position < end)
                                                    {
                                                        byte[] tempBuffer = new byte[1048576];
                                                        int countBytesToRead = 0;
                                                        int countBytesRead = 0;
                                                        UInt64 remBytesToRead = Math.Min((UInt64)tempBuffer.Length, (UInt64)diffSerie[i].Length - localBytesRead);
                                                        countBytesToRead = (int)remBytesToRead;
                                                        countBytesRead = snapStream.Read(tempBuffer, 0, countBytesToRead);
                                                        incrementalFileStream.Write(tempBuffer, 0, countBytesRead);
                                                        bytesWritten += countBytesRead;
                                                        localBytesRead += (UInt64)countBytesRead;
                                                        test += countBytesRead;
                                                        countBytesCopied += countBytesRead;

                                                        // Progress is per volume: bytesWritten restarts at 0
                                                        // for each entry and is divided by that volume's
                                                        // changed total.
                                                        double perc = ((double)bytesWritten * 100d) / totalBytesToCopy;

                                                        ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                                                        ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "Progress", "" + (int)perc);

                                                    }

                                                }
                                            }

                                            // The finished file is listed among the copied files
                                            // under the next counter value.
                                            ValviTia.Utility.varglobal.ini.IniWriteValue("DISK_" + diskIndex + "_COPIEDFILES", "" + ValviTia.Utility.varglobal.number_copiedFiles, pathToPartfile);
                                            ValviTia.Utility.varglobal.number_copiedFiles++;

                                        }
                                    }

                                }
                                else
                                {
                                    // Entries without CBT are copied whole from the live partition
                                    // into their own P_<n>.ibvhd; CreateNew again throws if the
                                    // file exists.
                                    iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "cbt_status_int", "99");
                                    iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "cbt_status", "disabled");
                                    iniPartTable.IniWriteValue(string.Format("P_{0}", counter), "bitmap_name", "");

                                    if (oneBigFile)
                                    {
                                        SparseStream newStream = SparseStream.FromStream(bkpDisk.Partitions[counter].Open(), Ownership.None);
                                        List<StreamExtent> extents = new List<StreamExtent>(newStream.Extents);

                                        for (int i = 0; i < bkpDiskBuilder.PartitionTable.Partitions.Count; i++)
                                        {
                                            PartitionInfo pInfo = bkpDiskBuilder.PartitionTable.Partitions[i];
                                            long pos = pInfo.FirstSector * 512;
                                            if (pos == bkpDisk.Partitions[counter].FirstSector * 512)
                                            {
                                                bkpDiskBuilder.SetPartitionContent(i, pInfo, newStream);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        string currPartFilename = "P_" + counter + ".ibvhd";
                                        using (FileStream fsTarget = new FileStream(Path.Combine(CurrentBackup.BackupFolder, currPartFilename), FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
                                        {
                                            StreamPump pump = new StreamPump();
                                            pump.SparseChunkSize = 512 * 1024; // 524288            
                                            pump.InputStream = partStream;
                                            pump.OutputStream = fsTarget;

                                            DateTime t0 = DateTime.Now;
                                            pump.ProgressEvent += (o, e) =>
                                            {
                                                ShowProgress(currPartFilename, partStream.Length, t0, o, e);
                                            };

                                            pump.Run();

                                            Utilities.log("Disk image has been written successfully.");
                                            fsTarget.Close();
                                        }
                                    }
                                }
                                // counter advances once per non-empty entry here; empty entries
                                // advanced it in the skip arm.
                                counter++;
                            }
                        }

                        if (oneBigFile)
                        {
                            SparseStream diffContent = bkpDiskBuilder.Build();

                            DiscUtils.Vhdx.DiskBuilder diffVhdxDiskBuilder = new DiscUtils.Vhdx.DiskBuilder();
                            diffVhdxDiskBuilder.DiskType = DiscUtils.Vhdx.DiskType.Dynamic;
                            diffVhdxDiskBuilder.GenericAdapterType = GenericDiskAdapterType.Ide;
                            diffVhdxDiskBuilder.Geometry = sourceIdeGeo;
                            diffVhdxDiskBuilder.BiosGeometry = sourceBiosGeo;
                            diffVhdxDiskBuilder.Content = diffContent;

                            string baseFileName = Path.GetFileName(outputPath) + CurrentBackup.CurrentCopyNumber;

                            DiskImageFileSpecification[] diffFileSpecs = diffVhdxDiskBuilder.Build(baseFileName).ToArray();
                            for (int diffFsIndex = 0; diffFsIndex < diffFileSpecs.Length; ++diffFsIndex)
                            {

                                using (SparseStream diffSource = (SparseStream)diffFileSpecs[diffFsIndex].OpenStream())
                                {
                                    using (FileStream diffTarget = new FileStream(Path.Combine(CurrentBackup.BackupFolder, "DiffCopy"+CurrentBackup.CurrentCopyNumber+".ibvhd"), System.IO.FileMode.Create, FileAccess.ReadWrite))
                                    {
                                        StreamPump diffPump = new StreamPump();
                                        diffPump.SparseChunkSize = 512 * 1024; // 524288            
                                        diffPump.InputStream = diffSource;
                                        diffPump.OutputStream = diffTarget;
                                        int countExtents = 0;
                                        long totalBytes = 0;
                                        foreach (StreamExtent ext in diffSource.Extents)
                                        {
                                            totalBytes += ext.Length;
                                            countExtents++;
                                        }


                                        DateTime t0 = DateTime.Now;
                                        diffPump.ProgressEvent += (o, e) =>
                                        {
                                            ShowProgress(diffFileSpecs[diffFsIndex].Name, totalBytes, t0, o, e);
                                        };

                                        diffPump.Run();
                                        Utilities.log("Disk image has been written successfully.");
                                        diffTarget.Close();
                                        diffSource.Close();
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                // CommitBackup runs only after the chosen branch finished without an exception;
                // failures reach DiscardBackup instead. It runs before the snapshot set is
                // released.
                CommitBackup(CurrentBackup.CurrentDiskFolder, diskId, CurrentBackup.BackupType, CurrentBackup.CurrentCopyNumber);

                #region CloseBackup
                if (vssBackup != null)
                {
                    // BackupComplete is called through the CallAsyncMethod helper. The snapshot
                    // set is then deleted by the id saved when it was created.
                    DiskCloningClasses.Functions.CallAsyncMethod(vssBackup.BackupComplete);
                    Utilities.log("VSS Backup state: Complete");
                    long ncopies = 0;
                    Guid nonDeletedSnapshotId = Guid.Empty;

                    Utilities.log("Deleting snapshot...");
                    // DeleteSnapshots is called with force set and reports the number deleted in
                    // ncopies. A non-empty nonDeletedSnapshotId names a snapshot that could not be
                    // deleted, which is only logged.
                    vssBackup.DeleteSnapshots(snapshotSetId, (int)DiskCloningClasses.VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET, true, out ncopies, out nonDeletedSnapshotId);
                    if (nonDeletedSnapshotId == Guid.Empty)
                        Utilities.log(string.Format("{0} snapshot set has been deleted successfully!", ncopies));
                    else
                        Utilities.log(string.Format("Snapshot set {0} has not been deleted", nonDeletedSnapshotId));

                    Utilities.log("Freeing resources...");
                    // The COM object is released explicitly, so the VSS session ends now rather
                    // than whenever the runtime collects it.
                    if (Marshal.IsComObject(vssBackup)) Marshal.ReleaseComObject(vssBackup);
                    Utilities.log("All resources have been freed successfully.");
                }
                #endregion
                Utilities.log("Backup completed successfully");
                // Success is recorded in both result globals. LastWrite uses local time here,
                // while the copy loops wrote UTC.
                ValviTia.Utility.varglobal.Risultato = "O";
                ValviTia.Utility.varglobal.result = "O";
                ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

            }
            catch (Exception gex)
            {

                // Any exception in the try ends here. result becomes "E", and the message goes to
                // varglobal.Error and to the INI ERROR section.
                ValviTia.Utility.varglobal.result = "E";
                ValviTia.Utility.varglobal.Error = gex.Message;

                #region Scrittura errore in INI

                ValviTia.Utility.varglobal.ini.IniWriteValue("ERROR", "Message", gex.Message);
                ValviTia.Utility.varglobal.ini.IniWriteValue("ERROR", "Stacktrace", gex.StackTrace);
                ValviTia.Utility.varglobal.ini.IniWriteValue("ERROR", "Source", gex.Source);
                #endregion



                Utilities.log("Error Message: " + gex.Message);
                Utilities.log("Error StackTrace: " + gex.StackTrace);
                Utilities.log("Error Source: " + gex.Source);

                // DiscardBackup receives the disk folder, copy number and backup folder as
                // CurrentBackup held them when the failure occurred, together with the error
                // message.
                DiscardBackup(CurrentBackup.CurrentDiskFolder, diskId, CurrentBackup.BackupType, CurrentBackup.CurrentCopyNumber, CurrentBackup.BackupFolder, gex.Message);

                try
                {
                    // Impersonation is released here, and any error from Dispose is ignored.
                    if (impRights != null)
                        impRights.Dispose();
                }
                catch
                {
                }

            }


        }



    }
}
