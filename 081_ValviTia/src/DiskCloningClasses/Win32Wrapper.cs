using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using DiskDevices;

namespace DiskCloningClasses
{
    /// <summary>
    /// Device handles and the disk and volume control codes (drive layout, volume disk extents,
    /// volume bitmap), answered by the device stand-in of stubs/DiskDevices. A handle stands for
    /// the device path it was opened on; an invalid handle records the error of the open.
    /// </summary>
    public static class Win32Wrapper
    {
        private static readonly Dictionary<long, string> handles = new Dictionary<long, string>();
        private static long nextHandle = 0x1000;
        private static readonly ThreadLocal<Exception> lastError = new ThreadLocal<Exception>();

        public static SafeFileHandle OpenSharedHandle(string devicePath)
        {
            Devices.Open(devicePath, FileAccess.Read).Dispose();
            return NewHandle(devicePath);
        }

        /// <summary>
        /// Like OpenSharedHandle, but a volume that cannot be opened gives an invalid handle and
        /// the error is kept for GetIOExceptionForLastError.
        /// </summary>
        public static SafeFileHandle OpenVolumeSharedHandle(string volumePath)
        {
            try
            {
                return OpenSharedHandle(volumePath);
            }
            catch (Exception ex)
            {
                lastError.Value = ex;
                return new SafeFileHandle(new IntPtr(-1), false);
            }
        }

        public static Exception GetIOExceptionForLastError()
        {
            return lastError.Value;
        }

        private static SafeFileHandle NewHandle(string devicePath)
        {
            lock (handles)
            {
                long id = nextHandle++;
                handles[id] = devicePath;
                return new SafeFileHandle(new IntPtr(id), false);
            }
        }

        private static string PathOf(SafeFileHandle handle)
        {
            lock (handles)
            {
                string path;
                if (handle == null || handle.IsInvalid || !handles.TryGetValue(handle.DangerousGetHandle().ToInt64(), out path))
                    throw new IOException("The handle is invalid.");
                return path;
            }
        }

        internal static DiskLayout GetDriveLayout(SafeFileHandle handle)
        {
            DriveLayout layout = Devices.GetDriveLayout(PathOf(handle));
            if (layout == null)
                return null;
            if (layout.IsGpt)
            {
                return new DiskLayoutGPT
                {
                    DiskPartitionStyle = NativeMethods.PARTITION_STYLE.PARTITION_STYLE_GPT,
                    DiskId = layout.DiskId,
                    Partitions = layout.Partitions.Select(p => new NativeMethods.PartitionInformationGPT
                    {
                        PartitionStyle = NativeMethods.PARTITION_STYLE.PARTITION_STYLE_GPT,
                        PartitionNumber = (uint)p.Number,
                        StartingOffset = p.StartingOffset,
                        PartitionLength = p.Length,
                        PartitionType = p.GptType,
                        PartitionId = p.GptId,
                        Attributes = p.Attributes,
                        Name = p.Name,
                    }).ToList(),
                };
            }
            return new DiskLayoutMBR
            {
                DiskPartitionStyle = NativeMethods.PARTITION_STYLE.PARTITION_STYLE_MBR,
                Signature = layout.Signature,
                Partitions = layout.Partitions.Select(p => new NativeMethods.PartitionInformationMBR
                {
                    PartitionStyle = NativeMethods.PARTITION_STYLE.PARTITION_STYLE_MBR,
                    PartitionNumber = (uint)p.Number,
                    StartingOffset = p.StartingOffset,
                    PartitionLength = p.Length,
                    PartitionType = p.MbrType,
                    BootIndicator = p.Bootable,
                    RecognizedPartition = true,
                    HiddenSectors = (uint)(p.StartingOffset / 512),
                }).ToList(),
            };
        }

        public static NativeMethods.DiskExtent[] GetDiskExtents(SafeFileHandle handle)
        {
            return Devices.GetVolumeDiskExtents(PathOf(handle)).Select(e => new NativeMethods.DiskExtent
            {
                DiskNumber = (uint)e.DiskNumber,
                StartingOffset = e.StartingOffset,
                ExtentLength = e.Length,
            }).ToArray();
        }

        /// <summary>
        /// The cluster bitmap of a volume in one answer (BitmapSize 0 when it does not fit one).
        /// </summary>
        public static NativeMethods.VOLUME_BITMAP_BUFFER GetVolumeBitmap(SafeFileHandle handle)
        {
            byte[] bitmap = Devices.GetVolumeBitmap(PathOf(handle));
            return new NativeMethods.VOLUME_BITMAP_BUFFER { StartingLcn = 0, BitmapSize = bitmap.Length * 8L, Buffer = bitmap };
        }

        /// <summary>
        /// The cluster bitmap of a volume in pieces of 64 KiB.
        /// </summary>
        public static List<byte[]> ReadLongBitmap(SafeFileHandle handle)
        {
            byte[] bitmap = Devices.GetVolumeBitmap(PathOf(handle));
            var pieces = new List<byte[]>();
            for (int offset = 0; offset < bitmap.Length; offset += 65536)
            {
                pieces.Add(bitmap.Skip(offset).Take(65536).ToArray());
            }
            return pieces;
        }
    }

    internal class DiskLayout
    {
        public NativeMethods.PARTITION_STYLE DiskPartitionStyle;
        public bool IsDynamic;
    }

    internal class DiskLayoutMBR : DiskLayout
    {
        public uint Signature;
        public List<NativeMethods.PartitionInformationMBR> Partitions = new List<NativeMethods.PartitionInformationMBR>();
        public ValviTia.DynamicDisk.BiosDynamicDisk biosDynamicDisk;
    }

    internal class DiskLayoutGPT : DiskLayout
    {
        public Guid DiskId;
        public List<NativeMethods.PartitionInformationGPT> Partitions = new List<NativeMethods.PartitionInformationGPT>();
        public ValviTia.DynamicDisk.GptDynamicDisk gptDynamicDisk;
    }
}
