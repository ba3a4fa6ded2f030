// Stand-in for the Windows disk devices (\\.\PhysicalDrive<n>, \\?\Volume{...}, the shadow copies'
// \\?\GLOBALROOT\Device\HarddiskVolumeShadowCopy<n>) and the control codes asked of them (drive layout, volume disk
// extents, volume data, volume bitmap). The machine's disks are raw image files PhysicalDrive<n>.img in the folder
// named by the environment variable DISK_DEVICES (else <temp>/disk-devices); make them with DiscUtils. Every
// partition that holds data (not an extended or dynamic-disk container, not a reserved GPT partition) is a volume,
// \\?\Volume{<id>}\, the id worked out from the disk's signature or GUID and the partition's offset. A device that
// is not there fails as Windows fails ("The system cannot find the file specified").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using DiscUtils;
using DiscUtils.Partitions;
using DiscUtils.Streams;

namespace DiskDevices
{
    public class PartitionEntry
    {
        public int Number;
        public long StartingOffset;
        public long Length;
        public byte MbrType;
        public bool Bootable;
        public Guid GptType;
        public Guid GptId;
        public ulong Attributes;
        public string Name;
    }

    public class DriveLayout
    {
        public bool IsGpt;
        public uint Signature;
        public Guid DiskId;
        public List<PartitionEntry> Partitions = new List<PartitionEntry>();
    }

    public class VolumeExtent
    {
        public int DiskNumber;
        public long StartingOffset;
        public long Length;
    }

    public class VolumeInfo
    {
        public string Path;
        public int DiskNumber;
        public PartitionEntry Partition;
    }

    public class VolumeData
    {
        public long Length;
        public int BytesPerSector;
        public int BytesPerCluster;
        public long SerialNumber;
        public string FileSystem;
        public string Label;
        public long FreeSpace;
    }

    public static class Devices
    {
        private static readonly Guid GptReserved = new Guid("E3C9E316-0B5C-4DB8-817D-F92DF00215AE");
        private static readonly Guid GptLdmMetadata = new Guid("5808C8AA-7E8F-42E0-85D2-E1E90434CFB3");
        private static readonly Guid GptLdmData = new Guid("AF9B60A0-1431-4F62-BC68-3311714A69AD");

