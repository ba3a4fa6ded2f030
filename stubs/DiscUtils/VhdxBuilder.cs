// Stand-in for the creating side of the VHDX disk class of DiscUtils (package DiscUtils.Vhdx, not served here):
// Disk.InitializeDynamic writes an empty dynamic VHDX (file identifier, two headers, two region tables, an empty log
// area, the metadata and an allocation table with no block present) and opens it; DiskBuilder writes the present
// extents of a content stream into such a file (a temporary one, deleted when the builder's stream is closed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DiscUtils.Streams;

namespace DiscUtils.Vhdx
{
    public enum DiskType
    {
        None = 0,
        Fixed = 2,
        Dynamic = 3,
        Differencing = 4,
    }

    public sealed partial class Disk
    {
        private static readonly Guid PhysicalSectorItem = new Guid("CDA348C7-445D-4471-9CC9-E9885251C556");
        private const int MiB = 1024 * 1024;

        public static Disk InitializeDynamic(Stream stream, Ownership ownership, long capacity)
        {
            return InitializeDynamic(stream, ownership, capacity, 32 * MiB);
        }

        public static Disk InitializeDynamic(Stream stream, Ownership ownership, long capacity, long blockSize)
        {
            const int sectorSize = 512;
            long chunkRatio = (1L << 23) * sectorSize / blockSize;
            long blocks = (capacity + blockSize - 1) / blockSize;
            long batEntries = blocks + (blocks - 1) / chunkRatio;
            long batLength = (batEntries * 8 + MiB - 1) / MiB * MiB;
            const long logOffset = MiB, metadataOffset = 2 * MiB, batOffset = 3 * MiB;

            var identifier = new byte[64 * 1024];
            Encoding.ASCII.GetBytes("vhdxfile").CopyTo(identifier, 0);
            Encoding.Unicode.GetBytes("DiscUtils").CopyTo(identifier, 8);

            var header = new byte[4096];
            Encoding.ASCII.GetBytes("head").CopyTo(header, 0);
            BitConverter.GetBytes(1UL).CopyTo(header, 8);
            Guid.NewGuid().ToByteArray().CopyTo(header, 16);
            Guid.NewGuid().ToByteArray().CopyTo(header, 32);
            BitConverter.GetBytes((ushort)1).CopyTo(header, 66);
            BitConverter.GetBytes((uint)MiB).CopyTo(header, 68);
            BitConverter.GetBytes(logOffset).CopyTo(header, 72);
            BitConverter.GetBytes(Crc32C(header)).CopyTo(header, 4);

            var regions = new byte[64 * 1024];
            Encoding.ASCII.GetBytes("regi").CopyTo(regions, 0);
            BitConverter.GetBytes(2).CopyTo(regions, 8);
            BatRegion.ToByteArray().CopyTo(regions, 16);
            BitConverter.GetBytes(batOffset).CopyTo(regions, 32);
            BitConverter.GetBytes((uint)batLength).CopyTo(regions, 40);
            BitConverter.GetBytes(1).CopyTo(regions, 44);
            MetadataRegion.ToByteArray().CopyTo(regions, 48);
            BitConverter.GetBytes(metadataOffset).CopyTo(regions, 64);
            BitConverter.GetBytes((uint)MiB).CopyTo(regions, 72);
            BitConverter.GetBytes(1).CopyTo(regions, 76);
            BitConverter.GetBytes(Crc32C(regions)).CopyTo(regions, 4);

            var metadata = new byte[MiB];
            Encoding.ASCII.GetBytes("metadata").CopyTo(metadata, 0);
            var items = new List<Tuple<Guid, byte[], uint>>
            {
                Tuple.Create(FileParametersItem, BitConverter.GetBytes((uint)blockSize).Concat(new byte[4]).ToArray(), 4u),
                Tuple.Create(VirtualDiskSizeItem, BitConverter.GetBytes(capacity), 6u),
                Tuple.Create(Page83Item, Guid.NewGuid().ToByteArray(), 6u),
                Tuple.Create(LogicalSectorItem, BitConverter.GetBytes(sectorSize), 6u),
                Tuple.Create(PhysicalSectorItem, BitConverter.GetBytes(4096), 6u),
            };
            BitConverter.GetBytes((ushort)items.Count).CopyTo(metadata, 10);
            int dataOffset = 64 * 1024;
            for (int i = 0; i < items.Count; i++)
            {
                int e = 32 + i * 32;
                items[i].Item1.ToByteArray().CopyTo(metadata, e);
                BitConverter.GetBytes((uint)dataOffset).CopyTo(metadata, e + 16);
                BitConverter.GetBytes((uint)items[i].Item2.Length).CopyTo(metadata, e + 20);
                BitConverter.GetBytes(items[i].Item3).CopyTo(metadata, e + 24);
                items[i].Item2.CopyTo(metadata, dataOffset);
                dataOffset += items[i].Item2.Length;
            }

            stream.SetLength(batOffset + batLength);
            Write(stream, 0, identifier);
            Write(stream, 64 * 1024, header);
            Write(stream, 128 * 1024, header);
            Write(stream, 192 * 1024, regions);
            Write(stream, 256 * 1024, regions);
            Write(stream, logOffset, new byte[MiB]);
            Write(stream, metadataOffset, metadata);
            Write(stream, batOffset, new byte[batLength]);
            stream.Flush();
            return new Disk(stream, ownership);
        }

