/*
 * Opens a virtual hard disk read-only and lists the volumes on its partitions for browsing. The
 * constructor chooses a disk implementation from the file extension and from the folders two
 * levels above the file. Plain .vhd/.vhdx/.avhdx files open as single DiscUtils disks. Files
 * inside a tree with a "FULL_" folder, and .ibct files, open as IbctDisk chains whose type a modal
 * LoadingWindow sets. Each partition then goes through DetectVolumes, which switches on the static
 * Type, so Type must be set first; Type and VhdxStream are static and shared by every instance.
 * DetectVolumeFs is called per volume afterwards.
 */
using DiscUtils;
using DiscUtils.Ext;
using DiscUtils.Fat;
using DiscUtils.Ntfs;
using DiscUtils.Streams;
using DiscUtils.Vhdx;
using IxlebexVDL.Vhdx;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ValdaNor.VhdxClass
{
    /// <summary>
    /// Holds GPT partition type GUIDs that are compared with a partition's GuidType; in this file
    /// only LINUX_LVM, LDM and MRS are read.
    /// </summary>
    public class GuidPartitionType
    {
        /// <summary>
        /// A physical volume on a partition of this type gets its FileSystem set to "MRS" in
        /// DetectVolumes, and DetectVolumeFs then reports it without opening a stream.
        /// </summary>
        public static readonly Guid MRS = new Guid("e3c9e316-0b5c-4db8-817d-f92df00215ae");
        public static readonly Guid EFI = new Guid("c12a7328-f81f-11d2-ba4b-00a0c93ec93b");
        public static readonly Guid MRE = new Guid("de94bba4-06d1-4d40-a16a-bfd50179d6ac");
        public static readonly Guid WBD = new Guid("ebd0a0a2-b9e5-4433-87c0-68b6b72699c7");
        public static readonly Guid LDM_METADATA = new Guid("5808c8aa-7e8f-42e0-85d2-e1e90434cfb3");
        /// <summary>
        /// A partition of this type is handed to the dynamic disk manager instead of being returned
        /// as its physical volume.
        /// </summary>
        public static readonly Guid LDM = new Guid("af9b60a0-1431-4f62-bc68-3311714a69ad");

        /// <summary>Linux data partition type GUID (GPT).</summary>
        public static readonly Guid LINUX_DATA = new Guid("ebd0a0a2-b9e5-4433-87c0-68b6b72699c7");

        /// <summary>Linux filesystem data partition type GUID (GPT).</summary>
        public static readonly Guid LINUX_FSDATA = new Guid("0fc63daf-8483-4772-8e79-3d69d8477de4");

        /// <summary>Linux RAID partition type GUID (GPT).</summary>
        public static readonly Guid LINUX_RAID = new Guid("a19d880f-05fc-4d3b-a006-743f0f84911e");

        /// <summary>Linux swap partition type GUID (GPT).</summary>
        public static readonly Guid LINUX_SWAP = new Guid("0657fd6d-a4ab-43c4-84e5-0933c84b4f4f");

        /// <summary>Linux LVM partition type GUID (GPT).</summary>
        public static readonly Guid LINUX_LVM = new Guid("e6d6d379-f507-44c2-a23c-238f2a3df928");

        /// <summary>Linux Reserved partition type GUID (GPT).</summary>
        public static readonly Guid LINUX_RESERVED = new Guid("8da63339-0007-60c0-c436-083ac8230908");
    }
    /// <summary>
    /// Wraps one opened virtual disk with its partitions and the volumes found on them, all filled
    /// by the path constructor. VhdxPartitions stays null and Volumes stays empty when the disk
    /// reports no partitions. Volumes is created at declaration so AddRange never meets a null
    /// list.
    /// </summary>
    public class VhdxFile
    {
        #region Public properties
        /// <summary>
        /// Content of the virtual disk
        /// </summary>
        public static Stream VhdxStream;
        /// <summary>
        /// LVM manager of the virtual disk for browsing the logical volumes
        /// </summary>
        public DiscUtils.Lvm.LogicalVolumeManager VolumeManager;
        /// <summary>
        /// Managed Ixlebex Virtual Disk from IxlebexVDL library
        /// </summary>
        public DiscUtils.VirtualDisk VhdxDisk;
        /// <summary>
        /// Partitions of the virtual disk
        /// </summary>
        public DiscUtils.Partitions.PartitionInfo[] VhdxPartitions; 
        /// <summary>
        /// Type of the virtual disk (if MBR, GPT or unknown type)
        /// </summary>
        public static DiskType Type;
        /// <summary>
        /// Volumes of the virtual disk
        /// </summary>
        public List<VolumeInfo> Volumes = new List<VolumeInfo>();
        /// <summary>
        /// Type of the Ixlebex backup virtual disk (datapart or backup file)
        /// </summary>
        public VhdxBackupFileType BackupFileType;
        /// <summary>
        /// Extension of the virtual disk (vhd or vhdx)
        /// </summary>
        public VirtualDiskExtension FullBackupType;
        #endregion

        #region Costructor and Destructor
        /// <summary>
        /// Construtor of the VhdxFile class
        /// </summary>
        /// <param name="path">The path of the file (.vhdx, .avhdx, .vhd or .ibct)</param>
        public VhdxFile (string path )
        {
            // These stay empty unless a "FULL_" folder is found; an empty fullBackupId later
            // chooses a single-disk open over a backup-chain open.
            string fullPathFile = "";
            string fullPathAssociatedFile = "";
            string fullBackupId = "";
            // Upper-casing makes the comparisons below case-insensitive, e.g. "disk.vhdx" yields
            // ".VHDX".
            string ext = Path.GetExtension(path).ToUpper();
            // ".VHD" matches both .VHD and .VHDX; .AVHDX needs its own test because its dot sits
            // before the A, e.g. ".AVHDX" does not contain ".VHD" but does contain ".AVHD".
            if (ext.Contains(".VHD") || ext.Contains(".AVHD"))
            {
                Utilities.log("Selected file has .vhd/.avhd or .vhdx/.avhdx extension.");
                //metto il path dello IBC principale e la stringa dell'ID di backup completo
                try
                {
                    // Climbs to the folder two levels above the file's own folder, e.g.
                    // root\FULL_abc\Virtual Hard Disks\d.vhdx gives root. If the path is too
                    // shallow a Parent is null, and the exception goes to the catch below, which
                    // opens the file as a single disk.
                    DirectoryInfo backupPath = Directory.GetParent(Path.GetFullPath(path)).Parent.Parent;
                    fullPathFile = backupPath.FullName;
                    // Each subfolder whose full path contains "FULL_" is checked, and the last one
                    // enumerated sets the id.
                    foreach (DirectoryInfo dir in backupPath.GetDirectories())
                    {
                        if (dir.FullName.Contains("FULL_"))
                        {
                                // Takes the text between the first and second underscore, e.g.
                                // FULL_abc gives abc and FULL_abc_2 also gives abc.
                                fullBackupId = Path.GetFileName(dir.FullName).Split('_')[1];
                        }
                    }
                    // With no FULL_ folder the file is not treated as part of a backup chain.
                    if (string.IsNullOrEmpty(fullBackupId))
                    {
                        Utilities.log("Virtual Machine ID not found. Opening the virtual hard disk as a single virtual hard disk.");
                        //apertura del disco virtuale singolo senza considerare backup precedenti
                        if (ext == ".VHDX" || ext == ".AVHDX")
                        {
                            // No LoadingWindow is shown on this path, so the partition table type
                            // is detected here right after the read-only open.
                            VhdxDisk = new DiscUtils.Vhdx.Disk(path, FileAccess.Read);
                            Type = DetectDiskType((Disk)VhdxDisk);
                            BackupFileType = VhdxBackupFileType.Vhdx;
                            FullBackupType = VirtualDiskExtension.VHDX;
                        }
                        else if (ext == ".VHD")
                        {
                            VhdxDisk = new DiscUtils.Vhd.Disk(path, FileAccess.Read);
                            Type = DetectDiskType((DiscUtils.Vhd.Disk)VhdxDisk);
                            BackupFileType = VhdxBackupFileType.Vhdx;
                            FullBackupType = VirtualDiskExtension.VHD;
                        }
                        
                    }
                    else
                    {
                        //apertura del disco virtuale considerando backup precedenti
                        if (ext == ".VHDX")
                        {
                            // The empty second argument is where the .ibct branch below passes the
                            // .ibct path; here the .vhdx itself goes first.
                            VhdxDisk = new IbctDisk(path, "", fullBackupId, fullPathFile, FileAccess.Read);
                            FullBackupType = VirtualDiskExtension.VHDX;
                        }
                        else if (ext == ".VHD")
                        {
                            VhdxDisk = new IxlebexVDL.Vhd.IbctDisk(path, "", fullBackupId, fullPathFile, FileAccess.Read);
                            FullBackupType = VirtualDiskExtension.VHD;
                        }

                        // VhdxDisk is passed by ref, so the window can replace the disk instance.
                        // ShowDialog blocks until the window closes, and only then are DiskType
                        // and BackupFileType read from it.
                        LoadingWindow lw = new LoadingWindow(ref VhdxDisk, ext);
                        lw.ShowDialog();
                        Type = lw.DiskType;
                        BackupFileType = lw.BackupFileType;
                        VhdxStream = VhdxDisk.Content;
                    }
                   
                } catch(Exception e)
                {
                    // Any exception while resolving the backup layout or opening the chain ends
                    // here, and the file is reopened as a standalone disk by the same rules as the
                    // single-disk branch.
                    Utilities.log("Error in parsing virtual hard disk path to Ixlebex Backup standard: " + e.Message);
                    //apertura del disco virtuale singolo senza considerare backup precedenti
                    if (ext == ".VHDX" || ext == ".AVHDX")
                    {
                        VhdxDisk = new DiscUtils.Vhdx.Disk(path, FileAccess.Read);
                        Type = DetectDiskType(VhdxDisk);
                        BackupFileType = VhdxBackupFileType.Vhdx;
                        FullBackupType = VirtualDiskExtension.VHDX;
                    }
                    else if (ext == ".VHD")
                    {
                        VhdxDisk = new DiscUtils.Vhd.Disk(path, FileAccess.Read);
                        Type = DetectDiskType(VhdxDisk);
                        BackupFileType = VhdxBackupFileType.Vhdx;
                        FullBackupType = VirtualDiskExtension.VHD;
                    }
                }
                

            }
            else
            {
                string DiskName = "";
                // Any path that is neither .vhd* nor .ibct skips this block, leaving DiskName
                // empty, so no case in the switch below matches and the file is refused there.
                if(path.ToUpper().Contains(".IBCT"))
                {
                    Utilities.log("Selected file has .ibct extension.");
                    //metto il path dello IBC principale e la stringa dell'ID di backup completo
                    IxlebexVDL.Streams.IniFile ini = new IxlebexVDL.Streams.IniFile((path.Replace(".ibct", "") + ".ictm"));
                    DiskName = ini.IniReadValue("DISK", "DiskName", "");
                    string VirtualDiskId = ini.IniReadValue("DISK", "VirtualDiskId", "");
                    DirectoryInfo backupPath = Directory.GetParent(Path.GetFullPath(path)).Parent.Parent; //resolve to final path of backup
                    fullPathFile = backupPath.FullName;
                    foreach (var dir in backupPath.GetDirectories())
                    {
                        if (dir.FullName.Contains("FULL_"))
                        {
                            // Builds the path of the full-backup disk this increment builds on,
                            // e.g. root\FULL_abc\Virtual Hard Disks\d.vhdx for DiskName d.vhdx.
                            fullPathAssociatedFile = dir.FullName + "\\Virtual Hard Disks\\" + DiskName;
                            fullBackupId = Path.GetFileName(dir.FullName).Split('_')[1];
                        }
                    }
                }
                // The implementation follows the extension of the full-backup disk named in the
                // metadata, not of the .ibct path, which is passed as the second argument.
                switch (Path.GetExtension(DiskName).ToUpper())
                {
                    case ".VHDX":
                        VhdxDisk = new IxlebexVDL.Vhdx.IbctDisk(fullPathAssociatedFile, path, fullBackupId, fullPathFile, FileAccess.Read);
                        FullBackupType = VirtualDiskExtension.VHDX;
                        break;
                    case ".VHD":
                        VhdxDisk = new IxlebexVDL.Vhd.IbctDisk(fullPathAssociatedFile, path, fullBackupId, fullPathFile, FileAccess.Read);
                        FullBackupType = VirtualDiskExtension.VHD;
                        break;
                    default:
                        throw new Exception("File type not recognized: " + path);
                }
                // The same modal loading step as in the backup branch, keyed by the extension of
                // the full-backup disk.
                LoadingWindow lw = new LoadingWindow(ref VhdxDisk, Path.GetExtension(DiskName).ToUpper());
                lw.ShowDialog();
                Type = lw.DiskType;
                BackupFileType = lw.BackupFileType;
            }
            
            // Runs for every path that reaches here, so the static stream holds the content of the
            // disk opened last.
            VhdxStream = VhdxDisk.Content;
            // A null table (unpartitioned or unreadable disk) and a table with zero entries both
            // leave VhdxPartitions null and Volumes empty.
            if (VhdxDisk.Partitions != null)
            {
                Utilities.log("Partitions count: " + VhdxDisk.Partitions.Count);
                if (VhdxDisk.Partitions.Count > 0)
                {
                    VhdxPartitions = new DiscUtils.Partitions.PartitionInfo[VhdxDisk.Partitions.Partitions.Count];
                    int count = 0;
                    foreach (var partition in VhdxDisk.Partitions.Partitions)
                    {

                        VhdxPartitions[count] = partition;
                        // DetectVolumes reads the static Type set above. It returns null for
                        // partition kinds it does not handle, and can return an empty array when
                        // no physical volume starts at this partition's first sector.
                        var volumesResult = DetectVolumes(VhdxDisk, partition);
                        if (volumesResult != null)
                        {
                            Volumes.AddRange(volumesResult);
                        }
                        else
                        {
                            // The partition stays in VhdxPartitions even though it adds no volume.
                            Utilities.log("No volumes found for partition: " + partition.TypeAsString);
                        }

                        count++;
                    }

                }

            }
        }        
        public VhdxFile(Stream stream)
        {
            Disk disk = new Disk(stream, Ownership.Dispose);
        }
        /// <summary>
        /// Only disposes the disk; the VhdxDisk field and the static VhdxStream are not cleared.
        /// </summary>
        public void FreeResources()
        {
            if(VhdxDisk != null)
            {
                VhdxDisk.Dispose();
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Detect the disk type (MBR, GPT, RAW, unknown). The execution occours after the first load of disk core because this library needs to detect the disk type.
        /// </summary>
        /// <param name="disk">The Ixlebex Virtual Disk class of IxlebexVDL library</param>
        /// <returns>DiskType (MBR, GPT, RAW, Unknown)</returns>
        public static DiskType DetectDiskType(VirtualDisk disk)
        {
            Utilities.log("Checking partition count...");
            //check if partition count > 1 to exlude unallocated disks
            if (disk.Partitions != null)
            {
                // An empty partition table is reported as Unknown, the same as a missing one.
                if (disk.Partitions.Count > 0)
                {
                    Utilities.log("Detecting disk type...");
                    // Compares the exact runtime type, so a class derived from BiosPartitionTable
                    // or GuidPartitionTable would fall to Unknown.
                    if (disk.Partitions.GetType() == typeof(DiscUtils.Partitions.BiosPartitionTable))
                    {
                        Utilities.log("MBR disk type found.");
                        return DiskType.MBR;
                    }
                    else if (disk.Partitions.GetType() == typeof(DiscUtils.Partitions.GuidPartitionTable))
                    {
                        Utilities.log("GPT disk type found.");
                        return DiskType.GPT;
                    }
                    else
                    {
                        Utilities.log("Unknown disk type found.");
                        return DiskType.Unknown;
                    }
                }
                else
                {
                    Utilities.log("Unknown disk type found.");
                    return DiskType.Unknown;
                }
            }
            else
            {
                Utilities.log("No partitions found inside disk: unallocated disk, invalid partition table or unknown disk type.");
                return DiskType.Unknown;
            }
            
        }

        #region Partition/volume detection
        /// <summary>
        /// Class for BIOS partition types. Different from .net class from multiboot c2d(d) ID.
        /// </summary>
        public enum BiosPartType
        {
            /// <summary>
            /// partition.BiosType is cast to this enum, so a byte not listed here still converts,
            /// is logged as its number and falls to the default case in DetectVolumes.
            /// </summary>
            IFS = 0x07,
            LinuxSwap = 0x82,
            Linux = 0x83,
            LinuxExt = 0x85,
            LinuxLVM = 0x8e,
            WindowsLV = 0x42
        }
        /// <summary>
        /// Detect Volume inside the selected partition: volume could be physical (raw image) or logical volumes (LVM or LDM).
        /// </summary>
        /// <param name="vDisk">The managed Ixlebex Virtual Disk class from IxlebexVDL library</param>
        /// <param name="partition">The PartitionInfo class of the selected partition</param>
        /// <returns>Array of ManageableVolumeInfo class for browsing in interface</returns>
        private static DiscUtils.VolumeInfo[] DetectVolumes(VirtualDisk vDisk,DiscUtils.Partitions.PartitionInfo partition)
        {
            // Type is the static field the constructor sets, so it has to describe vDisk before
            // this runs.
            switch (Type)
            {
                case DiskType.MBR:
                    Utilities.log("MBR Disk. Checking partition type...");
                    var biostype = (BiosPartType)partition.BiosType;
                    Utilities.log("Partition Type: " + biostype.ToString());
                    switch (biostype)
                    {
                        case BiosPartType.LinuxSwap:
                            // Keeps only the physical volume whose partition starts at the same
                            // sector as this one, giving an empty array if none does.
                            return DiscUtils.VolumeManager.GetPhysicalVolumes(vDisk).Where(v => v.Partition.FirstSector == partition.FirstSector).ToArray();
                        case BiosPartType.LinuxLVM:
                            // Builds an LVM manager over the whole disk and returns the logical
                            // volumes it finds, with no filtering by this partition.
                            var lvmManager = new DiscUtils.Lvm.LogicalVolumeManager(new VirtualDisk[] { vDisk });
                            var volGroups = lvmManager._volumeGroups;
                            return lvmManager.GetLogicalVolumes();
                        case BiosPartType.Linux:
                            return DiscUtils.VolumeManager.GetPhysicalVolumes(vDisk).Where(v => v.Partition.FirstSector == partition.FirstSector).ToArray();
                        case BiosPartType.IFS:
                            // The same first-sector match as the Linux cases, but through a
                            // VolumeManager instance built for vDisk.
                            var volumeManager = new DiscUtils.VolumeManager(vDisk);
                            return volumeManager.GetPhysicalVolumes().Where(v => v.Partition.FirstSector == partition.FirstSector).ToArray();
                        case BiosPartType.WindowsLV:
                            // Dynamic disk volumes are read across the whole disk, not filtered by
                            // this partition.
                            var dynDiskManager = new DiscUtils.LogicalDiskManager.DynamicDiskManager(vDisk);
                            var dvols = dynDiskManager.GetLogicalVolumes();
                            return dvols.ToArray();
                        // Unlisted MBR types return null, which the constructor logs and skips.
                        default:
                            return null;
                    }

                case DiskType.GPT: //Physical Bitlocked raw volume, Logical volumes Storage Space(?), LVM, Dynamic Disk with Windows LDM
                    Utilities.log("GPT Disk found. Checking Guid partition type...");
                    var guidtype = partition.GuidType;
                    Utilities.log("Partition Type: " + guidtype.ToString());
                    // Each GPT partition first gets its matching physical volume; that volume's
                    // GUID type then decides whether to descend into LVM or LDM.
                    var pvols2 = new DiscUtils.VolumeManager(vDisk).GetPhysicalVolumes().Where(v => v.Partition.FirstSector == partition.FirstSector).ToArray();
                    if(pvols2.Length > 0)
                    {
                        if(pvols2[0].Partition.GuidType == GuidPartitionType.LINUX_LVM)
                        {
                            var lvmManager = new DiscUtils.Lvm.LogicalVolumeManager(new VirtualDisk[] { vDisk });
                            var volGroups = lvmManager._volumeGroups;
                            return lvmManager.GetLogicalVolumes();
                        }
                        else if (pvols2[0].Partition.GuidType == GuidPartitionType.LDM)
                        {
                            var ldmManager = new DiscUtils.LogicalDiskManager.DynamicDiskManager(vDisk);
                            var volGroups = ldmManager.GetLogicalVolumes();
                            return volGroups.ToArray();
                        }
                        else if (pvols2[0].Partition.GuidType == GuidPartitionType.MRS)
                        {
                            // Tags the volume so that DetectVolumeFs returns MRS without opening
                            // and probing it.
                            pvols2[0].FileSystem = "MRS";
                            return pvols2;
                        }
                        else
                        {
                            return pvols2;
                        }
                        
                        
                    }
                    // Reached only with an empty array, which the constructor adds without
                    // logging.
                    return pvols2;
                // Unknown disks return null for each partition.
                default:
                    Utilities.log("Disk type not recognized.");
                    return null;
            }
        }

        #endregion

        /// <summary>
        /// Names a volume's file system as a short tag: MRS when DetectVolumes tagged it, otherwise
        /// the first of NTFS, FAT, EXT, SWAP and XFS whose detector accepts the opened stream, else
        /// UNK. The stream is opened for each call and disposed before returning.
        /// </summary>
        public string DetectVolumeFs(VolumeInfo volume)
        {
            try
            {
                if (volume.FileSystem == "MRS")
                {
                    return "MRS";
                }
                else
                {
                    using (var stream = volume.Open())
                    {
                        // Order matters, because the first detector that accepts the stream
                        // decides the tag.
                        if (NtfsFileSystem.Detect(stream))
                            return "NTFS";
                        if (FatFileSystem.Detect(stream))
                            return "FAT";
                        if (ExtFileSystem.Detect(stream))
                            return "EXT";
                        if (DiscUtils.Swap.SwapFileSystem.Detect(stream))
                            return "SWAP";
                        if (DiscUtils.Xfs.XfsFileSystem.Detect(stream))
                            return "XFS";
                        else
                            return "UNK";
                    }
                }
            }
            catch (Exception e)
            {
                // An exception whose message starts with this fixed prefix is reported as DYNFAIL;
                // any other is rethrown as a new Exception carrying only the original message.
                if(e.Message.StartsWith("20190412"))
                {
                    return "DYNFAIL";
                }
                else
                {
                    throw new Exception(e.Message);
                }
                
            }
            
        }
        #endregion
    }
}
