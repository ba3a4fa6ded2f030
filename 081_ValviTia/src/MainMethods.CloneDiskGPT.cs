/*
 * Images a physical GPT disk into a dynamic VHDX or VHD file while the system keeps running. Each
 * partition is copied either from a Volume Shadow Copy snapshot, where only the allocated clusters
 * are taken, or raw from the live disk. CloneDiskGPT records its parameters and progress in the
 * shared INI file and sets up optional impersonation and network access. It then snapshots the
 * listed volumes and rebuilds the source GPT inside the new image, one partition at a time.
 * Afterwards it can repoint the Windows boot entries in the image's EFI BCD stores to the copied
 * Windows partition and compare a SHA-256 hash of one file taken before and after the copy. The
 * snapshot set is completed and deleted only after the image file is closed, and the outcome is
 * reported through Utility.varglobal and the INI file.
 */
using IxlebexVDL.Partitions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Timers;
using System.Xml.Linq;
using DiscUtils;
using DiscUtils.Fat;
using DiscUtils.Ntfs;
using DiscUtils.Partitions;
using DiscUtils.Registry;
using DiscUtils.Streams;
using ValviTia.Utility;
using Microsoft.Win32.SafeHandles;
using DiscUtils.BootConfig;
using System.Security.Principal;
using System.Runtime.CompilerServices;
namespace ValviTia
{
    public partial class MainMethods
    {

        #region classes

        /// <summary>
        /// Clones one source disk into outputPath. volumesToSnapshot is a comma list that is paired
        /// by position with the source GPT entries, and CheckFile has the form
        /// "disk|partition|path". outputFormat is compared case-insensitively: "VHD" builds a VHD,
        /// and any other value except "VMDK" builds a VHDX. Errors raised inside the main try are
        /// not rethrown. They end up as Risultato "E" plus an ERROR section in the INI file, while
        /// a run that leaves the switch normally sets Risultato "O".
        /// </summary>
        internal static void CloneDiskGPT(string diskIndex,string partitionsToCopy,string volumesToSnapshot,string winVolume, bool keepIdPart, string outputFormat, string formatSubtype, string outputPath, int vssBackupType, string networkUser, string networkPass, string IMPusername, string IMPpassword, string CheckFile)
        {

            Guid diskGuid = new Guid("e3c9e316-0b5c-4db8-817d-f92df00215ae"); 

            Guid EfiSystemPartitionGuid = new Guid("c12a7328-f81f-11d2-ba4b-00a0c93ec93b"); 
                
            Guid fakePartGuid = new Guid("de94bba4-06d1-4d40-a16a-bfd50179d6ac"); 
                
            Guid winDataPartGuid = new Guid("ebd0a0a2-b9e5-4433-87c0-68b6b72699c7"); 


            Utilities.log("Backup of GPT Disk to " + outputFormat + " format has started.");

            // The DISKDATA_<diskIndex> section keeps the request parameters for this disk. STATUS
            // describes the job in progress; CurrentPartition and LastWrite are added to the same
            // section later as the copy advances.
            Utility.varglobal.ini.IniWriteValue("DISKDATA_"+diskIndex, "VolumeToSnapshot", volumesToSnapshot);
            Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "WinVolume", winVolume);
            Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputFormat", outputFormat);
            Utility.varglobal.ini.IniWriteValue("DISKDATA_" + diskIndex, "OutputPath", outputPath);
            Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentFile", outputPath);
            Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentDisk", diskIndex);
            Utility.varglobal.ini.IniWriteValue("STATUS", "Status", "C");

            uint diskNumber;
            // TryParse leaves diskNumber at 0 when diskIndex is not a valid unsigned number, for
            // example "" or "-1". Because this value later overrides the number reported by
            // GatherVolumes, such input makes the job open disk 0.
            uint.TryParse(diskIndex,out diskNumber);
            string[] partitionsToCopyArray = partitionsToCopy.Split(',');
            // Split keeps empty entries, so "a,,b" gives three entries with an empty middle one.
            // This keeps position i aligned with source partition i, and an empty entry sends that
            // partition down the raw-copy path.
            string[] sourceVolumes = volumesToSnapshot.Split(',');
            Utilities.log("Volumes that will be snapshot: " + volumesToSnapshot);
            Impersonation imp = null;
            // Impersonation is attempted only when both the user name and the password are
            // non-empty. A null result is only logged, and the job continues under the current
            // identity.
            if(!string.IsNullOrEmpty(IMPusername) && !string.IsNullOrEmpty(IMPpassword))
            {
                Utilities.log("Impersonation credentials passed to Norvanta. Process will impersonate the user: " + IMPusername);            
                imp = MyNetworkUtility.GetImpersonationRights(IMPusername,IMPpassword);
                if (imp == null) 
                {
                    Utilities.log("Object Impersonation is null. Verify.");
                }
                
            }
            
            // The network connection is opened for the folder that will hold the image, taken from
            // outputPath with Path.GetDirectoryName. It is opened before File.Create runs so that
            // the image can be written to a share.
            if (!string.IsNullOrEmpty(networkUser) && !string.IsNullOrEmpty(networkPass))
            {
                Utilities.log("Network credentials passed to ValviTia. Connection will be created for destination path: " + Path.GetDirectoryName(outputPath));                                
                MyNetworkUtility.GetNetworkAccess(Path.GetDirectoryName(outputPath),networkUser,networkPass);
            }

