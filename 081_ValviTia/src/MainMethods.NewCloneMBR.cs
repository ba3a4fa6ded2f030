/*
 * Backs up one MBR-partitioned physical disk into a VHDX, VHD or VMDK image, chosen by the format
 * argument, with VHDX as the fallback. Each branch opens the disk and copies its partition layout
 * into a BiosPartitionedDiskBuilder. It takes a VSS snapshot set of the listed volumes and gives
 * matching partitions their content: either a snapshot volume narrowed to its in-use clusters, or
 * the raw source partition for blank or short list entries. The composed disk stream then feeds
 * the format's DiskBuilder, whose image streams are pumped into the output path. The VHDX and VHD
 * branches also hash one file on a source partition before copying, hash it again inside the
 * finished image, and set a verification flag from the result. Progress and outcome go to the
 * shared INI file and to varglobal fields, with Risultato ending as "O" on success or "E" when any
 * exception reaches the outer catch.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.IO;
using DiscUtils;
using DiscUtils.Ntfs;
using DiscUtils.Partitions;
using DiscUtils.Streams;
using DiscUtils.Vhd;
using DiscUtils.Vhdx;
using DiscUtils.Vmdk;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using ValviTia.Utility;
using System.Linq;
using DiskCloningClasses;

namespace ValviTia
{
    public partial class MainMethods
    {
        /// <summary>
        /// volumesToSnapshot is a comma-separated list whose positions line up with the source
        /// partition indexes. CheckFile, when not empty, has the form "disk|partition|path" with a
        /// 1-based partition number. winVolume and winPartIndex are only recorded in the INI file
        /// here. Every failure, including a parse error in CheckFile, ends in the single outer
        /// catch rather than propagating to the caller.
        /// </summary>
        internal static void NewCloneMBR(string diskIndex, string partitions, string volumesToSnapshot, string winVolume, string winPartIndex,string outputFormat, string formatSubtype, string outputPath, string networkUser, string networkPass, string IMPusername, string IMPpassword, string CheckFile)
        {
            Utilities.log("Backup of MBR Disk to " + outputFormat + " format has started.");
            // The request parameters go under a section named after the disk, so disk "1" writes
            // to "DISKDATA_1". A reader of the INI file can then tie the stored settings to that
            // disk.
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "VolumeToSnapshot", volumesToSnapshot);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinVolume", winVolume);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinPartIndex-From1toN", winPartIndex);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputFormat", outputFormat);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputPath", outputPath);
            // The STATUS section tracks the running job: the current output file and disk are set,
            // CurrentPartition is cleared to an empty value, and Status is set to "C".
            varglobal.ini.IniWriteValue("STATUS", "CurrentFile", outputPath);
            varglobal.ini.IniWriteValue("STATUS", "CurrentDisk", diskIndex);
            varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", "");
            varglobal.ini.IniWriteValue("STATUS", "Status", "C");

            uint diskIndexUint;
            // The TryParse result is ignored, so a non-numeric diskIndex such as "x1" leaves
            // diskIndexUint at 0. In the VHDX and VHD branches that 0 then overrides whatever disk
            // GatherVolumes reported.
            uint.TryParse(diskIndex, out diskIndexUint);


            // imp stays null unless both network credentials are supplied. The outer catch
            // disposes it only when it was set.
            Impersonation imp = null;
            var impexception = "";
            // Both strings must differ from "" for a connection to be made. With either one empty,
            // the output directory is reached with the process's own identity.
            if (networkUser != "" && networkPass != "")
            {
                Utilities.log("Network credentials passed to ValviTia. Connection will be created for destination path: " +Path.GetDirectoryName(outputPath));
                // The connection targets the directory part of outputPath; for example,
                // "D:\Backups\disk1.vhdx" gives "D:\Backups". Any error text comes back through
                // impexception.
                imp = MyNetworkUtility.getNetworkImpersonationRights(Path.GetDirectoryName(outputPath), IMPusername, IMPpassword, networkUser, networkPass, out impexception); // Connect to the network share
            }

            // One try covers all three format branches, so an exception anywhere sets Risultato to
            // "E" and writes the ERROR section of the INI file.
            try
            {

                // ToUpper makes the match case-insensitive, so "vhdx" and "Vhdx" both select VHDX.
                // Any string that is neither "VHD" nor "VMDK", including an empty one, falls to
                // default, which shares the VHDX block.
                switch (outputFormat.ToUpper())
                {
                    case "VHDX":
                    default:
                        {
                            //Create Disk builder
                            DiscUtils.Vhdx.DiskBuilder VHDXbuilder = new DiscUtils.Vhdx.DiskBuilder();
                            // A dynamic VHDX grows with the data written, so clusters left out of
                            // the sparse source take no space in the file.
                            VHDXbuilder.DiskType = DiscUtils.Vhdx.DiskType.Dynamic;
                            // The adapter type is IDE; the matching IDE geometry is copied from
                            // the source disk further down.
                            VHDXbuilder.GenericAdapterType = DiscUtils.GenericDiskAdapterType.Ide;

                            //Define coloumns for volume passed
                            //Since source volume could be multiple, here string gets splitted first.
                            string[] sourceVolume = volumesToSnapshot.Split(',');

                            // Gather volumes
                            Utilities.log("Gathering volumes...");
                            // Splitting on ',' keeps empty entries, so "A,,B" yields three
                            // positions with the middle one empty. That matters because position i
                            // later doubles as a partition index. GatherVolumes returns the
                            // CloneVolume entries that are looked up by Path in the copy loop.
                            uint gatheredDiskIndex;
                            List<CloneVolume> sourceVolumes = Functions.GatherVolumes(sourceVolume, out gatheredDiskIndex);
                            Utilities.log("Volumes gathered successfully.");

                            // The caller's disk index wins over the gathered one. For example,
                            // gathered 2 with diskIndex "1" opens disk 1.
                            if (gatheredDiskIndex != diskIndexUint)
                                gatheredDiskIndex = diskIndexUint; // here the passed disk index is enforced

                            // These defaults mean no verification. The values change only when
                            // CheckFile is parsed and its disk matches the disk being copied.
                            string checkFileHashOrigSha = "";
                            bool isVerificationNeeded = false;
                            int checkFileDiskIndex = 0;
                            int checkFilePartitionIndex = 0;
                            string checkFilePath = "";
                            // Both arms of the volume-count check assign backupComponents, so it
                            // is definitely assigned for the teardown after the disk block.
                            IVssBackupComponents backupComponents;
                            Utilities.log("Starting disk handle...");
                            // The disk handle stays open until every image stream has been pumped.
                            // It is disposed before snapshot teardown and before the output file
                            // is reopened for verification.
                            using (DiskCloningClasses.Disk disk0 = new DiskCloningClasses.Disk(gatheredDiskIndex))
                            {
                                // The builder starts from the source disk's own MBR partition
                                // table. Partition contents are attached later by matching each
                                // partition's first sector against a byte offset.
                                BiosPartitionedDiskBuilder builder = new BiosPartitionedDiskBuilder(disk0);
                                // The geometry is read once from the source. These values drive
                                // both the image header and any BIOS translation applied to the
                                // partition table and NTFS boot sectors.
                                var detectedBiosGeometry = disk0.BiosGeometry;
                                var detectedIdeGeometry = disk0.Geometry;
                                var detectedCapacity = disk0.Capacity;

                                // Capacity and both geometries are stored as text under
                                // SOURCEDISK_<diskIndex>, so the image can later be compared with
                                // the source.
                                varglobal.ini.IniWriteValue("SOURCEDISK_" + diskIndex, "Capacity", Convert.ToString(disk0.Capacity));
                                varglobal.ini.IniWriteValue("SOURCEDISK_" + diskIndex, "IdeGeometry", Convert.ToString(disk0.Geometry));
                                varglobal.ini.IniWriteValue("SOURCEDISK_" + diskIndex, "BiosGeometry", Convert.ToString(disk0.BiosGeometry));

                                Utilities.log("Starting preliminary image verification...");

                                // Parsing happens only for a non-empty CheckFile. This parsing
                                // sits outside the verification try below.
                                if (!string.IsNullOrEmpty(CheckFile))
                                {
                                    Utilities.log("Parsing parameters for image verification...");
                                    var _checkFileArray = CheckFile.Split('|');

                                    // Int32.Parse throws on non-numeric text, and fewer than three
                                    // '|' fields throw IndexOutOfRangeException. Either exception
                                    // goes straight to the outer catch and fails the whole backup.
                                    checkFileDiskIndex = Int32.Parse(_checkFileArray[0]);
                                    // The 1-based partition number becomes a 0-based list index.
                                    // For example, "0|2|\Data\check.bin" gives disk 0, index 1,
                                    // path "\Data\check.bin".
                                    checkFilePartitionIndex = Int32.Parse(_checkFileArray[1]) - 1;
                                    checkFilePath = _checkFileArray[2];

                                    Utilities.log("Disk Index: " + checkFileDiskIndex);
                                    Utilities.log("CheckFilePartitionIndex: " + checkFilePartitionIndex);
                                    Utilities.log("CheckFilePath: " + checkFilePath);
                                }

                                // The comparison promotes the int and the uint to long, so a
                                // negative disk number in CheckFile never matches. A CheckFile for
                                // a different disk leaves verification off.
                                if (!string.IsNullOrEmpty(CheckFile) && checkFileDiskIndex == gatheredDiskIndex)
                                {
                                    // The flag is raised before the hash attempt; the catch below
                                    // lowers it again if reading the source file fails.
                                    isVerificationNeeded = true;

                                    try
                                    {

                                        // The hash is taken from the live partition of the opened
                                        // disk, not from a snapshot. An index past the end of the
                                        // partition list throws here and is handled by the local
                                        // catch. Ownership.None leaves the partition stream
                                        // undisposed by the wrapper.
                                        using (SparseStream diskStream = SparseStream.FromStream(disk0.Partitions.Partitions[checkFilePartitionIndex].Open(), Ownership.None))
                                        {
                                            // The Detect result is only logged. The NtfsFileSystem
                                            // constructor runs either way, and on a non-NTFS
                                            // partition its failure lands in the local catch.
                                            var isPartitionNtfs = NtfsFileSystem.Detect(diskStream);
                                            if (isPartitionNtfs)
                                            {
                                                Utilities.log("Ntfs detected in test-image partition.");
                                            }
                                            else
                                            {
                                                Utilities.log("Ntfs NOT detected in test-image partition.");
                                            }

                                            using (NtfsFileSystem fileSystem = new NtfsFileSystem(diskStream))
                                            {
                                                using (SHA256 sha256 = SHA256.Create())
                                                {
                                                    // checkFilePath is a path inside the NTFS volume,
                                                    // such as "\Data\check.bin". A missing file throws
                                                    // and turns verification off.
                                                    using (SparseStream fileToVerify = fileSystem.OpenFile(checkFilePath, FileMode.Open, FileAccess.Read))
                                                    {
                                                        byte[] checkFileHashBytes = sha256.ComputeHash(fileToVerify);
                                                        // BitConverter.ToString gives "3F-A0-..."; removing
                                                        // dashes and lowercasing yields 64 hex characters
                                                        // for the 32-byte digest. The post-backup hash is
                                                        // formatted the same way, so the two strings compare
                                                        // directly.
                                                        checkFileHashOrigSha = BitConverter.ToString(checkFileHashBytes).Replace("-", "").ToLowerInvariant();
                                                    }
                                                }

                                                diskStream.Close();

                                                Utilities.log("Preliminary image verification completed.");
                                            }
                                        }
                                    }
                                    catch(Exception ex)
                                    {
                                        // A failed pre-hash disables the post-backup check and
                                        // records verificationStatus as false, but the backup
                                        // itself continues.
                                        isVerificationNeeded = false;
                                        varglobal.verificationStatus = false;
                                        Utilities.log("Unable to complete preliminary part of image verification.");
                                        Utilities.log(ex.Message);
                                        Utilities.log(ex.Source);
                                        Utilities.log(ex.StackTrace);
                                    }
                                }

                                // The image carries the source's IDE geometry unchanged.
                                VHDXbuilder.Geometry = detectedIdeGeometry;

                                // biosGeometryTranslation starts as Auto, so the second half of
                                // the test always holds here and the choice rests on
                                // PreservesBiosGeometry alone.
                                var biosGeometryTranslation = GeometryTranslation.Auto;
                                if (VHDXbuilder.PreservesBiosGeometry && biosGeometryTranslation == GeometryTranslation.Auto)
                                {
                                    // When the format keeps a BIOS geometry, the detected one is
                                    // stored as is. Setting translation to None then skips every
                                    // CHS rewrite below.
                                    VHDXbuilder.BiosGeometry = detectedBiosGeometry;
                                    biosGeometryTranslation = GeometryTranslation.None;
                                }
                                else
                                {
                                    // Otherwise a BIOS geometry is derived from the IDE geometry
                                    // with Auto translation. .Value throws when the source reports
                                    // no geometry, which ends in the outer catch.
                                    VHDXbuilder.BiosGeometry = detectedIdeGeometry.Value.TranslateToBios(0, biosGeometryTranslation);
                                }

                                if (biosGeometryTranslation != GeometryTranslation.None)
                                {
                                    // The partition table's CHS fields are rewritten to the new
                                    // BIOS geometry. Each NTFS boot sector gets the same geometry
                                    // in the volume loop, so the table and the file systems agree.
                                    builder.UpdateBiosGeometry((DiscUtils.Geometry)VHDXbuilder.BiosGeometry);
                                }

                                //Check for found volumes and create a new snapshotset if found
                                if (sourceVolumes.Count != 0) //Create snapshots for every single volume on the source disk.
                                {
                                    //Create snaphots for volumes on the pooled disk
                                    int createVssComponentsResult;
                                    // A 4-byte IntPtr means a 32-bit process, which calls the x86
                                    // export; otherwise the 64-bit entry point is used.
                                    if (Marshal.SizeOf(typeof(IntPtr)) == 4) //x86
                                    {
                                        createVssComponentsResult = DiskCloningClasses.NativeMethods.CreateVssBackupComponents(out backupComponents);
                                    }
                                    else // x64
                                    {
                                        createVssComponentsResult = DiskCloningClasses.NativeMethods.CreateVssBackupComponents64(out backupComponents);
                                    }

                                    // snapshotSetId is class-level state. It keeps the set id from
                                    // here until DeleteSnapshots reads it after the image is
                                    // written.
                                    snapshotSetId = Functions.CreateSnapshotSet(sourceVolumes, backupComponents, VSS_BACKUP_TYPE.VSS_BT_COPY, VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT.CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE, "", null);
                                    Utilities.log("Snapshot Set created successfully.");
                                }
                                else
                                {
                                    backupComponents = null;
                                }

                                //backup graceful abort
                                varglobal.mustAbort = false;
                                // mustAbort is cleared just before this timer starts. The timer
                                // calls CheckForAbort immediately and then every 5 seconds while
                                // the copy runs.
                                timer = new System.Threading.Timer(obj =>
                                {
                                    CheckForAbort();
                                },
                                    null,
                                TimeSpan.Zero,
                                TimeSpan.FromSeconds(5));

                                // i indexes the split list and is also used as the source
                                // partition index in the raw branch. For example, entries ["",
                                // volume path] copy partition 0 raw, while the volume's partition
                                // is found by its offset.
                                for (int i = 0; i < sourceVolume.Count(); i++)
                                {

                                    // Only entries longer than three characters are treated as
                                    // snapshot volumes. An empty entry, or a three-character one
                                    // such as "C:\", takes the raw-partition branch at the same
                                    // index.
                                    if(!string.IsNullOrEmpty(sourceVolume[i]) && sourceVolume[i].Length > 3)
                                    {
                                        // The lookup uses exact string equality on Path. If no
                                        // gathered volume matches, the result is null and the next
                                        // dereference throws.
                                        CloneVolume sourceVolumeVar = sourceVolumes.Where(cv => cv.Path == sourceVolume[i]).FirstOrDefault();

                                        //Defining bitmap options
                                        var isUsedBitmap = false;
                                        var isUsedLongBitmap = false;
                                        List<Byte[]> bitmapBytes = new List<Byte[]>();
                                        // The default bitmap buffer has a zero BitmapSize. It is
                                        // replaced only if the IOCTL call below succeeds.
                                        DiskCloningClasses.NativeMethods.VOLUME_BITMAP_BUFFER bufferbitmap = new DiskCloningClasses.NativeMethods.VOLUME_BITMAP_BUFFER();
                                        try
                                        {
                                            // The handle is opened on the snapshot's device
                                            // object, so the bitmap reflects the frozen snapshot
                                            // rather than the live volume.
                                            Microsoft.Win32.SafeHandles.SafeFileHandle vssDevice = Win32Wrapper.OpenSharedHandle(sourceVolumeVar.SnapshotProperties.SnapshotDeviceObject);
                                            //Get Bitmap fromm IOCTL.
                                            bufferbitmap = Win32Wrapper.GetVolumeBitmap(vssDevice);
                                            //TEST LONG BITMAP
                                            if (bufferbitmap.BitmapSize == 0)
                                            {
                                                // A zero BitmapSize from the IOCTL leaves
                                                // isUsedBitmap false. The $Bitmap file read later
                                                // then supplies the cluster extents.
                                                Utilities.log("Using long bitmap...");
                                                isUsedLongBitmap = true;
                                                bitmapBytes = Win32Wrapper.ReadLongBitmap(vssDevice);
                                            }
                                            else
                                            {
                                                // A non-zero size marks the IOCTL buffer as the
                                                // preferred source of extents in both the NTFS and
                                                // non-NTFS paths below.
                                                var numberOfClusters = bufferbitmap.BitmapSize;
                                                Utilities.log("IOCTLNumberOfClusters: " + numberOfClusters);
                                                isUsedBitmap = true;
                                            }
                                            // The handle is released before the same device object
                                            // is opened again through Volume.
                                            vssDevice.Close();
                                            vssDevice.Dispose();
                                        }
                                        catch (Exception ex)
                                        {
                                            // Any failure here leaves isUsedBitmap false. For an
                                            // NTFS volume, $Bitmap takes over; for a non-NTFS
                                            // volume, the backup fails further down.
                                            Utilities.log("Error in getting bitmap using control code.");
                                            Utilities.log("Message: " + ex.Message);
                                            Utilities.log("StackTrace: " + ex.StackTrace);
                                            Utilities.log("Source: " + ex.Source);
                                            Utilities.log("$Bitmap file will be used.");
                                            isUsedBitmap = false;
                                        }

                                        //Open volume and get informations
                                        Volume vol = new Volume(sourceVolumeVar.SnapshotProperties.SnapshotDeviceObject, sourceVolumeVar.SourceExtent.ExtentLength, false);
                                        // SnapshotStream wraps the volume content without taking
                                        // ownership of it.
                                        DiscUtils.Streams.SnapshotStream volumeSnap = new DiscUtils.Streams.SnapshotStream(vol.Content, Ownership.None);
                                        // After Snapshot(), writes to volumeSnap are held in
                                        // memory and not passed to the device. The file deletions
                                        // below therefore change only this view of the volume.
                                        volumeSnap.Snapshot();

                                        // The list starts empty and is replaced by one of the
                                        // BitmapToRanges results, unless an exception ends the
                                        // volume first.
                                        List<StreamExtent> clusters = new List<StreamExtent>();
                                        int clusterSize;

                                        // Detection probes the NTFS boot sector of the snapshot
                                        // view. A non-NTFS volume must have an IOCTL bitmap to be
                                        // copied.
                                        if (NtfsFileSystem.Detect(volumeSnap))
                                        {
                                            Utilities.log("Ntfs filesystem detected inside current volume shadow copy.");

                                            try
                                            {
                                                Byte[] buffer;
                                                // The NTFS driver is opened over the writable
                                                // snapshot view, so its deletions and geometry
                                                // updates stay in memory.
                                                using (NtfsFileSystem ntfs = new NtfsFileSystem(volumeSnap))
                                                {
                                                    Utilities.log("Ntfs filesystem initialized.");
                                                    // Configure the NTFS driver to show ALL NTFS files
                                                    ntfs.NtfsOptions.HideSystemFiles = false;
                                                    // With all three hide options off, GetFiles and
                                                    // OpenFile can reach hidden files, system files and
                                                    // metafiles such as $Bitmap.
                                                    ntfs.NtfsOptions.HideHiddenFiles = false;
                                                    ntfs.NtfsOptions.HideMetafiles = false;

                                                    Utilities.log("Removing VSS snapshot files...");
                                                    // The directory is checked before GetFiles so that a
                                                    // volume without it skips this step.
                                                    if (ntfs.DirectoryExists(@"\System Volume Information"))
                                                    {
                                                        // Each name in the directory ending with the braced
                                                        // identifier in the pattern is deleted from the
                                                        // in-memory view. Its clusters are then freed in
                                                        // $Bitmap and left out of the image.
                                                        foreach (var vssFile in ntfs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}"))
                                                        {
                                                            ntfs.DeleteFile(vssFile);
                                                            Utilities.log("VSS File: " + vssFile + " deleted successfully.");
                                                        }
                                                    }

                                                    Utilities.log("Removing Pagefile.sys ...");
                                                    // Deleting the paging file from the view frees its
                                                    // clusters in $Bitmap, so they are not copied. The
                                                    // source volume is untouched.
                                                    if (ntfs.FileExists(@"\Pagefile.sys"))
                                                    {
                                                        ntfs.DeleteFile(@"\Pagefile.sys");
                                                        Utilities.log("Pagefile.sys deleted successfully.");
                                                    }

                                                    Utilities.log("Removing hiberfil.sys ...");
                                                    // The hibernation file is removed from the view for
                                                    // the same reason, when it exists.
                                                    if (ntfs.FileExists(@"\hiberfil.sys"))
                                                    {
                                                        ntfs.DeleteFile(@"\hiberfil.sys");
                                                        Utilities.log("hiberfil.sys deleted successfully.");
                                                    }

                                                    Utilities.log("Opening Bitmap system file...");
                                                    // $Bitmap is opened only after the deletions, so
                                                    // clusters freed by them read as clear bits.
                                                    using (Stream bitmapfile = ntfs.OpenFile("$Bitmap", FileMode.Open))
                                                    {
                                                        Utilities.log("Bitmap file opened successfully.");

                                                        // Read the whole Bitmap into a byte array
                                                        buffer = new byte[bitmapfile.Length];

                                                        // Reading continues until Read returns 0, which
                                                        // happens once the buffer is full and the requested
                                                        // count drops to 0. For example, an 8192-byte file
                                                        // might be read as 4096 + 4096, and then 0.
                                                        int totalRead = 0;
                                                        int numRead = bitmapfile.Read(buffer, 0, buffer.Length - totalRead);
                                                        Utilities.log("Reading Bitmap file...");
                                                        while (numRead > 0)
                                                        {
                                                            totalRead += numRead;
                                                            numRead = bitmapfile.Read(buffer, totalRead, buffer.Length - totalRead);
                                                        }
                                                        Utilities.log("Bitmap file read successfully.");
                                                    }

                                                    if (biosGeometryTranslation != GeometryTranslation.None)
                                                    {
                                                        // The boot sector in the view receives the same BIOS
                                                        // geometry that was applied to the partition table.
                                                        ntfs.UpdateBiosGeometry((DiscUtils.Geometry)VHDXbuilder.BiosGeometry);
                                                    }

                                                    // The cluster size converts bitmap bits into byte
                                                    // ranges, for example 4096 bytes per bit.
                                                    clusterSize = (int)ntfs.ClusterSize;
                                                }

                                                // Each bitmap byte covers 8 clusters. A 16,384-byte
                                                // bitmap gives 131,072 clusters, which is 512 MiB at
                                                // 4096 bytes per cluster. The count is only logged.
                                                var numberOfClusters = (long)buffer.Length * (long)8;
                                                Utilities.log("BitmapLength: " + buffer.Length);
                                                // The IOCTL bitmap wins when it was read. Otherwise
                                                // the $Bitmap buffer, taken after the deletions,
                                                // supplies the extents that become the populated
                                                // ranges of the partition stream.
                                                Utilities.log("NumberOfClusters: " + numberOfClusters);

                                                //Detect the clusters to be copied
                                                if(isUsedBitmap)
                                                    clusters = new List<StreamExtent>(Functions.BitmapToRanges(bufferbitmap.Buffer, clusterSize));
                                                else
                                                    clusters = new List<StreamExtent>(Functions.BitmapToRanges(buffer, clusterSize));
                                            }
                                            catch (Exception ex)
                                            {
                                                // If the NTFS driver fails, the volume can still be
                                                // copied from the IOCTL bitmap. Without it, the
                                                // exception naming the volume path ends the whole
                                                // backup.
                                                Utilities.log("Error in initializing NTFS filesystem.");
                                                Utilities.log("Error Message: " + ex.Message);
                                                Utilities.log("Error StackTrace: " + ex.StackTrace);
                                                Utilities.log("Error Source: " + ex.Source);
                                                Utilities.log("Using No-Ntfs region.");

                                                Utilities.log("Clustersize: " + vol.VolumeData.BytesPerCluster);
                                                // The cluster size comes from the volume data of the
                                                // opened device instead of the NTFS boot sector.
                                                clusterSize = (int)vol.VolumeData.BytesPerCluster;
                                                if (isUsedBitmap)
                                                    clusters = new List<StreamExtent>(Functions.BitmapToRanges(bufferbitmap.Buffer, clusterSize));
                                                else
                                                    throw new Exception("Impossible to get bitmap from volume: " + sourceVolumeVar.Path);
                                            }
                                        }
                                        else
                                        {
                                            // Non-NTFS volumes follow the same rule: the IOCTL
                                            // bitmap with the device's cluster size, or an
                                            // exception.
                                            Utilities.log("Clustersize: " + vol.VolumeData.BytesPerCluster);
                                            clusterSize = (int)vol.VolumeData.BytesPerCluster;
                                            if (isUsedBitmap)
                                                clusters = new List<StreamExtent>(Functions.BitmapToRanges(bufferbitmap.Buffer, clusterSize));
                                            else
                                                throw new Exception("Impossible to get bitmap from volume: " + sourceVolumeVar.Path);
                                        }

                                        // Build new sparse stream for partition
                                        SparseStream volume = DiscUtils.Streams.SparseStream.FromStream(volumeSnap, Ownership.None, clusters.ToArray());

                                        //Add to disk builder
                                        for (int j2 = 0; j2 < builder.PartitionTable.Partitions.Count; j2++)
                                        {
                                            // A partition takes this volume when its start in
                                            // bytes equals the volume extent's starting offset,
                                            // with 512-byte sectors assumed. For example,
                                            // FirstSector 2048 gives 1,048,576. A volume matching
                                            // no partition is not placed.
                                            var v2 = builder.PartitionTable.Partitions[j2];
                                            if (v2.FirstSector * 512 == sourceVolumeVar.SourceExtent.StartingOffset)
                                            {
                                                // The sparse stream exposes only the chosen cluster
                                                // extents of the snapshot view as data for this
                                                // partition.
                                                builder.SetPartitionContent(j2, volume);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For a short or empty list entry, the whole source
                                        // partition at position i is used as content. The cast
                                        // throws if the disk's partition table is not a BIOS
                                        // table.
                                        SparseStream partition = SparseStream.FromStream(((BiosPartitionTable)disk0.Partitions)[i].Open(), Ownership.None);
                                        List<StreamExtent> clusterList0 = new List<StreamExtent>(partition.Extents);

                                        //Add to disk builder
                                        for (int j2 = 0; j2 < builder.PartitionTable.Partitions.Count; j2++)
                                        {
                                            var v2 = builder.PartitionTable.Partitions[j2];
                                            // The target partition is found by comparing first
                                            // sectors, both scaled by 512, which is equivalent to
                                            // comparing the sectors themselves.
                                            if (v2.FirstSector * 512 == ((BiosPartitionTable)disk0.Partitions)[i].FirstSector * 512)
                                            {
                                                builder.SetPartitionContent(j2, partition);
                                            }
                                        }
                                    }

                                }

                                // Build combines the MBR partition table with every partition
                                // content set above into one disk-sized sparse stream.
                                SparseStream sourceStream = (SparseStream)builder.Build();

                                //Build virtual disk
                                Utilities.log("Writing out disk images...");
                                var directoryName = Path.GetDirectoryName(outputPath);
                                // The file name without extension is the base name for the image
                                // specs. For example, "D:\Backups\disk1.vhdx" gives "disk1".
                                var filenameWithoutExtension = Path.GetFileNameWithoutExtension(outputPath);
                                // The composed disk stream becomes the content that the VHDX
                                // builder lays out as image data.
                                VHDXbuilder.Content = sourceStream;
                                // Build returns one specification per image file; the loop below
                                // handles however many it returns.
                                DiskImageFileSpecification[] fileSpecs = VHDXbuilder.Build(filenameWithoutExtension).ToArray();

                                for (int j = 0; j < fileSpecs.Length; j++)
                                {
                                    // Each specification opens the image bytes as a sparse stream.
                                    // Ownership of that stream is closed by this using block.
                                    using (SparseStream stream = (SparseStream)fileSpecs[j].OpenStream())
                                    {
                                        // FileMode.Create makes a new file at outputPath, or
                                        // truncates an existing one, before pumping starts.
                                        using (FileStream fs = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                        {
                                            StreamPump pump = new StreamPump();
                                            pump.InputStream = stream;
                                            pump.OutputStream = fs;

                                            long totalBytes = 0;

                                            // totalBytes is the sum of populated extent lengths.
                                            // For example, extents of 1 GiB and 256 MiB give
                                            // 1,342,177,280, which ShowProgress uses as its total.
                                            foreach (StreamExtent extent in stream.Extents)
                                            {
                                                totalBytes += extent.Length;
                                            }

                                            Console.WriteLine();
                                            DateTime now = DateTime.Now;
                                            // The handler captures the loop variable j. This works
                                            // because Run blocks until the copy ends, so j is
                                            // still the current index whenever progress is
                                            // reported.
                                            pump.ProgressEvent += (o, e) => ShowProgress(fileSpecs[j].Name, totalBytes, now, o, e);

                                            // Run copies the input stream into the file and
                                            // returns only when the copy is complete.
                                            pump.Run();

                                            Utilities.log("Partition/Volume has been written successfully.");
                                            fs.Close();
                                            stream.Close();
                                        }
                                    }
                                }
                            }

                            // This is reached after the disk handle is disposed, once all image
                            // files are written.
                            Utilities.log("All partitions/volumes have been written successfully.");

                            //Delete Snapshot Set
                            if (backupComponents != null)
                            {

                                //Terminate backup
                                Functions.CallAsyncMethod(backupComponents.BackupComplete);
                                Utilities.log("VSS Backup state: Complete");

                                // Delete all snapshots of the created snapshotSet
                                Int64 deletedSnapshots = 0;
                                // BackupComplete has already run on the components. Only the
                                // snapshots of the set created for this job are removed,
                                // identified by snapshotSetId.
                                Guid unDeletedSnapshotId;
                                Utilities.log("Deleting snapshot...");
                                // The snapshot set id selects the snapshots to delete, and true is
                                // the force-delete flag of the VSS call. The counts come back
                                // through the out parameters.
                                backupComponents.DeleteSnapshots(snapshotSetId, 2, true, out deletedSnapshots, out unDeletedSnapshotId);

                                if(deletedSnapshots == 0)
                                {
                                    Utilities.log("Snapshot has been deleted successfully!");
                                }


                                // Free resources
                                Utilities.log("Freeing resources...");
                                // The COM reference to the backup components is released only when
                                // it is actually a COM object.
                                if (Marshal.IsComObject(backupComponents)) Marshal.ReleaseComObject(backupComponents);
                                Utilities.log("All resources have been freed successfully.");
                            }

                            // Verify backupped disk, if verification is required
                            if (isVerificationNeeded)
                            {
                                // The check runs only when the pre-hash succeeded. It reads back
                                // the finished image file, so it also exercises the written
                                // format.
                                Utilities.log("Verifying backupped disk...");
                                // Read access with FileShare.Read opens the image without allowing
                                // writers while it is hashed.
                                using (FileStream fs = new FileStream(outputPath, FileMode.Open, FileAccess.Read, FileShare.Read)) //Open the .vhdx
                                {
                                    // Ownership.Dispose hands the FileStream to the virtual disk,
                                    // so disposing the disk also closes the file.
                                    using (VirtualDisk disk = new DiscUtils.Vhdx.Disk(fs, Ownership.Dispose))
                                    {
                                        // The image keeps the source partition table, so the same
                                        // 0-based index reaches the partition that was hashed
                                        // before the copy.
                                        using (SparseStream diskStream = SparseStream.FromStream(disk.Partitions.Partitions[checkFilePartitionIndex].Open(), Ownership.None))
                                        {
                                            using (NtfsFileSystem fileSystem = new NtfsFileSystem(diskStream))
                                            {
                                                using (SHA256 sha256 = SHA256.Create())
                                                {
                                                    using (SparseStream fileToVerify = fileSystem.OpenFile(checkFilePath, FileMode.Open, FileAccess.Read))
                                                    {
                                                        byte[] backupFileHashBytes = sha256.ComputeHash(fileToVerify);
                                                        string backupFileHashOrigSha = BitConverter.ToString(backupFileHashBytes).Replace("-", "").ToLowerInvariant();

                                                        // Matching lowercase hex strings mean the file read
                                                        // back from the image equals the file on the source
                                                        // partition. Any difference sets verificationStatus
                                                        // to false.
                                                        if (checkFileHashOrigSha != backupFileHashOrigSha)
                                                        {
                                                            Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                                            varglobal.verificationStatus = false;
                                                        }
                                                        else
                                                        {
                                                            Utilities.log("Verification completed with success!");
                                                            // verificationStatus becomes true only in this
                                                            // branch, after both hashes have been computed and
                                                            // found equal.
                                                            varglobal.verificationStatus = true;
                                                        }
                                                    }
                                                }

                                                diskStream.Close();
                                                disk.Dispose();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // The VHD branch follows the VHDX flow with two differences. There is no abort
                    // timer and no bitmap IOCTL, so cluster extents come only from $Bitmap. A
                    // snapshot volume that the NTFS driver cannot open ends the backup in the
                    // outer catch.
                    case "VHD":
                        {
                            //Create Disk builder
                            DiscUtils.Vhd.DiskBuilder VHDbuilder = new DiscUtils.Vhd.DiskBuilder();
                            // A dynamic VHD grows with the data written, so unpopulated ranges of
                            // the sparse source take no space.
                            VHDbuilder.DiskType = DiscUtils.Vhd.FileType.Dynamic;
                            VHDbuilder.GenericAdapterType = DiscUtils.GenericDiskAdapterType.Ide;

                            //Define coloumns for volume passed
                            //Since source volume could be multiple, here string gets splitted first.
                            string[] sourceVolume = volumesToSnapshot.Split(',');

                            // Gather volumes
                            Utilities.log("Gathering volumes...");
                            uint gatheredDiskIndex;
                            // The same position-based split list drives both the volume lookup and
                            // the raw partition index.
                            List<CloneVolume> sourceVolumesVhd = Functions.GatherVolumes(sourceVolume, out gatheredDiskIndex);
                            Utilities.log("Volumes gathered successfully.");

                            // As in VHDX, the caller's disk index replaces the one from
                            // GatherVolumes.
                            if (gatheredDiskIndex != diskIndexUint)
                                gatheredDiskIndex = diskIndexUint; // here the passed disk index is enforced

                            string checkFileHashOrigSha = "";
                            bool isVerificationNeeded = false;
                            int checkFileDiskIndex = 0;
                            int checkFilePartitionIndex = 0;
                            string checkFilePath = "";
                            IVssBackupComponents backupComponents;

                            // The disk handle stays open through image writing and is closed
                            // before snapshot teardown and verification.
                            using (DiskCloningClasses.Disk diskvhd = new DiskCloningClasses.Disk(gatheredDiskIndex))
                            {
                                BiosPartitionedDiskBuilder builder = new BiosPartitionedDiskBuilder(diskvhd);
                                var detectedBiosGeometry = diskvhd.BiosGeometry;
                                var detectedIdeGeometry = diskvhd.Geometry;
                                var detectedCapacity = diskvhd.Capacity;

                                // Source capacity and geometry are recorded in the INI file
                                // exactly as in the VHDX branch.
                                varglobal.ini.IniWriteValue("SOURCEDISK_" + diskIndex, "Capacity", Convert.ToString(diskvhd.Capacity));
                                varglobal.ini.IniWriteValue("SOURCEDISK_" + diskIndex, "IdeGeometry", Convert.ToString(diskvhd.Geometry));
                                varglobal.ini.IniWriteValue("SOURCEDISK_" + diskIndex, "BiosGeometry", Convert.ToString(diskvhd.BiosGeometry));

                                Utilities.log("Starting preliminary image verification...");

                                if (!string.IsNullOrEmpty(CheckFile))
                                {
                                    Utilities.log("Parsing parameters for image verification...");
                                    var _checkFileArray = CheckFile.Split('|');

                                    // Parsing errors here are outside the verification try, so a
                                    // malformed CheckFile fails the whole backup.
                                    checkFileDiskIndex = Int32.Parse(_checkFileArray[0]);
                                    // The 1-based partition number becomes a 0-based index; "3"
                                    // selects index 2.
                                    checkFilePartitionIndex = Int32.Parse(_checkFileArray[1]) - 1;
                                    checkFilePath = _checkFileArray[2];

                                    Utilities.log("Disk Index: " + checkFileDiskIndex);
                                    Utilities.log("CheckFilePartitionIndex: " + checkFilePartitionIndex);
                                    Utilities.log("CheckFilePath: " + checkFilePath);
                                }

                                // Verification applies only when CheckFile names the disk being
                                // copied; any other disk number leaves it off.
                                if (!string.IsNullOrEmpty(CheckFile) && checkFileDiskIndex == gatheredDiskIndex)
                                {
                                    isVerificationNeeded = true;

                                    try
                                    {
                                        // The pre-hash reads the live partition; an out-of-range
                                        // index or a non-NTFS partition lands in the local catch
                                        // below.
                                        using (SparseStream diskStream = SparseStream.FromStream(diskvhd.Partitions.Partitions[checkFilePartitionIndex].Open(), Ownership.None))
                                        {
                                            var isPartitionNtfs = NtfsFileSystem.Detect(diskStream);
                                            if (isPartitionNtfs)
                                            {
                                                Utilities.log("Ntfs detected in test-image partition.");
                                            }
                                            else
                                            {
                                                Utilities.log("Ntfs NOT detected in test-image partition.");
                                            }

                                            using (NtfsFileSystem fileSystem = new NtfsFileSystem(diskStream))
                                            {
                                                using (SHA256 sha256 = SHA256.Create())
                                                {
                                                    using (SparseStream fileToVerify = fileSystem.OpenFile(checkFilePath, FileMode.Open, FileAccess.Read))
                                                    {
                                                        byte[] checkFileHashBytes = sha256.ComputeHash(fileToVerify);
                                                        // The hash is formatted as 64 lowercase hex
                                                        // characters, matching the formatting used after the
                                                        // backup.
                                                        checkFileHashOrigSha = BitConverter.ToString(checkFileHashBytes).Replace("-", "").ToLowerInvariant();
                                                    }
                                                }

                                                Utilities.log("Preliminary image verification completed.");
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // The backup continues without verification, and
                                        // verificationStatus records false.
                                        isVerificationNeeded = false;
                                        varglobal.verificationStatus = false;
                                        Utilities.log("Unable to complete preliminary part of image verification.");
                                        Utilities.log(ex.Message);
                                        Utilities.log(ex.Source);
                                        Utilities.log(ex.StackTrace);
                                    }
                                }

                                VHDbuilder.Geometry = detectedIdeGeometry;

                                var biosGeometryTranslation = GeometryTranslation.Auto;
                                // Because translation starts as Auto, this test depends only on
                                // whether the VHD format keeps a BIOS geometry.
                                if (VHDbuilder.PreservesBiosGeometry && biosGeometryTranslation == GeometryTranslation.Auto)
                                {
                                    VHDbuilder.BiosGeometry = detectedBiosGeometry;
                                    biosGeometryTranslation = GeometryTranslation.None;
                                }
                                else
                                {
                                    // When the format does not keep it, a BIOS geometry is derived
                                    // from the source's IDE geometry with Auto translation.
                                    VHDbuilder.BiosGeometry = detectedIdeGeometry.Value.TranslateToBios(0, biosGeometryTranslation);
                                }

                                if (biosGeometryTranslation != GeometryTranslation.None)
                                {
                                    // The partition table's CHS values are rewritten to match the
                                    // image's BIOS geometry whenever a translation applies.
                                    builder.UpdateBiosGeometry((DiscUtils.Geometry)VHDbuilder.BiosGeometry);
                                }

                                //Check for found volumes and create a new snapshotset if found
                                if (sourceVolumesVhd.Count != 0) //Create snapshots for every single volume on the source disk.
                                {
                                    //Create snaphots for volumes on the pooled disk
                                    int rres;
                                    if (Marshal.SizeOf(typeof(IntPtr)) == 4) //x86
                                    {
                                        rres = DiskCloningClasses.NativeMethods.CreateVssBackupComponents(out backupComponents);
                                    }
                                    else // x64
                                    {
                                        rres = DiskCloningClasses.NativeMethods.CreateVssBackupComponents64(out backupComponents);
                                    }

                                    // The set id goes into the shared field that DeleteSnapshots
                                    // reads once the image is written.
                                    snapshotSetId = Functions.CreateSnapshotSet(sourceVolumesVhd, backupComponents, VSS_BACKUP_TYPE.VSS_BT_COPY, VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT.CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE, "", null);
                                    Utilities.log("Snapshot Set created successfully.");
                                }
                                else
                                {
                                    backupComponents = null;
                                }

                                // Position i selects both the list entry and, for short entries,
                                // the source partition copied raw.
                                for (int i = 0; i < sourceVolume.Count(); i++)
                                {

                                    // Entries longer than three characters are snapshot volumes;
                                    // the rest copy partition i unchanged.
                                    if (!string.IsNullOrEmpty(sourceVolume[i]) && sourceVolume[i].Length > 3)
                                    {
                                        //Here source volume for each snapshot is passed

                                        //Take source volume
                                        CloneVolume sourceVolumeVhd = sourceVolumesVhd.Where(cv => cv.Path == sourceVolume[i]).FirstOrDefault();

                                        //Open volume and get informations
                                        Volume vol = new Volume(sourceVolumeVhd.SnapshotProperties.SnapshotDeviceObject, sourceVolumeVhd.SourceExtent.ExtentLength, false);
                                        // After Snapshot() below, writes land in memory, so the
                                        // deletions change only this view of the snapshot device.
                                        DiscUtils.Streams.SnapshotStream volumeSnap = new DiscUtils.Streams.SnapshotStream(vol.Content, Ownership.None);
                                        volumeSnap.Snapshot();

                                        byte[] buffer;
                                        int clusterSize;
                                        // No Detect call or try guards this constructor. A
                                        // non-NTFS snapshot volume throws here and fails the whole
                                        // backup.
                                        using (NtfsFileSystem ntfs = new NtfsFileSystem(volumeSnap))
                                        {
                                            // Configure the NTFS driver to show ALL NTFS files
                                            ntfs.NtfsOptions.HideSystemFiles = false;
                                            // Showing hidden files, system files and metafiles is
                                            // what lets $Bitmap and the system files below be
                                            // reached.
                                            ntfs.NtfsOptions.HideHiddenFiles = false;
                                            ntfs.NtfsOptions.HideMetafiles = false;

                                            // Matching files in this directory are removed from
                                            // the view so that their clusters drop out of the
                                            // bitmap.
                                            if (ntfs.DirectoryExists(@"\System Volume Information"))
                                            {
                                                foreach (var vssFile in ntfs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}"))
                                                {
                                                    ntfs.DeleteFile(vssFile);
                                                }
                                            }

                                            // Removing the paging file from the view keeps its
                                            // clusters out of the copied extents.
                                            if (ntfs.FileExists(@"\Pagefile.sys"))
                                            {
                                                ntfs.DeleteFile(@"\Pagefile.sys");
                                            }

                                            // The hibernation file is likewise dropped from the
                                            // view before $Bitmap is read.
                                            if (ntfs.FileExists(@"\hiberfil.sys"))
                                            {
                                                ntfs.DeleteFile(@"\hiberfil.sys");
                                            }

                                            // $Bitmap is read after the deletions, so the clusters
                                            // they freed show as unused.
                                            using (Stream bitmapfile = ntfs.OpenFile("$Bitmap", FileMode.Open))
                                            {
                                                // Read the whole Bitmap into a byte array
                                                buffer = new byte[bitmapfile.Length];

                                                int totalRead = 0;
                                                // The loop ends when Read returns 0, either at end
                                                // of file or once the buffer is full.
                                                int numRead = bitmapfile.Read(buffer, 0, buffer.Length - totalRead);
                                                while (numRead > 0)
                                                {
                                                    totalRead += numRead;
                                                    numRead = bitmapfile.Read(buffer, totalRead, buffer.Length - totalRead);
                                                }
                                            }

                                            // The NTFS cluster size scales each bitmap bit to a
                                            // byte range for BitmapToRanges.
                                            clusterSize = (int)ntfs.ClusterSize;

                                            if (biosGeometryTranslation != GeometryTranslation.None)
                                            {
                                                // The boot sector's BIOS geometry in the view is
                                                // aligned with the image's BIOS geometry.
                                                ntfs.UpdateBiosGeometry((DiscUtils.Geometry)VHDbuilder.BiosGeometry);
                                            }
                                        }


                                        //Detect the clusters to be copied
                                        List<StreamExtent> clusters = new List<StreamExtent>(Functions.BitmapToRanges(buffer, clusterSize));

                                        // Build new sparse stream for partition
                                        SparseStream volume = DiscUtils.Streams.SparseStream.FromStream(volumeSnap, Ownership.None, clusters.ToArray());

                                        //Add to disk builder
                                        for (int j2 = 0; j2 < builder.PartitionTable.Partitions.Count; j2++)
                                        {
                                            var v2 = builder.PartitionTable.Partitions[j2];
                                            // The partition whose first sector, times 512, equals
                                            // the volume's starting offset receives the narrowed
                                            // snapshot stream.
                                            if (v2.FirstSector * 512 == sourceVolumeVhd.SourceExtent.StartingOffset)
                                            {
                                                builder.SetPartitionContent(j2, volume);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For short entries, partition i of the source BIOS table
                                        // becomes content in full, read through the disk handle.
                                        SparseStream partition = SparseStream.FromStream(((BiosPartitionTable)diskvhd.Partitions)[i].Open(), Ownership.None);
                                        List<StreamExtent> clusterList0 = new List<StreamExtent>(partition.Extents);

                                        //Add to disk builder
                                        for (int j2 = 0; j2 < builder.PartitionTable.Partitions.Count; j2++)
                                        {
                                            var v2 = builder.PartitionTable.Partitions[j2];
                                            // Matching by first sector ties the raw stream to the
                                            // builder's copy of the same source partition.
                                            if (v2.FirstSector * 512 == ((BiosPartitionTable)diskvhd.Partitions)[i].FirstSector * 512)
                                            {
                                                builder.SetPartitionContent(j2, partition);
                                            }
                                        }
                                    }

                                }

                                // The partition table and every assigned partition stream are
                                // combined into a single disk stream.
                                SparseStream sourceStreamvhd = (SparseStream)builder.Build();

                                //Build virtual disk
                                Utilities.log("Writing out disk images...");
                                var directoryNameVhd = Path.GetDirectoryName(outputPath);
                                // The base name for the image specs comes from outputPath without
                                // its directory or extension.
                                var filenameWithoutExtensionVhd = Path.GetFileNameWithoutExtension(outputPath);
                                VHDbuilder.Content = sourceStreamvhd;
                                // The VHD builder lays the composed disk out as dynamic VHD data
                                // and returns the file specs.
                                DiskImageFileSpecification[] fileSpecsvhd = VHDbuilder.Build(filenameWithoutExtensionVhd).ToArray();

                                for (int j = 0; j < fileSpecsvhd.Length; j++)
                                {
                                    using (SparseStream stream = (SparseStream)fileSpecsvhd[j].OpenStream())
                                    {
                                        // The target file at outputPath is created or truncated
                                        // before pumping.
                                        using (FileStream fs = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                        {
                                            StreamPump pump = new StreamPump();
                                            pump.InputStream = stream;
                                            pump.OutputStream = fs;

                                            long totalBytes = 0;

                                            // The populated extent lengths are summed to give
                                            // ShowProgress its total byte count.
                                            foreach (StreamExtent extent in stream.Extents)
                                            {
                                                totalBytes += extent.Length;
                                            }

                                            Console.WriteLine();
                                            DateTime now = DateTime.Now;
                                            // Run is synchronous, so the captured j still indexes
                                            // the spec being written when progress fires.
                                            pump.ProgressEvent += (o, e) => ShowProgress(fileSpecsvhd[j].Name, totalBytes, now, o, e);

                                            pump.Run();

                                            Utilities.log("Partition/Volume has been written successfully.");
                                            fs.Close();
                                            stream.Close();
                                        }
                                    }
                                }
                            }

                            // Reached once all specs are pumped and the source disk handle is
                            // closed.
                            Utilities.log("All partitions/volumes have been written successfully.");

                            //Delete Snapshot Set
                            if (backupComponents != null)
                            {

                                //Terminate backup
                                Functions.CallAsyncMethod(backupComponents.BackupComplete);
                                Utilities.log("VSS Backup state: Complete");

                                // Delete all snapshots of the created snapshotSet
                                Int64 deletedSnapshots = 0;
                                Guid unDeletedSnapshotId;
                                Utilities.log("Deleting snapshot...");
                                // The VSS snapshots belonging to snapshotSetId are deleted, with
                                // force-delete set.
                                backupComponents.DeleteSnapshots(snapshotSetId, 2, true, out deletedSnapshots, out unDeletedSnapshotId);

                                if (deletedSnapshots == 0)
                                {
                                    Utilities.log("Snapshot has been deleted successfully!");
                                }


                                // Free resources
                                Utilities.log("Freeing resources...");
                                // The COM reference is released only when the runtime reports a
                                // COM object.
                                if (Marshal.IsComObject(backupComponents)) Marshal.ReleaseComObject(backupComponents);
                                Utilities.log("All resources have been freed successfully.");
                            }

                            //Check if verification is enabled
                            if (isVerificationNeeded)
                            {
                                Utilities.log("Verifying backupped disk...");
                                // The finished VHD is opened by path; the using block closes it
                                // after hashing.
                                using (DiscUtils.Vhd.Disk disk = new DiscUtils.Vhd.Disk(outputPath, FileAccess.ReadWrite))
                                {
                                    // The partition index from CheckFile reaches the same
                                    // partition in the image, because the table was copied from
                                    // the source.
                                    using (SparseStream diskStream = SparseStream.FromStream(disk.Partitions.Partitions[checkFilePartitionIndex].Open(), Ownership.None))
                                    {
                                        using (NtfsFileSystem fileSystem = new NtfsFileSystem(diskStream))
                                        {
                                            using (SHA256 sha256 = SHA256.Create())
                                            {
                                                using (SparseStream fileToVerify = fileSystem.OpenFile(checkFilePath, FileMode.Open, FileAccess.Read))
                                                {
                                                    byte[] backupFileHashBytes = sha256.ComputeHash(fileToVerify);
                                                    string backupFileHashOrigSha = BitConverter.ToString(backupFileHashBytes).Replace("-", "").ToLowerInvariant();

                                                    // A mismatch between the pre-backup and post-backup
                                                    // hash strings marks verification as failed.
                                                    if (checkFileHashOrigSha != backupFileHashOrigSha)
                                                    {
                                                        Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                                        varglobal.verificationStatus = false;
                                                    }
                                                    else
                                                    {
                                                        Utilities.log("Verification completed with success!");
                                                        // Equal hashes are the only way verificationStatus
                                                        // becomes true in this branch.
                                                        varglobal.verificationStatus = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // The VMDK branch uses the disk index from GatherVolumes and always creates a
                    // snapshot set. It writes no source data to the INI file, and it has no
                    // verification step.
                    case "VMDK":
                        {
                            //Create Disk builder
                            DiscUtils.Vmdk.DiskBuilder VMDKbuilder = new DiscUtils.Vmdk.DiskBuilder();
                            // VmfsSparse is the VMDK create type chosen for the image, with an IDE
                            // adapter.
                            VMDKbuilder.DiskType = DiscUtils.Vmdk.DiskCreateType.VmfsSparse;
                            VMDKbuilder.GenericAdapterType = DiscUtils.GenericDiskAdapterType.Ide;

                            //Define coloumns for volume passed
                            //Since source volume could be multiple, here string gets splitted first.
                            string[] sourceVolume = volumesToSnapshot.Split(',');

                            // Gather volumes
                            uint gatheredDiskIndex;
                            // The disk index reported by GatherVolumes opens the disk here;
                            // diskIndex is not consulted.
                            List<CloneVolume> sourceVolumesVmdk = Functions.GatherVolumes(sourceVolume, out gatheredDiskIndex);

                            // The disk handle stays open until all VMDK specs are written.
                            using (DiskCloningClasses.Disk disk0 = new DiskCloningClasses.Disk(gatheredDiskIndex))
                            {
                                BiosPartitionedDiskBuilder builder = new BiosPartitionedDiskBuilder(disk0);
                                var detectedBiosGeometry = disk0.BiosGeometry;
                                var detectedIdeGeometry = disk0.Geometry;
                                var detectedCapacity = disk0.Capacity;

                                // The source's IDE geometry goes into the VMDK header unchanged.
                                VMDKbuilder.Geometry = detectedIdeGeometry;

                                var biosGeometryTranslation = GeometryTranslation.Auto;
                                // Translation starts as Auto, so PreservesBiosGeometry alone
                                // decides between keeping and deriving the BIOS geometry.
                                if (VMDKbuilder.PreservesBiosGeometry && biosGeometryTranslation == GeometryTranslation.Auto)
                                {
                                    VMDKbuilder.BiosGeometry = detectedBiosGeometry;
                                    biosGeometryTranslation = GeometryTranslation.None;
                                }
                                else
                                {
                                    VMDKbuilder.BiosGeometry = detectedIdeGeometry.Value.TranslateToBios(0, biosGeometryTranslation);
                                }

                                if (biosGeometryTranslation != GeometryTranslation.None)
                                {
                                    // A derived BIOS geometry is written into the partition
                                    // table's CHS fields.
                                    builder.UpdateBiosGeometry((DiscUtils.Geometry)VMDKbuilder.BiosGeometry);
                                }

                                //Create snaphots for volumes on the pooled disk
                                int res;
                                // VSS components are created here whatever the number of gathered
                                // volumes.
                                IVssBackupComponents backupComponents;
                                if (Marshal.SizeOf(typeof(IntPtr)) == 4) //x86
                                {
                                    res = DiskCloningClasses.NativeMethods.CreateVssBackupComponents(out backupComponents);
                                }
                                else // x64
                                {
                                    res = DiskCloningClasses.NativeMethods.CreateVssBackupComponents64(out backupComponents);
                                }

                                // The snapshot set id lands in the class-level field.
                                snapshotSetId = Functions.CreateSnapshotSet(sourceVolumesVmdk, backupComponents, VSS_BACKUP_TYPE.VSS_BT_COPY, VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT.CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE, "", null);

                                // As in the other branches, position i drives both the volume
                                // lookup and the raw partition index.
                                for (int i = 0; i < sourceVolume.Count(); i++)
                                {

                                    // Entries longer than three characters are snapshot volumes;
                                    // shorter ones copy partition i raw.
                                    if (!string.IsNullOrEmpty(sourceVolume[i]) && sourceVolume[i].Length > 3)
                                    {
                                        //Here source volume for each snapshot is passed

                                        //Take source volume
                                        CloneVolume sourceVolumeVmdk = sourceVolumesVmdk.Where(cv => cv.Path == sourceVolume[i]).FirstOrDefault();

                                        //Open volume and get informations
                                        Volume vol = new Volume(sourceVolumeVmdk.SnapshotProperties.SnapshotDeviceObject, sourceVolumeVmdk.SourceExtent.ExtentLength, false);
                                        DiscUtils.Streams.SnapshotStream volumeSnap = new DiscUtils.Streams.SnapshotStream(vol.Content, Ownership.None);
                                        // Writes after this Snapshot() stay in memory, so the
                                        // deletions below do not reach the snapshot device.
                                        volumeSnap.Snapshot();

                                        byte[] buffer;
                                        int clusterSize;
                                        // No Detect call or try guards this constructor; a
                                        // non-NTFS snapshot volume fails the whole backup.
                                        using (NtfsFileSystem ntfs = new NtfsFileSystem(volumeSnap))
                                        {
                                            // Configure the NTFS driver to show ALL NTFS files
                                            ntfs.NtfsOptions.HideSystemFiles = false;
                                            ntfs.NtfsOptions.HideHiddenFiles = false;
                                            ntfs.NtfsOptions.HideMetafiles = false;

                                            // Files matching the braced-identifier pattern are
                                            // deleted from the view so that their clusters are not
                                            // copied.
                                            foreach (var vssFile in ntfs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}"))
                                            {
                                                ntfs.DeleteFile(vssFile);
                                            }

                                            // The paging file is dropped from the view when
                                            // present, freeing its clusters in $Bitmap.
                                            if (ntfs.FileExists(@"\Pagefile.sys"))
                                            {
                                                ntfs.DeleteFile(@"\Pagefile.sys");
                                            }

                                            if (ntfs.FileExists(@"\hiberfil.sys"))
                                            {
                                                ntfs.DeleteFile(@"\hiberfil.sys");
                                            }

                                            // $Bitmap is read after the deletions and fully loaded
                                            // by the loop below.
                                            using (Stream bitmapfile = ntfs.OpenFile("$Bitmap", FileMode.Open))
                                            {
                                                // Read the whole Bitmap into a byte array
                                                buffer = new byte[bitmapfile.Length];

                                                int totalRead = 0;
                                                int numRead = bitmapfile.Read(buffer, 0, buffer.Length - totalRead);
                                                while (numRead > 0)
                                                {
                                                    totalRead += numRead;
                                                    numRead = bitmapfile.Read(buffer, totalRead, buffer.Length - totalRead);
                                                }
                                            }

                                            // The NTFS cluster size converts the bitmap into byte
                                            // extents.
                                            clusterSize = (int)ntfs.ClusterSize;

                                            if (biosGeometryTranslation != GeometryTranslation.None)
                                            {
                                                // Each NTFS boot sector in the view receives the
                                                // translated BIOS geometry.
                                                ntfs.UpdateBiosGeometry((DiscUtils.Geometry)VMDKbuilder.BiosGeometry);
                                            }
                                        }

                                        //Detect the clusters to be copied
                                        List<StreamExtent> clusters = new List<StreamExtent>(Functions.BitmapToRanges(buffer, clusterSize));

                                        // Build new sparse stream for partition
                                        SparseStream volume = DiscUtils.Streams.SparseStream.FromStream(volumeSnap, Ownership.None, clusters.ToArray());

                                        //Add to disk builder
                                        for (int j2 = 0; j2 < builder.PartitionTable.Partitions.Count; j2++)
                                        {
                                            var v2 = builder.PartitionTable.Partitions[j2];
                                            // The snapshot stream goes to the partition whose
                                            // start in bytes equals the volume extent's starting
                                            // offset.
                                            if (v2.FirstSector * 512 == sourceVolumeVmdk.SourceExtent.StartingOffset)
                                            {
                                                builder.SetPartitionContent(j2, volume);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For short entries, the full source partition at position
                                        // i is attached as content.
                                        SparseStream partition = SparseStream.FromStream(((BiosPartitionTable)disk0.Partitions)[i].Open(), Ownership.None);
                                        List<StreamExtent> clusterList0 = new List<StreamExtent>(partition.Extents);

                                        //Add to disk builder
                                        for (int j2 = 0; j2 < builder.PartitionTable.Partitions.Count; j2++)
                                        {
                                            var v2 = builder.PartitionTable.Partitions[j2];
                                            // The raw stream is paired with the builder's
                                            // partition that starts at the same sector.
                                            if (v2.FirstSector * 512 == ((BiosPartitionTable)disk0.Partitions)[i].FirstSector * 512)
                                            {
                                                builder.SetPartitionContent(j2, partition);
                                            }
                                        }
                                    }
                                }

                                // The partition table and the assigned partition contents form one
                                // disk stream for the VMDK builder.
                                SparseStream sourceStream = (SparseStream)builder.Build();

                                //Build virtual disk
                                var directoryName = Path.GetDirectoryName(outputPath);
                                var filenameWithoutExtension = Path.GetFileNameWithoutExtension(outputPath);
                                VMDKbuilder.Content = sourceStream;
                                // The VMDK builder returns a spec for each image file it produces;
                                // each is pumped in turn.
                                DiskImageFileSpecification[] fileSpecs = VMDKbuilder.Build(filenameWithoutExtension).ToArray();

                                for (int j = 0; j < fileSpecs.Length; j++)
                                {
                                    using (SparseStream stream = (SparseStream)fileSpecs[j].OpenStream())    
                                    {
                                        // The file at outputPath is created or truncated for each
                                        // spec.
                                        using (FileStream fs = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))    
                                        {
                                            StreamPump pump = new StreamPump();
                                            pump.InputStream = stream;
                                            pump.OutputStream = fs;

                                            long totalBytes = 0;

                                            // Summing populated extents gives the byte total used
                                            // by the progress display.
                                            foreach (StreamExtent extent in stream.Extents)
                                            {
                                                totalBytes += extent.Length;
                                            }

                                            Console.WriteLine();
                                            DateTime now = DateTime.Now;
                                            // Because Run is synchronous, the captured j still
                                            // identifies the spec being written.
                                            pump.ProgressEvent += (o, e) => ShowProgress(fileSpecs[j].Name, totalBytes, now, o, e);

                                            pump.Run();
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }

                // "O" is set only when the selected branch returns without throwing.
                varglobal.Risultato = "O";

            }
            catch (Exception ex)
            {
                // The failure is recorded as "E". The message goes to two varglobal fields and to
                // the ERROR section of the INI file, along with the stack trace and source.
                varglobal.Risultato = "E";
                varglobal.error_message = ex.Message;
                varglobal.Error = ex.Message;
                varglobal.ini.IniWriteValue("ERROR", "Message", ex.Message);
                varglobal.ini.IniWriteValue("ERROR", "Stacktrace", ex.StackTrace);
                varglobal.ini.IniWriteValue("ERROR", "Source", ex.Source);
                Utilities.log("Error Message: " + ex.Message);
                Utilities.log("Error StackTrace: " + ex.StackTrace);
                Utilities.log("Error Source: " + ex.Source);
                // Disposing the impersonation is wrapped so that a second failure cannot escape
                // this catch.
                try
                {
                    if (imp != null) { imp.Dispose(); }
                }
                catch
                {

                }
            }
        }

    }

}
