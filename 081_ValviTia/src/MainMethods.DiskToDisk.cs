/*
 * Clones a physical disk one partition at a time, either onto another physical disk or into a
 * dynamic VHD file. It then points the Windows boot entries of the copy at the new Windows
 * partition and can compare one file's SHA-256 hash on the source and the target. DiskToDisk
 * records its inputs and progress in the varglobal.ini file and may take a VSS snapshot set of the
 * listed volumes. It writes a fresh GPT on the target with the source partition boundaries, then
 * copies each partition either as used clusters only or byte for byte. A timer calls CheckForAbort
 * every five seconds while the copy runs, and the outcome lands in varglobal.Risultato: "O" on
 * success, or "E" with the exception details written to the ini file.
 */
using IxlebexVDL.Partitions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;
using System.Management;
using System.Security.Cryptography;
using DiscUtils;
using DiscUtils.Partitions;
using DiscUtils.Streams;
using DiscUtils.Ntfs;
using DiscUtils.Vhdx;
using DiscUtils.Vhd;
using DiscUtils.Vmdk;
using DiscUtils.Fat;
using DiscUtils.Registry;
using DiscUtils.BootConfig;
using Microsoft.Win32.SafeHandles;
using DiskCloningClasses;
// VDL
using ValviTia.CBT;
using static ValviTia.Utility.ParseDiskListIni;
using static ValviTia.MyNetworkUtility;
using ValviTia.Utility;
using System.Diagnostics;
using System.Security.Policy;