        public static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("DISK_DEVICES");
                return string.IsNullOrEmpty(folder) ? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "disk-devices") : folder;
            }
        }

        public static string DiskFile(int number)
        {
            return System.IO.Path.Combine(Folder, "PhysicalDrive" + number + ".img");
        }

        /// <summary>
        /// The numbers of the disks there are, in order.
        /// </summary>
        public static List<int> Disks()
        {
            var disks = new List<int>();
            if (!Directory.Exists(Folder))
                return disks;
            foreach (string file in Directory.GetFiles(Folder, "PhysicalDrive*.img"))
            {
                int n;
                if (int.TryParse(System.IO.Path.GetFileNameWithoutExtension(file).Substring("PhysicalDrive".Length), out n))
                    disks.Add(n);
            }
            disks.Sort();
            return disks;
        }

        private static FileNotFoundException NotFound(string path)
        {
            return new FileNotFoundException("The system cannot find the file specified. (" + path + ")", path);
        }

        private static int DiskNumber(string path)
        {
            Match m = Regex.Match(path, @"^\\\\[.?]\\PhysicalDrive(\d+)\\?$", RegexOptions.IgnoreCase);
            return m.Success ? int.Parse(m.Groups[1].Value) : -1;
        }

        public static bool IsVolume(string path)
        {
            return FindVolume(path) != null;
        }

        private static VolumeInfo FindVolume(string path)
        {
            string key = path.TrimEnd('\\') + "\\";
            return Volumes().FirstOrDefault(v => string.Equals(v.Path, key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Opens a disk, volume or shadow copy device. Disks and volumes are shared for reading and
        /// writing; a shadow copy opens for reading only.
        /// </summary>
        public static Stream Open(string path, FileAccess access)
        {
            int disk = DiskNumber(path);
            if (disk >= 0)
            {
                if (!File.Exists(DiskFile(disk)))
                    throw NotFound(path);
                return new FileStream(DiskFile(disk), FileMode.Open, access, FileShare.ReadWrite);
            }
            string shadow = ShadowCopies.FileOf(path);
            if (shadow != null)
                return new FileStream(shadow, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            VolumeInfo volume = FindVolume(path);
            if (volume == null)
                throw NotFound(path);
            var file = new FileStream(DiskFile(volume.DiskNumber), FileMode.Open, access, FileShare.ReadWrite);
            return new SubStream(file, Ownership.Dispose, volume.Partition.StartingOffset, volume.Partition.Length);
        }

        /// <summary>
        /// The partition table of a disk (IOCTL_DISK_GET_DRIVE_LAYOUT_EX); null for a disk with
        /// none.
        /// </summary>
        public static DriveLayout GetDriveLayout(string path)
        {
            int number = DiskNumber(path);
            if (number < 0 || !File.Exists(DiskFile(number)))
                throw NotFound(path);
            return ReadLayout(number);
        }

        private static DriveLayout ReadLayout(int number)
        {
            using (var file = new FileStream(DiskFile(number), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var disk = new DiscUtils.Raw.Disk(file, Ownership.None))
            {
                PartitionTable table = disk.IsPartitioned ? disk.Partitions : null;
                if (table == null)
                    return null;
                var layout = new DriveLayout();
                var gpt = table as GuidPartitionTable;
                if (gpt != null)
                {
                    layout.IsGpt = true;
                    layout.DiskId = gpt.DiskGuid;
                    int n = 1;
                    foreach (GuidPartitionInfo p in gpt.Partitions)
                    {
                        layout.Partitions.Add(new PartitionEntry
                        {
                            Number = n++,
                            StartingOffset = p.FirstSector * disk.SectorSize,
                            Length = p.SectorCount * disk.SectorSize,
                            GptType = p.GuidType,
                            GptId = p.Identity,
                            Attributes = (ulong)p.Attributes,
                            Name = p.Name,
                        });
                    }
                }
                else
                {
                    layout.Signature = (uint)disk.Signature;
                    int n = 1;
                    foreach (BiosPartitionInfo p in ((BiosPartitionTable)table).Partitions)
                    {
                        layout.Partitions.Add(new PartitionEntry
                        {
                            Number = n++,
                            StartingOffset = p.FirstSector * disk.SectorSize,
                            Length = p.SectorCount * disk.SectorSize,
                            MbrType = p.BiosType,
                            Bootable = p.IsActive,
                        });
                    }
                }
                return layout;
            }
        }

        private static bool HoldsData(PartitionEntry p, bool gpt)
        {
            if (gpt)
                return p.GptType != GptReserved && p.GptType != GptLdmMetadata && p.GptType != GptLdmData;
            return p.MbrType != 0x05 && p.MbrType != 0x0F && p.MbrType != 0x42;
        }

        /// <summary>
        /// The volumes of all disks, disk by disk in partition order.
        /// </summary>
        public static List<VolumeInfo> Volumes()
        {
            var volumes = new List<VolumeInfo>();
            foreach (int number in Disks())
            {
                DriveLayout layout;
                try
                {
                    layout = ReadLayout(number);
                }
                catch (IOException)
                {
                    continue;
                }
                if (layout == null)
                    continue;
                string diskKey = layout.IsGpt ? layout.DiskId.ToString() : layout.Signature.ToString("X8");
                foreach (PartitionEntry p in layout.Partitions.Where(p => HoldsData(p, layout.IsGpt)))
                {
                    byte[] hash;
                    using (var md5 = MD5.Create())
                        hash = md5.ComputeHash(Encoding.UTF8.GetBytes(diskKey + ":" + p.StartingOffset));
                    volumes.Add(new VolumeInfo { Path = @"\\?\Volume{" + new Guid(hash) + @"}\", DiskNumber = number, Partition = p });
                }
            }
            return volumes;
        }

        /// <summary>
        /// Where a volume lies (IOCTL_VOLUME_GET_VOLUME_DISK_EXTENTS): one extent on its disk.
        /// </summary>
        public static List<VolumeExtent> GetVolumeDiskExtents(string path)
        {
            VolumeInfo volume = FindVolume(path);
            if (volume == null)
                throw new IOException("Incorrect function. (" + path + ")");
            return new List<VolumeExtent> { new VolumeExtent { DiskNumber = volume.DiskNumber, StartingOffset = volume.Partition.StartingOffset, Length = volume.Partition.Length } };
        }

        /// <summary>
        /// The file system's facts of a volume or shadow copy, from its boot sector and, for NTFS
        /// and FAT, the file system itself.
        /// </summary>
        public static VolumeData GetVolumeData(string path)
        {
            using (Stream s = Open(path, FileAccess.Read))
            {
                var boot = new byte[512];
                s.Position = 0;
                s.Read(boot, 0, boot.Length);
                int bytesPerSector = BitConverter.ToUInt16(boot, 0x0B);
                int sectorsPerCluster = boot[0x0D] > 0x80 ? 1 << (256 - boot[0x0D]) : boot[0x0D];
                if (bytesPerSector == 0 || sectorsPerCluster == 0)
                    throw new IOException("The volume does not contain a recognized file system. (" + path + ")");
                var data = new VolumeData { Length = s.Length, BytesPerSector = bytesPerSector, BytesPerCluster = bytesPerSector * sectorsPerCluster, FileSystem = "RAW", Label = "" };
                string oem = Encoding.ASCII.GetString(boot, 3, 8);
                var content = SparseStream.FromStream(s, Ownership.None);
                if (oem == "NTFS    ")
                {
                    data.SerialNumber = BitConverter.ToInt64(boot, 0x48);
                    using (var fs = new DiscUtils.Ntfs.NtfsFileSystem(content))
                    {
                        data.FileSystem = "NTFS";
                        data.Label = fs.VolumeLabel;
                        data.FreeSpace = fs.AvailableSpace;
                    }
                }
                else if (DiscUtils.Fat.FatFileSystem.Detect(content))
                {
                    using (var fs = new DiscUtils.Fat.FatFileSystem(content))
                    {
                        data.FileSystem = fs.FatVariant == DiscUtils.Fat.FatType.Fat32 ? "FAT32" : "FAT";
                        data.Label = fs.VolumeLabel;
                        data.SerialNumber = fs.VolumeId;
                        data.FreeSpace = fs.AvailableSpace;
                    }
                }
                return data;
            }
        }

        /// <summary>
        /// The cluster bitmap of an NTFS volume or shadow copy (FSCTL_GET_VOLUME_BITMAP): its
        /// $Bitmap. Other file systems fail with "Incorrect function".
        /// </summary>
        public static byte[] GetVolumeBitmap(string path)
        {
            using (Stream s = Open(path, FileAccess.Read))
            {
                var content = SparseStream.FromStream(s, Ownership.None);
                if (!DiscUtils.Ntfs.NtfsFileSystem.Detect(content))
                    throw new IOException("Incorrect function. (" + path + ")");
                using (var fs = new DiscUtils.Ntfs.NtfsFileSystem(content))
                {
                    fs.NtfsOptions.HideMetafiles = false;
                    fs.NtfsOptions.HideSystemFiles = false;
                    fs.NtfsOptions.HideHiddenFiles = false;
                    using (Stream bitmap = fs.OpenFile("$Bitmap", FileMode.Open, FileAccess.Read))
                    {
                        var buffer = new byte[bitmap.Length];
                        int done = 0;
                        while (done < buffer.Length)
                        {
                            int n = bitmap.Read(buffer, done, buffer.Length - done);
                            if (n <= 0)
                                break;
                            done += n;
                        }
                        return buffer;
                    }
                }
            }
        }
    }
}
