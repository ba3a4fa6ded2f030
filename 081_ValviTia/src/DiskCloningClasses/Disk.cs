using System;
using System.Collections.Generic;
using System.IO;
using DiscUtils;
using DiscUtils.Streams;
using DiskDevices;

namespace DiskCloningClasses
{
    /// <summary>
    /// A physical disk (\\.\PhysicalDrive&lt;n&gt;) as a virtual disk: its content, partitions and
    /// geometry. Opened for reading and writing, shared with other readers and writers.
    /// </summary>
    public class Disk : VirtualDisk
    {
        private readonly Stream device;
        private SparseStream content;

        public Disk(long number)
            : this(number, true)
        {
        }

        public Disk(long number, bool writable)
        {
            DeviceName = @"\\.\PhysicalDrive" + number;
            device = Devices.Open(DeviceName, writable ? FileAccess.ReadWrite : FileAccess.Read);
        }

        public string DeviceName { get; }

        public override long Capacity => device.Length;

        public new int SectorSize => 512;

        public int BlockSize => SectorSize;

        public override Geometry? Geometry => DiscUtils.Geometry.FromCapacity(Capacity, SectorSize);

        public new Geometry BiosGeometry => DiscUtils.Geometry.MakeBiosSafe(Geometry.Value, Capacity);

        public override VirtualDiskClass DiskClass => VirtualDiskClass.HardDisk;

        public override bool CanWrite => device.CanWrite;

        public override VirtualDiskTypeInfo DiskTypeInfo => new VirtualDiskTypeInfo
        {
            Name = "Physical disk",
            Variant = "",
            CanBeHardDisk = true,
            DeterministicGeometry = true,
            PreservesBiosGeometry = true,
            CalcGeometry = c => DiscUtils.Geometry.FromCapacity(c),
        };

        public override SparseStream Content
        {
            get
            {
                if (content == null)
                    content = SparseStream.FromStream(device, Ownership.None);
                return content;
            }
        }

        public override IEnumerable<VirtualDiskLayer> Layers
        {
            get { yield break; }
        }

        public override VirtualDisk CreateDifferencingDisk(DiscFileSystem fileSystem, string path)
        {
            throw new NotSupportedException("Differencing disks of a physical disk");
        }

        public override VirtualDisk CreateDifferencingDisk(string path, bool useAsync)
        {
            throw new NotSupportedException("Differencing disks of a physical disk");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                content?.Dispose();
                device.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
