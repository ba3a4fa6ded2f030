/*
 * Backs up an MBR-partitioned physical disk into a VHDX, VHD or VMDK image, with VHDX also serving
 * any unrecognised format string. Each branch copies the source disk's partition table and
 * geometry into a DiscUtils builder and snapshots the listed volumes through VSS. Each snapshotted
 * NTFS volume is supplied as a sparse stream of only its in-use clusters, and each short list
 * entry as the raw source partition at the same position. The built disk is pumped into the output
 * file. The VHDX and VHD branches then complete the VSS backup, delete the snapshot set and
 * optionally compare a check file's SHA-256 on source and image.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using ValviTia.CBT;
using System.Runtime.InteropServices;
using DiscUtils;
using DiscUtils.Ntfs;
using DiscUtils.Streams;
using DiscUtils.Partitions;
namespace ValviTia
{
    public partial class MainMethods
    {
        #region CloneDiskMBR
	/// <summary>
	/// Every argument arrives as a string. volumesToSnapshot is a comma-separated list whose
	/// positions line up with the source disk's partitions. CheckFile, when not empty, has the form
	/// disk|partition|path, with a 1-based partition number. Errors are not thrown to the caller:
	/// they end in the catch at the bottom, which records them in Utility.varglobal, the ini and
	/// the log.
	/// </summary>
	internal static void CloneDiskMBR(string diskIndex, string partitions, string volumesToSnapshot, string winVolume, string winPartIndex, string outputFormat, string formatSubtype, string outputPath, string networkUser, string networkPass, string IMPusername, string IMPpassword, string CheckFile)
      {
                Utilities.log("Backup of MBR Disk to " + outputFormat + " format has started."); 
                // Job parameters go under a section named after the disk, so diskIndex "1" writes
                // to DISKDATA_1. Jobs for different disks keep separate entries, while a second
                // job for the same disk overwrites the keys of the first.
                Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "VolumeToSnapshot", volumesToSnapshot);
                Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinVolume", winVolume);
                Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinPartIndex-From1toN", winPartIndex);
                Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputFormat", outputFormat);
                Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputPath", outputPath);

                // The STATUS section describes the job in progress: the output file and disk are
                // set, the partition is cleared and Status becomes "C" before any disk is touched.
                // The ini therefore shows this state even if the work fails right after.
                Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentFile", outputPath);
                Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentDisk", diskIndex);
                Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", "");
                Utility.varglobal.ini.IniWriteValue("STATUS", "Status", "C");
                uint diskIndexInt;
                // The result of TryParse is not checked. A diskIndex that is not an unsigned
                // number, such as "abc" or "-1", leaves diskIndexInt at 0, and the VHDX and VHD
                // branches then clone disk 0.
                uint.TryParse(diskIndex, out diskIndexInt);
                Impersonation Imp = null;
                // Impersonation is attempted only when both user name and password are non-empty.
                // A null result from GetImpersonationRights is logged, and the backup carries on
                // regardless.
                if (!String.IsNullOrEmpty(IMPusername) && !String.IsNullOrEmpty(IMPpassword))
                {
                    Utilities.log("Impersonation credentials passed to Ixlebex. Process will impersonate the user: " + IMPusername);
                    Imp = MyNetworkUtility.GetImpersonationRights(IMPusername, IMPpassword);
                    if (Imp == null)
                    {
                        Utilities.log("Object Impersonation is null. Verify.");
                    }
                }

                // Network access is requested for the folder part of outputPath, so an output path
                // ending in \images\disk1.vhdx opens the folder ending in \images. As with
                // impersonation, this happens only when both credentials are non-empty.
                if (!String.IsNullOrEmpty(networkUser) && !String.IsNullOrEmpty(networkPass))
                {
                    Utilities.log("Network credentials passed to ValviTia. Connection will be created for destination path: " + Path.GetDirectoryName(outputPath));
                    MyNetworkUtility.GetNetworkAccess(Path.GetDirectoryName(outputPath), networkUser, networkPass);
                }

                // Everything that follows runs inside one try. An exception from gathering
                // volumes, VSS, NTFS reading, image writing or the final verification stops the
                // whole backup and lands in the catch that sets Risultato to "E".
                try
                {
                    
                    // The match is case-insensitive through ToUpper, and default shares the VHDX
                    // block. So "vhdx", "Vhdx" and an unknown string such as "QCOW2" all produce a
                    // VHDX image. A null outputFormat throws here and goes to the catch.
                    switch (outputFormat.ToUpper())
                    {
                        case "VHDX":
                        default:
                            {
                                // The VHDX builder is set to a dynamic disk with an IDE adapter
                                // type. Its geometry and content are filled in further down, once
                                // the source disk is open.
                                DiscUtils.Vhdx.DiskBuilder dspec = new DiscUtils.Vhdx.DiskBuilder();
                                dspec.DiskType = DiscUtils.Vhdx.DiskType.Dynamic;
                                dspec.GenericAdapterType = DiscUtils.GenericDiskAdapterType.Ide;
                                // Empty entries survive the split. A list with two volume paths
                                // and nothing between them, such as "P1,,P2", gives three entries.
                                // The empty one keeps index 1 and is later copied as the raw
                                // partition at index 1 of the source disk.
                                string[] sourceVolume = volumesToSnapshot.Split(',');
                                Utilities.log("Gathering volumes..."); 
                                uint diskId;
                                // GatherVolumes yields the snapshot descriptors that the loop
                                // below looks up by Path. Through diskId it also reports the disk
                                // it found them on.
                                var adds = DiskCloningClasses.Functions.GatherVolumes(sourceVolume, out diskId);
                                Utilities.log("Volumes gathered successfully."); 
                                // Whenever the two numbers differ, the caller's disk number
                                // overrides the one reported by GatherVolumes. The disk opened
                                // below in this branch is therefore the parsed diskIndex.
                                if (diskId != diskIndexInt)
                                {
                                    diskId = diskIndexInt;
                                }

                                // These locals carry the optional check-file verification across
                                // the write. regIn receives the source hash, upVerification
                                // decides whether the image is checked afterwards, and idCheck,
                                // partCheck and filePath come from CheckFile. With CheckFile
                                // empty, idCheck stays 0, so on disk 0 the check is still
                                // attempted, with partition index 0 and an empty path.
                                string regIn = "";
                                bool upVerification = false;
                                int idCheck = 0;
                                int partCheck = 0;
                                string filePath = "";

                                // backupComponents is assigned in both arms of the adds.Count test
                                // below. It is therefore definitely assigned when the cleanup
                                // after the using block tests it for null.
                                DiskCloningClasses.IVssBackupComponents backupComponents; 
                                int hr; 

                                Utilities.log("Starting disk handle..."); 
                                // The source disk handle lives through building and writing the
                                // image. It is disposed when this using block ends, before the VSS
                                // backup is completed and the snapshot set deleted.
                                using (DiskCloningClasses.Disk vd = new DiskCloningClasses.Disk(diskId))
                                {

                                    // The partition builder is seeded from the source disk, so
                                    // dbuild.PartitionTable holds the source's partitions. Each
                                    // partition's content is then supplied by SetPartitionContent
                                    // in the loop below, matched by start offset.
                                    var dbuild = new DiscUtils.Partitions.BiosPartitionedDiskBuilder(vd);
                                    // Both geometries are read now. The IDE-style Geometry becomes
                                    // the image's geometry, and the BIOS geometry may be copied
                                    // unchanged, depending on PreservesBiosGeometry.
                                    DiscUtils.Geometry VDbGeometry = vd.BiosGeometry;
                                    DiscUtils.Geometry VDGeometry = (DiscUtils.Geometry)vd.Geometry;
                                    long vdCapacity = vd.Capacity;

                                    // Capacity and both geometries of the source disk are recorded
                                    // under SOURCEDISK_<diskIndex> in their ToString form.
                                    Utility.varglobal.ini.IniWriteValue("SOURCEDISK_" + diskIndex, "Capacity", vd.Capacity.ToString());
                                    Utility.varglobal.ini.IniWriteValue("SOURCEDISK_" + diskIndex, "IdeGeometry", vd.Geometry.ToString());
                                    Utility.varglobal.ini.IniWriteValue("SOURCEDISK_" + diskIndex, "BiosGeometry", vd.BiosGeometry.ToString());

                                    
                                    Utilities.log("Starting preliminary image verification..."); 
                                    if (!String.IsNullOrEmpty(CheckFile))
                                    {
                                        // CheckFile is split on '|'. For example,
                                        // "1|2|\data\check.txt" gives idCheck 1, partCheck 1 (the
                                        // second partition, zero-based) and the path inside that
                                        // partition. These parses are outside the inner try, so a
                                        // non-numeric field or fewer than three fields fails the
                                        // whole backup, not only the verification.
                                        string[] checkValues = CheckFile.Split('|');
                                        idCheck = int.Parse(checkValues[0]);
                                        partCheck = int.Parse(checkValues[1]) - 1;
                                        filePath = checkValues[2];
                                    }

                                    // The check runs only when it names the disk being cloned. For
                                    // any other disk number, the image is written without
                                    // verification and verificationStatus is not touched here.
                                    if (idCheck == diskId)
                                    {
                                        upVerification = true;
                                        try
                                        {
                                            // The hash is read from partition partCheck of the
                                            // live disk through NTFS, before any snapshot set
                                            // exists. Ownership.None leaves the partition stream
                                            // to the caller. An out-of-range index, a non-NTFS
                                            // partition or a missing file throws into the catch
                                            // below.
                                            using (var dr = SparseStream.FromStream(vd.Partitions.Partitions[partCheck].Open(), Ownership.None))
                                            {

                                                using (DiscFileSystem ld = new NtfsFileSystem(dr))
                                                {

                                                    using (var sha256 = SHA256.Create())
                                                    {
                                                        using (SparseStream fileToVerifyStream = ld.OpenFile(filePath, FileMode.Open, FileAccess.Read))
                                                        {
                                                            // The digest becomes lowercase hex with no
                                                            // separators. BitConverter gives "AB-01-…", and
                                                            // Replace with ToLowerInvariant turns that into
                                                            // "ab01…", 64 characters for SHA-256.
                                                            var hash = sha256.ComputeHash(fileToVerifyStream);
                                                            regIn = BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
                                                        }
                                                    }
                                                    dr.Close();
                                                    Utilities.log("Preliminary image verification completed.");
                                                }
                                            }
                                            
                                        }
                                        catch(Exception efile)
                                        {
                                            // A failed preliminary check only disables the later
                                            // comparison and marks verificationStatus false. The
                                            // exception's message, source and stack trace are
                                            // logged, and the backup goes on.
                                            upVerification = false;
                                            Utility.varglobal.verificationStatus = false;
                                            Utilities.log("Unable to complete preliminary part of image verification.");
                                            Utilities.log(efile.Message);
                                            Utilities.log(efile.Source);
                                            Utilities.log(efile.StackTrace);
                                        }

                                    }

                                    // diskTranslation starts as Auto, so the test reduces to
                                    // PreservesBiosGeometry. If the builder preserves BIOS
                                    // geometry, the source BIOS geometry is copied verbatim and
                                    // translation becomes None. Otherwise a BIOS geometry is
                                    // derived from the IDE geometry through TranslateToBios.
                                    dspec.Geometry = VDGeometry;
                                    var diskTranslation = DiscUtils.GeometryTranslation.Auto;
                                    if (dspec.PreservesBiosGeometry && diskTranslation == DiscUtils.GeometryTranslation.Auto)
                                    {
                                        dspec.BiosGeometry = VDbGeometry;
                                        diskTranslation = DiscUtils.GeometryTranslation.None;
                                    }
                                    else
                                    {
                                        dspec.BiosGeometry = VDGeometry.TranslateToBios(0, diskTranslation);
                                    }

                                    // When a translated geometry is in use, the builder's
                                    // partition table is rewritten to it, so the partition entries
                                    // agree with the BIOS geometry stored in the image. With None,
                                    // the table stays as read from the source.
                                    if (diskTranslation != DiscUtils.GeometryTranslation.None)
                                    {
                                        dbuild.UpdateBiosGeometry((DiscUtils.Geometry)dspec.BiosGeometry);
                                    }

                                    // VSS is engaged only when GatherVolumes returned descriptors;
                                    // otherwise backupComponents is null and the cleanup after the
                                    // write is skipped. A 4-byte IntPtr means a 32-bit process,
                                    // which selects CreateVssBackupComponents; any other size uses
                                    // the 64-bit entry point.
                                    if (adds.Count != 0)
                                    {
                                        if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                                        {   
                                            hr = DiskCloningClasses.NativeMethods.CreateVssBackupComponents(out backupComponents);
                                        }
                                        else 
                                        {   
                                            hr = DiskCloningClasses.NativeMethods.CreateVssBackupComponents64(out backupComponents); 
                                        }
                                        // The snapshot set is created as a copy-type backup in
                                        // backup context. Its id is kept in snapshotSetId because
                                        // DeleteSnapshots needs it after the image is written.
                                        snapshotSetId = DiskCloningClasses.Functions.CreateSnapshotSet(
                                                adds,
                                                backupComponents,
                                                DiskCloningClasses.VSS_BACKUP_TYPE.VSS_BT_COPY,
                                                DiskCloningClasses.VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP,
                                                CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE,
                                                "", null);
                                        Utilities.log("Snapshot Set created successfully.");
                                    }
                                    else
                                    {
                                        backupComponents = null;
                                    }
                                    // mustAbort is reset first. Then CheckForAbort runs on a
                                    // thread-pool timer, once straight away and again every five
                                    // seconds, for as long as the Timer stays referenced through
                                    // the timer member.
                                    Utility.varglobal.mustAbort = false;
                                    timer = new Timer((e) => CheckForAbort(), null, TimeSpan.Zero, TimeSpan.FromSeconds(5));

                                    // The loop index serves two lists. i picks the entry in
                                    // sourceVolume and, in the raw branch, the source partition
                                    // vd.Partitions[i], so the comma list must keep one position
                                    // per source partition, in partition order.
                                    for (int i = 0; i < sourceVolume.Length; i++)
                                    {

                                        // Entries longer than three characters are treated as
                                        // snapshot paths. Anything shorter, such as an empty
                                        // entry, "-" or "C:\", is copied as the raw source
                                        // partition at the same index.
                                        if (!String.IsNullOrEmpty(sourceVolume[i]) && sourceVolume[i].Length > 3)
                                        {
                                        // The descriptor is found by exact Path equality. If none
                                        // matches, addsToWork is null and the next statement
                                        // throws, ending the backup in the outer catch.
                                        var addsToWork = adds.Where(cv => cv.Path == sourceVolume[i]).FirstOrDefault();
                                        // The volume is opened on the snapshot's device object and
                                        // limited to the source extent's length. Reads therefore
                                        // come from the VSS copy rather than from the live volume.
                                        DiskCloningClasses.Volume vol = new DiskCloningClasses.Volume(addsToWork.SnapshotProperties.SnapshotDeviceObject,
                                                                            addsToWork.SourceExtent.ExtentLength, false);
                                        // Snapshot() starts an in-memory layer over the VSS
                                        // volume. Later writes, namely the deletions and the
                                        // geometry update below, are kept there and are visible
                                        // through snapStream, instead of going to the VSS device.
                                        // This is how files are dropped from the image without
                                        // touching the real volume.
                                        var snapStream = new SnapshotStream(vol.Content, Ownership.None);
                                        snapStream.Snapshot();
                                        


                                        byte[] bitmap;
                                        int clusterSize;
                                        List<StreamExtent> extents;
                                        // Hidden, system and metafile entries are made visible so
                                        // that the deletions below can find their targets and
                                        // $Bitmap can be opened by name.
                                        using (NtfsFileSystem fs = new NtfsFileSystem(snapStream))
                                        {
                                            fs.NtfsOptions.HideSystemFiles = false;
                                            fs.NtfsOptions.HideHiddenFiles = false;
                                            fs.NtfsOptions.HideMetafiles = false;

                                            // Files in System Volume Information whose names end
                                            // with that GUID pattern are deleted in the overlay.
                                            // Their clusters become free in $Bitmap and are left
                                            // out of the image. This works only because the
                                            // deletions happen before $Bitmap is read.
                                            if (fs.DirectoryExists(@"\System Volume Information"))
                                            {
                                                string[] vssFiles = fs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}").ToArray();
                                                foreach (var file in vssFiles)
                                                {
                                                    fs.DeleteFile(file);
                                                }
                                            }
                                            // Pagefile.sys and hiberfil.sys in the root are
                                            // removed the same way; when either file is absent,
                                            // its step is skipped.
                                            if (fs.FileExists(@"\Pagefile.sys"))
                                                fs.DeleteFile(@"\Pagefile.sys");

                                            if (fs.FileExists(@"\hiberfil.sys"))
                                                fs.DeleteFile(@"\hiberfil.sys");

                                            // $Bitmap holds one bit per cluster, so a volume of
                                            // 1,000,000 clusters gives a 125,000-byte array. Read
                                            // may return fewer bytes than asked, so the loop keeps
                                            // reading at offset nbR until a read returns 0.
                                            using (var bitmapStream = fs.OpenFile(@"$Bitmap", FileMode.Open))
                                            {
                                                bitmap = new byte[bitmapStream.Length];
                                                int nbR = 0;
                                                int nbRtot = bitmapStream.Read(bitmap, 0, bitmap.Length - nbR);
                                                while (nbRtot > 0)
                                                {
                                                    nbR += nbRtot;
                                                    nbRtot = bitmapStream.Read(bitmap, nbR, bitmap.Length - nbR);
                                                }
                                            }
                                            // The cluster size is taken while the file system is
                                            // still open. It is passed with the bitmap to
                                            // BitmapToRanges after the using block ends.
                                            clusterSize = (int)fs.ClusterSize;

                                            // When the geometry was translated, the NTFS volume in
                                            // the overlay is given the same BIOS geometry as the
                                            // image. This matches the partition table update done
                                            // earlier.
                                            if (diskTranslation != DiscUtils.GeometryTranslation.None)
                                            {
                                                fs.UpdateBiosGeometry((DiscUtils.Geometry)dspec.BiosGeometry);
                                            }
                                        }
                                        // The extents built from the bitmap and cluster size
                                        // decide which bytes of the volume extStream exposes.
                                        // extStream reads through the overlay, so the deletions
                                        // and the geometry change are part of what gets copied.
                                        extents = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(bitmap, clusterSize));
                                        var extStream = SparseStream.FromStream(snapStream, Ownership.None, extents);
                                        // The builder partition is matched by byte offset,
                                        // assuming 512-byte sectors. A partition at sector 2048
                                        // starts at 1,048,576, and that value must equal the
                                        // volume extent's StartingOffset. If no partition matches,
                                        // this volume's content is not set.
                                        for (int j = 0; j < dbuild.PartitionTable.Partitions.Count; j++)
                                        {
                                            var part = dbuild.PartitionTable.Partitions[j];
                                            if (part.FirstSector * 512 == addsToWork.SourceExtent.StartingOffset)
                                            {
                                                dbuild.SetPartitionContent(j, extStream);
                                            }
                                        }
                                    }
                                        else
                                        {
                                            // The raw path hands source partition i to the builder
                                            // whole, with no snapshot and no cluster filtering.
                                            // Both sides of the comparison are multiplied by 512,
                                            // so it amounts to matching first sectors.
                                            var mbrstream = SparseStream.FromStream(vd.Partitions[i].Open(), Ownership.None);
                                            var extMbrStream = new List<StreamExtent>(mbrstream.Extents);
                                            for (int t = 0; t < dbuild.PartitionTable.Partitions.Count; t++)
                                            {
                                                var part = dbuild.PartitionTable.Partitions[t];
                                                if (part.FirstSector * 512 == vd.Partitions[i].FirstSector * 512)
                                                {
                                                    dbuild.SetPartitionContent(t, mbrstream);
                                                }
                                            }
                                        }
                                    }

                                    // Build combines the partition table with the supplied
                                    // partition streams into one disk stream, which becomes the
                                    // content of the VHDX builder.
                                    var disk = dbuild.Build();

                                    Utilities.log("Writing out disk images..."); 
                                    // dspec.Build names the image file specs from the output file
                                    // name without its extension. Each spec's stream is still
                                    // written to outputPath itself, which is opened with
                                    // FileMode.Create.
                                    string dir = Path.GetDirectoryName(outputPath);
                                    string fileName = Path.GetFileNameWithoutExtension(outputPath); 
                                    // The cast requires the built disk to be a SparseStream; if it
                                    // is not, an InvalidCastException goes to the outer catch.
                                    dspec.Content = (SparseStream)disk;
                                    var fileSpecs = dspec.Build(fileName).ToArray();

                                    for(int i = 0; i< fileSpecs.Length; i++)
                                    {
                                        using (SparseStream destStream = (SparseStream)fileSpecs[i].OpenStream())
                                        {
                                            using (FileStream fs = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                var pump = new StreamPump();
                                                pump.InputStream = destStream;
                                                pump.OutputStream = fs;
                                                long totalBytes = 0;
                                                // totalBytes sums the extents that hold data, so
                                                // extents of 1 MiB and 3 MiB give 4 MiB. This sum is
                                                // handed to ShowProgress together with the start
                                                // time.
                                                foreach (var ext in destStream.Extents)
                                                {
                                                    totalBytes += ext.Length;
                                                }
                                                System.Console.WriteLine();
                                                DateTime started = DateTime.Now;
                                                // The handler captures the loop variable i.
                                                // pump.Run() completes inside the same iteration, so
                                                // when the handler reads fileSpecs[i], it names the
                                                // spec being written.
                                                pump.ProgressEvent += (o, e) =>
                                                {
                                                    ShowProgress(fileSpecs[i].Name, totalBytes, started, o, e);
                                                };

                                                // Run copies the image stream into the file and
                                                // raises ProgressEvent along the way. The streams
                                                // are closed only after it returns.
                                                pump.Run();
                                                Utilities.log("Partition/Volume has been written successfully."); 
                                                
                                                fs.Close();
                                                destStream.Close();
                                            }
                                        }
                                    }
                                }
                                // By this point the source disk handle has been disposed. The VSS
                                // steps below run only when a snapshot set was created.
                                Utilities.log("All partitions/volumes have been written successfully.");
                                if (backupComponents != null)
                                {
                                    // BackupComplete is invoked through CallAsyncMethod before the
                                    // snapshot set is deleted. The true argument passed to
                                    // DeleteSnapshots asks for forced deletion.
                                    DiskCloningClasses.Functions.CallAsyncMethod(backupComponents.BackupComplete);
                                    Utilities.log("VSS Backup state: Complete");
                                    long snapshotsDeleted;
                                    Guid safeSnapshotsDeleted;
                                    Utilities.log("Deleting snapshot...");
                                    backupComponents.DeleteSnapshots(snapshotSetId, DiskCloningClasses.VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET, 
                                        true, out snapshotsDeleted, out safeSnapshotsDeleted);

                                    if (snapshotsDeleted == 0)
                                    {
                                     Utilities.log("Snapshot has been deleted successfully!");
                                    }
                                    
                                    Utilities.log("Freeing resources...");
                                    // The COM reference is released only when backupComponents
                                    // really is a COM object.
                                    if (Marshal.IsComObject(backupComponents)) Marshal.ReleaseComObject(backupComponents);
                                    Utilities.log("All resources have been freed successfully.");
                                }

                                // Verification reopens the written file and hashes the same path
                                // in partition partCheck of the image. regIn from the source and
                                // regOut from the image must be equal for verificationStatus to
                                // become true. Ownership.Dispose makes the Vhdx.Disk close the
                                // FileStream.
                                if (upVerification)
                                {
                                    Utilities.log("Verifying backupped disk...");
                                    using (FileStream dr = new FileStream(outputPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                                    {
                                        using (var diskToVerify = new DiscUtils.Vhdx.Disk(dr, Ownership.Dispose))
                                        {
                                            using (var dbroll = SparseStream.FromStream(diskToVerify.Partitions.Partitions[partCheck].Open(), Ownership.None))
                                            {
                                                using (DiscFileSystem lsf = new NtfsFileSystem(dbroll))
                                                {
                                                    // filespath is set to null just before the test, so
                                                    // the hashing branch runs and the "file not found"
                                                    // branch is not reached. A file that is missing in
                                                    // the image throws from OpenFile into the outer
                                                    // catch instead.
                                                    string[] filespath = null;
                                                    if (filespath == null)
                                                    {
                                                        using (var sha256 = SHA256.Create())
                                                        {
                                                            using (SparseStream fileToVerifyStream = lsf.OpenFile(filePath, FileMode.Open, FileAccess.Read))
                                                            {
                                                                var hash = sha256.ComputeHash(fileToVerifyStream);
                                                                string regOut = BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
                                                                // The two hex strings are compared with ordinal
                                                                // string inequality. Both were produced the same
                                                                // way, so case and separators cannot cause a
                                                                // mismatch.
                                                                if (regIn != regOut)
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
                                                    dbroll.Close();
                                                    diskToVerify.Dispose();
                                                }
                                            }
                                        }
                                        
                                    }
                                }
                            }
                            break;
                        case "VHD":
                            {
                                // Follows the VHDX flow with the VHD builder, a dynamic file type
                                // and an IDE adapter. Only the differences from that branch are
                                // noted below.
                                DiscUtils.Vhd.DiskBuilder dspec = new DiscUtils.Vhd.DiskBuilder();
                                dspec.DiskType = DiscUtils.Vhd.FileType.Dynamic;
                                dspec.GenericAdapterType = DiscUtils.GenericDiskAdapterType.Ide;
                                string[] sourceVolume = volumesToSnapshot.Split(',');
                                Utilities.log("Gathering volumes...");
                                uint diskId;
                                var adds = DiskCloningClasses.Functions.GatherVolumes(sourceVolume, out diskId);
                                Utilities.log("Volumes gathered successfully.");
                                // As in the VHDX branch, the parsed diskIndex replaces the disk
                                // number found by GatherVolumes, so disk 0 is used when diskIndex
                                // did not parse.
                                if (diskId != diskIndexInt)
                                {
                                    diskId = diskIndexInt;
                                }

                                string regIn = "";
                                bool upVerification = false;
                                int idCheck = 0;
                                int partCheck = 0;
                                string filePath = "";

                                DiskCloningClasses.IVssBackupComponents backupComponents; 
                                int hr; 

                                // The source disk handle stays open through building and writing
                                // the image, and is released before the VSS cleanup and the final
                                // verification.
                                using (DiskCloningClasses.Disk v = new DiskCloningClasses.Disk(diskId))
                                {
                                    var vbuild = new DiscUtils.Partitions.BiosPartitionedDiskBuilder(v);
                                    DiscUtils.Geometry VbGeometry = v.BiosGeometry;
                                    DiscUtils.Geometry VGeometry = (DiscUtils.Geometry)v.Geometry;
                                    long vCapacity = v.Capacity;
                                    // The same SOURCEDISK_<diskIndex> entries as in the VHDX
                                    // branch are written, so either format leaves identical
                                    // source-disk data in the ini.
                                    Utility.varglobal.ini.IniWriteValue("SOURCEDISK_" + diskIndex, "Capacity", v.Capacity.ToString());
                                    Utility.varglobal.ini.IniWriteValue("SOURCEDISK_" + diskIndex, "IdeGeometry", v.Geometry.ToString());
                                    Utility.varglobal.ini.IniWriteValue("SOURCEDISK_" + diskIndex, "BiosGeometry", v.BiosGeometry.ToString());


                                    // Preliminary image verification check 
                                    Utilities.log("Starting preliminary image verification...");
                                    // CheckFile parsing matches the VHDX branch and sits outside
                                    // the inner try, so malformed input fails the backup as a
                                    // whole.
                                    if (!String.IsNullOrEmpty(CheckFile))
                                    {
                                        string[] checkValues = CheckFile.Split('|');
                                        idCheck = int.Parse(checkValues[0]);
                                        partCheck = int.Parse(checkValues[1]) - 1;
                                        filePath = checkValues[2];
                                    }

                                    // idCheck defaults to 0 when CheckFile is empty, so the check
                                    // is attempted here whenever the disk being cloned is disk 0.
                                    if (idCheck == diskId)
                                    {
                                        upVerification = true;
                                        try
                                        {
                                            using (var dr = SparseStream.FromStream(v.Partitions.Partitions[partCheck].Open(), Ownership.None))
                                            {
                                                // Detect's result is only logged. The NtfsFileSystem
                                                // is constructed either way, and any failure there
                                                // lands in the catch below.
                                                bool checkNtfsDetection = NtfsFileSystem.Detect(dr);
                                                if (checkNtfsDetection)
                                                {
                                                   Utilities.log("Ntfs detected in test-image partition.");
                                                   
                                                }
                                                else
                                                {
                                                   Utilities.log("Ntfs NOT detected in test-image partition.");
                                                }
                                                using (DiscFileSystem ld = new NtfsFileSystem(dr))
                                                {

                                                    using (var sha256 = SHA256.Create())
                                                    {
                                                        using (SparseStream fileToVerifyStream = ld.OpenFile(filePath, FileMode.Open, FileAccess.Read))
                                                        {
                                                            var hash = sha256.ComputeHash(fileToVerifyStream);
                                                            regIn = BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
                                                        }
                                                    }
                                                    Utilities.log("Preliminary image verification completed.");
                                                    }
                                                }
                                        }
                                        catch (Exception origFileEx)
                                        {
                                            // On failure the comparison is turned off and
                                            // verificationStatus is set false. The image is still
                                            // produced.
                                            upVerification = false;
                                            Utility.varglobal.verificationStatus = false;
                                            Utilities.log("Unable to complete preliminary part of image verification.");
                                            Utilities.log(origFileEx.Message);
                                            Utilities.log(origFileEx.Source);
                                            Utilities.log(origFileEx.StackTrace);
                                        }

                                    }


                                    // The geometry choice matches the VHDX branch: the BIOS
                                    // geometry is copied when the VHD builder preserves it, and
                                    // translated otherwise.
                                    dspec.Geometry = VGeometry;
                                    var diskTranslation = DiscUtils.GeometryTranslation.Auto;
                                    if (dspec.PreservesBiosGeometry && diskTranslation == DiscUtils.GeometryTranslation.Auto)
                                    {
                                        dspec.BiosGeometry = VbGeometry;
                                        diskTranslation = DiscUtils.GeometryTranslation.None;
                                    }
                                    else
                                    {
                                        dspec.BiosGeometry = VGeometry.TranslateToBios(0, diskTranslation);
                                    }

                                    if (diskTranslation != DiscUtils.GeometryTranslation.None)
                                    {
                                        vbuild.UpdateBiosGeometry((DiscUtils.Geometry)dspec.BiosGeometry);
                                    }

                                    // The snapshot set is made only for a non-empty descriptor
                                    // list. The process pointer size picks the 32-bit or the
                                    // 64-bit VSS entry point.
                                    if (adds.Count != 0)
                                    {
                                        if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                                        {   
                                            hr = DiskCloningClasses.NativeMethods.CreateVssBackupComponents(out backupComponents);
                                        }
                                        else 
                                        {   
                                            hr = DiskCloningClasses.NativeMethods.CreateVssBackupComponents64(out backupComponents); 
                                        }
                                        snapshotSetId = DiskCloningClasses.Functions.CreateSnapshotSet(
                                                adds,
                                                backupComponents,
                                                DiskCloningClasses.VSS_BACKUP_TYPE.VSS_BT_COPY,
                                                DiskCloningClasses.VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP,
                                                CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE,
                                                "", null);
                                        Utilities.log("Snapshot Set created successfully.");




                                    }
                                    else
                                    {
                                        backupComponents = null;
                                    }

                                    // Unlike the VHDX branch, this one neither resets mustAbort
                                    // nor starts the abort timer before copying. The index i again
                                    // pairs list entries with source partitions.
                                    for (int i = 0; i < sourceVolume.Length; i++)
                                    {

                                        if (!String.IsNullOrEmpty(sourceVolume[i]) && sourceVolume[i].Length > 3)
                                        {


                                            // A path with no matching descriptor leaves addsToWork
                                            // null, and the constructor call below then throws
                                            // into the outer catch.
                                            var addsToWork = adds.Where(cv => cv.Path == sourceVolume[i]).FirstOrDefault();
                                            DiskCloningClasses.Volume vol = new DiskCloningClasses.Volume(addsToWork.SnapshotProperties.SnapshotDeviceObject,
                                                                                addsToWork.SourceExtent.ExtentLength, false);
                                            // Writes made after Snapshot() stay in memory on top
                                            // of the VSS volume, so the cleanup below changes only
                                            // what is copied.
                                            var snapStream = new SnapshotStream(vol.Content, Ownership.None);
                                            snapStream.Snapshot();



                                            byte[] bitmap;
                                            int clusterSize;
                                            List<StreamExtent> extents;
                                            using (NtfsFileSystem fs = new NtfsFileSystem(snapStream))
                                            {
                                                fs.NtfsOptions.HideSystemFiles = false;
                                                fs.NtfsOptions.HideHiddenFiles = false;
                                                fs.NtfsOptions.HideMetafiles = false;
                                                // The VSS files are removed only when the folder
                                                // exists, before $Bitmap is read, so their clusters
                                                // count as free.
                                                if (fs.DirectoryExists(@"\System Volume Information"))
                                                {
                                                    string[] vssFiles = fs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}").ToArray();
                                                    foreach (var file in vssFiles)
                                                    {
                                                        fs.DeleteFile(file);
                                                    }
                                                }
                                                if (fs.FileExists(@"\Pagefile.sys"))
                                                    fs.DeleteFile(@"\Pagefile.sys");

                                                if (fs.FileExists(@"\hiberfil.sys"))
                                                    fs.DeleteFile(@"\hiberfil.sys");

                                                // Reading $Bitmap loops until Read returns 0,
                                                // because a single call may fill only part of the
                                                // array.
                                                using (var bitmapStream = fs.OpenFile(@"$Bitmap", FileMode.Open))
                                                {
                                                    bitmap = new byte[bitmapStream.Length];
                                                    int nbR = 0;
                                                    int nbRtot = bitmapStream.Read(bitmap, 0, bitmap.Length - nbR);
                                                    while (nbRtot > 0)
                                                    {
                                                        nbR += nbRtot;
                                                        nbRtot = bitmapStream.Read(bitmap, nbR, bitmap.Length - nbR);
                                                    }
                                                }
                                                clusterSize = (int)fs.ClusterSize;

                                                if (diskTranslation != DiscUtils.GeometryTranslation.None)
                                                {
                                                    fs.UpdateBiosGeometry((DiscUtils.Geometry)dspec.BiosGeometry);
                                                }
                                            }
                                            // The cluster bitmap and size produce the extents, and
                                            // extStream exposes only those byte ranges of the
                                            // overlay.
                                            extents = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(bitmap, clusterSize));
                                            var extStream = SparseStream.FromStream(snapStream, Ownership.None, extents);
                                            for (int j = 0; j < vbuild.PartitionTable.Partitions.Count; j++)
                                            {
                                                var part = vbuild.PartitionTable.Partitions[j];
                                                // The match compares the partition's byte offset
                                                // (first sector × 512) with the extent's
                                                // StartingOffset.
                                                if (part.FirstSector * 512 == addsToWork.SourceExtent.StartingOffset)
                                                {
                                                    vbuild.SetPartitionContent(j, extStream);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The short-entry path copies source partition i as it
                                            // is, without snapshot or bitmap filtering.
                                            var mbrstream = SparseStream.FromStream(v.Partitions[i].Open(), Ownership.None);
                                            var extMbrStream = new List<StreamExtent>(mbrstream.Extents);
                                            for (int t = 0; t < vbuild.PartitionTable.Partitions.Count; t++)
                                            {
                                                var part = vbuild.PartitionTable.Partitions[t];
                                                if (part.FirstSector * 512 == v.Partitions[i].FirstSector * 512)
                                                {
                                                    vbuild.SetPartitionContent(t, mbrstream);
                                                }
                                            }
                                        }
                                    }

                                    var disk = vbuild.Build();

                                    Utilities.log("Writing out disk images...");  
                                    string dir = Path.GetDirectoryName(outputPath);
                                    string fileName = Path.GetFileNameWithoutExtension(outputPath); 
                                    dspec.Content = (SparseStream)disk;
                                    // The spec names derive from the output name without its
                                    // extension, but the bytes go to outputPath, which is
                                    // recreated for each spec.
                                    var fileSpecs = dspec.Build(fileName).ToArray();

                                    for (int i = 0; i < fileSpecs.Length; i++)
                                    {
                                        using (SparseStream destStream = (SparseStream)fileSpecs[i].OpenStream())
                                        {
                                            using (FileStream fs = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                var pump = new StreamPump();
                                                pump.InputStream = destStream;
                                                pump.OutputStream = fs;
                                                long totalBytes = 0;
                                                // Only the extents that hold data count toward
                                                // totalBytes, which ShowProgress receives as the
                                                // total.
                                                foreach (var ext in destStream.Extents)
                                                {
                                                    totalBytes += ext.Length;
                                                }
                                                System.Console.WriteLine();
                                                DateTime started = DateTime.Now;
                                                // The progress handler reads fileSpecs[i]. Run
                                                // returns before i advances, so the name matches the
                                                // spec being written.
                                                pump.ProgressEvent += (o, e) =>
                                                {
                                                    ShowProgress(fileSpecs[i].Name, totalBytes, started, o, e);
                                                };
                                                
                                                
                                                pump.Run();
                                                Utilities.log("Partition/Volume has been written successfully.");

                                                
                                                
                                                fs.Close();
                                                destStream.Close();
                                            }
                                        }
                                    }


                                }

                                Utilities.log("All partitions/volumes have been written successfully.");
                                // After the using block has released the source disk, the backup
                                // is marked complete and the snapshot set is deleted by its id.
                                if (backupComponents != null)
                                {
                                    DiskCloningClasses.Functions.CallAsyncMethod(backupComponents.BackupComplete);
                                    
                                    Utilities.log("VSS Backup state: Complete");
                                    long snapshotsDeleted;
                                    Guid safeSnapshotsDeleted;
                                    
                                    Utilities.log("Deleting snapshot...");
                                    backupComponents.DeleteSnapshots(snapshotSetId, DiskCloningClasses.VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET,
                                       true, out snapshotsDeleted, out safeSnapshotsDeleted);

                                    if (snapshotsDeleted == 0)
                                    {
                                        Utilities.log("Snapshot has been deleted successfully!");
                                    }
                                    Utilities.log("Freeing resources...");
                                    if (Marshal.IsComObject(backupComponents)) Marshal.ReleaseComObject(backupComponents);
                                    Utilities.log("All resources have been freed successfully.");
                                }



                                // Image verification
                                if (upVerification)
                                {
                                    Utilities.log("Verifying backupped disk...");
                                    // Here the image is reopened by path with read-write access,
                                    // and the using block disposes it. Its partition partCheck is
                                    // then mounted as NTFS to hash filePath.
                                    using (var dr = new DiscUtils.Vhd.Disk(outputPath, FileAccess.ReadWrite))
                                    {
                                        using (var dbroll = SparseStream.FromStream(dr.Partitions.Partitions[partCheck].Open(), Ownership.None))
                                        {
                                            using (DiscFileSystem fs = new NtfsFileSystem(dbroll))
                                            {
                                                string[] filespath = null;
                                                // filespath was just set to null, so this test
                                                // always takes the hashing branch.
                                                if (filespath == null)
                                                {
                                                    using (var sha256 = SHA256.Create())
                                                    {
                                                        using (SparseStream fileToVerifyStream = fs.OpenFile(filePath, FileMode.Open, FileAccess.Read))
                                                        {
                                                            var hash = sha256.ComputeHash(fileToVerifyStream);
                                                            string regOut = BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
                                                            // The result of the comparison is stored in
                                                            // verificationStatus and logged. A mismatch does not
                                                            // change Risultato.
                                                            if (regIn != regOut)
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
                            break;
                        case "VMDK":
                            {
                                // The VMDK builder is set to VmfsSparse with an IDE adapter. This
                                // branch logs nothing, writes no SOURCEDISK or check-file data,
                                // and opens the disk that GatherVolumes reported, without the
                                // diskIndex override.
                                DiscUtils.Vmdk.DiskBuilder dspec = new DiscUtils.Vmdk.DiskBuilder();
                                dspec.DiskType = DiscUtils.Vmdk.DiskCreateType.VmfsSparse;
                                dspec.GenericAdapterType = DiscUtils.GenericDiskAdapterType.Ide;
                                string[] sourceVolume = volumesToSnapshot.Split(',');
                                
                                uint diskId;
                                var adds = DiskCloningClasses.Functions.GatherVolumes(sourceVolume, out diskId);

                                using (DiskCloningClasses.Disk v = new DiskCloningClasses.Disk(diskId))
                                {
                                    var vbuild = new DiscUtils.Partitions.BiosPartitionedDiskBuilder(v);
                                    DiscUtils.Geometry VbGeometry = v.BiosGeometry;
                                    DiscUtils.Geometry VGeometry = (DiscUtils.Geometry)v.Geometry;
                                    long vCapacity = v.Capacity;


                                    // The geometry decision and the optional partition table
                                    // update follow the same rules as the other two branches.
                                    dspec.Geometry = VGeometry;
                                    var diskTranslation = DiscUtils.GeometryTranslation.Auto;
                                    if (dspec.PreservesBiosGeometry && diskTranslation == DiscUtils.GeometryTranslation.Auto)
                                    {
                                        dspec.BiosGeometry = VbGeometry;
                                        diskTranslation = DiscUtils.GeometryTranslation.None;
                                    }
                                    else
                                    {
                                        dspec.BiosGeometry = VGeometry.TranslateToBios(0, diskTranslation);
                                    }

                                    if (diskTranslation != DiscUtils.GeometryTranslation.None)
                                    {
                                        vbuild.UpdateBiosGeometry((DiscUtils.Geometry)dspec.BiosGeometry);
                                    }

                                    // Here the VSS components are created and the snapshot set
                                    // requested with no test on adds.Count. The set id goes to
                                    // snapshotSetId as before.
                                    DiskCloningClasses.IVssBackupComponents backupComponents;
                                    int hr;
                                    if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                                    {
                                        hr = DiskCloningClasses.NativeMethods.CreateVssBackupComponents(out backupComponents);
                                    }
                                    else
                                    {
                                        hr = DiskCloningClasses.NativeMethods.CreateVssBackupComponents64(out backupComponents);
                                    }

                                    snapshotSetId = DiskCloningClasses.Functions.CreateSnapshotSet(
                                                        adds,
                                                        backupComponents,
                                                        DiskCloningClasses.VSS_BACKUP_TYPE.VSS_BT_COPY,
                                                        DiskCloningClasses.VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP,
                                                        CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE,
                                                        "", null);
                                    // Entries pair with source partitions by index. Entries longer
                                    // than three characters are read from their snapshot through a
                                    // memory overlay, and shorter ones are copied raw.
                                    for (int i = 0; i < sourceVolume.Length; i++)
                                    {

                                        if (!String.IsNullOrEmpty(sourceVolume[i]) && sourceVolume[i].Length > 3)
                                        {


                                            var addsToWork = adds.Where(cv => cv.Path == sourceVolume[i]).FirstOrDefault();
                                            DiskCloningClasses.Volume vol = new DiskCloningClasses.Volume(addsToWork.SnapshotProperties.SnapshotDeviceObject,
                                                                                addsToWork.SourceExtent.ExtentLength, false);
                                           


                                            var snapStream = new SnapshotStream(vol.Content, Ownership.None);
                                            snapStream.Snapshot();



                                            byte[] bitmap;
                                            int clusterSize;
                                            List<StreamExtent> extents;
                                            // The NTFS view over the overlay drops the VSS files,
                                            // the page file and the hibernation file before
                                            // $Bitmap is read. The freed clusters are therefore
                                            // excluded from the extents.
                                            using (NtfsFileSystem fs = new NtfsFileSystem(snapStream))
                                            {
                                                fs.NtfsOptions.HideSystemFiles = false;
                                                fs.NtfsOptions.HideHiddenFiles = false;
                                                fs.NtfsOptions.HideMetafiles = false;

                                                string[] vssFiles = fs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}").ToArray();
                                                foreach (var file in vssFiles)
                                                {
                                                    fs.DeleteFile(file);
                                                }
                                                if (fs.FileExists(@"\Pagefile.sys"))
                                                    fs.DeleteFile(@"\Pagefile.sys");

                                                if (fs.FileExists(@"\hiberfil.sys"))
                                                    fs.DeleteFile(@"\hiberfil.sys");

                                                using (var bitmapStream = fs.OpenFile(@"$Bitmap", FileMode.Open))
                                                {
                                                    bitmap = new byte[bitmapStream.Length];
                                                    int nbR = 0;
                                                    int nbRtot = bitmapStream.Read(bitmap, 0, bitmap.Length - nbR);
                                                    while (nbRtot > 0)
                                                    {
                                                        nbR += nbRtot;
                                                        nbRtot = bitmapStream.Read(bitmap, nbR, bitmap.Length - nbR);
                                                    }
                                                }
                                                clusterSize = (int)fs.ClusterSize;

                                                if (diskTranslation != DiscUtils.GeometryTranslation.None)
                                                {
                                                    fs.UpdateBiosGeometry((DiscUtils.Geometry)dspec.BiosGeometry);
                                                }
                                            }
                                            extents = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(bitmap, clusterSize));
                                            var extStream = SparseStream.FromStream(snapStream, Ownership.None, extents);
                                            // A partition receives the filtered volume when its
                                            // first sector × 512 equals the volume extent's
                                            // StartingOffset.
                                            for (int j = 0; j < vbuild.PartitionTable.Partitions.Count; j++)
                                            {
                                                var part = vbuild.PartitionTable.Partitions[j];
                                                if (part.FirstSector * 512 == addsToWork.SourceExtent.StartingOffset)
                                                {
                                                    vbuild.SetPartitionContent(j, extStream);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            var mbrstream = SparseStream.FromStream(v.Partitions[i].Open(), Ownership.None);
                                            var extMbrStream = new List<StreamExtent>(mbrstream.Extents);
                                            for (int t = 0; t < vbuild.PartitionTable.Partitions.Count; t++)
                                            {
                                                var part = vbuild.PartitionTable.Partitions[t];
                                                if (part.FirstSector * 512 == v.Partitions[i].FirstSector * 512)
                                                {
                                                    vbuild.SetPartitionContent(t, mbrstream);
                                                }
                                            }
                                        }
                                    }

                                    var disk = vbuild.Build();

                                   
                                    string dir = Path.GetDirectoryName(outputPath);
                                    string fileName = Path.GetFileNameWithoutExtension(outputPath);
                                    dspec.Content = (SparseStream)disk;
                                    // The VMDK specs are produced from the built disk and, like in
                                    // the other branches, each is pumped into outputPath created
                                    // anew.
                                    var fileSpecs = dspec.Build(fileName).ToArray();
                                    for (int i = 0; i < fileSpecs.Length; i++)
                                    {
                                        using (SparseStream destStream = (SparseStream)fileSpecs[i].OpenStream())
                                        {
                                            using (FileStream fs = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                var pump = new StreamPump();
                                                pump.InputStream = destStream;
                                                pump.OutputStream = fs;
                                                long totalBytes = 0;
                                                foreach (var ext in destStream.Extents)
                                                {
                                                    totalBytes += ext.Length;
                                                }
                                                System.Console.WriteLine();
                                                DateTime started = DateTime.Now;
                                                pump.ProgressEvent += (o, e) =>
                                                {
                                                    ShowProgress(fileSpecs[i].Name, totalBytes, started, o, e);
                                                };


                                                pump.Run();
                                                
                                            }
                                        }
                                    }


                                }

                                

                            }
                            break;
                    }
                // Risultato becomes "O" whenever the switch finishes without an exception. A
                // failed hash comparison therefore still ends as "O", with its result kept
                // separately in verificationStatus.
                Utility.varglobal.Risultato = "O";
            }
                catch (Exception ex)
                {
                    // The exception's message goes to both error_message and Error. Together with
                    // the stack trace and source, it is also written to the ini ERROR section and
                    // the log.
                    Utility.varglobal.Risultato = "E";
                    Utility.varglobal.error_message = ex.Message;
                    Utility.varglobal.Error = ex.Message;
                    Utility.varglobal.ini.IniWriteValue("ERROR", "Message", ex.Message);
                    Utility.varglobal.ini.IniWriteValue("ERROR", "Stacktrace", ex.StackTrace);
                    Utility.varglobal.ini.IniWriteValue("ERROR", "Source", ex.Source);
                    Utilities.log("Error Message: " + ex.Message);
                    Utilities.log("Error StackTrace: " + ex.StackTrace);
                    Utilities.log("Error Source: " + ex.Source);
                    try
                    {
                        // The impersonation object is disposed in this handler. Any exception from
                        // Dispose is swallowed, so the recorded error stays the original one.
                        if (Imp != null)
                            Imp.Dispose();
                    }
                    catch { }
                }
        }
        #endregion
    }
}
