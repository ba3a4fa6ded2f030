/*
 * Makes an image of one GPT disk as a dynamic VHDX or VHD file. Partitions whose entry in the
 * comma list names a volume longer than three characters are read from a VSS shadow copy, and only
 * their allocated clusters are copied. Other non-empty entries copy the raw partition. Settings,
 * progress status, results and errors are written to the shared ini and to `varglobal` fields,
 * which other code reads. The steps run in this order: record settings and connect credentials,
 * gather volumes, open the disk, optionally hash one check file, create the snapshot set, start
 * the abort timer, assign each partition's content, build and write the image, clean up VSS, then
 * hash the same file inside the new image to verify it.
 */
using IxlebexVDL.Partitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.IO;
using ValviTia.Utility;
using Wmi = ValviTia.Utility.WmiHelper;
using System.Security.Cryptography;

using System.Diagnostics;
using Vhd = DiscUtils.Vhd;
using Geom = DiscUtils;
using Vhdx = DiscUtils.Vhdx;

using DiscUtils.Streams;

using System.Threading;
using System.ServiceProcess;

using DiscUtils.Ntfs;
using DiscUtils;
using DiscUtils.Partitions;
using DiskCloningClasses;



namespace ValviTia
{
    public partial class MainMethods
    {
        /// <summary>
        /// The string parameters carry caller settings. `volumesToSnapshot` is a comma list with
        /// one entry per disk partition, in partition order, where an empty entry skips that
        /// partition. `CheckFile`, when set, has the form "disk|partition|path" and names one file
        /// used to compare hashes before and after imaging. `outputFormat` picks the container
        /// type, and `outputPath` is the image file to create.
        /// </summary>
        internal static void BackupDiskGPT_V2(string diskIndex, string partitions, string volumesToSnapshot, string winVolume, string winPartIndex, string outputFormat, string formatSubtype, string outputPath, string networkUser, string networkPass, string IMPusername, string IMPpassword, string CheckFile)
        {
            Utilities.log("Backup of GPT Disk to " + outputFormat + " format has started.");
            // Each setting is stored under a "DISKDATA_<diskIndex>" section, so runs on different
            // disks keep separate records in the same ini.
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "VolumeToSnapshot", volumesToSnapshot);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinVolume", winVolume);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinPartIndex", winPartIndex);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputFormat", outputFormat);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputPath", outputPath);
            // The STATUS section describes the run now in progress. CurrentPartition is cleared so
            // a value left over from an earlier run is not shown.
            varglobal.ini.IniWriteValue("STATUS", "CurrentFile", outputPath);
            varglobal.ini.IniWriteValue("STATUS", "CurrentDisk", diskIndex);
            varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", "");
            varglobal.ini.IniWriteValue("STATUS", "Status", "C"); //C = Collecting information

            uint diskNum;
            // If `diskIndex` is not a number, TryParse leaves `diskNum` at 0. Disk 0 would then be
            // the disk that gets imaged.
            uint.TryParse(diskIndex, out diskNum);

            ValviTia.Impersonation objImp = null;

            // Impersonation is requested only when both the user name and the password are given.
            // A null result is only logged, and the backup goes on under the current identity.
            if (!string.IsNullOrEmpty(IMPusername) && !string.IsNullOrEmpty(IMPpassword))
            {
                Utilities.log("Impersonation credentials passed to Ixlebex. Process will impersonate the user: " + IMPusername);
                objImp = ValviTia.MyNetworkUtility.GetImpersonationRights(IMPusername, IMPpassword);
                if (objImp == null)
                {
                    Utilities.log("Object Impersonation is null. Verify.");
                }
            }

            // The network connection is made to the directory that contains `outputPath`, not to
            // the file itself, so the image can be created in that folder.
            if (!string.IsNullOrEmpty(networkUser) && !string.IsNullOrEmpty(networkPass))
            {
                Utilities.log("Network credentials passed to ValviTia. Connection will be created for destination path: " + Path.GetDirectoryName(outputPath));
                ValviTia.MyNetworkUtility.GetNetworkAccess(Path.GetDirectoryName(outputPath), networkUser, networkPass);
            }

            // Every failure from here down to verification lands in the catch at the end. That
            // catch sets the result to "E" and records the error in the ini, so an exception never
            // leaves this method.
            try
            {
                //Split snapshot volumes
                string[] sourceVolume = volumesToSnapshot.Split(',');
                Utilities.log("Volumes that will be snapshot: " + volumesToSnapshot);

                //Gather volumes for snapshot
                Utilities.log("Gathering volumes...");
                IVssBackupComponents io_backupComponents;
                int hr;
                uint sourceDiskNumber;
                // GatherVolumes turns the comma entries into CloneVolume objects for the snapshot.
                // It also reports, through its out argument, the disk number it found for them.
                List<CloneVolume> sourceVolumes = Functions.GatherVolumes(sourceVolume, out sourceDiskNumber);
                Utilities.log("Volumes gathered successfully.");

                // The disk number taken from `diskIndex` always wins over the one GatherVolumes
                // reported. The disk opened below is therefore the one the caller asked for.
                if (sourceDiskNumber != diskNum)
                {
                    sourceDiskNumber = diskNum;
                }

                //Source disk
                using (Disk disk = new Disk(sourceDiskNumber))
                {
                    //Partitions table
                    GuidPartitionedDiskBuilder builder = new GuidPartitionedDiskBuilder(disk);

                    // Both geometries are captured from the source disk here. They are later
                    // handed to the VHDX or VHD builder, so the image keeps the source's CHS
                    // layout.
                    Geometry bios = disk.BiosGeometry;
                    Geometry ide = (DiscUtils.Geometry)disk.Geometry;
                    long capacity = disk.Capacity;

                    // These SOURCEDISK values describe the disk being imaged, for readers of the
                    // ini.
                    varglobal.ini.IniWriteValue("SOURCEDISK", "Capacity", disk.Capacity.ToString());
                    varglobal.ini.IniWriteValue("SOURCEDISK", "IdeGeometry", disk.Geometry.ToString());
                    varglobal.ini.IniWriteValue("SOURCEDISK", "BiosGeometry", disk.BiosGeometry.ToString());

                    #region Preliminary Image Verification
                    Utilities.log("Starting preliminary image verification...");
                    // `isVerificable` stays false unless the source-side hash below succeeds. Only
                    // when it is true does the output-side check at the end run.
                    bool isVerificable = false;
                    string sourceHash = "";
                    bool matchHash = false;

                    int verifyDisk = 0;
                    int verifyPart = 0;
                    string verifyFile = "";

                    // Example: "1|2|\Windows\test.txt" gives verifyDisk 1, verifyPart 1 (the
                    // user's partition number made zero-based) and verifyFile "\Windows\test.txt".
                    // An entry with fewer than three fields, or a non-numeric field, throws here
                    // and goes to the outer catch.
                    if (!string.IsNullOrEmpty(CheckFile))
                    {
                        string[] checkFile = CheckFile.Split('|');
                        verifyDisk = int.Parse(checkFile[0]);
                        verifyPart = int.Parse(checkFile[1]) - 1;
                        verifyFile = checkFile[2];
                    }

                    // When `CheckFile` is empty, the defaults stay at 0, 0 and an empty path. This
                    // comparison is then true only when imaging disk 0, and any resulting failure
                    // is absorbed by the inner catch.
                    if (verifyDisk == diskNum)
                    {
                        isVerificable = true;

                        try
                        {
                            // The check file is read straight from the live source partition,
                            // before any snapshot exists. The partition is assumed to hold NTFS.
                            using (SparseStream verifyPartition = SparseStream.FromStream(disk.Partitions.Partitions[verifyPart].Open(), Ownership.None))
                            {
                                using (NtfsFileSystem fs = new NtfsFileSystem(verifyPartition))
                                {
                                    using (SHA256 sha256Hash = SHA256.Create())
                                    {
                                        using (SparseStream fileStream = fs.OpenFile(verifyFile, FileMode.Open, FileAccess.Read))
                                        {
                                            byte[] sourceHash1 = sha256Hash.ComputeHash(fileStream);
                                            // BitConverter gives upper-case pairs joined by
                                            // dashes, such as "AB-CD". They become "abcd", so a
                                            // SHA-256 hash becomes 64 lower-case hex characters
                                            // that compare directly with the output-side hash.
                                            sourceHash = BitConverter.ToString(sourceHash1).Replace("-", "").ToLowerInvariant();
                                        }
                                    }
                                }
                            }
                            Utilities.log("Preliminary image verification completed.");
                        }
                        catch (Exception e)
                        {
                            // A bad partition index, a non-NTFS partition or a missing file lands
                            // here. Verification is switched off, but the backup itself goes on.
                            isVerificable = false;
                            matchHash = false;
                            Utilities.log("Unable to complete preliminary part of image verification.");
                            Utilities.log(e.Message);
                            Utilities.log(e.Source);
                            Utilities.log(e.StackTrace);
                        }
                    }
                    #endregion

                    //Shadow copy start
                    if (sourceVolumes.Count != 0)
                    {
                        // An IntPtr size of 4 bytes means a 32-bit process. The VSS
                        // backup-components object is then created through the 32-bit entry point,
                        // and otherwise through the 64-bit one.
                        if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                        {
                            hr = NativeMethods.CreateVssBackupComponents(out io_backupComponents);
                        }
                        else
                        {
                            hr = NativeMethods.CreateVssBackupComponents64(out io_backupComponents);
                        }

                        Utilities.log("Starting VSS Snapshot set...");
                        // A copy-type backup in backup context is requested for all gathered
                        // volumes at once. The returned set id is kept so the whole set can be
                        // deleted after the image is written.
                        snapshotSetId = Functions.CreateSnapshotSet(sourceVolumes,
                                                                    io_backupComponents,
                                                                    VSS_BACKUP_TYPE.VSS_BT_COPY,
                                                                    VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP,
                                                                    CBT.CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE,
                                                                    string.Empty, null);
                        Utilities.log("VSS Snapshot set created successfully.");
                    }
                    else
                    {
                        // A null `io_backupComponents` is the signal that skips the VSS completion
                        // and deletion steps after writing.
                        io_backupComponents = null;
                    }
                    
                    // The flag is reset before the timer starts, so an abort left over from an
                    // earlier run does not stop this one. The timer calls CheckForAbort straight
                    // away and then every 5 seconds for the rest of the copy.
                    varglobal.mustAbort = false;
                    timer = new Timer(e =>
                    {
                        CheckForAbort();
                    }, null, TimeSpan.Zero, TimeSpan.FromSeconds(5));

                    // `i` is both the index into the comma list and the index of the disk
                    // partition, so entry N always describes partition N. A list with more entries
                    // than the disk has partitions makes `disk.Partitions[i]` throw.
                    int i = 0;
                    foreach (string singleVolume in sourceVolume)
                    {
                        // The raw partition stream is opened even for skipped entries. Its length
                        // is used later to clip the last snapshot extent.
                        SparseStream partitionStream = SparseStream.FromStream(disk.Partitions[i].Open(), Ownership.None);

                        Utilities.log(string.Format("Partition {0}: FirstSector: {1} - LastSector: {2} - SectorCount: {3}", i, disk.Partitions[i].FirstSector, disk.Partitions[i].LastSector, disk.Partitions[i].SectorCount));

                        // An empty entry, as in "a,,b", leaves partition 1 without content set in
                        // the builder.
                        if (string.IsNullOrEmpty(sourceVolume[i]))
                        {
                            Utilities.log("Skipping Partition " + i);
                            i++;
                            continue;
                        }

                        // Only entries longer than 3 characters are snapshotted. A short entry
                        // such as "C:\" (3 characters) falls through to the plain raw copy in the
                        // else branch.
                        if (!string.IsNullOrEmpty(sourceVolume[i]) && sourceVolume[i].Length > 3)
                        {
                            // The gathered volume is matched by its exact path. If no volume
                            // matches, `volume` is null, the bitmap try below falls back, and the
                            // Volume constructor then throws to the outer catch.
                            CloneVolume volume = sourceVolumes.Where(cv => cv.Path == sourceVolume[i]).FirstOrDefault();
                            bool isIOCTL = false;
                            bool isLong = false;
                            List<byte[]> iocltBitmaps = new List<byte[]>();
                            NativeMethods.VOLUME_BITMAP_BUFFER bitmapBuffer = new NativeMethods.VOLUME_BITMAP_BUFFER();

                            try
                            {
                                // The allocation bitmap is requested from the shadow copy device
                                // rather than from the live volume, so it matches the frozen
                                // content that will be copied.
                                Microsoft.Win32.SafeHandles.SafeFileHandle handle = Win32Wrapper.OpenSharedHandle(volume.SnapshotProperties.SnapshotDeviceObject);
                                bitmapBuffer = Win32Wrapper.GetVolumeBitmap(handle);
                                // A zero BitmapSize means the single control-code call returned no
                                // bitmap. ReadLongBitmap then collects the bitmap as a list of
                                // chunks instead.
                                if (bitmapBuffer.BitmapSize == 0)
                                {
                                    Utilities.log("Using long bitmap...");
                                    isLong = true;
                                    iocltBitmaps = Win32Wrapper.ReadLongBitmap(handle);
                                }
                                else
                                {
                                    long arrayLen = bitmapBuffer.BitmapSize;
                                    Utilities.log("IOCTLNumberOfClusters: " + arrayLen.ToString());
                                    isIOCTL = true;
                                }
                                handle.Close();
                                handle.Dispose();
                            }
                            catch (Exception ex)
                            {
                                Utilities.log("Error in getting bitmap using control code.");
                                Utilities.log("Message: " + ex.Message);
                                Utilities.log("StackTrace: " + ex.StackTrace);
                                Utilities.log("Source: " + ex.Source);
                                Utilities.log("$Bitmap file will be used.");
                                // Both flags are cleared, so the extent choice below can only use
                                // the NTFS $Bitmap file.
                                isIOCTL = false;
                                isLong = false;
                            }

                            // The shadow copy device is opened with the source extent's length, so
                            // its content covers exactly the partition that was snapshotted.
                            Volume snapVolume = new Volume(volume.SnapshotProperties.SnapshotDeviceObject, volume.SourceExtent.ExtentLength, false);
                            SnapshotStream snapStream = new SnapshotStream(snapVolume.Content, Ownership.None);
                            // After Snapshot(), later writes to this stream are kept in the
                            // stream's own layer above the volume content. The file deletions
                            // below then change only the image data, not the shadow copy.
                            snapStream.Snapshot();

                            List<StreamExtent> snapExtents = new List<StreamExtent>();
                            // Only a volume with an NTFS boot sector is opened as NTFS. Anything
                            // else goes to the else branch, which depends only on the control-code
                            // bitmaps.
                            if (NtfsFileSystem.Detect(snapStream))
                            {
                                try
                                {
                                    byte[] bitmapContent;
                                    long numClusters;
                                    int clusterSize;
                                    //Expose system, hidden and meta files so unneeded ones can be excluded
                                    using (NtfsFileSystem fs = new NtfsFileSystem(snapStream))
                                    {
                                        // With system, hidden and metadata files exposed, `\System
                                        // Volume Information`, `Pagefile.sys`, `hiberfil.sys` and
                                        // `$Bitmap` can all be found and opened by path.
                                        fs.NtfsOptions.HideSystemFiles = false;
                                        fs.NtfsOptions.HideHiddenFiles = false;
                                        fs.NtfsOptions.HideMetafiles = false;

                                        #region Remove VSS Catalog File
                                        // Files in System Volume Information whose names end with
                                        // this GUID pattern are deleted from the snapshot view.
                                        // This keeps them out of the image.
                                        if (fs.DirectoryExists(@"\System Volume Information"))
                                        {
                                            foreach (var item in fs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}"))
                                            {
                                                fs.DeleteFile(item);
                                            }
                                        }
                                        #endregion

                                        #region Remove any PageFile && HibernateFile if exists
                                        // The page file and hibernation file are deleted only in
                                        // the snapshot layer. Their clusters still count as used
                                        // in whichever bitmap is chosen below.
                                        if (fs.FileExists(@"\Pagefile.sys"))
                                        {
                                            fs.DeleteFile(@"\Pagefile.sys");
                                        }
                                        if (fs.FileExists(@"\hiberfil.sys"))
                                        {
                                            fs.DeleteFile(@"\hiberfil.sys");
                                        }
                                        #endregion

                                        // $Bitmap holds one bit per cluster of the volume. The
                                        // whole file is loaded into memory because it is the
                                        // last-choice source of extents.
                                        using (Stream bitmapRead = fs.OpenFile(@"$Bitmap", FileMode.Open))
                                        {
                                            bitmapContent = new byte[bitmapRead.Length];
                                            int bitmapRead2 = 0;
                                            // Read may return fewer bytes than asked for, so
                                            // reading repeats from the running offset until it
                                            // returns 0. Without the loop the end of the bitmap
                                            // could stay zero, and those clusters would be treated
                                            // as free.
                                            int bitmapRead3 = bitmapRead.Read(bitmapContent, 0, bitmapContent.Length - bitmapRead2);
                                            while (bitmapRead3 > 0)
                                            {
                                                bitmapRead2 += bitmapRead3;
                                                bitmapRead3 = bitmapRead.Read(bitmapContent, bitmapRead2, bitmapContent.Length - bitmapRead2);
                                            }
                                        }

                                        //Update fs fields
                                        Utilities.log("Clustersize before UpdateBiosGeometry: " + fs.ClusterSize.ToString());
                                        // UpdateBiosGeometry is called with the source disk's BIOS
                                        // geometry before the cluster size is read. The cluster
                                        // size is logged before and after this call.
                                        fs.UpdateBiosGeometry(bios);
                                        clusterSize = (int)fs.ClusterSize;
                                        Utilities.log("Clustersize after UpdateBiosGeometry: " + fs.ClusterSize.ToString());

                                        // Each bitmap byte covers 8 clusters. For example, a
                                        // 4,096-byte $Bitmap describes 32,768 clusters, and with
                                        // 4,096-byte clusters that is 128 MiB of volume.
                                        numClusters = bitmapContent.Length * 8L;
                                    }

                                    Utilities.log("BitmapLength: " + bitmapContent.Length.ToString());
                                    Utilities.log("NumberOfClusters: " + numClusters.ToString());
                                    // The bitmap sources are tried in a fixed order: the single
                                    // control-code bitmap first, then the chunked long bitmap, and
                                    // the $Bitmap file only if neither was read. Each is turned
                                    // into byte extents using the NTFS cluster size.
                                    if (isIOCTL)
                                    {
                                        snapExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmapBuffer.Buffer, clusterSize));
                                    }
                                    else
                                    {
                                        if (isLong)
                                        {
                                            Functions.FixBitmapExtents(iocltBitmaps, clusterSize, out snapExtents);
                                        }
                                        else
                                        {
                                            snapExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmapContent, clusterSize));
                                        }
                                    }
                                }
                                //It is not NTFS, it cannot read NTFS bitmap BUT can read volume bitmap.
                                //Or it's NTFS dirty/encrypted.
                                catch (Exception ex)
                                {
                                    // The NTFS extents failed here, so the volume's own
                                    // BytesPerCluster replaces the NTFS cluster size for the
                                    // control-code bitmaps.
                                    Utilities.log("Error occured while accessing NTFS filesystem.");
                                    Utilities.log("Error Message: " + ex.Message);
                                    Utilities.log("Error Source: " + ex.Source);
                                    Utilities.log("Error StackTrace: " + ex.StackTrace);
                                    Utilities.log("Trying to use IOCTL bitmap for getting volume extents.");

                                    Utilities.log("Clustersize: " + snapVolume.VolumeData.BytesPerCluster.ToString());

                                    if (isIOCTL)
                                    {
                                        snapExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmapBuffer.Buffer, (int)snapVolume.VolumeData.BytesPerCluster));
                                    }
                                    else if (isLong)
                                    {
                                        Functions.FixBitmapExtents(iocltBitmaps, (int)snapVolume.VolumeData.BytesPerCluster, out snapExtents);
                                    }
                                    else
                                    {
                                        // With no control-code bitmap and no usable NTFS bitmap,
                                        // the partition's used clusters cannot be known. Throwing
                                        // ends the whole backup through the outer catch.
                                        if (iocltBitmaps.Count == 0)
                                        {
                                            Utilities.log("Invalid IOCTL bitmap.");
                                        }
                                        throw new Exception("Unable to retrieve a valid bitmap for the current volume.");
                                    }
                                }
                            }
                            else//It is not an NTFS volume, we use ioctl bitmap.
                            {
                                // The same order applies as in the NTFS error path, but the
                                // $Bitmap file is never an option because the volume is not NTFS.
                                Utilities.log("Non-NTFS volume detected (ReFs).");
                                Utilities.log("Clustersize: " + snapVolume.VolumeData.BytesPerCluster.ToString());
                                if (isIOCTL)
                                {
                                    snapExtents = new List<StreamExtent>(Functions.BitmapToRanges(bitmapBuffer.Buffer, (int)snapVolume.VolumeData.BytesPerCluster));
                                }
                                else if (isLong)
                                {
                                    Functions.FixBitmapExtents(iocltBitmaps, (int)snapVolume.VolumeData.BytesPerCluster, out snapExtents);
                                }
                                else
                                {
                                    if (iocltBitmaps.Count == 0)
                                    {
                                        Utilities.log("Invalid IOCTL bitmap.");
                                    }
                                    throw new Exception("Unable to retrieve a valid bitmap for the current volume.");
                                }
                            }

                            #region SANITYSTREAMCHECK
                            // The last extent can run past the partition when the bitmap's final
                            // byte covers clusters beyond the partition's end. Example: with Start
                            // 1,000,000 and Length 200,000 against a stream length of 1,100,000,
                            // it is cut to Length 100,000.
                            if (snapExtents.Count > 0)
                            {
                                StreamExtent lastSnapExtent = snapExtents.Last();
                                Utilities.log(string.Format("LastExtent - Start: {0} - Length: {1} - PartitionStreamLength: {2}", lastSnapExtent.Start, lastSnapExtent.Length, partitionStream.Length));
                                if (lastSnapExtent.Start + lastSnapExtent.Length > partitionStream.Length)
                                {
                                    long canWrite = partitionStream.Length - lastSnapExtent.Start;
                                    StreamExtent tempExtent = new StreamExtent(lastSnapExtent.Start, canWrite);
                                    Utilities.log(string.Format("FIXED-LastExtent - Start: {0} - Length: {1}", tempExtent.Start, tempExtent.Length));
                                    snapExtents.RemoveAt(snapExtents.Count - 1);
                                    snapExtents.Add(tempExtent);
                                }
                            }
                            #endregion

                            //Sparse stream made of snapshot extents.
                            SparseStream partitionSparseStream = SparseStream.FromStream(snapStream, Ownership.None, snapExtents);
                            // The snapshot stream is attached to the builder's partition table
                            // entry, found by where it starts. The loop goes through every table
                            // entry, so each one that starts at the same byte offset gets this
                            // content.
                            for (int partIndex = 0; partIndex < builder.PartitionTable.Partitions.Count; partIndex++)
                            {
                                PartitionInfo partitionInfo = builder.PartitionTable.Partitions[partIndex];
                                // Sectors are turned into bytes at 512 bytes each. Example:
                                // FirstSector 2,048 gives 1,048,576, which must equal the volume's
                                // StartingOffset for the content to be assigned.
                                if ((partitionInfo.FirstSector * 512) == volume.SourceExtent.StartingOffset)
                                {
                                    builder.SetPartitionContent(partIndex, partitionInfo, partitionSparseStream); //Snapshot content.
                                }
                            }
                        }
                        else//We don't snap, we cooparate plain content
                        {
                            // This raw partition stream is used as the content as it is, including
                            // whatever its own extents report.
                            SparseStream partitionSparseStream = SparseStream.FromStream(disk.Partitions.Partitions[i].Open(), Ownership.None);

                            //WE need to know the original stream extents to preserve unallocated space.
                            List<StreamExtent> partExtents = new List<StreamExtent>(partitionSparseStream.Extents);

                            //We CANNOT change the stream, or we will lose unallocated extents, so we need index
                            for (int partIndex = 0; partIndex < builder.PartitionTable.Partitions.Count; partIndex++)
                            {
                                PartitionInfo partitionInfo = builder.PartitionTable.Partitions[partIndex];
                                // Both sides use the same 512-byte factor, so this compares the
                                // start sectors of the table entry and disk partition `i`.
                                if ((partitionInfo.FirstSector * 512) == (disk.Partitions[i].FirstSector * 512))
                                {
                                    builder.SetPartitionContent(partIndex, partitionInfo, partitionSparseStream);
                                }
                            }
                        }

                        i++;
                    }

                    //Build partition sparse stream
                    SparseStream sparse = builder.Build();

                    Utilities.log("Writing out disk image...");

                    //Write out sparse stream to disk.
                    string name = Path.GetFileName(outputPath);
                    // Any value other than "VHD", in any letter case, is written as VHDX. Only
                    // "VHDX" and "VHD" are checked again later, during verification.
                    switch(outputFormat.ToUpper())
                    {
                        case "VHDX":
                        default:
                            {
                                Vhdx.DiskBuilder dBuilder = new Vhdx.DiskBuilder();
                                // A dynamic disk stores only the blocks that hold data, so the
                                // sparse extents chosen above keep the file smaller than the
                                // disk's capacity.
                                dBuilder.DiskType = Vhdx.DiskType.Dynamic;
                                dBuilder.GenericAdapterType = GenericDiskAdapterType.Ide;
                                dBuilder.Geometry = ide;
                                dBuilder.BiosGeometry = bios;
                                dBuilder.Content = sparse;

                                // `name` is only the file name of `outputPath`. It is used to name
                                // the specifications the builder returns.
                                DiskImageFileSpecification[] fileSpecs = dBuilder.Build(name).ToArray();

                                for (int fileIndex = 0; fileIndex < fileSpecs.Length; ++fileIndex)
                                {
                                    using (SparseStream srcStream = (SparseStream)fileSpecs[fileIndex].OpenStream())
                                    {
                                        // FileMode.Create replaces any existing file at
                                        // `outputPath`, and each specification is written to that
                                        // same path.
                                        using (FileStream dstStream = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                        {
                                            StreamPump pump = new StreamPump();
                                            // The chunk size is 256 × 2,048 = 524,288 bytes, which
                                            // sets the block size the pump uses for sparse
                                            // transfers. The VHD branch keeps the pump's default.
                                            pump.SparseChunkSize = 256 * 0x800;
                                            pump.InputStream = srcStream;
                                            pump.OutputStream = dstStream;

                                            // The total is the sum of the source's extent lengths,
                                            // the bytes that will really be copied. ShowProgress
                                            // uses it as the 100% mark rather than the disk
                                            // capacity.
                                            long totalBytes = 0;
                                            foreach (var extent in srcStream.Extents)
                                            {
                                                totalBytes += extent.Length;
                                            }

                                            DateTime startTime = DateTime.Now;
                                            // The handler names the current file specification and
                                            // passes the start time, so ShowProgress can report
                                            // progress and timing against `totalBytes`.
                                            pump.ProgressEvent += (o, e) => ShowProgress(fileSpecs[fileIndex].Name, totalBytes, startTime, o, e);
                                            pump.Run();
                                            Utilities.log("Disk image has been written successfully.");

                                            dstStream.Close();
                                            srcStream.Close();
                                        }
                                    }
                                }
                            }
                            break;

                        case "VHD":
                            {
                                Vhd.DiskBuilder dBuilder = new Vhd.DiskBuilder();
                                dBuilder.DiskType = Vhd.FileType.Dynamic;
                                dBuilder.GenericAdapterType = GenericDiskAdapterType.Ide;
                                dBuilder.Geometry = ide;
                                dBuilder.BiosGeometry = bios;
                                dBuilder.Content = sparse;

                                DiskImageFileSpecification[] fileSpecs = dBuilder.Build(name).ToArray();

                                for (int fileIndex = 0; fileIndex < fileSpecs.Length; ++fileIndex)
                                {
                                    using (SparseStream srcStream = (SparseStream)fileSpecs[fileIndex].OpenStream())
                                    {
                                        using (FileStream dstStream = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                        {
                                            StreamPump pump = new StreamPump();
                                            pump.InputStream = srcStream;
                                            pump.OutputStream = dstStream;

                                            long totalBytes = 0;
                                            foreach (var extent in srcStream.Extents)
                                            {
                                                totalBytes += extent.Length;
                                            }

                                            DateTime startTime = DateTime.Now;
                                            pump.ProgressEvent += (o, e) => ShowProgress(fileSpecs[fileIndex].Name, totalBytes, startTime, o, e);
                                            pump.Run();
                                            Utilities.log("Disk image has been written successfully.");

                                            dstStream.Close();
                                            srcStream.Close();
                                        }
                                    }
                                }
                            }
                            break;
                    }

                    // This step runs only after the image was written without an exception. If any
                    // step throws, the outer catch is entered and this step does not run.
                    if (io_backupComponents != null)
                    {
                        // BackupComplete is sent through the async helper, telling VSS writers the
                        // copy is done before the snapshots are removed.
                        Functions.CallAsyncMethod(new Functions.VssAsyncMethod(io_backupComponents.BackupComplete));
                        Utilities.log("VSS Backup state: Complete");
                        long pnDeletedSnapshots = 0;
                        Guid failedSnapshotID = Guid.Empty;
                        Utilities.log("Deleting snapshot...");
                        // The whole set created earlier is deleted in one call, with the force
                        // flag set.
                        io_backupComponents.DeleteSnapshots(snapshotSetId, VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET, true, out pnDeletedSnapshots, out failedSnapshotID);
                        // An empty failed id means no snapshot reported a failure during deletion.
                        // Otherwise the id of the one that failed is logged.
                        if (failedSnapshotID == Guid.Empty)
                        {
                            Utilities.log(String.Format("{0} snapshot set has been deleted successfully!", pnDeletedSnapshots));
                        }
                        else
                        {
                            Utilities.log(String.Format("Snapshot set {0} has not been deleted", failedSnapshotID));
                        }
                        Utilities.log("Freeing resources...");
                        // The COM reference is released only if this really is a COM object.
                        if (Marshal.IsComObject(io_backupComponents)) Marshal.ReleaseComObject(io_backupComponents);
                        Utilities.log("All resources have been freed successfully.");
                    }

                    #region Preliminary Output Image Verification
                    // This runs only when the source-side hash succeeded. A format other than VHDX
                    // or VHD matches no case, so `matchHash` stays false.
                    if (isVerificable)
                    {
                        Utilities.log("Verifying backupped disk...");
                        switch (outputFormat.ToUpper())
                        {
                            case "VHDX":
                                {
                                    // The written image is reopened from `outputPath`, so the
                                    // check reads what really reached the file and not the
                                    // in-memory builder output.
                                    using (Vhdx.Disk newDisk = new Vhdx.Disk(outputPath, FileAccess.ReadWrite))
                                    {
                                        // The same zero-based partition index as on the source is
                                        // used. This relies on the image's partition table keeping
                                        // the source order.
                                        using (SparseStream verifyPartition = SparseStream.FromStream(newDisk.Partitions.Partitions[verifyPart].Open(), Ownership.None))
                                        {
                                            using (NtfsFileSystem fs = new NtfsFileSystem(verifyPartition))
                                            {
                                                string[] fileList = null;

                                                if (fileList == null)
                                                {
                                                    using (SHA256 sha256Hash = SHA256.Create())
                                                    {
                                                        using (SparseStream fileStream = fs.OpenFile(verifyFile, FileMode.Open, FileAccess.Read))
                                                        {
                                                            byte[] destinationHash = sha256Hash.ComputeHash(fileStream);
                                                            string destinationHash2 = BitConverter.ToString(destinationHash).Replace("-", "").ToLowerInvariant();

                                                            // The hash strings are compared as exact text. Both
                                                            // were made the same way, as lower-case hex without
                                                            // dashes.
                                                            if (sourceHash != destinationHash2)
                                                            {
                                                                Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                                                matchHash = false;
                                                            }
                                                            else
                                                            {
                                                                Utilities.log("Verification completed with success!");
                                                                matchHash = true;
                                                            }
                                                        }
                                                    }
                                                    // The partition stream and disk are closed here,
                                                    // inside the using blocks that also dispose of them.
                                                    verifyPartition.Close();
                                                    newDisk.Dispose();
                                                }
                                                else
                                                {
                                                    Utilities.log("Verification completed with error: file not found.");
                                                    matchHash = false;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            case "VHD":
                                {
                                    using (Vhd.Disk newDisk = new Vhd.Disk(outputPath, FileAccess.ReadWrite))
                                    {
                                        using (SparseStream verifyPartition = SparseStream.FromStream(newDisk.Partitions.Partitions[verifyPart].Open(), Ownership.None))
                                        {
                                            using (NtfsFileSystem fs = new NtfsFileSystem(verifyPartition))
                                            {
                                                string[] fileList = null;

                                                if (fileList == null)
                                                {
                                                    using (SHA256 sha256Hash = SHA256.Create())
                                                    {
                                                        using (SparseStream fileStream = fs.OpenFile(verifyFile, FileMode.Open, FileAccess.Read))
                                                        {
                                                            byte[] destinationHash = sha256Hash.ComputeHash(fileStream);
                                                            string destinationHash2 = BitConverter.ToString(destinationHash).Replace("-", "").ToLowerInvariant();

                                                            // This is the same comparison as in the VHDX case,
                                                            // made on the VHD file.
                                                            if (sourceHash != destinationHash2)
                                                            {
                                                                Utilities.log("Verification completed with error: hash of the files do not correspond.");
                                                                matchHash = false;
                                                            }
                                                            else
                                                            {
                                                                Utilities.log("Verification completed with success!");
                                                                matchHash = true;
                                                            }
                                                        }
                                                    }
                                                    verifyPartition.Close();
                                                    newDisk.Dispose();
                                                }
                                                else
                                                {
                                                    Utilities.log("Verification completed with error: file not found.");
                                                    matchHash = false;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                        }
                        // `verificationStatus` is updated only when verification ran. Otherwise it
                        // keeps whatever value it held before.
                        varglobal.verificationStatus = matchHash;
                    }
                    #endregion
                }

                Utilities.log("Backup completed successfully");

                // "O" marks success in both result fields. On the error path only `result` is set
                // to "E".
                varglobal.Risultato = "O";
                varglobal.result = "O";

                // The time is stored as 14 digits, from year down to second, so the text sorts in
                // time order.
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

            }
            catch (Exception ex)
            {
                // The message, stack trace and source go to the ini ERROR section as well as the
                // log, so a caller can read the failure without the log file.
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
                    // Any error while disposing is swallowed, so the recorded failure above is the
                    // one that stays.
                    if (objImp != null)
                    {
                        objImp.Dispose();
                    }
                }
                catch
                { }
            }




        }

    }
}