namespace ValviTia
{
    public partial class MainMethods
    {
        #region Clone
        /// <summary>
        /// The inputs arrive as strings. The disk indexes are parsed as unsigned numbers.
        /// volumesToSnapshot is a comma-separated list with one entry per source partition, in
        /// table order. CheckFile has the form "disk|partition|path", with a 1-based partition
        /// number. diskType picks the branch: "MBR", in any letter case, writes a dynamic VHD at
        /// outputPath, and any other value clones onto disk destDiskIndex. Both branches write a
        /// GPT on the target. The method returns nothing; exceptions are caught and reported
        /// through varglobal.Risultato "E".
        /// </summary>
        internal static void DiskToDisk(string sourceDiskIndex,
            string destDiskIndex, string partitionsToCopy, string volumesToSnapshot, string winVolume,
            bool keepIdPart, string diskType, bool doVss, string outputPath, int vssBackupType,
            string networkUser, string networkPass, string IMPusername, string IMPpassword, string CheckFile)
        {
            Guid GPT_PARTITION_TYPE_EFI = new Guid("c12a7328-f81f-11d2-ba4b-00a0c93ec93b");
            Guid PARTITION_SYSTEM_GUID = new Guid("de94bba4-06d1-4d40-a16a-bfd50179d6ac");
            Guid WINDOWS_DEFAULT_GUID = new Guid("ebd0a0a2-b9e5-4433-87c0-68b6b72699c7");
            Guid PARTITION_MSFT_RESERVED_GUID = new Guid("e3c9e316-0b5c-4db8-817d-f92df00215ae");

            Utilities.log("DiskToDisk Cloning of GPT Disk " + sourceDiskIndex + " to " + destDiskIndex + " format has started.");
            // Stores the job parameters in a section named after the raw sourceDiskIndex string,
            // so disk "1" writes to DISKDATA_1. It also sets STATUS/Status to "C" before any disk
            // is opened. The STATUS section is updated again for each partition and once more at
            // the end.
            varglobal.ini.IniWriteValue("DISKDATA_" + sourceDiskIndex, "VolumeToSnapshot", volumesToSnapshot);
            varglobal.ini.IniWriteValue("DISKDATA_" + sourceDiskIndex, "WinVolume", winVolume);
            varglobal.ini.IniWriteValue("DISKDATA_" + sourceDiskIndex, "SourceDiskType", diskType);
            varglobal.ini.IniWriteValue("DISKDATA_" + sourceDiskIndex, "OutputPath", outputPath);
            varglobal.ini.IniWriteValue("STATUS", "CurrentFile", outputPath);
            varglobal.ini.IniWriteValue("STATUS", "CurrentDisk", sourceDiskIndex);
            varglobal.ini.IniWriteValue("STATUS", "Status", "C");

            uint sourceIndex;
            // TryParse leaves sourceIndex at 0 when the string is not a number. Because this value
            // later overrides the disk number GatherVolumes reports, a non-numeric index opens
            // disk 0 as the source.
            uint.TryParse(sourceDiskIndex, out sourceIndex);
            string[] partitionsToBackup = partitionsToCopy.Split(',');
            // Each comma-separated entry lines up with one source partition by position. For a
            // list of three volume paths with the middle one left empty, the second partition is
            // copied raw. Split never returns an empty array, so an empty string still gives one
            // entry.
            string[] sourceVolumes = volumesToSnapshot.Split(',');
            Utilities.log("Volumes that will be snapshot: " + volumesToSnapshot);

            Impersonation impersonatedUserNetworkPath = null;
            string error = "";
            // Impersonation is set up only when both the network user and password are non-empty.
            // The IMP credentials are passed along with them, and the target is the directory part
            // of outputPath. The returned object is kept so that the outer catch can dispose it.
            if ((networkUser != "") && (networkPass != ""))
            {
                Utilities.log("Network credentials passed to ValviTia. Connection will be created for destination path: " + Path.GetDirectoryName(outputPath));
                impersonatedUserNetworkPath = getNetworkImpersonationRights(Path.GetDirectoryName(outputPath), IMPusername, IMPpassword, networkUser, networkPass, out error);
            }
           
                       
            try
            {
                // ToUpper makes the match case-insensitive. "GPT" shares its block with default,
                // so every value other than "MBR", including an empty string, takes the
                // disk-to-disk branch. "MBR" takes the VHD branch, which still writes a GPT into
                // the image.
                switch (diskType.ToUpper())
                {
                    case "GPT":
                    default:
                        #region GPT

                        Utilities.log("Gathering volumes...");
                        uint diskNumber;
                        List<CloneVolume> volumesToClone;
                        // GatherVolumes turns the volume entries into CloneVolume objects and also
                        // reports which disk they sit on. That reported number is advisory:
                        // whenever it differs from the parsed sourceDiskIndex, the parsed index
                        // replaces it and is the one used to open the source disk.
                        volumesToClone = Functions.GatherVolumes(sourceVolumes, out diskNumber);
                        Utilities.log("Volumes gathered successfully.");

                        if (diskNumber != sourceIndex)
                        {
                            diskNumber = sourceIndex;
                        }

                        // Here VSS is used only when doVss is set and at least one volume was
                        // gathered. backupComponents and snapshotSetId are not locals but static
                        // members of the class, so they keep their values after this call, and the
                        // cleanup after the disk block reads them. When doVss is false,
                        // backupComponents is not assigned here.
                        if (doVss)
                        {
                            if (volumesToClone.Count != 0)
                            {
                                // A 4-byte IntPtr means the process is 32-bit, so the 32-bit
                                // native entry point is called; otherwise the 64-bit one is
                                // called. The returned HRESULT is held in ret.
                                if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                                {
                                    Utilities.log("Creating Shadow Copy components...");
                                    int ret = DiskCloningClasses.NativeMethods.CreateVssBackupComponents(out backupComponents);
                                }
                                else
                                {
                                    Utilities.log("Creating Shadow Copy components...");
                                    int ret = DiskCloningClasses.NativeMethods.CreateVssBackupComponents64(out backupComponents);
                                }

                                // Builds a single snapshot set covering all gathered volumes, as a
                                // copy-type backup in the backup context. The partition loop later
                                // opens each volume through
                                // SnapshotProperties.SnapshotDeviceObject, so the set is created
                                // before either disk is opened.
                                snapshotSetId = Functions.CreateSnapshotSet
                                    (volumesToClone, backupComponents, VSS_BACKUP_TYPE.VSS_BT_COPY,
                                    VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP,
                                    CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE,
                                    "", null);
                                Utilities.log("Snapshot Set created successfully.");
                            }
                            else
                            {
                                // With no volumes to snapshot, backupComponents is set to null.
                                // This makes the cleanup after the disk block skip BackupComplete
                                // and DeleteSnapshots.
                                backupComponents = null;
                            }
                        }
                        

                        // The source disk is opened by number and disposed when this block ends,
                        // after the copy, the boot repair and the verification. Its BIOS geometry
                        // is later handed to UpdateBiosGeometry for every NTFS volume that is
                        // copied by used clusters.
                        using (DiskCloningClasses.Disk sourceDisk = new DiskCloningClasses.Disk(diskNumber))
                        {
                            Geometry BIOSGeometry = sourceDisk.BiosGeometry;
                            Geometry geometry = (DiscUtils.Geometry)sourceDisk.Geometry;
                            long capacity = sourceDisk.Capacity;
                            int blockSize = sourceDisk.BlockSize;
                            int idx_espart = 0;

                            Guid diskGuid = sourceDisk.Partitions.DiskGuid;
                            Utilities.log("Starting preliminary image verification...");
                            string hash = "";
                            bool doVerify = false;
                            var ci = -1;
                            var cf = 0;
                            string cfile = "";
                            // CheckFile is split on '|' into a disk index, a 1-based partition
                            // number and a file path. "0|2|\data\check.bin" gives ci 0, cf 1 and
                            // that path. int.Parse throws on a malformed number, and fewer than
                            // three fields throw on indexing. Both happen outside the verification
                            // try, so they end the whole job through the outer catch.
                            if (!string.IsNullOrEmpty(CheckFile))
                            {
                                Utilities.log("Parsing parameters for image verification...");
                                string[] cstcf = CheckFile.Split('|');
                                ci = int.Parse(cstcf[0]);
                                cf = int.Parse(cstcf[1]) - 1;
                                cfile = cstcf[2];
                                Utilities.log("Disk Index: " + ci.ToString());
                                Utilities.log("CheckFilePartitionIndex: " + cf.ToString());
                                Utilities.log("CheckFilePath: " + cfile);
                            }

                            // Without a CheckFile, ci stays -1. When it is compared with the
                            // unsigned diskNumber, both are widened to long, so -1 never matches
                            // and verification is skipped. Verification runs only when the check
                            // disk is the source disk itself.
                            if (ci == diskNumber)
                            {
                                doVerify = true;
                                try
                                {
                                    // Reads the check file through DiscUtils NTFS from the source
                                    // disk's partition table, not from the shadow copy, and hashes
                                    // it with SHA-256. The result is a 64-character lower-case hex
                                    // string without dashes, the same form recomputed on the
                                    // target at the end. Any failure, such as a non-NTFS partition
                                    // or a missing file, only turns verification off and sets
                                    // verificationStatus to false; the clone goes on.
                                    using (SparseStream dataStream = SparseStream.FromStream(sourceDisk.Partitions.Partitions[cf].Open(), Ownership.None))
                                    {
                                        using (NtfsFileSystem fs = new NtfsFileSystem(dataStream))
                                        {
                                            using (SHA256 sha256 = SHA256.Create())
                                            {
                                                using (SparseStream fileStream = fs.OpenFile(cfile, FileMode.Open, FileAccess.Read))
                                                {
                                                    byte[] hashBytes = sha256.ComputeHash(fileStream);
                                                    hash = BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();
                                                }
                                            }
                                        }
                                    }
                                    Utilities.log("Preliminary image verification completed.");
                                }
                                catch (Exception ex)
                                {
                                    doVerify = false;
                                    varglobal.verificationStatus = false;
                                    Utilities.log("Unable to complete preliminary part of image verification.");
                                    Utilities.log(ex.Message);
                                    Utilities.log(ex.Source);
                                    Utilities.log(ex.StackTrace);
                                }
                            }

                            // The destination disk is opened by parsing destDiskIndex, which
                            // throws on a non-numeric value. GuidPartitionTable.Initialize writes
                            // a new, empty GPT on the target, so the existing partitioning there
                            // is replaced before any data is copied.
                            using (DiskCloningClasses.Disk destDisk = new DiskCloningClasses.Disk(uint.Parse(destDiskIndex), true))
                            {
                                Utilities.log("Initializing Guid Partition Table (GPT) ...");
                                var destDiskGuidPartitionTable = DiscUtils.Partitions.GuidPartitionTable.Initialize(destDisk);
                                Utilities.log("Guid Partition Table (GPT) initialized.");
                                Guid targetDiskGuid = destDiskGuidPartitionTable.DiskGuid;
                                DiscUtils.Partitions.GuidPartitionTable sourcepartitions = null;
                                try
                                {
                                    Utilities.log("Getting partitions from source disk...");
                                    // The cast succeeds only when the source disk carries a GUID
                                    // partition table. If it fails, the catch logs the error,
                                    // reads the generic partition count and loads the layout saved
                                    // in the ini file for this disk; sourcepartitions is still
                                    // null after the catch.
                                    sourcepartitions = (DiscUtils.Partitions.GuidPartitionTable)sourceDisk.Partitions;
                                    Utilities.log("Partitions got successfully.");
                                }
                                catch (Exception ex)
                                {
                                    Utilities.log("Error getting partitions: " + ex.Message);
                                    Utilities.log("Attempt using generic Partition Table.");
                                    var Spartitions = sourceDisk.Partitions;
                                    int partCount = Spartitions.Count;
                                    List<PartitionData> Sparsetable = GetDiskLayoutFromIni((int)diskNumber);
                                }

                                List<String> fileToVerifyArray = new List<string>();
                                List<String> HashesArray = new List<string>();
                                Guid WinPartId = new Guid();
                                DiskCloningClasses.NativeMethods.VOLUME_BITMAP_BUFFER bitmap = default(DiskCloningClasses.NativeMethods.VOLUME_BITMAP_BUFFER);
                                int counter = 0;
                                // mustAbort is cleared before the timer is started. The timer
                                // calls CheckForAbort at once and then every five seconds. It is
                                // kept in the static timer member.
                                varglobal.mustAbort = false;
                                timer = new Timer(e => CheckForAbort(),
                                null, TimeSpan.Zero, TimeSpan.FromSeconds(5));
                                Utilities.log("Preparing to backup partitions...");
                                // Walks the source GPT entries in table order. counter is both the
                                // index into sourceVolumes and the value recorded for the EFI
                                // partition, so the volume list has to follow the same order as
                                // the partition table.
                                foreach (GuidPartitionInfo sourcepart in sourcepartitions.Partitions)
                                {
                                    // Partitions past the last volume entry end the loop rather
                                    // than reading past the end of sourceVolumes. With three
                                    // entries, counter 3 is the first one rejected, and neither it
                                    // nor any later partition is created on the target.
                                    if (counter > sourceVolumes.Count() - 1)
                                    {
                                        Utilities.log("Ghost partition found. Exiting from volume check.");
                                        break;
                                    }

                                    // CurrentPartition is written 1-based, so the first partition
                                    // shows as 1. The loop then waits three seconds before
                                    // touching that partition.
                                    varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", (counter + 1).ToString());
                                    System.Threading.Thread.Sleep(3000);

                                    var part = sourcepart;
                                    Utilities.log("Backupping partition: " + sourcepart.TypeAsString + "|" + sourcepart.Identity + "|" + sourcepart.GuidType);
                                    Guid srcpartid = sourcepart.Identity;
                                    // Records the loop position of the EFI system partition for
                                    // the boot repair. If there is none, idx_espart stays 0, and
                                    // the first target partition is the one opened as FAT later.
                                    if (sourcepart.GuidType == GuidPartitionTypes.EfiSystem)
                                    {
                                        idx_espart = counter;
                                    }

                                    Utilities.log("Creating Partition " + counter + " GPT entry...");
                                    Utilities.log("INPUT: FirstSector: " + part.FirstSector + " - LastSector: " + part.LastSector + " - SectorCount: " + part.SectorCount);
                                    int numberPart;
                                    // Each target entry gets the source's first and last sector,
                                    // type GUID, attributes and name, so every partition lands at
                                    // the same offset and size. With keepIdPart, the source's
                                    // unique partition GUID is passed as well; otherwise the table
                                    // gives the entry a new one. numberPart is the index that
                                    // Create returns in the target table.
                                    if (keepIdPart)
                                    {
                                        numberPart = destDiskGuidPartitionTable.Create(part.FirstSector, part.LastSector, part.GuidType, part.Attributes, part.TypeAsString, part.Identity);
                                    }
                                    else
                                    {
                                        numberPart = destDiskGuidPartitionTable.Create(part.FirstSector, part.LastSector, part.GuidType, part.Attributes, part.TypeAsString);
                                    }

                                    Utilities.log("Partition " + counter + " created successfully.");
                                    // destStream wraps the newly created target partition. Its
                                    // Length is the partition size and sets the upper bound for
                                    // every copy below. Ownership.None means that disposing the
                                    // wrapper would leave the partition stream open.
                                    SparseStream destStream = SparseStream.FromStream(destDiskGuidPartitionTable.Partitions[numberPart].Open(), Ownership.None);
                                    Utilities.log("OUTPUT: FirstSector: " + destDiskGuidPartitionTable.Partitions[numberPart].FirstSector + " - LastSector: " + destDiskGuidPartitionTable.Partitions[numberPart].LastSector + " - SectorCount: " + destDiskGuidPartitionTable.Partitions[numberPart].SectorCount);
                                    // An entry longer than three characters is copied as a volume,
                                    // using only its used clusters. An empty entry, or one of
                                    // three characters or fewer, takes the byte-for-byte copy in
                                    // the else branch.
                                    if (!string.IsNullOrEmpty(sourceVolumes[counter]) && (sourceVolumes[counter].Length > 3))
                                    {
                                        // The entry has to equal the Path of one gathered
                                        // CloneVolume; otherwise FirstOrDefault returns null. When
                                        // the path equals winVolume, the new target partition's
                                        // GUID goes into WinPartId, which the BCD repair uses to
                                        // find the Windows volume.
                                        var volumeToClone = volumesToClone.Where(cv => cv.Path == sourceVolumes[counter]).FirstOrDefault();
                                        if (volumeToClone.Path == winVolume)
                                        {
                                            WinPartId = ((GuidPartitionInfo)destDiskGuidPartitionTable.Partitions[numberPart]).Identity;
                                        }
                                        bool useIOCTLBitmap = false;     // bitmap using IOCTL_VOLUME_BITMAP control code
                                        bool useStreamBitmap = false;
                                        List<byte[]> streamBitmapData = new List<byte[]>();

                                        // Creation of bitmap, first attempt using IOCTL_VOLUME_BITMAP control code
                                        try
                                        {
                                            // The volume bitmap is requested from the shadow copy
                                            // device through a shared handle. A BitmapSize of 0
                                            // switches to ReadLongBitmap on the same handle, and
                                            // any other size keeps the IOCTL buffer in bitmap. The
                                            // handle is closed before the volume is opened again
                                            // through Volume below.
                                            var sfh = Win32Wrapper.OpenSharedHandle(volumeToClone.SnapshotProperties.SnapshotDeviceObject);
                                            bitmap = Win32Wrapper.GetVolumeBitmap(sfh);
                                            if (bitmap.BitmapSize == 0)
                                            {
                                                Utilities.log("Using long bitmap...");
                                                useStreamBitmap = true;
                                                streamBitmapData = Win32Wrapper.ReadLongBitmap(sfh);
                                            }
                                            else
                                            {
                                                long numberOfclusters = bitmap.BitmapSize;
                                                Utilities.log("IOCTLNumberOfClusters: " + numberOfclusters.ToString());
                                                useIOCTLBitmap = true;
                                            }
                                            sfh.Close();
                                            sfh.Dispose();
                                        }
                                        catch (Exception ex)
                                        {
                                            Utilities.log("Error in getting bitmap using control code.");
                                            Utilities.log("Message: " + ex.Message);
                                            Utilities.log("StackTrace: " + ex.StackTrace);
                                            Utilities.log("Source: " + ex.Source);
                                            Utilities.log("$Bitmap file will be used.");
                                            // On failure both bitmap flags stay false. The NTFS
                                            // path then falls back to $Bitmap, and the other path
                                            // copies the whole volume.
                                            useIOCTLBitmap = false;
                                            useStreamBitmap = false;
                                        }

                                        // VDL
                                        Volume sourcePartVolume = new Volume(volumeToClone.Path, volumeToClone.SourceExtent.ExtentLength, false);
                                        // The volume is first opened on its live path with the
                                        // CloneVolume's extent length. SnapshotStream.Snapshot
                                        // sends every later write into a side buffer instead of
                                        // the volume. As a result, the file deletions and the
                                        // geometry update below change only the view being copied
                                        // and leave the source volume as it was.
                                        SnapshotStream sourcePartStreamSnapshot = new SnapshotStream(sourcePartVolume.Content, Ownership.None);
                                        sourcePartStreamSnapshot.Snapshot();

                                        // With doVss, the pair is replaced by one opened on the
                                        // shadow copy device, so the data read reflects the moment
                                        // the snapshot set was created rather than the live
                                        // volume.
                                        if (doVss)
                                        {
                                            sourcePartVolume = new Volume(volumeToClone.SnapshotProperties.SnapshotDeviceObject, volumeToClone.SourceExtent.ExtentLength, false);
                                            sourcePartStreamSnapshot = new SnapshotStream(sourcePartVolume.Content, Ownership.None);
                                            sourcePartStreamSnapshot.Snapshot();
                                        }

                                        List<StreamExtent> extents = new List<StreamExtent>();
                                        // NTFS is detected from the stream content. Anything else
                                        // goes to the else branch, which logs it as ReFS whatever
                                        // file system it actually holds.
                                        if (DiscUtils.Ntfs.NtfsFileSystem.Detect(sourcePartStreamSnapshot))
                                        {
                                            //VDL
                                            using (var ntfsPart = new DiscUtils.Ntfs.NtfsFileSystem(sourcePartStreamSnapshot))
                                            {
                                                // Un-hiding system files, hidden files and metafiles
                                                // lets the code reach the System Volume Information
                                                // folder and the $Bitmap metafile by name.
                                                ntfsPart.NtfsOptions.HideSystemFiles = false;
                                                ntfsPart.NtfsOptions.HideHiddenFiles = false;
                                                ntfsPart.NtfsOptions.HideMetafiles = false;
                                                if (ntfsPart.DirectoryExists(@"\System Volume Information"))
                                                {
                                                    // Deletes files in System Volume Information whose
                                                    // names end in that GUID, plus Pagefile.sys and
                                                    // hiberfil.sys at the root. The deletions go through
                                                    // the snapshot layer, so these files are missing
                                                    // from the target while the source keeps them.
                                                    var VSSmaps = ntfsPart.GetFiles(@"\System Volume Information", @"*{3808876B-C176-4e48-B7AE-04046E6CC752}");
                                                    foreach (var VSSmap in VSSmaps)
                                                    {
                                                        ntfsPart.DeleteFile(VSSmap);
                                                    }
                                                }
                                                if (ntfsPart.FileExists(@"\Pagefile.sys"))
                                                {
                                                    ntfsPart.DeleteFile(@"\Pagefile.sys");
                                                }
                                                if (ntfsPart.FileExists(@"\hiberfil.sys"))
                                                {
                                                    ntfsPart.DeleteFile(@"\hiberfil.sys");
                                                }
                                                // $Bitmap is read after the deletions, so its bits
                                                // reflect them as DiscUtils wrote them. The IOCTL
                                                // and long bitmaps, in contrast, were taken from the
                                                // device before the deletions.
                                                using (var tg = ntfsPart.OpenFile(@"$Bitmap", FileMode.Open))
                                                {
                                                    byte[] tmp = new byte[tg.Length];
                                                    int rd = 0;
                                                    // Read may return fewer bytes than requested, so rd
                                                    // grows by each count and the next call asks only
                                                    // for the rest. The loop stops when Read returns 0.
                                                    // For a 4,096-byte $Bitmap read as 4,000 and then 96
                                                    // bytes, rd reaches 4,096, and the following request
                                                    // for 0 bytes ends the loop.
                                                    var r = tg.Read(tmp, 0, tmp.Length - rd);
                                                    while (r > 0)
                                                    {
                                                        rd = rd + r;
                                                        r = tg.Read(tmp, rd, tmp.Length - rd);
                                                    }
                                                    Utilities.log("Clustersize before UpdateBiosGeometry: " + ntfsPart.ClusterSize);
                                                    // UpdateBiosGeometry updates this volume's BIOS
                                                    // parameter block with the source disk's geometry,
                                                    // through the snapshot layer. The cluster size is
                                                    // logged before and after the call and is read
                                                    // afterwards for the extent calculation.
                                                    ntfsPart.UpdateBiosGeometry(BIOSGeometry);
                                                    int ClusterSize = (int)ntfsPart.ClusterSize;
                                                    Utilities.log("Clustersize after UpdateBiosGeometry: " + ntfsPart.ClusterSize);

                                                    // Each $Bitmap bit stands for one cluster, so the
                                                    // byte length times eight is the cluster count. For
                                                    // example, 4,096 bytes cover 32,768 clusters, which
                                                    // is 128 MiB at 4 KiB clusters. The value is only
                                                    // logged.
                                                    var NumberOfClusters = tmp.Length * 8L;
                                                    Utilities.log("BitmapLength: " + tmp.Length);
                                                    Utilities.log("NumberOfClusters: " + NumberOfClusters);

                                                    // The order of preference is the IOCTL bitmap, then
                                                    // the long bitmap, then $Bitmap. Each one is
                                                    // combined with the cluster size above to produce
                                                    // the extents that will be copied.
                                                    if (useIOCTLBitmap)
                                                    {
                                                        extents = new List<StreamExtent>(Functions.BitmapToRanges(bitmap.Buffer, ClusterSize));
                                                    }
                                                    else if (useStreamBitmap)
                                                    {
                                                        Functions.FixBitmapExtents(streamBitmapData, ClusterSize, out extents);
                                                    }
                                                    else
                                                    {
                                                        extents = new List<StreamExtent>(Functions.BitmapToRanges(tmp, ClusterSize));
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // ReFs partition.
                                            Utilities.log("ReFs partition encountered.");
                                            Utilities.log("Clustersize: " + sourcePartVolume.VolumeData.BytesPerCluster);
                                            // Non-NTFS volumes have no $Bitmap to read, so here
                                            // the cluster size comes from the volume data. Only
                                            // the IOCTL or long bitmap can supply the extents;
                                            // without them the whole volume is copied.
                                            int ClusterSize = (int)sourcePartVolume.VolumeData.BytesPerCluster;
                                            if (useIOCTLBitmap)
                                            {
                                                extents = new List<StreamExtent>(Functions.BitmapToRanges(bitmap.Buffer, ClusterSize));
                                            }
                                            else if (useStreamBitmap)
                                            {
                                                Functions.FixBitmapExtents(streamBitmapData, ClusterSize, out extents);
                                            }
                                            else
                                            {
                                                extents.Add(new StreamExtent(0, sourcePartStreamSnapshot.Length));
                                            }
                                        }

                                        // If last used cluster falls outside of source stream size, resize the cluster to the source stream size to avoid read SectorOutsideElement exception
                                        if (extents.Count > 0)
                                        {
                                            // Only the last extent is checked, so the extents are
                                            // taken to be in ascending order. Example: destStream
                                            // is 1,000,000 bytes long and the last extent starts
                                            // at 999,424 with length 4,096. Its end, 1,003,520,
                                            // goes past the partition, so it is replaced by a
                                            // 576-byte extent at the same start.
                                            StreamExtent lastExtent = extents.Last();
                                            Utilities.log("LastExtent - Start: " + lastExtent.Start.ToString() + "-Length: " + lastExtent.Length.ToString());
                                            if ((lastExtent.Start + lastExtent.Length) > destStream.Length)
                                            {
                                                long newExtentLength = destStream.Length - lastExtent.Start;
                                                StreamExtent newExtent = new StreamExtent(lastExtent.Start, newExtentLength);
                                                Utilities.log("NEW-LastExtent - Start: " + newExtent.Start.ToString() + "-Length: " + newExtent.Length.ToString());
                                                extents.RemoveAt(extents.Count - 1);
                                                extents.Add(newExtent);
                                            }
                                        }

                                        // Wrapping the snapshot stream with the extent list makes
                                        // only those ranges count as data. StreamPump then moves
                                        // just those ranges into destStream and leaves the gaps in
                                        // the target partition unwritten.
                                        SparseStream inputStream = SparseStream.FromStream(sourcePartStreamSnapshot, Ownership.None, extents);
                                        Utilities.log("InputStream Length: " + inputStream.Length);
                                        Utilities.log("OutputStream Length: " + destStream.Length);
                                        StreamPump pump = new StreamPump() { InputStream = inputStream, OutputStream = destStream };
                                        // totalBytes is the sum of the extent lengths, which is
                                        // the amount the pump will move. ShowProgress receives it
                                        // as the full mark, together with the start time.
                                        long totalBytes = 0;
                                        foreach (var extent in inputStream.Extents)
                                        {
                                            totalBytes += extent.Length;
                                        }
                                        DateTime startTime = DateTime.Now;

                                        // Every progress event from the pump goes to ShowProgress
                                        // with the partition name. The lambda captures this
                                        // iteration's part and totalBytes.
                                        pump.ProgressEvent += (o, e) =>
                                        {
                                            ShowProgress(part.TypeAsString, totalBytes, startTime, o, e);
                                        };
                                        pump.Run();
                                        Utilities.log("Partition " + srcpartid + " backupped successfully. - Volume: " + sourceVolumes[counter]);
                                    }
                                    else
                                    {
                                        // Byte-for-byte copy. The source partition is opened at
                                        // numberPart, the index returned for the target table, so
                                        // both tables have to list the partitions in the same
                                        // positions. Both positions are set to 0 and the whole
                                        // partition is pumped, with its full length as the
                                        // progress total.
                                        SparseStream sourcepartStream = SparseStream.FromStream(((DiscUtils.Partitions.GuidPartitionTable)sourceDisk.Partitions)[numberPart].Open(), Ownership.None);
                                        Utilities.log("InputStream Length: " + sourcepartStream.Length);
                                        Utilities.log("OutputStream Length: " + destStream.Length);
                                        destStream.Position = 0;
                                        sourcepartStream.Position = 0;
                                        StreamPump pump = new StreamPump() { InputStream = sourcepartStream, OutputStream = destStream };
                                        DateTime startTime = DateTime.Now;
                                        pump.ProgressEvent += (o, e) =>
                                        {
                                            ShowProgress(part.TypeAsString, sourcepartStream.Length, startTime, o, e);
                                        };
                                        pump.Run();
                                        Utilities.log("Partition " + srcpartid + " backupped successfully.");
                                    }
                                    // counter moves forward only after a partition is finished,
                                    // which keeps it in line with sourceVolumes and idx_espart.
                                    counter += 1;
                                }
                                // LastWrite is a 14-digit local timestamp, from year down to
                                // seconds. It is written here, once every partition has been
                                // copied, and again at the end of the job.
                                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                Utilities.log("All partitions/volumes have been backupped successfully.");
                                #region WindowsBoot

                                // Boot repair runs only when winVolume is given. The target disk's
                                // physical volumes are listed first, because a BCD device value is
                                // built from one of them.
                                if (!string.IsNullOrEmpty(winVolume))
                                {
                                    Utilities.log("Preparing to restore boot to Win Volume: " + winVolume);
                                    Utilities.log("Initializing Volume Manager...");
                                    VolumeManager destVolMgr = new VolumeManager(destDisk);
                                    Utilities.log("Volume Manager initialized. Getting Physical Volumes...");
                                    PhysicalVolumeInfo[] destPhysVolInfo = destVolMgr.GetPhysicalVolumes();
                                    Utilities.log("Physical Volumes got successfully.");
                                    Utilities.log("Opening EFI Partition stream from virtual disk. Partition index: " + idx_espart.ToString());
                                    // Opens the target partition at idx_espart and mounts it as
                                    // FAT. A missing or non-FAT partition throws here and ends the
                                    // job through the outer catch.
                                    SparseStream efiPartitionStreamDst = SparseStream.FromStream(destDiskGuidPartitionTable.Partitions[idx_espart].Open(), Ownership.None);
                                    Utilities.log("EFI Partition stream opened. Accessing using FAT filesystem.");
                                    using (var fileSys = new FatFileSystem(efiPartitionStreamDst))
                                    {
                                        var efid = fileSys as DiscFileSystem;
                                        var efi = fileSys.GetDirectories(@"\EFI");
                                        // Only the BCD store files under \EFI are opened as
                                        // registry hives. Other boot files there are skipped.
                                        var files = efid.GetFiles(@"\EFI", "BCD", SearchOption.AllDirectories);
                                        foreach (string file in files)
                                        {
                                            // Each BCD file is opened read-write as a registry
                                            // hive and loaded as a BCD store, so the edits below
                                            // go through the hive into the file on the target's
                                            // EFI partition.
                                            using (Stream stream = fileSys.OpenFile(file, FileMode.Open, FileAccess.ReadWrite))
                                            {
                                                using (var hive = new DiscUtils.Registry.RegistryHive(stream))
                                                {
                                                    var h = hive;
                                                    var subkeys = h.Root.GetSubKeyNames();
                                                    var store = new Store(hive.Root);
                                                    var ss = store.Objects;
                                                    foreach (var bcdobj in store.Objects)
                                                    {
                                                        // Only Windows boot application objects are changed.
                                                        // In each one, every element whose format is Device
                                                        // gets a new value pointing at the target physical
                                                        // volume whose partition identity equals WinPartId;
                                                        // the element's parent object is kept.
                                                        if (bcdobj.ApplicationImageType == ApplicationImageType.WindowsBootApplication)
                                                        {
                                                            foreach (var element in bcdobj.Elements)
                                                            {
                                                                if (element.Format == ElementFormat.Device)
                                                                {
                                                                    Utilities.log("Restoring boot to windows partition DeviceId: " + WinPartId);
                                                                    element.Value = DiscUtils.BootConfig.ElementValue.ForDevice(element.Value.ParentObject, destPhysVolInfo.Where(v => v.PartitionIdentity == WinPartId).FirstOrDefault());
                                                                    Utilities.log("Value set successfully.");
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
                                #endregion

                                #region CheckDisk

                                // Opens the same 0-based partition index cf on the target and
                                // hashes the check file again. A match sets verificationStatus to
                                // true and a mismatch sets it to false. Because the partition sits
                                // at the same sectors and the file is read through NTFS, equal
                                // hashes show that the file's clusters arrived intact.
                                if (doVerify == true)
                                {
                                    Utilities.log("Verifying backupped disk...");
                                    using (SparseStream partitionStream = SparseStream.FromStream(destDiskGuidPartitionTable.Partitions[cf].Open(), Ownership.None))
                                    {
                                        using (var ntfsPart = new DiscUtils.Ntfs.NtfsFileSystem(partitionStream))
                                        {
                                            using (SHA256 sha256 = SHA256.Create())
                                            {
                                                using (SparseStream fileStream = ntfsPart.OpenFile(cfile, FileMode.Open, FileAccess.Read))
                                                {
                                                    byte[] hashBytes = sha256.ComputeHash(fileStream);
                                                    string hashc = BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();
                                                    if (hash != hashc)
                                                    {
                                                        Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                                        varglobal.verificationStatus = false;
                                                    }
                                                    else
                                                    {
                                                        Utilities.log("Verification completed with success!");
                                                        varglobal.verificationStatus = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        // Runs after both disks are closed. BackupComplete is run through
                        // CallAsyncMethod, then the whole snapshot set is deleted and the COM
                        // object is released.
                        if ((doVss) && (backupComponents != null))
                        {
                            Utilities.log("Completing backup...");
                            Functions.CallAsyncMethod(new Functions.VssAsyncMethod(backupComponents.BackupComplete));
                            Utilities.log("Deleting snapshots and releasing backup components...");
                            long deleted;
                            Guid nonDeleted;
                            // DeleteSnapshots with the snapshot-set object type removes every
                            // snapshot in snapshotSetId, with the force flag set. It returns the
                            // number deleted and the id of any snapshot it could not delete.
                            backupComponents.DeleteSnapshots(snapshotSetId, DiskCloningClasses.VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET, true, out deleted, out nonDeleted);
                            if (Marshal.IsComObject(backupComponents)) Marshal.ReleaseComObject(backupComponents);
                            Utilities.log("Snapshots deleted successfully.");
                        }

                        #endregion
                        break;
                    // Despite its label, this branch writes a virtual disk file: a dynamic VHD at
                    // outputPath that holds a GPT. It copies the partitions with the same steps as
                    // above. Here VSS is used whenever volumes were gathered, whatever doVss says.
                    case "MBR":
                        #region VHD

                        Utilities.log("VHD output format has been chosen for the virtual disk.");
                        Utilities.log("Gathering volumes...");
                        uint VolDiskNumber;
                        List<CloneVolume> volToClone;
                        volToClone = Functions.GatherVolumes(sourceVolumes, out VolDiskNumber);
                        Utilities.log("Volumes gathered successfully.");

                        if (VolDiskNumber != sourceIndex)
                        {
                            VolDiskNumber = sourceIndex;
                        }

                        // volBackupComponents is a local, unlike backupComponents above, but
                        // snapshotSetId is the same static member.
                        IVssBackupComponents volBackupComponents;
                        if (volToClone.Count != 0)
                        {
                            Utilities.log("Creating Shadow Copy components...");
                            if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                            {
                                Utilities.log("Creating Shadow Copy components...");
                                int ret = DiskCloningClasses.NativeMethods.CreateVssBackupComponents(out volBackupComponents);
                            }
                            else
                            {
                                Utilities.log("Creating Shadow Copy components...");
                                int ret = DiskCloningClasses.NativeMethods.CreateVssBackupComponents64(out volBackupComponents);
                            }

                            snapshotSetId = Functions.CreateSnapshotSet
                                (volToClone, volBackupComponents, VSS_BACKUP_TYPE.VSS_BT_COPY,
                                VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP,
                                CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE,
                                "", null);
                            Utilities.log("Snapshot Set created successfully.");
                        }
                        else
                        {
                            volBackupComponents = null;
                        }

                        using (DiskCloningClasses.Disk sourceDisk = new DiskCloningClasses.Disk(VolDiskNumber))
                        {
                            Geometry BIOSGeometry = sourceDisk.BiosGeometry;
                            Geometry geometry = (DiscUtils.Geometry)sourceDisk.Geometry;
                            long capacity = sourceDisk.Capacity;
                            int blockSize = sourceDisk.BlockSize;
                            int idx_espart = 0;

                            Guid diskGuid = sourceDisk.Partitions.DiskGuid;
                            Utilities.log("Starting preliminary image verification...");
                            string hash = "";
                            bool doVerify = false;
                            var ci = -1;
                            var cf = 0;
                            string cfile = "";
                            if (!string.IsNullOrEmpty(CheckFile))
                            {
                                string[] cstcf = CheckFile.Split('|');
                                ci = int.Parse(cstcf[0]);
                                cf = int.Parse(cstcf[1]) - 1;
                                cfile = cstcf[2];
                            }

                            // Unlike the disk branch, the try here begins only at the hashing. If
                            // the partition cannot be opened or is not NTFS, the exception reaches
                            // the outer catch and the job fails instead of merely skipping
                            // verification.
                            if (ci == VolDiskNumber)
                            {
                                doVerify = true;
                                using (SparseStream dataStream = SparseStream.FromStream(sourceDisk.Partitions.Partitions[cf].Open(), Ownership.None))
                                {
                                    using (NtfsFileSystem fs = new NtfsFileSystem(dataStream))
                                    {
                                        try
                                        {
                                            using (SHA256 sha256 = SHA256.Create())
                                            {
                                                using (SparseStream fileStream = fs.OpenFile(cfile, FileMode.Open, FileAccess.Read))
                                                {
                                                    byte[] hashBytes = sha256.ComputeHash(fileStream);
                                                    hash = BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();
                                                }
                                            }
                                            Utilities.log("Preliminary image verification completed.");
                                        }
                                        catch (Exception ex)
                                        {
                                            doVerify = false;
                                            varglobal.verificationStatus = false;
                                            Utilities.log("Unable to complete preliminary part of image verification.");
                                            Utilities.log(ex.Message);
                                            Utilities.log(ex.Source);
                                            Utilities.log(ex.StackTrace);
                                        }
                                    }
                                }
                            }

                            // File.Create replaces any existing file at outputPath. The dynamic
                            // VHD gets the source disk's capacity and 2 MiB blocks. The file
                            // stream stays open until the boot repair and the verification have
                            // finished.
                            using (FileStream VirtualDiskStreamPointer = File.Create(outputPath))
                            {
                                Utilities.log("Initializing VHD...");
                                DiscUtils.Vhd.Disk vhddisk = DiscUtils.Vhd.Disk.InitializeDynamic(VirtualDiskStreamPointer, Ownership.None, capacity, 2097152L);
                                Utilities.log("Initializing VHD Guid Partition Table (GPT) ...");
                                DiscUtils.Partitions.GuidPartitionTable destGPT = DiscUtils.Partitions.GuidPartitionTable.Initialize(vhddisk);
                                Guid targetDiskGuid = destGPT.DiskGuid;
                                // This cast is not inside a try, so a source disk without a GUID
                                // partition table throws into the outer catch.
                                DiscUtils.Partitions.GuidPartitionTable sourcepartitions = (DiscUtils.Partitions.GuidPartitionTable)sourceDisk.Partitions;

                                List<String> fileToVerifyArray = new List<string>();
                                List<String> HashesArray = new List<string>();
                                Guid WinPartId = new Guid();
                                DiskCloningClasses.NativeMethods.VOLUME_BITMAP_BUFFER bitmap = default(DiskCloningClasses.NativeMethods.VOLUME_BITMAP_BUFFER);
                                int counter = 0;
                                varglobal.mustAbort = false;
                                timer = new Timer(e => CheckForAbort(),
                                null, TimeSpan.Zero, TimeSpan.FromSeconds(5));

                                // This loop does not compare counter with the length of
                                // sourceVolumes, so the volume list needs an entry for every
                                // source partition. A shorter list throws on
                                // sourceVolumes[counter] and ends the job through the outer catch.
                                foreach (GuidPartitionInfo sourcepart in sourcepartitions.Partitions)
                                {
                                    varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", (counter + 1).ToString());
                                    System.Threading.Thread.Sleep(3000);
                                    var part = sourcepart;
                                    Utilities.log("Backupping partition: " + sourcepart.TypeAsString + "|" + sourcepart.Identity + "|" + sourcepart.GuidType);
                                    Guid srcpartid = sourcepart.Identity;
                                    if (sourcepart.GuidType == GuidPartitionTypes.EfiSystem)
                                    {
                                        idx_espart = counter;
                                    }

                                    Utilities.log("Creating Partition " + counter + " GPT entry...");
                                    Utilities.log("INPUT: FirstSector: " + part.FirstSector + " - LastSector: " + part.LastSector + " - SectorCount: " + part.SectorCount);

                                    // Partitions in the VHD always get new unique GUIDs;
                                    // keepIdPart is not read in this branch.
                                    int numberPart = destGPT.Create(part.FirstSector, part.LastSector, part.GuidType, part.Attributes, part.TypeAsString);
                                    SparseStream destStream = SparseStream.FromStream(destGPT.Partitions[numberPart].Open(), Ownership.None);
                                    Utilities.log("OUTPUT: FirstSector: " + destGPT.Partitions[numberPart].FirstSector + " - LastSector: " + destGPT.Partitions[numberPart].LastSector + " - SectorCount: " + destGPT.Partitions[numberPart].SectorCount);
                                    if (!string.IsNullOrEmpty(sourceVolumes[counter]) && (sourceVolumes[counter].Length > 3))
                                    {
                                        // Same lookup as in the disk branch: the entry has to
                                        // match a gathered CloneVolume's Path, and matching
                                        // winVolume stores the new partition's GUID in WinPartId.
                                        var volumeToClone = volToClone.Where(cv => cv.Path == sourceVolumes[counter]).FirstOrDefault();
                                        if (volumeToClone.Path == winVolume)
                                        {
                                            WinPartId = ((GuidPartitionInfo)destGPT.Partitions[numberPart]).Identity;
                                        }

                                        bool useIOCTLBitmap = false;     // bitmap using IOCTL_VOLUME_BITMAP control code
                                        try
                                        {
                                            // Only the IOCTL bitmap is tried here; there is no
                                            // long-bitmap step. NTFS volumes without it fall back
                                            // to $Bitmap.
                                            var sfh = Win32Wrapper.OpenSharedHandle(volumeToClone.SnapshotProperties.SnapshotDeviceObject);
                                            bitmap = Win32Wrapper.GetVolumeBitmap(sfh);
                                            long numberOfclusters = bitmap.BitmapSize;
                                            Utilities.log("IOCTLNumberOfClusters: " + numberOfclusters.ToString());
                                            sfh.Close();
                                            sfh.Dispose();
                                            // useIOCTLBitmap is set only after a successful call.
                                            // A BitmapSize of 0 is treated as unusable.
                                            useIOCTLBitmap = bitmap.BitmapSize != 0;
                                        }
                                        catch (Exception ex)
                                        {
                                            Utilities.log("Error in getting bitmap using control code.");
                                            Utilities.log("Message: " + ex.Message);
                                            Utilities.log("StackTrace: " + ex.StackTrace);
                                            Utilities.log("Source: " + ex.Source);
                                            Utilities.log("$Bitmap file will be used.");
                                            useIOCTLBitmap = false;
                                        }

                                        // VDL
                                        Volume sourcePartVolume = new Volume(volumeToClone.SnapshotProperties.SnapshotDeviceObject, volumeToClone.SourceExtent.ExtentLength, false);
                                        // In this branch the volume is always read from its shadow
                                        // copy device. The snapshot layer takes the deletions
                                        // below, so the source volume is not changed.
                                        SnapshotStream sourcePartStreamSnapshot = new SnapshotStream(sourcePartVolume.Content, Ownership.None);
                                        sourcePartStreamSnapshot.Snapshot();

                                        List<StreamExtent> extents = new List<StreamExtent>();
                                        if (DiscUtils.Ntfs.NtfsFileSystem.Detect(sourcePartStreamSnapshot))
                                        {
                                            //VDL
                                            using (var ntfsPart = new DiscUtils.Ntfs.NtfsFileSystem(sourcePartStreamSnapshot))
                                            {
                                                ntfsPart.NtfsOptions.HideSystemFiles = false;
                                                ntfsPart.NtfsOptions.HideHiddenFiles = false;
                                                ntfsPart.NtfsOptions.HideMetafiles = false;
                                                if (ntfsPart.DirectoryExists(@"\System Volume Information"))
                                                {
                                                    var VSSmaps = ntfsPart.GetFiles(@"\System Volume Information", @"*{3808876B-C176-4e48-B7AE-04046E6CC752}");
                                                    foreach (var VSSmap in VSSmaps)
                                                    {
                                                        ntfsPart.DeleteFile(VSSmap);
                                                    }
                                                }
                                                if (ntfsPart.FileExists(@"\Pagefile.sys"))
                                                {
                                                    ntfsPart.DeleteFile(@"\Pagefile.sys");
                                                }
                                                if (ntfsPart.FileExists(@"\hiberfil.sys"))
                                                {
                                                    ntfsPart.DeleteFile(@"\hiberfil.sys");
                                                }
                                                // Same read loop as in the disk branch, with rm
                                                // holding the count of each Read. $Bitmap is again
                                                // read after the deletions.
                                                using (var tg = ntfsPart.OpenFile(@"$Bitmap", FileMode.Open))
                                                {
                                                    byte[] tmp = new byte[tg.Length];
                                                    int rd = 0;
                                                    var rm = tg.Read(tmp, 0, tmp.Length - rd);
                                                    while (rm > 0)
                                                    {
                                                        rd = rd + rm;
                                                        rm = tg.Read(tmp, rd, tmp.Length - rd);
                                                    }
                                                    Utilities.log("Clustersize before UpdateBiosGeometry: " + ntfsPart.ClusterSize);
                                                    ntfsPart.UpdateBiosGeometry(BIOSGeometry);
                                                    int ClusterSize = (int)ntfsPart.ClusterSize;
                                                    Utilities.log("Clustersize after UpdateBiosGeometry: " + ntfsPart.ClusterSize);

                                                    var NumberOfClusters = tmp.Length * 8L;
                                                    Utilities.log("BitmapLength: " + tmp.Length);
                                                    Utilities.log("NumberOfClusters: " + NumberOfClusters);

                                                    // Uses the IOCTL bitmap if there is one, otherwise
                                                    // the $Bitmap bytes. Either is turned into extents
                                                    // with the cluster size read after
                                                    // UpdateBiosGeometry.
                                                    if (useIOCTLBitmap)
                                                    {
                                                        extents = new List<StreamExtent>(Functions.BitmapToRanges(bitmap.Buffer, ClusterSize));
                                                    }
                                                    else
                                                    {
                                                        extents = new List<StreamExtent>(Functions.BitmapToRanges(tmp, ClusterSize));
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // ReFs partition.
                                            Utilities.log("ReFs partition encountered.");
                                            Utilities.log("Clustersize: " + sourcePartVolume.VolumeData.BytesPerCluster);
                                            // For non-NTFS volumes this branch has only the IOCTL
                                            // bitmap. Without it, the whole volume is copied.
                                            int ClusterSize = (int)sourcePartVolume.VolumeData.BytesPerCluster;

                                            if (useIOCTLBitmap)
                                            {
                                                extents = new List<StreamExtent>(Functions.BitmapToRanges(bitmap.Buffer, ClusterSize));
                                            }
                                            else
                                            {
                                                extents.Add(new StreamExtent(0, sourcePartStreamSnapshot.Length));
                                            }

                                        }

                                        // If last used cluster falls outside of source stream size, resize the cluster to the source stream size to avoid read SectorOutsideElement exception
                                        if (extents.Count > 0)
                                        {
                                            // Same clamp as in the disk branch: only the final
                                            // extent is shortened, so that it ends at
                                            // destStream.Length.
                                            StreamExtent lastExtent = extents.Last();
                                            Utilities.log("LastExtent - Start: " + lastExtent.Start.ToString() + "-Length: " + lastExtent.Length.ToString());
                                            if ((lastExtent.Start + lastExtent.Length) > destStream.Length)
                                            {
                                                long newExtentLength = destStream.Length - lastExtent.Start;
                                                StreamExtent newExtent = new StreamExtent(lastExtent.Start, newExtentLength);
                                                Utilities.log("NEW-LastExtent - Start: " + newExtent.Start.ToString() + "-Length: " + newExtent.Length.ToString());
                                                extents.RemoveAt(extents.Count - 1);
                                                extents.Add(newExtent);
                                            }
                                        }

                                        // Only the listed extents are written into the partition
                                        // inside the VHD, and a dynamic VHD allocates its blocks
                                        // as they are written.
                                        SparseStream inputStream = SparseStream.FromStream(sourcePartStreamSnapshot, Ownership.None, extents);
                                        Utilities.log("InputStream Length: " + inputStream.Length);
                                        Utilities.log("OutputStream Length: " + destStream.Length);
                                        StreamPump pump = new StreamPump() { InputStream = inputStream, OutputStream = destStream };
                                        long totalBytes = 0;
                                        foreach (var extent in inputStream.Extents)
                                        {
                                            totalBytes += extent.Length;
                                        }
                                        DateTime startTime = DateTime.Now;

                                        pump.ProgressEvent += (o, e) =>
                                        {
                                            ShowProgress(part.TypeAsString, totalBytes, startTime, o, e);
                                        };
                                        pump.Run();
                                        Utilities.log("Partition " + srcpartid + " backupped successfully. - Volume: " + sourceVolumes[counter]);
                                    }
                                    else
                                    {
                                        // Byte-for-byte copy. It reads the source partition at the
                                        // index returned for the VHD table and uses the full
                                        // length as the progress total.
                                        SparseStream sourcepartStream = SparseStream.FromStream(((DiscUtils.Partitions.GuidPartitionTable)sourceDisk.Partitions)[numberPart].Open(), Ownership.None);
                                        Utilities.log("InputStream Length: " + sourcepartStream.Length);
                                        Utilities.log("OutputStream Length: " + destStream.Length);
                                        destStream.Position = 0;
                                        sourcepartStream.Position = 0;
                                        StreamPump pump = new StreamPump() { InputStream = sourcepartStream, OutputStream = destStream };
                                        DateTime startTime = DateTime.Now;
                                        pump.ProgressEvent += (o, e) =>
                                        {
                                            ShowProgress(part.TypeAsString, sourcepartStream.Length, startTime, o, e);
                                        };
                                        pump.Run();
                                        Utilities.log("Partition " + srcpartid + " backupped successfully.");
                                    }
                                    counter += 1;
                                }
                                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                Utilities.log("All partitions/volumes have been backupped successfully.");
                                #region WindowsBoot

                                if (!string.IsNullOrEmpty(winVolume))
                                {
                                    Utilities.log("Preparing to restore boot to Win Volume: " + winVolume);
                                    Utilities.log("Initializing volume manager...");
                                    // The volume manager is built on the VHD disk object, so the
                                    // physical volumes, including the one matching WinPartId, come
                                    // from the image being written.
                                    VolumeManager destVolMgr = new VolumeManager(vhddisk);
                                    Utilities.log("Getting physical volumes from virtual disk file...");
                                    PhysicalVolumeInfo[] destPhysVolInfo = destVolMgr.GetPhysicalVolumes();
                                    Utilities.log("Opening EFI partition stream...");
                                    // Opens the EFI partition at idx_espart inside the VHD and
                                    // mounts it as FAT. The BCD edit that follows matches the disk
                                    // branch but logs less.
                                    SparseStream efiPartitionStreamDst = SparseStream.FromStream(destGPT.Partitions[idx_espart].Open(), Ownership.None);
                                    Utilities.log("Initializing FAT filesystem...");
                                    using (var fileSys = new FatFileSystem(efiPartitionStreamDst))
                                    {
                                        Utilities.log("FAT filesystem initialized.");
                                        var efid = fileSys as DiscFileSystem;
                                        var efi = fileSys.GetDirectories(@"\EFI");
                                        var files = efid.GetFiles(@"\EFI", "BCD", SearchOption.AllDirectories);
                                        foreach (string file in files)
                                        {
                                            using (Stream stream = fileSys.OpenFile(file, FileMode.Open, FileAccess.ReadWrite))
                                            {
                                                using (var hive = new DiscUtils.Registry.RegistryHive(stream))
                                                {
                                                    var h = hive;
                                                    var subkeys = h.Root.GetSubKeyNames();
                                                    var store = new Store(hive.Root);
                                                    var ss = store.Objects;
                                                    foreach (var bcdobj in store.Objects)
                                                    {
                                                        if (bcdobj.ApplicationImageType == ApplicationImageType.WindowsBootApplication)
                                                        {
                                                            foreach (var element in bcdobj.Elements)
                                                            {
                                                                if (element.Format == ElementFormat.Device)
                                                                {
                                                                    element.Value = DiscUtils.BootConfig.ElementValue.ForDevice(element.Value.ParentObject, destPhysVolInfo.Where(v => v.PartitionIdentity == WinPartId).FirstOrDefault());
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
                                #endregion

                                #region CheckDisk

                                // Verification reads the same partition index inside the VHD,
                                // through the disk object that is still open on the file stream.
                                if (doVerify == true)
                                {
                                    Utilities.log("Verifying backupped disk...");
                                    using (SparseStream partitionStream = SparseStream.FromStream(destGPT.Partitions[cf].Open(), Ownership.None))
                                    {
                                        using (var ntfsPart = new DiscUtils.Ntfs.NtfsFileSystem(partitionStream))
                                        {
                                            using (SHA256 sha256 = SHA256.Create())
                                            {
                                                using (SparseStream fileStream = ntfsPart.OpenFile(cfile, FileMode.Open, FileAccess.Read))
                                                {
                                                    byte[] hashBytes = sha256.ComputeHash(fileStream);
                                                    string hashc = BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();
                                                    if (hash != hashc)
                                                    {
                                                        Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                                        varglobal.verificationStatus = false;
                                                    }
                                                    else
                                                    {
                                                        Utilities.log("Verification completed with success!");
                                                        varglobal.verificationStatus = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        // Cleanup here depends only on volBackupComponents being set, since this
                        // branch never reads doVss.
                        if (volBackupComponents != null)
                        {
                            Utilities.log("Completing backup...");
                            Functions.CallAsyncMethod(new Functions.VssAsyncMethod(volBackupComponents.BackupComplete));
                            Utilities.log("Deleting snapshots and releasing backup components...");
                            long deleted;
                            Guid nonDeleted;
                            volBackupComponents.DeleteSnapshots(snapshotSetId, DiskCloningClasses.VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET, true, out deleted, out nonDeleted);
                            if (Marshal.IsComObject(volBackupComponents)) Marshal.ReleaseComObject(volBackupComponents);
                            Utilities.log("Snapshots deleted successfully.");
                        }
                        #endregion
                        break;
                }

                // Reached only when the chosen branch finishes without an exception. Risultato "O"
                // marks success, and LastWrite is stamped one last time.
                Utilities.log("Backup completed successfully");
                varglobal.Risultato = "O";
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
            }
            catch (Exception ex)
            {
                // On any exception, the impersonation, if there is one, is disposed and any error
                // from that is ignored. Then Risultato becomes "E", and the message, stack trace
                // and source go into varglobal and the ERROR section of the ini file. Nothing is
                // rethrown, so the outcome is visible only through these values.
                try
                {
                    if (impersonatedUserNetworkPath != null)
                    {
                        impersonatedUserNetworkPath.Dispose();
                    }
                }
                catch
                {

                }
                varglobal.Risultato = "E";
                varglobal.error_message = ex.Message;
                varglobal.ini.IniWriteValue("ERROR", "Message", ex.Message);
                varglobal.ini.IniWriteValue("ERROR", "Stacktrace", ex.StackTrace);
                varglobal.ini.IniWriteValue("ERROR", "Source", ex.Source);
            }
        }
        #endregion

    }
}
