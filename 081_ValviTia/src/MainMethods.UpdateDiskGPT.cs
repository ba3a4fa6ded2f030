/*
 * Copies each partition of a GPT source disk into a virtual disk, reading NTFS volumes from Volume
 * Shadow Copy snapshots instead of the live volumes. The outer switch picks the output format:
 * VHDX, which is also the default for any unknown value, writes into an existing image whose
 * partitions already sit at the same indices; VHD creates a new dynamic image and rebuilds the GPT
 * entry by entry; VMDK does nothing. In both working branches, snapshotted NTFS volumes are copied
 * using only the clusters their $Bitmap marks as used, and other partitions are copied whole. Then
 * the BCD stores on the EFI partition are repointed to the Windows partition, and an optional file
 * hash is compared. Progress, status and errors go to the shared INI through Utility.varglobal,
 * while the class's timer polls CheckForAbort during the copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

using DiscUtils;
using DiscUtils.Partitions;
using DiscUtils.Streams;

namespace ValviTia
{
    public partial class MainMethods
    {
        /// <summary>
        /// Backup source GPT disk to specified output format disk
        /// </summary>
        /// <param name="diskIndex">Index of the disk. Zero based (e.g.: 0 = Disk0)</param>
        /// <param name="partitionsToCopy">Strings containing volume letters (ex. C:) or "RAW" for partitions that don't contain a volume and must be copied raw"</param>
        /// <param name="volumesToSnapshot">Strings containing volume letters (ex. C:) for which snapshots should be taken</param>
        /// <param name="winVolume">Volume letter from which Windows boot is executed</param>
        /// <param name="keepIdPart">true = Physical partitions will be copied and will keep the same identity (signature) of the source partitions</param>
        /// <param name="outputFormat">Format of the resulting virtual disk (VHD or VHDX)</param>
        /// <param name="formatSubtype">Subtype of the virtual disk (Fixed or Dynamic)</param>
        /// <param name="outputPath">Complete path where the resulting virtual disk will be stored</param>
        /// <param name="vssBackupType">Type of backup for Shadow Copy (Copy or Full)</param>
        /// <param name="networkUser">Username to be used for destination path into a network share</param>
        /// <param name="networkPass">Password to be used for destination path into a network share</param>
        /// <param name="IMPusername">Username to be used for destination path impersonation</param>
        /// <param name="IMPpassword">Password to be used for destination path impersonation</param>
        /// <param name="CheckFile">Check file for verification</param>
        internal static void UpdateDiskGPT(
            string diskIndex,
            string partitionsToCopy,
            string volumesToSnapshot,
            string winVolume,
            bool keepIdPart,
            string outputFormat,
            string formatSubtype,
            string outputPath,
            int vssBackupType,
            string networkUser,
            string networkPass,
            string IMPusername,
            string IMPpassword,
            string CheckFile)

        {
            Guid msReservedType = new Guid("E3C9E316-0B5C-4DB8-817D-F92DF00215AE"); // Microsoft Reserved Partition
            Guid efiSystemType = new Guid("C12A7328-F81F-11D2-BA4B-00A0C93EC93B"); // EFI system partition
            Guid recoveryType = new Guid("DE94BBA4-06D1-4D40-A16A-BFD50179D6AC"); // Windows recovery environment
            Guid basicDataType = new Guid("EBD0A0A2-B9E5-4433-87C0-68B6B72699C7"); // Basic Data (same guid of MBR type 07)

            Utilities.log("Backup of GPT Disk to " + outputFormat + " format has started.");
            // The job parameters and STATUS keys are written before any disk work starts, so they
            // are in the INI even if a later step throws. Status is set to "C" here; the final
            // outcome is recorded separately in Utility.varglobal.Risultato at the end of the
            // method.
            Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "VolumeToSnapshot", volumesToSnapshot);
            Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinVolume", winVolume);
            Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputFormat", outputFormat);
            Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputPath", outputPath);
            Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentFile", outputPath);
            Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentDisk", diskIndex);
            Utility.varglobal.ini.IniWriteValue("STATUS", "Status", "C");

            string[] partitions = partitionsToCopy.Split(',');
            // sourceVolumes is positional: entry i describes source partition i, and both
            // partition loops index it with partitionIndex. It therefore needs at least as many
            // comma-separated entries as the source GPT has partitions. An entry that is empty, or
            // three characters or fewer such as "C:" or "C:\", sends its partition down the raw
            // copy path. For example, with three entries where only the third is longer than three
            // characters, partitions 0 and 1 are copied raw and partition 2 from its snapshot.
            string[] sourceVolumes = volumesToSnapshot.Split(',');

            Utilities.log("Volumes that will be snapshot: " + volumesToSnapshot);

            Impersonation impersonation = null;
            string tmpUser = "";
            // The network connection is set up only when both networkUser and networkPass are
            // non-empty. It targets the directory part of outputPath, gets the IMP credentials as
            // well, and returns the resolved account name through tmpUser.
            if (networkUser != "" && networkPass != "")
            {
                Utilities.log("Network credentials passed to ValviTia. Connection will be created for destination path: " + Path.GetDirectoryName(outputPath));
                impersonation = MyNetworkUtility.getNetworkImpersonationRights(Path.GetDirectoryName(outputPath), IMPusername, IMPpassword, networkUser, networkPass, out tmpUser);
            }

            try
            {
                // ToUpper makes the match case-insensitive, so "vhd" also selects the VHD branch.
                // Any other value, including an empty string, falls through the default label into
                // the VHDX branch.
                switch (outputFormat.ToUpper())
                {
                    case "VHDX":
                    default:
                        Utilities.log("VHDX output format has been chosen for the virtual disk.");
                        uint diskN;
                        // GatherVolumes resolves each entry of sourceVolumes to volume data used
                        // for the snapshot set and returns a disk number through diskN. That
                        // number, not the diskIndex argument, opens the source disk below and is
                        // compared with the disk number in the check file.
                        var cloneVolumes = DiskCloningClasses.Functions.GatherVolumes(
                            sourceVolumes,
                            out diskN);

                        DiskCloningClasses.IVssBackupComponents backupComponents;
                        int hr = 0;
                        // An IntPtr of 4 bytes means the process is 32-bit, so the 32-bit VSS
                        // entry point is called; otherwise the 64 variant is used. Either call
                        // fills backupComponents and returns its HRESULT in hr.
                        if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                        {
                            Utilities.log("Creating Shadow Copy components...");
                            hr = DiskCloningClasses.NativeMethods.CreateVssBackupComponents(out backupComponents);
                        }
                        else
                        {
                            Utilities.log("Creating Shadow Copy components...");
                            hr = DiskCloningClasses.NativeMethods.CreateVssBackupComponents64(out backupComponents);
                        }

                        // The snapshot set id is stored in the class's snapshotSetId field;
                        // DeleteSnapshots reads it once the copy is finished. The set is created
                        // with VSS_BT_COPY in backup context over the gathered volumes.
                        snapshotSetId = DiskCloningClasses.Functions.CreateSnapshotSet(
                            cloneVolumes,
                            backupComponents,
                            DiskCloningClasses.VSS_BACKUP_TYPE.VSS_BT_COPY,
                            DiskCloningClasses.VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP,
                            ValviTia.CBT.CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE);

                        Utilities.log("Snapshot Set created successfully.");

                        // The try/finally guarantees the source Disk is disposed. An exception
                        // inside still propagates to the outer catch after disposal, which skips
                        // BackupComplete and snapshot deletion.
                        var sourceDisk = new DiskCloningClasses.Disk(diskN);
                        try
                        {
                            // biosGeometry is later written into the boot sector of each
                            // snapshotted NTFS volume before that volume is copied.
                            Geometry biosGeometry = sourceDisk.BiosGeometry;
                            Geometry nativeGeometry = (DiscUtils.Geometry)sourceDisk.Geometry;
                            long diskCapacity = sourceDisk.Capacity;
                            int blockSize = sourceDisk.BlockSize;

                            // biosPartition ends up as the index of the last EFI System partition
                            // met in the loop. If the source has none, it stays 0 and the boot
                            // step opens partition 0 as FAT.
                            int biosPartition = 0;

                            Guid formattedGuid = sourceDisk.Partitions.DiskGuid;

                            // Variables for verification
                            string sha256result = "";
                            bool doVerification = false; // Auto-Verification boolean
                            int vdiskN = 0; // disk number from check file
                            int vpartitionN = 0; // partition number from check file
                            string filetocheck = ""; // file to check from check file
                            // CheckFile has the form disk|partition|path, and its one-based
                            // partition number becomes a zero-based index. For example,
                            // "1|3|\dir\file.bin" gives vdiskN 1, vpartitionN 2 and filetocheck
                            // "\dir\file.bin". Fewer than three fields, or a non-numeric number,
                            // throws here and ends in the outer catch.
                            if (!string.IsNullOrEmpty(CheckFile))
                            {
                                string[] checkData = CheckFile.Split('|');
                                vdiskN = int.Parse(checkData[0]); // disk number from check file
                                vpartitionN = int.Parse(checkData[1]) - 1; // partition number from check file
                                filetocheck = checkData[2]; // file to check from check file
                            }

                            // The reference hash is taken only when the check file names the disk
                            // number GatherVolumes returned. It comes from the live source
                            // partition before anything is copied. The same partition index is
                            // hashed on the destination after the copy.
                            if (!string.IsNullOrEmpty(CheckFile) && vdiskN == diskN) // verification will be done only if we are working for the specified disk
                            {
                                doVerification = true;
                                using (SparseStream ss = SparseStream.FromStream(sourceDisk.Partitions.Partitions[vpartitionN].Open(), Ownership.None))
                                {
                                    using (DiscUtils.Ntfs.NtfsFileSystem srcfileSystem = new DiscUtils.Ntfs.NtfsFileSystem(ss))
                                    {
                                        // Calculate SHA256 of the specified file to check
                                        try
                                        {
                                            // Only errors raised while hashing are handled here:
                                            // verification is switched off and verificationStatus
                                            // is set to false, but the backup carries on. Opening
                                            // the partition as NTFS sits outside this try, so a
                                            // failure there ends the whole backup in the outer
                                            // catch.
                                            using (var sha256 = System.Security.Cryptography.SHA256.Create())
                                            {
                                                using (var file = srcfileSystem.OpenFile(filetocheck, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                                                {
                                                    byte[] bytehash = sha256.ComputeHash(file);
                                                    // BitConverter.ToString gives "AB-01-…". Removing
                                                    // the dashes and lowering the case yields a
                                                    // 64-character hex string; for example, bytes 0xAB,
                                                    // 0x01 become "ab01". The check after the copy
                                                    // builds its string the same way, so the two compare
                                                    // as plain strings.
                                                    sha256result = BitConverter.ToString(bytehash).Replace("-", "").ToLowerInvariant();
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            doVerification = false;
                                            Utility.varglobal.verificationStatus = false;
                                            Utilities.log("Unable to complete preliminary part of image verification.");
                                            Utilities.log(ex.Message);
                                            Utilities.log(ex.Source);
                                            Utilities.log(ex.StackTrace);
                                        }

                                    }
                                }
                            }

                            // FileMode.Open requires outputPath to already exist as a VHDX. This
                            // branch creates no partition table, so the image must already have
                            // GPT entries at the same indices as the source, and each copy
                            // overwrites the partition at its index. FileShare.None keeps other
                            // handles off the file while it is written.
                            using (Stream image = new FileStream(outputPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                            {
                                // With Ownership.None the Disk leaves the FileStream to its own
                                // using block, so the stream is closed only after the Disk is
                                // disposed.
                                using (var destinationDisk = new DiscUtils.Vhdx.Disk(image, Ownership.None))
                                {
                                    Utilities.log("Initializing VHDX...");
                                    GuidPartitionTable destinationGpt = (GuidPartitionTable)destinationDisk.Partitions;
                                    GuidPartitionTable sourceGpt = (GuidPartitionTable)sourceDisk.Partitions;

                                    List<string> volumestosnap = new List<string>();
                                    List<string> snapStarted = new List<string>();

                                    // WinPartId stays Guid.Empty unless a snapshotted volume's
                                    // path equals winVolume. The BCD step then looks for this
                                    // identity among the destination's physical volumes.
                                    Guid WinPartId = new Guid();

                                    // mustAbort is cleared before the timer starts. The timer
                                    // calls CheckForAbort at once and then every five seconds on a
                                    // thread-pool thread, for as long as the class's timer field
                                    // keeps it.
                                    Utility.varglobal.mustAbort = false;
                                    timer = new System.Threading.Timer((e) =>
                                    {

                                        CheckForAbort();

                                    }, null, TimeSpan.Zero, TimeSpan.FromSeconds(5));

                                    // partitionIndex follows source GPT order. It selects the
                                    // destination partition, the sourceVolumes entry, the raw
                                    // source partition and the pump's log file name, so all of
                                    // these must share that order.
                                    int partitionIndex = 0;
                                    foreach (PartitionInfo sourcePartition in sourceGpt.Partitions)
                                    {
                                        // CurrentPartition is written one-based, so index 0 is
                                        // reported as "1".
                                        Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", (partitionIndex + 1).ToString());

                                        System.Threading.Thread.Sleep(3000);

                                        GuidPartitionInfo GPTpartInfo = (GuidPartitionInfo)sourcePartition;

                                        Utilities.log("Backupping partition: " + sourcePartition.TypeAsString + "|" + GPTpartInfo.Identity + "|" + GPTpartInfo.GuidType);

                                        Guid pidForDestination = GPTpartInfo.Identity;

                                        if (GPTpartInfo.GuidType == GuidPartitionTypes.EfiSystem)
                                            biosPartition = partitionIndex;

                                        Utilities.log("Creating Partition " + partitionIndex + " GPT entry...");

                                        // The destination partition is opened by the same index as
                                        // the source partition. Ownership.None keeps the
                                        // SparseStream wrapper from closing the partition stream
                                        // it wraps.
                                        SparseStream destPartStream = SparseStream.FromStream(destinationGpt.Partitions[partitionIndex].Open(), Ownership.None);

                                        if (!string.IsNullOrEmpty(sourceVolumes[partitionIndex]) &&
                                                sourceVolumes[partitionIndex].Length > 3)
                                        {
                                            // FirstOrDefault returns null when no gathered volume
                                            // has exactly this path, and the next lines read
                                            // members of vol. Each long entry must therefore match
                                            // a Path produced by GatherVolumes character for
                                            // character.
                                            var vol = cloneVolumes.Where(cv => cv.Path == sourceVolumes[partitionIndex]).FirstOrDefault();

                                            // winVolume is compared with the full volume path, so
                                            // it must be given in the same form as the
                                            // sourceVolumes entry for WinPartId to be set to this
                                            // destination partition's identity.
                                            if (vol.Path == winVolume)
                                                WinPartId = ((GuidPartitionInfo)destinationGpt.Partitions[partitionIndex]).Identity;

                                            // The volume is read from the shadow copy device, not
                                            // from the live volume, and is sized by the source
                                            // extent's length.
                                            var parts2ss = new DiskCloningClasses.Volume(vol.SnapshotProperties.SnapshotDeviceObject, vol.SourceExtent.ExtentLength);

                                            var clone = new DiscUtils.Streams.SnapshotStream(
                                                    parts2ss.Content,
                                                    Ownership.None);

                                            // After Snapshot(), DiscUtils' SnapshotStream keeps
                                            // later writes in memory instead of passing them to
                                            // the base stream. The deletions and geometry update
                                            // below therefore change only what gets copied, never
                                            // the shadow copy itself.
                                            clone.Snapshot();

                                            byte[] bitmap;
                                            int clusterSize;
                                            using (var fs = new DiscUtils.Ntfs.NtfsFileSystem(clone))
                                            {
                                                // DiscUtils hides system files, hidden files and
                                                // metafiles by default. Turning these options off
                                                // lets the code reach \System Volume Information,
                                                // the pagefile, the hibernation file and $Bitmap.
                                                fs.NtfsOptions.HideSystemFiles = false;
                                                fs.NtfsOptions.HideHiddenFiles = false;
                                                fs.NtfsOptions.HideMetafiles = false;

                                                // Files whose names end with this GUID, plus the
                                                // pagefile and hibernation file, are deleted first.
                                                // Their clusters are then free in the $Bitmap read
                                                // next and are left out of the copy. Reading the
                                                // bitmap before the deletions would copy them.
                                                foreach (string folder in fs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}"))
                                                {
                                                    fs.DeleteFile(folder);
                                                }

                                                if (fs.FileExists(@"\Pagefile.sys"))
                                                {
                                                    fs.DeleteFile(@"\Pagefile.sys");
                                                }
                                                if (fs.FileExists(@"\hiberfil.sys"))
                                                {
                                                    fs.DeleteFile(@"\hiberfil.sys");
                                                }

                                                using (Stream bitmapStr = fs.OpenFile("$Bitmap", FileMode.Open))
                                                {
                                                    // Read may return fewer bytes than requested, so the
                                                    // loop keeps reading until it gets 0. For example, a
                                                    // 1,048,576-byte bitmap read in two 524,288-byte
                                                    // chunks moves numRead to 524,288, then to
                                                    // 1,048,576, and the final call asks for 0 bytes and
                                                    // returns 0.
                                                    bitmap = new byte[bitmapStr.Length];
                                                    int numRead = 0;
                                                    int r = bitmapStr.Read(bitmap, 0, bitmap.Length - numRead);
                                                    while (r > 0)
                                                    {
                                                        numRead += r;
                                                        r = bitmapStr.Read(bitmap, numRead, bitmap.Length - numRead);
                                                    }
                                                }

                                                // The source disk's BIOS geometry is written into
                                                // the volume's boot sector in the in-memory overlay.
                                                // Because this happens before the pump reads the
                                                // stream, the copied volume carries it.
                                                fs.UpdateBiosGeometry(biosGeometry);

                                                // ClusterSize is read before fs is disposed. In the
                                                // NTFS $Bitmap each bit stands for one cluster, so a
                                                // 1,048,576-byte bitmap on a volume with 4096-byte
                                                // clusters covers 8,388,608 clusters, which is 32
                                                // GiB.
                                                clusterSize = (int)fs.ClusterSize;
                                            }

                                            // BitmapToRanges turns the bitmap and cluster size
                                            // into byte ranges. These become the extents of
                                            // filteredVolume, which presents the clone with only
                                            // those ranges marked as holding data.
                                            var sourceRanges = new List<StreamExtent>(
                                                    DiskCloningClasses.Functions.BitmapToRanges(bitmap, clusterSize));

                                            var filteredVolume = SparseStream.FromStream(
                                            clone,
                                                    Ownership.None,
                                                    sourceRanges);

                                            // The block-level pump copies filteredVolume into the
                                            // destination partition. Its constructor receives a
                                            // log path built from the partition index; for index 2
                                            // that is C:\Users\chunkini_2.log.
                                            var cloneS = new IxlebexVDL.Streams.BlockLevelStreamPump(@"C:\Users\chunkini_" + partitionIndex.ToString() + ".log")
                                            {
                                                InputStream = filteredVolume,
                                                OutputStream = destPartStream,
                                            };

                                            // totalBytes sums the extent lengths, so progress is
                                            // measured against used data rather than the volume
                                            // size. For example, extents of 10 MiB and 30 MiB give
                                            // 41,943,040 bytes.
                                            long totalBytes = 0;
                                            foreach (var se in filteredVolume.Extents)
                                            {
                                                totalBytes += se.Length;
                                            }
                                            DateTime start = DateTime.Now;

                                            // The lambda captures this iteration's
                                            // sourcePartition, totalBytes and start, so each
                                            // partition reports its own progress to ShowProgress.
                                            cloneS.ProgressEvent += (o, e) =>
                                            { ShowProgress(sourcePartition.TypeAsString, totalBytes, start, o, e); };

                                            // Run returns only when the partition has been copied,
                                            // so partitions are copied one after another.
                                            cloneS.Run();

                                            Utilities.log("Partition " + pidForDestination + " backupped successfully. - Volume: " + sourceVolumes[partitionIndex]);
                                        }
                                        else
                                        {
                                            // Without a usable volume path, the whole source
                                            // partition is copied from the live disk rather than a
                                            // snapshot. Both streams are rewound to offset 0, and
                                            // progress is measured against the full partition
                                            // length.
                                            var srcPartStream = SparseStream.FromStream(sourceDisk.Partitions[partitionIndex].Open(), Ownership.None);
                                            destPartStream.Position = 0L;
                                            srcPartStream.Position = 0L;
                                            var cloneS = new IxlebexVDL.Streams.BlockLevelStreamPump(@"C:\Users\chunkini_" + partitionIndex.ToString() + ".log")
                                            {
                                                InputStream = srcPartStream,
                                                OutputStream = destPartStream,
                                            };

                                            DateTime start = DateTime.Now;

                                            cloneS.ProgressEvent += (o, e) =>
                                            { ShowProgress(sourcePartition.TypeAsString, srcPartStream.Length, start, o, e); };

                                            cloneS.Run();

                                            Utilities.log("Partition " + pidForDestination + " backupped successfully.");
                                        }

                                        partitionIndex++;
                                    }

                                    // LastWrite is a 14-digit local timestamp in yyyyMMddHHmmss
                                    // form, written once every partition has been copied.
                                    Utility.varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

                                    Utilities.log("All partitions/volumes have been backupped successfully.");

                                    // Restore boot files
                                    if (!string.IsNullOrEmpty(winVolume))
                                    {
                                        // Boot repair runs only when winVolume is non-empty, and
                                        // it works entirely on the destination image.
                                        Utilities.log("Preparing to restore boot to Win Volume: " + winVolume);

                                        // The VolumeManager is built after all partitions are
                                        // written, so its physical volumes and their
                                        // PartitionIdentity values reflect the destination GPT.
                                        var vm = new DiscUtils.VolumeManager(destinationDisk);
                                        var physicalVolumes = vm.GetPhysicalVolumes();

                                        // The partition at biosPartition on the destination is
                                        // opened as FAT, so that index must hold a FAT file system
                                        // for this step to work.
                                        SparseStream fatEFI = SparseStream.FromStream(destinationGpt.Partitions[biosPartition].Open(), Ownership.None); // we suppose it's the ESP partition
                                        using (DiscUtils.Fat.FatFileSystem srcFatfileSystem = new DiscUtils.Fat.FatFileSystem(fatEFI))
                                        {
                                            DiscUtils.Fat.FatFileSystem fatfileSystem = srcFatfileSystem;
                                            var main_folders = fatfileSystem.GetDirectories(@"\EFI");
                                            var files = fatfileSystem.GetFiles(@"\EFI", "BCD", System.IO.SearchOption.AllDirectories);
                                            // Every BCD file under \EFI, at any depth, is opened
                                            // read-write as a registry hive. Other boot files are
                                            // skipped.
                                            foreach (var file in files)
                                            {

                                                // Each BCD file is opened read-write, so edits made
                                                // through the registry hive are written back into
                                                // the destination EFI partition. The nested using
                                                // blocks dispose the hive before its stream.
                                                using (SparseStream regStream = fatfileSystem.OpenFile(file, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite))
                                                {
                                                    using (DiscUtils.Registry.RegistryHive hive = new DiscUtils.Registry.RegistryHive(regStream))
                                                    {
                                                        DiscUtils.Registry.RegistryHive regHive = hive;

                                                        string[] subKeys = regHive.Root.GetSubKeyNames();

                                                        var config = new DiscUtils.BootConfig.Store(hive.Root);
                                                        var objs = config.Objects;
                                                        foreach (var obj in config.Objects)
                                                        {
                                                            // Only WindowsBoot application objects are changed.
                                                            // Each of their Device-format elements is replaced
                                                            // by a device value with the same parent object, now
                                                            // pointing at the destination physical volume whose
                                                            // identity equals WinPartId. If no volume has that
                                                            // identity, FirstOrDefault passes null to ForDevice.
                                                            if (obj.ApplicationImageType == DiscUtils.BootConfig.ApplicationImageType.WindowsBoot)
                                                            {
                                                                foreach (var objElem in obj.Elements)
                                                                {
                                                                    if (objElem.Format == DiscUtils.BootConfig.ElementFormat.Device)
                                                                    {
                                                                        objElem.Value = DiscUtils.BootConfig.ElementValue.ForDevice(
                                                                                objElem.Value.ParentObject,
                                                                                vm.GetPhysicalVolumes().Where(v => v.PartitionIdentity == WinPartId).FirstOrDefault());
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        Utilities.log("Boot restored successfully!");

                                    }

                                    Utilities.log("Verifying backupped disk...");

                                    // Verification Step

                                    if (doVerification) // do verification only if we are working for the specified disk
                                    {
                                        // The destination partition is opened at the same
                                        // zero-based index vpartitionN that was hashed on the
                                        // source, and the same path inside it is hashed.
                                        using (SparseStream ss = SparseStream.FromStream(destinationGpt.Partitions[vpartitionN].Open(), Ownership.None))
                                        {
                                            using (DiscUtils.Ntfs.NtfsFileSystem srcfileSystem = new DiscUtils.Ntfs.NtfsFileSystem(ss))
                                            {
                                                // Verify SHA256 of the file to check 
                                                using (var sha256 = System.Security.Cryptography.SHA256.Create())
                                                {
                                                    using (var file = srcfileSystem.OpenFile(filetocheck, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                                                    {
                                                        byte[] bytehash = sha256.ComputeHash(file);
                                                        string result = BitConverter.ToString(bytehash).Replace("-", "").ToLowerInvariant();
                                                        // verificationStatus becomes true only when the two
                                                        // hex strings are equal. When the preliminary hash
                                                        // failed, doVerification is false, this block is
                                                        // skipped, and the status stays false.
                                                        if (sha256result != result)
                                                        {
                                                            Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                                            Utility.varglobal.verificationStatus = false;
                                                        }
                                                        else
                                                        {
                                                            Utilities.log("Verification completed with success!");
                                                            Utility.varglobal.verificationStatus = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        finally
                        {
                            // Disposing the source disk here also runs when the copy throws,
                            // before control reaches the outer catch.
                            sourceDisk.Dispose();
                        }

                        Utilities.log("Completing backup...");
                        // BackupComplete is reached only when the copy finished without an
                        // exception. It is invoked through CallAsyncMethod.
                        DiskCloningClasses.Functions.CallAsyncMethod(backupComponents.BackupComplete);

                        Utilities.log("Deleting snapshots and releasing backup components...");
                        long afterDeleted;
                        Guid failedSnapshotIdDeleted;
                        // The whole snapshot set named by snapshotSetId is deleted, with the force
                        // flag set to true. The count and failed-id outputs are received but not
                        // examined.
                        backupComponents.DeleteSnapshots(
                                snapshotSetId,
                                DiskCloningClasses.VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET,
                                true,
                                out afterDeleted,
                                out failedSnapshotIdDeleted);

                        // The runtime callable wrapper is released only when the object really is
                        // a COM object.
                        if (Marshal.IsComObject(backupComponents)) Marshal.ReleaseComObject(backupComponents);
                        Utilities.log("Snapshots deleted successfully.");

                        break;
                    case "VHD":
                        // Unlike the VHDX branch, this branch creates the image file and its
                        // partition table itself, copying the source layout entry by entry.
                        Utilities.log("VHD output format has been chosen for the virtual disk.");
                        uint vhdiskN;
                        // vhdiskN plays the same role as diskN: it opens the source disk and is
                        // compared with the check file's disk number.
                        var vhdCloneVolumes = DiskCloningClasses.Functions.GatherVolumes(
                            sourceVolumes,
                            out vhdiskN);

                        Utilities.log("Creating Shadow Copy components...");
                        DiskCloningClasses.IVssBackupComponents vbackupComponents;
                        int vhr = 0;
                        if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                        {
                            Utilities.log("Creating Shadow Copy components...");
                            vhr = DiskCloningClasses.NativeMethods.CreateVssBackupComponents(out vbackupComponents);
                        }
                        else
                        {
                            Utilities.log("Creating Shadow Copy components...");
                            vhr = DiskCloningClasses.NativeMethods.CreateVssBackupComponents64(out vbackupComponents);
                        }

                        // This branch stores its set id in the same snapshotSetId field as the
                        // VHDX branch; only one branch runs per call.
                        snapshotSetId = DiskCloningClasses.Functions.CreateSnapshotSet(
                            vhdCloneVolumes,
                            vbackupComponents,
                            DiskCloningClasses.VSS_BACKUP_TYPE.VSS_BT_COPY,
                            DiskCloningClasses.VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP,
                            ValviTia.CBT.CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE);

                        Utilities.log("Snapshot Set created successfully.");

                        // The try/finally ensures sourceDiskN is disposed even on failure. An
                        // exception then skips BackupComplete and snapshot deletion and goes to
                        // the outer catch.
                        var sourceDiskN = new DiskCloningClasses.Disk(vhdiskN);
                        try
                        {
                            Geometry biosGeometry = sourceDiskN.BiosGeometry;
                            Geometry nativeGeometry = (DiscUtils.Geometry)sourceDiskN.Geometry;
                            long diskCapacity = sourceDiskN.Capacity;
                            int blockSize = sourceDiskN.BlockSize;

                            int biosPartition = 0;

                            Guid formattedGuid = sourceDiskN.Partitions.DiskGuid;

                            // Variables for verification
                            string sha256result = "";
                            bool doVerification = false; // Auto-Verification boolean
                            int vdiskN = 0; // disk number from check file
                            int vpartitionN = 0; // partition number from check file
                            string filetocheck = ""; // file to check from check file
                            // The check-file format and the one-based partition numbering are the
                            // same as in the VHDX branch, for example "1|3|\dir\file.bin" gives
                            // index 2.
                            if (!string.IsNullOrEmpty(CheckFile))
                            {
                                string[] checkData = CheckFile.Split('|');
                                vdiskN = int.Parse(checkData[0]); // disk number from check file
                                vpartitionN = int.Parse(checkData[1]) - 1; // partition number from check file
                                filetocheck = checkData[2]; // file to check from check file
                            }

                            // The reference hash is again taken from the live source partition
                            // before the copy, and only for the disk that GatherVolumes reported.
                            if (!string.IsNullOrEmpty(CheckFile) && vdiskN == vhdiskN) // verification will be done only if we are working for the specified disk
                            {
                                doVerification = true;
                                using (SparseStream ss = SparseStream.FromStream(sourceDiskN.Partitions.Partitions[vpartitionN].Open(), Ownership.None))
                                {
                                    using (DiscUtils.Ntfs.NtfsFileSystem srcfileSystem = new DiscUtils.Ntfs.NtfsFileSystem(ss))
                                    {
                                        // Calculate SHA256 of the specified file to check
                                        try
                                        {
                                            using (var sha256 = System.Security.Cryptography.SHA256.Create())
                                            {
                                                using (var file = srcfileSystem.OpenFile(filetocheck, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                                                {
                                                    byte[] bytehash = sha256.ComputeHash(file);
                                                    sha256result = BitConverter.ToString(bytehash).Replace("-", "").ToLowerInvariant();
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            doVerification = false;
                                            Utility.varglobal.verificationStatus = false;
                                            Utilities.log("Unable to complete preliminary part of image verification.");
                                            Utilities.log(ex.Message);
                                            Utilities.log(ex.Source);
                                            Utilities.log(ex.StackTrace);
                                        }

                                    }
                                }
                            }

                            // File.Create makes a new file at outputPath, or empties an existing
                            // one, so any earlier image at that path is replaced.
                            using (Stream image = File.Create(outputPath))
                            {
                                Utilities.log("Initializing VHD...");
                                // The dynamic VHD gets the source disk's capacity and
                                // 2,097,152-byte (2 MiB) blocks. Ownership.None leaves the
                                // FileStream to the surrounding using block.
                                var destinationDisk = DiscUtils.Vhd.Disk.InitializeDynamic(image, Ownership.None, diskCapacity, 2097152);

                                Utilities.log("Initializing VHDX Guid Partition Table (GPT) ...");
                                // Initialize writes a new, empty GPT to the image. dstDisk holds
                                // the GUID of that new table, not the source DiskGuid.
                                GuidPartitionTable destinationGpt = GuidPartitionTable.Initialize(destinationDisk);
                                Guid dstDisk = destinationGpt.DiskGuid;
                                GuidPartitionTable sourceGpt = (GuidPartitionTable)sourceDiskN.Partitions;

                                List<string> volumestosnap = new List<string>();
                                List<string> snapStarted = new List<string>();

                                Guid WinPartId = new Guid();

                                int partitionIndex = 0;

                                Utility.varglobal.mustAbort = false;
                                timer = new System.Threading.Timer((e) =>
                                {

                                    CheckForAbort();

                                }, null, TimeSpan.Zero, TimeSpan.FromSeconds(5));

                                foreach (PartitionInfo sourcePartition in sourceGpt.Partitions)
                                {
                                    Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", (partitionIndex + 1).ToString());

                                    System.Threading.Thread.Sleep(3000);

                                    GuidPartitionInfo GPTpartInfo = (GuidPartitionInfo)sourcePartition;
                                    Utilities.log("Backupping partition: " + sourcePartition.TypeAsString + "|" + GPTpartInfo.Identity + "|" + GPTpartInfo.GuidType);

                                    Guid pidForDestination = GPTpartInfo.Identity;

                                    if (GPTpartInfo.GuidType == GuidPartitionTypes.EfiSystem)
                                        biosPartition = partitionIndex;

                                    Utilities.log("Creating Partition " + partitionIndex + " GPT entry...");
                                    // Each entry copies the source's first and last sector, type
                                    // GUID, attributes and name, so each destination partition
                                    // sits at the same sector offsets as on the source. partN is
                                    // the index Create returns.
                                    int partN = destinationGpt.Create(GPTpartInfo.FirstSector, GPTpartInfo.LastSector, GPTpartInfo.GuidType, GPTpartInfo.Attributes, GPTpartInfo.TypeAsString);

                                    // The destination stream is opened through partN, the index of
                                    // the entry just created.
                                    SparseStream destPartStream = SparseStream.FromStream(destinationGpt.Partitions[partN].Open(), Ownership.None);

                                    if (!string.IsNullOrEmpty(sourceVolumes[partitionIndex]) &&
                                            sourceVolumes[partitionIndex].Length > 3)
                                    {
                                        var vol = vhdCloneVolumes.Where(cv => cv.Path == sourceVolumes[partitionIndex]).FirstOrDefault();

                                        var parts2ss = new DiskCloningClasses.Volume(vol.SnapshotProperties.SnapshotDeviceObject, vol.SourceExtent.ExtentLength);

                                        var clone = new DiscUtils.Streams.SnapshotStream(
                                                parts2ss.Content,
                                                Ownership.None);

                                        clone.Snapshot();

                                        byte[] bitmap;
                                        int clusterSize;
                                        using (var fs = new DiscUtils.Ntfs.NtfsFileSystem(clone))
                                        {
                                            fs.NtfsOptions.HideSystemFiles = false;
                                            fs.NtfsOptions.HideHiddenFiles = false;
                                            fs.NtfsOptions.HideMetafiles = false;

                                            // Here the Windows partition is chosen by the presence
                                            // of \Windows\System32, not by winVolume. If several
                                            // volumes contain that folder, the last one copied
                                            // sets WinPartId.
                                            if (fs.DirectoryExists(@"\Windows\System32"))
                                                WinPartId = ((GuidPartitionInfo)destinationGpt.Partitions[partN]).Identity;

                                            foreach (string folder in fs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}"))
                                            {
                                                fs.DeleteFile(folder);
                                            }

                                            if (fs.FileExists(@"\Pagefile.sys"))
                                            {
                                                fs.DeleteFile(@"\Pagefile.sys");
                                            }
                                            if (fs.FileExists(@"\hiberfil.sys"))
                                            {
                                                fs.DeleteFile(@"\hiberfil.sys");
                                            }

                                            using (Stream bitmapStr = fs.OpenFile("$Bitmap", FileMode.Open))
                                            {
                                                bitmap = new byte[bitmapStr.Length];

                                                int numRead = 0;
                                                int r = bitmapStr.Read(bitmap, 0, bitmap.Length - numRead);
                                                while (r > 0)
                                                {
                                                    numRead += r;
                                                    r = bitmapStr.Read(bitmap, numRead, bitmap.Length - numRead);
                                                }
                                            }

                                            fs.UpdateBiosGeometry(biosGeometry);

                                            clusterSize = (int)fs.ClusterSize;
                                        }

                                        var sourceRanges = new List<StreamExtent>(
                                                DiskCloningClasses.Functions.BitmapToRanges(bitmap, clusterSize));

                                        // As in the VHDX branch, the extents from the bitmap limit
                                        // which ranges of the clone hold data to copy.
                                        var filteredVolume = SparseStream.FromStream(
                                        clone,
                                                Ownership.None,
                                                sourceRanges);

                                        // This branch uses DiscUtils' own StreamPump, which takes
                                        // no log path, to write into the new VHD partition.
                                        var cloneS = new DiscUtils.Streams.StreamPump()
                                        {
                                            InputStream = filteredVolume,
                                            OutputStream = destPartStream,
                                        };

                                        long totalBytes = 0;
                                        foreach (var se in filteredVolume.Extents)
                                        {
                                            totalBytes += se.Length;
                                        }
                                        DateTime start = DateTime.Now;

                                        cloneS.ProgressEvent += (o, e) =>
                                        { ShowProgress(sourcePartition.TypeAsString, totalBytes, start, o, e); };

                                        cloneS.Run();

                                        Utilities.log("Partition " + pidForDestination + " backupped successfully. - Volume: " + sourceVolumes[partitionIndex]);
                                    }
                                    else
                                    {
                                        // partN, the index Create returned on the destination,
                                        // also selects the source partition here, so source and
                                        // destination entries are paired by that index.
                                        var srcPartStream = SparseStream.FromStream(sourceDiskN.Partitions[partN].Open(), Ownership.None);
                                        destPartStream.Position = 0L;
                                        srcPartStream.Position = 0L;
                                        var cloneS = new DiscUtils.Streams.StreamPump()
                                        {
                                            InputStream = srcPartStream,
                                            OutputStream = destPartStream,
                                        };

                                        DateTime start = DateTime.Now;

                                        cloneS.ProgressEvent += (o, e) =>
                                        { ShowProgress(sourcePartition.TypeAsString, srcPartStream.Length, start, o, e); };

                                        cloneS.Run();

                                        Utilities.log("Partition " + pidForDestination + " backupped successfully.");
                                    }

                                    partitionIndex++;
                                }

                                // The same 14-digit LastWrite stamp is written after the last VHD
                                // partition.
                                Utility.varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

                                Utilities.log("All partitions/volumes have been backupped successfully.");

                                // Restore boot files
                                if (!string.IsNullOrEmpty(winVolume))
                                {
                                    Utilities.log("Preparing to restore boot to Win Volume: " + winVolume);

                                    // The VolumeManager reads the freshly written GPT of the VHD,
                                    // so PartitionIdentity values are those of the destination
                                    // entries created above.
                                    var vm = new DiscUtils.VolumeManager(destinationDisk);
                                    var physicalVolumes = vm.GetPhysicalVolumes();

                                    // biosPartition holds the index of the last EFI System
                                    // partition; since entries were created in source order, the
                                    // same index is opened on the destination.
                                    SparseStream fatEFI = SparseStream.FromStream(destinationGpt.Partitions[biosPartition].Open(), Ownership.None); // we suppose it's the ESP partition
                                    using (DiscUtils.Fat.FatFileSystem srcFatfileSystem = new DiscUtils.Fat.FatFileSystem(fatEFI))
                                    {
                                        DiscUtils.Fat.FatFileSystem fatfileSystem = srcFatfileSystem;
                                        var main_folders = fatfileSystem.GetDirectories(@"\EFI");
                                        var files = fatfileSystem.GetFiles(@"\EFI", "BCD", System.IO.SearchOption.AllDirectories);
                                        // Every BCD file under \EFI, at any depth, is opened
                                        // read-write as a registry hive. Other boot files are
                                        // skipped.
                                        foreach (var file in files)
                                        {

                                            using (SparseStream regStream = fatfileSystem.OpenFile(file, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite))
                                            {
                                                using (DiscUtils.Registry.RegistryHive hive = new DiscUtils.Registry.RegistryHive(regStream))
                                                {
                                                    DiscUtils.Registry.RegistryHive regHive = hive;

                                                    string[] subKeys = regHive.Root.GetSubKeyNames();

                                                    var config = new DiscUtils.BootConfig.Store(hive.Root);
                                                    var objs = config.Objects;
                                                    foreach (var obj in config.Objects)
                                                    {
                                                        if (obj.ApplicationImageType == DiscUtils.BootConfig.ApplicationImageType.WindowsBoot)
                                                        {
                                                            foreach (var objElem in obj.Elements)
                                                            {
                                                                if (objElem.Format == DiscUtils.BootConfig.ElementFormat.Device)
                                                                {
                                                                    objElem.Value = DiscUtils.BootConfig.ElementValue.ForDevice(
                                                                            objElem.Value.ParentObject,
                                                                            vm.GetPhysicalVolumes().Where(v => v.PartitionIdentity == WinPartId).FirstOrDefault());
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    Utilities.log("Boot restored successfully!");

                                }

                                Utilities.log("Verifying backupped disk...");

                                // Verification Step

                                if (doVerification) // do verification only if we are working for the specified disk
                                {
                                    // The destination partition at vpartitionN is hashed with the
                                    // same procedure as the source, and the two hex strings are
                                    // compared.
                                    using (SparseStream ss = SparseStream.FromStream(destinationGpt.Partitions[vpartitionN].Open(), Ownership.None))
                                    {
                                        using (DiscUtils.Ntfs.NtfsFileSystem srcfileSystem = new DiscUtils.Ntfs.NtfsFileSystem(ss))
                                        {
                                            // Verify SHA256 of the file to check 
                                            using (var sha256 = System.Security.Cryptography.SHA256.Create())
                                            {
                                                using (var file = srcfileSystem.OpenFile(filetocheck, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                                                {
                                                    byte[] bytehash = sha256.ComputeHash(file);
                                                    string result = BitConverter.ToString(bytehash).Replace("-", "").ToLowerInvariant();
                                                    if (sha256result != result)
                                                    {
                                                        Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                                        Utility.varglobal.verificationStatus = false;
                                                    }
                                                    else
                                                    {
                                                        Utilities.log("Verification completed with success!");
                                                        Utility.varglobal.verificationStatus = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // The source disk is disposed before the VSS cleanup below runs.
                            sourceDiskN.Dispose();
                        }
                        Utilities.log("Completing backup...");
                        // BackupComplete and snapshot deletion run only when the VHD copy finished
                        // without an exception.
                        DiskCloningClasses.Functions.CallAsyncMethod(vbackupComponents.BackupComplete);

                        Utilities.log("Deleting snapshots and releasing backup components...");
                        long vafterDeleted;
                        Guid vfailedSnapshotIdDeleted;
                        // The snapshot set is deleted by the id this branch stored, with forced
                        // deletion; the outputs are not examined.
                        vbackupComponents.DeleteSnapshots(
                                snapshotSetId,
                                DiskCloningClasses.VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET,
                                true,
                                out vafterDeleted,
                                out vfailedSnapshotIdDeleted);

                        if (Marshal.IsComObject(vbackupComponents)) Marshal.ReleaseComObject(vbackupComponents);
                        Utilities.log("Snapshots deleted successfully.");

                        break;
                    // VMDK leaves the switch at once. The lines after the switch then log
                    // completion and set Risultato to "O", as they do for the other formats.
                    case "VMDK":
                        break;
                }
                // Reached only when the chosen branch returned normally. Risultato "O" and a fresh
                // LastWrite stamp mark the run as finished.
                Utilities.log("Backup completed successfully");
                Utility.varglobal.Risultato = "O";
                Utility.varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
            }
            catch (Exception ex)
            {
                // The network impersonation is released first, and any exception from that release
                // is swallowed so the error recording below always runs.
                try
                {
                    if (impersonation != null)
                        impersonation.Dispose();
                }
                catch { }

                // The exception is not rethrown. Callers learn of the failure only through
                // Risultato "E", error_message and the ERROR section of the INI, which holds the
                // message, stack trace and source.
                Utility.varglobal.Risultato = "E";
                Utility.varglobal.error_message = ex.Message;
                Utility.varglobal.ini.IniWriteValue("ERROR", "Message", ex.Message);
                Utility.varglobal.ini.IniWriteValue("ERROR", "Stacktrace", ex.StackTrace);
                Utility.varglobal.ini.IniWriteValue("ERROR", "Source", ex.Source);
            }
        }
    }
}
