using System;
using System.Runtime.InteropServices;
using ValviTia.WMIWin32Classes;

namespace DiskCloningClasses
{
    /// <summary>
    /// Windows structures and entry points of the disk and shadow-copy calls. The shadow-copy
    /// service is the stand-in of stubs/DiskDevices (VssBackupComponents).
    /// </summary>
    public static class NativeMethods
    {
        public const uint S_OK = 0;
        public const uint VSS_S_ASYNC_PENDING = 0x00042309;
        public const uint VSS_S_ASYNC_FINISHED = 0x0004230A;

        public enum DriveTypes : uint
        {
            DRIVE_UNKNOWN = 0,
            DRIVE_NO_ROOT_DIR = 1,
            DRIVE_REMOVABLE = 2,
            DRIVE_FIXED = 3,
            DRIVE_REMOTE = 4,
            DRIVE_CDROM = 5,
            DRIVE_RAMDISK = 6,
        }

        public enum PARTITION_STYLE
        {
            PARTITION_STYLE_MBR = 0,
            PARTITION_STYLE_GPT = 1,
            PARTITION_STYLE_RAW = 2,
        }

        /// <summary>
        /// One piece of a volume on a disk (DISK_EXTENT).
        /// </summary>
        public struct DiskExtent
        {
            public uint DiskNumber;
            public long StartingOffset;
            public long ExtentLength;
        }

        /// <summary>
        /// A partition of a drive layout (PARTITION_INFORMATION_EX), with the volume found on it.
        /// </summary>
        public class PartitionInformation
        {
            public PARTITION_STYLE PartitionStyle;
            public long StartingOffset;
            public long PartitionLength;
            public uint PartitionNumber;
            public bool RewritePartition;
            public Win32_Volume volume;
        }

        public class PartitionInformationMBR : PartitionInformation
        {
            public byte PartitionType;
            public bool BootIndicator;
            public bool RecognizedPartition;
            public uint HiddenSectors;
        }

        public class PartitionInformationGPT : PartitionInformation
        {
            public Guid PartitionType;
            public Guid PartitionId;
            public ulong Attributes;
            public string Name;
        }

        /// <summary>
        /// Answer of the volume-bitmap control code: one bit per cluster from StartingLcn on.
        /// </summary>
        public struct VOLUME_BITMAP_BUFFER
        {
            public long StartingLcn;
            public long BitmapSize;
            public byte[] Buffer;
        }

        /// <summary>
        /// The part of NTFS_VOLUME_DATA_BUFFER that the callers read.
        /// </summary>
        public class NTFS_VOLUME_DATA_BUFFER
        {
            public long VolumeSerialNumber;
            public long NumberSectors;
            public long TotalClusters;
            public uint BytesPerSector;
            public uint BytesPerCluster;
        }

        public static int CreateVssBackupComponents(out IVssBackupComponents components)
        {
            components = new VssBackupComponents();
            return 0;
        }

        public static int CreateVssBackupComponents64(out IVssBackupComponents components)
        {
            components = new VssBackupComponents();
            return 0;
        }

        /// <summary>
        /// Frees the strings of snapshot properties that GetSnapshotProperties wrote.
        /// </summary>
        public static void VssFreeSnapshotProperties(IntPtr properties)
        {
            Marshal.DestroyStructure(properties, typeof(VssSnapshotProperties));
        }
    }
}
