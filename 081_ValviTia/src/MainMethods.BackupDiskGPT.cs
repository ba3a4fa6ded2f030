/*
 * Backs up a whole GPT disk into a newly created dynamic VHDX or VHD image, partition by
 * partition. It first takes a Volume Shadow Copy snapshot set of the listed volumes. It then walks
 * the source GPT entries in order, pairing each one by position with a slot of the comma-separated
 * volume list, and packs a matching entry into the new image's GPT. Volumes are copied from their
 * snapshot, limited to in-use clusters taken from a control-code bitmap or the NTFS $Bitmap; other
 * partitions are copied raw from the physical disk. Afterwards it points the Windows boot entries
 * in the image's EFI BCD stores at the copied Windows partition and can compare a file's SHA-256
 * before and after. Progress, result and errors are shared with the rest of the program through
 * Utility.varglobal and its INI file.
 */
using IxlebexVDL.Partitions;
using DiskCloningClasses;

using ValviTia.CBT;
using ValviTia.Utility;

using DiscUtils;
using DiscUtils.BootConfig;
using DiscUtils.Fat;
using DiscUtils.Ntfs;
using DiscUtils.Partitions;
using DiscUtils.Registry;
using DiscUtils.Streams;

using Microsoft.Win32.SafeHandles;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Xml.Linq;

namespace ValviTia
{
    public partial class MainMethods
    {
        /// <summary>
        /// volumesToSnapshot is aligned by position with the source GPT entries. An empty slot
        /// skips that partition, a slot longer than three characters names a volume to copy from
        /// its shadow copy, and any other non-empty slot copies the partition raw. CheckFile, when
        /// given, has the form disk|partition|path with a one-based partition number. Exceptions
        /// raised inside the main try block are not rethrown; they are reported through
        /// Utility.varglobal and the ERROR section of the INI file.
        /// </summary>
        internal static void BackupDiskGPT(string diskIndex,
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
            // Identifier of partition that will host the Windows volume
            var WinPartId = new Guid("00000000-0000-0100-0000-000000000000");

            // EFI system partition
            var EFIpartitionType = new Guid("c12a7328-f81f-11d2-ba4b-00a0c93ec93b");

            // Windows MicrosoftDataParitiontypeId
            var WinDataPartitionType = new Guid("ebd0a0a2-b9e5-4433-87c0-68b6b72699c7");

            // Recovery environment partition
            var WinRecoveryPartitionType = new Guid("de94bba4-06d1-4d40-a16a-bfd50179d6ac");

            // Microsoft reserved partition
            var MicrosoftReservPartitionType = new Guid("e3c9e316-0b5c-4db8-817d-f92df00215ae");

            // The DISKDATA section name is built from the raw diskIndex string, so a diskIndex of
            // "1" writes its keys under DISKDATA_1, while STATUS holds the keys for the job
            // currently running.
            Utilities.log("Backup of GPT Disk to " + outputFormat + " format has started.");

            Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "VolumeToSnapshot", volumesToSnapshot);
            Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinVolume", winVolume);
            Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputFormat", outputFormat);
            Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputPath", outputPath);
            Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentFile", outputPath);
            Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentDisk", diskIndex);
            // STATUS/Status is "C" here, switches to "S" only while the shadow copy components and
            // snapshot set are being created, and is set back to "C" before any disk is opened.
            Utility.varglobal.ini.IniWriteValue("STATUS", "Status", "C");

            uint diskNumber;

            // The TryParse result is not checked, so a diskIndex that is not an unsigned number
            // leaves diskNumber at 0. Because this value later replaces the number GatherVolumes
            // reports, disk 0 would then be opened.
            uint.TryParse(diskIndex, out diskNumber);

            string[] partitionsList = partitionsToCopy.Split(',');

            // Slot i of this array belongs to the i-th source GPT entry. For example, "a,,b"
            // yields three slots, and the second partition is skipped because its slot is empty.
            string[] sourceVolumes = volumesToSnapshot.Split(',');

            Utilities.log("Volumes that will be snapshot: " + volumesToSnapshot);

            Impersonation impersonation = null;

            // Both the user name and the password must be non-empty. The resulting object is held
            // only so the error handler can dispose it.
            if (!string.IsNullOrEmpty(IMPusername) && !string.IsNullOrEmpty(IMPpassword))
            {
                Utilities.log("Impersonation credentials passed to Ixlebex. Process will impersonate the user: " + IMPusername);

                impersonation = MyNetworkUtility.GetImpersonationRights(IMPusername, IMPpassword);

                // A null impersonation object is only logged, and the backup goes on under the
                // process's own identity.
                if (impersonation == null)
                {
                    Utilities.log("Object Impersonation is null. Verify.");
                }
            }
            // The connection is made for the directory part of outputPath, so the image file
            // itself is created through that connection. It is set up before the try block, so a
            // failure here is not caught by the error handler below.
            if (!string.IsNullOrEmpty(networkUser) && !string.IsNullOrEmpty(networkPass))
            {
                Utilities.log("Network credentials passed to ValviTia. Connection will be created for destination path: " + Path.GetDirectoryName(outputPath));

                MyNetworkUtility.GetNetworkAccess(Path.GetDirectoryName(outputPath), networkUser, networkPass);
            }

