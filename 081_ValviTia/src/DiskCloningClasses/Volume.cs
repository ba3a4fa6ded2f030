using System;
using System.IO;
using System.Linq;
using DiscUtils.Streams;
using DiskDevices;

namespace DiskCloningClasses
{
    /// <summary>
    /// A volume or shadow copy device (\\?\Volume{...}, \\?\GLOBALROOT\Device\...) opened for
    /// reading: its content (of the given length, or the device's when 0), where it lies on the
    /// disks, and its file system's volume data.
    /// </summary>
    public class Volume : IDisposable
    {
        private readonly string path;
        private readonly Stream device;
        private SparseStream content;

        public Volume(string path, long length, bool exclusive = false)
        {
            this.path = path.TrimEnd('\\');
            device = Devices.Open(this.path, FileAccess.Read);
            Length = length > 0 ? length : device.Length;
        }

        public long Length { get; }

        public SparseStream Content
        {
            get
            {
                if (content == null)
                    content = new SubStream(device, Ownership.None, 0, Length);
                return content;
            }
        }

        public NativeMethods.NTFS_VOLUME_DATA_BUFFER VolumeData
        {
            get
            {
                VolumeData data = Devices.GetVolumeData(path);
                return new NativeMethods.NTFS_VOLUME_DATA_BUFFER
                {
                    VolumeSerialNumber = data.SerialNumber,
                    NumberSectors = data.Length / data.BytesPerSector,
                    TotalClusters = data.Length / data.BytesPerCluster,
                    BytesPerSector = (uint)data.BytesPerSector,
                    BytesPerCluster = (uint)data.BytesPerCluster,
                };
            }
        }

        /// <summary>
        /// The extents of a basic volume (one, on one disk).
        /// </summary>
        public NativeMethods.DiskExtent[] GetDiskExtents()
        {
            return GetDynamicDiskExtents();
        }

        /// <summary>
        /// The extents of a volume on any number of disks.
        /// </summary>
        public NativeMethods.DiskExtent[] GetDynamicDiskExtents()
        {
            return Devices.GetVolumeDiskExtents(path).Select(e => new NativeMethods.DiskExtent
            {
                DiskNumber = (uint)e.DiskNumber,
                StartingOffset = e.StartingOffset,
                ExtentLength = e.Length,
            }).ToArray();
        }

        public void Dispose()
        {
            content?.Dispose();
            device.Dispose();
        }
    }
}
