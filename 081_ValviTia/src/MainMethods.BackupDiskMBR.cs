/*
 * Images a whole MBR disk into a VHDX, VHD or VMDK file with DiscUtils, reading NTFS volumes from
 * Volume Shadow Copy snapshots and copying other partitions raw. BackupDiskMBR first records its
 * parameters in the shared INI and optionally impersonates a user or connects to the output share.
 * It then picks a branch by format; each branch copies the source geometry, assigns a content
 * stream to each partition-table entry, and pumps the built image to outputPath. Snapshot volumes
 * go through an in-memory overlay, so the page file, the hibernation file and matching System
 * Volume Information files can be deleted and their clusters left out of the image without
 * touching the shadow copy. Errors are caught and reported through varglobal.Risultato and the INI
 * ERROR section.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.Cryptography;
using DiscUtils.Partitions;
using DiscUtils.Streams;
using DiskCloningClasses;
using ValviTia;
using DiscUtils;
using DiscUtils.Ntfs;
using System.Threading;
using System.Security.Principal;
using System.Management;
using ValviTia.Utility;

namespace ValviTia
{
    public partial class MainMethods
    {
        #region "BackupDISK"
        /// <summary>
        /// All inputs are strings. diskIndex is the physical disk number. volumesToSnapshot is a
        /// comma-separated positional list with one entry per source partition. CheckFile, when
        /// given, has the form disk|partition|path with a 1-based partition number. Nothing is
        /// thrown to the caller: failures end in the catch block at the bottom.
        /// </summary>
        internal static void BackupDiskMBR(string diskIndex, string partitions, string volumesToSnapshot, string winVolume, string winPartIndex,
            string outputFormat, string formatSubtype, string outputPath, string networkUser,
            string networkPass, string IMPusername, string IMPpassword, string CheckFile)
        {
            Utilities.log("Backup of MBR Disk to " + outputFormat + " format has started.");
            // The per-disk settings go into a section named after the disk, e.g. DISKDATA_1 for
            // diskIndex "1". STATUS records the current file and disk, and Status is set to "C"
            // before any work starts.
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "VolumeToSnapshot", volumesToSnapshot);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinVolume", winVolume);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinPartIndex", winPartIndex);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputFormat", outputFormat);
            varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputPath", outputPath);
            varglobal.ini.IniWriteValue("STATUS", "CurrentFile", outputPath);
            varglobal.ini.IniWriteValue("STATUS", "CurrentDisk", diskIndex);
            varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", "");
            varglobal.ini.IniWriteValue("STATUS", "Status", "C");
            uint diskIndex2;
            // If diskIndex is not a valid unsigned number, TryParse leaves diskIndex2 at 0, so the
            // VHDX and VHD branches then image disk 0.
            uint.TryParse(diskIndex, out diskIndex2);

            Impersonation imp = null;
            // Impersonation is tried only when both username and password are non-empty. A null
            // result is only logged, and the backup goes on under the current identity.
            if (!String.IsNullOrEmpty(IMPusername) && !String.IsNullOrEmpty(IMPpassword))
            {
                Utilities.log("Impersonation credentials passed to Ixlebex. Process will impersonate the user: " + IMPusername);
                imp = MyNetworkUtility.GetImpersonationRights(IMPusername, IMPpassword);
                if (imp == null)
                {
                    Utilities.log("Object Impersonation is null. Verify.");
                }
            }
            // The share connection is made for the folder part of outputPath before any file is
            // created there, and only when both network credentials are non-empty.
            if (!String.IsNullOrEmpty(networkUser) && !String.IsNullOrEmpty(networkPass))
            {
                Utilities.log("Network credentials passed to ValviTia. Connection will be created for destination path: " + Path.GetDirectoryName(outputPath));
                MyNetworkUtility.GetNetworkAccess(Path.GetDirectoryName(outputPath), networkUser, networkPass);
            }
            try
            {
                // Upper-casing makes the match case-insensitive, so "vhd" and "Vhd" both take the
                // VHD branch. A null outputFormat throws here and goes to the catch block.
                string format = (outputFormat.ToUpper());
                switch (format)
                {
                    case "VHDX": //VHDX
                    // VHDX shares its block with default, so any unrecognised format string, such
                    // as "IMG", produces a VHDX image.
                    default:
                        {

                            var builder = new DiscUtils.Vhdx.DiskBuilder();
                            // A dynamic VHDX allocates blocks only for data written to it, which
                            // is why partitions are later wrapped in sparse streams that report
                            // only the ranges in use.
                            builder.DiskType = DiscUtils.Vhdx.DiskType.Dynamic;
                            builder.GenericAdapterType = GenericDiskAdapterType.Ide;

                            // Split keeps empty entries, so positions line up with partition
                            // indices. For example, a list with three entries whose middle one is
                            // empty leaves partition 1 without content from the loop below.
                            var sourceVolume = volumesToSnapshot.Split(',');

                            Utilities.log("Volumes that will be snapshot: " + volumesToSnapshot);

                            IVssBackupComponents backupComponents = null;
                            List<CloneVolume> volumes;

                            uint sourceDiskIndex;
                            Utilities.log("Gathering volumes...");
                            // The returned CloneVolume list is what the snapshot set is created
                            // for and where each positional entry is later looked up by Path.
                            volumes = Functions.GatherVolumes(sourceVolume, out sourceDiskIndex);
                            Utilities.log("Volumes gathered successfully.");
                            // The caller's disk index wins over the one reported by GatherVolumes,
                            // so in this branch the partition table and the raw partitions come
                            // from diskIndex.
                            if (sourceDiskIndex != diskIndex2)
                            {
                                sourceDiskIndex = diskIndex2;
                            }
                            // These locals carry the optional verification across the backup: the
                            // source file's hash, whether to compare, the disk and 0-based
                            // partition taken from CheckFile, and the file path inside that
                            // partition.
                            String hash = "";

                            bool compareHash = false;
                            int diskID = 0;
                            var partID = 0;
                            String fileToCompare = "";
                            // The source disk stays open through building and pumping, because the
                            // partition-table builder and the raw partition streams read from it
                            // until the image file has been written.
                            using (var disk = new Disk(sourceDiskIndex))
                            {
                                // Don't dispose of this, as we don't own the stream
                                var biosPartTable = new DiscUtils.Partitions.BiosPartitionedDiskBuilder(disk);

                                // The geometry and capacity are captured before building so the
                                // image can reproduce the source layout. They are also stored
                                // under SOURCEDISK in the INI.
                                var oldBiosGeometry = disk.BiosGeometry;
                                var oldGeometry = disk.Geometry;
                                long capacity = disk.Capacity;

                                ValviTia.Utility.varglobal.ini.IniWriteValue("SOURCEDISK", "Capacity", disk.Capacity.ToString()); 
                                ValviTia.Utility.varglobal.ini.IniWriteValue("SOURCEDISK", "IdeGeometry", disk.Geometry.ToString()); 
                                ValviTia.Utility.varglobal.ini.IniWriteValue("SOURCEDISK", "BiosGeometry", disk.BiosGeometry.ToString()); 

                                Utilities.log("Starting preliminary image verification...");
                                if (!String.IsNullOrEmpty(CheckFile))
                                {
                                    // For CheckFile "1|2|\dir\file.bin" this gives diskID 1,
                                    // partID 1 (the second partition) and that path. A non-numeric
                                    // part or fewer than three parts throws outside the inner try,
                                    // so the whole backup ends in the outer catch.
                                    var parsed = CheckFile.Split('|');
                                     diskID = Int32.Parse(parsed[0]);
                                     partID = Int32.Parse(parsed[1]) - 1;
                                     fileToCompare = parsed[2];                              
                                }

                                // Verification is prepared only when the CheckFile disk is the
                                // disk being imaged.
                                if(diskID == sourceDiskIndex)
                                {
                                    compareHash = true;
                                    try
                                    {
                                        // The source partition is read directly, not from a
                                        // snapshot, and mounted as NTFS. Ownership.None leaves the
                                        // partition stream to the disk.
                                        using (var preliminaryDiskPartZeroStream = DiscUtils.Streams.SparseStream.FromStream(disk.Partitions[partID].Open(), Ownership.None))
                                        {
                                            using (DiscUtils.Ntfs.NtfsFileSystem ntfsDriveToCopy = new DiscUtils.Ntfs.NtfsFileSystem(preliminaryDiskPartZeroStream))
                                            {

                                                using (var sha256 = SHA256.Create())
                                                {
                                                    using (var stream = ntfsDriveToCopy.OpenFile(fileToCompare, FileMode.Open, FileAccess.Read))
                                                    {
                                                        var hashBytes = sha256.ComputeHash(stream);
                                                        // The 32-byte SHA-256 digest becomes 64 lowercase
                                                        // hex characters; for example, bytes 0xAB 0x01 give
                                                        // "ab01". This is the same format computed on the
                                                        // image afterwards, so the two strings can be
                                                        // compared directly.
                                                        hash = BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();
                                                    }
                                                }
                                            }
                                        }
                                        Utilities.log("Preliminary image verification completed.");
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure here only turns off the post-backup comparison
                                        // and marks verification as failed. The backup itself
                                        // continues.
                                        compareHash = false;
                                        varglobal.verificationStatus = false;
                                        Utilities.log("Unable to complete preliminary part of image verification.");
                                        Utilities.log(ex.Message);
                                        Utilities.log(ex.Source);
                                        Utilities.log(ex.StackTrace);
                                    }
                                }

                                // The image gets the source's physical geometry unchanged.
                                builder.Geometry = oldGeometry;

                                var translation = GeometryTranslation.Auto;
                                // Because translation starts as Auto, this test depends only on
                                // PreservesBiosGeometry. If the format keeps BIOS geometry, the
                                // source BIOS geometry is copied and no translation is needed;
                                // otherwise a BIOS geometry is derived from the physical one.
                                if (builder.PreservesBiosGeometry && translation == GeometryTranslation.Auto)
                                {
                                    builder.BiosGeometry = oldBiosGeometry;
                                    translation = GeometryTranslation.None;
                                }
                                else
                                {
                                    // Capacity 0 is passed, so the derived BIOS geometry comes
                                    // from the physical geometry and the Auto translation.
                                    builder.BiosGeometry = oldGeometry.Value.TranslateToBios(0, translation);
                                }

                                // When a translated BIOS geometry is used, the partition table's
                                // CHS values are rewritten to match it. Each snapshot volume's
                                // NTFS boot geometry is updated the same way in the loop below.
                                if (translation != GeometryTranslation.None)
                                {
                                    biosPartTable.UpdateBiosGeometry((DiscUtils.Geometry)builder.BiosGeometry);
                                }

                                // VSS is set up only when at least one volume was gathered.
                                // Otherwise backupComponents stays null, and snapshot completion
                                // and deletion are skipped after writing.
                                if (volumes.Count != 0)
                                {
                                    int result;
                                        // A 4-byte IntPtr means a 32-bit process, which uses the
                                        // 32-bit VSS creation entry point; a 64-bit process uses
                                        // the other one.
                                        if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                                        {
                                            result = NativeMethods.CreateVssBackupComponents(out backupComponents);
                                        }
                                        else
                                        {
                                            result = NativeMethods.CreateVssBackupComponents64(out backupComponents);
                                        }
                                    // One snapshot set covers all gathered volumes. VSS_BT_COPY is
                                    // a copy backup, which leaves the backup history of the files
                                    // unchanged. The set id goes into the class-level
                                    // snapshotSetId so the set can be deleted after the image is
                                    // written.
                                    snapshotSetId = Functions.CreateSnapshotSet(volumes, backupComponents, VSS_BACKUP_TYPE.VSS_BT_COPY, VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT.CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE, "", null);
                                    Utilities.log("Snapshot Set created successfully.");                                 
                                }
                                else
                                {
                                    backupComponents = null;
                                }

                                // mustAbort is cleared before the timer starts, so a flag left
                                // from an earlier run cannot stop this one. CheckForAbort then
                                // runs at once and every five seconds on a timer thread while the
                                // image is built and written.
                                varglobal.mustAbort = false;
                                timer = new Timer(delegate { CheckForAbort(); }, null, TimeSpan.Zero, TimeSpan.FromSeconds(5));
                                // i runs alongside the foreach so each entry's position can index
                                // the source partition list. Every path through the loop body
                                // increments it exactly once.
                                int i = 0;
                                var number_of_vol = 0;
                                foreach (var vol in sourceVolume)
                                {
                                    // An empty entry means the partition at this position gets no
                                    // content from this loop.
                                    if (String.IsNullOrEmpty(sourceVolume[i]))
                                    {
                                        Utilities.log("Skipping Partition " + i.ToString());
                                        i++;
                                        continue;
                                    }
                                    // Entries longer than three characters are treated as volume
                                    // paths to read from the snapshot. Shorter non-empty entries
                                    // go to the raw-copy branch, which uses i as the partition
                                    // index.
                                    if (!String.IsNullOrEmpty(sourceVolume[i]) && sourceVolume[i].Length > 3)
                                    {
                                        // The volume is found by an exact, case-sensitive Path
                                        // match against the gathered list.
                                        var volToBackup = volumes.Where(cv => cv.Path == sourceVolume[i]).FirstOrDefault();
                                        
                                        // The snapshot device is opened with the source extent's
                                        // length, so the content stream is the same size as the
                                        // source partition.
                                        var bkpVol = new Volume(volToBackup.SnapshotProperties.SnapshotDeviceObject, volToBackup.SourceExtent.ExtentLength, false);
                                        var _snapshotStream = new DiscUtils.Streams.SnapshotStream(bkpVol.Content, Ownership.None);
                                        // After Snapshot(), writes through _snapshotStream are
                                        // kept in memory and layered over the shadow copy for
                                        // later reads. The deletions and geometry update below
                                        // therefore change only this view, never the VSS snapshot
                                        // or the live volume.
                                        _snapshotStream.Snapshot();           

                                        byte[] bitmap;
                                        int clusterSize;
                                        using (DiscUtils.Ntfs.NtfsFileSystem snapshotNtfsDrive = new DiscUtils.Ntfs.NtfsFileSystem(_snapshotStream))
                                        {
                                            // Hidden files, system files and metafiles must be
                                            // visible, or the lookups for $Bitmap, the page file
                                            // and the hibernation file would not see them.
                                            snapshotNtfsDrive.NtfsOptions.HideSystemFiles = false;
                                            snapshotNtfsDrive.NtfsOptions.HideHiddenFiles = false;
                                            snapshotNtfsDrive.NtfsOptions.HideMetafiles = false;

                                            if (snapshotNtfsDrive.DirectoryExists("\\System Volume Information"))
                                            {
                                                // Files in System Volume Information whose names end
                                                // with the braced identifier are deleted in the
                                                // overlay, so their clusters become free in $Bitmap
                                                // and are left out of the image.
                                                var datifile = snapshotNtfsDrive.GetFiles("\\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}");
                                                foreach (var file in datifile)
                                                {
                                                    snapshotNtfsDrive.DeleteFile(file);
                                                }
                                            }

                                            // Deleting the page file and the hibernation file
                                            // frees their clusters. These deletions must come
                                            // before $Bitmap is read, or their contents would
                                            // still be copied.
                                            if (snapshotNtfsDrive.FileExists("\\Pagefile.sys"))
                                            {
                                                snapshotNtfsDrive.DeleteFile("\\Pagefile.sys");
                                            }

                                            if (snapshotNtfsDrive.FileExists("\\hiberfil.sys"))
                                            {
                                                snapshotNtfsDrive.DeleteFile("\\hiberfil.sys");
                                            }

                                            // $Bitmap holds one bit per cluster, set when the
                                            // cluster is in use. With 4096-byte clusters, for
                                            // example, one bitmap byte covers 8 clusters, or 32768
                                            // bytes of the volume.
                                            using (var bitmapStream = snapshotNtfsDrive.OpenFile(@"$Bitmap", FileMode.Open))
                                            {
                                                bitmap = new byte[bitmapStream.Length];
                                                int totalBytesRead = 0;
                                                // Read may return fewer bytes than asked for, so
                                                // reading continues at the running offset until it
                                                // returns 0. The array is sized to the stream
                                                // length, which must fit in an int.
                                                int bytesRead = bitmapStream.Read(bitmap, 0, bitmap.Length - totalBytesRead);
                                                while (bytesRead > 0)
                                                {
                                                    totalBytesRead += bytesRead;
                                                    bytesRead = bitmapStream.Read(bitmap, totalBytesRead, bitmap.Length - totalBytesRead);
                                                }
                                            }
                                            // The cluster size is read before the file system is
                                            // disposed, because it is passed with the bitmap to
                                            // BitmapToRanges after the using block ends.
                                            clusterSize = (int)snapshotNtfsDrive.ClusterSize;

                                            if (translation != GeometryTranslation.None)
                                            {
                                                // The boot-sector geometry is rewritten in the
                                                // overlay only, to match the translated BIOS
                                                // geometry of the image.
                                                snapshotNtfsDrive.UpdateBiosGeometry((DiscUtils.Geometry)builder.BiosGeometry);
                                            }
                                        }

                                        var rangeList = new List<StreamExtent>(Functions.BitmapToRanges(bitmap, clusterSize));
                                        // The ranges built from the bitmap become the declared
                                        // extents of a sparse view over the overlay, so only those
                                        // parts of the partition are reported as holding data when
                                        // the image is built.
                                        var snapshotInUseContent = SparseStream.FromStream(_snapshotStream, Ownership.None, rangeList);

                                        for (var s = 0; s < biosPartTable.PartitionTable.Partitions.Count; ++s)
                                        {
                                            var par = (biosPartTable.PartitionTable.Partitions[s]);
                                            // Partitions are matched by byte offset. A table entry
                                            // starting at sector 2048 begins at 2048 × 512 =
                                            // 1,048,576 bytes, and it gets this content only if
                                            // the volume's extent starts there.
                                            if (par.FirstSector * Sizes.Sector == volToBackup.SourceExtent.StartingOffset)
                                            {
                                                biosPartTable.SetPartitionContent(s, snapshotInUseContent);
                                            }
                                        }
                                        number_of_vol++;
                                        
                                    }
                                    else
                                    {
                                        // Other entries copy partition i raw from the live disk,
                                        // with the extents the wrapped stream reports. No snapshot
                                        // or bitmap filtering applies to them.
                                        var raw = SparseStream.FromStream(disk.Partitions.Partitions[i].Open(), Ownership.None);
                                        var rangeList = new List<StreamExtent>(raw.Extents);

                                        for (var s = 0; s < biosPartTable.PartitionTable.Partitions.Count; ++s)
                                        {
                                            var par = (biosPartTable.PartitionTable.Partitions[s]);
                                            // Both sides are start sectors scaled by the sector
                                            // size, so the content goes to the table entry at the
                                            // same disk position as partition i.
                                            if (par.FirstSector * Sizes.Sector == disk.Partitions.Partitions[i].FirstSector * Sizes.Sector)
                                            {
                                                biosPartTable.SetPartitionContent(s, raw);
                                            }
                                        }
                                    }
                                    i++;
                                
                                }

                                // Build joins the partition table and the content assigned to each
                                // entry into one disk-sized stream, so it must run after every
                                // SetPartitionContent call.
                                var content = biosPartTable.Build();

                                Utilities.log("Writing out disk images...");
                                var directory = Path.GetDirectoryName(outputPath);
                                var fileName = Path.GetFileNameWithoutExtension(outputPath);
                                builder.Content = (SparseStream)content;
                                // The format builder wraps that stream in the target container and
                                // returns the files to write. The output name without its
                                // extension is passed as the base name.
                                var fileSpecs = builder.Build(fileName).ToArray();

                                i = 0;
                                // Each returned file spec is opened and pumped into a FileStream
                                // created at outputPath with FileMode.Create, which replaces any
                                // existing file.
                                while (i < fileSpecs.Length)
                                {
                                    using (var input = (SparseStream)fileSpecs[i].OpenStream())
                                    {
                                        using (var output = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                        {
                                            var pump = new StreamPump();
                                            pump.InputStream = input;
                                            pump.OutputStream = output;
                                            // totalBytes sums only the stream's extents; extents
                                            // of 4 MiB and 1 MiB give 5,242,880. Progress is
                                            // therefore measured against data that is present, not
                                            // against the full virtual disk size.
                                            long totalBytes = 0;
                                            foreach (var inputExtent in input.Extents)
                                            {
                                                totalBytes += inputExtent.Length;
                                            }

                                            Console.WriteLine();
                                            var now = DateTime.Now;
                                            // The handler captures i. It still holds this spec's
                                            // index while Run executes, because i is incremented
                                            // only after the using blocks close.
                                            pump.ProgressEvent += (o, e) => ShowProgress(fileSpecs[i].Name, totalBytes, now, o, e);

                                            // Run copies input to output. The lines after it run
                                            // only once this file is complete.
                                            pump.Run();

                                            Utilities.log("Partition/Volume has been written successfully.");

                                            output.Close();
                                            input.Close();


                                        }
                                    }
                                    i++;
                                }
                            }

                            Utilities.log("All partitions/volumes have been written successfully.");
                            // Completion and snapshot deletion come after the source disk and the
                            // output file are closed, because the snapshot device is read until
                            // the pump finishes.
                            if (backupComponents != null)
                            {
                                // BackupComplete is passed to CallAsyncMethod instead of being
                                // called directly.
                                Functions.CallAsyncMethod(backupComponents.BackupComplete);
                                Utilities.log("VSS Backup state: Complete");

                                //DELETE SNAPSHOT
                                long snapshotDeleted = 0;
                                Guid nondeletedSnapshotID;

                                Utilities.log("Deleting snapshot...");
                                // The whole snapshot set is deleted by its id, with force delete
                                // set to true.
                                backupComponents.DeleteSnapshots(snapshotSetId, (int)VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET, true, out snapshotDeleted, out nondeletedSnapshotID);
                                if (snapshotDeleted == 0)
                                {
                                    Utilities.log("Snapshot has been deleted successfully!");
                                }
       
                                Utilities.log("Freeing resources...");
                                if (Marshal.IsComObject(backupComponents)) Marshal.ReleaseComObject(backupComponents);
                                Utilities.log("All resources have been freed successfully.");
                               
                            }

                            // The same 0-based partID is used on the written image as on the
                            // source, which relies on the image's partition table being a copy of
                            // the source table.
                            if (compareHash)
                            { 
                                Utilities.log("Verifying backupped disk...");

                                // The finished file is reopened with the DiscUtils VHDX reader,
                                // and the partition is mounted as NTFS to hash the same path that
                                // was hashed on the source.
                                using (var destinationVhdx = new DiscUtils.Vhdx.Disk(outputPath, FileAccess.ReadWrite))
                                {
                                    using (var diskPartZeroStream = DiscUtils.Streams.SparseStream.FromStream(destinationVhdx.Partitions.Partitions[partID].Open(), Ownership.None))
                                    {
                                        using (DiscUtils.Ntfs.NtfsFileSystem ntfsDriveToCopy = new DiscUtils.Ntfs.NtfsFileSystem(diskPartZeroStream))
                                        {
                                            string[] files = null;

                                            if (files == null)
                                            {
                                                using (var sha256 = SHA256.Create())
                                                {
                                                    using (var stream = ntfsDriveToCopy.OpenFile(fileToCompare, FileMode.Open, FileAccess.Read))
                                                    {
                                                        var hashBytes = sha256.ComputeHash(stream);
                                                        String hash_check = BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();
                                                        // Any difference between the two hex strings marks
                                                        // verification as failed. Only equal strings set
                                                        // verificationStatus to true.
                                                        if (hash != hash_check)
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
                                                diskPartZeroStream.Close();
                                                destinationVhdx.Dispose();
                                            }
                                            else
                                            {
                                                Utilities.log("Verification completed with error: file not found.");
                                                varglobal.verificationStatus = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // Follows the VHDX flow step by step, but builds a dynamic VHD and does not
                    // start the abort-polling timer.
                    case "VHD": //VHD
                        {
                            var builder = new DiscUtils.Vhd.DiskBuilder();
                            builder.DiskType = DiscUtils.Vhd.FileType.Dynamic;
                            // As in the VHDX branch, the IDE adapter type is recorded in the image
                            // metadata.
                            builder.GenericAdapterType = GenericDiskAdapterType.Ide;

                            var sourceVolume = volumesToSnapshot.Split(',');

                            IVssBackupComponents backupComponents = null;
                            List<CloneVolume> volumes;

                            uint sourceDiskIndex;
                            Utilities.log("Gathering volumes...");
                            // The gathered volumes drive both snapshot creation and the Path
                            // lookups in the positional loop.
                            volumes = Functions.GatherVolumes(sourceVolume, out sourceDiskIndex);
                            Utilities.log("Volumes gathered successfully.");
                            // The caller's disk index overrides the index reported by
                            // GatherVolumes, as in the VHDX branch.
                            if (sourceDiskIndex != diskIndex2)
                            {
                                sourceDiskIndex = diskIndex2;
                            }
                            String hash = "";

                            bool compareHash = false;
                            int diskID = 0;
                            var partID = 0;
                            String fileToCompare = "";

                            // The disk stays open until the image is written, because raw
                            // partition streams and the table builder read from it.
                            using (var disk = new Disk(sourceDiskIndex))
                            {
                                // Don't dispose of this, as we don't own the stream
                                var biosPartTable = new DiscUtils.Partitions.BiosPartitionedDiskBuilder(disk);

                                var oldBiosGeometry = disk.BiosGeometry;
                                var oldGeometry = disk.Geometry;
                                long capacity = disk.Capacity;


                                ValviTia.Utility.varglobal.ini.IniWriteValue("SOURCEDISK", "Capacity", disk.Capacity.ToString());
                                ValviTia.Utility.varglobal.ini.IniWriteValue("SOURCEDISK", "IdeGeometry", disk.Geometry.ToString());
                                ValviTia.Utility.varglobal.ini.IniWriteValue("SOURCEDISK", "BiosGeometry", disk.BiosGeometry.ToString());

                                Utilities.log("Starting preliminary image verification...");
                                if (!String.IsNullOrEmpty(CheckFile))
                                {
                                    // The same disk|partition|path parsing applies; the partition
                                    // number becomes a 0-based index, and parse errors end the
                                    // backup in the outer catch.
                                    var parsed = CheckFile.Split('|');
                                    diskID = Int32.Parse(parsed[0]);
                                    partID = Int32.Parse(parsed[1]) - 1;
                                    fileToCompare = parsed[2];
                                }

                                // The source file is hashed only when the CheckFile disk matches
                                // the disk being imaged.
                                if (diskID == sourceDiskIndex)
                                {
                                    compareHash = true;
                                    try
                                    {
                                        using (var preliminaryDiskPartZeroStream = DiscUtils.Streams.SparseStream.FromStream(disk.Partitions[partID].Open(), Ownership.None))
                                        {
                                            using (DiscUtils.Ntfs.NtfsFileSystem ntfsDriveToCopy = new DiscUtils.Ntfs.NtfsFileSystem(preliminaryDiskPartZeroStream))
                                            {

                                                using (var sha256 = SHA256.Create())
                                                {
                                                    using (var stream = ntfsDriveToCopy.OpenFile(fileToCompare, FileMode.Open, FileAccess.Read))
                                                    {
                                                        var hashBytes = sha256.ComputeHash(stream);
                                                        hash = BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();
                                                    }
                                                }
                                            }
                                        }
                                        Utilities.log("Preliminary image verification completed.");
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed source hash disables the later comparison but
                                        // does not stop the backup.
                                        compareHash = false;
                                        varglobal.verificationStatus = false;
                                        Utilities.log("Unable to complete preliminary part of image verification.");
                                        Utilities.log(ex.Message);
                                        Utilities.log(ex.Source);
                                        Utilities.log(ex.StackTrace);
                                    }
                                }

                                builder.Geometry = oldGeometry;

                                var translation = GeometryTranslation.Auto;
                                // With translation starting as Auto, only PreservesBiosGeometry
                                // decides between copying the source BIOS geometry and deriving
                                // one.
                                if (builder.PreservesBiosGeometry && translation == GeometryTranslation.Auto)
                                {
                                    builder.BiosGeometry = oldBiosGeometry;
                                    translation = GeometryTranslation.None;
                                }
                                else
                                {
                                    builder.BiosGeometry = oldGeometry.Value.TranslateToBios(0, translation);
                                }

                                // The partition table is rewritten only when a translated BIOS
                                // geometry is used.
                                if (translation != GeometryTranslation.None)
                                {
                                    biosPartTable.UpdateBiosGeometry((DiscUtils.Geometry)builder.BiosGeometry);
                                }

                                // With no gathered volumes, no VSS object is created and the
                                // cleanup block after writing is skipped.
                                if (volumes.Count != 0)
                                {
                                    int result;
                                        // The pointer size selects the 32-bit or the 64-bit VSS
                                        // creation entry point.
                                        if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                                        {
                                            result = NativeMethods.CreateVssBackupComponents(out backupComponents);
                                        }
                                        else
                                        {
                                            result = NativeMethods.CreateVssBackupComponents64(out backupComponents);
                                        }
                                    // The set id is stored in snapshotSetId for deletion after the
                                    // image is written.
                                    snapshotSetId = Functions.CreateSnapshotSet(volumes, backupComponents, VSS_BACKUP_TYPE.VSS_BT_COPY, VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT.CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE, "", null);
                                    Utilities.log("Snapshot Set created successfully.");
                                }
                                else
                                {
                                    backupComponents = null;
                                }

                                // i tracks the entry's position so short entries can index
                                // disk.Partitions.Partitions directly.
                                var i = 0;
                                foreach (var vol in sourceVolume)
                                {
                                    if (String.IsNullOrEmpty(sourceVolume[i]))
                                    {
                                        Utilities.log("Skipping Partition " + i.ToString());
                                        i++;
                                        continue;
                                    }
                                    // Entries longer than three characters are snapshot volumes;
                                    // other non-empty entries are copied raw as partition i.
                                    if (!String.IsNullOrEmpty(sourceVolume[i]) && sourceVolume[i].Length > 3)
                                    {
                                        var volToBackup = volumes.Where(cv => cv.Path == sourceVolume[i]).FirstOrDefault();
                                        var bkpVol = new Volume(volToBackup.SnapshotProperties.SnapshotDeviceObject, volToBackup.SourceExtent.ExtentLength, false);

                                        var _snapshotStream = new DiscUtils.Streams.SnapshotStream(bkpVol.Content, Ownership.None);
                                        // The overlay keeps the deletions and geometry changes
                                        // below out of the VSS snapshot.
                                        _snapshotStream.Snapshot();

                                        byte[] bitmap;
                                        int clusterSize;
                                        // Visible metafiles are needed to open $Bitmap and to find
                                        // the system files.
                                        using (DiscUtils.Ntfs.NtfsFileSystem snapshotNtfsDrive = new DiscUtils.Ntfs.NtfsFileSystem(_snapshotStream))
                                        {
                                            snapshotNtfsDrive.NtfsOptions.HideSystemFiles = false;
                                            snapshotNtfsDrive.NtfsOptions.HideHiddenFiles = false;
                                            snapshotNtfsDrive.NtfsOptions.HideMetafiles = false;

                                            if (snapshotNtfsDrive.DirectoryExists("\\System Volume Information"))
                                            {
                                                var datifile = snapshotNtfsDrive.GetFiles("\\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}");
                                                foreach (var file in datifile)
                                                {
                                                    snapshotNtfsDrive.DeleteFile(file);
                                                }
                                            }

                                            // Deleting these files in the overlay frees their
                                            // clusters before $Bitmap is read, so their contents
                                            // are skipped.
                                            if (snapshotNtfsDrive.FileExists("\\Pagefile.sys"))
                                            {
                                                snapshotNtfsDrive.DeleteFile("\\Pagefile.sys");
                                            }

                                            if (snapshotNtfsDrive.FileExists("\\hiberfil.sys"))
                                            {
                                                snapshotNtfsDrive.DeleteFile("\\hiberfil.sys");
                                            }


                                            using (var bitmapStream = snapshotNtfsDrive.OpenFile(@"$Bitmap", FileMode.Open))
                                            {
                                                bitmap = new byte[bitmapStream.Length];
                                                int totalBytesRead = 0;
                                                // The loop keeps reading until Read returns 0,
                                                // filling the whole bitmap even when a call returns
                                                // fewer bytes than asked for.
                                                int bytesRead = bitmapStream.Read(bitmap, 0, bitmap.Length - totalBytesRead);
                                                while (bytesRead > 0)
                                                {
                                                    totalBytesRead += bytesRead;
                                                    bytesRead = bitmapStream.Read(bitmap, totalBytesRead, bitmap.Length - totalBytesRead);
                                                }
                                            }
                                            // The cluster size must be read before the file system
                                            // is disposed; it is needed after the using block.
                                            clusterSize = (int)snapshotNtfsDrive.ClusterSize;

                                            if (translation != GeometryTranslation.None)
                                            {
                                                snapshotNtfsDrive.UpdateBiosGeometry((DiscUtils.Geometry)builder.BiosGeometry);
                                            }
                                        }

                                        

                                        var rangeList = new List<StreamExtent>(Functions.BitmapToRanges(bitmap, clusterSize));
                                        // Only the ranges derived from the bitmap are declared as
                                        // data in the sparse view handed to the partition builder.
                                        var snapshotInUseContent = SparseStream.FromStream(_snapshotStream, Ownership.None, rangeList);

                                        for (var s = 0; s < biosPartTable.PartitionTable.Partitions.Count; ++s)
                                        {
                                            var par = (biosPartTable.PartitionTable.Partitions[s]);
                                            // Content is assigned to the table entry whose start
                                            // sector times the sector size equals the volume's
                                            // starting offset.
                                            if (par.FirstSector * Sizes.Sector == volToBackup.SourceExtent.StartingOffset)
                                            {
                                                biosPartTable.SetPartitionContent(s, snapshotInUseContent);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Raw copies read partition i from the live disk with no
                                        // snapshot and no bitmap filtering.
                                        var raw = SparseStream.FromStream(disk.Partitions.Partitions[i].Open(), Ownership.None);
                                        var rangeList = new List<StreamExtent>(raw.Extents);

                                        for (var s = 0; s < biosPartTable.PartitionTable.Partitions.Count; ++s)
                                        {
                                            var par = (biosPartTable.PartitionTable.Partitions[s]);
                                            if (par.FirstSector * Sizes.Sector == disk.Partitions.Partitions[i].FirstSector * Sizes.Sector)
                                            {
                                                biosPartTable.SetPartitionContent(s, raw);
                                            }
                                        }
                                    }
                                    i++;
                                }

                                // Every partition must have its content set before Build is
                                // called.
                                var content = biosPartTable.Build();

                                Utilities.log("Writing out disk images...");
                                var directory = Path.GetDirectoryName(outputPath);
                                var fileName = Path.GetFileNameWithoutExtension(outputPath);
                                builder.Content = (SparseStream)content;
                                // The VHD builder returns the file specs to write for the
                                // assembled disk stream.
                                var fileSpecs = builder.Build(fileName).ToArray();

                                i = 0;
                                while (i < fileSpecs.Length)
                                {
                                    using (var input = (SparseStream)fileSpecs[i].OpenStream())
                                    {
                                        using (var output = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                        {
                                            var pump = new StreamPump();
                                            pump.InputStream = input;
                                            pump.OutputStream = output;
                                            long totalBytes = 0;
                                            // Progress totals count only the extents that hold
                                            // data.
                                            foreach (var inputExtent in input.Extents)
                                            {
                                                totalBytes += inputExtent.Length;
                                            }

                                            Console.WriteLine();
                                            var now = DateTime.Now;
                                            // i is captured, and it stays equal to this spec's
                                            // index until Run returns.
                                            pump.ProgressEvent += (o, e) => ShowProgress(fileSpecs[i].Name, totalBytes, now, o, e);

                                            pump.Run();

                                            Utilities.log("Partition/Volume has been written successfully.");

                                            output.Close();
                                            input.Close();
                                           
                                           

                                        }
                                    }
                                    i++;
                                }
                            }

                            Utilities.log("All partitions/volumes have been written successfully.");

                            // VSS cleanup runs only when a snapshot set was created, after every
                            // file has been written.
                            if (backupComponents != null)
                            {
                                Utilities.log("Calling Backup Complete");
                                Functions.CallAsyncMethod(backupComponents.BackupComplete);
                                Utilities.log("VSS Backup state: Complete");

                                //DELETE SNAPSHOT
                                long snapshotDeleted = 0;
                                Guid nondeletedSnapshotID;

                                Utilities.log("Deleting snapshot...");
                                // The entire snapshot set is deleted, with forced deletion.
                                backupComponents.DeleteSnapshots(snapshotSetId, (int)VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET, true, out snapshotDeleted, out nondeletedSnapshotID);
                                if (snapshotDeleted == 0)
                                {
                                    Utilities.log("Snapshot has been deleted successfully!");
                                }
                                

                                Utilities.log("Freeing resources...");
                                // The COM reference is released only for a real COM object.
                                if (Marshal.IsComObject(backupComponents)) Marshal.ReleaseComObject(backupComponents);
                                Utilities.log("All resources have been freed successfully.");
                                
                            }
                            // The written VHD is checked only when the source hash was computed
                            // without error.
                            if (compareHash)
                            {
                                Utilities.log("Verifying backupped disk...");

                                // The image is opened with the DiscUtils VHD reader, and partition
                                // partID is mounted to hash the same file as on the source.
                                using (var destinationVhdx = new DiscUtils.Vhd.Disk(outputPath, FileAccess.ReadWrite))
                                {
                                    using (var diskPartZeroStream = DiscUtils.Streams.SparseStream.FromStream(destinationVhdx.Partitions.Partitions[partID].Open(), Ownership.None))
                                    {
                                        using (DiscUtils.Ntfs.NtfsFileSystem ntfsDriveToCopy = new DiscUtils.Ntfs.NtfsFileSystem(diskPartZeroStream))
                                        {
                                            string[] files = null;

                                            if (files == null)
                                            {
                                                using (var sha256 = SHA256.Create())
                                                {
                                                    using (var stream = ntfsDriveToCopy.OpenFile(fileToCompare, FileMode.Open, FileAccess.Read))
                                                    {
                                                        var hashBytes = sha256.ComputeHash(stream);
                                                        String hash_check = BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();
                                                        // A hash mismatch sets verificationStatus to false;
                                                        // a match sets it to true.
                                                        if (hash != hash_check)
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
                                            else
                                            {
                                                Utilities.log("Verification completed with error: file not found.");
                                                varglobal.verificationStatus = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // Images every gathered volume from its snapshot instead of walking the
                    // positional list, so empty and short entries are not handled separately and
                    // no raw partitions are assigned here. It uses the disk index reported by
                    // GatherVolumes, and it creates a VSS snapshot set without first checking the
                    // volume count.
                    case "VMDK": //VMDK
                        {
                            var builder = new DiscUtils.Vmdk.DiskBuilder();
                            // VmfsSparse selects that VMDK sparse layout for the output.
                            builder.DiskType = DiscUtils.Vmdk.DiskCreateType.VmfsSparse;
                            builder.GenericAdapterType = GenericDiskAdapterType.Ide;

                            var sourceVolume = volumesToSnapshot.Split(',');

                            uint sourceDiskIndex;
                            List<CloneVolume> volumes = Functions.GatherVolumes(sourceVolume, out sourceDiskIndex);

                            BiosPartitionedDiskBuilder biosPartTable;
                            Geometry oldBiosGeometry;
                            Geometry oldGeometry;
                            long capacity;
                            // The geometry, BIOS geometry and capacity are read inside the using
                            // block and kept in outer variables for the steps that follow.
                            using (var disk = new Disk(sourceDiskIndex))
                            {
                                // Don't dispose of this, as we don't own the stream
                                biosPartTable = new DiscUtils.Partitions.BiosPartitionedDiskBuilder(disk);

                                oldBiosGeometry = disk.BiosGeometry;
                                // Here the physical geometry is cast to a plain Geometry, so
                                // TranslateToBios below is called without .Value.
                                oldGeometry = (DiscUtils.Geometry)disk.Geometry;
                                capacity = disk.Capacity;
                            }
                            builder.Geometry = oldGeometry;

                            var translation = GeometryTranslation.Auto;
                            // As in the other branches, only PreservesBiosGeometry decides between
                            // copying the source BIOS geometry and translating a new one.
                            if (builder.PreservesBiosGeometry && translation == GeometryTranslation.Auto)
                            {
                                builder.BiosGeometry = oldBiosGeometry;
                                translation = GeometryTranslation.None;
                            }
                            else
                            {
                                builder.BiosGeometry = oldGeometry.TranslateToBios(0, translation);
                            }

                            if (translation != GeometryTranslation.None)
                            {
                                biosPartTable.UpdateBiosGeometry((DiscUtils.Geometry)builder.BiosGeometry);
                            }

                            int result;
                            IVssBackupComponents backupComponents;
                            // The pointer size picks the 32-bit or the 64-bit VSS creation entry
                            // point.
                            if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                            {
                                result = NativeMethods.CreateVssBackupComponents(out backupComponents);
                            }
                            else
                            {
                                result = NativeMethods.CreateVssBackupComponents64(out backupComponents);
                            }
                            // The set id goes into the class-level snapshotSetId, shared with the
                            // other branches.
                            snapshotSetId = Functions.CreateSnapshotSet(volumes, backupComponents, VSS_BACKUP_TYPE.VSS_BT_COPY, VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT.CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE, "", null);

                            // Each gathered volume is read from its snapshot device through an
                            // overlay, like the snapshot volumes in the other branches.
                            foreach (var vol in volumes)
                            {
                                var bkpVol = new Volume(vol.SnapshotProperties.SnapshotDeviceObject, vol.SourceExtent.ExtentLength, false);

                                var _snapshotStream = new DiscUtils.Streams.SnapshotStream(bkpVol.Content, Ownership.None);
                                _snapshotStream.Snapshot();

                                byte[] bitmap;
                                int clusterSize;
                                using (DiscUtils.Ntfs.NtfsFileSystem snapshotNtfsDrive = new DiscUtils.Ntfs.NtfsFileSystem(_snapshotStream))
                                {
                                    snapshotNtfsDrive.NtfsOptions.HideSystemFiles = false;
                                    snapshotNtfsDrive.NtfsOptions.HideHiddenFiles = false;
                                    snapshotNtfsDrive.NtfsOptions.HideMetafiles = false;

                                    // Matching files in System Volume Information are deleted in
                                    // the overlay, freeing their clusters before the bitmap is
                                    // read.
                                    var datifile = snapshotNtfsDrive.GetFiles("\\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}");
                                    foreach (var file in datifile)
                                    {
                                        snapshotNtfsDrive.DeleteFile(file);
                                    }

                                    if (snapshotNtfsDrive.FileExists("\\Pagefile.sys"))
                                    {
                                        snapshotNtfsDrive.DeleteFile("\\Pagefile.sys");
                                    }

                                    if (snapshotNtfsDrive.FileExists("\\hiberfil.sys"))
                                    {
                                        snapshotNtfsDrive.DeleteFile("\\hiberfil.sys");
                                    }

                                    // $Bitmap is read in full after the deletions, so freed
                                    // clusters are not reported as in use.
                                    using (var bitmapStream = snapshotNtfsDrive.OpenFile(@"$Bitmap", FileMode.Open))
                                    {
                                        bitmap = new byte[bitmapStream.Length];
                                        int totalBytesRead = 0;
                                        int bytesRead = bitmapStream.Read(bitmap, 0, bitmap.Length - totalBytesRead);
                                        while (bytesRead > 0)
                                        {
                                            totalBytesRead += bytesRead;
                                            bytesRead = bitmapStream.Read(bitmap, totalBytesRead, bitmap.Length - totalBytesRead);
                                        }
                                    }
                                    // The cluster size is kept for BitmapToRanges after the file
                                    // system is disposed.
                                    clusterSize = (int)snapshotNtfsDrive.ClusterSize;

                                    if (translation != GeometryTranslation.None)
                                    {
                                        snapshotNtfsDrive.UpdateBiosGeometry((DiscUtils.Geometry)builder.BiosGeometry);
                                    }
                                }

                                var rangeList = new List<StreamExtent>(Functions.BitmapToRanges(bitmap, clusterSize));
                                // Only the bitmap-derived ranges are declared as data in the
                                // sparse content for this partition.
                                var snapshotInUseContent = SparseStream.FromStream(_snapshotStream, Ownership.None, rangeList);

                                for (var i = 0; i < biosPartTable.PartitionTable.Partitions.Count; ++i)
                                {
                                    var par = (biosPartTable.PartitionTable.Partitions[i]);
                                    // A table entry gets this content when its start sector times
                                    // the sector size equals the volume's starting offset.
                                    if (par.FirstSector * Sizes.Sector == vol.SourceExtent.StartingOffset)
                                    {
                                        biosPartTable.SetPartitionContent(i, snapshotInUseContent);
                                    }
                                }
                            }

                            // Build runs after content has been assigned for every gathered
                            // volume.
                            var content = biosPartTable.Build();

                            var directory = Path.GetDirectoryName(outputPath);
                            var fileName = Path.GetFileNameWithoutExtension(outputPath);
                            builder.Content = (SparseStream)content;
                            // The VMDK builder turns the disk stream into the file specs to write,
                            // using the output name without its extension as the base name.
                            var fileSpecs = builder.Build(fileName).ToArray();

                            var i_ = 0;
                            // i_ indexes the specs and is captured by the progress handler; it
                            // changes only after each pump finishes.
                            while (i_ < fileSpecs.Length)
                            {
                                using (var input = (SparseStream)fileSpecs[i_].OpenStream())
                                {
                                    using (var output = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                    {
                                        var pump = new StreamPump();
                                        pump.InputStream = input;
                                        pump.OutputStream = output;
                                        long totalBytes = 0;
                                        // Progress totals cover only the extents that hold data.
                                        foreach (var inputExtent in input.Extents)
                                        {
                                            totalBytes += inputExtent.Length;
                                        }

                                        Console.WriteLine();
                                        var now = DateTime.Now;
                                        pump.ProgressEvent += (o, e) => ShowProgress(fileSpecs[i_].Name, totalBytes, now, o, e);

                                        // Each spec's stream is pumped into a FileStream created
                                        // at outputPath.
                                        pump.Run();
                                    }
                                }
                                i_++;
                            }
                        }
                        break;
                }

                // Reaching this line means the chosen branch finished without throwing, so "O" is
                // stored in Risultato.
                ValviTia.Utility.varglobal.Risultato = "O";
            }
            catch (Exception ex)
            {
                // Any exception from the branches ends here, including parse errors from
                // CheckFile. The message, stack trace and source go to the globals, the INI ERROR
                // section and the log, and Risultato is set to "E".
                ValviTia.Utility.varglobal.Risultato = "E";
                ValviTia.Utility.varglobal.error_message = ex.Message;
                ValviTia.Utility.varglobal.Error = ex.Message;
                ValviTia.Utility.varglobal.ini.IniWriteValue("ERROR", "Message", ex.Message);
                ValviTia.Utility.varglobal.ini.IniWriteValue("ERROR", "Stacktrace", ex.StackTrace);
                ValviTia.Utility.varglobal.ini.IniWriteValue("ERROR", "Source", ex.Source);
                Utilities.log("Error Message: " + ex.Message);
                Utilities.log("Error StackTrace: " + ex.StackTrace);
                Utilities.log("Error Source: " + ex.Source);
               
                try
                {
                    // The impersonation object is disposed in this handler, and any exception from
                    // Dispose is swallowed so it cannot replace the error already recorded.
                    if (imp != null)
                    { imp.Dispose(); }
                }
                catch { }
            }
        }
    #endregion
    }
}