            // Everything from here on runs inside one try. Any exception, including the ones
            // thrown deliberately when no bitmap is available, stops the job and is recorded by
            // the catch at the end.
            try
            {
                // ToUpper makes the match case-insensitive, so "vhdx" and values the switch does
                // not know both fall into the VHDX branch. A null outputFormat throws here inside
                // the try and ends as an error status.
                switch (outputFormat.ToUpper())
                {
                    case "VHDX":
                    default:

                        Utilities.log("VHDX output format has been chosen for the virtual disk.");
                        Utilities.log("Gathering volumes...");
                        uint myDiskNumber;                        
                        // GatherVolumes turns the volume entries into CloneVolume objects and
                        // reports, through myDiskNumber, a disk number of its own. Only volumes in
                        // this list are snapshotted, and the loop below looks them up by their
                        // Path.
                        List<DiskCloningClasses.CloneVolume> volumes = DiskCloningClasses.Functions.GatherVolumes(sourceVolumes, out myDiskNumber);
                        Utilities.log("Volumes gathered successfully.");

                        // passa numero disco corretto
                        if (myDiskNumber != diskNumber)
                        {
                            myDiskNumber = diskNumber;
                        }

                        DiskCloningClasses.IVssBackupComponents backupComponents;

                        // Shadow copy components are created only when at least one volume was
                        // gathered. With an empty list, backupComponents stays null and the VSS
                        // cleanup after the copy is skipped.
                        if (volumes.Count != 0)
                        {
                            int result;
                            // A pointer size of 4 bytes means the process runs as 32-bit, so the
                            // 32-bit export is called; otherwise the 64-bit export
                            // CreateVssBackupComponents64 is used.
                            if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                            {

                                Utilities.log("Creating Shadow Copy components...");
                                                             
                                result = DiskCloningClasses.NativeMethods.CreateVssBackupComponents(out backupComponents);
                                
                            }
                            else
                            {

                                Utilities.log("Creating Shadow Copy components...");
                                result = DiskCloningClasses.NativeMethods.CreateVssBackupComponents64(out backupComponents);
                                
                            }
                            // snapshotSetId is a class-level member, so the set identifier is
                            // still available for DeleteSnapshots once the image is finished. The
                            // snapshots must exist before the partition loop, because every
                            // non-raw partition is read from its snapshot device.
                            snapshotSetId = DiskCloningClasses.Functions.CreateSnapshotSet(volumes, backupComponents, DiskCloningClasses.VSS_BACKUP_TYPE.VSS_BT_COPY, DiskCloningClasses.VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT.CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE, "", null);
                            Utilities.log("Snapshot Set created successfully.");
                        }
                        else
                        {
                            backupComponents = null;
                        }

                        // The source disk stays open for the whole copy. Its capacity sizes the
                        // image, and its BIOS geometry is written into each copied NTFS boot
                        // sector inside the snapshot overlay.
                        using (DiskCloningClasses.Disk sourceDisk = new DiskCloningClasses.Disk(myDiskNumber))

                        {
                            Geometry biosGeometry = sourceDisk.BiosGeometry;
                            Geometry geometry = (DiscUtils.Geometry)sourceDisk.Geometry;
                            long capacity = sourceDisk.Capacity;
                            int blockSize = sourceDisk.BlockSize;

                            // indiceefi stays 0 when no EFI System partition is found. In that
                            // case the boot repair opens partition 0 of the image as FAT.
                            int indiceefi = 0;

                            Guid sourceDiskGuid = sourceDisk.Partitions.DiskGuid;
                            Utilities.log("Starting preliminary image verification...");                            
                            string fileHashOriginal = "";
                            bool performVerification = false;                            
                            int verificationIndiceDisco = -1;
                            int verificationIndicePartizione = 0;
                            string verificationPercorsofile = "";

                            if(!string.IsNullOrEmpty(CheckFile))
                            {
                                Utilities.log("Parsing parameters for image verification...");
                                // CheckFile "0|3|\folder\file.txt" gives disk 0, zero-based
                                // partition 2 and that path. A missing field throws
                                // IndexOutOfRangeException and a non-numeric one throws
                                // FormatException, and the outer catch turns either into an error
                                // status.
                                string[] CheckFileParameters = CheckFile.Split('|');

                                verificationIndiceDisco = int.Parse(CheckFileParameters[0]);                                
                                verificationIndicePartizione = int.Parse(CheckFileParameters[1]) - 1;                                
                                verificationPercorsofile = CheckFileParameters[2];
                                Utilities.log("Disk Index: " + verificationIndiceDisco);
                                Utilities.log("CheckFilePartitionIndex: " + verificationIndicePartizione);
                                Utilities.log("CheckFilePath: " + verificationPercorsofile);                                
                            }

                            // verificationIndiceDisco is an int and myDiskNumber a uint, so both
                            // are widened to long before comparing. The default of -1 therefore
                            // never matches, and verification runs only when CheckFile names this
                            // very disk.
                            if(verificationIndiceDisco == myDiskNumber)
                            {
                                performVerification = true;
                                try
                                {
                                    // The reference hash is taken from the live partition, not
                                    // from a snapshot, before any copying starts. A failure here
                                    // disables verification and sets verificationStatus to false,
                                    // but the backup itself continues.
                                    using (var sparsepart = SparseStream.FromStream(sourceDisk.Partitions.Partitions[verificationIndicePartizione].Open(), Ownership.None))
                                    {
                                        using (NtfsFileSystem ntfs = new NtfsFileSystem(sparsepart))
                                        {
                                            using (SHA256 mySHA256 = SHA256.Create())

                                            {
                                                using (SparseStream destinationStream = ntfs.OpenFile(verificationPercorsofile, FileMode.Open, FileAccess.Read))
                                                {
                                                    byte[] hashValue = mySHA256.ComputeHash(destinationStream);

                                                    // BitConverter gives "AB-01-..."; removing the
                                                    // dashes and lowercasing turns bytes 0xAB,0x01 into
                                                    // "ab01", for a 64-character string. The same
                                                    // conversion is used after the copy, so the two
                                                    // strings compare directly.
                                                    fileHashOriginal = BitConverter.ToString(hashValue).Replace("-", String.Empty
                                                     ).ToLowerInvariant();

                                                }
                                            }
                                        }

                                    }
                                    Utilities.log("Preliminary image verification completed.");
                                }
                                catch(Exception ex)
                                {
                                    performVerification = false;
                                    Utility.varglobal.verificationStatus = false;
                                    Utilities.log("Unable to complete preliminary part of image verification.");
                                    Utilities.log(ex.Message);
                                    Utilities.log(ex.Source);
                                    Utilities.log(ex.StackTrace);
                                }
                                
                            }


                            
                            // File.Create replaces any existing file at outputPath. The stream
                            // stays open until the boot repair and the verification, which both
                            // work through the image, have finished.
                            using (Stream stream = File.Create(outputPath))
                            {

                                Utilities.log("Initializing VHDX...");
                                // Creates a dynamic VHDX with the same capacity as the source and
                                // a block size of 0x2000000 bytes (32 MiB). Ownership.None leaves
                                // closing the file to the using block.
                                DiscUtils.Vhdx.Disk disk = DiscUtils.Vhdx.Disk.InitializeDynamic(stream, Ownership.None, capacity, 0x2000000);


                                Utilities.log("Initializing VHDX Guid Partition Table (GPT) ...");
                                // A fresh GPT is written to the empty image, and it gets a newly
                                // generated disk GUID.
                                GuidPartitionTable gpt = GuidPartitionTable.Initialize(disk);

                                Utilities.log("Guid Partition Table (GPT) initialized in VHDX file.");
                                Guid newVirtualDiskGptGuid = gpt.DiskGuid;

                                GuidPartitionTable partitionTable = null;
                                try
                                {
                                    Utilities.log("Getting partitions from source disk...");
                                    // The cast requires the source disk to carry a GPT. If it
                                    // fails, the generic table and the layout recorded in the INI
                                    // file for this disk are fetched instead.
                                    partitionTable = (GuidPartitionTable)sourceDisk.Partitions;
                                    Utilities.log("Partitions got successfully.");
                                }
                                catch (Exception ex)
                                {
                                    Utilities.log("Error getting partitions: " + ex.Message);
                                    Utilities.log("Attempt using generic Partition Table.");

                                    PartitionTable genericPartitionTable = sourceDisk.Partitions;
                                    var ptcount = genericPartitionTable.Count;
                                    var partitions = ParseDiskListIni.GetDiskLayoutFromIni((int)myDiskNumber);

                                }

                                var partitionsDiskGuids = new List<string>();
                                var partitionAssociations = new List<string>();
                                // WinPartId stays the empty GUID until the volume whose path
                                // equals winVolume has been copied. It then holds the identity of
                                // that partition inside the image.
                                Guid WinPartId = new Guid();

                                var myIndex = 0;
                                // mustAbort is cleared first so that an earlier abort request does
                                // not stop this run. The timer calls CheckForAbort at once and
                                // then every 5 seconds. Storing it in the class-level timer keeps
                                // it referenced, so it is not collected while the copy runs.
                                Utility.varglobal.mustAbort = false;

                                timer = new System.Threading.Timer((e) =>
                                {
                                    CheckForAbort();
                                }, null, TimeSpan.Zero, TimeSpan.FromSeconds(5));
                                
                                Utilities.log("Preparing to backup partitions...");

                                // Partitions are walked in table order. myIndex is the position of
                                // each one in the source table, its entry in sourceVolumes, and,
                                // since entries are created in the same order, its index in the
                                // image GPT.
                                foreach (PartitionInfo oldPartInfo in partitionTable.Partitions)

                                {
                                    // With more partitions than volume entries the loop stops. For
                                    // example, 3 entries and 4 partitions end the loop at index 3,
                                    // and the fourth partition is never created in the image.
                                    if (myIndex > sourceVolumes.Count() - 1)
                                    {
                                        Utilities.log("Ghost partition found. Exiting from volume check.");
                                        break;
                                    }


                                    // CurrentPartition is 1-based, so the first partition is
                                    // reported as "1".
                                    Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", (myIndex+1).ToString());
                                    Thread.Sleep(3000);
                                    var GPTpartInfo = (GuidPartitionInfo)oldPartInfo;
                                    Utilities.log("Backupping partition: " + oldPartInfo.TypeAsString + "|" + GPTpartInfo.Identity + "|" + GPTpartInfo.GuidType);
                                    Guid srcPartGuid = GPTpartInfo.Identity;

                                    // The position of the EFI System partition is remembered so
                                    // that the BCD stores inside it can be edited after the copy.
                                    if (GPTpartInfo.GuidType == GuidPartitionTypes.EfiSystem)
                                    {
                                        indiceefi = myIndex;
                                    }

                                    Utilities.log("Creating Partition " + myIndex + " GPT entry...");
                                    Utilities.log("INPUT: FirstSector: " + GPTpartInfo.FirstSector + " - LastSector: " + GPTpartInfo.LastSector + " - SectorCount: " + GPTpartInfo.SectorCount);
                                    int toPartIndex;

                                    // The entry keeps the source's first and last sector, type,
                                    // attributes and name, so the image layout matches the source
                                    // sector for sector, gaps included; this fits because the
                                    // image has the source's capacity. With keepIdPart the
                                    // partition unique GUID is kept as well; otherwise the image
                                    // entry gets a new one.
                                    if (keepIdPart)
                                    {
                                        toPartIndex = gpt.Create(GPTpartInfo.FirstSector, GPTpartInfo.LastSector, GPTpartInfo.GuidType, GPTpartInfo.Attributes, GPTpartInfo.TypeAsString, GPTpartInfo.Identity);
                                    }
                                    else
                                    {
                                        toPartIndex = gpt.Create(GPTpartInfo.FirstSector, GPTpartInfo.LastSector, GPTpartInfo.GuidType, GPTpartInfo.Attributes, GPTpartInfo.TypeAsString);
                                    }

                                    Utilities.log("Partition " + myIndex + " created successfully.");
                                    // result is the writable stream over the partition just
                                    // created in the image. Every copy path writes into it, and
                                    // its length is the limit used to clip the copied extents.
                                    SparseStream result = SparseStream.FromStream(gpt.Partitions[toPartIndex].Open(), Ownership.None);

                                    Utilities.log("OUTPUT: FirstSector: " + gpt.Partitions[toPartIndex].FirstSector + " - LastSector: " + gpt.Partitions[toPartIndex].LastSector + " - SectorCount: " + gpt.Partitions[toPartIndex].SectorCount);

                                    // A volume entry longer than three characters means the
                                    // partition is read from its snapshot, copying allocated
                                    // clusters only. An empty or shorter entry copies the whole
                                    // partition raw from the live disk.
                                    if(!string.IsNullOrEmpty(sourceVolumes[myIndex]) && sourceVolumes[myIndex].Length > 3)
                                    {
                                        // The entry is matched against the gathered volumes by
                                        // exact Path. When it is the Windows volume, WinPartId
                                        // takes the identity of the image partition, not of the
                                        // source. Without keepIdPart that is the new GUID, which
                                        // is what the image's volume manager reports.
                                        DiskCloningClasses.CloneVolume currentVolume = volumes.Where(cv => cv.Path == sourceVolumes[myIndex]).FirstOrDefault();
                                        if(currentVolume.Path == winVolume)
                                        {
                                            WinPartId = ((GuidPartitionInfo)gpt.Partitions[toPartIndex]).Identity;
                                        }
                                        
                                        // The flags pick where the allocation bitmap comes from.
                                        // OK means the control-code buffer in x can be used, and
                                        // filesystembitmap means the long bitmap read in chunks
                                        // into bitmaplist. With neither set, the NTFS $Bitmap file
                                        // is used.
                                        bool OK = false;
                                        bool filesystembitmap = false;
                                        List<byte[]> bitmaplist = new List<byte[]>();
                                        DiskCloningClasses.NativeMethods.VOLUME_BITMAP_BUFFER x = new DiskCloningClasses.NativeMethods.VOLUME_BITMAP_BUFFER();

                                        try
                                        {
                                            // The handle is opened on the snapshot device, not the
                                            // live volume, so the bitmap describes the same frozen
                                            // contents that will be copied.
                                            var handle = DiskCloningClasses.Win32Wrapper.OpenSharedHandle(currentVolume.SnapshotProperties.SnapshotDeviceObject);

                                            x = DiskCloningClasses.Win32Wrapper.GetVolumeBitmap(handle);
                                                

                                            // A BitmapSize of 0 switches to ReadLongBitmap, which
                                            // returns the bitmap as a list of byte arrays; any
                                            // other size uses x.Buffer directly.
                                            if(x.BitmapSize == 0)
                                            {
                                                Utilities.log("Using long bitmap...");
                                                filesystembitmap = true;
                                                bitmaplist = DiskCloningClasses.Win32Wrapper.ReadLongBitmap(handle);
                                                    
                                            }
                                            else
                                            {
                                                var ClustersLengthIOCTL = x.BitmapSize;
                                                Utilities.log("IOCTLNumberOfClusters: " + ClustersLengthIOCTL);
                                                OK = true;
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
                                            OK = false;
                                            filesystembitmap = false;
                                        }

                                        // The volume object reads the snapshot device for the
                                        // length of the source extent, so the data copied is the
                                        // snapshotted state of the partition.
                                        DiskCloningClasses.Volume volume = new DiskCloningClasses.Volume(currentVolume.SnapshotProperties.SnapshotDeviceObject, currentVolume.SourceExtent.ExtentLength, false);

                                        SnapshotStream snapshotStream = new SnapshotStream(volume.Content, Ownership.None);
                                        // After Snapshot() the DiscUtils SnapshotStream keeps
                                        // later writes in memory, so the file deletions and the
                                        // geometry update below change only this overlay and not
                                        // the shadow copy. Because the copy reads through
                                        // snapshotStream, the image receives the modified volume.
                                        snapshotStream.Snapshot();

                                        List<StreamExtent> clustersList = new List<StreamExtent>();

                                        if (NtfsFileSystem.Detect(snapshotStream))
                                        {

                                            try
                                            {
                                                byte[] bitmap;
                                                int clustersize;
                                                
                                                using (NtfsFileSystem ntfs = new NtfsFileSystem(snapshotStream))
                                                {
                                                    // System files, hidden files and metafiles must be
                                                    // visible, otherwise $Bitmap, pagefile and
                                                    // hibernation files could not be found or opened.
                                                    ntfs.NtfsOptions.HideSystemFiles = false;
                                                    ntfs.NtfsOptions.HideHiddenFiles = false;
                                                    ntfs.NtfsOptions.HideMetafiles = false;
                                                    // Files in System Volume Information whose names end
                                                    // with that braced pattern are deleted in the
                                                    // overlay. So are Pagefile.sys and hiberfil.sys.
                                                    // Their directory entries disappear from the image,
                                                    // and when $Bitmap is the source their clusters
                                                    // count as free and are not copied.
                                                    if(ntfs.DirectoryExists(@"\System Volume Information"))
                                                    {
                                                        foreach(var filepath in ntfs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}") )
                                                        {
                                                            ntfs.DeleteFile(filepath);
                                                        }
                                                    }

                                                    if(ntfs.FileExists(@"\Pagefile.sys"))
                                                    {    
                                                        ntfs.DeleteFile(@"\Pagefile.sys");
                                                    }

                                                    if (ntfs.FileExists(@"\hiberfil.sys"))
                                                    {
                                                        ntfs.DeleteFile(@"\hiberfil.sys");
                                                    }

                                                    // $Bitmap is read only after the deletions, so it
                                                    // already reflects them. The loop is needed because
                                                    // Read may return fewer bytes than asked. A return
                                                    // of 0 ends it early, and the unread tail stays
                                                    // zero.
                                                    using (Stream btmpstream = ntfs.OpenFile("$Bitmap",FileMode.Open))
                                                    {
                                                        bitmap = new byte[btmpstream.Length];
                                                        int numBytesRead = 0;
                                                        int numBytesRemaining = bitmap.Length;

                                                        while (numBytesRemaining > 0)
                                                        {
                                                            int n = btmpstream.Read(bitmap, numBytesRead, numBytesRemaining);

                                                            if (n == 0)
                                                                break;

                                                            numBytesRead += n;
                                                            numBytesRemaining -= n;
                                                        }
                                                    }
                                                    Utilities.log("Clustersize before UpdateBiosGeometry: " + ntfs.ClusterSize);
                                                    // UpdateBiosGeometry writes the source disk's BIOS
                                                    // geometry into the NTFS boot sector held in the
                                                    // overlay, which is then copied into the image. The
                                                    // cluster size used for the extents is read
                                                    // afterwards.
                                                    ntfs.UpdateBiosGeometry(biosGeometry);
                                                    clustersize = (int)ntfs.ClusterSize;
                                                    Utilities.log("Clustersize after UpdateBiosGeometry: " + ntfs.ClusterSize);

                                                   
                                                    
                                                }
                                                // The expression equals bitmap.Length * 8 for a
                                                // non-empty bitmap, one bit per cluster. For
                                                // example, 2048 bytes give 16384 clusters, and an
                                                // empty bitmap gives (1 + -1) * 8 = 0. The value is
                                                // only logged.
                                                long ClustersLength = (1 + (long)(bitmap.Length - 1) / 1) * 8;
                                                Utilities.log("BitmapLength: " + bitmap.Length);
                                                Utilities.log("NumberOfClusters: " + ClustersLength);
                                                // Precedence is control-code buffer, then long
                                                // bitmap, then $Bitmap. Each source is turned into
                                                // the list of extents to copy, with the NTFS cluster
                                                // size as the unit.
                                                if (OK)
                                                {
                                                    clustersList = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(x.Buffer, clustersize));
                                                }
                                                else if (filesystembitmap)
                                                {
                                                    DiskCloningClasses.Functions.FixBitmapExtents(bitmaplist, clustersize, out clustersList);
                                                }
                                                else
                                                {
                                                    clustersList = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(bitmap, clustersize));
                                                }

                                            }
                                            catch (Exception f)
                                            {
                                                Utilities.log("Error occured while accessing NTFS filesystem.");
                                                Utilities.log("Error Message: "+ f.Message);
                                                Utilities.log("Error Source: " + f.Source);
                                                Utilities.log("Error StackTrace: " + f.StackTrace);
                                                

                                                Utilities.log("Trying to use IOCTL bitmap.");
                                                Utilities.log("Clustersize: " + volume.VolumeData.BytesPerCluster);
                                                var clustersize1 = (int)volume.VolumeData.BytesPerCluster;
                                                if (OK)
                                                {
                                                    
                                                    clustersList = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(x.Buffer, clustersize1));
                                                }
                                                else if (filesystembitmap)
                                                {
                                                    DiskCloningClasses.Functions.FixBitmapExtents(bitmaplist, clustersize1, out clustersList);
                                                }
                                                else
                                                {
                                                    if (!bitmaplist.Any())
                                                    {
                                                        Utilities.log("Invalid IOCTL bitmap.");
                                                    }
                                                    throw new Exception("Unable to retrieve a valid bitmap for the current volume.");
                                                }


                                            }
                                        }
                                        else
                                        {
                                            // For a volume DiscUtils does not detect as NTFS there
                                            // is no $Bitmap fallback. Only the control-code buffer
                                            // or the long bitmap can supply the extents, otherwise
                                            // the job ends with an error.
                                            Utilities.log("Non-NTFS partition detected (ReFs).");

                                            Utilities.log("Clustersize: " + volume.VolumeData.BytesPerCluster);
                                            var clustersize1 = (int)volume.VolumeData.BytesPerCluster;
                                            if (OK)
                                            {
                                                clustersList = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(x.Buffer, clustersize1));
                                            }
                                            else if (filesystembitmap)
                                            {
                                                DiskCloningClasses.Functions.FixBitmapExtents(bitmaplist, clustersize1, out clustersList);
                                            }
                                            else
                                            {
                                                if (!bitmaplist.Any())
                                                {
                                                    Utilities.log("Invalid IOCTL bitmap.");
                                                }
                                                throw new Exception("Unable to retrieve a valid bitmap for the current volume.");
                                            }
                                        }
                                        
                                        // Extents past the end of the image partition are clipped.
                                        // For example, if result is 1,000,000 bytes and the last
                                        // extent starts at 999,000 with length 4,096, it ends at
                                        // 1,003,096 and is replaced by one of length 1,000,000 -
                                        // 999,000 = 1,000.
                                        if (clustersList.Count > 0)
                                        {


                                            var lastExtent = clustersList.Last<StreamExtent>();


                                            Utilities.log("LastExtent - Start: " + lastExtent.Start + "-" + "Length: " +
                                                          lastExtent.Length);


                                            if ((lastExtent.Start + lastExtent.Length) > result.Length)
                                            {
                                                long diff = result.Length - (lastExtent.Start);

                                                var newlastExtent = new StreamExtent(lastExtent.Start, diff);


                                                Utilities.log("NEW-LastExtent - Start: " + newlastExtent.Start + "-" +
                                                              "Length: " + newlastExtent.Length);

                                                clustersList.RemoveAt(clustersList.Count - 1);
                                                clustersList.Add(newlastExtent);
                                            }
                                        }
                                        // The sparse view exposes only the listed extents of the
                                        // snapshot. StreamPump then writes only those ranges, so
                                        // unallocated clusters are never written and the dynamic
                                        // image does not grow for them.
                                        SparseStream inputStream = SparseStream.FromStream(
                                            snapshotStream, Ownership.None, clustersList);

                                        Utilities.log("InputStream Length: " + inputStream.Length);
                                        Utilities.log("OutputStream Length: " + result.Length);

                                        StreamPump pump = new StreamPump
                                        {
                                            InputStream = inputStream,
                                            OutputStream = result
                                        };
                                        // totalBytes sums the lengths of the copied extents and
                                        // becomes the total that the progress callback measures
                                        // against.
                                        long totalBytes = 0;
                                        foreach (var inputStreamExtent in inputStream.Extents)
                                        {
                                            totalBytes += inputStreamExtent.Length;
                                        }


                                        DateTime startTime = DateTime.Now;
                                        // Each progress event passes the partition type name, the
                                        // byte total and the start time to ShowProgress, so
                                        // progress is shown per partition.
                                        pump.ProgressEvent += delegate (object o, PumpProgressEventArgs e)
                                        {
                                            ShowProgress((GPTpartInfo).TypeAsString, totalBytes, startTime, o, e);
                                        };
                                        pump.Run();

                                        Utilities.log("Partition " + srcPartGuid + " backupped successfully. - Volume: " + sourceVolumes[myIndex]);

                                    }
                                    else
                                    {


                                        // The raw path copies the whole source partition from the
                                        // live disk with no snapshot. It reads the source entry at
                                        // toPartIndex, which relies on the image table listing
                                        // partitions in the same order as the source.
                                        SparseStream sourcepartStream = SparseStream.FromStream(partitionTable.Partitions[toPartIndex].Open(), Ownership.None);

                                        
                                        Utilities.log("InputStream Length: " + sourcepartStream.Length);
                                        Utilities.log("OutputStream Length: " + result.Length);

                                        // Both streams are rewound to offset 0 so that the copy
                                        // starts at the first byte of each partition.
                                        result.Position = 0;
                                        sourcepartStream.Position = 0;

                                        StreamPump pump = new StreamPump
                                        {
                                            InputStream = sourcepartStream,
                                            OutputStream = result
                                        };
                                        

                                        DateTime startTime = DateTime.Now;
                                        pump.ProgressEvent += delegate (object o, PumpProgressEventArgs e)
                                        {
                                            ShowProgress((GPTpartInfo).TypeAsString, sourcepartStream.Length, startTime, o, e);
                                        };
                                        pump.Run();

                                        Utilities.log("Partition " + srcPartGuid + " backupped successfully.");
                                    }

                                    // myIndex is advanced only after a partition is fully copied,
                                    // which keeps it aligned with sourceVolumes and with the EFI
                                    // index recorded above.
                                    myIndex++;
                                }
                                // LastWrite holds a 14-digit local timestamp in yyyyMMddHHmmss
                                // form, written once every partition has been copied.
                                Utility.varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                Utilities.log( "All partitions/volumes have been backupped successfully.");

                                // The boot repair runs only when a Windows volume was named. It
                                // relies on WinPartId having been set while that volume was
                                // copied.
                                if (!string.IsNullOrEmpty(winVolume))
                                {
                                    Utilities.log("Preparing to restore boot to Win Volume: " + winVolume);

                                    Utilities.log("Initializing Volume Manager...");
                                    // The volume manager reads the finished image, so the physical
                                    // volume found for WinPartId is the Windows partition inside
                                    // the image, not the one on the source disk.
                                    VolumeManager volumeManager = new VolumeManager(disk);
                                    Utilities.log("Volume Manager initialized. Getting Physical Volumes...");
                                    PhysicalVolumeInfo[] phylist = volumeManager.GetPhysicalVolumes();
                                    Utilities.log("Physical Volumes got successfully.");


                                    // indiceefi is used as an index into the image table; this
                                    // works because partitions were created in source order.
                                    Utilities.log("Opening EFI Partition stream from virtual disk. Partition index: " + indiceefi);
                                    var partstream =
                                      SparseStream.FromStream(gpt.Partitions[indiceefi].Open(), Ownership.None);
                                    
                                    Utilities.log("EFI Partition stream opened. Accessing using FAT filesystem.");
                                    // The EFI partition is mounted as FAT. Every file named BCD under
                                    // \EFI, in every subfolder, is opened read-write as a registry hive.
                                    using (var fs1 = new FatFileSystem(partstream))
                                    {
                                        var fs = fs1;
                                        var vol2DirsPaths = fs1.GetDirectories(@"\EFI");
                                        
                                        var myregfiles = fs.GetFiles(@"\EFI", "BCD", SearchOption.AllDirectories);
                                        foreach (var bcdfilepath in myregfiles) {
                                            using (var bcdfile = fs.OpenFile(bcdfilepath, FileMode.Open, FileAccess.ReadWrite))
                                            {

                                                using (var hive = new RegistryHive(bcdfile))
                                                {
                                                    var root = hive.Root;

                                                    var subKeyNames = root.GetSubKeyNames();
                                                    var bcdStore = new DiscUtils.BootConfig.Store(hive.Root);
                                                    var bcdObjects = bcdStore.Objects;
                                                    foreach (var bcdObj in bcdStore.Objects)
                                                    {

                                                        // Only Windows boot application objects are changed.
                                                        // Each of their Device-format elements is pointed at
                                                        // the image volume whose identity equals WinPartId,
                                                        // while its ParentObject is kept.
                                                        if (bcdObj.ApplicationImageType == ApplicationImageType.WindowsBootApp)
                                                        {
                                                            /* boot modification here */

                                                            foreach (var element in bcdObj.Elements)
                                                            {
                                                                if (element.Format == ElementFormat.Device)
                                                                {
                                                                    Utilities.log("Restoring boot to windows partition DeviceId: " + WinPartId);
                                                                    // The volume list is queried again for every
                                                                    // matching element. The new device value is written
                                                                    // into the hive, which is backed by the BCD file
                                                                    // inside the image's FAT partition.
                                                                    element.Value = ElementValue.ForDevice(
                                                                        element.Value.ParentObject,
                                                                        volumeManager.GetPhysicalVolumes()
                                                                            .Where(v => v.PartitionIdentity == WinPartId)
                                                                            .FirstOrDefault());
                                                                    Utilities.log("Value set successfully.");

                                                                }


                                                            }
                                                            /* boot modification completed */
                                                        }

                                                    }
                                                }

                                                
                                            } }

                                    }
                                    Utilities.log("Boot restored successfully!");

                                }

                                // Verification hashes the same file in the same zero-based
                                // partition of the image and compares it with the value taken
                                // before the copy. A mismatch only sets verificationStatus to
                                // false; the job still ends with Risultato "O".
                                if(performVerification)
                                {
                                    Utilities.log("Verifying backupped disk...");
                                    using (var sparsepart = SparseStream.FromStream(gpt.Partitions[verificationIndicePartizione].Open(), Ownership.None))
                                    {
                                        using (NtfsFileSystem ntfs = new NtfsFileSystem(sparsepart))
                                        {
                                            using (SHA256 mySHA256 = SHA256.Create())

                                            {
                                                using (SparseStream destinationStream = ntfs.OpenFile(verificationPercorsofile, FileMode.Open, FileAccess.Read))
                                                {
                                                    byte[] hashValue = mySHA256.ComputeHash(destinationStream);

                                                    var fileHash = BitConverter.ToString(hashValue).Replace("-", String.Empty
                                                       ).ToLowerInvariant();


                                                    if (fileHashOriginal != fileHash)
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

                        // VSS cleanup runs only after the image file is closed, when no snapshot
                        // device is read any more. BackupComplete is signalled first, then the
                        // snapshots of snapshotSetId are deleted and the COM object is released.
                        if (backupComponents != null)
                        {

                            Utilities.log("Completing backup...");
                            DiskCloningClasses.Functions.CallAsyncMethod(backupComponents.BackupComplete);

                            Utilities.log("Deleting snapshots and releasing backup components...");
                            long deleted;
                            Guid idSource;
                            backupComponents.DeleteSnapshots(snapshotSetId, 2, true, out deleted, out idSource);
                            if (Marshal.IsComObject(backupComponents)) Marshal.ReleaseComObject(backupComponents);
                            Utilities.log("Snapshots deleted successfully.");

                        }



                        break;



                    // The VHD branch follows the VHDX steps, with these differences. It skips the
                    // check for more partitions than volume entries and never keeps source
                    // partition GUIDs. It has no long-bitmap path, and it uses a 2 MiB block size.
                    case "VHD":

                        Utilities.log("VHD output format has been chosen for the virtual disk.");
                        Utilities.log("Gathering volumes...");
                        uint myDiskNumber2;
                        
                        List<DiskCloningClasses.CloneVolume> volumes2 = DiskCloningClasses.Functions.GatherVolumes(sourceVolumes, out myDiskNumber2);

                        Utilities.log("Volumes gathered successfully.");

                        // passa numero disco corretto
                        if (myDiskNumber2 != diskNumber)
                        {

                            myDiskNumber2 = diskNumber;
                        }

                        DiskCloningClasses.IVssBackupComponents backupComponents2;

                        if (volumes2.Count != 0)
                        {


                            Utilities.log("Creating Shadow Copy components...");
                            int result;
                            // A pointer size of 4 bytes selects the 32-bit VSS export, otherwise
                            // the 64-bit one is called; the snapshot set id is stored in the same
                            // class-level member for deletion at the end.
                            if (Marshal.SizeOf(typeof(IntPtr)) == 4)
                            {
                                Utilities.log("Creating Shadow Copy components...");
                                result = DiskCloningClasses.NativeMethods.CreateVssBackupComponents(out backupComponents2);

                            }

                            else
                            {
                                Utilities.log("Creating Shadow Copy components...");
                                result = DiskCloningClasses.NativeMethods.CreateVssBackupComponents64(out backupComponents2);

                            }
                            snapshotSetId = DiskCloningClasses.Functions.CreateSnapshotSet(volumes2, backupComponents2, DiskCloningClasses.VSS_BACKUP_TYPE.VSS_BT_COPY, DiskCloningClasses.VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT.CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE, "", null);
                            Utilities.log("Snapshot Set created successfully.");
                        }
                        else
                        {

                            backupComponents2 = null;
                        }

                        using (DiskCloningClasses.Disk sourceDisk = new DiskCloningClasses.Disk(myDiskNumber2))

                        {
                            Geometry biosGeometry = sourceDisk.BiosGeometry;
                            Geometry geometry = (DiscUtils.Geometry)sourceDisk.Geometry;
                            long capacity = sourceDisk.Capacity;
                            int blockSize = sourceDisk.BlockSize;
                            // indiceefi defaults to 0, so partition 0 of the image is edited when
                            // no EFI System partition is found.
                            int indiceefi = 0;
                            Guid sourceDiskGuid = sourceDisk.Partitions.DiskGuid;


                            Utilities.log("Starting preliminary image verification...");
                            string fileHashOriginal = "";
                            bool performVerification = false;
                            int verificationIndiceDisco = -1;
                            int verificationIndicePartizione = 0;
                            string verificationPercorsofile = "";

                            if (!string.IsNullOrEmpty(CheckFile))
                            {
                                // CheckFile uses the same "disk|partition|path" form as in the
                                // VHDX branch, with a 1-based partition number converted to a
                                // zero-based index. This branch writes no log lines for the parsed
                                // values.
                                string[] CheckFileParameters = CheckFile.Split('|');

                                verificationIndiceDisco = int.Parse(CheckFileParameters[0]);
                                verificationIndicePartizione = int.Parse(CheckFileParameters[1]) - 1;
                                verificationPercorsofile = CheckFileParameters[2];
                            }

                            // As in the VHDX branch, the int -1 default never equals the unsigned
                            // disk number, so verification runs only when CheckFile names this
                            // disk.
                            if (verificationIndiceDisco == myDiskNumber2)
                            {
                                performVerification = true;
                                using (var sparsepart = SparseStream.FromStream(sourceDisk.Partitions.Partitions[verificationIndicePartizione].Open(), Ownership.None))
                                {
                                    using (NtfsFileSystem ntfs = new NtfsFileSystem(sparsepart))
                                    {
                                        try
                                        {
                                            using (SHA256 mySHA256 = SHA256.Create())

                                            {
                                                using (SparseStream destinationStream = ntfs.OpenFile(verificationPercorsofile, FileMode.Open, FileAccess.Read))
                                                {
                                                    byte[] hashValue = mySHA256.ComputeHash(destinationStream);

                                                    fileHashOriginal = BitConverter.ToString(hashValue).Replace("-", String.Empty
                                                     ).ToLowerInvariant();

                                                }
                                            }

                                            Utilities.log("Preliminary image verification completed.");
                                        }
                                        catch (Exception ex)
                                        {
                                            performVerification = false;
                                            Utility.varglobal.verificationStatus = false;
                                            Utilities.log("Unable to complete preliminary part of image verification.");
                                            Utilities.log(ex.Message);
                                            Utilities.log(ex.Source);
                                            Utilities.log(ex.StackTrace);
                                        }
                                    }

                                }

                            }



                            
                            using (Stream stream = File.Create(outputPath))
                            {
                                Utilities.log("Initializing VHD...");
                                // Creates a dynamic VHD with the source capacity and a block size
                                // of 0x200000 bytes (2 MiB). Ownership.None leaves closing the
                                // file to the using block.
                                DiscUtils.Vhd.Disk disk = DiscUtils.Vhd.Disk.InitializeDynamic(stream, Ownership.None, capacity, 0x200000);

                                Utilities.log("Initializing VHD Guid Partition Table (GPT) ...");
                                GuidPartitionTable gpt = GuidPartitionTable.Initialize(disk);

                                Guid newVirtualDiskGptGuid = gpt.DiskGuid;
                                // There is no fallback here: a source disk without a GPT makes
                                // this cast throw, and the outer catch records the error.
                                GuidPartitionTable partitionTable = (GuidPartitionTable)sourceDisk.Partitions;

                                var partitionsDiskGuids = new List<string>();
                                var partitionAssociations = new List<string>();

                                var myIndex = 0;

                                Guid WinPartId = new Guid();

                                // mustAbort is cleared before the timer starts. The timer polls
                                // CheckForAbort immediately and then every 5 seconds, and is kept
                                // in the class-level timer.
                                Utility.varglobal.mustAbort = false;

                                timer = new System.Threading.Timer((e) =>
                                {
                                    CheckForAbort();
                                }, null, TimeSpan.Zero, TimeSpan.FromSeconds(5));

                                // This branch has no bound check, so sourceVolumes needs an entry
                                // for every partition in the source table.
                                foreach (PartitionInfo oldPartInfo in partitionTable.Partitions)

                                {

                                    Utility.varglobal.ini.IniWriteValue("STATUS", "CurrentPartition", (myIndex+1).ToString());
                                    
                                    Thread.Sleep(3000);
                                    var GPTpartInfo = (GuidPartitionInfo)oldPartInfo;
                                    Utilities.log("Backupping partition: " + oldPartInfo.TypeAsString + "|" + GPTpartInfo.Identity + "|" + GPTpartInfo.GuidType);
                                    Guid srcPartGuid = GPTpartInfo.Identity;

                                    if (GPTpartInfo.GuidType == GuidPartitionTypes.EfiSystem)
                                    {
                                        indiceefi = myIndex;
                                    }

                                    Utilities.log("Creating Partition " + myIndex + " GPT entry...");
                                    Utilities.log("INPUT: FirstSector: " + GPTpartInfo.FirstSector + " - LastSector: " + GPTpartInfo.LastSector + " - SectorCount: " + GPTpartInfo.SectorCount);


                                    // Every image partition gets a newly generated unique GUID
                                    // here, whatever keepIdPart says; sectors, type, attributes
                                    // and name still come from the source.
                                    int toPartIndex = gpt.Create(GPTpartInfo.FirstSector, GPTpartInfo.LastSector, GPTpartInfo.GuidType, GPTpartInfo.Attributes, GPTpartInfo.TypeAsString);

                                    SparseStream result = SparseStream.FromStream(gpt.Partitions[toPartIndex].Open(), Ownership.None);


                                    Utilities.log("OUTPUT: FirstSector: " + gpt.Partitions[toPartIndex].FirstSector + " - LastSector: " + gpt.Partitions[toPartIndex].LastSector + " - SectorCount: " + gpt.Partitions[toPartIndex].SectorCount);
                                    // As in the VHDX branch, entries longer than three characters
                                    // are copied from their snapshot, and empty or short entries
                                    // are copied raw.
                                    if (!string.IsNullOrEmpty(sourceVolumes[myIndex]) && sourceVolumes[myIndex].Length > 3)
                                    {
                                        DiskCloningClasses.CloneVolume currentVolume = volumes2.Where(cv => cv.Path == sourceVolumes[myIndex]).FirstOrDefault();
                                        // WinPartId takes the image partition's new identity,
                                        // which is what the volume manager over the image will
                                        // report during the boot repair.
                                        if(currentVolume.Path == winVolume)
                                        {
                                            WinPartId = ((GuidPartitionInfo)gpt.Partitions[toPartIndex]).Identity;
                                        }
                                        bool OK = false;
                                        var x = new DiskCloningClasses.NativeMethods.VOLUME_BITMAP_BUFFER();

                                        try
                                        {
                                            var handle = DiskCloningClasses.Win32Wrapper.OpenSharedHandle(currentVolume.SnapshotProperties.SnapshotDeviceObject);

                                            x = DiskCloningClasses.Win32Wrapper.GetVolumeBitmap(handle);


                                            var ClustersLengthIOCTL = x.BitmapSize;
                                            Utilities.log("IOCTLNumberOfClusters: " + ClustersLengthIOCTL);
                                            handle.Close();
                                            handle.Dispose();
                                            // Only a positive bitmap size enables the control-code
                                            // buffer. A zero size, or any exception, leaves OK
                                            // false so that $Bitmap is used for NTFS volumes.
                                            if (ClustersLengthIOCTL > 0)
                                            {
                                                OK = true;
                                            }
                                            else
                                            {
                                                Utilities.log("Buffer too small. $Bitmap file will be used.");
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Utilities.log("Error in getting bitmap using control code.");
                                            Utilities.log("Message: " + ex.Message);
                                            Utilities.log("StackTrace: " + ex.StackTrace);
                                            Utilities.log("Source: " + ex.Source);
                                            Utilities.log("$Bitmap file will be used.");
                                            OK = false;
                                        }

                                        DiskCloningClasses.Volume volume = new DiskCloningClasses.Volume(currentVolume.SnapshotProperties.SnapshotDeviceObject, currentVolume.SourceExtent.ExtentLength, false);

                                        SnapshotStream snapshotStream = new SnapshotStream(volume.Content, Ownership.None);
                                        // Snapshot() holds the following deletions and geometry
                                        // update in memory only. The shadow copy is not changed,
                                        // but the copied image contains the modified volume.
                                        snapshotStream.Snapshot();
                                        List<StreamExtent> list = new List<StreamExtent>();
                                        if (NtfsFileSystem.Detect(snapshotStream))
                                        {
                                            long ClustersLength;
                                            byte[] bitmap;
                                            int clustersize;
                                            using (NtfsFileSystem ntfs = new NtfsFileSystem(snapshotStream))
                                            {
                                                ntfs.NtfsOptions.HideSystemFiles = false;
                                                ntfs.NtfsOptions.HideHiddenFiles = false;
                                                ntfs.NtfsOptions.HideMetafiles = false;
                                                if (ntfs.DirectoryExists(@"\System Volume Information"))
                                                {
                                                    // Files in System Volume Information matching the
                                                    // braced name pattern, plus Pagefile.sys and
                                                    // hiberfil.sys, are deleted in the overlay. With
                                                    // $Bitmap as the source their clusters are then left
                                                    // out of the copy.
                                                    foreach (var filepath in ntfs.GetFiles(@"\System Volume Information", "*{3808876B-C176-4e48-B7AE-04046E6CC752}"))
                                                    {
                                                        ntfs.DeleteFile(filepath);
                                                    }
                                                }

                                                if (ntfs.FileExists(@"\Pagefile.sys"))
                                                {
                                                    ntfs.DeleteFile(@"\Pagefile.sys");
                                                }

                                                if (ntfs.FileExists(@"\hiberfil.sys"))
                                                {
                                                    ntfs.DeleteFile(@"\hiberfil.sys");
                                                }

                                                using (Stream btmpstream = ntfs.OpenFile("$Bitmap", FileMode.Open))
                                                {
                                                    // The read loop fills the buffer across short reads.
                                                    // A zero-byte read stops it early and leaves the
                                                    // rest zero, which counts as unallocated.
                                                    bitmap = new byte[btmpstream.Length];
                                                    int numBytesRead = 0;
                                                    int numBytesRemaining = bitmap.Length;

                                                    while (numBytesRemaining > 0)
                                                    {
                                                        int n = btmpstream.Read(bitmap, numBytesRead, numBytesRemaining);

                                                        if (n == 0)
                                                            break;

                                                        numBytesRead += n;
                                                        numBytesRemaining -= n;
                                                    }
                                                }
                                                Utilities.log("Clustersize before UpdateBiosGeometry: " + ntfs.ClusterSize);
                                                // The source BIOS geometry is written into the
                                                // overlay's NTFS boot sector, and the cluster size
                                                // used as the extent unit is read afterwards.
                                                ntfs.UpdateBiosGeometry(biosGeometry);
                                                clustersize = (int)ntfs.ClusterSize;
                                                Utilities.log("Clustersize after UpdateBiosGeometry: " + ntfs.ClusterSize);




                                            }
                                            // ClustersLength equals bitmap.Length * 8 and is only
                                            // logged; a 4096-byte $Bitmap, for instance, reports
                                            // 32768 clusters.
                                            ClustersLength = (1 + (long)(bitmap.Length - 1) / 1) * 8;
                                            Utilities.log("BitmapLength: " + bitmap.Length);
                                            Utilities.log("NumberOfClusters: " + ClustersLength);
                                            // The control-code buffer wins when it was obtained,
                                            // otherwise the $Bitmap read from the overlay is used;
                                            // both become the extents to copy, with the NTFS
                                            // cluster size as the unit.
                                            if (OK)
                                            {
                                                list = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(x.Buffer, clustersize));
                                            }
                                            else
                                            {
                                                list = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(bitmap, clustersize));
                                            }

                                        }
                                        else
                                        {
                                            Utilities.log("ReFs partition encountered.");
                                            Utilities.log("Clustersize: " + volume.VolumeData.BytesPerCluster);
                                            // For a volume not detected as NTFS, the cluster size
                                            // comes from the volume data because no NTFS boot
                                            // sector was parsed.
                                            var clustersize = (int)volume.VolumeData.BytesPerCluster;
                                            // When the volume is not NTFS and the control code
                                            // gave no bitmap, the whole volume is copied for this
                                            // partition.
                                            if (OK)
                                            {
                                                list = new List<StreamExtent>(DiskCloningClasses.Functions.BitmapToRanges(x.Buffer, clustersize));
                                            }
                                            else
                                            {
                                                list.Add(new StreamExtent(0, snapshotStream.Length));
                                            }


                                        }

                                        // The last extent is clipped to the image partition
                                        // length. For example, a 1,000,000-byte partition and a
                                        // last extent at 999,000 of length 4,096 give a new length
                                        // of 1,000.
                                        if (list.Count > 0)
                                        {


                                            var lastExtent = list.Last<StreamExtent>();


                                            Utilities.log("LastExtent - Start: " + lastExtent.Start + "-" + "Length: " +
                                                          lastExtent.Length);


                                            if ((lastExtent.Start + lastExtent.Length) > result.Length)
                                            {
                                                long diff = result.Length - (lastExtent.Start);

                                                var newlastExtent = new StreamExtent(lastExtent.Start, diff);


                                                Utilities.log("NEW-LastExtent - Start: " + newlastExtent.Start + "-" +
                                                              "Length: " + newlastExtent.Length);

                                                list.RemoveAt(list.Count - 1);
                                                list.Add(newlastExtent);
                                            }
                                        }
                                        // Only the listed extents are readable in this view, and
                                        // the pump copies just those ranges into the image
                                        // partition.
                                        SparseStream inputStream = SparseStream.FromStream(
                                            snapshotStream, Ownership.None, list);

                                        Utilities.log("InputStream Length: " + inputStream.Length);
                                        Utilities.log("OutputStream Length: " + result.Length);

                                        StreamPump pump = new StreamPump
                                        {
                                            InputStream = inputStream,
                                            OutputStream = result
                                        };
                                        // totalBytes is the sum of the extent lengths and is
                                        // passed to ShowProgress as the total for this partition.
                                        long totalBytes = 0;
                                        foreach (var inputStreamExtent in inputStream.Extents)
                                        {
                                            totalBytes += inputStreamExtent.Length;
                                        }


                                        DateTime startTime = DateTime.Now;
                                        pump.ProgressEvent += delegate (object o, PumpProgressEventArgs e)
                                        {
                                            ShowProgress((GPTpartInfo).TypeAsString, totalBytes, startTime, o, e);
                                        };
                                        pump.Run();
                                        Utilities.log("Partition " + srcPartGuid + " backupped successfully. - Volume: " + sourceVolumes[myIndex]);
                                    }
                                    else
                                    {

                                        // The raw path reads the whole source partition from the
                                        // live disk, using the image index toPartIndex on the
                                        // source table; this relies on both tables listing
                                        // partitions in the same order.
                                        SparseStream sourcepartStream = SparseStream.FromStream(partitionTable.Partitions[toPartIndex].Open(), Ownership.None);

                                        
                                        Utilities.log("InputStream Length: " + sourcepartStream.Length);
                                        Utilities.log("OutputStream Length: " + result.Length);

                                        // Both streams start at offset 0 so that the whole
                                        // partition is copied from its first byte.
                                        result.Position = 0;
                                        sourcepartStream.Position = 0;

                                        StreamPump pump = new StreamPump
                                        {
                                            InputStream = sourcepartStream,
                                            OutputStream = result
                                        };
                                        

                                        DateTime startTime = DateTime.Now;
                                        pump.ProgressEvent += delegate (object o, PumpProgressEventArgs e)
                                        {
                                            ShowProgress((GPTpartInfo).TypeAsString, sourcepartStream.Length, startTime, o, e);
                                        };
                                        pump.Run();
                                        Utilities.log("Partition " + srcPartGuid + " backupped successfully.");
                                    }

                                    // myIndex advances after each copied partition, keeping
                                    // sourceVolumes, the EFI index and the image table aligned.
                                    myIndex++;
                                }
                                Utility.varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                Utilities.log("All partitions/volumes have been backupped successfully.");
                                
                                // The boot repair runs only when winVolume was given, and it
                                // depends on WinPartId being set while that volume was copied.
                                if (!string.IsNullOrEmpty(winVolume))
                                {
                                    Utilities.log("Preparing to restore boot to Win Volume: " + winVolume);

                                    Utilities.log("Initializing volume manager...");
                                    VolumeManager volumeManager = new VolumeManager(disk);

                                    Utilities.log("Getting physical volumes from virtual disk file...");
                                    PhysicalVolumeInfo[] phylist = volumeManager.GetPhysicalVolumes();

                                    Utilities.log("Opening EFI partition stream...");
                                    var partstream =
                                      SparseStream.FromStream(gpt.Partitions[indiceefi].Open(), Ownership.None);

                                    Utilities.log("Initializing FAT filesystem...");
                                    using (var fs1 = new FatFileSystem(partstream))
                                    {
                                        Utilities.log("FAT filesystem initialized.");
                                        var fs = fs1;
                                        var vol2DirsPaths = fs1.GetDirectories(@"\EFI");

                                        var myregfiles = fs.GetFiles(@"\EFI", "BCD", SearchOption.AllDirectories);

                                        // Unlike the VHDX branch, the Windows volume in the image
                                        // is looked up once and reused for every BCD file and
                                        // element.
                                        PhysicalVolumeInfo winVol = volumeManager.GetPhysicalVolumes()
                                            .Where(v => v.PartitionIdentity == WinPartId)
                                            .FirstOrDefault();
                                        foreach (var bcdfilepath in myregfiles)
                                        {
                                            // Every BCD file found under \EFI in the image's FAT
                                            // partition is opened read-write as a registry hive
                                            // and edited in place.
                                            using (var bcdfile = fs.OpenFile(bcdfilepath, FileMode.Open, FileAccess.ReadWrite))
                                            {

                                                using (var hive = new RegistryHive(bcdfile))
                                                {
                                                    var root = hive.Root;

                                                    var subKeyNames = root.GetSubKeyNames();
                                                    var bcdStore = new DiscUtils.BootConfig.Store(hive.Root);
                                                    var bcdObjects = bcdStore.Objects;

                                                    foreach (var bcdObj in bcdStore.Objects)
                                                    {

                                                        // Only Windows boot application objects are changed;
                                                        // every Device-format element is repointed to the
                                                        // image's Windows volume while its ParentObject is
                                                        // kept.
                                                        if (bcdObj.ApplicationImageType == ApplicationImageType.WindowsBootApp)
                                                        {
                                                            /* boot modification here */

                                                            foreach (var element in bcdObj.Elements)
                                                            {
                                                                if (element.Format == ElementFormat.Device)
                                                                {



                                                                    element.Value = ElementValue.ForDevice(
                                                                        element.Value.ParentObject,
                                                                        winVol);

                                                                }


                                                            }
                                                            /* boot modification completed */
                                                        }

                                                    }
                                                }



                                            }
                                        }
                                    }

                                    Utilities.log("Boot restored successfully!");

                                }


                                // The file is hashed again inside the image partition at the same
                                // zero-based index. Matching lowercase hex strings set
                                // verificationStatus to true, and a mismatch sets it to false
                                // without failing the job.
                                if (performVerification)
                                {
                                    Utilities.log("Verifying backupped disk...");
                                    using (var sparsepart = SparseStream.FromStream(gpt.Partitions[verificationIndicePartizione].Open(), Ownership.None))
                                    {
                                        using (NtfsFileSystem ntfs = new NtfsFileSystem(sparsepart))
                                        {
                                            using (SHA256 mySHA256 = SHA256.Create())

                                            {
                                                using (SparseStream destinationStream = ntfs.OpenFile(verificationPercorsofile, FileMode.Open, FileAccess.Read))
                                                {
                                                    byte[] hashValue = mySHA256.ComputeHash(destinationStream);

                                                    var fileHash = BitConverter.ToString(hashValue).Replace("-", String.Empty
                                                       ).ToLowerInvariant();


                                                    if (fileHashOriginal != fileHash)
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
                        // After the VHD file is closed, the backup is marked complete, the
                        // snapshots of the set are deleted and the COM object is released. These
                        // steps run in that order only when a snapshot set was created.
                        if (backupComponents2 != null)
                        {

                            Utilities.log("Completing backup...");
                            DiskCloningClasses.Functions.CallAsyncMethod(backupComponents2.BackupComplete);

                            Utilities.log("Deleting snapshots and releasing backup components...");
                            long deleted;
                            Guid idSource;
                            backupComponents2.DeleteSnapshots(snapshotSetId, 2, true, out deleted, out idSource);
                            if (Marshal.IsComObject(backupComponents2)) Marshal.ReleaseComObject(backupComponents2);
                            Utilities.log("Snapshots deleted successfully.");
                        }

                        break;

                    case "VMDK":

                        break;


                }

                // Success is recorded for any case that leaves the switch without an exception,
                // followed by a fresh LastWrite timestamp.
                Utilities.log("Backup completed successfully");
                Utility.varglobal.Risultato = "O";
                Utility.varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

            }
            catch(Exception ex)
            {
                // On error the impersonation object, if any, is disposed first. A failure during
                // disposal is swallowed so that the error recording below still runs.
                try
                {
                    if (imp != null)
                    {
                        imp.Dispose();
                    }
                }
                catch
                {

                }
                // Risultato "E", the message kept in error_message and the ERROR section with
                // message, stack trace and source are the only ways the caller learns of the
                // failure, since the exception is not rethrown.
                Utility.varglobal.Risultato = "E";
                Utility.varglobal.error_message = ex.Message;
                Utility.varglobal.ini.IniWriteValue("ERROR", "Message",ex.Message);
                Utility.varglobal.ini.IniWriteValue("ERROR", "Stacktrace", ex.StackTrace);
                Utility.varglobal.ini.IniWriteValue("ERROR", "Source", ex.Source);


            }
        }



        #endregion








    }
}