            try
            {

                // ToUpper makes the match case-insensitive. Any value other than VHD or VMDK,
                // including an empty string, falls into the VHDX branch through the shared default
                // label.
                switch (outputFormat.ToUpper())
                {
                    #region VHDX Backup GPT

                    case "VHDX":
                    default:
                        {
                            Utilities.log("VHDX output format has been chosen for the virtual disk.");

                            Utilities.log("Gathering volumes...");

                            uint diskNumberLong;

                            // GatherVolumes turns the non-empty slots into CloneVolume objects and
                            // also reports the disk number it found for those volumes.
                            List<CloneVolume> cloneVolumes = Functions.GatherVolumes(sourceVolumes, out diskNumberLong);

                            // The caller's disk index always wins over the number derived from the
                            // volumes, so the physical disk opened below is the one named by
                            // diskIndex.
                            if (diskNumberLong != diskNumber)
                            {
                                diskNumberLong = diskNumber;
                            }

                            Utilities.log("Volumes gathered successfully.");

                            IVssBackupComponents backup;
                            int Hresult;

                            // A snapshot set is built only when at least one volume was gathered.
                            // Otherwise backup is null, which also skips the VSS completion and
                            // deletion steps after the copy.
                            if (cloneVolumes.Count != 0)
                            {
                                // A 4-byte pointer means a 32-bit process. This check picks the
                                // VSS factory entry point that matches the process bitness.
                                if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                                {
                                    Utilities.log("Creating Shadow Copy components...");
                                    Utility.varglobal.ini.IniWriteValue("STATUS", "Status", "S");
                                    Hresult = NativeMethods.CreateVssBackupComponents(out backup);
                                }
                                else
                                {
                                    Utilities.log("Creating Shadow Copy components...");
                                    Utility.varglobal.ini.IniWriteValue("STATUS", "Status", "S");
                                    Hresult = NativeMethods.CreateVssBackupComponents64(out backup);
                                }

                                // The set uses a copy-type backup in backup context. Its id goes
                                // into a class-level member, so the DeleteSnapshots call after the
                                // copy targets this same set.
                                snapshotSetId = Functions.CreateSnapshotSet(cloneVolumes, backup, VSS_BACKUP_TYPE.VSS_BT_COPY, VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE, "", null);

                                Utilities.log("Snapshot Set created successfully.");
                            }
                            else
                            {
                                backup = null;
                            }

                            Utility.varglobal.ini.IniWriteValue("STATUS", "Status", "C");

                            // The physical disk provides the GPT layout, BIOS geometry and
                            // capacity, and the data for raw copies. Volume data comes from the
                            // snapshot devices instead.
                            using (Disk SourceDisk = new Disk(diskNumberLong))
                            {
                                Geometry SourceDiskBiosGeometry = SourceDisk.BiosGeometry;

                                Geometry SourceDiskDiodGeometry = (DiscUtils.Geometry)SourceDisk.Geometry;

                                long SourceDiskCapacity = SourceDisk.Capacity;

                                int blockSize = SourceDisk.BlockSize;

                                // 9999 is a sentinel meaning "no EFI system partition copied". It
                                // changes only when a copied entry has the EFI system type, and
                                // the boot-store rewrite runs only after that.
                                int EfiSystemIndex = 9999;

                                Guid diskId = SourceDisk.Partitions.DiskGuid;

                                Utilities.log("Starting preliminary image verification...");

                                string hashCheck = "";
                                bool verification = false;
                                int diskForVerification = 0;
                                int volForVerification = 0;
                                string relativePathForVerification = "";

                                if (!string.IsNullOrEmpty(CheckFile))
                                {
                                    // For example, "0|3|\Windows\file.dll" gives disk 0,
                                    // zero-based partition index 2 and the path inside that NTFS
                                    // volume. Fewer than three fields, or non-numeric parts, throw
                                    // here and end the whole backup through the outer handler.
                                    string[] verificationdata = CheckFile.Split('|');
                                    diskForVerification = int.Parse(verificationdata[0]);
                                    volForVerification = int.Parse(verificationdata[1]) - 1;
                                    relativePathForVerification = verificationdata[2];
                                }

                                // The reference hash is read from the live source partition, not
                                // from a snapshot, by opening the partition at the zero-based
                                // index as NTFS.
                                if (diskForVerification == diskNumberLong)
                                {
                                    verification = true;

                                    try
                                    {
                                        // Ownership.None leaves the partition stream open when the
                                        // sparse wrapper is disposed; the using blocks release the
                                        // file system, the hasher and the file stream in reverse
                                        // order.
                                        using (SparseStream contentStream = SparseStream.FromStream(SourceDisk.Partitions.Partitions[volForVerification].Open(), Ownership.None))
                                        {
                                            using (NtfsFileSystem fs = new NtfsFileSystem(contentStream))
                                            {
                                                using (SHA256 sha256 = SHA256.Create())
                                                {
                                                    using (SparseStream fileStram = fs.OpenFile(relativePathForVerification, FileMode.Open, FileAccess.Read))
                                                    {
                                                        byte[] sha256Hash = sha256.ComputeHash(fileStram);
                                                        // BitConverter gives dash-separated uppercase hex
                                                        // pairs. Removing the dashes and lowering the case
                                                        // yields a 64-character string that can be compared
                                                        // directly with the hash taken from the image.
                                                        hashCheck = BitConverter.ToString(sha256Hash).Replace("-", "").ToLowerInvariant();
                                                    }
                                                }
                                            }
                                        }

                                        Utilities.log("Preliminary image verification completed.");
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure here only turns verification off and records a
                                        // failed status. The image is still created, and the
                                        // post-copy check is skipped.
                                        verification = false;

                                        Utility.varglobal.verificationStatus = false;

                                        Utilities.log("Unable to complete preliminary part of image verification.");
                                        Utilities.log(ex.Message);
                                        Utilities.log(ex.Source);
                                        Utilities.log(ex.StackTrace);
                                    }
                                }

                                // File.Create truncates any existing file at outputPath. This
                                // stream outlives the VHDX object below because that object was
                                // given Ownership.None.
                                using (Stream trgStream = File.Create(outputPath))
                                {
                                    Utilities.log("Initializing VHDX...");

                                    // The dynamic VHDX has the same virtual size as the source
                                    // disk and a 32 MiB block size, so unwritten regions take no
                                    // space in the file.
                                    DiscUtils.Vhdx.Disk vHDXDisk = DiscUtils.Vhdx.Disk.InitializeDynamic(trgStream, Ownership.None, SourceDiskCapacity, 32 * Sizes.OneMiB);

                                    Utilities.log("Initializing VHDX Guid Partition Table (GPT) ...");

                                    // A fresh, empty GPT is written into the image. It gets its
                                    // own disk GUID, and the source diskId is not carried over.
                                    GuidPartitionTable vHDXGptDisk = GuidPartitionTable.Initialize(vHDXDisk);

                                    Guid vHDXDiskGuidIdentity = vHDXGptDisk.DiskGuid;

                                    // The cast requires the source disk to be partitioned with
                                    // GPT. Any other table type throws InvalidCastException, which
                                    // the outer handler reports as an error.
                                    GuidPartitionTable inputDiskGpt = (GuidPartitionTable)SourceDisk.Partitions;

                                    List<string> RestoreVolPaths = new List<string>();
                                    List<string> RestoreVolRelPath = new List<string>();
                                    int ret;
                                    int newPartNum;

                                    int i = 0;

                                    // Output partitions are packed back to back starting at sector
                                    // 2048, whatever their positions on the source. For example, a
                                    // first partition of 204800 sectors occupies 2048–206847, and
                                    // the next one starts at 206848.
                                    long startPoint = 2048l;

                                    long sectorSize = SourceDisk.SectorSize;

                                    // The abort flag is cleared before the timer starts, so a
                                    // request left over from an earlier job cannot stop this one.
                                    ValviTia.Utility.varglobal.mustAbort = false;

                                    // The timer fires at once and then every 5 seconds, calling
                                    // CheckForAbort on a thread-pool thread. It is kept in a
                                    // class-level member.
                                    timer = new System.Threading.Timer((e) =>
                                    {
                                        CheckForAbort();
                                    }, null, TimeSpan.Zero, TimeSpan.FromSeconds(5));

                                    Utilities.log("Source disk partition number count: " + inputDiskGpt.Partitions.Count.ToString());

                                    Utilities.log("All partition will be listed...");

                                    // This first pass only logs each source entry's name,
                                    // identity, type GUID and sector range. Copying happens in the
                                    // next loop.
                                    foreach (PartitionInfo entry in inputDiskGpt.Partitions)
                                    {
                                        GuidPartitionInfo partInfo2 = (GuidPartitionInfo)entry;

                                        Utilities.log("Partition: " + partInfo2.TypeAsString + "|" + partInfo2.Identity.ToString() + "|" + partInfo2.GuidType.ToString() + "|" + partInfo2.FirstSector.ToString() + "|" + partInfo2.LastSector.ToString() + "|" + partInfo2.SectorCount.ToString());
                                    }

                                    foreach (PartitionInfo entry in inputDiskGpt.Partitions)
                                    {
                                        // Entries beyond the number of slots stop the loop. For
                                        // example, with four GPT entries and three slots, the
                                        // fourth entry gets no output partition.
                                        if (i > sourceVolumes.Count() - 1)
                                        {
                                            Utilities.log("Ghost partition found. Exiting from volume check.");

                                            break;
                                        }

                                        GuidPartitionInfo partInfo;

                                        // A skipped partition advances only i, not startPoint. The
                                        // next copied partition therefore takes its place in the
                                        // packed output layout.
                                        if (string.IsNullOrEmpty(sourceVolumes[i]))
                                        {
                                            Utilities.log("Partition " + i.ToString() + " will be skipped.");
                                            i = i + 1;
                                            continue;
                                        }

                                        // Progress is recorded with a one-based partition number,
                                        // so slot 0 shows as 1.
                                        Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", (i + 1).ToString());

                                        Thread.Sleep(3000);

                                        partInfo = (GuidPartitionInfo)entry;

                                        Utilities.log("Backupping partition: " + entry.TypeAsString + "|" + partInfo.Identity.ToString() + "|" + partInfo.GuidType.ToString());

                                        Guid currPartID = partInfo.Identity;

                                        // The source loop index is stored and later used to open
                                        // the EFI partition in the output table. This works
                                        // because partitions are created in source order.
                                        if (partInfo.GuidType == GuidPartitionTypes.EfiSystem)
                                        {
                                            EfiSystemIndex = i;
                                        }

                                        Utilities.log("Creating Partition " + i.ToString() + " GPT entry...");
                                        Utilities.log("FirstSector: " + partInfo.FirstSector.ToString() + " - LastSector: " + partInfo.LastSector.ToString() + " - SectorCount: " + partInfo.SectorCount.ToString());

                                        // The output entry has the source type GUID, attributes,
                                        // name and sector count. With keepIdPart the source
                                        // partition identity is reused; otherwise the library
                                        // generates a new one.
                                        if (keepIdPart)
                                        {
                                            newPartNum = vHDXGptDisk.Create(startPoint, startPoint + partInfo.SectorCount - 1, partInfo.GuidType, partInfo.Attributes, partInfo.TypeAsString, partInfo.Identity);
                                        }
                                        else
                                        {
                                            newPartNum = vHDXGptDisk.Create(startPoint, startPoint + partInfo.SectorCount - 1, partInfo.GuidType, partInfo.Attributes, partInfo.TypeAsString);
                                        }

                                        Utilities.log("Partition " + i.ToString() + " created successfully.");

                                        // This stream covers exactly the new output partition, so
                                        // its Length equals SectorCount times the sector size and
                                        // bounds what can be written.
                                        SparseStream destinationDiskPartitionStream = SparseStream.FromStream(vHDXGptDisk.Partitions[newPartNum].Open(), Ownership.None);

                                        Utilities.log("OUTPUT: FirstSector: " + vHDXGptDisk.Partitions[newPartNum].FirstSector.ToString() + " - LastSector: " + vHDXGptDisk.Partitions[newPartNum].LastSector.ToString() + " - SectorCount: " + vHDXGptDisk.Partitions[newPartNum].SectorCount.ToString());

                                        // Slots longer than three characters are copied from their
                                        // snapshot volume. Every other non-empty slot falls to the
                                        // raw copy further down.
                                        if (!string.IsNullOrEmpty(sourceVolumes[i]) && sourceVolumes[i].Length > 3)
                                        {
                                            // The CloneVolume is found by an exact, case-sensitive
                                            // match between its Path and the slot text.
                                            CloneVolume cloneVol = cloneVolumes.Where(cv => cv.Path == sourceVolumes[i]).FirstOrDefault();

                                            // WinPartId takes the identity of the new output
                                            // partition. This identity matches the source one only
                                            // when keepIdPart is set, and the boot-store rewrite
                                            // looks up volumes by it.
                                            if (cloneVol.Path == winVolume)
                                            {
                                                WinPartId = ((GuidPartitionInfo)vHDXGptDisk.Partitions[newPartNum]).Identity;
                                            }

                                            bool IOCTLBitmap = false;

                                            bool ReverseBits = false;

                                            List<byte[]> longBitmapList = new List<byte[]>();

                                            NativeMethods.VOLUME_BITMAP_BUFFER bitmap = new NativeMethods.VOLUME_BITMAP_BUFFER();

                                            try
                                            {
                                                // The volume allocation bitmap is requested through
                                                // a device control call on the snapshot device, not
                                                // on the live volume.
                                                SafeFileHandle fileHandle = Win32Wrapper.OpenSharedHandle(cloneVol.SnapshotProperties.SnapshotDeviceObject);

                                                bitmap = Win32Wrapper.GetVolumeBitmap(fileHandle);

                                                // A zero BitmapSize switches to the long-bitmap
                                                // read. The ReverseBits flag then routes extent
                                                // building to FixBitmapExtents instead of
                                                // BitmapToRanges.
                                                if (bitmap.BitmapSize == 0)
                                                {
                                                    ReverseBits = true;
                                                    longBitmapList = Win32Wrapper.ReadLongBitmap(fileHandle);
                                                }
                                                else
                                                {
                                                    long numOfClusters = (long)bitmap.BitmapSize;

                                                    Utilities.log("IOCTLNumberOfClusters: " + numOfClusters.ToString());

                                                    IOCTLBitmap = true;
                                                }

                                                // The handle is closed before Volume opens the same
                                                // snapshot device below. If an exception is thrown
                                                // first, the handle is not closed here.
                                                fileHandle.Close();

                                                fileHandle.Dispose();
                                            }
                                            catch (Exception ex)
                                            {
                                                // Any exception clears both flags. NTFS volumes then
                                                // fall back to their $Bitmap file, and other file
                                                // systems are copied in full.
                                                Utilities.log("Error in getting bitmap using control code.");
                                                Utilities.log("Message: " + ex.Message);
                                                Utilities.log("StackTrace: " + ex.StackTrace);
                                                Utilities.log("Source: " + ex.Source);

                                                Utilities.log("$Bitmap file will be used.");

                                                IOCTLBitmap = false;
                                                ReverseBits = false;
                                            }

                                            // The volume is opened over the snapshot device with
                                            // the length of the source extent, so it reads frozen
                                            // data even while the live volume changes.
                                            Volume vol = new Volume(cloneVol.SnapshotProperties.SnapshotDeviceObject, cloneVol.SourceExtent.ExtentLength, false);

                                            SnapshotStream snapStream = new SnapshotStream(vol.Content, Ownership.None);

                                            // After Snapshot(), writes to the SnapshotStream are
                                            // kept in its in-memory overlay and not sent to the
                                            // shadow copy. The deletions and geometry update below
                                            // therefore change only what this backup reads.
                                            snapStream.Snapshot();

                                            List<StreamExtent> streamExtents = new List<StreamExtent>();

                                            // Any volume that NtfsFileSystem.Detect rejects takes
                                            // the else branch, which logs it as ReFS whatever it
                                            // actually is.
                                            if (NtfsFileSystem.Detect(snapStream))
                                            {
                                                byte[] bitmapList;

                                                using (NtfsFileSystem fs = new NtfsFileSystem(snapStream))
                                                {
                                                    // Unhiding system, hidden and meta files lets the
                                                    // deletions below find their targets and lets
                                                    // $Bitmap be opened by name.
                                                    fs.NtfsOptions.HideSystemFiles = false;
                                                    fs.NtfsOptions.HideHiddenFiles = false;
                                                    fs.NtfsOptions.HideMetafiles = false;

                                                    if (fs.DirectoryExists("\\System Volume Information"))
                                                    {
                                                        // Files in System Volume Information whose names end
                                                        // with that identifier are deleted in the overlay
                                                        // only, so they are absent from the copied volume.
                                                        foreach (string file in fs.GetFiles("\\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}"))
                                                        {
                                                            fs.DeleteFile(file);
                                                        }
                                                    }

                                                    // The page file and hibernation file are deleted in
                                                    // the overlay before $Bitmap is read. Their clusters
                                                    // are then free in that bitmap and are left out when
                                                    // it is used. A bitmap taken through the control
                                                    // code was read earlier and does not see these
                                                    // deletions.
                                                    if (fs.FileExists("\\Pagefile.sys"))
                                                    {
                                                        fs.DeleteFile("\\Pagefile.sys");
                                                    }

                                                    if (fs.FileExists("\\hiberfil.sys"))
                                                    {
                                                        fs.DeleteFile("\\hiberfil.sys");
                                                    }

                                                    using (var srcStream = fs.OpenFile("$Bitmap", FileMode.Open))
                                                    {
                                                        // The buffer is sized to the whole $Bitmap file. The
                                                        // loop keeps reading until Read returns 0, since one
                                                        // Read may return fewer bytes than requested.
                                                        bitmapList = new byte[srcStream.Length];

                                                        int bytesRead1 = 0;

                                                        var bytesRead2 = srcStream.Read(bitmapList, 0, bitmapList.Length - bytesRead1);

                                                        while (bytesRead2 > 0)
                                                        {
                                                            bytesRead1 += bytesRead2;
                                                            bytesRead2 = srcStream.Read(bitmapList, bytesRead1, bitmapList.Length - bytesRead1);
                                                        }
                                                    }

                                                    Utilities.log("Clustersize before UpdateBiosGeometry: " + fs.ClusterSize);

                                                    // The source disk's BIOS geometry is written into
                                                    // the NTFS boot data in the overlay. Because the
                                                    // copy reads through this same stream, the image
                                                    // gets the updated values.
                                                    fs.UpdateBiosGeometry(SourceDiskBiosGeometry);

                                                    // ret holds the cluster size in bytes, which is the
                                                    // amount of volume data each bitmap bit stands for.
                                                    ret = (int)fs.ClusterSize;

                                                    Utilities.log("Clustersize after UpdateBiosGeometry: " + fs.ClusterSize);
                                                }

                                                // Each bitmap byte covers 8 clusters. For example, a
                                                // 4096-byte $Bitmap describes 32768 clusters, which
                                                // is 128 MiB at a 4096-byte cluster size. The figure
                                                // is only logged.
                                                long numOfClusters = bitmapList.Length * 8;

                                                Utilities.log("BitmapLength: " + bitmapList.Length.ToString());
                                                Utilities.log("NumberOfClusters: " + numOfClusters.ToString());

                                                // A control-code bitmap takes precedence, then the
                                                // long bitmap read. The $Bitmap contents are used
                                                // only when both of those routes are unavailable.
                                                if (IOCTLBitmap)
                                                {
                                                    streamExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmap.Buffer, ret));
                                                }
                                                else if (ReverseBits)
                                                {
                                                    Functions.FixBitmapExtents(longBitmapList, ret, out streamExtents);
                                                }
                                                else
                                                {
                                                    streamExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmapList, ret));
                                                }
                                            }
                                            else
                                            {
                                                Utilities.log("ReFs partition encountered.");

                                                Utilities.log("Clustersize: " + vol.VolumeData.BytesPerCluster.ToString());

                                                // Non-NTFS volumes get their cluster size from the
                                                // volume data of the snapshot device, because no
                                                // file system object is opened for them.
                                                ret = (int)vol.VolumeData.BytesPerCluster;

                                                if (IOCTLBitmap)
                                                {
                                                    streamExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmap.Buffer, ret));
                                                }
                                                else if (ReverseBits)
                                                {
                                                    Functions.FixBitmapExtents(longBitmapList, ret, out streamExtents);
                                                }
                                                else
                                                {
                                                    // Without a usable bitmap, one extent spans the
                                                    // whole snapshot, so every byte of the volume is
                                                    // copied.
                                                    streamExtents.Add(new StreamExtent(0, snapStream.Length));
                                                }
                                            }

                                            // An extent list may reach past the end of the output
                                            // partition. The last extent is then cut to end
                                            // exactly at the partition end; for example, start
                                            // 1000 and length 500 against a 1200-byte partition
                                            // becomes start 1000 and length 200.
                                            if (streamExtents.Count > 0)
                                            {
                                                StreamExtent lastExtent = streamExtents.Last();

                                                Utilities.log("LastExtent - Start: " + lastExtent.Start.ToString() + "-Length: " + lastExtent.Length.ToString());

                                                if ((lastExtent.Start + lastExtent.Length) > destinationDiskPartitionStream.Length)
                                                {
                                                    Int64 newLength = destinationDiskPartitionStream.Length - lastExtent.Start;

                                                    StreamExtent newLastExtent = new StreamExtent(lastExtent.Start, newLength);

                                                    Utilities.log("NEW-LastExtent - Start: " + newLastExtent.Start.ToString() + "-Length: " + newLastExtent.Length.ToString());

                                                    streamExtents.RemoveAt(streamExtents.Count - 1);

                                                    streamExtents.Add(newLastExtent);
                                                }
                                            }

                                            // The sparse input exposes only the chosen extents
                                            // over the snapshot overlay, so the pump copies in-use
                                            // clusters rather than the whole volume.
                                            SparseStream inputStream = SparseStream.FromStream(snapStream, Ownership.None, streamExtents);

                                            Utilities.log("InputStream Length: " + inputStream.Length.ToString());
                                            Utilities.log("OutputStream Length: " + destinationDiskPartitionStream.Length.ToString());

                                            StreamPump pump = new StreamPump
                                            {
                                                InputStream = inputStream,
                                                OutputStream = destinationDiskPartitionStream
                                            };

                                            // Progress is measured against the sum of extent
                                            // lengths, not the full partition length, so the
                                            // percentage reflects bytes actually copied.
                                            Int64 totalBytes = 0;

                                            foreach (StreamExtent extent in inputStream.Extents)
                                            {
                                                totalBytes += extent.Length;
                                            }

                                            DateTime timeStart = DateTime.Now;

                                            // The handler captures this partition's name, byte
                                            // total and start time. ShowProgress therefore reports
                                            // per partition.
                                            pump.ProgressEvent += (o, e) => ShowProgress(partInfo.TypeAsString, totalBytes, timeStart, o, e);

                                            pump.Run();

                                            Utilities.log("Partition " + currPartID.ToString() + " backupped successfully. - Volume: " + sourceVolumes[i]);
                                        }
                                        else
                                        {
                                            // The raw copy reads the live source partition at the
                                            // same index i through the physical disk, without any
                                            // snapshot.
                                            SparseStream sourcepartStream = SparseStream.FromStream(((GuidPartitionTable)SourceDisk.Partitions)[i].Open(), Ownership.None);

                                            Utilities.log("InputStream Length: " + sourcepartStream.Length.ToString());
                                            Utilities.log("OutputStream Length: " + destinationDiskPartitionStream.Length.ToString());

                                            // Both positions are reset so the pump copies from the
                                            // very start of the source partition to the start of
                                            // the output partition.
                                            destinationDiskPartitionStream.Position = 0;
                                            sourcepartStream.Position = 0;

                                            StreamPump pump = new StreamPump
                                            {
                                                InputStream = sourcepartStream,
                                                OutputStream = destinationDiskPartitionStream
                                            };

                                            DateTime timeStart = DateTime.Now;

                                            pump.ProgressEvent += (o, e) => ShowProgress(partInfo.TypeAsString, sourcepartStream.Length, timeStart, o, e);

                                            pump.Run();
                                            Utilities.log("Partition " + currPartID.ToString() + " backupped successfully.");
                                        }

