/*
 * Makes a sector-sparse VHDX or VHD image of an MBR disk. It takes VSS snapshots of the chosen
 * volumes and keeps only their allocated clusters, copies the other listed partitions whole, and
 * can check the image by hashing one file before and after. BackupDiskMBR_V2 writes its parameters
 * and status to the shared INI file and starts a 5-second abort-check timer. It then builds a disk
 * stream with BiosPartitionedDiskBuilder, pumps it to disk through a DiscUtils disk builder, and
 * deletes the snapshot set. The outcome is reported through varglobal fields and INI values, not a
 * return value. IBPartition and IBRestoreProcess are plain data holders for per-partition and
 * per-backup details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DiscUtils;
using DiscUtils.Streams;
using DiscUtils.Partitions;
using DiskCloningClasses;
using System.Security.Cryptography;
using DiscUtils.Ntfs;
using System.Runtime.InteropServices;
using ValviTia.Utility;
using ValviTia.CBT;
using DiscUtils.Fat;
using System.Threading;
using System.Management;

namespace ValviTia
{
    public partial class MainMethods
    {
        #region IBBackup
        /// <summary>
        /// Per-partition record: an index, a sector range (FirstSector, LasttSector, SectorCount),
        /// a byte Size, a file system name and change-tracking fields (CbtEnabled, CbtStatus,
        /// BitmapName).
        /// </summary>
        public class IBPartition
        {
            public bool CbtEnabled { get; set; }
            public int Index { get; set; }
            public CBT_STATUS CbtStatus { get; set; }
            public string BitmapName { get; set; }
            public long FirstSector { get; set; }
            public long LasttSector { get; set; }
            public long SectorCount { get; set; }
            public long Size { get; set; }
            public string FileSystem { get; set; }

        }

        /// <summary>
        /// Per-backup record holding the backup date, disk identity and index, backup type and the
        /// partition records.
        /// </summary>
        public class IBRestoreProcess
        {
            public DateTime BackupDate { get; set; }
            public string DiskId { get; set; }
            public int DiskIndex { get; set; }
            public string BackupType { get; set; }
            /// <summary>
            /// PartitionCount is stored separately from Partitions; nothing in this class keeps the
            /// two in step.
            /// </summary>
            public int PartitionCount { get; set; }
            public IBPartition[] Partitions { get; set; }
        }

        /// <summary>
        /// diskIndex is parsed as a uint disk number. volumesToSnapshot is a comma list whose
        /// position i describes partition i of the disk. CheckFile, when given, has the form
        /// "disk|partition(1-based)|path". partitions, formatSubtype and the other settings are
        /// only partly used below. All failures after the credential steps are caught and reported
        /// through varglobal.result and the INI ERROR section.
        /// </summary>
        internal static void BackupDiskMBR_V2(string diskIndex, string partitions, string volumesToSnapshot, string winVolume, string winPartIndex, string outputFormat, string formatSubtype, string outputPath, string networkUser, string networkPass, string IMPusername, string IMPpassword, string CheckFile)
        {
            Utilities.log("Backup of MBR Disk to " + outputFormat + " format has started.");
            // Settings go under a section named after the disk, e.g. diskIndex "1" gives section
            // "DISKDATA_1".
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "VolumeToSnapshot", volumesToSnapshot);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinVolume", winVolume);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinPartIndex", winPartIndex);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputFormat", outputFormat);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputPath", outputPath);

            // CurrentPartition is cleared so no value from an earlier run remains in the STATUS
            // section.
            varglobal.ini.IniWriteValue("STATUS", "CurrentFile", outputPath);
            varglobal.ini.IniWriteValue("STATUS", "CurrentDisk", diskIndex);
            varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", "");
            varglobal.ini.IniWriteValue("STATUS", "Status", "C");
            uint diskNo;

            // The TryParse result is not checked, so a diskIndex that is not a number leaves
            // diskNo at 0.
            uint.TryParse(diskIndex, out diskNo);
            Impersonation imp = null;

            // Impersonation is attempted only when both user and password are non-empty. A null
            // result is only logged, and the backup goes on under the current identity.
            if (!string.IsNullOrEmpty(IMPusername) && !string.IsNullOrEmpty(IMPpassword))
            {
                Utilities.log("Impersonation credentials passed to Iperius. Process will impersonate the user: " + IMPusername);
                imp = MyNetworkUtility.GetImpersonationRights(IMPusername, IMPpassword);
                if (imp == null)
                {
                    Utilities.log("Object Impersonation is null. Verify.");
                }

            }
            // Network access is opened for the directory part of outputPath, not for the file
            // itself, and only when both network credentials are non-empty.
            if (!string.IsNullOrEmpty(networkUser) && !string.IsNullOrEmpty(networkPass))
            {
                Utilities.log("Network credentials passed to ValviTia. Connection will be created for destination path: " + Path.GetDirectoryName(outputPath));
                MyNetworkUtility.GetNetworkAccess(Path.GetDirectoryName(outputPath), networkUser, networkPass);
            }
            try
            {
                // Entries keep their positions, so an empty entry still uses up a partition index.
                // For example, "A,,B" gives three entries, and partition 1 is skipped.
                string[] sourceVolume = volumesToSnapshot.Split(',');
                Utilities.log("Volumes that will be snapshot: " + volumesToSnapshot);
                Utilities.log("Gathering volumes...");
                IVssBackupComponents backupComponents = null;
                int returncode;
                uint diskNoX;


                // GatherVolumes also reports a disk number through diskNoX. The check below
                // replaces it with the parsed diskIndex whenever they differ, so the caller's disk
                // index decides which disk is opened.
                List<CloneVolume> cloneVolumes = Functions.GatherVolumes(sourceVolume, out diskNoX);
                Utilities.log("Volumes gathered successfully.");
                if (diskNoX != diskNo)
                {
                    diskNoX = diskNo;
                }

                // The source geometries are captured once and reused later, both for NTFS
                // UpdateBiosGeometry and for the VHD/VHDX builders.
                Geometry geometryBios, geometryLba;
                long VirtualDiskSize;

                // verif turns true only after a source hash has been computed; hashSource keeps
                // that hash for comparison with the written image.
                bool verif = false;
                string hashSource = "";
                bool verifResult = false;
                int cacheDiskIdx = 0;
                int cachePartIdx = 0;
                string filename = "";

                using (Disk disk = new Disk(diskNoX))
                {
                    // The builder starts from the source disk's MBR partition table. Each
                    // partition's content is replaced later through SetPartitionContent.
                    BiosPartitionedDiskBuilder diskBuilder = new BiosPartitionedDiskBuilder(disk);

                    geometryBios = disk.BiosGeometry;
                    geometryLba = (DiscUtils.Geometry)disk.Geometry;
                    VirtualDiskSize = disk.Capacity;

                    varglobal.ini.IniWriteValue("SOURCEDISK", "Capacity", disk.Capacity.ToString());
                    varglobal.ini.IniWriteValue("SOURCEDISK", "IdeGeometry", disk.Geometry.ToString());
                    varglobal.ini.IniWriteValue("SOURCEDISK", "BiosGeometry", disk.BiosGeometry.ToString());

                    Utilities.log("Starting preliminary image verification...");
                    string[] CheckArray;
                    // Example: "0|2|\dir\file.bin" gives disk 0, zero-based partition index 1 and
                    // the path "\dir\file.bin". A non-numeric field or fewer than three fields
                    // throws here, which reaches the outer catch and fails the whole backup.
                    if (!string.IsNullOrEmpty(CheckFile))
                    {
                        CheckArray = CheckFile.Split('|');
                        cacheDiskIdx = Int32.Parse(CheckArray[0]);
                        cachePartIdx = Int32.Parse(CheckArray[1]) - 1;
                        filename = CheckArray[2];
                    }

                    // cacheDiskIdx starts at 0, so this block also runs when CheckFile is empty
                    // and diskNo is 0.
                    if (cacheDiskIdx == diskNo)
                    {
                        verif = true;
                        try
                        {
                            // The file is hashed on the live source partition, not on a snapshot,
                            // and the partition is read as NTFS. Ownership.None keeps the wrapper
                            // from disposing the partition stream it wraps.
                            using (SparseStream partStream = SparseStream.FromStream(disk.Partitions.Partitions[cachePartIdx].Open(), Ownership.None))
                            {
                                using (NtfsFileSystem fileSystem = new NtfsFileSystem(partStream))
                                {

                                    using (SHA256 sha256 = SHA256.Create())
                                    {
                                        using (SparseStream fileStream = fileSystem.OpenFile(filename, FileMode.Open, FileAccess.Read))
                                        {
                                            byte[] hashBytes = sha256.ComputeHash(fileStream);
                                            // BitConverter gives dash-separated uppercase pairs
                                            // such as "AB-0F"; this becomes "ab0f", the same form
                                            // used for the image hash later.
                                            hashSource = BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();
                                        }
                                    }

                                }
                            }
                            Utilities.log("Preliminary image verification completed.");
                        }
                        catch (Exception exx)
                        {
                            // A failed preliminary hash only turns verification off; the backup
                            // itself goes on.
                            verif = false;
                            verifResult = false;
                            Utilities.log("Unable to complete preliminary part of image verification.");
                            Utilities.log(exx.Message);
                            Utilities.log(exx.Source);
                            Utilities.log(exx.StackTrace);
                        }
                    }

                    // VSS components are created only when GatherVolumes found at least one
                    // volume. Otherwise backupComponents stays null, and the cleanup at the end is
                    // skipped.
                    if (cloneVolumes.Count != 0)
                    {
                        // A 4-byte IntPtr means a 32-bit process, so the 32-bit export is called;
                        // otherwise the 64-bit one is called.
                        if (Marshal.SizeOf(IntPtr.Zero) == 4)
                        {
                            returncode = NativeMethods.CreateVssBackupComponents(out backupComponents);
                        }
                        else
                        {
                            returncode = NativeMethods.CreateVssBackupComponents64(out backupComponents);
                        }


                        Utilities.log("Starting VSS Snapshot set...");
                        // A copy-type backup snapshot set is created for all gathered volumes.
                        // snapshotSetId is kept in a shared field so the same set can be deleted
                        // after the image is written.
                        snapshotSetId = Functions.CreateSnapshotSet(cloneVolumes, backupComponents, VSS_BACKUP_TYPE.VSS_BT_COPY, VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE, "", null);
                        Utilities.log("VSS Snapshot set created successfully.");
                    }
                    else
                    {
                        backupComponents = null;
                    }
                    // The abort flag is cleared before the timer starts. The timer calls
                    // CheckForAbort immediately and then every 5 seconds on a thread-pool thread
                    // while the image is built and written.
                    varglobal.mustAbort = false;

                    timer = new Timer(e => CheckForAbort(), null, TimeSpan.Zero, TimeSpan.FromSeconds(5));

                    // partIndex follows the position in sourceVolume and the partition index on
                    // the disk. Every branch below must advance it.
                    int partIndex = 0;

                    foreach (string bootstrap in sourceVolume)
                    {
                        // The partition stream is opened even for entries that are skipped. Its
                        // Length is used later to clamp the last cluster extent to the partition
                        // size.
                        SparseStream partitionContent = SparseStream.FromStream(disk.Partitions[partIndex].Open(), Ownership.None);
                        Utilities.log(string.Format("Partition {0}: FirstSector: {1} - LastSector: {2} - SectorCount: {3}", new object[] { partIndex, disk.Partitions[partIndex].FirstSector, disk.Partitions[partIndex].LastSector, disk.Partitions[partIndex].SectorCount }));

                        if (string.IsNullOrEmpty(sourceVolume[partIndex]))
                        {
                            Utilities.log("Skipping Partition " + partIndex);
                            partIndex++;
                            continue;
                        }

                        // Entries longer than 3 characters are treated as snapshot volume paths.
                        // Non-empty entries of 3 characters or fewer go to the else branch and are
                        // copied as whole partitions.
                        if (!string.IsNullOrEmpty(sourceVolume[partIndex]) && sourceVolume[partIndex].Length > 3)
                        {
                            // The match is on exact Path text. If nothing matches, cv is null: the
                            // access in the bitmap try is caught, but the one at the Volume
                            // constructor reaches the outer catch and fails the backup.
                            CloneVolume cv = cloneVolumes.Where(c => c.Path == sourceVolume[partIndex]).FirstOrDefault();
                            // These flags choose the allocation source. ioctlBitmap means
                            // volumeBitmap.Buffer is used, rawBitmap means the chunk list bmp is
                            // used, and both false means the NTFS $Bitmap file is used.
                            bool ioctlBitmap = false;
                            bool rawBitmap = false;
                            List<byte[]> bmp = new List<byte[]>();
                            NativeMethods.VOLUME_BITMAP_BUFFER volumeBitmap = new NativeMethods.VOLUME_BITMAP_BUFFER();
                            try
                            {
                                // The handle is opened on the snapshot device, so the bitmap
                                // describes the frozen state that is imaged, not the live volume.
                                Microsoft.Win32.SafeHandles.SafeFileHandle fileHandle = Win32Wrapper.OpenSharedHandle(cv.SnapshotProperties.SnapshotDeviceObject);
                                volumeBitmap = Win32Wrapper.GetVolumeBitmap(fileHandle);
                                // A zero BitmapSize from the single control-code call makes the
                                // code read the bitmap in chunks with ReadLongBitmap instead.
                                if (volumeBitmap.BitmapSize == 0)
                                {
                                    Utilities.log("Using long bitmap...");
                                    rawBitmap = true;
                                    bmp = Win32Wrapper.ReadLongBitmap(fileHandle);
                                }
                                else
                                {
                                    long ioctlBytes = volumeBitmap.BitmapSize;
                                    Utilities.log("IOCTLNumberOfClusters: " + ioctlBytes);
                                    ioctlBitmap = true;
                                }
                                // The handle is closed here, before the same snapshot device is
                                // opened again through Volume below.
                                fileHandle.Close();
                                fileHandle.Dispose();
                            }
                            catch (Exception ex)
                            {
                                Utilities.log("Error in getting bitmap using control code.");
                                Utilities.log("Message: " + ex.Message);
                                Utilities.log("StackTrace: " + ex.StackTrace);
                                Utilities.log("Source: " + ex.Source);
                                Utilities.log("$Bitmap file will be used.");
                                // Any failure clears both flags, so the NTFS path falls back to
                                // the $Bitmap file, and non-NTFS volumes end up throwing below.
                                ioctlBitmap = false;
                                rawBitmap = false;
                            }

                            // The volume is read from the snapshot device, with its length taken
                            // from the source extent of the original partition.
                            Volume volume = new Volume(cv.SnapshotProperties.SnapshotDeviceObject, cv.SourceExtent.ExtentLength, false);
                            SnapshotStream volumeContent = new SnapshotStream(volume.Content, Ownership.None);

                            // After Snapshot(), writes through volumeContent, such as the file
                            // deletions and the geometry update below, are held by the
                            // SnapshotStream instead of being passed to the shadow-copy device.
                            // They still appear in the data that is read back for the image.
                            volumeContent.Snapshot();
                            List<StreamExtent> extents = new List<StreamExtent>();
                            int clusterSize;

                            // Only NTFS volumes can use the $Bitmap fallback. Every volume
                            // NtfsFileSystem.Detect rejects goes to the else branch, whatever its
                            // file system.
                            if (NtfsFileSystem.Detect(volumeContent))
                            {
                                try
                                {
                                    byte[] bitmapData;
                                    using (NtfsFileSystem fs = new NtfsFileSystem(volumeContent))
                                    {
                                        // System, hidden and meta files must be visible, or
                                        // $Bitmap, the paging files and System Volume Information
                                        // would not be found.
                                        fs.NtfsOptions.HideSystemFiles = false;
                                        fs.NtfsOptions.HideHiddenFiles = false;
                                        fs.NtfsOptions.HideMetafiles = false;

                                        // Files in System Volume Information whose names end with
                                        // that GUID pattern are deleted, along with the paging and
                                        // hibernation files. Because $Bitmap is read after these
                                        // deletions, their freed clusters drop out of the extents
                                        // when the $Bitmap source is used. The control-code
                                        // bitmaps were read before the deletions.
                                        if (fs.DirectoryExists(@"\System Volume Information"))
                                        {
                                            string[] vssBoundaryFiles = fs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}").ToArray();
                                            for (int x = 0; x < vssBoundaryFiles.Length; x++)
                                            {
                                                fs.DeleteFile(vssBoundaryFiles[x]);
                                            }
                                        }
                                        if (fs.FileExists("\\Pagefile.sys"))
                                        {
                                            fs.DeleteFile("\\Pagefile.sys");
                                        }
                                        if (fs.FileExists("\\hiberfil.sys"))
                                        {
                                            fs.DeleteFile("\\hiberfil.sys");
                                        }
                                        // Read may return fewer bytes than asked, so the loop
                                        // keeps reading at the advancing offset until Read returns
                                        // 0.
                                        using (Stream s = fs.OpenFile("$Bitmap", FileMode.Open))
                                        {
                                            bitmapData = new byte[s.Length];
                                            int offset = 0;
                                            int bytesRead = s.Read(bitmapData, 0, bitmapData.Length - offset);
                                            while (bytesRead > 0)
                                            {
                                                offset += bytesRead;
                                                bytesRead = s.Read(bitmapData, offset, bitmapData.Length - offset);
                                            }
                                        }
                                        Utilities.log("Clustersize before UpdateBiosGeometry: " + fs.ClusterSize);
                                        // The BIOS geometry of the source disk is applied to the
                                        // file system through the snapshot layer, and the cluster
                                        // size is read afterwards for building the extents.
                                        fs.UpdateBiosGeometry(geometryBios);
                                        clusterSize = (int)fs.ClusterSize;
                                        Utilities.log("Clustersize after UpdateBiosGeometry: " + fs.ClusterSize);
                                    }
                                    // Each bitmap byte covers 8 clusters; for example, a 4096-byte
                                    // $Bitmap describes 32768 clusters. The value is only logged.
                                    long ioctlBytes = bitmapData.Length * 8L;
                                    Utilities.log("BitmapLength: " + bitmapData.Length);
                                    Utilities.log("NumberOfClusters: " + ioctlBytes);
                                    // The sources are tried in this order: the single control-code
                                    // bitmap first, then the chunked bitmap, then the $Bitmap
                                    // file. BitmapToRanges turns set bits into byte ranges of
                                    // clusterSize each.
                                    if (ioctlBitmap)
                                    {
                                        extents = new List<StreamExtent>(Functions.BitmapToRanges(volumeBitmap.Buffer, clusterSize));
                                    }
                                    else if (rawBitmap)
                                    {
                                        Functions.FixBitmapExtents(bmp, clusterSize, out extents);
                                    }
                                    else
                                    {
                                        extents = new List<StreamExtent>(Functions.BitmapToRanges(bitmapData, clusterSize));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // When NTFS cannot be read, the cluster size comes from the
                                    // volume data, and only the two control-code sources remain.
                                    // With neither available, the exception below reaches the
                                    // outer catch.
                                    Utilities.log("Error occured while accessing NTFS filesystem.");
                                    Utilities.log("Error Message: " + ex.Message);
                                    Utilities.log("Error Source: " + ex.Source);
                                    Utilities.log("Error StackTrace: " + ex.StackTrace);
                                    Utilities.log("Trying to use IOCTL bitmap for getting volume extents.");
                                    Utilities.log("Clustersize: " + volume.VolumeData.BytesPerCluster);
                                    clusterSize = (int)volume.VolumeData.BytesPerCluster;
                                    if (ioctlBitmap)
                                    {
                                        extents = new List<StreamExtent>(Functions.BitmapToRanges(volumeBitmap.Buffer, clusterSize));
                                    }
                                    else if (rawBitmap)
                                    {
                                        Functions.FixBitmapExtents(bmp, clusterSize, out extents);
                                    }
                                    else
                                    {
                                        if (bmp.Count == 0)
                                        {
                                            Utilities.log("Invalid IOCTL bitmap.");
                                        }
                                        throw new Exception("Unable to retrieve a valid bitmap for the current volume.");
                                    }
                                }


                            }
                            else
                            {
                                // Non-NTFS volumes have no $Bitmap fallback, so they need one of
                                // the control-code bitmaps or the backup fails.
                                Utilities.log("Non-NTFS volume detected (ReFs).");
                                Utilities.log("Clustersize: " + volume.VolumeData.BytesPerCluster);
                                clusterSize = (int)volume.VolumeData.BytesPerCluster;
                                if (ioctlBitmap)
                                {
                                    extents = new List<StreamExtent>(Functions.BitmapToRanges(volumeBitmap.Buffer, clusterSize));
                                }
                                else if (rawBitmap)
                                {
                                    Functions.FixBitmapExtents(bmp, clusterSize, out extents);
                                }
                                else
                                {
                                    if (bmp.Count == 0)
                                    {
                                        Utilities.log("Invalid IOCTL bitmap.");
                                    }
                                    throw new Exception("Unable to retrieve a valid bitmap for the current volume.");
                                }
                            }
                            // The last extent is clamped to the partition length. Example:
                            // partition length 1000, last extent starting at 900 with length 200,
                            // which ends at 1100, becomes start 900 and length 100.
                            if (extents.Count > 0)
                            {
                                StreamExtent lastextent = extents.Last();
                                Utilities.log(string.Format("LastExtent - Start: {0} - Length: {1} - PartitionLength: {2} ", lastextent.Start, lastextent.Length, partitionContent.Length));
                                if ((lastextent.Start + lastextent.Length) > partitionContent.Length)
                                {
                                    long tmpLength = partitionContent.Length - lastextent.Start;
                                    StreamExtent fixedExtent = new StreamExtent(lastextent.Start, tmpLength);
                                    Utilities.log(string.Format("FIXED-LastExtent - Start: {0} - Length: {1}", fixedExtent.Start, fixedExtent.Length));
                                    extents.RemoveAt(extents.Count - 1);
                                    extents.Add(fixedExtent);
                                }
                            }
                            // Only the byte ranges in extents carry data in clusterStream. The
                            // rest reads as sparse, so unallocated clusters are not stored in the
                            // dynamic image.
                            SparseStream clusterStream = SparseStream.FromStream(volumeContent, Ownership.None, extents);

                            // The partition is matched by byte offset, with 512 bytes per sector
                            // assumed. For example, FirstSector 2048 gives offset 1048576, which
                            // must equal the snapshot's StartingOffset. Every matching row gets
                            // this content.
                            for (int j = 0; j < diskBuilder.PartitionTable.Partitions.Count; j++)
                            {
                                PartitionInfo info = diskBuilder.PartitionTable.Partitions[j];
                                if (info.FirstSector * 512 == cv.SourceExtent.StartingOffset)
                                {
                                    diskBuilder.SetPartitionContent(j, clusterStream);
                                }
                            }
                            partIndex++;
                        }
                        else
                        {
                            // Short entries copy the whole raw partition, with its own extents,
                            // instead of the snapshot's allocated clusters. The partition is
                            // matched on its first sector.
                            SparseStream orgContent = SparseStream.FromStream(disk.Partitions[partIndex].Open(), Ownership.None);
                            List<StreamExtent> orgExtents = new List<StreamExtent>(orgContent.Extents);
                            for (int x = 0; x < diskBuilder.PartitionTable.Partitions.Count; x++)
                            {
                                PartitionInfo info = diskBuilder.PartitionTable.Partitions[x];
                                if (info.FirstSector * 512 == disk.Partitions[partIndex].FirstSector * 512)
                                {
                                    diskBuilder.SetPartitionContent(x, orgContent);
                                }
                            }
                            partIndex++;
                            continue;
                        }
                    }

                    // Build combines the MBR and all partition contents into one sparse disk
                    // stream, which both output branches wrap.
                    SparseStream result = (SparseStream)diskBuilder.Build();
                    Utilities.log("Writing out disk image...");
                    string fname = Path.GetFileName(outputPath);

                    // The match ignores case because the format is upper-cased. "VHDX" and any
                    // unknown format share the VHDX branch.
                    switch (outputFormat.ToUpper())
                    {
                        case "VHDX":
                        default:
                            DiscUtils.Vhdx.DiskBuilder vhdxBuilder = new DiscUtils.Vhdx.DiskBuilder();
                            // A dynamic disk lets the builder store only the regions that hold
                            // data, so the sparse extents above keep the file small.
                            vhdxBuilder.DiskType = DiscUtils.Vhdx.DiskType.Dynamic;
                            vhdxBuilder.GenericAdapterType = GenericDiskAdapterType.Ide;
                            vhdxBuilder.Geometry = geometryLba;
                            vhdxBuilder.BiosGeometry = geometryBios;
                            vhdxBuilder.Content = result;
                            // Each file spec is opened and pumped to outputPath with
                            // FileMode.Create, so each one starts from an empty file at that path.
                            DiskImageFileSpecification[] fileSpecs = vhdxBuilder.Build(fname).ToArray();
                            for (int i = 0; i < fileSpecs.Length; i++)
                            {
                                using (SparseStream imageStream = (SparseStream)fileSpecs[i].OpenStream())
                                {
                                    using (FileStream vhdxFile = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                    {

                                        StreamPump pump3 = new StreamPump();

                                        pump3.InputStream = imageStream;
                                        pump3.OutputStream = vhdxFile;
                                        long totalBytes = 0;
                                        // The sum of the image's extent lengths is the total that
                                        // progress is measured against, and now marks the start
                                        // time passed to ShowProgress.
                                        foreach (StreamExtent se in imageStream.Extents)
                                        {
                                            totalBytes = totalBytes + se.Length;
                                        }
                                        DateTime now = DateTime.Now;
                                        pump3.ProgressEvent += (o, e) => ShowProgress(fileSpecs[i].Name, totalBytes, now, o, e);
                                        // StreamPump copies from the sparse image stream to the
                                        // file, firing ProgressEvent as it goes.
                                        pump3.Run();
                                        Utilities.log("Disk image has been written successfully.");

                                        vhdxFile.Close();
                                        imageStream.Close();
                                    }
                                }
                            }
                            break;
                        case "VHD":
                            // The VHD branch follows the same steps as the VHDX branch, but uses
                            // the VHD builder and its dynamic file type.
                            DiscUtils.Vhd.DiskBuilder vhdBuilder = new DiscUtils.Vhd.DiskBuilder();
                            vhdBuilder.DiskType = DiscUtils.Vhd.FileType.Dynamic;
                            vhdBuilder.GenericAdapterType = GenericDiskAdapterType.Ide;
                            vhdBuilder.Geometry = geometryLba;
                            vhdBuilder.BiosGeometry = geometryBios;
                            vhdBuilder.Content = result;
                            DiskImageFileSpecification[] fileSpecs2 = vhdBuilder.Build(fname).ToArray();
                            for (int i = 0; i < fileSpecs2.Length; i++)
                            {
                                using (SparseStream imageStream = (SparseStream)fileSpecs2[i].OpenStream())
                                {
                                    using (FileStream vhdFile = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                    {

                                        StreamPump pump3 = new StreamPump();

                                        pump3.InputStream = imageStream;
                                        pump3.OutputStream = vhdFile;
                                        long totalBytes = 0;
                                        foreach (StreamExtent se in imageStream.Extents)
                                        {
                                            totalBytes = totalBytes + se.Length;
                                        }
                                        DateTime now = DateTime.Now;
                                        pump3.ProgressEvent += (o, e) => ShowProgress(fileSpecs2[i].Name, totalBytes, now, o, e);
                                        pump3.Run();
                                        Utilities.log("Disk image has been written successfully.");

                                        vhdFile.Close();
                                        imageStream.Close();
                                    }
                                }

                            }
                            break;
                    }

                    // Snapshot cleanup runs only after the image has been fully pumped, because
                    // every snapshot-based partition stream reads from the shadow-copy devices.
                    if (backupComponents != null)
                    {
                        // BackupComplete is called through CallAsyncMethod before the snapshot set
                        // is deleted.
                        Functions.CallAsyncMethod(new Functions.VssAsyncMethod(backupComponents.BackupComplete));
                        Utilities.log("VSS Backup state: Complete");
                        long deleted = 0;
                        Utilities.log("Deleting snapshot...");
                        Guid nonDeleted;
                        // The whole set is deleted with force set to true. nonDeleted comes back
                        // as Guid.Empty when no snapshot failed to delete.
                        backupComponents.DeleteSnapshots(snapshotSetId, VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET, true, out deleted, out nonDeleted);
                        if (nonDeleted == Guid.Empty)
                            Utilities.log(string.Format("{0} snapshot set has been deleted successfully!", deleted));
                        else
                            Utilities.log(string.Format("Snapshot set {0} has not been deleted", nonDeleted));

                        Utilities.log("Freeing resources...");
                        // The COM reference is released only if backupComponents is a COM object.
                        if (Marshal.IsComObject(backupComponents)) Marshal.ReleaseComObject(backupComponents);
                        Utilities.log("All resources have been freed successfully.");
                    }

                    // Verification reopens the written image, hashes the same file in partition
                    // cachePartIdx, and compares the result with hashSource.
                    if (verif)
                    {
                        Utilities.log("Verifying backupped disk...");
                        // Unlike the writing switch, this one has no default. For a format other
                        // than VHD or VHDX nothing is hashed, and verificationStatus receives
                        // false.
                        switch (outputFormat.ToUpper())
                        {
                            #region VHDX
                            case "VHDX":

                                using (DiscUtils.Vhdx.Disk backupDisk = new DiscUtils.Vhdx.Disk(outputPath, FileAccess.ReadWrite))
                                {
                                    using (SparseStream backupPartStream = SparseStream.FromStream(backupDisk.Partitions.Partitions[cachePartIdx].Open(), Ownership.None))
                                    {
                                        using (NtfsFileSystem backupFileSystem = new NtfsFileSystem(backupPartStream))
                                        {
                                            using (SHA256 sha256 = SHA256.Create())
                                            {
                                                using (SparseStream fileStream = backupFileSystem.OpenFile(filename, FileMode.Open, FileAccess.Read))
                                                {
                                                    byte[] hashBytes = sha256.ComputeHash(fileStream);
                                                    string hashBack = BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();

                                                    // Both hashes are lowercase hex without dashes, so a
                                                    // plain string comparison is enough.
                                                    if (hashSource != hashBack)
                                                    {
                                                        Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                                        verifResult = false;
                                                    }
                                                    else
                                                    {
                                                        Utilities.log("Verification completed with success!");
                                                        verifResult = true;
                                                    }
                                                }
                                            }
                                            backupPartStream.Close();
                                            backupDisk.Dispose();
                                        }
                                    }
                                }
                                break;
                            #endregion
                            #region VHD
                            case "VHD":

                                // The VHD check follows the VHDX check but opens the image with
                                // DiscUtils.Vhd.Disk.
                                using (DiscUtils.Vhd.Disk backupDisk = new DiscUtils.Vhd.Disk(outputPath, FileAccess.ReadWrite))
                                {
                                    using (SparseStream backupPartStream = SparseStream.FromStream(backupDisk.Partitions.Partitions[cachePartIdx].Open(), Ownership.None))
                                    {
                                        using (NtfsFileSystem backupFileSystem = new NtfsFileSystem(backupPartStream))
                                        {
                                            using (SHA256 sha256 = SHA256.Create())
                                            {
                                                using (SparseStream fileStream = backupFileSystem.OpenFile(filename, FileMode.Open, FileAccess.Read))
                                                {
                                                    byte[] hashBytes = sha256.ComputeHash(fileStream);
                                                    string hashBack = BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();

                                                    if (hashSource != hashBack)
                                                    {
                                                        Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                                        verifResult = false;
                                                    }
                                                    else
                                                    {
                                                        Utilities.log("Verification completed with success!");
                                                        verifResult = true;
                                                    }
                                                }
                                            }
                                            backupPartStream.Close();
                                            backupDisk.Dispose();
                                        }
                                    }
                                }
                                break;
                            #endregion
                        }
                        // Set only when verification was attempted; otherwise verificationStatus
                        // keeps its earlier value.
                        varglobal.verificationStatus = verifResult;
                    }
                }

                Utilities.log("Backup completed successfully");
                // Both result fields are set to "O" for success. verifResult goes to
                // varglobal.verificationStatus instead.
                varglobal.Risultato = "O";
                varglobal.result = "O";
                // LastWrite is the local time as 14 digits: year, month, day, hour, minute and
                // second.
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
            }
            catch (Exception ex)
            {
                // Any exception from the try block sets result to "E" and stores the message in
                // varglobal.Error and the INI ERROR section. The impersonation object is disposed
                // only on this path, and failures while disposing it are ignored.
                varglobal.result = "E";
                varglobal.Error = ex.Message;

                varglobal.ini.IniWriteValue("ERROR", "Message", ex.Message);
                varglobal.ini.IniWriteValue("ERROR", "Stacktrace", ex.StackTrace);
                varglobal.ini.IniWriteValue("ERROR", "Source", ex.Source);

                Utilities.log("Error Message: " + ex.Message);
                Utilities.log("Error StackTrace: " + ex.StackTrace);
                Utilities.log("Error Source: " + ex.Source);

                try
                {
                    if (imp != null)
                    {
                        imp.Dispose();
                    }
                }
                catch { }
            }
        }
        #endregion
    }
}
