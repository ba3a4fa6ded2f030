// Stand-in for the VHDX disk class of DiscUtils (package DiscUtils.Vhdx, not served here): opens a VHDX file (fixed or
// dynamic, no parent), reads its headers, region table, metadata and block allocation table, and serves the virtual
// disk's content as a stream. Writing fills present blocks in place and allocates absent ones at the end of the file,
// updating the allocation table; the first write starts a new header with new write GUIDs. A file with a log to
// replay, or a differencing disk's missing blocks (read as zeros), are not handled.
using System;
using System.Collections.Generic;
using System.IO;
using DiscUtils.Streams;

namespace DiscUtils.Vhdx
{
    public sealed partial class Disk : VirtualDisk
    {
        private static readonly Guid BatRegion = new Guid("2DC27766-F623-4200-9D64-115E9BFD4A08");
        private static readonly Guid MetadataRegion = new Guid("8B7CA206-4790-4B9A-B8FE-575F050F886E");
        private static readonly Guid FileParametersItem = new Guid("CAA16737-FA36-4D43-B3B6-33F0AA44E76B");
        private static readonly Guid VirtualDiskSizeItem = new Guid("2FA54224-CD1B-4876-B211-5DBED83BF4B8");
        private static readonly Guid Page83Item = new Guid("BECA12AB-B2E6-4523-93EF-C309E000C746");
        private static readonly Guid LogicalSectorItem = new Guid("8141BF1D-A96F-4709-BA47-F233A8FAAB5F");

        private readonly Stream file;
        private readonly Ownership ownership;
        private readonly bool writable;
        private long[] bat;
        private long batOffset;
        private long chunkRatio;
        private long headerOffset;
        private byte[] header;
        private bool headerUpdated;
        private ContentStream content;

        public Disk(string path, FileAccess access)
            : this(new FileStream(path, FileMode.Open, access, access == FileAccess.Read ? FileShare.Read : FileShare.None), Ownership.Dispose)
        {
        }

        public Disk(Stream stream, Ownership ownership)
        {
            file = stream;
            this.ownership = ownership;
            writable = stream.CanWrite;
            Load();
        }

        public long BlockSize { get; private set; }
        public int LogicalSectorSize { get; private set; }
        public Guid DiskId { get; private set; }
        public bool IsFixed { get; private set; }
        public bool HasParent { get; private set; }

        public override long Capacity { get { return VirtualSize; } }
        private long VirtualSize;
        public override bool CanWrite { get { return writable; } }
        public override Geometry? Geometry { get { return DiscUtils.Geometry.FromCapacity(VirtualSize, LogicalSectorSize); } }
        public override VirtualDiskClass DiskClass { get { return VirtualDiskClass.HardDisk; } }
        public override IEnumerable<VirtualDiskLayer> Layers { get { yield break; } }

        public override VirtualDiskTypeInfo DiskTypeInfo
        {
            get
            {
                return new VirtualDiskTypeInfo
                {
                    Name = "VHDX",
                    Variant = IsFixed ? "fixed" : HasParent ? "differencing" : "dynamic",
                    CanBeHardDisk = true,
                    DeterministicGeometry = true,
                    PreservesBiosGeometry = false,
                    CalcGeometry = c => DiscUtils.Geometry.FromCapacity(c),
                };
            }
        }

        public override SparseStream Content
        {
            get
            {
                if (content == null)
                    content = new ContentStream(this);
                return content;
            }
        }

        public override VirtualDisk CreateDifferencingDisk(DiscFileSystem fileSystem, string path)
        {
            throw new NotSupportedException("Differencing VHDX disks are not created here");
        }

        public override VirtualDisk CreateDifferencingDisk(string path, bool useAsync)
        {
            throw new NotSupportedException("Differencing VHDX disks are not created here");
        }

        private byte[] ReadAt(long offset, int length)
        {
            var buffer = new byte[length];
            file.Position = offset;
            int done = 0;
            while (done < length)
            {
                int n = file.Read(buffer, done, length - done);
                if (n <= 0)
                    throw new IOException("Unexpected end of VHDX file");
                done += n;
            }
            return buffer;
        }

        private void WriteAt(long offset, byte[] data, int index, int length)
        {
            file.Position = offset;
            file.Write(data, index, length);
        }