                                        // startPoint advances by the source sector count after
                                        // either kind of copy, which keeps the next output
                                        // partition directly after this one.
                                        startPoint += partInfo.SectorCount;

                                        i = i + 1;
                                    }

                                    // LastWrite is stamped as a 14-digit local time in year,
                                    // month, day, hour, minute, second order.
                                    Utility.varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

                                    //Restore Boot

                                    Utilities.log("All partitions/volumes have been backupped successfully.");

                                    // Boot entries are rewritten only when an EFI system partition
                                    // was copied and some copied volume matched winVolume, which
                                    // changes WinPartId from its initial value.
                                    if (EfiSystemIndex != 9999 && WinPartId != new Guid("00000000-0000-0100-0000-000000000000"))
                                    {
                                        Utilities.log("Preparing to restore boot to Win Volume: " + winVolume);

                                        // A VolumeManager over the image exposes its physical
                                        // volumes with their partition identities, which is how
                                        // the copied Windows partition is found.
                                        VolumeManager vHDXvolMgr = new VolumeManager(vHDXDisk);

                                        PhysicalVolumeInfo[] physicalVolumesNew = vHDXvolMgr.GetPhysicalVolumes();

                                        // The EFI partition is opened in the output table at the
                                        // index recorded during the copy, and then mounted as FAT.
                                        SparseStream newVolume = SparseStream.FromStream(vHDXGptDisk.Partitions[EfiSystemIndex].Open(), Ownership.None);

                                        using (FatFileSystem fatOut = new FatFileSystem(newVolume))
                                        {
                                            FatFileSystem outFat = fatOut;

                                            string[] directories = fatOut.GetDirectories(@"\EFI").ToArray();

                                            // Only the BCD files under \EFI are opened as registry
                                            // hives. Other boot files there are skipped.
                                            string[] files = outFat.GetFiles(@"\EFI", @"BCD", SearchOption.AllDirectories).ToArray();

                                            // Each BCD file is opened read/write, because its
                                            // entries are modified in place through the registry
                                            // hive.
                                            foreach (string file in files)
                                            {
                                                using (var srcStream = fatOut.OpenFile(file, FileMode.Open, FileAccess.ReadWrite))
                                                {
                                                    using (RegistryHive hive = new RegistryHive(srcStream))
                                                    {
                                                        RegistryHive regHive = hive;

                                                        string[] subKeyNames = regHive.Root.GetSubKeyNames();

                                                        Store store2 = new Store(hive.Root);

                                                        IEnumerable<BcdObject> storeElements = store2.Objects;

                                                        foreach (BcdObject elem in store2.Objects)
                                                        {
                                                            // Only Windows boot application objects are changed.
                                                            // Each of their device-format elements is replaced,
                                                            // not just one.
                                                            if (elem.ApplicationImageType == ApplicationImageType.WindowsBoot)
                                                            {
                                                                foreach (Element elem2 in elem.Elements)
                                                                {
                                                                    if (elem2.Format == ElementFormat.Device)
                                                                    {
                                                                        // The new device value keeps the element's parent
                                                                        // object and points at the image volume whose
                                                                        // partition identity equals WinPartId.
                                                                        elem2.Value = ElementValue.ForDevice(elem2.Value.ParentObject, physicalVolumesNew.Where(v => v.PartitionIdentity == WinPartId).FirstOrDefault());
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

                                    //verify

                                    if (verification)
                                    {
                                        // This step runs only if the reference hash was taken
                                        // without error.
                                        Utilities.log("Verifying backupped disk...");

                                        // volForVerification now indexes the output table, so the
                                        // same zero-based index selects the copied partition.
                                        using (SparseStream contentStream = SparseStream.FromStream(vHDXGptDisk.Partitions[volForVerification].Open(), Ownership.None))
                                        {
                                            using (NtfsFileSystem fsverify = new NtfsFileSystem(contentStream))
                                            {
                                                string outhash = null;

                                                if (outhash == null)
                                                {
                                                    using (SHA256 sha256verify = SHA256.Create())
                                                    {
                                                        using (SparseStream fileStram = fsverify.OpenFile(relativePathForVerification, FileMode.Open, FileAccess.Read))
                                                        {
                                                            byte[] sha256Hashverify = sha256verify.ComputeHash(fileStram);
                                                            string finalhash = BitConverter.ToString(sha256Hashverify).Replace("-", "").ToLowerInvariant();
                                                            // The check passes only when the two lowercase hex
                                                            // hashes are identical. The outcome is left in
                                                            // verificationStatus for the caller to read.
                                                            if (hashCheck != finalhash)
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
                                                else
                                                {
                                                    Utilities.log("Verification completed with error: file not found.");
                                                    Utility.varglobal.verificationStatus = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // VSS cleanup runs only when a snapshot set was created. It signals
                            // BackupComplete through CallAsyncMethod, then deletes the set, then
                            // releases the COM object.
                            if (backup != null)
                            {
                                Utilities.log("Completing backup...");

                                Functions.CallAsyncMethod(new Functions.VssAsyncMethod(backup.BackupComplete));

                                Utilities.log("Deleting snapshots and releasing backup components...");

                                long deleted;
                                Guid failedId;
                                // The whole snapshot set is deleted by its id with the force flag
                                // set.
                                backup.DeleteSnapshots(snapshotSetId, VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET, true, out deleted, out failedId);
                                if (Marshal.IsComObject(backup)) Marshal.ReleaseComObject(backup);

                                Utilities.log("Snapshots deleted successfully.");
                            }

                            break;
                        }

                    #endregion

                    #region VHD Backup GPT

                    // Follows the same sequence as the VHDX branch, with these differences: a VHD
                    // container with 2 MiB blocks, no abort timer, and no use of keepIdPart. The
                    // long-bitmap route is not used, and progress is stored under the BACKUP
                    // section.
                    case "VHD":
                        {
                            Utilities.log("Gathering volumes...");

                            uint diskNumberLong;

                            // The volumes are resolved before the disk number check. As in the
                            // VHDX branch, the parsed diskIndex then replaces the reported number.
                            List<CloneVolume> cloneVolumes = Functions.GatherVolumes(sourceVolumes, out diskNumberLong);

                            Utilities.log("Volumes gathered successfully.");

                            if (diskNumberLong != diskNumber)
                            {
                                diskNumberLong = diskNumber;
                            }

                            IVssBackupComponents backup;
                            int Hresult;

                            // With no gathered volumes, backup is null and no shadow copy exists.
                            // Only raw copies can then take place.
                            if (cloneVolumes.Count != 0)
                            {
                                Utilities.log("Creating Shadow Copy components...");

                                if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                                {
                                    Utility.varglobal.ini.IniWriteValue("STATUS", "Status", "S");
                                    Hresult = NativeMethods.CreateVssBackupComponents(out backup);
                                }
                                else
                                {
                                    Utility.varglobal.ini.IniWriteValue("STATUS", "Status", "S");
                                    Hresult = NativeMethods.CreateVssBackupComponents64(out backup);
                                }

                                // The snapshot set id goes into the same class-level member used
                                // by DeleteSnapshots at the end of this branch.
                                snapshotSetId = Functions.CreateSnapshotSet(cloneVolumes, backup, VSS_BACKUP_TYPE.VSS_BT_COPY, VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE, "", null);

                                Utilities.log("Snapshot Set created successfully.");
                            }
                            else
                            {
                                backup = null;
                            }

                            Utility.varglobal.ini.IniWriteValue("STATUS", "Status", "C");

                            // The physical source disk is read for the GPT layout, geometry,
                            // capacity and raw partition data.
                            using (Disk SourceDisk = new Disk(diskNumberLong))
                            {
                                Geometry SourceDiskBiosGeometry = SourceDisk.BiosGeometry;

                                Geometry SourceDiskDiodGeometry = (DiscUtils.Geometry)SourceDisk.Geometry;

                                long SourceDiskCapacity = SourceDisk.Capacity;

                                int blockSize = SourceDisk.BlockSize;

                                // The same 9999 sentinel marks that no EFI system partition has
                                // been copied yet.
                                int EfiSystemIndex = 9999;

                                Guid diskId = SourceDisk.Partitions.DiskGuid;

                                Utilities.log("Starting preliminary image verification...");

                                string hashCheck = "";
                                bool verification = false;
                                int diskForVerification = 0;
                                int volForVerification = 0;
                                string relativePathForVerification = "";

                                if (!string.IsNullOrEmpty(CheckFile))
                                {
                                    string[] verificationdata = CheckFile.Split('|');
                                    diskForVerification = int.Parse(verificationdata[0]);
                                    volForVerification = int.Parse(verificationdata[1]) - 1;
                                    relativePathForVerification = verificationdata[2];
                                }

                                // Here a non-empty CheckFile is required as well as a matching
                                // disk number before verification is turned on.
                                if (!string.IsNullOrEmpty(CheckFile) && diskForVerification == diskNumberLong)
                                {
                                    verification = true;

                                    // The source partition and its NTFS file system are opened
                                    // outside the inner try. A failure there reaches the outer
                                    // handler and ends the backup, instead of only disabling
                                    // verification.
                                    using (SparseStream contentStream = SparseStream.FromStream(SourceDisk.Partitions.Partitions[volForVerification].Open(), Ownership.None))
                                    {
                                        using (NtfsFileSystem fs = new NtfsFileSystem(contentStream))
                                        {
                                            try
                                            {
                                                using (SHA256 sha256 = SHA256.Create())
                                                {
                                                    // Only opening and hashing the file are guarded. A
                                                    // missing path disables verification and marks
                                                    // verificationStatus as false.
                                                    using (SparseStream fileStram = fs.OpenFile(relativePathForVerification, FileMode.Open, FileAccess.Read))
                                                    {
                                                        byte[] sha256Hash = sha256.ComputeHash(fileStram);
                                                        hashCheck = BitConverter.ToString(sha256Hash).Replace("-", "").ToLowerInvariant();
                                                    }
                                                }

                                                Utilities.log("Preliminary image verification completed");
                                            }
                                            catch (Exception ex)
                                            {
                                                verification = false;

                                                Utility.varglobal.verificationStatus = false;

                                                Utilities.log("Unable to complete preliminary part of image verification.");
                                                Utilities.log(ex.Message);
                                                Utilities.log(ex.Source);
                                                Utilities.log(ex.StackTrace);
                                            }
                                        }
                                    }
                                }

                                // File.Create replaces any existing file at outputPath.
                                using (Stream trgStream = File.Create(outputPath))
                                {
                                    // The dynamic VHD has the source disk's capacity and uses 2
                                    // MiB blocks.
                                    DiscUtils.Vhd.Disk vHdxDisk = DiscUtils.Vhd.Disk.InitializeDynamic(trgStream, Ownership.None, SourceDiskCapacity, 2 * Sizes.OneMiB);

                                    // A new GPT with its own disk GUID is written into the VHD.
                                    GuidPartitionTable vHdxGptDisk = GuidPartitionTable.Initialize(vHdxDisk);
                                    Guid vHDXDiskGuidIdentity = vHdxGptDisk.DiskGuid;

                                    GuidPartitionTable inputDiskGpt = (GuidPartitionTable)SourceDisk.Partitions;

                                    List<string> RestoreVolPaths = new List<string>();

                                    List<string> RestoreVolRelPath = new List<string>();

                                    int ret;
                                    int newPartNum;

                                    int i = 0;

                                    // Output partitions start at sector 2048 and are packed
                                    // contiguously, as in the VHDX branch.
                                    long startPoint = 2048l;

                                    long sectorSize = SourceDisk.SectorSize;

                                    Utilities.log("All partition will be listed...");

                                    foreach (PartitionInfo entry in inputDiskGpt.Partitions)
                                    {
                                        GuidPartitionInfo partInfo2 = (GuidPartitionInfo)entry;

                                        Utilities.log("Partition: " + partInfo2.TypeAsString + "|" + partInfo2.Identity.ToString() + "|" + partInfo2.GuidType.ToString() + "|" + partInfo2.FirstSector.ToString() + "|" + partInfo2.LastSector.ToString() + "|" + partInfo2.SectorCount.ToString());
                                    }

                                    foreach (PartitionInfo entry in inputDiskGpt.Partitions)
                                    {
                                        // GPT entries beyond the last slot end the loop.
                                        if (i > sourceVolumes.Count() - 1)
                                        {
                                            Utilities.log("Ghost partition found. Exiting from volume check.");

                                            break;
                                        }

                                        // Empty slots advance i but not startPoint.
                                        if (string.IsNullOrEmpty(sourceVolumes[i]))
                                        {
                                            Utilities.log("Partition " + i.ToString() + " will be skipped.");
                                            i = i + 1;
                                            continue;
                                        }

                                        // Progress goes under the BACKUP section here, as a
                                        // one-based number.
                                        Utility.varglobal.ini.IniWriteValue("BACKUP", "CurrentPartition", (i + 1).ToString());

                                        Thread.Sleep(3000);

                                        GuidPartitionInfo partInfo = (GuidPartitionInfo)entry;

                                        Utilities.log("Backupping partition: " + entry.TypeAsString + "|" + partInfo.Identity.ToString() + "|" + partInfo.GuidType.ToString());

                                        Guid currPartID = partInfo.Identity;

                                        // The loop index of the EFI system entry is recorded,
                                        // since it equals that partition's index in the output
                                        // table.
                                        if (partInfo.GuidType == GuidPartitionTypes.EfiSystem)
                                        {
                                            EfiSystemIndex = i;
                                        }

                                        Utilities.log("Creating partition index: " + i.ToString());
                                        Utilities.log("FirstSector: " + partInfo.FirstSector.ToString() + " - LastSector: " + partInfo.LastSector.ToString() + " - SectorCount: " + partInfo.SectorCount.ToString());

                                        // No identity is passed, so the output partition always
                                        // gets a new identity from the library.
                                        newPartNum = vHdxGptDisk.Create(startPoint, startPoint + partInfo.SectorCount - 1, partInfo.GuidType, partInfo.Attributes, partInfo.TypeAsString);

                                        // This stream's Length limits the extents that are copied
                                        // into this partition.
                                        SparseStream destinationDiskPartitionStream = SparseStream.FromStream(vHdxGptDisk.Partitions[newPartNum].Open(), Ownership.None);

                                        Utilities.log("OUTPUT: FirstSector: " + vHdxGptDisk.Partitions[newPartNum].FirstSector.ToString() + " - LastSector: " + vHdxGptDisk.Partitions[newPartNum].LastSector.ToString() + " - SectorCount: " + vHdxGptDisk.Partitions[newPartNum].SectorCount.ToString());

                                        if (!string.IsNullOrEmpty(sourceVolumes[i]) && sourceVolumes[i].Length > 3)
                                        {
                                            // The snapshot volume is matched by exact Path text.
                                            CloneVolume cloneVol = cloneVolumes.Where(cv => cv.Path == sourceVolumes[i]).FirstOrDefault();

                                            bool IOCTLBitmap = false;

                                            NativeMethods.VOLUME_BITMAP_BUFFER bitmap = new NativeMethods.VOLUME_BITMAP_BUFFER();

                                            // In this branch any call that returns without an
                                            // exception sets IOCTLBitmap. A zero BitmapSize does
                                            // not trigger any other bitmap route.
                                            try
                                            {
                                                SafeFileHandle fileHandle = Win32Wrapper.OpenSharedHandle(cloneVol.SnapshotProperties.SnapshotDeviceObject);

                                                bitmap = Win32Wrapper.GetVolumeBitmap(fileHandle);

                                                long numOfClusters = (long)bitmap.BitmapSize;

                                                Utilities.log("IOCTLNumberOfClusters: " + numOfClusters.ToString());

                                                // The handle is closed before Volume opens the same
                                                // snapshot device.
                                                fileHandle.Close();

                                                fileHandle.Dispose();

                                                IOCTLBitmap = true;
                                            }
                                            catch (Exception ex)
                                            {
                                                Utilities.log("Error in getting bitmap using control code.");
                                                Utilities.log("Message: " + ex.Message);
                                                Utilities.log("StackTrace: " + ex.StackTrace);
                                                Utilities.log("Source: " + ex.Source);

                                                Utilities.log("$Bitmap file will be used.");

                                                IOCTLBitmap = false;
                                            }

                                            // The Volume length comes from the source extent of
                                            // the gathered volume.
                                            Volume vol = new Volume(cloneVol.SnapshotProperties.SnapshotDeviceObject, cloneVol.SourceExtent.ExtentLength, false);

                                            SnapshotStream snapStream = new SnapshotStream(vol.Content, Ownership.None);

                                            // From here on, writes go to the in-memory overlay
                                            // only. The deletions below do not touch the shadow
                                            // copy.
                                            snapStream.Snapshot();

                                            List<StreamExtent> streamExtents = new List<StreamExtent>();

                                            if (NtfsFileSystem.Detect(snapStream))
                                            {
                                                byte[] bitmapList;
                                                // ret2 is the NTFS cluster size used to turn bitmap
                                                // bits into byte ranges.
                                                int ret2;

                                                using (NtfsFileSystem fs = new NtfsFileSystem(snapStream))
                                                {
                                                    fs.NtfsOptions.HideSystemFiles = false;
                                                    fs.NtfsOptions.HideHiddenFiles = false;
                                                    fs.NtfsOptions.HideMetafiles = false;

                                                    // Files in System Volume Information whose names end
                                                    // with the listed identifier are removed in the
                                                    // overlay.
                                                    if (fs.DirectoryExists("\\System Volume Information"))
                                                    {
                                                        foreach (string file in fs.GetFiles("\\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}"))
                                                        {
                                                            fs.DeleteFile(file);
                                                        }
                                                    }

                                                    // Deleting the page and hibernation files before
                                                    // reading $Bitmap frees their clusters in that
                                                    // bitmap.
                                                    if (fs.FileExists("\\Pagefile.sys"))
                                                    {
                                                        fs.DeleteFile("\\Pagefile.sys");
                                                    }

                                                    if (fs.FileExists("\\hiberfil.sys"))
                                                    {
                                                        fs.DeleteFile("\\hiberfil.sys");
                                                    }

                                                    // $Bitmap is read fully into memory, one bit per
                                                    // cluster.
                                                    using (var srcStream = fs.OpenFile("$Bitmap", FileMode.Open))
                                                    {
                                                        bitmapList = new byte[srcStream.Length];

                                                        int bytesRead1 = 0;

                                                        var bytesRead2 = srcStream.Read(bitmapList, 0, bitmapList.Length - bytesRead1);

                                                        while (bytesRead2 > 0)
                                                        {
                                                            bytesRead1 += bytesRead2;
                                                            bytesRead2 = srcStream.Read(bitmapList, bytesRead1, bitmapList.Length - bytesRead1);
                                                        }
                                                    }

                                                    Utilities.log("Clustersize before UpdateBiosGeometry: " + fs.ClusterSize);

                                                    // The source BIOS geometry is written into the NTFS
                                                    // boot data held in the overlay, and that data is
                                                    // copied to the image.
                                                    fs.UpdateBiosGeometry(SourceDiskBiosGeometry);

                                                    ret2 = (int)fs.ClusterSize;

                                                    Utilities.log("Clustersize after UpdateBiosGeometry: " + fs.ClusterSize);
                                                }

                                                long numOfClusters = bitmapList.Length * 8;

                                                Utilities.log("BitmapLength: " + bitmapList.Length.ToString());
                                                Utilities.log("NumberOfClusters: " + numOfClusters.ToString());

                                                if (IOCTLBitmap)
                                                {
                                                    // The control-code bitmap is preferred whenever it
                                                    // was obtained. Otherwise the $Bitmap contents read
                                                    // above are used.
                                                    streamExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmap.Buffer, ret2));
                                                }
                                                else
                                                {
                                                    streamExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmapList, ret2));
                                                }
                                            }
                                            else
                                            {
                                                Utilities.log("ReFs partition encountered.");

                                                Utilities.log("Clustersize: " + vol.VolumeData.BytesPerCluster.ToString());

                                                // The cluster size for non-NTFS volumes comes from
                                                // the snapshot device's volume data.
                                                ret = (int)vol.VolumeData.BytesPerCluster;

                                                // If the control code failed on ReFS, the whole
                                                // volume is copied.
                                                if (IOCTLBitmap)
                                                {
                                                    streamExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmap.Buffer, ret));
                                                }
                                                else
                                                {
                                                    streamExtents.Add(new StreamExtent(0, snapStream.Length));
                                                }
                                            }

                                            // The last extent is cut to end at the output
                                            // partition end when it reaches past it.
                                            if (streamExtents.Count > 0)
                                            {
                                                StreamExtent lastExtent = streamExtents.Last();

                                                Utilities.log("LastExtent - Start: " + lastExtent.Start.ToString() + "-Length: " + lastExtent.Length.ToString());

                                                if ((lastExtent.Start + lastExtent.Length) > destinationDiskPartitionStream.Length)
                                                {
                                                    Int64 newLength = destinationDiskPartitionStream.Length - lastExtent.Start;

                                                    StreamExtent newLastExtent = new StreamExtent(lastExtent.Start, newLength);

                                                    Utilities.log("NEW-LastExtent - Start: " + newLastExtent.Start.ToString() + "-Length: " + newLastExtent.Length.ToString());

                                                    streamExtents.RemoveAt(streamExtents.Count - 1);

                                                    streamExtents.Add(newLastExtent);
                                                }
                                            }

                                            // Only the selected extents of the snapshot overlay
                                            // are exposed to the pump.
                                            SparseStream inputStream = SparseStream.FromStream(snapStream, Ownership.None, streamExtents);

                                            Utilities.log("InputStream Length: " + inputStream.Length.ToString());
                                            Utilities.log("OutputStream Length: " + destinationDiskPartitionStream.Length.ToString());

                                            StreamPump pump = new StreamPump
                                            {
                                                InputStream = inputStream,
                                                OutputStream = destinationDiskPartitionStream
                                            };

                                            // The byte total for progress is the sum of the extent
                                            // lengths.
                                            Int64 totalBytes = 0;

                                            foreach (StreamExtent extent in inputStream.Extents)
                                            {
                                                totalBytes += extent.Length;
                                            }

                                            DateTime timeStart = DateTime.Now;

                                            pump.ProgressEvent += (o, e) => ShowProgress(partInfo.TypeAsString, totalBytes, timeStart, o, e);

                                            pump.Run();

                                            Utilities.log("Partition " + currPartID.ToString() + " backupped successfully. - Volume: " + sourceVolumes[i]);
                                        }
                                        else
                                        {
                                            // A raw copy reads the live source partition at the
                                            // same index, bypassing any snapshot.
                                            SparseStream sourcepartStream = SparseStream.FromStream(((GuidPartitionTable)SourceDisk.Partitions)[i].Open(), Ownership.None);

                                            Utilities.log("InputStream Length: " + sourcepartStream.Length.ToString());
                                            Utilities.log("OutputStream Length: " + destinationDiskPartitionStream.Length.ToString());

                                            // Both streams start at position 0, so the partition
                                            // is copied from its first byte.
                                            destinationDiskPartitionStream.Position = 0;
                                            sourcepartStream.Position = 0;

                                            StreamPump pump = new StreamPump
                                            {
                                                InputStream = sourcepartStream,
                                                OutputStream = destinationDiskPartitionStream
                                            };

                                            DateTime timeStart = DateTime.Now;

                                            pump.ProgressEvent += (o, e) => ShowProgress(partInfo.TypeAsString, sourcepartStream.Length, timeStart, o, e);

                                            pump.Run();

                                            Utilities.log("Partition " + currPartID.ToString() + " backupped successfully.");
                                        }

                                        // The output start sector advances by the source
                                        // partition's sector count.
                                        startPoint = startPoint + partInfo.SectorCount;

                                        i = i + 1;
                                    }

                                    //Restore Boot

                                    Utilities.log("All partitions/volumes have been backupped successfully.");

                                    // The BCD stores are rewritten only when an EFI entry was
                                    // copied and WinPartId differs from its initial value.
                                    if (EfiSystemIndex != 9999 && WinPartId != new Guid("00000000-0000-0100-0000-000000000000"))
                                    {
                                        Utilities.log("Preparing to restore boot to Win Volume: " + winVolume);

                                        // The image's physical volumes carry the partition
                                        // identities used to find the target device.
                                        VolumeManager vHdxVolMgr = new VolumeManager(vHdxDisk);

                                        PhysicalVolumeInfo[] physicalVolumesNew = vHdxVolMgr.GetPhysicalVolumes();

                                        // The EFI partition in the VHD is opened at the index
                                        // recorded from the source loop.
                                        SparseStream newVolume = SparseStream.FromStream(vHdxGptDisk.Partitions[EfiSystemIndex].Open(), Ownership.None);

                                        using (FatFileSystem fatOut = new FatFileSystem(newVolume))
                                        {
                                            string[] directories = fatOut.GetDirectories(@"\EFI").ToArray();

                                            // Every file named BCD anywhere under \EFI is opened
                                            // as a registry hive.
                                            string[] files = fatOut.GetFiles(@"\EFI", @"BCD", SearchOption.AllDirectories).ToArray();

                                            foreach (string file in files)
                                            {
                                                using (var srcStream = fatOut.OpenFile(file, FileMode.Open, FileAccess.ReadWrite))
                                                {
                                                    using (RegistryHive hive = new RegistryHive(srcStream))
                                                    {
                                                        string[] subKeyNames = hive.Root.GetSubKeyNames();

                                                        Store bcdStore = new Store(hive.Root);

                                                        IEnumerable<BcdObject> storeElements = bcdStore.Objects;

                                                        // Only Windows boot application objects are edited.
                                                        foreach (BcdObject bootObject in bcdStore.Objects)
                                                        {
                                                            if (bootObject.ApplicationImageType == ApplicationImageType.WindowsBoot)
                                                            {
                                                                foreach (Element bootElement in bootObject.Elements)
                                                                {
                                                                    if (bootElement.Format == ElementFormat.Device)
                                                                    {
                                                                        // Every device element of those objects is pointed
                                                                        // at the image volume whose identity equals
                                                                        // WinPartId.
                                                                        bootElement.Value = ElementValue.ForDevice(bootElement.Value.ParentObject, physicalVolumesNew.Where(v => v.PartitionIdentity == WinPartId).FirstOrDefault());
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

                                    //verify

                                    if (verification)
                                    {
                                        Utilities.log("Verifying backupped disk...");

                                        // The partition with the same zero-based index in the VHD
                                        // is hashed for comparison.
                                        using (SparseStream contentStream = SparseStream.FromStream(vHdxGptDisk.Partitions[volForVerification].Open(), Ownership.None))
                                        {
                                            using (NtfsFileSystem fsverify = new NtfsFileSystem(contentStream))
                                            {
                                                string outhash = null;

                                                if (outhash == null)
                                                {
                                                    using (SHA256 sha256verify = SHA256.Create())
                                                    {
                                                        using (SparseStream fileStram = fsverify.OpenFile(relativePathForVerification, FileMode.Open, FileAccess.Read))
                                                        {
                                                            byte[] sha256Hashverify = sha256verify.ComputeHash(fileStram);
                                                            string finalhash = BitConverter.ToString(sha256Hashverify).Replace("-", "").ToLowerInvariant();
                                                            // Equal lowercase hex strings record success in
                                                            // verificationStatus; any difference records
                                                            // failure.
                                                            if (hashCheck != finalhash)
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
                                                else
                                                {
                                                    Utilities.log("Verification completed with error: file not found.");
                                                    Utility.varglobal.verificationStatus = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // With a snapshot set present, VSS is told the backup is complete, the
                            // set is deleted, and the COM object is released.
                            if (backup != null)
                            {
                                Utilities.log("Completing backup...");

                                Functions.CallAsyncMethod(new Functions.VssAsyncMethod(backup.BackupComplete));

                                Utilities.log("Deleting snapshots and releasing backup components...");

                                long deleted;
                                Guid failedId;
                                // The set is deleted by the id stored in the class-level member,
                                // with the force flag set.
                                backup.DeleteSnapshots(snapshotSetId, VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET, true, out deleted, out failedId);
                                if (Marshal.IsComObject(backup)) Marshal.ReleaseComObject(backup);

                                Utilities.log("Snapshots deleted successfully.");
                            }

                            break;
                        }
                    #endregion

                    #region VMDK
                    case "VMDK":
                        break;
                    #endregion
                }

                // This point is reached after any branch returns normally. Risultato is set to "O"
                // and LastWrite gets a fresh stamp.
                Utilities.log("Backup completed successfully");

                Utility.varglobal.Risultato = "O";

                Utility.varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
            }
            catch (Exception ex)
            {
                // Only the error path disposes the impersonation object. Any exception thrown
                // while disposing is swallowed, so the error details below are still written.
                try
                {
                    if (impersonation != null)
                    {
                        impersonation.Dispose();
                    }
                }
                catch
                {
                }

                // Risultato "E" and the message are left in Utility.varglobal for the caller. The
                // ERROR section receives the message, stack trace and source of the failure.
                Utility.varglobal.Risultato = "E";
                Utility.varglobal.error_message = ex.Message;

                Utility.varglobal.ini.IniWriteValue("ERROR", "Message", ex.Message);
                Utility.varglobal.ini.IniWriteValue("ERROR", "Stacktrace", ex.StackTrace);
                Utility.varglobal.ini.IniWriteValue("ERROR", "Source", ex.Source);
            }
        }
    }
}
