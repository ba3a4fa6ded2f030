/*
 * Images one physical disk into a dynamic virtual disk file while its NTFS volumes are held still
 * by a Volume Shadow Copy snapshot set. TestDiskMBR records the job in the shared ini file,
 * optionally opens a network connection for the output folder, gathers and snapshots the listed
 * volumes, then walks the source partition table in order: each partition whose volume entry is
 * non-empty gets a new entry at the next free sector of the destination and is copied either from
 * its snapshot, limited to clusters in use, or raw from the disk. The VHDX path, also taken for
 * any unrecognised format, builds an MBR table; the VHD path builds a GPT table and can repoint
 * Windows boot entries in the copied EFI BCD stores. An optional file hash taken before copying is
 * compared with the same file inside the image, the snapshots are deleted, and the outcome or any
 * error is written to shared globals and the ini file.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Collections.Generic;
using System.Linq;
using ValviTia.CBT;
using ValviTia.Utility;
using System.Security.Cryptography;
using System.IO;
using System.Threading;

using DiskCloningClasses;
using DiscUtils;
using DiscUtils.Streams;
using DiscUtils.Partitions;
using DiscUtils.Vhdx;
using DiscUtils.Registry;
using DiscUtils.BootConfig;
using DiscUtils.Fat;
using DiscUtils.Vmdk;


namespace ValviTia
{
    public partial class MainMethods{

        /// <summary>
        /// volumesToSnapshot is a positional comma-separated list with one entry per source
        /// partition, in table order. CheckFile, when not empty, has the form "disk|partition|path"
        /// with a one-based partition number. networkUser and networkPass open a connection for the
        /// output folder only when both are non-empty, and IMPusername and IMPpassword are passed
        /// along to that call. The result is reported through varglobal and the ini file, not
        /// through a return value.
        /// </summary>
        internal static void TestDiskMBR(string diskIndex,
                                         string partitionsToCopy,
                                         string volumesToSnapshot,
                                         string winVolume,
                                         string winPartIndex,
                                         string outputFormat,
                                         string formatSubtype,
                                         string outputPath,
                                         string networkUser,
                                         string networkPass,
                                         string IMPusername,
                                         string IMPpassword,
                                         string CheckFile)
        {
            Guid PatitionBasicGuid           = new Guid("e3c9e316-0b5c-4db8-817d-f92df00215ae");
            Guid PartitionWindowsReservedGuid        = new Guid("c12a7328-f81f-11d2-ba4b-00a0c93ec93b");
            Guid PartitionMicrosoftReservedGuid      = new Guid("de94bba4-06d1-4d40-a16a-bfd50179d6ac");
            Guid PartitionMicrosoftBasicDataGuid     = new Guid("ebd0a0a2-b9e5-4433-87c0-68b6b72699c7");

            // The job settings go into a section named after the disk string, so diskIndex "1"
            // writes to section "DISKDATA_1", while the STATUS section tracks the file and disk
            // currently being written.
            Utilities.log("Backup of MBR Disk to " + outputFormat + " format has started.");
            ValviTia.Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "VolumeToSnapshot", volumesToSnapshot);
            ValviTia.Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinVolume", winVolume);
            ValviTia.Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputFormat", outputFormat);
            ValviTia.Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputPath", outputPath);
            ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentFile", outputPath);
            ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentDisk", diskIndex);
            ValviTia.Utility.varglobal.ini.IniWriteValue("STATUS", "Status", "C");


            // Split on commas keeps empty entries, so "A,,B" gives three entries: partitions 0 and
            // 2 are copied and partition 1 is skipped. sourceVolumes must hold at least as many
            // entries as the source table has partitions, because the loops below index it by
            // partition position; a shorter list throws and ends in the outer catch.
            string[] partitionsToCopy_Array = partitionsToCopy.Split(',');
            string[] sourceVolumes = volumesToSnapshot.Split(',');
            Utilities.log("Volumes that will be snapshot: " + volumesToSnapshot);

            //network impersonation
            Impersonation impObj = null;
            // returnPath receives the path reported by the network helper; the copy below still
            // writes to outputPath as passed in.
            string returnPath = "";


            // Both strings are compared with "" only; either one empty means no network connection
            // is made and outputPath is used with the current identity.
            if (networkUser != "" && networkPass != "")
            {
                Utilities.log("Network credentials passed to ValviTia. Connection will be created for destination path: " + Path.GetDirectoryName(outputPath));
                // The connection is made for the output file's folder, taken from outputPath with
                // Path.GetDirectoryName, and the resulting impersonation object is kept in impObj
                // so the catch block can dispose it.
                impObj = MyNetworkUtility.getNetworkImpersonationRights(Path.GetDirectoryName(outputPath), IMPusername, IMPpassword, networkUser, networkPass, out returnPath);
                Utilities.log("Network connection created successfully for destination path: " + Path.GetDirectoryName(outputPath));
            }


            // Any exception thrown in either format branch, including in the snapshot, copy or
            // verification steps, skips the remaining steps of that branch, including the VSS
            // cleanup at its end, and is recorded by the catch block at the bottom.
            try
            {

                // The match ignores case, so "vhdx" and "Vhdx" both select the first branch;
                // "VHDX" shares its body with default, so any string other than "VHD" or "VMDK"
                // also produces a VHDX image.
                switch (outputFormat.ToUpper())
                {
                    case "VHDX":
                    default:
                        {
                            Utilities.log("VHDX output format has been chosen for the virtual disk.");
                            uint diskIndex_uint = 0;
                            // GatherVolumes resolves the volume list and reports, through its out
                            // parameter, the disk index that is opened below; the diskIndex string
                            // is used only for ini section names.
                            List<CloneVolume> cvMaster = Functions.GatherVolumes(sourceVolumes, out diskIndex_uint);

                            Utilities.log("Creating Shadow Copy components...");

                            IVssBackupComponents bc;
                            int ret;
                            // A four-byte pointer means a 32-bit process, which selects the 32-bit
                            // native entry point; otherwise the 64-bit one is called. Both write
                            // the same status first.
                            if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                            {
                                varglobal.ini.IniWriteValue("STATUS", "Status", "S");
                                ret = NativeMethods.CreateVssBackupComponents(out bc);
                            }
                            else
                            {
                                varglobal.ini.IniWriteValue("STATUS", "Status", "S");
                                ret = NativeMethods.CreateVssBackupComponents64(out bc);
                            }
                            // A copy-type snapshot set over every gathered volume is created here,
                            // and its id is kept in the shared snapshotSetId member so
                            // DeleteSnapshots can remove the whole set after the image is
                            // finished.
                            snapshotSetId = Functions.CreateSnapshotSet(cvMaster, bc, VSS_BACKUP_TYPE.VSS_BT_COPY, VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE, "");
                            Utilities.log("Snapshot Set created successfully.");
                            // The status returns to "C" only after the snapshot set exists; if
                            // snapshot creation throws, the ini keeps the "S" written before it.
                            varglobal.ini.IniWriteValue("STATUS", "Status", "C");

                            // Opening the source disk first
                            using (DiskCloningClasses.Disk diskObj = new DiskCloningClasses.Disk(diskIndex_uint))
                            {


                                Geometry sourceGeometry = diskObj.BiosGeometry;  //Needed to convert LBA<->CHS
                                Geometry source_WD_Geometry = (DiscUtils.Geometry)diskObj.Geometry;  //Needed to convert LBA<->CHS  
                                // The source capacity becomes the virtual size of the destination
                                // disk below, so the image can hold every partition at the same
                                // size.
                                long Capacity = diskObj.Capacity;

                                int block_size = diskObj.BlockSize;

                                //Variabili utilizzate per la verifica dell'immagine UEFI
                                int EFI_Partition_index = 9999;

                                Guid DiskGpiGuid = diskObj.Partitions.DiskGuid;


                                //Variabili utilizzate per la verifica dell'immagine
                                string sourceChecksum = "";
                                bool verification_consent = false;
                                int source_disk_index = 0;
                                int source_part_index = 0;
                                string sourcePath = "";

                                // For example, "0|2|\data\file.txt" gives disk 0, partition index
                                // 1 and path "\data\file.txt". A non-numeric field makes int.Parse
                                // throw and fewer than three fields throws on indexing; either way
                                // the outer catch records the error before the output file is
                                // created.
                                if (!string.IsNullOrEmpty(CheckFile))
                                {

                                    Utilities.log("Parsing parameters for image verification...");
                                    string[] tmpVar = CheckFile.Split('|');
                                    source_disk_index = int.Parse(tmpVar[0]);
                                    source_part_index = int.Parse(tmpVar[1]) - 1;
                                    sourcePath = tmpVar[2];
                                    Utilities.log("Disk Index: " + source_disk_index);
                                    Utilities.log("CheckFilePartitionIndex: " + source_part_index);
                                    Utilities.log("CheckFilePath: " + sourcePath);

                                }




                                //Controllo se la verifica debba essere effettuata su questo disco e non convenga calcolare prima l'hash
                                if (!string.IsNullOrEmpty(CheckFile) && source_disk_index == diskIndex_uint)
                                {

                                    // Verification is armed only when the check file lives on the
                                    // disk being imaged. The source hash is taken here, before
                                    // copying, from the live partition on the physical disk rather
                                    // than from the snapshot, and is compared later with the copy
                                    // inside the image.
                                    verification_consent = true;
                                    using (SparseStream sourcePartitionStream = SparseStream.FromStream(diskObj.Partitions.Partitions[source_part_index].Open(), Ownership.None))
                                    {


                                        using (DiscUtils.Ntfs.NtfsFileSystem sourceFs = new DiscUtils.Ntfs.NtfsFileSystem(sourcePartitionStream))
                                        {
                                            // A failure while hashing only disarms verification
                                            // and sets verificationStatus to false; imaging
                                            // carries on normally.
                                            try
                                            {
                                                using (SHA256 _SHA256source = SHA256.Create())
                                                {
                                                    using (SparseStream fileSourceStream = sourceFs.OpenFile(sourcePath, FileMode.Open, FileAccess.Read))
                                                    {
                                                        byte[] _SHAsource = _SHA256source.ComputeHash(fileSourceStream);
                                                        // BitConverter gives upper-case pairs joined by
                                                        // dashes, for example bytes 0xAB and 0x01 give
                                                        // "AB-01", which becomes "ab01"; a SHA-256 digest
                                                        // always yields a 64-character lower-case string,
                                                        // the same form used for the destination hash.
                                                        sourceChecksum = BitConverter.ToString(_SHAsource).Replace("-", "").ToLowerInvariant();
                                                    }

                                                }
                                            }
                                            catch (Exception ex)
                                            {

                                                verification_consent = false;
                                                varglobal.verificationStatus = false;
                                                Utilities.log("Unable to complete preliminary part of image verification.");
                                                Utilities.log(ex.Message);
                                                Utilities.log(ex.Source);
                                                Utilities.log(ex.StackTrace);

                                            }
                                        }


                                    }




                                }




                                // File.Create replaces any existing file at outputPath; the using
                                // block closes it only after the partitions are copied and
                                // verification has run.
                                using (FileStream destinationFileStream = File.Create(outputPath))
                                {
                                    // Formatting destination disk
                                    // creo destinazione VHDX
                                    Utilities.log("Initializing VHDX...");
                                    // The dynamic disk gets the source capacity and 32 MiB blocks,
                                    // so unwritten regions take no space in the file.
                                    // Ownership.None leaves closing the FileStream to the
                                    // surrounding using block.
                                    DiscUtils.Vhdx.Disk destinationDiskVHDX = DiscUtils.Vhdx.Disk.InitializeDynamic(destinationFileStream, Ownership.None, Capacity, 32 * Sizes.OneMiB);

                                    // Prepariamo la struttura della partizione sul VHDX, GPT o MBR?
                                    Utilities.log("Initializing VHDX Bios Partition Table (MBR) ...");
                                    // A fresh MBR table is written into the empty virtual disk;
                                    // every entry created in the loop below is added to it.
                                    var destPartitionTable = BiosPartitionTable.Initialize(destinationDiskVHDX);

                                    Guid GPIdestinazione = destPartitionTable.DiskGuid;

                                    // This cast requires the source disk to carry an MBR table; a
                                    // GPT source throws InvalidCastException here, which ends in
                                    // the outer catch.
                                    var sourcePartitionTable = (BiosPartitionTable)diskObj.Partitions;
                                    IEnumerable<StreamExtent> PartitionTableMetadataExtentMap = sourcePartitionTable.GetMetadataDiskExtents();

                                    // the loop itself
                                    List<string> BootVolumes = new List<string>();
                                    List<string> WindowsVolumes = new List<string>();

                                    int partitionIndex = 0;
                                    int newPartitionIndex;
                                    ChsAddress hiddenSectorBIOSAlignment = new ChsAddress(0, 1, 1);
                                    // The first partition starts right after the first track:
                                    // converting cylinder 0, head 1, sector 1 gives one track's
                                    // worth of sectors, so a destination geometry with 63 sectors
                                    // per track gives LBA 63.
                                    long nextLBA = destinationDiskVHDX.Geometry.Value.ToLogicalBlockAddress(hiddenSectorBIOSAlignment);
                                    long sectorSize = diskObj.SectorSize;

                                    long nextSector = nextLBA;
                                    // The shared abort flag is cleared before the timer starts so
                                    // a flag left from an earlier run is not read by its first
                                    // tick.
                                    varglobal.mustAbort = false;

                                    // The timer fires immediately and then every five seconds,
                                    // calling CheckForAbort on a thread-pool thread while the copy
                                    // loop runs; it is stored in the shared timer member.
                                    timer = new System.Threading.Timer((e) =>
                                    {
                                        CheckForAbort();
                                    }, null, TimeSpan.Zero, TimeSpan.FromSeconds(5d));


                                    Utilities.log("Source disk partition number count: " + sourcePartitionTable.Partitions.Count);

                                    Utilities.log("All partition will be listed...");

                                    // This first pass only logs each source entry's type, BIOS
                                    // type, GUID type and sector range, so the log shows the full
                                    // table before anything is copied.
                                    foreach (var tmp_partition in sourcePartitionTable.Partitions)
                                    {

                                        BiosPartitionInfo tmpGptPartInfo = (BiosPartitionInfo)tmp_partition;

                                        Utilities.log("Partition: " + tmpGptPartInfo.TypeAsString + "|" + tmpGptPartInfo.BiosType + "|" + tmpGptPartInfo.GuidType + "|" + tmpGptPartInfo.FirstSector + "|" + tmpGptPartInfo.LastSector + "|" + tmpGptPartInfo.SectorCount);
                                    }



                                    // partitionIndex follows the position in the source table and
                                    // selects the matching sourceVolumes entry. It is advanced in
                                    // both branches below, so every source partition consumes
                                    // exactly one list entry, copied or not.
                                    foreach (var partitionInfo in sourcePartitionTable.Partitions)
                                    {


                                        // An empty entry means the partition is left out of the
                                        // image: no destination entry is created and nextLBA does
                                        // not move, so the next copied partition takes its place.
                                        if (String.IsNullOrEmpty(sourceVolumes[partitionIndex]))
                                        {
                                            Utilities.log("Partition " + partitionIndex + " will be skipped.");
                                            partitionIndex++;
                                        }
                                        else
                                        {

                                            // The progress value is one-based, so the first
                                            // partition in the table is reported as "1".
                                            varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", (partitionIndex + 1).ToString());

                                            // Each copied partition waits three seconds before its
                                            // destination entry is created.
                                            Thread.Sleep(3000);
                                            BiosPartitionInfo MBRpartInfo = (BiosPartitionInfo)partitionInfo;
                                            Utilities.log("Backupping partition: " + partitionInfo.TypeAsString + "|" + MBRpartInfo.BiosType + "|PrimaryIndex:" + MBRpartInfo.PrimaryIndex);


                                            Utilities.log("Creating Partition " + partitionIndex + " GPT entry...");
                                            // The entry spans nextLBA through nextLBA +
                                            // SectorCount - 1 inclusive and keeps the source BIOS
                                            // type and active flag. For example, 1,024,000 sectors
                                            // placed at 63 occupy sectors 63 to 1,024,062. The
                                            // returned index is used to open the new partition.
                                            newPartitionIndex = destPartitionTable.CreatePrimaryBySector(nextLBA,
                                                                                                 nextLBA + MBRpartInfo.SectorCount - 1,
                                                                                                 MBRpartInfo.BiosType,
                                                                                                 MBRpartInfo.IsActive);


                                            // The stream over the new destination partition is the
                                            // copy target for both branches below.
                                            SparseStream destinationVirtualStream = SparseStream.FromStream(destPartitionTable.Partitions[newPartitionIndex].Open(), Ownership.None);


                                            // From MBR basic data partition I am not able to get GPT partition Identity


                                            if (!String.IsNullOrEmpty(sourceVolumes[partitionIndex]) && sourceVolumes[partitionIndex].Length>3)
                                            {

                                                // Entries longer than three characters are matched
                                                // against the gathered volumes by exact path and
                                                // copied from their snapshot; shorter entries, such
                                                // as "C:\" with exactly three characters, take the
                                                // raw copy branch further down. If no gathered
                                                // volume has the same path, cv is null and the next
                                                // line throws into the outer catch.
                                                CloneVolume cv = (from m in cvMaster
                                                                  where m.Path == sourceVolumes[partitionIndex]
                                                                  select m).FirstOrDefault();
                                                // The volume is read through its shadow copy device
                                                // rather than the live volume, with the length of
                                                // the source extent, so the content is frozen at
                                                // snapshot time.
                                                DiskCloningClasses.Volume v = new DiskCloningClasses.Volume(cv.SnapshotProperties.SnapshotDeviceObject,
                                                                                                            cv.SourceExtent.ExtentLength, false);
                                                SnapshotStream s = new SnapshotStream(v.Content, Ownership.None);
                                                // After Snapshot(), later writes are held by the
                                                // SnapshotStream instead of reaching the shadow copy
                                                // device, so the deletions and geometry change below
                                                // alter only this view, and that altered view is
                                                // what gets copied.
                                                s.Snapshot();
                                                byte[] old_bitmap = null;
                                                int clusterBytes;
                                                using (DiscUtils.Ntfs.NtfsFileSystem fs = new DiscUtils.Ntfs.NtfsFileSystem(s))
                                                {
                                                    // With all three hide options off, system, hidden
                                                    // and metadata files such as $Bitmap are visible to
                                                    // the file lookups and opens below.
                                                    fs.NtfsOptions.HideSystemFiles = false;
                                                    fs.NtfsOptions.HideHiddenFiles = false;
                                                    fs.NtfsOptions.HideMetafiles = false;

                                                    // When overwride freespace, remove these file and rebuild
                                                    foreach (string fileInfo in fs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}"))
                                                    {
                                                        // Deleting these files marks their clusters free in
                                                        // the view's $Bitmap, which is read afterwards, so
                                                        // their contents are left out of the image.
                                                        fs.DeleteFile(fileInfo);
                                                    }

                                                    // The paging and hibernation files are deleted from
                                                    // the view for the same reason; when either file is
                                                    // absent the step is skipped.
                                                    if (fs.FileExists(@"\Pagefile.sys"))
                                                    {
                                                        fs.DeleteFile(@"\Pagefile.sys");
                                                    }

                                                    if (fs.FileExists(@"\hiberfil.sys"))
                                                    {
                                                        fs.DeleteFile(@"\hiberfil.sys");
                                                    }



                                                    // The whole $Bitmap is read into memory, looping
                                                    // until Read returns 0 because one call may return
                                                    // fewer bytes than asked. Each bit stands for one
                                                    // cluster of the volume, so a volume of 8,388,608
                                                    // clusters gives a 1 MiB array.
                                                    using (Stream bitmapStream = fs.OpenFile("$Bitmap", FileMode.Open))
                                                    {
                                                        old_bitmap = new byte[bitmapStream.Length];
                                                        int bytesRead = 0;
                                                        int read = bitmapStream.Read(old_bitmap, 0, old_bitmap.Length - bytesRead);
                                                        while (read > 0)
                                                        {
                                                            bytesRead += read;
                                                            read = bitmapStream.Read(old_bitmap, bytesRead, old_bitmap.Length - bytesRead);
                                                        }
                                                    }

                                                    // The source disk's BIOS geometry is written into
                                                    // the NTFS boot data of the view, so the copied
                                                    // volume carries the geometry of the disk it came
                                                    // from.
                                                    fs.UpdateBiosGeometry(sourceGeometry);
                                                    // The cluster size is read while the file system is
                                                    // still open; the using block then closes it before
                                                    // the snapshot stream is copied.
                                                    clusterBytes = (int)fs.ClusterSize;
                                                }

                                                // The bitmap and cluster size are passed to
                                                // Functions.BitmapToRanges to obtain the byte
                                                // extents the copy will cover, taken from the bitmap
                                                // read after the deletions above.
                                                List<StreamExtent> extents = new List<StreamExtent>(Functions.BitmapToRanges(old_bitmap, clusterBytes));
                                                // The sparse view reports only these extents, so the
                                                // pump reads just those regions of the snapshot view
                                                // and leaves the rest of the destination partition
                                                // unwritten.
                                                SparseStream optimizedPartitionStream = SparseStream.FromStream(s, Ownership.None, extents);



                                                StreamPump pump = new StreamPump();
                                                pump.InputStream = optimizedPartitionStream;
                                                pump.OutputStream = destinationVirtualStream;

                                                //Lo facciamo notificare a consolle
                                                long totalBytes = 0;
                                                // The progress total is the sum of the extent
                                                // lengths rather than the partition size; extents of
                                                // 4,096 and 8,192 bytes give 12,288.
                                                foreach (StreamExtent extent in optimizedPartitionStream.Extents)
                                                {
                                                    totalBytes = totalBytes + extent.Length;
                                                }
                                                DateTime startTime = DateTime.Now;
                                                // The handler captures the partition type name, byte
                                                // total and start time so each progress report for
                                                // this partition can be shown with them.
                                                pump.ProgressEvent += delegate (object o, PumpProgressEventArgs e)
                                                {
                                                    ShowProgress(MBRpartInfo.TypeAsString, totalBytes, startTime, o, e);
                                                };

                                                // Run returns only when the copy of this partition
                                                // has finished, so partitions are written one after
                                                // another.
                                                pump.Run();

                                                Utilities.log("Partition " + MBRpartInfo.PrimaryIndex + " backupped successfully. - Volume: " + sourceVolumes[partitionIndex]);




                                            }
                                            else
                                            {

                                                // this does not depends on source disk dimensions and units
                                                // backup of partition considering last block size.
                                                SparseStream sourcepartStream = SparseStream.FromStream(sourcePartitionTable.Partitions[partitionIndex].Open(), Ownership.None);

                                                // Both positions are reset to 0 so the whole
                                                // partition is copied from the source disk, byte for
                                                // byte, into the new entry; this covers partitions
                                                // with entries of three characters or fewer.
                                                destinationVirtualStream.Position = 0;
                                                sourcepartStream.Position = 0;
                                                StreamPump pump = new StreamPump();
                                                pump.InputStream = sourcepartStream;
                                                pump.OutputStream = destinationVirtualStream;

                                                //Lo facciamo notificare a consolle
                                                DateTime startTime = DateTime.Now;
                                                pump.ProgressEvent += delegate (object o, PumpProgressEventArgs e)
                                                {
                                                    // Here the progress total is the full partition
                                                    // length, since every byte of the raw partition is
                                                    // read.
                                                    ShowProgress(MBRpartInfo.TypeAsString, sourcepartStream.Length, startTime, o, e);
                                                };

                                                pump.Run();


                                                Utilities.log("Partition " + MBRpartInfo.PrimaryIndex + " backupped successfully.");
                                            }

                                            // The next partition starts right after this one, so
                                            // copied partitions are packed with no gaps: a
                                            // partition at 63 with 1,024,000 sectors moves nextLBA
                                            // to 1,024,063.
                                            nextLBA = nextLBA + MBRpartInfo.SectorCount;

                                            partitionIndex++;
                                        }


                                    } // Loop on every source partition


                                    // LastWrite receives the local time as a 14-digit
                                    // year-to-second string.
                                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHHmmss"));

                                    Utilities.log("All partitions/volumes have been backupped successfully.");

                                    //------------------Blocco di verifica immagine

                                    Utilities.log("Verifying backupped disk...");
                                    // Only an armed verification runs here, meaning CheckFile
                                    // named this disk and the source hash succeeded.
                                    if (verification_consent)
                                    {


                                        // source_part_index is a source table position used on the
                                        // destination table. Destination entries are created in
                                        // source order, but skipped partitions get none, so the
                                        // two indexes name the same partition only when no earlier
                                        // partition was skipped.
                                        using (SparseStream destinationPartitionStream = SparseStream.FromStream(destPartitionTable.Partitions[source_part_index].Open(), Ownership.None))
                                        {
                                            using (DiscUtils.Ntfs.NtfsFileSystem destinationFs = new DiscUtils.Ntfs.NtfsFileSystem(destinationPartitionStream))
                                            {

                                                string[] list_files_NTFS = null;



                                                if (list_files_NTFS == null)
                                                {

                                                    using (SHA256 _SHA256destination = SHA256.Create())
                                                    {
                                                        // OpenFile throws if the path is missing from the
                                                        // copied volume; there is no inner handler, so that
                                                        // exception goes to the outer catch.
                                                        using (SparseStream destinationStream = destinationFs.OpenFile(sourcePath, FileMode.Open, FileAccess.Read))
                                                        {
                                                            byte[] _SHAdestination = _SHA256destination.ComputeHash(destinationStream);
                                                            string destinationChecksum = BitConverter.ToString(_SHAdestination).Replace("-", "").ToLowerInvariant();
                                                            // Equal hex strings mean the file inside the image
                                                            // matches the one read before copying;
                                                            // varglobal.verificationStatus holds the result for
                                                            // the caller.
                                                            if (sourceChecksum != destinationChecksum)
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

                            } // Using source disk

                            // VSS release components
                            Utilities.log("Completing backup...");
                            // BackupComplete runs through the asynchronous helper after the source
                            // disk and the output file have been closed by the using blocks above.
                            Functions.CallAsyncMethod(new Functions.VssAsyncMethod(bc.BackupComplete));


                            Utilities.log("Deleting snapshots and releasing backup components...");
                            long tmpLong;
                            Guid tmpGUID;
                            // The whole snapshot set named by snapshotSetId is deleted in one
                            // call, with the force flag set to true; the two out values are not
                            // used afterwards.
                            bc.DeleteSnapshots(snapshotSetId, VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET, true, out tmpLong, out tmpGUID);
                            // The COM wrapper is released explicitly so the VSS backup components
                            // are not left waiting for garbage collection.
                            if (Marshal.IsComObject(bc)) Marshal.ReleaseComObject(bc);
                            Utilities.log("Snapshots deleted successfully.");

                            break;  //VHDX
                        } //VHDX
                    // The VHD branch repeats the snapshot and copy flow with a 2 MiB block dynamic
                    // VHD and a GUID partition table, reads the source table as GPT, and adds a
                    // step that repoints Windows boot entries in the copied EFI partition.
                    case "VHD":
                        {
                            Utilities.log("VHD output format has been chosen for the virtual disk.");
                            uint diskIndex_uint = 0;
                            // As in the VHDX branch, the disk that is opened comes from the
                            // gathered volumes, not from the diskIndex string.
                            List<CloneVolume> cvMaster = Functions.GatherVolumes(sourceVolumes, out diskIndex_uint);

                            Utilities.log("Creating Shadow Copy components...");

                            IVssBackupComponents bc;
                            int ret;
                            if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                            {
                                varglobal.ini.IniWriteValue("STATUS", "Status", "S");
                                ret = NativeMethods.CreateVssBackupComponents(out bc);
                            }
                            else
                            {
                                varglobal.ini.IniWriteValue("STATUS", "Status", "S");
                                ret = NativeMethods.CreateVssBackupComponents64(out bc);
                            }
                            // The snapshot set id is kept in the local variable set here, and
                            // DeleteSnapshots at the end of this branch uses it.
                            Guid set = Functions.CreateSnapshotSet(cvMaster, bc, VSS_BACKUP_TYPE.VSS_BT_COPY, VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE, "");
                            Utilities.log("Snapshot Set created successfully.");
                            varglobal.ini.IniWriteValue("STATUS", "Status", "C");
                            using (DiskCloningClasses.Disk disk1 = new DiskCloningClasses.Disk(diskIndex_uint))
                            {


                                // Capture source disk properties
                                Geometry bios1 = disk1.BiosGeometry;
                                Geometry WD1 = (DiscUtils.Geometry)disk1.Geometry;
                                long capacity = disk1.Capacity;

                                int blockSize = disk1.BlockSize;

                                //Variabili utilizzate per la verifica dell'immagine UEFI
                                int EFI_Partition_index = 9999;
                           
                                Guid DiskGpiGuid = disk1.Partitions.DiskGuid;




                                //Variabili utilizzate per la verifica dell'immagine
                                string sourceChecksum = "";
                                bool verification_consent = false;
                                int source_disk_index = 0;
                                int source_part_index = 0;
                                string sourcePath = "";

                                // The same "disk|partition|path" parsing as the VHDX branch,
                                // without logging; bad input throws into the outer catch.
                                if (!string.IsNullOrEmpty(CheckFile))
                                {
                                    string[] tmpVar = CheckFile.Split('|');
                                    source_disk_index = int.Parse(tmpVar[0]);
                                    source_part_index = int.Parse(tmpVar[1]) - 1;
                                    sourcePath = tmpVar[2];

                                }
                                //Controllo se la verifica debba essere effettuata su questo disco e non convenga calcolare prima l'hash
                                if (!string.IsNullOrEmpty(CheckFile) && source_disk_index == diskIndex_uint)
                                {

                                    verification_consent = true;
                                    using (SparseStream sourcePartitionStream = SparseStream.FromStream(disk1.Partitions.Partitions[source_part_index].Open(), Ownership.None))
                                    {


                                        using (DiscUtils.Ntfs.NtfsFileSystem sourceFs = new DiscUtils.Ntfs.NtfsFileSystem(sourcePartitionStream))
                                        {
                                            try
                                            {
                                                using (SHA256 _SHA256source = SHA256.Create())
                                                {
                                                    using (SparseStream fileSourceStream = sourceFs.OpenFile(sourcePath, FileMode.Open, FileAccess.Read))
                                                    {
                                                        byte[] _SHAsource = _SHA256source.ComputeHash(fileSourceStream);
                                                        sourceChecksum = BitConverter.ToString(_SHAsource).Replace("-", "").ToLowerInvariant();
                                                    }

                                                }
                                            }
                                            catch (Exception ex)
                                            {

                                                verification_consent = false;
                                                varglobal.verificationStatus = false;
                                                Utilities.log("Unable to complete preliminary part of image verification.");
                                                Utilities.log(ex.Message);
                                                Utilities.log(ex.Source);
                                                Utilities.log(ex.StackTrace);

                                            }
                                        }


                                    }




                                }
                                






                                // File.Create replaces any existing output file, which stays open
                                // until the boot step and verification below have finished.
                                using (FileStream fileStream = File.Create(outputPath))
                                {
                                    // The VHD is dynamic with the source capacity and 2 MiB
                                    // blocks.
                                    DiscUtils.Vhd.Disk destinationDiskVHD = DiscUtils.Vhd.Disk.InitializeDynamic(fileStream, Ownership.None, capacity, 2 * Sizes.OneMiB);

                                    // A new GPT table is written into the empty VHD, so each
                                    // copied partition receives a new identity GUID assigned by
                                    // this table.
                                    GuidPartitionTable destPartitionTableVHD = GuidPartitionTable.Initialize(destinationDiskVHD);
                                    Guid GPIdestinazioneVHD = destPartitionTableVHD.DiskGuid;
                                    // This branch needs a GPT source disk; an MBR source throws
                                    // InvalidCastException here and ends in the outer catch.
                                    GuidPartitionTable sourcePartitionTable = (GuidPartitionTable)disk1.Partitions;

                                    List<string> BootVolumes = new List<string>();
                                    List<string> WindowsVolumes = new List<string>();

                                    Guid WinPartId = new Guid("00000000-0000-0100-0000-000000000000");  //Se non viene trovato non sarà più Guid Empty, così riusciremo a controllare 
                                                                                                        // Il fatto non sia sta trovata una partizione windows

                                    int partitionIndex = 0;

                                    // Copied partitions start at sector 2048, which is a 1 MiB
                                    // offset with 512-byte sectors, and are then packed one after
                                    // another.
                                    long nextLBA = 2048;
                                    long sectorSize = disk1.SectorSize;
                                    long nextSector = nextLBA;


                                    Utilities.log("All partition will be listed...");

                                    // This pass only logs each source entry's type, identity, GUID
                                    // type and sector range before copying starts.
                                    foreach (var tmp_partition in sourcePartitionTable.Partitions)
                                    {

                                        GuidPartitionInfo tmpGptPartInfo = (GuidPartitionInfo)tmp_partition;

                                        Utilities.log("Partition: " + tmpGptPartInfo.TypeAsString + "|" + tmpGptPartInfo.Identity + "|" + tmpGptPartInfo.GuidType + "|" + tmpGptPartInfo.FirstSector + "|" + tmpGptPartInfo.LastSector + "|" + tmpGptPartInfo.SectorCount);
                                    }


                                    foreach (var partitionInfo in sourcePartitionTable.Partitions)
                                    {


                                        // Skipped partitions get no destination entry and do not
                                        // advance nextLBA; the single increment after this if/else
                                        // keeps partitionIndex in step for both cases.
                                        if (String.IsNullOrEmpty(sourceVolumes[partitionIndex]))
                                        {
                                            Utilities.log("Partition " + partitionIndex + " will be skipped.");
                                        }
                                        else
                                        {

                                            // This branch writes the current one-based partition
                                            // number to the BACKUP section of the ini file.
                                            varglobal.ini.IniWriteValue("BACKUP", "CurrentPartition", (partitionIndex + 1).ToString());




                                            Thread.Sleep(3000);
                                            GuidPartitionInfo GPTpartInfo = (GuidPartitionInfo)partitionInfo;

                                            Utilities.log("Backupping partition: " + GPTpartInfo.TypeAsString + "|" + GPTpartInfo.Identity + "|" + GPTpartInfo.GuidType);

                                            Guid tmpPartIden = GPTpartInfo.Identity;

                                            // The EFI system partition's source position is kept
                                            // for the boot step; while it still equals 9999, no
                                            // EFI partition has been seen and that step is not
                                            // run.
                                            if (GPTpartInfo.GuidType == GuidPartitionTypes.EfiSystem)
                                            {
                                                EFI_Partition_index = partitionIndex;
                                            }


                                            // The destination entry keeps the source type GUID and
                                            // attribute flags and uses the type name as its label,
                                            // spanning nextLBA through nextLBA + SectorCount - 1;
                                            // 204,800 sectors placed at 2048 end at sector
                                            // 206,847.
                                            int newPartitionIndex = destPartitionTableVHD.Create(nextLBA,
                                                                                                nextLBA + GPTpartInfo.SectorCount - 1,
                                                                                                GPTpartInfo.GuidType,
                                                                                                GPTpartInfo.Attributes,
                                                                                                GPTpartInfo.TypeAsString);

                                            // The stream over the new destination partition is the
                                            // copy target in both branches below.
                                            SparseStream destinationVirtualStream = SparseStream.FromStream(destPartitionTableVHD.Partitions[newPartitionIndex].Open(), Ownership.None);


                                            if (!String.IsNullOrEmpty(sourceVolumes[partitionIndex]) && sourceVolumes[partitionIndex].Length>3)
                                            {

                                                CloneVolume cv = (from m in cvMaster
                                                                  where m.Path == sourceVolumes[partitionIndex]
                                                                  select m).FirstOrDefault();
                                                Volume v = new Volume(cv.SnapshotProperties.SnapshotDeviceObject,
                                                                                                            cv.SourceExtent.ExtentLength, false);
                                                SnapshotStream s = new SnapshotStream(v.Content, Ownership.None);
                                                s.Snapshot();
                                                byte[] old_bitmap = null;
                                                int clusterBytes;
                                                using (DiscUtils.Ntfs.NtfsFileSystem fs = new DiscUtils.Ntfs.NtfsFileSystem(s))
                                                {
                                                    fs.NtfsOptions.HideSystemFiles = false;
                                                    fs.NtfsOptions.HideHiddenFiles = false;
                                                    fs.NtfsOptions.HideMetafiles = false;
                                                    if (fs.DirectoryExists("\\Windows\\System32"))
                                                    {
                                                        // A volume that has \Windows\System32 marks its new
                                                        // destination partition as the Windows partition.
                                                        // The identity is read from the destination table,
                                                        // not from the source, because the boot entries are
                                                        // repointed inside the image; a later match replaces
                                                        // an earlier one.
                                                        WinPartId = ((GuidPartitionInfo)destPartitionTableVHD.Partitions[newPartitionIndex]).Identity;
                                                    }

                                                    // When overwride freespace, remove these file and rebuild
                                                    foreach (string fileInfo in fs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}"))
                                                    {
                                                        // These deletions happen in the SnapshotStream view
                                                        // and free clusters in the bitmap read below, so the
                                                        // files' contents are not copied.
                                                        fs.DeleteFile(fileInfo);
                                                    }

                                                    // As in the VHDX branch, the paging and hibernation
                                                    // files are removed from the view when present, so
                                                    // their clusters are not copied.
                                                    if (fs.FileExists(@"\Pagefile.sys"))
                                                    {
                                                        fs.DeleteFile(@"\Pagefile.sys");
                                                    }

                                                    if (fs.FileExists(@"\hiberfil.sys"))
                                                    {
                                                        fs.DeleteFile(@"\hiberfil.sys");
                                                    }




                                                    // The whole $Bitmap is read by looping until Read
                                                    // returns 0; each bit stands for one cluster.
                                                    using (Stream bitmapStream = fs.OpenFile("$Bitmap", FileMode.Open))
                                                    {
                                                        old_bitmap = new byte[bitmapStream.Length];
                                                        int bytesRead = 0;
                                                        int read = bitmapStream.Read(old_bitmap, 0, old_bitmap.Length - bytesRead);
                                                        while (read > 0)
                                                        {
                                                            bytesRead += read;
                                                            read = bitmapStream.Read(old_bitmap, bytesRead, old_bitmap.Length - bytesRead);
                                                        }
                                                    }

                                                    // The source BIOS geometry is written into the
                                                    // copied volume's boot data inside the snapshot
                                                    // view.
                                                    fs.UpdateBiosGeometry(bios1);
                                                    clusterBytes = (int)fs.ClusterSize;
                                                }

                                                // The bitmap is converted into the byte extents to
                                                // copy, reflecting the deletions made above.
                                                List<StreamExtent> extents = new List<StreamExtent>(Functions.BitmapToRanges(old_bitmap, clusterBytes));

                                                // Only the returned extents are exposed to the pump,
                                                // so free clusters are not read and stay unwritten
                                                // in the dynamic VHD.
                                                SparseStream optimizedPartitionStream = SparseStream.FromStream(s, Ownership.None, extents);



                                                StreamPump pump = new StreamPump();
                                                pump.InputStream = optimizedPartitionStream;
                                                pump.OutputStream = destinationVirtualStream;

                                                //Lo facciamo notificare a consolle
                                                long totalBytes = 0;
                                                // The progress total is the sum of the copied extent
                                                // lengths.
                                                foreach (StreamExtent extent in optimizedPartitionStream.Extents)
                                                {
                                                    totalBytes = totalBytes + extent.Length;
                                                }
                                                DateTime startTime = DateTime.Now;
                                                pump.ProgressEvent += delegate (object o, PumpProgressEventArgs e)
                                                {
                                                    ShowProgress(GPTpartInfo.TypeAsString, totalBytes, startTime, o, e);
                                                };

                                                // Run blocks until this partition is fully copied
                                                // before the next table entry is handled.
                                                pump.Run();

                                                Utilities.log("Partition " + tmpPartIden + " backupped successfully. - Volume: " + sourceVolumes[partitionIndex]);




                                            }
                                            else
                                            {

                                                // this does not depends on source disk dimensions and units
                                                SparseStream sourcepartStream = SparseStream.FromStream(disk1.Partitions[partitionIndex].Open(), Ownership.None);
                                                // Both streams are rewound and the whole source
                                                // partition, opened directly from the disk's table,
                                                // is copied byte for byte.
                                                destinationVirtualStream.Position = 0;
                                                sourcepartStream.Position = 0;
                                                StreamPump pump = new StreamPump();
                                                pump.InputStream = sourcepartStream;
                                                pump.OutputStream = destinationVirtualStream;

                                                //Lo facciamo notificare a consolle
                                                DateTime startTime = DateTime.Now;
                                                pump.ProgressEvent += delegate (object o, PumpProgressEventArgs e)
                                                {
                                                    ShowProgress(GPTpartInfo.TypeAsString, sourcepartStream.Length, startTime, o, e);
                                                };

                                                pump.Run();


                                                Utilities.log("Partition " + tmpPartIden + " backupped successfully.");
                                            }



                                            // nextLBA moves past this partition, so the next one
                                            // starts directly after it: 2048 plus 204,800 gives
                                            // 206,848.
                                            nextLBA = nextLBA + GPTpartInfo.SectorCount;
                                            nextSector = nextSector + GPTpartInfo.SectorCount;
                                        } //IF HAVE TO GO ON

                                        // The index advances for skipped and copied partitions
                                        // alike, keeping it aligned with sourceVolumes and with
                                        // the source table.
                                        partitionIndex++;
                                    } //Partitions reading. Loop

                                    Utilities.log("All partitions/volumes have been backupped successfully.");

                                    // The boot step runs only when both an EFI system partition
                                    // and a Windows partition were found; the Windows check
                                    // compares WinPartId with the starting value it was given.
                                    if (EFI_Partition_index != 9999 && WinPartId != new Guid("00000000-0000-0100-0000-000000000000"))
                                    {
                                        Utilities.log("Preparing to restore boot to Win Volume: " + winVolume);
                                        // The volume manager is built over the finished VHD, so
                                        // its physical volumes report the partition identities
                                        // written into the new table.
                                        VolumeManager vm = new VolumeManager(destinationDiskVHD);
                                        PhysicalVolumeInfo[] physicalVolumes = vm.GetPhysicalVolumes();
                                        // EFI_Partition_index is a source table position used on
                                        // the destination table, so it names the EFI partition
                                        // only when no earlier partition was skipped.
                                        SparseStream efiStream = SparseStream.FromStream(destPartitionTableVHD.Partitions[EFI_Partition_index].Open(), Ownership.None);
                                        using (FatFileSystem fatEFI = new FatFileSystem(efiStream))
                                        {
                                            FatFileSystem fs = fatEFI;
                                            string[] dirnames = fatEFI.GetDirectories(@"\EFI").ToArray();
                                            // BCD files are searched under \EFI in every
                                            // subfolder, so a store in any vendor or boot folder
                                            // there is found.
                                            string[] fileInfos = fs.GetFiles(@"\EFI", "BCD", SearchOption.AllDirectories).ToArray();

                                            // Only the BCD files under \EFI are opened as registry
                                            // hives. Other boot files there are skipped.
                                            foreach (string fileInfo in fileInfos)
                                            {
                                                // Opening with read-write access lets the hive
                                                // changes below be written back into the FAT volume
                                                // inside the image.
                                                using (Stream stream = fatEFI.OpenFile(fileInfo, FileMode.Open, FileAccess.ReadWrite))
                                                {
                                                    using (RegistryHive hive = new RegistryHive(stream))
                                                    {
                                                        RegistryHive hv = hive;
                                                        string[] key = hv.Root.GetSubKeyNames();
                                                        // The BCD store is read from the hive root, and its
                                                        // objects and elements are edited in place.
                                                        Store store = new Store(hive.Root);

                                                        var bcdObjects = store.Objects;
                                                        foreach (BcdObject _object in store.Objects)
                                                        {
                                                            // Only Windows boot loader objects are changed;
                                                            // other object types in the store keep their
                                                            // elements as they are.
                                                            if (_object.ApplicationImageType == ApplicationImageType.WindowsBoot)
                                                            {
                                                                foreach (Element _elem in _object.Elements)
                                                                {
                                                                    // Each device element is replaced with one naming
                                                                    // the physical volume whose PartitionIdentity equals
                                                                    // WinPartId, keeping the element's parent object, so
                                                                    // the loader points at the Windows partition inside
                                                                    // the image.
                                                                    if (_elem.Format == ElementFormat.Device)
                                                                    {
                                                                        _elem.Value = ElementValue.ForDevice(_elem.Value.ParentObject, (from vol in vm.GetPhysicalVolumes()
                                                                                                                                         where vol.PartitionIdentity == WinPartId
                                                                                                                                         select vol).FirstOrDefault<PhysicalVolumeInfo>());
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

                                    //------------------Blocco di verifica immagine

                                    Utilities.log("Verifying backupped disk...");
                                    if (verification_consent)
                                    {


                                        // As in the VHDX branch, the source partition position
                                        // selects the destination entry, and the same file path is
                                        // hashed inside the image.
                                        using (SparseStream destinationPartitionStream = SparseStream.FromStream(destPartitionTableVHD.Partitions[source_part_index].Open(), Ownership.None))
                                        {
                                            using (DiscUtils.Ntfs.NtfsFileSystem destinationFs = new DiscUtils.Ntfs.NtfsFileSystem(destinationPartitionStream))
                                            {

                                                string[] list_files_NTFS = null;



                                                if (list_files_NTFS == null)
                                                {

                                                    using (SHA256 _SHA256destination = SHA256.Create())
                                                    {
                                                        // A missing file throws here into the outer catch,
                                                        // since this block has no handler of its own.
                                                        using (SparseStream destinationStream = destinationFs.OpenFile(sourcePath, FileMode.Open, FileAccess.Read))
                                                        {
                                                            byte[] _SHAdestination = _SHA256destination.ComputeHash(destinationStream);
                                                            string destinationChecksum = BitConverter.ToString(_SHAdestination).Replace("-", "").ToLowerInvariant();
                                                            // The hex strings are compared as plain text; both
                                                            // come from the same formatting, so equal files give
                                                            // equal strings.
                                                            if (sourceChecksum != destinationChecksum)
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
                            // VSS release components
                            Utilities.log("Completing backup...");
                            // BackupComplete is called only after the VHD file and the source disk
                            // have been closed by the using blocks above.
                            Functions.CallAsyncMethod(new Functions.VssAsyncMethod(bc.BackupComplete));


                            Utilities.log("Deleting snapshots and releasing backup components...");
                            long tmpLong;
                            Guid tmpGUID;
                            // The snapshot set created for this branch is deleted as a whole, with
                            // the force flag set to true.
                            bc.DeleteSnapshots(set, VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET, true, out tmpLong, out tmpGUID);
                            // The backup components COM object is released once the snapshots are
                            // gone.
                            if (Marshal.IsComObject(bc)) Marshal.ReleaseComObject(bc);
                            Utilities.log("Snapshots deleted successfully.");
 
                            break; //VHD
                        } //VHD
                    case "VMDK":
                        {
                            break; //VMDK
                        } //VMDK



                } // Selettore inteprete formato

                // These success steps are reached only when the selected branch finished without
                // throwing.
                Utilities.log("Backup completed successfully");
                // Risultato carries the outcome for the caller, "O" here and "E" in the catch
                // block.
                varglobal.Risultato = "O";
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHHmmss"));
            }
            catch (Exception ex)
            {
                // On failure, the network impersonation is disposed if one was created; any error
                // while disposing is swallowed so the original exception is still recorded below.
                try
                {
                    if (impObj != null)
                    {
                        impObj.Dispose();
                    }
                }
                catch { }
                // The exception's message, stack trace and source are stored in the ERROR section
                // of the ini file and in varglobal, and the exception is not rethrown, so the
                // caller learns of the failure only through Risultato and the ini file.
                varglobal.Risultato = "E";
                varglobal.error_message = ex.Message;
                varglobal.ini.IniWriteValue("ERROR", "Message", ex.Message);
                varglobal.ini.IniWriteValue("ERROR", "Stacktrace", ex.StackTrace);
                varglobal.ini.IniWriteValue("ERROR", "Source", ex.Source);
            }
        } // Routine
    }
}