        private void Load()
        {
            if (System.Text.Encoding.ASCII.GetString(ReadAt(0, 8)) != "vhdxfile")
                throw new IOException("Not a VHDX file (no file identifier)");
            byte[] h1 = ReadAt(64 * 1024, 4096), h2 = ReadAt(128 * 1024, 4096);
            bool ok1 = ValidHeader(h1), ok2 = ValidHeader(h2);
            if (!ok1 && !ok2)
                throw new IOException("VHDX file has no valid header");
            bool first = ok1 && (!ok2 || BitConverter.ToUInt64(h1, 8) >= BitConverter.ToUInt64(h2, 8));
            header = first ? h1 : h2;
            headerOffset = first ? 64 * 1024 : 128 * 1024;
            if (new Guid(Slice(header, 48, 16)) != Guid.Empty)
                throw new NotSupportedException("VHDX log replay is not supported: the file was not closed cleanly");

            byte[] regions = ReadAt(192 * 1024, 64 * 1024);
            if (System.Text.Encoding.ASCII.GetString(regions, 0, 4) != "regi")
                regions = ReadAt(256 * 1024, 64 * 1024);
            long metadataOffset = 0;
            int entries = BitConverter.ToInt32(regions, 8);
            for (int i = 0; i < entries; i++)
            {
                int e = 16 + i * 32;
                Guid id = new Guid(Slice(regions, e, 16));
                if (id == BatRegion)
                    batOffset = BitConverter.ToInt64(regions, e + 16);
                else if (id == MetadataRegion)
                    metadataOffset = BitConverter.ToInt64(regions, e + 16);
            }
            if (batOffset == 0 || metadataOffset == 0)
                throw new IOException("VHDX region table lacks the allocation table or the metadata");

            byte[] table = ReadAt(metadataOffset, 64 * 1024);
            if (System.Text.Encoding.ASCII.GetString(table, 0, 8) != "metadata")
                throw new IOException("VHDX metadata table not found");
            int items = BitConverter.ToUInt16(table, 10);
            for (int i = 0; i < items; i++)
            {
                int e = 32 + i * 32;
                Guid id = new Guid(Slice(table, e, 16));
                byte[] value = ReadAt(metadataOffset + BitConverter.ToUInt32(table, e + 16), (int)BitConverter.ToUInt32(table, e + 20));
                if (id == FileParametersItem)
                {
                    BlockSize = BitConverter.ToUInt32(value, 0);
                    IsFixed = (value[4] & 1) != 0;
                    HasParent = (value[4] & 2) != 0;
                }
                else if (id == VirtualDiskSizeItem)
                    VirtualSize = BitConverter.ToInt64(value, 0);
                else if (id == Page83Item)
                    DiskId = new Guid(value);
                else if (id == LogicalSectorItem)
                    LogicalSectorSize = BitConverter.ToInt32(value, 0);
            }
            chunkRatio = (1L << 23) * LogicalSectorSize / BlockSize;
            long blocks = (VirtualSize + BlockSize - 1) / BlockSize;
            long entriesTotal = HasParent ? blocks + blocks / chunkRatio + 1 : blocks + (blocks - 1) / chunkRatio;
            byte[] raw = ReadAt(batOffset, (int)(entriesTotal * 8));
            bat = new long[entriesTotal];
            for (int i = 0; i < entriesTotal; i++)
                bat[i] = BitConverter.ToInt64(raw, i * 8);
        }

        private static bool ValidHeader(byte[] h)
        {
            if (System.Text.Encoding.ASCII.GetString(h, 0, 4) != "head")
                return false;
            uint stored = BitConverter.ToUInt32(h, 4);
            var copy = (byte[])h.Clone();
            Array.Clear(copy, 4, 4);
            return Crc32C(copy) == stored;
        }

        private static byte[] Slice(byte[] data, int offset, int length)
        {
            var s = new byte[length];
            Array.Copy(data, offset, s, 0, length);
            return s;
        }

        private static uint[] crcTable;

        internal static uint Crc32C(byte[] data)
        {
            if (crcTable == null)
            {
                var t = new uint[256];
                for (uint i = 0; i < 256; i++)
                {
                    uint c = i;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? 0x82F63B78 ^ (c >> 1) : c >> 1;
                    t[i] = c;
                }
                crcTable = t;
            }
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
                crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return ~crc;
        }

        private long BatIndex(long block)
        {
            return block + block / chunkRatio;
        }

        // File offset of the virtual position's block, or -1 when the block holds no data.
        private long Locate(long block)
        {
            long entry = bat[BatIndex(block)];
            long state = entry & 7;
            if (state != 6 && state != 7)
                return -1;
            return (long)((ulong)entry >> 20) * 1024 * 1024;
        }

        private long Allocate(long block)
        {
            StartWriting();
            long offset = (file.Length + 1024 * 1024 - 1) / (1024 * 1024) * (1024 * 1024);
            file.SetLength(offset + BlockSize);
            long entry = ((offset / (1024 * 1024)) << 20) | 6;
            bat[BatIndex(block)] = entry;
            WriteAt(batOffset + BatIndex(block) * 8, BitConverter.GetBytes(entry), 0, 8);
            return offset;
        }