        private static void Write(Stream stream, long offset, byte[] data)
        {
            stream.Position = offset;
            stream.Write(data, 0, data.Length);
        }
    }

    /// <summary>
    /// Builds a dynamic VHDX file from a content stream: only the content's present extents are
    /// written, and of those only the chunks that are not all zeros.
    /// </summary>
    public sealed class DiskBuilder : DiskImageBuilder
    {
        public DiskType DiskType { get; set; } = DiskType.Dynamic;

        public long BlockSize { get; set; } = 32 * 1024 * 1024;

        public override IEnumerable<DiskImageFileSpecification> Build(string baseName)
        {
            if (DiskType != DiskType.Dynamic)
                throw new NotSupportedException("Only dynamic VHDX files are built here");
            string temp = Path.GetTempFileName();
            using (var file = new FileStream(temp, FileMode.Create, FileAccess.ReadWrite))
            using (Disk disk = Disk.InitializeDynamic(file, Ownership.None, Content.Length, BlockSize))
            {
                var buffer = new byte[1024 * 1024];
                foreach (StreamExtent extent in StreamExtent.Union(Content.Extents))
                {
                    for (long position = extent.Start; position < extent.Start + extent.Length; position += buffer.Length)
                    {
                        int count = (int)Math.Min(buffer.Length, extent.Start + extent.Length - position);
                        Content.Position = position;
                        int read = 0;
                        while (read < count)
                        {
                            int n = Content.Read(buffer, read, count - read);
                            if (n <= 0)
                                break;
                            read += n;
                        }
                        if (buffer.Take(read).Any(b => b != 0))
                        {
                            disk.Content.Position = position;
                            disk.Content.Write(buffer, 0, read);
                        }
                    }
                }
            }
            ConstructorInfo create = typeof(DiskImageFileSpecification).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string), typeof(StreamBuilder) }, null);
            return new[] { (DiskImageFileSpecification)create.Invoke(new object[] { baseName, new TemporaryFileBuilder(temp) }) };
        }

        private sealed class TemporaryFileBuilder : StreamBuilder
        {
            private readonly string path;

            internal TemporaryFileBuilder(string path)
            {
                this.path = path;
            }

            protected override List<BuilderExtent> FixExtents(out long totalLength)
            {
                var file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, FileOptions.DeleteOnClose);
                totalLength = file.Length;
                return new List<BuilderExtent> { new BuilderSparseStreamExtent(0, SparseStream.FromStream(file, Ownership.Dispose), Ownership.Dispose) };
            }
        }
    }
}