        // The first change of the file starts a new header (next sequence number, new write GUIDs) in the other slot.
        private void StartWriting()
        {
            if (headerUpdated)
                return;
            headerUpdated = true;
            var h = (byte[])header.Clone();
            Array.Copy(BitConverter.GetBytes(BitConverter.ToUInt64(header, 8) + 1), 0, h, 8, 8);
            Array.Copy(Guid.NewGuid().ToByteArray(), 0, h, 16, 16);
            Array.Copy(Guid.NewGuid().ToByteArray(), 0, h, 32, 16);
            Array.Clear(h, 4, 4);
            Array.Copy(BitConverter.GetBytes(Crc32C(h)), 0, h, 4, 4);
            headerOffset = headerOffset == 64 * 1024 ? 128 * 1024 : 64 * 1024;
            header = h;
            WriteAt(headerOffset, h, 0, h.Length);
            file.Flush();
        }

        internal int Read(long position, byte[] buffer, int offset, int count)
        {
            if (position >= VirtualSize)
                return 0;
            count = (int)Math.Min(count, VirtualSize - position);
            int done = 0;
            while (done < count)
            {
                long block = (position + done) / BlockSize;
                long inBlock = (position + done) % BlockSize;
                int n = (int)Math.Min(count - done, BlockSize - inBlock);
                long at = Locate(block);
                if (at < 0)
                    Array.Clear(buffer, offset + done, n);
                else
                {
                    file.Position = at + inBlock;
                    int got = 0;
                    while (got < n)
                    {
                        int r = file.Read(buffer, offset + done + got, n - got);
                        if (r <= 0)
                        {
                            Array.Clear(buffer, offset + done + got, n - got);
                            break;
                        }
                        got += r;
                    }
                }
                done += n;
            }
            return done;
        }

        internal void Write(long position, byte[] buffer, int offset, int count)
        {
            if (!writable)
                throw new IOException("The VHDX file was opened read-only");
            if (position + count > VirtualSize)
                throw new IOException("Write beyond the end of the virtual disk");
            StartWriting();
            int done = 0;
            while (done < count)
            {
                long block = (position + done) / BlockSize;
                long inBlock = (position + done) % BlockSize;
                int n = (int)Math.Min(count - done, BlockSize - inBlock);
                long at = Locate(block);
                if (at < 0)
                    at = Allocate(block);
                WriteAt(at + inBlock, buffer, offset + done, n);
                done += n;
            }
        }

        internal IEnumerable<StreamExtent> PresentExtents()
        {
            long blocks = (VirtualSize + BlockSize - 1) / BlockSize;
            for (long b = 0; b < blocks; b++)
                if (Locate(b) >= 0)
                    yield return new StreamExtent(b * BlockSize, Math.Min(BlockSize, VirtualSize - b * BlockSize));
        }

        protected override void Dispose(bool disposing)
        {
            // A second Dispose finds the file closed already and leaves it.
            if (disposing && file.CanSeek)
            {
                file.Flush();
                if (ownership == Ownership.Dispose)
                    file.Dispose();
            }
            base.Dispose(disposing);
        }

        private sealed class ContentStream : SparseStream
        {
            private readonly Disk disk;
            private long position;

            internal ContentStream(Disk disk)
            {
                this.disk = disk;
            }

            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return true; } }
            public override bool CanWrite { get { return disk.writable; } }
            public override long Length { get { return disk.VirtualSize; } }
            public override long Position { get { return position; } set { position = value; } }
            public override IEnumerable<StreamExtent> Extents { get { return disk.PresentExtents(); } }

            public override int Read(byte[] buffer, int offset, int count)
            {
                int n = disk.Read(position, buffer, offset, count);
                position += n;
                return n;
            }

            public override int Read(Span<byte> buffer)
            {
                var a = new byte[buffer.Length];
                int n = Read(a, 0, a.Length);
                new Span<byte>(a, 0, n).CopyTo(buffer);
                return n;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                disk.Write(position, buffer, offset, count);
                position += count;
            }

            public override void Write(ReadOnlySpan<byte> buffer)
            {
                Write(buffer.ToArray(), 0, buffer.Length);
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                position = origin == SeekOrigin.Begin ? offset : origin == SeekOrigin.Current ? position + offset : Length + offset;
                return position;
            }

            public override void SetLength(long value)
            {
                throw new NotSupportedException("The virtual disk's size is fixed");
            }

            public override void Flush()
            {
                disk.file.Flush();
            }
        }
    }
}
